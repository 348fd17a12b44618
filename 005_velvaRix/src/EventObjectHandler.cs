/*
 * Keeps the event log, per-address event counters and per-layer device status held on the main
 * dialog in step with each other. HandleChangedParameter checks each event mapping's trigger
 * against a changed parameter, appends a matching event to the log, increments that event's
 * counter and passes it to HandleNewEvent. HandleNewEvent compares the counters with the layer's
 * fault and warning status functions, sets the address status and posts DeviceStatusChanged.
 * DeleteEventObjects removes logged events and resets counters and statistics for one address, or
 * for every address when given 127, then re-evaluates status through HandleNewEvent and posts
 * EventObjectsDeleted. m_mainDialog must be set before any of this has an effect, and lock(this)
 * serialises changes to the event list and counters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace velvaRix
{
    public class EventObjectHandler
    {

        /// <summary>
        /// Source of all shared state: event log, counters, statistics, status arrays and status
        /// functions; the delete, parameter and new-event methods return without effect while it is
        /// null.
        /// </summary>
        public MainDialog m_mainDialog = null;
        public EventObjectHandler()
        {
        }

        /// <summary>
        /// Address 0 to 126 clears one address on the given layer, and 127 clears the whole layer
        /// whatever each event's address; any address above 127 or a layer outside eDefault to
        /// eSystemTelegram is ignored.
        /// </summary>
        public void DeleteEventObjects(byte byAddress, EventDefinitions.eLayerId layer)
        {
            if (m_mainDialog == null || m_mainDialog.m_eventLog == null)
            {
                return;
            }
            if (byAddress > 127)
            {
                return;
            }
            // The cast to uint makes a negative layer value wrap to a large number, so the upper
            // bound rejects it as well.
            if (((uint)layer < (int)EventDefinitions.eLayerId.eDefault) ||
                ((uint)layer > (int)EventDefinitions.eLayerId.eSystemTelegram))
            {
                return;
            }
            if (MainDialog.m_bLogging)
                Trace.WriteLine(string.Format("isFieldDiag:  DeleteEventObjects({0})", byAddress));

            // Same lock that HandleChangedParameter takes while appending events and raising
            // counters, so a removal and an addition cannot interleave.
            lock (this)
            {
                if (byAddress == 127)
                {
                    // Walking backwards keeps RemoveAt(i) from shifting entries that have not been
                    // visited yet.
                    for (int i = m_mainDialog.m_eventLog.m_lstEvents.Count - 1; i >= 0; i--)
                    {
                        ushort wNumber = m_mainDialog.m_eventLog.m_lstEvents[i].m_wEventNumber;
                        // An event is removed only when its number maps to a known event type
                        // whose parameter lies on the requested layer; events with unmapped
                        // numbers or unknown types stay in the log.
                        if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings.ContainsKey(wNumber))
                        {
                            ushort wType = m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings[wNumber].m_wEventType;
                            if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wType))
                            {
                                if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_parameter.m_parameterNumber.m_parameterType.m_eLayerId == layer)
                                {
                                    byte byNewAddress = m_mainDialog.m_eventLog.m_lstEvents[i].m_byAddress;
                                    if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts.ContainsKey(wNumber))
                                    {
                                        // Zeroes both the event's own address slot and the shared
                                        // 127 slot; an event logged with address 128 or above is
                                        // removed but leaves the counters alone.
                                        if (byNewAddress < 128)
                                        {
                                            m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[wNumber][byNewAddress] = 0;
                                            m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[wNumber][127] = 0;
                                        }
                                    }
                                    m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_eventTrigger.m_bLastValueIsValid = false;
                                    m_mainDialog.m_eventLog.m_lstEvents.RemoveAt(i);
                                }
                            }

                        }
                    }
                }
                else
                {
                    for (int i = m_mainDialog.m_eventLog.m_lstEvents.Count - 1; i >= 0; i--)
                    {
                        if (m_mainDialog.m_eventLog.m_lstEvents[i].m_byAddress == byAddress)
                        {
                            ushort wNumber = m_mainDialog.m_eventLog.m_lstEvents[i].m_wEventNumber;
                            if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings.ContainsKey(wNumber))
                            {
                                ushort wType = m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings[wNumber].m_wEventType;
                                if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wType))
                                {
                                    if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_parameter.m_parameterNumber.m_parameterType.m_eLayerId == layer)
                                    {
                                        if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts.ContainsKey(wNumber))
                                        {
                                            // Subtracts this address's share from the 127 total
                                            // only when the total is at least as large, so it
                                            // never goes below zero: a total of 5 with 3 for this
                                            // address leaves 2, while a total of 2 with 3 for this
                                            // address stays 2.
                                            if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[wNumber][127] >= m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[wNumber][byAddress])
                                            {
                                                m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[wNumber][127] -= m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[wNumber][byAddress];
                                            }
                                            m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[wNumber][byAddress] = 0;
                                        }

                                        m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_eventTrigger.m_bLastValueIsValid = false;
                                        m_mainDialog.m_eventLog.m_lstEvents.RemoveAt(i);
                                    }
                                }

                            }
                        }

                    }
                }
                if (byAddress == 127)
                {
                    // For 127 the statistics of every entry in m_Statistics are zeroed for this
                    // layer; otherwise only the entry indexed by the address is zeroed.
                    for (int i = 0; i < m_mainDialog.m_Statistics.Count; i++)
                    {
                        // The loop runs over a copy so it can write zeros into the live dictionary
                        // without changing the collection being enumerated.
                        Dictionary<EventDefinitions.eParameter, UInt32> tempDic =
                        new Dictionary<velvaRix.EventDefinitions.eParameter, uint>(
                        m_mainDialog.m_Statistics[i][(int)layer]);
                        foreach (KeyValuePair<EventDefinitions.eParameter, UInt32> p in tempDic)
                        {
                            m_mainDialog.m_Statistics[i][(int)layer][p.Key] = 0;
                        }
                    }
                }
                else
                {
                    Dictionary<EventDefinitions.eParameter, UInt32> tempDic =
                        new Dictionary<velvaRix.EventDefinitions.eParameter, uint>(
                        m_mainDialog.m_Statistics[(int)byAddress][(int)layer]);
                    foreach (KeyValuePair<EventDefinitions.eParameter, UInt32> p in tempDic)
                    {
                        m_mainDialog.m_Statistics[(int)byAddress][(int)layer][p.Key] = 0;
                    }
                }
            }

            // Setting eEmpty first matters: HandleNewEvent never replaces a fault or warning with
            // OK, so without this reset the old status would survive the deletion. With number 0
            // and bNumberIsValid false, HandleNewEvent re-tests every fault and warning function
            // against the counters that were just reset.
            m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[byAddress] = EventDefinitions.AddressStatus.eEmpty;
            HandleNewEvent(0, byAddress, layer, false);
            if (byAddress == 127)
            {
                // For 127, every status slot on the layer is emptied and re-evaluated one by one.
                for (int i = 0; i < m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus.Length; i++)
                {
                    m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[i] = EventDefinitions.AddressStatus.eEmpty;
                    HandleNewEvent(0, (byte)i, layer, false);
                }
            }
            // Posted after all counters and status are updated, so a receiver sees the finished
            // state.
            m_mainDialog.SendMessage(new GeneralMessage(eGeneralMessageType.EventObjectsDeleted));
        }

        /// <summary>
        /// The parameter is matched against every event mapping whose event type watches the same
        /// eParameter; each match that passes the address filter and fires its trigger adds one
        /// event to the log.
        /// </summary>
        public void HandleChangedParameter(EventDefinitions.Parameter param, UInt32 dwTotalValue)
        {
            if (m_mainDialog == null)
            {
                return;
            }
        	foreach(KeyValuePair<ushort,EventDefinitions.EventMapping> mapping in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings)
            {
                ushort wType = mapping.Value.m_wEventType;
            	if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wType))
            	{
                    EventDefinitions.Parameter tmpParam = new EventDefinitions.Parameter(param);
                    if (tmpParam.m_eParameter == m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_parameter.m_eParameter)
                    {
                        // Events are only tested for the given device address.
                        // This is a known restriction.
                        if (mapping.Value.m_bySlaveAddress < 127)
                        {
                            // A mapping with a slave address below 127 reacts only to parameters
                            // from that address, a mapping with 127 reacts to any address, and a
                            // mapping above 127 never reacts.
                            if (tmpParam.m_parameterNumber.m_parameterAddress.m_byAddress != mapping.Value.m_bySlaveAddress)
                            {
                                continue;
                            }
                        }
                        else if (mapping.Value.m_bySlaveAddress != 127)
                        {
                            continue;
                        }
                        // The trigger is asked for each matching mapping separately, so one
                        // parameter change can log several events under different event numbers.
                        if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_eventTrigger.IsTriggered(tmpParam))
                        {
                            EventDefinitions.EventObjectInstance newEvent = new EventDefinitions.EventObjectInstance();
                            // Taken only around the log append and counter increment; the trigger
                            // test before it and the status evaluation after it run outside the
                            // lock.
                            lock (this)
                            {
                                newEvent.m_wEventNumber = mapping.Key;
                                newEvent.m_byAddress = tmpParam.m_parameterNumber.m_parameterAddress.m_byAddress;
                                // Stamped with local time.
                                newEvent.m_dtEventTime = DateTime.Now;
                                newEvent.m_parameterValue = tmpParam.m_parameterValue;
                                m_mainDialog.m_eventLog.m_lstEvents.Add(newEvent);
                                if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts.ContainsKey(mapping.Key))
                                {
                                    // The count row is indexed by the address from the parameter;
                                    // broadcast 128 uses the 127 counter, as in HandleNewEvent.
                                    m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[mapping.Key][newEvent.m_byAddress == 128 ? 127 : newEvent.m_byAddress]++;
                                }
                            }

                            // Passes the raw address, because HandleNewEvent folds 128 into 127
                            // itself, and takes the layer from the event type rather than from the
                            // parameter.
                            HandleNewEvent(newEvent.m_wEventNumber, newEvent.m_byAddress, m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_parameter.m_parameterNumber.m_parameterType.m_eLayerId, true);
                        }
                    }
                }
            }
        }

        // Debug
        public void LogEventCounts(EventDefinitions.eLayerId layer)
        {
            // For each address 0 to 126 whose status has the eOnline bit set, traces one line with
            // that address's count for every mapping on the layer and their sum, for example "5:
            // 2, 0, 1, sum 3".
            for (int i = 0; i < 127; i++)
            {
                // eOnline is tested as a bit, so any status value that includes that bit
                // qualifies.
                if ((m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[i] & EventDefinitions.AddressStatus.eOnline) != 0)
                {
                    string entry = i.ToString() + ": ";
                    UInt32 dwSum = 0;
                    foreach (KeyValuePair<ushort, EventDefinitions.EventMapping> mapping in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings)
                    {
                        ushort wType = mapping.Value.m_wEventType;
                        if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wType))
                        {
                            if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wType].m_parameter.m_parameterNumber.m_parameterType.m_eLayerId == layer)
                            {
                                entry += m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[mapping.Key][i].ToString();
                                entry += ", ";
                                dwSum += m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[mapping.Key][i];
                            }
                        }

                    }
                    entry += "sum ";
                    entry += dwSum.ToString();
                    Trace.WriteLine(entry);
                }
            }
        }

        /// <summary>
        /// Sets the status of one address on one layer from the counters. bNumberIsValid true means
        /// wNumber is a logged event, and the functions are re-tested only if they contain it;
        /// false means every fault and warning function on the layer is tested whatever wNumber is,
        /// which is how DeleteEventObjects forces a full re-evaluation.
        /// </summary>
        public void HandleNewEvent(ushort wNumber, byte byAddress, EventDefinitions.eLayerId layer, bool bNumberIsValid)
        {
            if (m_mainDialog == null)
            {
                return;
            }
            // Accepts addresses 0 to 128; anything above returns with no status change and no
            // message.
            if (byAddress > 128)
            {
                return;
            }
            if (byAddress == 128)
            {
                byAddress = 127;	// Broadcast: nur einen Zähler verwenden
            }
            if (bNumberIsValid)	// nur, wenn das Event auch im EventLog vorhanden ist. Gibt es nicht, wenn wir aus einer alten Verbindung stammen
            {
                // An event number with no mapping leaves status as it is and posts nothing.
                if (!m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings.ContainsKey(wNumber))
                {
                    return;
                }
            }
            // test for fault
            bool bNumberIs_Fault = false;
            // Marks whether this event number takes part in any fault function on the layer;
            // unless it does, the fault test is skipped for a valid number.
            foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> values in m_mainDialog.m_lstStatusFaultFunction[(uint)layer])
            {
                if (values.Value.m_dicEvents.ContainsKey(wNumber))
                {
                    bNumberIs_Fault = true;
                    break;
                }
            }
            bool bFaultFreqFound = false;
            // only test, if this event is part of a fault definition
            if (!bNumberIsValid || bNumberIs_Fault)
            {
                foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> p in m_mainDialog.m_lstStatusFaultFunction[(uint)layer])
                {
                    // A function keyed below 127 applies only to its own address, while a function
                    // keyed 127 or above applies to every address.
                    if (p.Key < 127)
                    {
                        if (p.Key != byAddress)
                        {
                            continue;
                        }
                    }
                    UInt32 dwSum = 0;
                    // An event sets bTest when its own count reaches its threshold, or, if
                    // m_bSumFreq is set, when the running sum of counts reaches m_dwSumFreq. With
                    // A needing 3, B needing 5, a sum limit of 4 and counts A=2, B=2, A fails
                    // (2<3, sum 2) but B fires because the sum reaches 4. An event with no counter
                    // row adds nothing and never fires.
                    foreach (KeyValuePair<ushort, UInt32> element in p.Value.m_dicEvents)
                    {
                        bool bTest;
                        if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts.ContainsKey(element.Key) == false)
                        {
                            bTest = false;
                        }
                        else
                        {
                            if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[element.Key][byAddress] >= element.Value)
                            {
                                bTest = true;
                            }
                            else
                            {
                                bTest = false;
                            }
                            dwSum += m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[element.Key][byAddress];
                            if (p.Value.m_bSumFreq)
                            {
                                if (dwSum >= p.Value.m_dwSumFreq)
                                {
                                    bTest = true;
                                }
                            }
                        }
                        if (bTest)
                        {
                            bFaultFreqFound = true;
                            break;
                        }
                    }
                    if (bFaultFreqFound)
                    {
                        break;
                    }
                }
            }
            bool bNumberIs_Warning = false;
            bool bWarningFreqFound = false;
            // Warnings are tested only when no fault was found, so a fault always takes
            // precedence.
            if (bFaultFreqFound == false)
            {
                // we find no fault condition. Test warning
                foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> p in m_mainDialog.m_lstStatusWarningFunction[(uint)layer])
                {
                    if (p.Value.m_dicEvents.ContainsKey(wNumber))
                    {
                        bNumberIs_Warning = true;
                        break;
                    }
                }
                // only test, if this event is part of a warning definition
                if (!bNumberIsValid || bNumberIs_Warning)
                {
                    foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> p in m_mainDialog.m_lstStatusWarningFunction[(uint)layer])
                    {
                        if (p.Key < 127)
                        {
                            if (p.Key != byAddress)
                            {
                                continue;
                            }
                        }
                        UInt32 dwSum = 0;
                        foreach (KeyValuePair<ushort, UInt32> element in p.Value.m_dicEvents)
                        {
                            bool bTest;
                            if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts.ContainsKey(element.Key) == false)
                            {
                                bTest = false;
                            }
                            else
                            {
                                if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[element.Key][byAddress] >= element.Value)
                                {
                                    bTest = true;
                                }
                                else
                                {
                                    bTest = false;
                                }
                                dwSum += m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventCounts[element.Key][byAddress];
                                if (p.Value.m_bSumFreq)
                                {
                                    if (dwSum >= p.Value.m_dwSumFreq)
                                    {
                                        bTest = true;
                                    }
                                }
                            }
                            if (bTest)
                            {
                                bWarningFreqFound = true;
                                break;
                            }
                        }
                        if (bWarningFreqFound)
                        {
                            break;
                        }
                    }
                }
            }

            // A fault overwrites any current status; for address 127 it is also copied to every
            // address 0 to 126.
            if (bFaultFreqFound)
            {
                m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[byAddress] = EventDefinitions.AddressStatus.eAddrFault;
                if (byAddress == 127)
                {
                    for (int i = 0; i < 127; i++)
                    {
                        m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[i] = EventDefinitions.AddressStatus.eAddrFault;
                    }
                }
            }
            else if (bWarningFreqFound)
            {
                // A warning never replaces an existing fault on the address.
                if (m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[byAddress] != EventDefinitions.AddressStatus.eAddrFault)
                {
                    m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[byAddress] = EventDefinitions.AddressStatus.eAddrWarning;
                    if (byAddress == 127)
                    {
                        for (int i = 0; i < 127; i++)
                        {
                            m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[i] = EventDefinitions.AddressStatus.eAddrWarning;
                        }
                    }
                }
            }
            else
            {
                // OK is set only when the status is neither fault nor warning, so this method
                // never lowers fault or warning status; only an earlier reset to eEmpty lets an
                // address become OK again. For 127 the OK status is copied to addresses 0 to 126
                // whatever their own status is.
                if ((m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[byAddress] != EventDefinitions.AddressStatus.eAddrFault) &&
                    (m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[byAddress] != EventDefinitions.AddressStatus.eAddrWarning))
                {
                    m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[byAddress] = EventDefinitions.AddressStatus.eAddrOk;
                    if (byAddress == 127)
                    {
                        for (int i = 0; i < 127; i++)
                        {
                            m_mainDialog.m_deviceStatus[(uint)layer].m_eStatus[i] = EventDefinitions.AddressStatus.eAddrOk;
                        }
                    }
                }
            }
            // Posted on every path that gets past the early returns, even when the status did not
            // change.
            m_mainDialog.SendMessage(new GeneralMessage(eGeneralMessageType.DeviceStatusChanged));
        }

    }
}
