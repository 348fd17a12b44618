/*
 * Decides, element by element, which telegrams in m_TelHandler.m_lstData_S1 pass the current
 * filter and appends them to m_TelHandler.m_lstFilterData_S1 or, in record block mode with
 * m_bRemoveLastTels, to m_lstInsertData; it also retranslates the dialog texts and reacts when a
 * flash-file feed stops. CreateFilteredDataRangeFF and CreateFilteredDataRangePN walk the layers
 * for each index, call ExtractLayerData before the checks, and merge the per-layer results
 * according to m_lLayer, the layer chosen for display. The check methods read shared dialog state:
 * m_bAutomaticFilterOn with m_bFilterActivated false makes most of them accept outright, and
 * m_filterTelegram or m_filterTelegramFF hold the selected criteria. Each check writes its verdict
 * into a ref bool, and those returning bool also report whether their verdict counts as a set
 * filter. CheckForL8Data applies the same pattern to layer 8 services, slot and index.
 */
using System;
using System.Windows.Forms;
using jalreLin;

namespace velvaRix
{
    /// <summary>
    /// The dialog with the extended telegram analysis
    /// </summary>
    public partial class Telegram : DialogTranslationBase
    {
        /****************** PRIVATE **************************************/

        /// <summary>
        /// Checks the layer 8 data (services, slot and index) against the filter.
        /// </summary>
        /// <param name="lIndex">the index to access the array m_TelHandler.m_lstData_S1</param>
        /// <param name="bAccepted">true: the data is accepted, false: the data is rejected</param>
        /// <returns>true: all information is found, no other checks must be done (bAccepted contains the final result)</returns>
        private bool CheckForL8Data(int lIndex, ref bool bAccepted)
        {
            //********* no service decoded in this layer: reject
            if (m_lLayer >= 2) 
            {
                // Only when m_lLayer is at least 2 does an undecoded service (eUnknown) end the
                // check with a rejection. Throughout this method a return of true means bAccepted
                // holds the final verdict; false means no decision was reached and bAccepted was
                // not written.
                if (eServiceS8.eUnknown == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_sDataS8.m_eService)
                {
                    bAccepted = false;
                    return true;
                }
            }

            //********* no filter active: accept
            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                // With automatic filtering on but no filter activated, every element passes that
                // got past the eUnknown test above.
                bAccepted = true;
                return true;
            }
            
            //********** get only the desired services. Map the services to 2 groups:
            // cyclic data exchange and acyclic services. Remove the rest
            eServiceS8 eFilter = eServiceS8.eUnknown;
            // Cyclic exchange maps to its own group, the acyclic services all map to eParam, and
            // anything else maps to eUnknown, which the next two checks reject.
            switch (m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_sDataS8.m_eService)
            {
                case eServiceS8.eProcess:
                    eFilter = eServiceS8.eProcess;
                    break;
                case eServiceS8.eParam:
                    eFilter = eServiceS8.eParam;
                    break;
                case eServiceS8.eParamWrite:
                    // Write, read response and error response fall into the acyclic group as well,
                    // so the single eParam flag in m_dicFilterL8Service selects or deselects all
                    // four services together.
                    eFilter = eServiceS8.eParam;
                    break;
                case eServiceS8.eParamRead:
                    eFilter = eServiceS8.eParam;
                    break;
                case eServiceS8.eError:
                    eFilter = eServiceS8.eParam;
                    break;
                default:
                    eFilter = eServiceS8.eUnknown;
                    break;
            }
            // service group selected and no filter for slot and index. Accept them
            if (eServiceS8.eUnknown != eFilter && m_filterTelegram.m_dicFilterL8Service[eFilter] && !m_filterTelegram.m_bFilterL8SlotIndex[0] && !m_filterTelegram.m_bFilterL8SlotIndex[1])
            {
                // The service group is enabled in m_dicFilterL8Service and neither slot
                // (m_bFilterL8SlotIndex[0]) nor index ([1]) filtering is on, so the group flag
                // alone decides. Example: an eParamRead telegram with the eParam flag on and both
                // slot and index flags off is accepted here.
                bAccepted = true;
                return true;
            }
            // everything except the acyclic services is rejected here
            if (eFilter != eServiceS8.eParam)
            {
                // Reached for eUnknown always, and for eProcess when its flag is off or a slot or
                // index filter is on, because slot and index criteria apply only to the acyclic
                // group.
                bAccepted = false;
                return true;
            }

            //********** special case: error responses and filter for slot and/or index exists
            if (eServiceS8.eError == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_sDataS8.m_eService)
            {
                if (m_filterTelegram.m_bFilterL8SlotIndex[0] || m_filterTelegram.m_bFilterL8SlotIndex[1])
                {
                    bAccepted = false;                              // the error responses should not displayed, if 
                    return true;                                    // a filter by slot and/or index is active
                }
            }


            // From here eFilter is eParam. Each flag records whether the telegram matches that
            // criterion; a criterion that is switched off leaves its flag false, and the
            // combination below never reads it.
            bool bSlotOK = false;
            bool bIndexOK = false;
                                                                    // filter by slot exists
            if (m_filterTelegram.m_bFilterL8SlotIndex[0] && m_filterTelegram.m_dicFilterL8Service[eServiceS8.eParam])
            {
                // A slot passes if it lies in [m_lFilterL8SlotRangeMin, m_lFilterL8SlotRangeMax]
                // inclusive, or equals an entry of m_lstFilterL8Slot. Equal bounds disable the
                // range so only the list counts. Example: range 3..7 and list {20}: slot 5 passes
                // by range, 20 by list, 9 fails; with range 4..4, slot 4 passes only if 4 is in
                // the list.
                int lValue = System.Convert.ToInt32(m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot);
                if (m_filterTelegram.m_lFilterL8SlotRangeMin != m_filterTelegram.m_lFilterL8SlotRangeMax
                    && m_filterTelegram.m_lFilterL8SlotRangeMin <= lValue
                    && lValue <= m_filterTelegram.m_lFilterL8SlotRangeMax)
                {//slot lies in the range => OK
                    bSlotOK = true;
                }
                else
                {
                    foreach (int lFilter in m_filterTelegram.m_lstFilterL8Slot)
                    {
                        if (lValue == lFilter)
                        {
                            bSlotOK = true;
                            break;
                        }
                    }
                }
            }
                                                                    // filter by index exists
            if (m_filterTelegram.m_bFilterL8SlotIndex[1] && m_filterTelegram.m_dicFilterL8Service[eServiceS8.eParam])
            {
                // The index is tested exactly like the slot, against m_lFilterL8IndexRangeMin/Max
                // and the list m_lstFilterL8Index.
                int lValue = System.Convert.ToInt32(m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex);
                if (m_filterTelegram.m_lFilterL8IndexRangeMin != m_filterTelegram.m_lFilterL8IndexRangeMax
                    && m_filterTelegram.m_lFilterL8IndexRangeMin <= lValue
                    && lValue <= m_filterTelegram.m_lFilterL8IndexRangeMax)
                {
                    bIndexOK = true;
                }
                else
                {
                    foreach (int lFilter in m_filterTelegram.m_lstFilterL8Index)
                    {
                        if (lValue == lFilter)
                        {
                            bIndexOK = true;
                            break;
                        }
                    }
                }
            }

            // With both slot and index filters on, both must match; with only one on, that one
            // decides. Every branch of this block returns a final verdict.
            if (m_filterTelegram.m_bFilterL8SlotIndex[0] && m_filterTelegram.m_dicFilterL8Service[eServiceS8.eParam])
            {
                if (m_filterTelegram.m_bFilterL8SlotIndex[1] && m_filterTelegram.m_dicFilterL8Service[eServiceS8.eParam])
                {
                    if (bSlotOK && bIndexOK)
                    {
                        bAccepted = true;
                        return true;
                    }
                    else
                    {
                        bAccepted = false;
                        return true;
                    }
                }
                else
                {
                    if (bSlotOK)
                    {
                        bAccepted = true;
                        return true;
                    }
                    else
                    {
                        bAccepted = false;
                        return true;
                    }
                }
            }
            else if (m_filterTelegram.m_bFilterL8SlotIndex[1] && m_filterTelegram.m_dicFilterL8Service[eServiceS8.eParam])
            {
                if (bIndexOK)
                {
                    bAccepted = true;
                    return true;
                }
                else
                {
                    bAccepted = false;
                    return true;
                }
            }
            // Reached only for acyclic services while the eParam flag in m_dicFilterL8Service is
            // off; no verdict is given and bAccepted keeps whatever the caller put in it.
            return false;
        }

        /// <summary>
        /// Creates the data which must be displayed immediately (due to a new filter)
        /// </summary>
        /// <param name="lBegin">the lower index (including)</param>
        /// <param name="lEnd">the upper index (excluding)</param>
        private void CreateFilteredDataRangeFF(int lBegin, int lEnd)
        {
            // do only one for loop through all array elements: for each element go through the layer:
            // if an error is found: interrupt processing
            for (int i = lBegin; i < lEnd; i++)
            {
                // Runs once per element with eLayer4 before any check reads the element's data; in
                // this path the layer passed does not depend on m_lLayer.
                ExtractLayerData(i, (int)eLayerNumber.eLayer4, false);

                // bAccepted carries the layer 1 and 2 verdict; the Fms and Appl pairs hold each
                // higher layer's verdict and whether that layer counts as filtered. All start
                // false for every element.
                bool bAccepted = false;
                bool bFmsAccepted = false;
                bool bApplAccepted = false;
                bool bFmsFilterSet = false;
                bool bApplFilterSet = false;
			    // Layers 1 to 4 run in order for every element regardless of m_lLayer, unless
			    // layer 1 or a failed address check sets lLayer to eLayer4, which the increment
			    // then carries past the loop bound.
			    for (ushort lLayer = (ushort)eLayerNumber.eLayer1; lLayer <= (ushort)eLayerNumber.eLayer4; lLayer++)
			    {
				    switch (lLayer)
				    {
				    case (ushort)eLayerNumber.eLayer1:
                        // only if layer 1 is desired => no differentiation for higher layers
                        if ((int)eLayerNumber.eLayer1 == m_lLayer)
                        { 
                            bAccepted = true;
                            // Setting lLayer to eLayer4 makes the loop's increment end it, so no
                            // other check runs for this element.
                            lLayer = (ushort)eLayerNumber.eLayer4;
                        }
                        else
                            bAccepted = false;
					    break;
				    case (ushort)eLayerNumber.eLayer2:
					    // The address check decides first; if it passes, CheckForDllData's verdict
					    // replaces it. If it fails, lLayer jumps to eLayer4, layers 3 and 4 are
					    // skipped and their set flags stay false.
					    CheckForFFAddress(i, ref bAccepted);
					    if (bAccepted)
					    {
                            bAccepted = false;
						    CheckForDllData(i, ref bAccepted);
					    }
					    else
						    lLayer = (ushort)eLayerNumber.eLayer4;
					    break;
				    case (ushort) eLayerNumber.eLayer3:
                        // Layer 3 and 4 results are kept apart from bAccepted and merged only
                        // after the loop.
                        bFmsFilterSet = CheckForFamData(i, ref bFmsAccepted);
					    break;
				    case (ushort) eLayerNumber.eLayer4:
                        // CheckForApplData always returns false and sets bApplAccepted to false,
                        // so bApplFilterSet and bApplAccepted stay false for every element.
                        bApplFilterSet = CheckForApplData(i, ref bApplAccepted);
					    break;
				    }
			    }
        		// check for filter conditions depending on layer which should be displayed
			    switch (m_lLayer)
			    {
			    // For layer 2 display bAccepted keeps the address/DLL verdict, but a set and
			    // passed layer 3 filter turns it true even if the DLL check rejected it; an
			    // address rejection stays, since layer 3 never ran. At layer 2 CheckForFamData
			    // reports a filter only when an FAS or FMS criterion is selected.
			    case (int)eLayerNumber.eLayer2:
                    if ((bFmsFilterSet && bFmsAccepted != false) || (bApplFilterSet && bApplAccepted != false))
                    {
                        bAccepted = true;                            // the data was not rejected in the layers of interest
                    }
                    break;
			    case (int)eLayerNumber.eLayer3:
					// Above layer 2 CheckForFamData always reports a filter, so bAccepted becomes
					// the FAS/FMS verdict and the layer 2 verdict is discarded, unless the address
					// check failed and layer 3 never ran. Example: address and DLL pass, FAS
					// service eUnknown: rejected.
					if (bFmsFilterSet)
						bAccepted = bFmsAccepted;
					if (bApplAccepted)
						bAccepted = true;
					break;
			    case (int)eLayerNumber.eLayer4:
					// For layer 4 display a passed FAS/FMS check sets acceptance, while a failed
					// one leaves the layer 2 verdict in place.
					if (bFmsFilterSet)
					{
						if (bFmsAccepted)
							bAccepted = bFmsAccepted;
					}
					if (bApplFilterSet)
						bAccepted = bApplAccepted;
					break;
			    }
                if (bAccepted)
			    {
                    // Accepted elements go to m_lstInsertData in record block mode with
                    // m_bRemoveLastTels, otherwise to m_lstFilterData_S1, in index order from
                    // lBegin up to lEnd.
                    if (m_bRecordBlockMode && m_bRemoveLastTels)
                        m_lstInsertData.Add(m_TelHandler.m_lstData_S1[i]);
                    else
                        m_TelHandler.m_lstFilterData_S1.Add(m_TelHandler.m_lstData_S1[i]);
			    }
            }
        }

        /// <summary>
        /// Creates the data which must be displayed immediately (due to a new filter)
        /// </summary>
        /// <param name="lBegin">the lower index (including)</param>
        /// <param name="lEnd">the upper index (excluding)</param>
        private void CreateFilteredDataRangePN(int lBegin, int lEnd)
        {
            // do only one for loop through all array elements: for each element go through the layer:
            // if an error is found: interrupt processing
            for (int i = lBegin; i < lEnd; i++)
            {
                // The L2 to L4 verdicts start true so that layers above m_lLayer, which the loop
                // never visits, cannot reject; the set flags start false.
                bool bAccepted = false;
                bool bL2Accepted = true;
                bool bL3Accepted = true;
                bool bL4Accepted = true;
                bool bL3FilterSet = false;
                bool bL4FilterSet = false;
			    // Unlike the FF path, the loop stops at m_lLayer, and ExtractLayerData is called
			    // for each visited layer just before its check.
			    for (ushort lLayer = (ushort)eLayerNumber.eLayer1; lLayer <= (ushort)m_lLayer; lLayer++)
			    {
                    ExtractLayerData(i, lLayer, false);

				    switch (lLayer)
				    {
                        case (ushort)eLayerNumber.eLayer1:
                            // only if layer 1 is desired => no differentiation for higher layers
                            if ((int)eLayerNumber.eLayer1 == m_lLayer)
                            {
                                bAccepted = true;
                                // Setting lLayer to eLayer4 ends the loop after this pass, so
                                // layer 1 display accepts every element.
                                lLayer = (ushort)eLayerNumber.eLayer4;
                            }
                            else
                                bAccepted = false;
					        break;
				        case (ushort)eLayerNumber.eLayer2:
					        // CheckForPNAddress accepts on every path, so CheckForPN_L2 always
					        // runs at layer 2; its verdict goes into bL2Accepted, not bAccepted.
					        CheckForPNAddress(i, ref bAccepted);
                            if (bAccepted)
                                CheckForPN_L2(i, ref bL2Accepted);
                            else
						        lLayer = (ushort)eLayerNumber.eLayer4;
					        break;
				        case (ushort) eLayerNumber.eLayer3:
                            // CheckForPN_L3 and CheckForPN_L4 always return true, so a set flag is
                            // true whenever its layer was visited.
                            bL3FilterSet = CheckForPN_L3(i, ref bL3Accepted);
					        break;
                        case (ushort)eLayerNumber.eLayer4:
                            bL4FilterSet = CheckForPN_L4(i, ref bL4Accepted);
					        break;
				    }
			    }
                // An element passes only if bAccepted and every layer verdict are true; any
                // rejection lands in the else branch. Inside this branch all accepted flags are
                // already true, so the switch below leaves bAccepted true.
                if (bAccepted && bL2Accepted && bL3Accepted && bL4Accepted)
                {
                    // check for filter conditions depending on layer which should be displayed
                    switch (m_lLayer)
                    {
                        case (int)eLayerNumber.eLayer2:
                            if ((bL3FilterSet && bL3Accepted != false) || (bL4FilterSet && bL4Accepted != false))
                            {
                                bAccepted = true;                           // the data was not rejected in the layers of interest
                            }
                            break;
                        case (int)eLayerNumber.eLayer3:
                            if (bL3FilterSet)
                                bAccepted = bL3Accepted;
                            if (bL4Accepted)
                                bAccepted = true;
                            break;
                        case (int)eLayerNumber.eLayer4:
                            if (bL4FilterSet)
                                bAccepted = bL4Accepted;
                            break;
                    }
                }
                else
                    bAccepted = false;

                // Same destination rule as in CreateFilteredDataRangeFF.
                if (bAccepted)
                {
                    if (m_bRecordBlockMode && m_bRemoveLastTels)
                        m_lstInsertData.Add(m_TelHandler.m_lstData_S1[i]);
                    else
                        m_TelHandler.m_lstFilterData_S1.Add(m_TelHandler.m_lstData_S1[i]);
			    }
            }
        }

        /// <summary>
        /// Checks for FF addresses
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        private void CheckForFFAddress(int lIndex, ref bool bAccepted)
        {
            // bAccepted starts false, so every early return below is a rejection.
            bAccepted = false;

            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                bAccepted = true;
                return;
            }

            // Every eFF_Address kind is visited; a kind disabled in m_dicFilterAddress imposes
            // nothing. Enabled kinds combine with AND, the ranges within one kind with OR. If no
            // kind is enabled, the element is accepted.
            FilterDataFF.eFF_Address[] eVal = (FilterDataFF.eFF_Address[])Enum.GetValues(typeof(FilterDataFF.eFF_Address));
            foreach (FilterDataFF.eFF_Address eAddress in eVal)
            {
                if (!m_filterTelegramFF.m_dicFilterAddress[eAddress])
                    continue;

                // -1 marks an address part the telegram does not carry, because the byte array is
                // null or too short.
                int lAddress = -1;
                switch (eAddress)
                {
                    case FilterDataFF.eFF_Address.eDestLink:
                        // Link is the first two bytes read high byte first and needs a 4-byte
                        // address. Example: bytes 0x01 0x2A 0x10 0x20 give link 0x012A = 298, node
                        // 0x10 = 16, selector 0x20 = 32.
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr != null 
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr.Length >= 4)
                            lAddress = 256 * (int)m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr[0] + 1 * (int)m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr[1];
                        break;
                    case FilterDataFF.eFF_Address.eDestNode:
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr.Length >= 1)
                        {
                            // A 4-byte address holds link, node and selector; a 2-byte one is read
                            // as node then selector. Example: bytes 0x10 0x20 give node 16 and
                            // selector 32 but no link, so an enabled link filter rejects it.
                            if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr.Length >= 3)
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr[2];
                            else
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr[0];
                        }
                        break;
                    case FilterDataFF.eFF_Address.eDestSelector:
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr.Length >= 2)
                        {
                            if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr.Length >= 4)
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr[3];
                            else
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_byDAddr[1];
                        }
                        break;
                    case FilterDataFF.eFF_Address.eSourceLink:
                        // Source kinds read m_bySAddr1 and Source2 kinds read m_bySAddr2, with the
                        // same layout rules as the destination.
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1 != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1.Length >= 4)
                            lAddress = 256 * (int)m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1[0] + 1 * (int)m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1[1];
                        break;
                    case FilterDataFF.eFF_Address.eSourceNode:
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1 != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1.Length >= 1)
                        {
                            if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1.Length >= 3)
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1[2];
                            else
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1[0];
                        }
                        break;
                    case FilterDataFF.eFF_Address.eSourceSelector:
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1 != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1.Length >= 2)
                        {
                            if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1.Length >= 4)
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1[3];
                            else
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr1[1];
                        }
                        break;
                    case FilterDataFF.eFF_Address.eSource2Link:
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2 != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2.Length >= 4)
                            lAddress = 256 * (int)m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2[0] + 1 * (int)m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2[1];
                        break;
                    case FilterDataFF.eFF_Address.eSource2Node:
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2 != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2.Length >= 1)
                        {
                            if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2.Length >= 3)
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2[2];
                            else
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2[0];
                        }
                        break;
                    case FilterDataFF.eFF_Address.eSource2Selector:
                        if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2 != null
                            && m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2.Length >= 2)
                        {
                            if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2.Length >= 4)
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2[3];
                            else
                                lAddress = m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_bySAddr2[1];
                        }
                        break;
                }

                // An enabled kind whose address is missing rejects the element at once; later
                // kinds are not checked.
                if (lAddress < 0) // address does not exist, filter criterion not fullfilled => reject
                    return;
                bool bAddressFound = false;
                // Each range is an int[] whose first two entries are inclusive bounds; shorter
                // arrays are skipped. Example: ranges {0,15} and {32,63}: node 40 passes, node 20
                // fails. An empty range list for an enabled kind rejects every element.
                foreach (int[] lIntervalStart in m_filterTelegramFF.m_dicFilterAddressRanges[eAddress])
                {
                    if (lIntervalStart.Length >= 2)
                    {
                        if (lIntervalStart[0] <= lAddress && lAddress <= lIntervalStart[1])
                        {
                            bAddressFound = true;
                            break;
                        }
                    }
                }
                if (!bAddressFound)
                    return;
            }

            // Reached only when every enabled address kind matched one of its ranges.
            bAccepted = true;
        }

        /// <summary>
        /// Checks for FF DLL data (class, priority and service).
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        private void CheckForDllData(int lIndex, ref bool bAccepted)
        {
            bAccepted = false;

            // With no class, priority or DLL service criterion selected the element passes, even
            // before the automatic-mode check.
            if (!m_filterTelegramFF.m_bClassIsSelected
                && !m_filterTelegramFF.m_bPrioIsSelected
                && !m_filterTelegramFF.m_bDllServiceIsSelected)
            {
                bAccepted = true;
                return;
            }

            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                bAccepted = true;
                return;
            }

            // Each category sets bFound from the decoded value and its dictionary flag, with
            // eUnknown never matching, but rejects only if that category is selected; the
            // dictionaries are read even for unselected categories. Selected categories combine
            // with AND.
            bool bFound = false;
            if (eFF_DllClass.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_eClass
                && m_filterTelegramFF.m_dicFilterDllClass[m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_eClass])
            {
                bFound = true;
            }
            if (m_filterTelegramFF.m_bClassIsSelected && !bFound)
                return;

            bFound = false;
            // eUnknown never matches. eNone matches whenever the priority filter is active, even if its
            // dictionary entry is off.
            if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_ePriority != eFF_Priority.eUnknown
                && (m_filterTelegramFF.m_dicFilterPriority[m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_ePriority] 
                || eFF_Priority.eNone == m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_ePriority))
            {
                bFound = true;
            }
            if (m_filterTelegramFF.m_bPrioIsSelected && !bFound)
                return;

            bFound = false;
            if (eFF_DllService.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_eService
                && m_filterTelegramFF.m_dicFilterDllService[m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_eService])
            {
                bFound = true;
            }
            if (m_filterTelegramFF.m_bDllServiceIsSelected && !bFound)
                return;

            // Every selected category matched.
            bAccepted = true;
        }

        /// <summary>
        /// Checks for FF FAS FMS data.
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        /// <returns>the filter information: is a filter set?</returns>
        private bool CheckForFamData(int lIndex, ref bool bAccepted)
        {
            // The return value tells the caller whether this layer counts as filtered; bAccepted
            // starts false.
            bAccepted = false;
            // Above layer 2 a decode error in the FMS data lets the element through and an
            // undecoded FAS service rejects it, both as final answers ahead of any criteria.
            if (m_lLayer > (int)eLayerNumber.eLayer2)
            {
                if (m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eDecodeError != eDecodeError.eNoError)
                {
                    bAccepted = true;
                    return true;
                }
                if (eFF_FASService.eUnknown == m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eFasService)
		        {
			        bAccepted = false;
			        return true;
                }
            }

            if (!m_filterTelegramFF.m_bFasServiceIsSelected
                && !m_filterTelegramFF.m_bFmsClassIsSelected
                && !m_filterTelegramFF.m_bFmsServiceIsSelected)
            {
                // With no FAS/FMS criterion selected the element passes; above layer 2 this still
                // counts as a filter so the caller adopts it, while at layer 2 returning false
                // leaves the caller's layer 2 verdict alone.
                bAccepted = true;
                if (m_lLayer > (int)eLayerNumber.eLayer2)
                    return true;
                return false;
            }

            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                bAccepted = true;
                return true;
            }

            // Criteria are checked in the order FAS service, FMS class, FMS service; the first
            // selected one that does not match returns a rejection while still reporting a filter.
            bool bFound = false;
            if (eFF_FASService.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eFasService
                && m_filterTelegramFF.m_dicFilterFasService[m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eFasService])
            {
                bFound = true;
            }
            if (m_filterTelegramFF.m_bFasServiceIsSelected && !bFound)
                return true;

            bFound = false;
            if (eFF_FMSClass.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eFmsClass
                && m_filterTelegramFF.m_dicFilterFmsClass[m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eFmsClass])
            {
                bFound = true;
            }
            if (m_filterTelegramFF.m_bFmsClassIsSelected && !bFound)
                return true;

            bFound = false;
            if (eFF_FMSService.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eFmsService
                && m_filterTelegramFF.m_dicFilterFmsService[m_TelHandler.m_lstData_S1[lIndex].m_sDataDLL.m_sDataFMS.m_eFmsService])
            {
                bFound = true;
            }
            if (m_filterTelegramFF.m_bFmsServiceIsSelected && !bFound)
                return true;

            // All selected criteria matched.
            bAccepted = true;
            return true;
        }

        /// <summary>
        /// Checks for FF FAS application data.
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        /// <returns>the filter information: is a filter set?</returns>
        private bool CheckForApplData(int lIndex, ref bool bAccepted)
        {
            // Reports no filter and a rejection for every element, whatever lIndex holds.
            bAccepted = false;
            return false;
        }

        /// <summary>
        /// Checks for PN addresses (currently nothing)
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        private void CheckForPNAddress(int lIndex, ref bool bAccepted)
        {
            // Every path ends in acceptance; the automatic-mode branch only returns the same
            // result early.
            bAccepted = false;

            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                bAccepted = true;
                return;
            }

            bAccepted = true;
        }
        /// <summary>
        /// Checks for a known ether type
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        private void CheckForPN_L2(int lIndex, ref bool bAccepted)
        {
            bAccepted = false;
            // An unknown ether type rejects before the automatic-mode check, so such frames are
            // dropped even when no filter is activated; any other type passes.
            if (ePN_EtherType.eUnknown == m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_eEtherType)
            {
                bAccepted = false;
                return;
            }

            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                bAccepted = true;
                return;
            }

            bAccepted = true;
        }
        /// <summary>
        /// Checks for decode errors and for acyclic (RPC) data
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        /// <returns>is a filter set?</returns>
        private bool CheckForPN_L3(int lIndex, ref bool bAccepted)
        {
            // Always returns true, so layer 3 counts as filtered once visited.
            bAccepted = false;

            // Above layer 2 the element is rejected for a decode error in the layer 2 or 3 data,
            // or for a frame whose id is eUnknown and that carries no RPC bytes; a known frame id
            // or any RPC bytes passes on.
            if (m_lLayer > (int)eLayerNumber.eLayer2)
            {
                // no need to check further if one error is found, no need to go into an inner layer
                if (m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_eDecodeError != eDecodeError.eNoError
                    || m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_sDataL3.m_eDecodeError != eDecodeError.eNoError)
                {
                    bAccepted = false;
                    return true;
                }

                // else if its not a acyclic frame
                if (m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_sDataL3.m_eFrameId == ePN_FrameId.eUnknown)
                {
                    // and if there is no rpc data included
                    // for these cases there is no need to go an layer deeper, further checks are not required
                    if (m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_sDataL3.m_byRPC == null
                        || m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_sDataL3.m_byRPC.Length == 0)
                    {
                        bAccepted = false;
                        return true;
                    }
                }
            }

            // Past those checks the result is acceptance, with or without the automatic filter.
            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                bAccepted = true;
                return true;
            }
            
            bAccepted = true;
            return true;
        }
        /// <summary>
        /// Checks for decode errors and for decoded information in layer 4
        /// </summary>
        /// <param name="lIndex">the index to access the data</param>
        /// <param name="bAccepted">true if ok, false if not</param>
        /// <returns>is a filter set?</returns>
        private bool CheckForPN_L4(int lIndex, ref bool bAccepted)
        {
            // bAccepted is not reset here, but every path below assigns it. Above layer 2 a decode
            // error in any of layers 2, 3 or 4, or an empty m_sInfo, rejects the element.
            if (m_lLayer > (int)eLayerNumber.eLayer2)
            {
                if (m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_eDecodeError != eDecodeError.eNoError
                    || m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_sDataL3.m_eDecodeError != eDecodeError.eNoError
                    || m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_sDataL3.m_sDataL4.m_eDecodeError != eDecodeError.eNoError)
                {
                    bAccepted = false;
                    return true;
                }
                if (m_TelHandler.m_lstData_S1[lIndex].m_sDataPnL2.m_sDataL3.m_sDataL4.m_sInfo.Length == 0)
                { // no information => return
                    bAccepted = false;
                    return true;
                }
            }

            // Otherwise the element passes; like CheckForPN_L3 this always returns true.
            if (m_bAutomaticFilterOn && !m_bFilterActivated)
            {
                bAccepted = true;
                return true;
            }
            
            bAccepted = true;
            return true;
        }

        /// <summary>
        /// Translates all controls with texts
        /// </summary>
        public void OnLanguageChanged()
        {
            // The base class part runs first, then the dialog-specific texts below.
            base.OnLanguageChanged();

            string sTemp;
            // A negative m_lAddress shows the translated Id_Segment2 text instead of a number.
            if (m_lAddress < 0)
                sTemp = MainDialog.Translate("Id_Segment2");
            else
                sTemp = m_lAddress.ToString();

            string sBaud = "";
            // In record mode the bus family (DP, PA, FF or PN) is put in front of the baud text; a
            // fieldbus type not listed adds nothing.
            if (m_bRecordMode)
            {
                switch (m_eFieldbusType)
                {
                    case MainDialog.eFieldbusType.Profibus_DP: sBaud = ", DP"; break;
                    case MainDialog.eFieldbusType.Profibus_PA_1: sBaud = ", PA"; break;
                    case MainDialog.eFieldbusType.Profibus_PA_2: sBaud = ", PA"; break;
                    case MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA: sBaud = ", PA"; break;
                    case MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA: sBaud = ", PA"; break;
                    case MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA: sBaud = ", PA"; break;
                    case MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA: sBaud = ", PA"; break;
                    case MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus: sBaud = ", PA"; break;
                    case MainDialog.eFieldbusType.FoundationFieldbus_1: sBaud = ", FF"; break;
                    case MainDialog.eFieldbusType.FoundationFieldbus_2: sBaud = ", FF"; break;
                    case MainDialog.eFieldbusType.Profibus_DP_Repeater: sBaud = ", DP"; break;
                    case MainDialog.eFieldbusType.Profibus_Master: sBaud = ", DP"; break;
                    case MainDialog.eFieldbusType.Profinet: sBaud = ", PN"; break;
                }
            }

            // m_iBaudRate is divided by 1000 and shown in kBaud below 1000, otherwise divided
            // again for MBaud. Example: 31250 gives 31.25 kBaud, 1500000 gives 1500 and then 1.5
            // MBaud. The decimal separator follows the current culture.
            double fBaud = (double)m_iBaudRate / 1000.0;
            if (fBaud < 1000.0)
            {
                sBaud = sBaud + string.Format(", {0} kBaud", fBaud);
            }
            else
            {
                fBaud = fBaud / 1000.0;
                sBaud = sBaud + string.Format(", {0} MBaud", fBaud);
            }
                
            // labelIdent1 holds the captions and labelIdent2 the values, line by line: tag,
            // address with bus and baud, and module/channel only when m_sAppID is non-empty. Both
            // labels add that third line under the same condition so the rows stay aligned.
            labelIdent1.Text = MainDialog.Translate("Id_Ident_Name_Tag");
            labelIdent1.Text += "\r\n";
            labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Address");
            if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
            {
                labelIdent1.Text += "\r\n";
                labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Channel");
            }

            labelIdent2.Text = MainDialog.Translate("Id_Ident_Tag");
            if (m_mainDialog.m_bSimulationMode)
                labelIdent2.Text += MainDialog.Translate("Id_Ident_Tag_Simulation");
            labelIdent2.Text += "\r\n";
            // For Profinet only the address is shown, without the bus and baud text.
            if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                labelIdent2.Text += sTemp;
            else
                labelIdent2.Text += sTemp + sBaud;
            if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
            {
                labelIdent2.Text += "\r\n";
                labelIdent2.Text += string.Format(MainDialog.Translate("Id_Ident_ModuleChannel"), m_mainDialog.m_lModule, m_mainDialog.m_lChannel);
            }

            // The status bar is translated only if GetStatusbar returns one.
            isFdtStatusBar4lib.IisFdtStatusBar2Ctrl StatusBar = GetStatusbar();
            if (null != StatusBar)
                StatusBar.TranslateControl(m_mainDialog);

            // Columns are renamed pairwise from m_sColumnHead; surplus heads or surplus columns
            // are left alone.
            for (int lCount = 0; lCount < m_sColumnHead.Length; lCount++)
            {
                if (lCount < dataGridView1.Columns.Count)
                    dataGridView1.Columns[lCount].Name = MainDialog.Translate(m_sColumnHead[lCount]);
            }

            // Flash file mode and record mode both use Id_TelegramTitle2; otherwise
            // Id_TelegramTitle1, with a simulation suffix when the main dialog is in simulation
            // mode.
            if (!m_bRecordMode)
            {
                if (m_bFlashFileMode)
                {
                    this.Text = MainDialog.Translate("Id_TelegramTitle2");
                }
                else
                {
                    sTemp = MainDialog.Translate("Id_TelegramTitle1");
                    if (m_mainDialog.m_bSimulationMode)
                    {
                        sTemp += " (";
                        sTemp += MainDialog.Translate("Id_SimulationMode");
                        sTemp += ")";
                    }
                    this.Text = sTemp;
                }
            }
            else
                this.Text = MainDialog.Translate("Id_TelegramTitle2");

            // The selection is saved because Items.Clear removes it; m_bTranslateCombo is true
            // only while the items are rebuilt and the index restored. A saved -1 restores no
            // selection.
            int lIndex = comboTimeStamp.SelectedIndex;
            m_bTranslateCombo = true;
            comboTimeStamp.Items.Clear();
            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox1"));
            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox2"));
            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox3"));
            comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox4"));
            comboTimeStamp.SelectedIndex = lIndex;
            m_bTranslateCombo = false;

            m_toolTip.SetToolTip(this.checkHex, MainDialog.Translate("Id_TT_Telegram_Hex"));
            m_toolTip.SetToolTip(this.buttonAutoScroll, MainDialog.Translate("Id_TT_Telegram_AutoScroll"));
            m_toolTip.SetToolTip(this.buttonExport, MainDialog.Translate("Id_TT_Telegram_Export"));
            m_toolTip.SetToolTip(this.checkFilterMode, MainDialog.Translate("Id_TT_Telegram_FilterMode"));
            m_toolTip.SetToolTip(this.buttonFilter, MainDialog.Translate("Id_TT_Telegram_Filter"));
            m_toolTip.SetToolTip(this.checkPause, MainDialog.Translate("Id_TT_Telegram_Pause"));
            m_toolTip.SetToolTip(this.buttonClear, MainDialog.Translate("Id_TT_Telegram_Clear"));
            m_toolTip.SetToolTip(this.buttonSave, MainDialog.Translate("Id_TT_Telegram_Save"));
            m_toolTip.SetToolTip(this.buttonStopSave, MainDialog.Translate("Id_TT_Telegram_StopSave"));

            // Trackbar labels are set only for the two FoundationFieldbus types and Profinet;
            // other types keep their current labels.
            if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                trackLabel0.Text = MainDialog.Translate("Id_FF_TrackbarLabel1");
                trackLabel1.Text = MainDialog.Translate("Id_FF_TrackbarLabel2");
                trackLabel2.Text = MainDialog.Translate("Id_FF_TrackbarLabel3");
                trackLabel3.Text = MainDialog.Translate("Id_FF_TrackbarLabel4");
            }
            else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                trackLabel0.Text = MainDialog.Translate("Id_PN_TrackbarLabel1");
                trackLabel1.Text = MainDialog.Translate("Id_PN_TrackbarLabel2");
                trackLabel2.Text = MainDialog.Translate("Id_PN_TrackbarLabel3");
                trackLabel3.Text = MainDialog.Translate("Id_PN_TrackbarLabel4");
            }
            
            // Filter dialogs are retranslated only while they are visible.
            if (m_dlgFilter != null && m_dlgFilter.Visible)
                m_dlgFilter.OnLanguageChanged();

            if (m_dlgFilterFF != null && m_dlgFilterFF.Visible)
                m_dlgFilterFF.OnLanguageChanged();

            this.Refresh();
        }

        /// <summary>
        /// Reacts on special messages in order to process the <c>FlashFileDataStopped</c> message.
        /// </summary>
        /// <param name="message">message with message type and additional information.</param>
        public void SendMessage(GeneralMessage message)
        {
            // Only FlashFileDataStopped is handled; any other message type is ignored.
            switch (message.type)
            {
                case eGeneralMessageType.FlashFileDataStopped:
                    // The message is ignored unless the dialog is in flash file mode and the
                    // message carries exactly one parameter.
                    if (!m_bFlashFileMode)
                        break;
                    if (1 != message.parameters.Count)
                        break;
                    string sFileName = "";
                    // A parameter that is not a string makes the cast throw, and the message is
                    // ignored.
                    try
                    {
                        sFileName = (string)message.parameters[0];
                    }
                    catch
                    {
                        break;
                    }
                    // Only a stop for the file this dialog shows, m_sRecordFile, matters: the
                    // refresh timer is stopped and its tick handler called directly once, with
                    // null sender and arguments, so one last refresh runs without the timer.
                    if (sFileName == m_sRecordFile)
                    {
                        m_tRefresh.Stop();
                        m_tRefresh_Tick(null, null);
                    }
                    break;
            }
        }
    }
}
