/*
 * Describes diagnostic parameters and the event machinery built on them. CreateParameter fills a
 * Parameter from a fixed table keyed by eParameter. An EventType pairs such a parameter with an
 * EventTrigger, and an EventMapping ties an event type number to a slave address. EventLogHeader
 * owns the numbered types and mappings, keeps a zeroed counter array per mapping, and renews
 * m_guidEventMappingsId when an existing entry is changed or deleted. ParameterValue is a tagged
 * value whose m_eParameterDataType decides which field is live for parsing, formatting, comparing
 * and streaming, and each class's ToStream and FromStream use one shared field order, so they must
 * change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace velvaRix
{
    /// <summary>
    /// Definitions of diagnostic parameters, event triggers, event types and event logs.
    /// </summary>
    public class EventDefinitions
    {
        /// <summary>
        /// Equals the number of distinct eLayerId values, eAN (0) through eAPP (4).
        /// </summary>
        public const int MaxLayerCount = 5;

        public EventDefinitions()
        {
        }

        /// <summary>
        /// Creates a parameter description with symbol, module type, layer and data type.
        /// </summary>
        public Parameter CreateParameter(eParameter parameter)
        {
            // ePA | eDP gives 3, so one parameter counts for both module types;
            // StatusFunction.ToString(header, module) keeps a parameter when module shares a bit
            // with this mask, e.g. eDP (2) & 3 = 2.
            const eModuleType paOrDp = eModuleType.ePA | eModuleType.eDP;

            // Starts from the Parameter defaults: data type eUnsigned32, empty symbol, module type
            // eUnknown and no allowed triggers; a value with no case below is returned with only
            // these plus m_eParameter and the number byte.
            Parameter result = new Parameter();
            result.m_eParameter = parameter;
            // The number byte is what MainDialog.LoByte returns for the enum value cast to short;
            // the full value stays in m_eParameter.
            result.m_parameterNumber.m_parameterAddress.m_byNumber = MainDialog.LoByte((short)parameter);

            // Each case passes symbol, module type, layer, station sensitivity and data type to
            // Describe, and every member of eParameter has a case. Symbols repeat between the
            // plain and eFF_ entries, for example "SL2SC", so a symbol alone does not identify a
            // parameter; m_eParameter and m_eModuleType do.
            switch (parameter)
            {
                case eParameter.eSignalLevelTooSmallCounters:
                    Describe(result, "SL2SC", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eSignalLevelTooLargeCounters:
                    Describe(result, "SL2LC", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.ePeakLevelCounters:
                    Describe(result, "PLC", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eNoiseErrorCounters:
                    // eNoiseErrorCounters is tied to eDP alone, unlike the surrounding eAN
                    // entries, which use ePA | eDP.
                    Describe(result, "NEC", eModuleType.eDP, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFrequNegDeviationCounters:
                    Describe(result, "FNDC", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFrequPosDeviationCounters:
                    Describe(result, "FPDC", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eSignalLevelSmallestValues:
                    // The three ...Values parameters are the only eUnsigned8 entries; the others
                    // are eUnsigned16, and this type decides which ParameterValue field
                    // IsTriggered compares.
                    Describe(result, "SLSV", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned8);
                    break;
                case eParameter.eSignalLevelLargestValues:
                    Describe(result, "SLLV", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned8);
                    break;
                case eParameter.eFrequDeviationLargestValues:
                    Describe(result, "FDLV", paOrDp, eLayerId.eAN, false, eParameterDataType.eUnsigned8);
                    break;
                case eParameter.eEndDelimiterError:
                    // From here down to eDiagnoseCounters every entry is station sensitive, while
                    // the eAN entries above and all eFF_ entries below are not.
                    Describe(result, "EDC", eModuleType.ePA, eLayerId.ePHY, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eSymbolError:
                    Describe(result, "SEC", eModuleType.ePA, eLayerId.ePHY, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFrameErrorCounters:
                    Describe(result, "FEC", eModuleType.eDP, eLayerId.ePHY, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eParityErrorCounters:
                    Describe(result, "PEC", eModuleType.eDP, eLayerId.ePHY, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.etSynErrorCounters:
                    Describe(result, "TSEC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eTelLengthTooSmallCounters:
                    Describe(result, "TL2SC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eTelLengthTooLargeCounters:
                    Describe(result, "TL2LC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eTelLenRepetErrorCounters:
                    Describe(result, "TLREC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eSecondSDErrorCounters:
                    Describe(result, "SSDEC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eSAPbitErrorCounters:
                    Describe(result, "SBEC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eCRCErrorCounters:
                    Describe(result, "CEC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eENDDelimiterErrorCounters:
                    Describe(result, "EDEC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eTelegramRepetitionCounters:
                    Describe(result, "TREPC", paOrDp, eLayerId.eFDL, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eSlaveCycleTimeRegisters:
                    Describe(result, "SCTR", paOrDp, eLayerId.eDP, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eDataExchangeLostCounters:
                    Describe(result, "DELC", paOrDp, eLayerId.eDP, true, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eDiagnoseCounters:
                    Describe(result, "DIAGC", paOrDp, eLayerId.eDP, true, eParameterDataType.eUnsigned16);
                    break;
                // The eFF_ entries reuse the symbols of the entries above but carry module type
                // eFF, so the module mask in StatusFunction.ToString separates them.
                case eParameter.eFF_SignalLevelTooSmallCounters:
                    Describe(result, "SL2SC", eModuleType.eFF, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_SignalLevelTooLargeCounters:
                    Describe(result, "SL2LC", eModuleType.eFF, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_PeakLevelCounters:
                    Describe(result, "PLC", eModuleType.eFF, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_NoiseErrorCounters:
                    Describe(result, "NEC", eModuleType.eFF, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_FrequNegDeviationCounters:
                    Describe(result, "FNDC", eModuleType.eFF, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_FrequPosDeviationCounters:
                    Describe(result, "FPDC", eModuleType.eFF, eLayerId.eAN, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_EndDelimiterError:
                    Describe(result, "EDC", eModuleType.eFF, eLayerId.ePHY, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_SymbolError:
                    Describe(result, "SEC", eModuleType.eFF, eLayerId.ePHY, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_PreambleError:
                    Describe(result, "PREC", eModuleType.eFF, eLayerId.ePHY, false, eParameterDataType.eUnsigned16);
                    break;
                case eParameter.eFF_CRCErrorCounters:
                    Describe(result, "CEC", eModuleType.eFF, eLayerId.ePHY, false, eParameterDataType.eUnsigned16);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets the fields every table entry shares, fixing the address byte at 0 and the source at
        /// eIN. It appends eHL and eSC to m_lstAllowedTriggers; CreateParameter calls it once on a
        /// fresh Parameter, so the list holds exactly those two, and eLL, eEM and eUM are never
        /// offered.
        /// </summary>
        private static void Describe(Parameter param, string symbol, eModuleType moduleType, eLayerId layerId,
                                     bool stationSensitive, eParameterDataType dataType)
        {
            param.m_sSymbol = symbol;
            param.m_eModuleType = moduleType;
            param.m_parameterNumber.m_parameterType.m_eLayerId = layerId;
            param.m_parameterNumber.m_parameterType.m_eParameterSource = eParameterSource.eIN;
            param.m_parameterNumber.m_parameterAddress.m_byAddress = 0;
            param.m_parameterNumber.m_parameterAddress.m_bStationSensitive = stationSensitive;
            param.m_parameterValue.m_eParameterDataType = dataType;
            param.m_lstAllowedTriggers.Add(eEventTrigger.eHL);
            param.m_lstAllowedTriggers.Add(eEventTrigger.eSC);
        }

        #region EventTrigger
        /// <summary>
        /// Holds a trigger kind with its threshold or step size, plus the reference value a step
        /// change trigger compares against. m_bLastValueIsValid false means no reference has been
        /// taken yet. Both ParameterValue fields start as eUnsigned32, so IsTriggered stays false
        /// for any other data type until their m_eParameterDataType is set, as EventType.FromStream
        /// does. m_eTriggerType starts at 0, which is eEM.
        /// </summary>
        public class EventTrigger
        {
            public eEventTrigger m_eTriggerType;
            public ParameterValue m_eventTriggerValue;
            public ParameterValue m_lastTriggeredValue;
            public bool m_bLastValueIsValid;

            public EventTrigger()
            {
                m_eventTriggerValue = new ParameterValue();
                m_lastTriggeredValue = new ParameterValue();
                m_bLastValueIsValid = false;
            }

            /// <summary>
            /// Compares kind and threshold only; the reference value and its valid flag are
            /// ignored, so a trigger that has fired still equals a fresh one with the same setting.
            /// </summary>
            public bool IsEqual(EventTrigger trigger)
            {
                return m_eTriggerType == trigger.m_eTriggerType
                    && m_eventTriggerValue.IsEqual(trigger.m_eventTriggerValue);
            }

            /// <summary>
            /// Checks whether the current parameter value fires this trigger.
            /// A step change trigger remembers the value at which it fired last.
            /// </summary>
            public bool IsTriggered(Parameter param)
            {
                // Threshold and reference must both carry the parameter's data type; otherwise the
                // compared fields would belong to different members of the tagged value. In that
                // case the method returns false, even for eHL and eLL, which never read the
                // reference.
                ParameterValue current = param.m_parameterValue;
                if (m_eventTriggerValue.m_eParameterDataType != current.m_eParameterDataType ||
                    m_lastTriggeredValue.m_eParameterDataType != current.m_eParameterDataType)
                {
                    return false;
                }

                // The first eSC call only stores a copy of the current value as reference and
                // reports no event, so a step is measured from the second call on.
                if (!m_bLastValueIsValid && m_eTriggerType == eEventTrigger.eSC)
                {
                    m_bLastValueIsValid = true;
                    m_lastTriggeredValue = new ParameterValue(current);
                    return false;
                }

                ParameterValue limit = m_eventTriggerValue;
                ParameterValue last = m_lastTriggeredValue;
                // Example for eSC with eUnsigned16 and limit 5: reference 10 and current 16 give
                // |16 − 10| = 6 ≥ 5, so it fires and 16 becomes the reference; a later 18 gives 2
                // and does not fire. The reference only moves on firing, so slow drift adds up:
                // 18, 20, 21 fires at 21, since |21 − 16| = 5.
                bool checkStep = m_eTriggerType == eEventTrigger.eSC;
                bool above, below, stepped;

                switch (current.m_eParameterDataType)
                {
                    case eParameterDataType.eInteger8:
                        above = current.m_i8Val > limit.m_i8Val;
                        below = current.m_i8Val < limit.m_i8Val;
                        // sbyte and short operands are promoted to int before subtracting, so the
                        // difference of −128 and 127 is −255 rather than a wrapped value, and
                        // Math.Abs sees the true distance.
                        stepped = checkStep && Math.Abs(current.m_i8Val - last.m_i8Val) >= limit.m_i8Val;
                        break;
                    case eParameterDataType.eInteger16:
                        above = current.m_i16Val > limit.m_i16Val;
                        below = current.m_i16Val < limit.m_i16Val;
                        stepped = checkStep && Math.Abs(current.m_i16Val - last.m_i16Val) >= limit.m_i16Val;
                        break;
                    case eParameterDataType.eInteger32:
                        above = current.m_i32Val > limit.m_i32Val;
                        below = current.m_i32Val < limit.m_i32Val;
                        stepped = checkStep && Math.Abs(current.m_i32Val - last.m_i32Val) >= limit.m_i32Val;
                        break;
                    case eParameterDataType.eUnsigned8:
                        above = current.m_u8Val > limit.m_u8Val;
                        below = current.m_u8Val < limit.m_u8Val;
                        // Byte values are promoted to int before subtracting, so current 3 and
                        // reference 250 give |−247| = 247.
                        stepped = checkStep && Math.Abs(current.m_u8Val - last.m_u8Val) >= limit.m_u8Val;
                        break;
                    case eParameterDataType.eUnsigned16:
                        above = current.m_u16Val > limit.m_u16Val;
                        below = current.m_u16Val < limit.m_u16Val;
                        stepped = checkStep && Math.Abs(current.m_u16Val - last.m_u16Val) >= limit.m_u16Val;
                        break;
                    case eParameterDataType.eUnsigned32:
                        above = current.m_u32Val > limit.m_u32Val;
                        below = current.m_u32Val < limit.m_u32Val;
                        // The uint operands are widened to long first; in uint arithmetic 3 − 10
                        // would wrap to 4294967289, while the long form gives |−7| = 7.
                        stepped = checkStep && Math.Abs((long)current.m_u32Val - (long)last.m_u32Val) >= (long)limit.m_u32Val;
                        break;
                    case eParameterDataType.eFloat:
                        above = current.m_fltVal > limit.m_fltVal;
                        below = current.m_fltVal < limit.m_fltVal;
                        stepped = checkStep && Math.Abs(current.m_fltVal - last.m_fltVal) >= limit.m_fltVal;
                        break;
                    default:
                        // byte arrays and unknown types never trigger
                        return false;
                }

                // eHL fires while the value is strictly above the limit and eLL while strictly
                // below. Neither keeps state, so they fire again on every call while the condition
                // holds. eEM, eUM and any other kind never fire here.
                switch (m_eTriggerType)
                {
                    case eEventTrigger.eHL:
                        return above;
                    case eEventTrigger.eLL:
                        return below;
                    case eEventTrigger.eSC:
                        if (stepped)
                        {
                            // A copy is stored, so later changes to the parameter's value object
                            // do not move the reference.
                            m_lastTriggeredValue = new ParameterValue(current);
                            return true;
                        }
                        return false;
                    default:
                        return false;
                }
            }
        }
        #endregion

        #region EventType
        /// <summary>
        /// A numbered, named event definition made of the watched parameter and its trigger.
        /// m_wNumber is assigned by EventLogHeader.AddEventType and is the number an EventMapping
        /// stores in m_wEventType.
        /// </summary>
        public class EventType
        {
            public Parameter m_parameter;
            public EventTrigger m_eventTrigger;
            public string m_sName;
            public ushort m_wNumber;
            public bool m_bDefaultName;

            public EventType()
            {
                m_parameter = new Parameter();
                m_eventTrigger = new EventTrigger();
                m_sName = "";
                m_wNumber = 0;
                m_bDefaultName = true;
            }

            /// <summary>
            /// Full comparison that includes the parameter's number and current value.
            /// IsParameterTriggerEqual below only compares the parameter enum, trigger kind and
            /// threshold, so two definitions with different live readings still match there.
            /// </summary>
            public bool IsEqual(EventType type)
            {
                return m_parameter.IsEqual(type.m_parameter)
                    && m_eventTrigger.IsEqual(type.m_eventTrigger);
            }

            public bool IsParameterTriggerEqual(EventType type)
            {
                return m_parameter.m_eParameter == type.m_parameter.m_eParameter
                    && m_eventTrigger.m_eTriggerType == type.m_eventTrigger.m_eTriggerType
                    && m_eventTrigger.m_eventTriggerValue.IsEqual(type.m_eventTrigger.m_eventTriggerValue);
            }

            /// <summary>
            /// Layout: ushort number, int parameter, int trigger kind, int threshold data type,
            /// bool default-name flag, int byte count, the name bytes, then the threshold through
            /// ParameterValue.ToStream, which writes the data type a second time. Of the parameter
            /// only its eParameter value is written; the rest is rebuilt from the table on load.
            /// </summary>
            public void ToStream(BinaryWriter writer)
            {
                writer.Write(m_wNumber);
                writer.Write((int)m_parameter.m_eParameter);
                writer.Write((int)m_eventTrigger.m_eTriggerType);
                writer.Write((int)m_eventTrigger.m_eventTriggerValue.m_eParameterDataType);
                writer.Write(m_bDefaultName);
                // Encoding.Unicode is UTF-16 little endian with two bytes per character here, so
                // "AB" is stored as count 4 followed by 4 bytes; FromString must decode with the
                // same encoding.
                byte[] nameBytes = Encoding.Unicode.GetBytes(m_sName);
                writer.Write(nameBytes.Length);
                writer.Write(nameBytes);
                m_eventTrigger.m_eventTriggerValue.ToStream(writer);
            }

            /// <summary>
            /// Reads the fields in the order ToStream wrote them. The parameter comes from
            /// CreateParameter, so its symbol, module type, layer and allowed triggers follow the
            /// current table rather than the stream.
            /// </summary>
            public void FromStream(BinaryReader reader)
            {
                m_wNumber = reader.ReadUInt16();
                // A fresh instance is made only to reach CreateParameter, which reads no instance
                // state.
                EventDefinitions definitions = new EventDefinitions();
                eParameter parameter = (eParameter)reader.ReadInt32();
                m_parameter = definitions.CreateParameter(parameter);
                m_eventTrigger.m_eTriggerType = (eEventTrigger)reader.ReadInt32();
                m_eventTrigger.m_eventTriggerValue.m_eParameterDataType = (eParameterDataType)reader.ReadInt32();
                // The reference value gets the threshold's data type so the type check in
                // IsTriggered passes, and the valid flag is cleared so a step change trigger takes
                // a new reference after loading. The data type read here is set again by
                // ParameterValue.FromStream below from the copy ToStream wrote.
                m_eventTrigger.m_lastTriggeredValue.m_eParameterDataType = m_eventTrigger.m_eventTriggerValue.m_eParameterDataType;
                m_eventTrigger.m_bLastValueIsValid = false;
                m_bDefaultName = reader.ReadBoolean();
                int nameLength = reader.ReadInt32();
                // BinaryReader.ReadBytes returns fewer bytes at the end of the stream instead of
                // throwing, so a cut-off name yields a shorter string.
                byte[] nameBytes = reader.ReadBytes(nameLength);
                m_sName = Encoding.Unicode.GetString(nameBytes);
                m_eventTrigger.m_eventTriggerValue.FromStream(reader);
            }
        }
        #endregion

        #region EventMapping
        /// <summary>
        /// Binds an event type number to one slave address and carries its own number, which
        /// EventLogHeader uses as the key for both the mapping and its counters. A new mapping has
        /// type 0, address 127 and number 0.
        /// </summary>
        public class EventMapping
        {
            public ushort m_wEventType;
            public byte m_bySlaveAddress;
            public ushort m_wNumber;

            public EventMapping()
            {
                m_wEventType = 0;
                m_bySlaveAddress = 127;
                m_wNumber = 0;
            }

            /// <summary>
            /// All three fields are value types, so the copy is independent of the source.
            /// </summary>
            public EventMapping(EventMapping mapping)
            {
                m_wEventType = mapping.m_wEventType;
                m_bySlaveAddress = mapping.m_bySlaveAddress;
                m_wNumber = mapping.m_wNumber;
            }

            /// <summary>
            /// Fixed five-byte record: ushort type, byte address, ushort number; FromStream reads
            /// the same order.
            /// </summary>
            public void ToStream(BinaryWriter writer)
            {
                writer.Write(m_wEventType);
                writer.Write(m_bySlaveAddress);
                writer.Write(m_wNumber);
            }

            public void FromStream(BinaryReader reader)
            {
                m_wEventType = reader.ReadUInt16();
                m_bySlaveAddress = reader.ReadByte();
                m_wNumber = reader.ReadUInt16();
            }
        }
        #endregion

        #region EventLogHeader
        /// <summary>
        /// Owns the event configuration: types keyed by their number, mappings keyed by their
        /// number, and under each mapping key an array of 128 counters in m_dicEventCounts. The
        /// add, delete and load methods keep the counter keys equal to the mapping keys. Change and
        /// Delete renew m_guidEventMappingsId, and so does loading when either list is empty; the
        /// Add methods leave it as it is.
        /// </summary>
        public class EventLogHeader
        {
            public Guid m_guidEventMappingsId;
            public Dictionary<ushort, EventType> m_dicEventTypes;
            public Dictionary<ushort, EventMapping> m_dicEventMappings;
            public Dictionary<ushort, uint[]> m_dicEventCounts;
            public Dictionary<ushort, ushort> m_dicExternalEventMapping;

            public EventLogHeader()
            {
                m_dicEventTypes = new Dictionary<ushort, EventType>();
                m_dicEventMappings = new Dictionary<ushort, EventMapping>();
                m_dicEventCounts = new Dictionary<ushort, uint[]>();
                m_dicExternalEventMapping = new Dictionary<ushort, ushort>();
            }

            /// <summary>
            /// Adds the event type under the first free number starting at 1.
            /// Returns the number or 0 if no number is free.
            /// </summary>
            public ushort AddEventType(EventType type)
            {
                // Linear search from 1 upward: with 1, 2 and 4 taken the type gets 3. Number 0 is
                // never handed out, which lets 0 serve as the failure result. The number is
                // written into the passed object during the search, so on failure it is left at
                // 65526.
                bool isFree = false;
                type.m_wNumber = 1;
                while (type.m_wNumber <= 65525)
                {
                    isFree = !m_dicEventTypes.ContainsKey(type.m_wNumber);
                    if (isFree)
                    {
                        break;
                    }
                    type.m_wNumber++;
                }
                if (isFree)
                {
                    // The passed object itself is stored, not a copy, so later changes to it
                    // change the stored type.
                    m_dicEventTypes.Add(type.m_wNumber, type);
                    return type.m_wNumber;
                }
                return 0;
            }

            /// <summary>
            /// Adds the mapping under the first free number starting at 0
            /// and creates its counters for all 128 addresses.
            /// </summary>
            public bool AddEventMapping(EventMapping mapping)
            {
                // Same search as AddEventType but starting at 0, so the first mapping gets 0; the
                // result is a bool and the caller reads the number from mapping.m_wNumber.
                bool isFree = false;
                mapping.m_wNumber = 0;
                while (mapping.m_wNumber <= 65525)
                {
                    isFree = !m_dicEventMappings.ContainsKey(mapping.m_wNumber);
                    if (isFree)
                    {
                        break;
                    }
                    mapping.m_wNumber++;
                }
                if (isFree)
                {
                    m_dicEventMappings.Add(mapping.m_wNumber, mapping);
                    // The counter array is added under the same key, so m_dicEventCounts stays in
                    // step with m_dicEventMappings.
                    m_dicEventCounts.Add(mapping.m_wNumber, CreateCounters());
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Looks up by type.m_wNumber and copies name, parameter and trigger into the stored
            /// object; the parameter and trigger objects are then shared with the argument rather
            /// than copied, and m_bDefaultName is not copied.
            /// </summary>
            public bool ChangeEventType(EventType type)
            {
                if (m_dicEventTypes.ContainsKey(type.m_wNumber))
                {
                    EventType existing = m_dicEventTypes[type.m_wNumber];
                    existing.m_sName = type.m_sName;
                    existing.m_parameter = type.m_parameter;
                    existing.m_eventTrigger = type.m_eventTrigger;
                    m_guidEventMappingsId = Guid.NewGuid();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Copies type number and address into the stored mapping; its counter array is kept,
            /// so counts taken before the change remain.
            /// </summary>
            public bool ChangeEventMapping(EventMapping mapping)
            {
                if (m_dicEventMappings.ContainsKey(mapping.m_wNumber))
                {
                    EventMapping existing = m_dicEventMappings[mapping.m_wNumber];
                    existing.m_wEventType = mapping.m_wEventType;
                    existing.m_bySlaveAddress = mapping.m_bySlaveAddress;
                    m_guidEventMappingsId = Guid.NewGuid();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Deletes the event type together with all mappings that use it.
            /// </summary>
            public bool DeleteEventType(ushort wNumber)
            {
                if (m_dicEventTypes.ContainsKey(wNumber))
                {
                    m_dicEventTypes.Remove(wNumber);
                    // Iterates over a copy because removing from a Dictionary while enumerating it
                    // throws InvalidOperationException. Every mapping that refers to the deleted
                    // type loses its counters too, so afterwards no mapping points at the removed
                    // number.
                    Dictionary<ushort, EventMapping> mappings = new Dictionary<ushort, EventMapping>(m_dicEventMappings);
                    foreach (KeyValuePair<ushort, EventMapping> entry in mappings)
                    {
                        if (entry.Value.m_wEventType == wNumber)
                        {
                            m_dicEventMappings.Remove(entry.Key);
                            m_dicEventCounts.Remove(entry.Key);
                        }
                    }
                    m_guidEventMappingsId = Guid.NewGuid();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Removes the mapping and its counters together; event types stay even when no mapping
            /// uses them any more.
            /// </summary>
            public bool DeleteEventMapping(ushort wNumber)
            {
                if (m_dicEventMappings.ContainsKey(wNumber))
                {
                    m_dicEventMappings.Remove(wNumber);
                    m_dicEventCounts.Remove(wNumber);
                    m_guidEventMappingsId = Guid.NewGuid();
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes the id in its string form, length-prefixed by BinaryWriter, then the type
            /// count and each type, then the mapping count and each mapping. Counters and
            /// m_dicExternalEventMapping are not written, so counts restart at zero after a load.
            /// </summary>
            public void ToStream(BinaryWriter writer)
            {
                writer.Write(m_guidEventMappingsId.ToString());
                writer.Write(m_dicEventTypes.Count);
                foreach (KeyValuePair<ushort, EventType> entry in m_dicEventTypes)
                {
                    entry.Value.ToStream(writer);
                }
                writer.Write(m_dicEventMappings.Count);
                foreach (KeyValuePair<ushort, EventMapping> entry in m_dicEventMappings)
                {
                    entry.Value.ToStream(writer);
                }
            }

            /// <summary>
            /// Replaces types, mappings and counters with the stream content;
            /// m_dicExternalEventMapping is left as it was. new Guid(string) throws FormatException
            /// on text it cannot parse, and Dictionary.Add throws ArgumentException on a repeated
            /// number, which leaves the header partly filled.
            /// </summary>
            public void FromStream(BinaryReader reader)
            {
                m_dicEventTypes.Clear();
                m_dicEventMappings.Clear();
                m_dicEventCounts.Clear();

                string guidText = reader.ReadString();
                m_guidEventMappingsId = new Guid(guidText);

                int typeCount = reader.ReadInt32();
                // With a type count of 0 the loop reads nothing, so the mapping count follows
                // directly; an empty type list or an empty mapping list replaces the loaded id
                // with a new one.
                if (typeCount == 0)
                {
                    m_guidEventMappingsId = Guid.NewGuid();
                }
                else
                {
                    for (int index = 0; index < typeCount; index++)
                    {
                        EventType type = new EventType();
                        type.FromStream(reader);
                        m_dicEventTypes.Add(type.m_wNumber, type);
                    }
                }

                int mappingCount = reader.ReadInt32();
                if (mappingCount == 0)
                {
                    m_guidEventMappingsId = Guid.NewGuid();
                    // Returning here skips nothing, since the mappings are the last part of the
                    // layout.
                    return;
                }
                for (int index = 0; index < mappingCount; index++)
                {
                    EventMapping mapping = new EventMapping();
                    mapping.FromStream(reader);
                    m_dicEventMappings.Add(mapping.m_wNumber, mapping);
                    // Counters are created fresh and zeroed for each loaded mapping, under the
                    // same key.
                    m_dicEventCounts.Add(mapping.m_wNumber, CreateCounters());
                }
            }

            /// <summary>
            /// One zeroed counter per address 0 to 127; each call returns a new array, so no two
            /// mappings share counters.
            /// </summary>
            private static uint[] CreateCounters()
            {
                uint[] counters = new uint[128];
                for (int address = 0; address < 128; address++)
                {
                    counters[address] = 0u;
                }
                return counters;
            }
        }
        #endregion

        #region EventLog
        /// <summary>
        /// Pairs the configuration header with the list of recorded event instances.
        /// </summary>
        public class EventLog
        {
            public EventLogHeader m_eventLogHeader;
            public List<EventObjectInstance> m_lstEvents;

            public EventLog()
            {
                m_eventLogHeader = new EventLogHeader();
                m_lstEvents = new List<EventObjectInstance>();
            }
        }
        #endregion

        #region StatusFunction
        /// <summary>
        /// For one address, holds a value per key in m_dicEvents plus an optional sum value, and
        /// stores a mapping configuration id. ToString(header, module) reads the keys as mapping
        /// numbers. A new object has address 127, no entries and the sum off.
        /// </summary>
        public class StatusFunction
        {
            public byte m_byAddress;
            public Dictionary<ushort, uint> m_dicEvents;
            public bool m_bSumFreq;
            public uint m_dwSumFreq;
            public Guid m_guidEventMappingsId;

            public StatusFunction()
            {
                m_byAddress = 127;
                m_dicEvents = new Dictionary<ushort, uint>();
                m_bSumFreq = false;
                m_dwSumFreq = 0u;
            }

            /// <summary>
            /// Joins one "value()" term per entry with "v" and appends "(SUM==n)" when m_bSumFreq
            /// is set. Example: entries {0: 3, 1: 5} with the sum on at 8 give "3()v5()v(SUM==8)";
            /// no entries and no sum give "". Terms follow the Dictionary's enumeration order.
            /// </summary>
            public override string ToString()
            {
                string text = "";
                foreach (KeyValuePair<ushort, uint> entry in m_dicEvents)
                {
                    if (text.Length > 0)
                    {
                        text += "v";
                    }
                    text += string.Format("{0}()", entry.Value);
                }
                if (m_bSumFreq)
                {
                    if (text.Length > 0)
                    {
                        text += "v";
                    }
                    text += string.Format("(SUM=={0})", m_dwSumFreq);
                }
                return text;
            }

            /// <summary>
            /// Builds the status text with the parameter symbols of the given module type.
            /// </summary>
            public string ToString(EventLogHeader eventLogHeader, eModuleType module)
            {
                string text = "";
                foreach (KeyValuePair<ushort, uint> entry in m_dicEvents)
                {
                    if (text.Length > 0)
                    {
                        text += "v";
                    }
                    string symbol = "";
                    if (eventLogHeader.m_dicEventMappings.ContainsKey(entry.Key))
                    {
                        ushort eventType = eventLogHeader.m_dicEventMappings[entry.Key].m_wEventType;
                        if (eventLogHeader.m_dicEventTypes.ContainsKey(eventType))
                        {
                            Parameter parameter = eventLogHeader.m_dicEventTypes[eventType].m_parameter;
                            if ((module & parameter.m_eModuleType) == 0)
                            {
                                continue;
                            }
                            symbol = parameter.m_sSymbol;
                        }
                    }
                    text += string.Format("{0}({1})", entry.Value, symbol);
                }
                if (m_bSumFreq)
                {
                    if (text.Length > 0)
                    {
                        text += "v";
                    }
                    text += string.Format("(SUM=={0})", m_dwSumFreq);
                }
                return text;
            }

            /// <summary>
            /// Layout: address byte, int count, ushort key and uint value per entry, bool flag,
            /// uint sum, then the id as string. FromStream reads the same order and clears
            /// m_dicEvents first, so a reused object does not keep old entries.
            /// </summary>
            public void ToStream(BinaryWriter writer)
            {
                writer.Write(m_byAddress);
                writer.Write(m_dicEvents.Count);
                foreach (KeyValuePair<ushort, uint> entry in m_dicEvents)
                {
                    writer.Write(entry.Key);
                    writer.Write(entry.Value);
                }
                writer.Write(m_bSumFreq);
                writer.Write(m_dwSumFreq);
                writer.Write(m_guidEventMappingsId.ToString());
            }

            public void FromStream(BinaryReader reader)
            {
                m_byAddress = reader.ReadByte();
                m_dicEvents.Clear();
                int count = reader.ReadInt32();
                for (int index = 0; index < count; index++)
                {
                    ushort key = reader.ReadUInt16();
                    uint value = reader.ReadUInt32();
                    m_dicEvents.Add(key, value);
                }
                m_bSumFreq = reader.ReadBoolean();
                m_dwSumFreq = reader.ReadUInt32();
                string guidText = reader.ReadString();
                m_guidEventMappingsId = new Guid(guidText);
            }
        }
        #endregion

        #region DeviceStatus
        /// <summary>
        /// One AddressStatus per index 0 to 256, all starting as eEmpty.
        /// </summary>
        public class DeviceStatus
        {
            public AddressStatus[] m_eStatus = new AddressStatus[257];

            public DeviceStatus()
            {
                for (int address = 0; address < 257; address++)
                {
                    m_eStatus[address] = AddressStatus.eEmpty;
                }
            }
        }
        #endregion

        #region Parameter description
        /// <summary>
        /// Layer and source of a parameter; the copy constructor and IsEqual work field by field.
        /// </summary>
        public class ParameterType
        {
            public eLayerId m_eLayerId;
            public eParameterSource m_eParameterSource;

            public ParameterType()
            {
            }

            public ParameterType(ParameterType type)
            {
                m_eLayerId = type.m_eLayerId;
                m_eParameterSource = type.m_eParameterSource;
            }

            public bool IsEqual(ParameterType type)
            {
                return m_eLayerId == type.m_eLayerId
                    && m_eParameterSource == type.m_eParameterSource;
            }
        }

        /// <summary>
        /// The default address byte is 255, while Describe sets 0 for every table entry, so a
        /// Parameter built without CreateParameter compares unequal to a table one in IsEqual.
        /// </summary>
        public class ParameterAddress
        {
            public byte m_byAddress;
            public byte m_byNumber;
            public bool m_bStationSensitive;

            public ParameterAddress()
            {
                m_byAddress = 255;
                m_byNumber = 0;
                m_bStationSensitive = false;
            }

            public ParameterAddress(ParameterAddress address)
            {
                m_byAddress = address.m_byAddress;
                m_byNumber = address.m_byNumber;
                m_bStationSensitive = address.m_bStationSensitive;
            }

            public bool IsEqual(ParameterAddress address)
            {
                return m_byAddress == address.m_byAddress
                    && m_byNumber == address.m_byNumber
                    && m_bStationSensitive == address.m_bStationSensitive;
            }
        }

        /// <summary>
        /// The copy constructor copies both parts into new objects, so a copied Parameter can
        /// change its number without touching the source.
        /// </summary>
        public class ParameterNumber
        {
            public ParameterType m_parameterType;
            public ParameterAddress m_parameterAddress;

            public ParameterNumber()
            {
                m_parameterType = new ParameterType();
                m_parameterAddress = new ParameterAddress();
            }

            public ParameterNumber(ParameterNumber number)
            {
                m_parameterType = new ParameterType(number.m_parameterType);
                m_parameterAddress = new ParameterAddress(number.m_parameterAddress);
            }

            public bool IsEqual(ParameterNumber number)
            {
                return m_parameterType.IsEqual(number.m_parameterType)
                    && m_parameterAddress.IsEqual(number.m_parameterAddress);
            }
        }

        /// <summary>
        /// Tagged value: m_eParameterDataType names the one field that holds the value, and the
        /// other fields keep whatever was last written; IsEqual, ToString and ToStream read only
        /// the named field. A new value has type eUnsigned32, all numbers zero and m_byVal null.
        /// </summary>
        public class ParameterValue
        {
            public eParameterDataType m_eParameterDataType;
            public sbyte m_i8Val;
            public short m_i16Val;
            public int m_i32Val;
            public byte m_u8Val;
            public ushort m_u16Val;
            public uint m_u32Val;
            public float m_fltVal;
            public byte[] m_byVal;

            public ParameterValue()
            {
                m_eParameterDataType = eParameterDataType.eUnsigned32;
            }

            /// <summary>
            /// Copies every field, not only the live one, and gives the copy its own byte array, so
            /// changing bytes in one does not affect the other.
            /// </summary>
            public ParameterValue(ParameterValue value)
            {
                m_eParameterDataType = value.m_eParameterDataType;
                m_i8Val = value.m_i8Val;
                m_i16Val = value.m_i16Val;
                m_i32Val = value.m_i32Val;
                m_u8Val = value.m_u8Val;
                m_u16Val = value.m_u16Val;
                m_u32Val = value.m_u32Val;
                m_fltVal = value.m_fltVal;
                if (value.m_byVal != null)
                {
                    m_byVal = new byte[value.m_byVal.Length];
                    value.m_byVal.CopyTo(m_byVal, 0);
                }
            }

            /// <summary>
            /// Values of different data types never compare equal, even with the same number:
            /// eUnsigned8 5 and eUnsigned16 5 give false. Otherwise only the field named by the
            /// type is compared, and an unknown type gives false.
            /// </summary>
            public bool IsEqual(ParameterValue value)
            {
                if (m_eParameterDataType != value.m_eParameterDataType)
                {
                    return false;
                }
                switch (m_eParameterDataType)
                {
                    case eParameterDataType.eInteger8:
                        return m_i8Val == value.m_i8Val;
                    case eParameterDataType.eInteger16:
                        return m_i16Val == value.m_i16Val;
                    case eParameterDataType.eInteger32:
                        return m_i32Val == value.m_i32Val;
                    case eParameterDataType.eUnsigned8:
                        return m_u8Val == value.m_u8Val;
                    case eParameterDataType.eUnsigned16:
                        return m_u16Val == value.m_u16Val;
                    case eParameterDataType.eUnsigned32:
                        return m_u32Val == value.m_u32Val;
                    case eParameterDataType.eFloat:
                        return m_fltVal == value.m_fltVal;
                    case eParameterDataType.eByteArray:
                        return m_byVal == value.m_byVal;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Stores the value in the field for the current type with a narrowing cast; under C#'s
            /// default unchecked context 300 on eUnsigned8 becomes 44 and 200 on eInteger8 becomes
            /// −56. eFloat and eByteArray are left unchanged.
            /// </summary>
            public void SetUnsigned(uint value)
            {
                switch (m_eParameterDataType)
                {
                    case eParameterDataType.eInteger8:
                        m_i8Val = (sbyte)value;
                        break;
                    case eParameterDataType.eInteger16:
                        m_i16Val = (short)value;
                        break;
                    case eParameterDataType.eInteger32:
                        m_i32Val = (int)value;
                        break;
                    case eParameterDataType.eUnsigned8:
                        m_u8Val = (byte)value;
                        break;
                    case eParameterDataType.eUnsigned16:
                        m_u16Val = (ushort)value;
                        break;
                    case eParameterDataType.eUnsigned32:
                        m_u32Val = value;
                        break;
                }
            }

            /// <summary>
            /// Same as SetUnsigned for signed input: −1 becomes 65535 on eUnsigned16 and 4294967295
            /// on eUnsigned32; eFloat and eByteArray are left unchanged.
            /// </summary>
            public void SetSigned(int value)
            {
                switch (m_eParameterDataType)
                {
                    case eParameterDataType.eInteger8:
                        m_i8Val = (sbyte)value;
                        break;
                    case eParameterDataType.eInteger16:
                        m_i16Val = (short)value;
                        break;
                    case eParameterDataType.eInteger32:
                        m_i32Val = value;
                        break;
                    case eParameterDataType.eUnsigned8:
                        m_u8Val = (byte)value;
                        break;
                    case eParameterDataType.eUnsigned16:
                        m_u16Val = (ushort)value;
                        break;
                    case eParameterDataType.eUnsigned32:
                        m_u32Val = (uint)value;
                        break;
                }
            }

            /// <summary>
            /// Parses the value for the current data type, decimal or hexadecimal.
            /// </summary>
            public bool FromString(string sValue, bool bHex)
            {
                // The patterns reject other characters before any conversion. The hex pattern
                // leaves no room for a "0x" prefix or a sign; the decimal one admits digits, '.',
                // ',' and '-' in any order and leaves the real check to Convert.
                if (bHex)
                {
                    Regex hexPattern = new Regex("^[0-9a-fA-F]*$");
                    if (!hexPattern.IsMatch(sValue))
                    {
                        if (MainDialog.m_bLogging)
                        {
                            Trace.WriteLine(string.Format("isFieldDiag:  invalid signs in hex value string in ParameterValue::FromString: {0}", sValue));
                        }
                        return false;
                    }
                }
                else
                {
                    Regex decimalPattern = new Regex("^[0-9.,-]*$");
                    if (!decimalPattern.IsMatch(sValue))
                    {
                        if (MainDialog.m_bLogging)
                        {
                            Trace.WriteLine(string.Format("isFieldDiag:  invalid signs in value string in ParameterValue::FromString: {0}", sValue));
                        }
                        return false;
                    }
                }

                // Any exception from Convert or Parse, such as FormatException or
                // OverflowException, is logged and turned into false; the field for the type then
                // keeps its earlier value.
                try
                {
                    switch (m_eParameterDataType)
                    {
                        case eParameterDataType.eInteger8:
                            // With base 16, Convert reads the digits as a two's complement bit
                            // pattern of the target width, so "FF" gives −1 for eInteger8 and 255
                            // for eUnsigned8, while decimal "200" for eInteger8 overflows and
                            // gives false.
                            m_i8Val = bHex ? Convert.ToSByte(sValue, 16) : Convert.ToSByte(sValue);
                            break;
                        case eParameterDataType.eInteger16:
                            m_i16Val = bHex ? Convert.ToInt16(sValue, 16) : Convert.ToInt16(sValue);
                            break;
                        case eParameterDataType.eInteger32:
                            m_i32Val = bHex ? Convert.ToInt32(sValue, 16) : Convert.ToInt32(sValue);
                            break;
                        case eParameterDataType.eUnsigned8:
                            // Decimal text such as "1.5" passes the pattern, but Convert rejects
                            // it for integer types with FormatException, so the method returns
                            // false.
                            m_u8Val = bHex ? Convert.ToByte(sValue, 16) : Convert.ToByte(sValue);
                            break;
                        case eParameterDataType.eUnsigned16:
                            m_u16Val = bHex ? Convert.ToUInt16(sValue, 16) : Convert.ToUInt16(sValue);
                            break;
                        case eParameterDataType.eUnsigned32:
                            m_u32Val = bHex ? Convert.ToUInt32(sValue, 16) : Convert.ToUInt32(sValue);
                            break;
                        case eParameterDataType.eFloat:
                            if (bHex)
                            {
                                // Hex text is taken as the raw IEEE 754 single-precision bit
                                // pattern: "3F800000" becomes 1.0f and "C0000000" becomes −2.0f.
                                // GetBytes and ToSingle use the same byte order, so the bits pass
                                // through unchanged.
                                uint rawBits = uint.Parse(sValue, NumberStyles.AllowHexSpecifier);
                                byte[] bytes = BitConverter.GetBytes(rawBits);
                                m_fltVal = BitConverter.ToSingle(bytes, 0);
                            }
                            else
                            {
                                // Decimal text is parsed as a double in the current culture and
                                // narrowed to float, so that culture decides whether '.' or ',' is
                                // the decimal separator.
                                m_fltVal = (float)Convert.ToDouble(sValue);
                            }
                            break;
                        case eParameterDataType.eByteArray:
                            // Each pair of hex characters becomes one byte: "0A1B" gives { 0x0A,
                            // 0x1B }. Decimal input or an odd length leaves m_byVal as it was.
                            if (bHex && (sValue.Length & 1) != 1)
                            {
                                m_byVal = new byte[sValue.Length / 2];
                                for (int index = 0; index < sValue.Length / 2; index++)
                                {
                                    string pair = sValue.Substring(index * 2, 2);
                                    m_byVal[index] = Convert.ToByte(pair, 16);
                                }
                            }
                            else if (MainDialog.m_bLogging)
                            {
                                Trace.WriteLine("isFieldDiag:  ParameterValue::FromString: can not convert non-hex string into byte array!");
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:  Error in ParameterValue::FromString({0}): {1}", sValue, ex.Message));
                    }
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Hex output is zero-padded to the type's width, two digits per byte. Negative signed
            /// values print in two's complement, so eInteger16 −1 gives "FFFF", which FromString in
            /// hex mode reads back as −1. eFloat in hex and eByteArray in decimal give "" plus a
            /// log line, and decimal output uses the current culture.
            /// </summary>
            public string ToString(bool bHex)
            {
                string text = "";
                switch (m_eParameterDataType)
                {
                    case eParameterDataType.eInteger8:
                        text = bHex ? string.Format("{0:X2}", m_i8Val) : m_i8Val.ToString();
                        break;
                    case eParameterDataType.eInteger16:
                        text = bHex ? string.Format("{0:X4}", m_i16Val) : m_i16Val.ToString();
                        break;
                    case eParameterDataType.eInteger32:
                        text = bHex ? string.Format("{0:X8}", m_i32Val) : m_i32Val.ToString();
                        break;
                    case eParameterDataType.eUnsigned8:
                        text = bHex ? string.Format("{0:X2}", m_u8Val) : m_u8Val.ToString();
                        break;
                    case eParameterDataType.eUnsigned16:
                        text = bHex ? string.Format("{0:X4}", m_u16Val) : m_u16Val.ToString();
                        break;
                    case eParameterDataType.eUnsigned32:
                        text = bHex ? string.Format("{0:X8}", m_u32Val) : m_u32Val.ToString();
                        break;
                    case eParameterDataType.eFloat:
                        if (bHex)
                        {
                            if (MainDialog.m_bLogging)
                            {
                                Trace.WriteLine("isFieldDiag:  ParameterValue::ToString: can not convert float into hex string!");
                            }
                        }
                        else
                        {
                            text = m_fltVal.ToString();
                        }
                        break;
                    case eParameterDataType.eByteArray:
                        if (bHex)
                        {
                            if (m_byVal != null)
                            {
                                // Each byte becomes two uppercase digits, so { 0x0A, 0x1B } gives
                                // "0A1B", the form FromString accepts in hex mode; a null array
                                // gives "".
                                for (int index = 0; index < m_byVal.Length; index++)
                                {
                                    text += string.Format("{0:X2}", m_byVal[index]);
                                }
                            }
                        }
                        else if (MainDialog.m_bLogging)
                        {
                            Trace.WriteLine("isFieldDiag:  ParameterValue::ToString: can not convert byte array into non-hex string!");
                        }
                        break;
                }
                return text;
            }

            /// <summary>
            /// Writes the data type as int, then only the live field. The value's size depends on
            /// the type: 1, 2 or 4 bytes for integers, 8 for a float, and 4 plus the bytes for an
            /// array, so a reader must read the type first, as FromStream does.
            /// </summary>
            public void ToStream(BinaryWriter writer)
            {
                writer.Write((int)m_eParameterDataType);
                switch (m_eParameterDataType)
                {
                    case eParameterDataType.eInteger8:
                        writer.Write(m_i8Val);
                        break;
                    case eParameterDataType.eInteger16:
                        writer.Write(m_i16Val);
                        break;
                    case eParameterDataType.eInteger32:
                        writer.Write(m_i32Val);
                        break;
                    case eParameterDataType.eUnsigned8:
                        writer.Write(m_u8Val);
                        break;
                    case eParameterDataType.eUnsigned16:
                        writer.Write(m_u16Val);
                        break;
                    case eParameterDataType.eUnsigned32:
                        writer.Write(m_u32Val);
                        break;
                    case eParameterDataType.eFloat:
                        // Widening float to double is exact, so the cast back to float in
                        // FromStream restores the same value.
                        writer.Write((double)m_fltVal);
                        break;
                    case eParameterDataType.eByteArray:
                        if (m_byVal != null)
                        {
                            writer.Write(m_byVal.Length);
                            writer.Write(m_byVal);
                        }
                        else
                        {
                            // A null array is stored as length 0, like an empty one; on reading,
                            // length 0 leaves m_byVal as it was.
                            writer.Write(0);
                        }
                        break;
                }
            }

            /// <summary>
            /// Reads the type, then the value for that type; a type code outside the enum reads no
            /// value, matching ToStream, which writes none for it.
            /// </summary>
            public void FromStream(BinaryReader reader)
            {
                m_eParameterDataType = (eParameterDataType)reader.ReadInt32();
                switch (m_eParameterDataType)
                {
                    case eParameterDataType.eInteger8:
                        m_i8Val = reader.ReadSByte();
                        break;
                    case eParameterDataType.eInteger16:
                        m_i16Val = reader.ReadInt16();
                        break;
                    case eParameterDataType.eInteger32:
                        m_i32Val = reader.ReadInt32();
                        break;
                    case eParameterDataType.eUnsigned8:
                        m_u8Val = reader.ReadByte();
                        break;
                    case eParameterDataType.eUnsigned16:
                        m_u16Val = reader.ReadUInt16();
                        break;
                    case eParameterDataType.eUnsigned32:
                        m_u32Val = reader.ReadUInt32();
                        break;
                    case eParameterDataType.eFloat:
                        m_fltVal = (float)reader.ReadDouble();
                        break;
                    case eParameterDataType.eByteArray:
                        int length = reader.ReadInt32();
                        if (length > 0)
                        {
                            m_byVal = reader.ReadBytes(length);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// One diagnostic parameter: its enum id, the module types it applies to as a bit mask, its
        /// number, current value, symbol and allowed triggers. Objects from CreateParameter carry
        /// the table data; the default constructor leaves module eUnknown and an empty trigger
        /// list.
        /// </summary>
        public class Parameter
        {
            public eParameter m_eParameter;
            public eModuleType m_eModuleType;
            public ParameterNumber m_parameterNumber;
            public ParameterValue m_parameterValue;
            public string m_sSymbol;
            public List<eEventTrigger> m_lstAllowedTriggers = new List<eEventTrigger>();

            public Parameter()
            {
                m_parameterNumber = new ParameterNumber();
                m_parameterValue = new ParameterValue();
                m_sSymbol = "";
            }

            /// <summary>
            /// Number and value are deep-copied, but m_lstAllowedTriggers is the same list object,
            /// so adding a trigger through either Parameter shows in both.
            /// </summary>
            public Parameter(Parameter param)
            {
                m_eParameter = param.m_eParameter;
                m_eModuleType = param.m_eModuleType;
                m_parameterNumber = new ParameterNumber(param.m_parameterNumber);
                m_parameterValue = new ParameterValue(param.m_parameterValue);
                m_sSymbol = param.m_sSymbol;
                m_lstAllowedTriggers = param.m_lstAllowedTriggers;
            }

            /// <summary>
            /// Compares id, module, symbol, number and current value; the allowed triggers take no
            /// part. Because the value is included, the same parameter with a different reading
            /// compares false.
            /// </summary>
            public bool IsEqual(Parameter param)
            {
                return m_eParameter == param.m_eParameter
                    && m_eModuleType == param.m_eModuleType
                    && m_sSymbol == param.m_sSymbol
                    && m_parameterNumber.IsEqual(param.m_parameterNumber)
                    && m_parameterValue.IsEqual(param.m_parameterValue);
            }
        }
        #endregion

        #region EventObjectInstance
        /// <summary>
        /// One recorded event: time, event number, address and the value at that moment. Stream
        /// layout: Int64 ticks, ushort number, byte address, then the ParameterValue record.
        /// </summary>
        public class EventObjectInstance
        {
            public DateTime m_dtEventTime;
            public ushort m_wEventNumber;
            public byte m_byAddress;
            public ParameterValue m_parameterValue;

            public EventObjectInstance()
            {
                m_parameterValue = new ParameterValue();
            }

            public void ToStream(BinaryWriter writer)
            {
                writer.Write(m_dtEventTime.Ticks);
                writer.Write(m_wEventNumber);
                writer.Write(m_byAddress);
                m_parameterValue.ToStream(writer);
            }

            public void FromStream(BinaryReader reader)
            {
                long ticks = reader.ReadInt64();
                m_dtEventTime = default(DateTime);
                // new DateTime(ticks) throws ArgumentOutOfRangeException outside the MinValue to
                // MaxValue range, so such ticks are read as default(DateTime) and the rest of the
                // record is still read.
                if (ticks >= DateTime.MinValue.Ticks && ticks <= DateTime.MaxValue.Ticks)
                {
                    m_dtEventTime = new DateTime(ticks);
                }
                m_wEventNumber = reader.ReadUInt16();
                m_byAddress = reader.ReadByte();
                m_parameterValue.FromStream(reader);
            }
        }
        #endregion

        #region Enumerations
        /// <summary>
        /// The low values mark the role, with eOnline = eMaster | eSlave = 3, and the state values
        /// lie at 256 and above. eAddrFault (768) equals eAddrOk | eAddrWarning, so a bit test for
        /// eAddrOk or eAddrWarning also matches eAddrFault; only an equality test on those bits
        /// tells the three apart.
        /// </summary>
        public enum AddressStatus : uint
        {
            eEmpty = 0u,
            eMaster = 1u,
            eSlave = 2u,
            eAddrOk = 256u,
            eAddrWarning = 512u,
            eAddrFault = 768u,
            eAddrUncertain = 1024u,
            eOnline = eMaster | eSlave,
        }

        /// <summary>
        /// EventType.ToStream writes these as int, so the numbers must stay fixed for saved data to
        /// load. IsTriggered acts on eHL, eLL and eSC only, and Describe offers only eHL and eSC.
        /// eEM is 0, the value a new EventTrigger starts with.
        /// </summary>
        public enum eEventTrigger : uint
        {
            [Description("Id_eEventTrigger_eHL")]
            eHL = 2u,
            [Description("Id_eEventTrigger_eLL")]
            eLL = 3u,
            [Description("Id_eEventTrigger_eSC")]
            eSC = 4u,
            [Description("Id_eEventTrigger_eEM")]
            eEM = 0u,
            [Description("Id_eEventTrigger_eUM")]
            eUM = 1u,
        }

        /// <summary>
        /// Mirrors eEventTrigger value for value, so casting between the two keeps each member's
        /// meaning.
        /// </summary>
        public enum eEventTriggerSymbol : uint
        {
            [Description("Id_eEventTriggerSymbol_eHL")]
            eHL = 2u,
            [Description("Id_eEventTriggerSymbol_eLL")]
            eLL = 3u,
            [Description("Id_eEventTriggerSymbol_eSC")]
            eSC = 4u,
            [Description("Id_eEventTriggerSymbol_eEM")]
            eEM = 0u,
            [Description("Id_eEventTriggerSymbol_eUM")]
            eUM = 1u,
        }

        /// <summary>
        /// eDefault and eSystemTelegram share the numbers of eAN and eAPP, so they cannot be told
        /// apart at run time, and ToString on such a value may print either name.
        /// </summary>
        public enum eLayerId : uint
        {
            eAN = 0u,
            ePHY = 1u,
            eFDL = 2u,
            eDP = 3u,
            eAPP = 4u,
            eDefault = eAN,
            eSystemTelegram = eAPP,
        }

        /// <summary>
        /// Powers of two used as a bit mask: CreateParameter combines ePA | eDP and StatusFunction
        /// tests for overlap with &amp;. Without a Flags attribute, ToString of a combined value
        /// such as 3 prints "3".
        /// </summary>
        public enum eModuleType : uint
        {
            eUnknown = 0u,
            ePA = 1u,
            eDP = 2u,
            eFF = 4u,
        }

        /// <summary>
        /// The non-eFF parameters lie between 257 and 306 and the eFF_ ones between 513 and 550.
        /// Each member has a case in CreateParameter, and EventType streams the value as int, so
        /// the numbers must stay fixed.
        /// </summary>
        public enum eParameter : uint
        {
            [Description("Id_eParameter_eSignalLevelTooSmallCounters")]
            eSignalLevelTooSmallCounters = 257u,
            [Description("Id_eParameter_eSignalLevelTooLargeCounters")]
            eSignalLevelTooLargeCounters = 258u,
            [Description("Id_eParameter_ePeakLevelCounters")]
            ePeakLevelCounters = 259u,
            [Description("Id_eParameter_eNoiseErrorCounters")]
            eNoiseErrorCounters = 260u,
            [Description("Id_eParameter_eFrequNegDeviationCounters")]
            eFrequNegDeviationCounters = 261u,
            [Description("Id_eParameter_eFrequPosDeviationCounters ")]
            eFrequPosDeviationCounters = 262u,
            [Description("Id_eParameter_eSignalLevelSmallestValues")]
            eSignalLevelSmallestValues = 263u,
            [Description("Id_eParameter_eSignalLevelLargestValues")]
            eSignalLevelLargestValues = 264u,
            [Description("Id_eParameter_eFrequDeviationLargestValues")]
            eFrequDeviationLargestValues = 265u,
            [Description("Id_eParameter_eEndDelimiterError")]
            eEndDelimiterError = 272u,
            [Description("Id_eParameter_eSymbolError")]
            eSymbolError = 273u,
            [Description("Id_eParameter_eFrameErrorCounters")]
            eFrameErrorCounters = 274u,
            [Description("Id_eParameter_eParityErrorCounters")]
            eParityErrorCounters = 275u,
            [Description("Id_eParameter_etSynErrorCounters")]
            etSynErrorCounters = 288u,
            [Description("Id_eParameter_eTelLengthTooSmallCounters")]
            eTelLengthTooSmallCounters = 289u,
            [Description("Id_eParameter_eTelLengthTooLargeCounters")]
            eTelLengthTooLargeCounters = 290u,
            [Description("Id_eParameter_eTelLenRepetErrorCounters")]
            eTelLenRepetErrorCounters = 291u,
            [Description("Id_eParameter_eSecondSDErrorCounters")]
            eSecondSDErrorCounters = 292u,
            [Description("Id_eParameter_eSAPbitErrorCounters")]
            eSAPbitErrorCounters = 293u,
            [Description("Id_eParameter_eCRCErrorCounters")]
            eCRCErrorCounters = 294u,
            [Description("Id_eParameter_eENDDelimiterErrorCounters")]
            eENDDelimiterErrorCounters = 295u,
            [Description("Id_eParameter_eTelegramRepetitionCounters")]
            eTelegramRepetitionCounters = 296u,
            [Description("Id_eParameter_eSlaveCycleTimeRegisters")]
            eSlaveCycleTimeRegisters = 304u,
            [Description("Id_eParameter_eDataExchangeLostCounters")]
            eDataExchangeLostCounters = 305u,
            [Description("Id_eParameter_eDiagnoseCounters")]
            eDiagnoseCounters = 306u,
            [Description("Id_eParameterFF_eSignalLevelTooSmallCounters")]
            eFF_SignalLevelTooSmallCounters = 513u,
            [Description("Id_eParameterFF_eSignalLevelTooLargeCounters")]
            eFF_SignalLevelTooLargeCounters = 514u,
            [Description("Id_eParameterFF_ePeakLevelCounters")]
            eFF_PeakLevelCounters = 515u,
            [Description("Id_eParameterFF_eNoiseErrorCounters")]
            eFF_NoiseErrorCounters = 516u,
            [Description("Id_eParameterFF_eFrequNegDeviationCounters")]
            eFF_FrequNegDeviationCounters = 517u,
            [Description("Id_eParameterFF_eFrequPosDeviationCounters")]
            eFF_FrequPosDeviationCounters = 518u,
            [Description("Id_eParameterFF_eEndDelimiterError")]
            eFF_EndDelimiterError = 530u,
            [Description("Id_eParameterFF_eSymbolError")]
            eFF_SymbolError = 531u,
            [Description("Id_eParameterFF_ePreambleError")]
            eFF_PreambleError = 532u,
            [Description("Id_eParameterFF_eCRCErrorCounters")]
            eFF_CRCErrorCounters = 550u,
        }

        /// <summary>
        /// ParameterValue.ToStream and EventType.ToStream write these as int ahead of each value,
        /// so the numbers are part of the stream format.
        /// </summary>
        public enum eParameterDataType : uint
        {
            eInteger8 = 0u,
            eInteger16 = 1u,
            eInteger32 = 2u,
            eUnsigned8 = 3u,
            eUnsigned16 = 4u,
            eUnsigned32 = 5u,
            eFloat = 6u,
            eByteArray = 7u,
        }

        /// <summary>
        /// Describe assigns eIN to every table parameter.
        /// </summary>
        public enum eParameterSource : uint
        {
            eIN = 0u,
            ePRI = 1u,
            ePRO = 2u,
            eDIA = 3u,
            ePAR = 4u,
            ePAW = 5u,
        }

        /// <summary>
        /// Several names share a number across the groups: all three UKN names are 0, eMaster_CLR
        /// and eSlave_NRD are 128, and eMaster_ACY and eSlave_ACY are 240. A byte alone does not
        /// pick the group, and ToString on such a value may return any name that shares it.
        /// </summary>
        public enum eStationState : byte
        {
            eGeneral_UKN = 0,
            eGeneral_SLV = 16,
            eGeneral_MNR = 17,
            eGeneral_MRR = 18,
            eGeneral_MIR = 19,
            eMaster_UKN = 0,
            eMaster_STP = 64,
            eMaster_CLR = 128,
            eMaster_OPT = 192,
            eMaster_ACY = 240,
            eSlave_UKN = 0,
            eSlave_PRM = 80,
            eSlave_PRF = 96,
            eSlave_CFF = 112,
            eSlave_NRD = 128,
            eSlave_DXX = 160,
            eSlave_DXD = 176,
            eSlave_ACY = 240,
        }
        #endregion
    }
}
