/*
 * Turns decoded fieldbus frames into RTF text for display. It reads the shared m_data member,
 * which is filled elsewhere, and returns a string rather than changing any state. The FMS decoders
 * read m_data.m_sDataFMS, either its raw bytes or its list of tagged parts. The DLL decoders read
 * the raw m_data.m_byData bytes, and DecodeDllService picks one of them by m_data.m_eService. Each
 * decoder opens a group with "{\rtf1", sets a tab stop and writes a bold, underlined title. It
 * then appends "label, tab, value, \par" lines for each field the data is long enough to hold, and
 * closes the group with "}".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using jalreLin;

namespace velvaRix
{
    public partial class ParamDecoder_FF
    {
        #region Private Methods
        #region FMS
        #region FMS Services
        // SM_OP_ACK
        private string DecodeFmsEnableSmOpAck()
        {
            // Only the first byte of the FMS data is read, as a single response code. Every return
            // path appends "}" to close the group opened below, so even the error output is
            // balanced RTF.
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx2000 ";
            // The title has its own braced group, so bold and underline end at its closing brace.
            // The "\line" after it leaves a blank line before the fields.
            rtf += "{\\b \\ul Enable SM OP Acknowledge\\par}\\line ";

            // validate
            if( m_data.m_sDataFMS.m_byData.Length == 0)
            {
                // An empty byte array gives the title and this notice only, and the response-code
                // switch below is never reached.
                rtf += "Missing data information!\\par";
                rtf += "}";
                return rtf;
            }

            // Paramater decoding
            rtf += "Response Code:\\tab ";
            // Only codes 0, 1, 4 and 5 have text here. Any other value is printed as a number, so
            // a byte of 2 gives "code 2".
            switch (m_data.m_sDataFMS.m_byData[0])
            {
                case 0:
                    rtf += "accept";
                    break;
                case 1:
                    rtf += "invalid state";
                    break;
                case 4:	
                    rtf += "SMIB write object failed";
                    break;
                case 5:
                    rtf += "error going to SM operational";
                    break;
                default:
                    rtf += string.Format("code {0}", m_data.m_sDataFMS.m_byData[0]);
                    break;
            }
            rtf += "\\par ";
            

            rtf += "}";
            return rtf;
        }
        // CLEAR_ADDR
        private string DecodeFmsClearAddress()
        {
            // Uses the pre-parsed tagged parts, not raw bytes. Three guards run in order: the
            // structure flag, then the decode-error marker, then a null part list. The first guard
            // that fails gives its notice and a closed group.
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx2000 ";
            rtf += "{\\b \\ul Clear Address\\par}\\line ";

            // validate
            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                rtf += "Missing structure information!\\par";
                rtf += "}";
                return rtf;
            }

            // When the parts were flagged as a wrong FMS data structure, none of them are
            // rendered, even if the list is populated.
            if( m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
            {
                rtf += "Error when decoding data!\\par";
                rtf += "}";
                return rtf;
            }

            // A list that is non-null but empty passes this check, and the output is just the
            // title and the closing brace.
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                rtf += "No data!\\par";
                rtf += "}";
                return rtf;
            }

            // Paramater decoding

            foreach (FmsDataStructure oPDTag in m_data.m_sDataFMS.m_lstDataParts)
            {
                // Tag 0 carries the PD tag and tag 1 the device ID; parts with any other tag
                // produce no output. Each byte becomes one char through Convert.ToChar, so byte
                // values map one-to-one to code points 0 to 255 and no text encoding is applied.
                // Every byte is printed, including any trailing padding the field holds.
                if (oPDTag.m_byTag == 0)
                {
                    rtf += "PD Tag:\\tab ";

                    for (int i = 0; i < oPDTag.m_byData.Length; i++)
                    {
                        char chr = Convert.ToChar(oPDTag.m_byData[i]);
                        rtf += chr;
                    }

                    rtf += "\\par ";
                }
                // This is a separate if, but a part has a single tag, so at most one of the two
                // branches runs for it.
                if (oPDTag.m_byTag == 1)
                {
                    rtf += "Device ID:\\tab ";

                    for (int i = 0; i < oPDTag.m_byData.Length; i++)
                    {
                        char chr = Convert.ToChar(oPDTag.m_byData[i]);
                        rtf += chr;
                    }

                    rtf += "\\par ";
                }
            }

            rtf += "}";
            return rtf;
        }
        // CLEAR_ADDR_ACK
        private string DecodeFmsClearAddressAck()
        {
            // Same layout as the SM OP acknowledge: only the first data byte is read. Codes 2 and
            // 3 here report a PD tag or device ID mismatch instead of the write and operational
            // failures.
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx2000 ";
            rtf += "{\\b \\ul Clear Address Acknowledge\\par}\\line ";

            // validate
            if (m_data.m_sDataFMS.m_byData.Length == 0)
            {
                rtf += "Missing data information!\\par";
                rtf += "}";
                return rtf;
            }

            // Paramater decoding
            rtf += "Response Code:\\tab ";
            // Unlisted codes fall through to the numeric form, so a byte of 7 prints "code 7".
            switch (m_data.m_sDataFMS.m_byData[0])
            {
                case 0:
                    rtf += "accept";
                    break;
                case 1:
                    rtf += "invalid state";
                    break;
                case 2:
                    rtf += "PD tag does not match";
                    break;
                case 3:
                    rtf += "device ID does not match";
                    break;
                default:
                    rtf += string.Format("code {0}", m_data.m_sDataFMS.m_byData[0]);
                    break;
            }
            rtf += "\\par ";

            rtf += "}";
            return rtf;
        }
        // ERROR_IND
        private string DecodeFmsErrorType(string sService, eErrorType eType)
        {
            // sService is placed before " Error" in the title, so passing "Read" gives "Read
            // Error". eType decides how a part with tag 3 is shown: ePI renders it as a PI state,
            // eOD as an index, and other types ignore it. The guards are the same three as in the
            // clear-address decoder.
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx2000 ";
            rtf += "{\\b \\ul " + sService + " Error\\par}\\line ";

            // validate
            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                rtf += "Missing structure information!\\par";
                rtf += "}";
                return rtf;
            }

            if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
            {
                rtf += "Error when decoding data!\\par";
                rtf += "}";
                return rtf;
            }

            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                rtf += "No data!\\par";
                rtf += "}";
                return rtf;
            }

            // Paramater decoding
            foreach (FmsDataStructure oParam in m_data.m_sDataFMS.m_lstDataParts)
            {
                // A tag-0 part is a container: each of its sub-parts gives one tab-indented line.
                // The sub-part's tag selects the error class and the first byte of its data
                // selects the code within that class.
                if (oParam.m_byTag == 0)
                {
                    rtf += "Error Class:";
                    foreach (FmsDataStructure oSubParam in oParam.m_lstSubParts)
                    {
                        rtf += "\\tab ";

                        // Class tags 1 to 8 have names. An unknown tag prints both numbers, so tag
                        // 9 with code 2 gives "type 9, code 2".
                        switch (oSubParam.m_byTag)
                        {
                            case 1: // vfd-state
                                rtf += "VFD state: ";
                                // The VFD-state class names only code 0; every other value is
                                // shown as "code N".
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0: // other
                                        rtf += "other";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            case 2: // application-reference
                                rtf += "Application reference: ";
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0: // other
                                        rtf += "other";
                                        break;
                                    case 1: // application-unreachable
                                        rtf += "application unreachable";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            case 3: // definition
                                rtf += "Definition: ";
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0: // other
                                        rtf += "other";
                                        break;
                                    case 1: // object-undefined
                                        rtf += "object undefined";
                                        break;
                                    case 2: // object-attributes-inconsistent
                                        rtf += "object attributes inconsistent";
                                        break;
                                    case 3: // name-already-exists
                                        rtf += "name already exists";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            case 4: // resource
                                rtf += "Resource: ";
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0: // other
                                        rtf += "other";
                                        break;
                                    case 1: // memory-unavailable
                                        rtf += "memory unavailable";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            case 5: // service
                                rtf += "Service: ";
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0: // other
                                        rtf += "other";
                                        break;
                                    case 1: // object-state-conflict
                                        rtf += "object state conflict";
                                        break;
                                    case 2: // pdu-size
                                        rtf += "PDU size";
                                        break;
                                    case 3: // object-constraint-conflict
                                        rtf += "object constraint conflict";
                                        break;
                                    case 4: // parameter-inconsistent
                                        rtf += "parameter inconsistent";
                                        break;
                                    case 5: // illegal-parameter
                                        rtf += "illegal parameter";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            case 6: // access
                                rtf += "Access: ";
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0: // other
                                        rtf += "other";
                                        break;
                                    case 1: // object-invalidated
                                        rtf += "object invalidated";
                                        break;
                                    case 2: // hardware-fault
                                        rtf += "hardware fault";
                                        break;
                                    case 3: // object-access-denied
                                        rtf += "object access denied";
                                        break;
                                    case 4: // invalid-address
                                        rtf += "invalid address";
                                        break;
                                    case 5: // object-attribute-inconsistent
                                        rtf += "object attribute inconsistent";
                                        break;
                                    case 6: // object-access-unsupported
                                        rtf += "object access unsupported";
                                        break;
                                    case 7: // object-non-existing
                                        rtf += "object non existing";
                                        break;
                                    case 8: // type-conflict
                                        rtf += "type conflict";
                                        break;
                                    case 9: // named-access-unsupported
                                        rtf += "named access unsupported";
                                        break;
                                    case 10: // access-to-element-unsupported
                                        rtf += "access to element unsupported";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            case 7:	// OD
                                rtf += "OD: ";
                                // Codes 0 to 6 have names in this class; later codes take the
                                // numeric default.
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0:		// other
                                        rtf += "other";
                                        break;
                                    case 1:		// OD-name-length-overflow
                                        rtf += "name length overflow";
                                        break;
                                    case 2:		// OD-overflow
                                        rtf += "OD owerflow";
                                        break;
                                    case 3:		// OD-write-protected
                                        rtf += "OD write protected";
                                        break;
                                    case 4:		// OD-ext-length-overflow
                                        rtf += "extension length overflow";
                                        break;
                                    case 5:		// OD-desc-length-overflow
                                        rtf += "OD description length overflow";
                                        break;
                                    case 6:		// operational-problem
                                        rtf += "operational problem";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            case 8:		// other
                                rtf += "other: ";
                                switch (oSubParam.m_byData[0])
                                {
                                    case 0:		// other
                                        rtf += "other";
                                        break;
                                    default:
                                        rtf += string.Format("code {0}", oSubParam.m_byData[0]);
                                        break;
                                }
                                break;

                            default:
                                rtf += string.Format("type {0}, code {1}", oSubParam.m_byTag, oSubParam.m_byData[0]);
                                break;
                        }
                        // Each sub-part ends its own paragraph, so a class with two sub-parts
                        // gives two lines. The first follows "Error Class:" and the second starts
                        // with a tab.
                        rtf += "\\par ";
                    }
                }

                // Tags 1 and 2 are exclusive through else-if. The tag-3 checks below are
                // independent ifs guarded by eType, so at most one of them fires for a part.
                if (oParam.m_byTag == 1)
                {
                    rtf += "Additional Code:\\tab ";
                    // Builds a big-endian value from the part's bytes. The loop runs from the last
                    // index down, and each byte is shifted by 8 times its distance from the end.
                    // For {0x01, 0x02}: i=1 adds 2 and i=0 adds 1<<8, giving 258. A single byte
                    // {0x05} gives 5. Only indexes 0 and 1 are added.
                    uint ulData = 0;

                    for (int i = (oParam.m_byData.Length - 1); i >= 0; i--)
                    {
                        if (i < 2)
                        {
                            UInt32 ulTemp = Convert.ToUInt32(oParam.m_byData[i]);
                            ulTemp = ulTemp << (8 * (oParam.m_byData.Length - 1 - i));

                            ulData = ulData + ulTemp;
                        }
                    }
                    rtf += ulData;
                    rtf += "\\par ";
                }
                else if (oParam.m_byTag == 2)
                {
                    // The description is rendered one char per byte, the same way as the PD tag.
                    rtf += "Additional Description:\\tab ";

                    for (int i = 0; i < oParam.m_byData.Length; i++)
                    {
                        char chr = Convert.ToChar(oParam.m_byData[i]);
                        rtf += chr;
                    }

                    rtf += "\\par ";
                }

                if ((eType == eErrorType.ePI) &&
                    (oParam.m_byTag == 3))
                {
                    rtf += "PI State:\\tab ";

                    // Only the first data byte is read. States 0 to 8 have names, and any other
                    // value prints as "state N".
                    switch (oParam.m_byData[0])
                    {
                        case 0:
                            rtf += "non existing";
                            break;
                        case 1:
                            rtf += "unrunnable";
                            break;
                        case 2:
                            rtf += "idle";
                            break;
                        case 3:
                            rtf += "running";
                            break;
                        case 4:
                            rtf += "stopped";
                            break;
                        case 5:
                            rtf += "starting";
                            break;
                        case 6:
                            rtf += "stopping";
                            break;
                        case 7:
                            rtf += "resuming";
                            break;
                        case 8:
                            rtf += "resetting";
                            break;
                        default:
                            rtf += string.Format("state {0}", oParam.m_byData[0]);
                            break;
                    }
                    rtf += "\\par ";
                }
                if ((eType == eErrorType.eOD) &&
                    (oParam.m_byTag == 3))
                {
                    rtf += "Index:\\tab ";
                    // The index is built with the same big-endian rule as the additional code, so
                    // bytes {0x10, 0x00} give 4096.
                    uint ulData = 0;

                    for (int i = (oParam.m_byData.Length - 1); i >= 0; i--)
                    {
                        if (i < 2)
                        {
                            UInt32 ulTemp = Convert.ToUInt32(oParam.m_byData[i]);
                            ulTemp = ulTemp << (8 * (oParam.m_byData.Length - 1 - i));

                            ulData = ulData + ulTemp;
                        }
                    }
                    rtf += ulData;
                    rtf += "\\par ";
                }
            }


            // Parts with tags outside 0 to 3, and tag 3 under other error types, add nothing
            // before the group closes.
            rtf += "}";
            return rtf;
        }
        #endregion
        #endregion
        #region DLL
        #region Service Decoding
        public string DecodeDllService()
        {
            // Public entry point for DLL frames. The switch calls the one decoder that matches
            // m_data.m_eService, and any service not listed leaves the empty string in place. Both
            // address-report variants use one decoder; true marks the additional form.
            string sDecodedData = "";

            switch (m_data.m_eService)
            {
                case eFF_DllService.eProbeResponse:
                    sDecodedData = DecodeDllProbeResponse();
                    break;
                case eFF_DllService.eNodeActivation:
                    sDecodedData = DecodeNodeActivation();
                    break;
                case eFF_DllService.eLASDataBaseStatus:
                    sDecodedData = DecodeLASDataBaseStatus();
                    break;

                case eFF_DllService.eLiveListChange:
                    sDecodedData = DecodeLiveListChange();
                    break;
                case eFF_DllService.eLiveListRequest:
                    sDecodedData = DecodeLiveListRequest();
                    break;
                case eFF_DllService.eLiveListDetail:
                    sDecodedData = DecodeLiveListDetail();
                    break;
                case eFF_DllService.eDLConformanceQuery:
                    sDecodedData = DecodeDLConformanceQuery();
                    break;
                case eFF_DllService.eDLConformanceReply:
                    sDecodedData = DecodeDLConformanceReply();
                    break;
                case eFF_DllService.eLinkBasicParametersRequest:
                    sDecodedData = DecodeLinkBasicParametersRequest();
                    break;
                case eFF_DllService.eLinkBasicParametersReply:
                    sDecodedData = DecodeLinkBasicParametersReply();
                    break;
                case eFF_DllService.eLinkMasterParametersRequest:
                    sDecodedData = DecodeLinkMasterParametersRequest();
                    break;
                case eFF_DllService.eLinkMasterParametersReply:
                    sDecodedData = DecodeLinkMasterParametersReply();
                    break;

                case eFF_DllService.eTokenHoldTimeRequest:
                    sDecodedData = DecodeTokenHoldTimeRequest();
                    break;
                case eFF_DllService.eTokenHoldTimeArray:
                    sDecodedData = DecodeTokenHoldTimeArray();
                    break;

                case eFF_DllService.eFdcDleHasAwakened:
                    sDecodedData = DecodeFdcDleHasAwakened();
                    break;
                case eFF_DllService.eFdcDleMayGoToSleepNotification:
                    sDecodedData = DecodeFdcDleMayGoToSleepNotification();
                    break;
                case eFF_DllService.eFdcDleMayGoToSleepAcknowledge:
                    sDecodedData = DecodeFdcDleMayGoToSleepAcknowledge();
                    break;
                case eFF_DllService.eRelinquishLASRoleRequest:
                    sDecodedData = DecodeRelinquishLASRoleRequest();
                    break;

                case eFF_DllService.eAcceptLASRoleRequest:
                    sDecodedData = DecodeAcceptLASRoleRequest();
                    break;
                case eFF_DllService.eAcceptLASRoleReply:
                    sDecodedData = DecodeAcceptLASRoleReply();
                    break;

                case eFF_DllService.eScheduleRequest:
                    sDecodedData = DecodeScheduleRequest();
                    break;

                case eFF_DllService.eSchedulingCompleted:
                    sDecodedData = DecodeSchedulingCompleted();
                    break;
                case eFF_DllService.eCancelSchedule:
                    sDecodedData = DecodeCancelSchedule();
                    break;
                case eFF_DllService.eScheduleCancelled:
                    sDecodedData = DecodeScheduleCancelled();
                    break;

                case eFF_DllService.eScheduleSummary:
                    sDecodedData = DecodeScheduleSummary();
                    break;
                case eFF_DllService.eSequenceSubSchedule:
                    sDecodedData = DecodeSequenceSubSchedule();
                    break;
                case eFF_DllService.eScheduleSummaryRequest:
                    sDecodedData = DecodeScheduleSummaryRequest();
                    break;
                case eFF_DllService.eSubscheduleRequest:
                    sDecodedData = DecodeSubscheduleRequest();
                    break;

                // Addressing
                case eFF_DllService.eAddressQuery:
                    sDecodedData = DecodeAddressQuery();
                    break;
                case eFF_DllService.eAddressReport:
                    sDecodedData = DecodeAddressReport(false);
                    break;
                case eFF_DllService.eAddressReportAdditional:
                    sDecodedData = DecodeAddressReport(true);
                    break;
                case eFF_DllService.eAddressListQuery:
                    sDecodedData = DecodeAddressListQuery();
                    break;
                case eFF_DllService.eAddressListReply:
                    sDecodedData = DecodeAddressListReply();
                    break;
            }
            return sDecodedData;
        }
        #endregion
        #region Service Implementations
        /// <summary>
        /// Unlike the other DLL decoders, this one reads byte 0. A null or empty array returns ""
        /// with no RTF group at all. Each field after that is added only when the array reaches its
        /// byte, so a short frame shows its leading fields and stops.
        /// </summary>
        private string DecodeDllProbeResponse()
        {
            if ((m_data.m_byData == null) ||
                (m_data.m_byData.Length < 1))
            {
                return "";
            }
            int iData;
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx3000 ";
            // The tab stop at 3000 twips is wider than the 2000 used by the FMS decoders, to fit
            // the longer labels.
            rtf += "{\\b \\ul Probe Response\\par}\\line ";

            // Byte 1
            if (m_data.m_byData.Length >= 1)
            {
                rtf += "Protocol Version:\\tab ";
                // Only the low three bits of byte 0 are used, so 0x0A gives 2.
                iData = (m_data.m_byData[0] & 7);
                rtf += iData;
                rtf += "\\par ";
            }
            //Byte 2
            if (m_data.m_byData.Length >= 2)
            {
                rtf += "DL-Protocol Versions supported:\\tab ";

                // The flag starts true, meaning no version has been written yet. A comma goes
                // before the second and each later entry. Byte 0x05 sets bits 0 and 2 and prints
                // "V0, V2". A zero byte leaves the value empty after the tab.
                bool bAddComma = true;
                for (int i = 0; i < 8; i++)
                {
                    if ((m_data.m_byData[1] & (1 << i)) != 0)
                    {
                        if (!bAddComma)
                        {
                            rtf += ", ";
                        }
                        rtf += "V";
                        rtf += i;
                        bAddComma = false;
                    }
                }

                rtf += "\\par ";
            }
            //Byte 3
            if (m_data.m_byData.Length >= 3)
            {
                rtf += "Token Circulation:\\tab ";
                // Bit 7 clear means token circulation is needed. Below it, bit 6 clear means the
                // node is asleep and set means awake.
                if ((m_data.m_byData[2] & 0x80) == 0)
                {
                    rtf += "needed";
                }
                else
                {
                    rtf += "not needed";
                }
                rtf += "\\par ";

                rtf += "Fractional Duty Cycle Operation:\\tab ";
                if ((m_data.m_byData[2] & 0x40) == 0)
                {
                    rtf += "Node asleep";
                }
                else
                {
                    rtf += "Node awake";
                }
                rtf += "\\par ";

                rtf += "Expected DLE Functional Class:\\tab ";
                // Bits 4 and 5 give a value from 0 to 3, and all four have a case. A byte of 0x20
                // gives 2, "Link Master".
                iData = (m_data.m_byData[2] & 0x30) >> 4;
                switch (iData)
                {
                    case 0:
                        rtf += "Reserved";
                        break;
                    case 1:
                        rtf += "Basic";
                        break;
                    case 2:
                        rtf += "Link Master";
                        break;
                    case 3:
                        rtf += "Bridge";
                        break;
                }
                rtf += "\\par ";
            }
            //Byte 3+4
            if (m_data.m_byData.Length >= 4)
            {
                rtf += " Maximum Inactivity to claim LAS Delay:\\tab ";
                // A 12-bit value: the low nibble of byte 2, which also holds the flags above, is
                // the high part and byte 3 the low part. With bytes 0x2F and 0x10 the result is
                // 15*256+16 = 3856.
                iData = 256 * (m_data.m_byData[2] & 0x0F) + m_data.m_byData[3];
                rtf += iData;
                rtf += " (bit times)\\par ";
            }

            //Byte 5+6
            if (m_data.m_byData.Length >= 6)
            {
                rtf += "Maximum Response Delay\\tab ";
                // A big-endian 16-bit value, so bytes 0x01 and 0x2C give 300.
                iData = 256 * m_data.m_byData[4] + m_data.m_byData[5];
                rtf += iData;
                rtf += " (octets)\\par ";
            }

            //Byte 7
            if (m_data.m_byData.Length >= 7)
            {
                rtf += "Inter-DLPDU delay\\tab ";
                rtf += m_data.m_byData[6];
                rtf += " (octets)\\par ";
            }

            //Byte 8
            if (m_data.m_byData.Length >= 8)
            {
                rtf += "Random Identifier of DLE\\tab ";
                rtf += m_data.m_byData[7];
                rtf += "\\par ";
            }

            rtf += "}";
            return rtf;
        }

        /// <summary>
        /// Byte 0 is checked for presence but not rendered, so a one-byte frame yields only the
        /// title. Later fields appear only while the array is long enough for them.
        /// </summary>
        private string DecodeNodeActivation()
        {
            if ((m_data.m_byData == null) ||
                (m_data.m_byData.Length < 1))
            {
                return "";
            }
            int iData;
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx3000 ";
            rtf += "{\\b \\ul Node Activation\\par}\\line ";

            //Byte 2
            if (m_data.m_byData.Length >= 2)
            {
                rtf += "Maximum Retry Count:\\tab ";
                // Byte 1 holds two counts: the high nibble for the maximum retry count and the low
                // nibble for the network retry count. A byte of 0x32 prints 3 and 2.
                iData = (m_data.m_byData[1] & 0xF0) >> 4;
                rtf += iData;
                rtf += "\\par ";

                rtf += "Network Retry Count:\\tab ";
                iData = (m_data.m_byData[1] & 0x0F);
                rtf += iData;
                rtf += "\\par ";
            }

            //Byte 3
            if (m_data.m_byData.Length >= 3)
            {
                rtf += "Physical Layer DLPDU Overhead:\\tab ";
                rtf += m_data.m_byData[2];
                rtf += " (octets)\\par ";
            }

            //Byte 4
            if (m_data.m_byData.Length >= 4)
            {
                rtf += "Time Synchonization Class:\\tab ";
                // The low three bits give eight classes, all covered, each a tenth of the one
                // before. A byte of 0x0B gives 3, "10 ms".
                iData = (m_data.m_byData[3] & 0x07);
                switch (iData)
                {
                    case 0: //NONE
                        rtf += "NONE";
                        break;
                    case 1: //Sec
                        rtf += "1 s";
                        break;
                    case 2: //0.1 sec
                        rtf += "100 ms";
                        break;
                    case 3: //0.01 sec
                        rtf += "10 ms";
                        break;
                    case 4: //milisec
                        rtf += "1 ms";
                        break;
                    case 5: //0.1 milisec
                        rtf += "100 µs";
                        break;
                    case 6: //0.01 milisec
                        rtf += "10 µs";
                        break;
                    case 7: //microsec
                        rtf += "1 µs";
                        break;
                }
                rtf += "\\par ";
            }

            //Byte 5+6
            if (m_data.m_byData.Length >= 6)
            {
                rtf += "MAC-Address Prefix:\\tab ";
                // This field and the two below are big-endian 16-bit values, high byte first, so
                // bytes 0x12 and 0x34 give 4660.
                iData = 256 * m_data.m_byData[4] + m_data.m_byData[5];
                rtf += iData;
                rtf += "\\par ";
            }

            //Byte 7+8
            if (m_data.m_byData.Length >= 8)
            {
                rtf += "Local Link ID:\\tab ";
                iData = 256 * m_data.m_byData[6] + m_data.m_byData[7];
                rtf += iData;
                rtf += "\\par ";
            }

            //Byte 9+10
            if (m_data.m_byData.Length >= 10)
            {
                rtf += "NDL:\\tab ";
                iData = 256 * m_data.m_byData[8] + m_data.m_byData[9];
                rtf += iData;
                rtf += "\\par ";
            }
            //Byte 11
            if (m_data.m_byData.Length >= 11)
            {
                rtf += "RID:\\tab ";
                rtf += m_data.m_byData[10];
                rtf += "\\par ";
            }

            rtf += "}";
            return rtf;
        }

        /// <summary>
        /// Byte 0 is not rendered. Byte 1 contributes bits 7, 1 and 0, each on its own line, and
        /// its other bits are ignored.
        /// </summary>
        private string DecodeLASDataBaseStatus()
        {
            if ((m_data.m_byData == null) ||
                (m_data.m_byData.Length < 1))
            {
                return "";
            }
            int iData;
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx3000 ";
            rtf += "{\\b \\ul LAS Data Base Status\\par}\\line ";

            //Byte 2
            if (m_data.m_byData.Length >= 2)
            {
                rtf += "Schedule Type:\\tab ";
                if ((m_data.m_byData[1] & 0x80) == 0)
                {
                    rtf += "LAS not capable of schedule Transfer";
                }
                else
                {
                    rtf += "LAS capable of schedule Transfer";
                }
                rtf += "\\par ";

                if ((m_data.m_byData[1] & 0x02) == 0)
                {
                    rtf += "\\tab Schedule not dynamically constructed";
                }
                else
                {
                    rtf += "\\tab Schedule dynamically constructed";
                }
                rtf += "\\par ";

                if ((m_data.m_byData[1] & 0x01) == 0)
                {
                    rtf += "\\tab Schedule not statically constructed";
                }
                else
                {
                    rtf += "\\tab Schedule statically constructed";
                }
                rtf += "\\par ";
            }
            //Byte 3+4
            if (m_data.m_byData.Length >= 4)
            {
                rtf += "Schedule Version Number:\\tab ";
                // The schedule version and live list revision are both big-endian 16-bit pairs.
                iData = 256 * m_data.m_byData[2] + m_data.m_byData[3];
                rtf += iData;
                rtf += "\\par ";
            }
            //Byte 5+6
            if (m_data.m_byData.Length >= 6)
            {
                rtf += "Live List Revision Number:\\tab ";
                iData = 256 * m_data.m_byData[4] + m_data.m_byData[5];
                rtf += iData;
                rtf += "\\par ";
            }
            rtf += "}";
            return rtf;
        }

        /// <summary>
        /// After the revision number in bytes 1 and 2, the frame is a run of two-byte node entries
        /// starting at index 3: the node address, then a status byte.
        /// </summary>
        private string DecodeLiveListChange()
        {
            if ((m_data.m_byData == null) ||
                (m_data.m_byData.Length < 1))
            {
                return "";
            }
            int iData;
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx3000 ";
            rtf += "{\\b \\ul Live List Change\\par}\\line ";

            //Byte 2+3
            if (m_data.m_byData.Length >= 3)
            {
                rtf += "Live List Revision Number:\\tab ";
                iData = 256 * m_data.m_byData[1] + m_data.m_byData[2];
                rtf += iData;
                rtf += "\\par ";
            }

            // The header is written even when no node entries follow.
            rtf += "\\par Nodes affected by the Change:\\tab \\par ";

            //Byte 4+5...
            for (int i = 0; m_data.m_byData.Length >= (5 + 2 * i); i++)
            {
                rtf += "Node:\\tab ";
                rtf += m_data.m_byData[3 + 2 * i];
                rtf += "\\par ";

                rtf += "Status:\\tab ";
                if ((m_data.m_byData[4 + 2 * i] & 0x80) == 0)
                {
                    rtf += "Token circulation needed";
                }
                else
                {
                    rtf += "Token circulation not needed";
                }
                rtf += "\\par ";

                if ((m_data.m_byData[4 + 2 * i] & 0x40) == 0)
                {
                    rtf += "\\tab Node asleep";
                }
                else
                {
                    rtf += "\\tab Node awake";
                }
                rtf += "\\par ";

                // The low two bits give presence. A value of 0 has no case and adds no line, but
                // the blank paragraph below still separates entries.
                iData = (m_data.m_byData[4 + 2 * i] & 0x03);
                switch (iData)
                {
                    case 1:
                        rtf += "\\tab Node not present\\par ";
                        break;
                    case 2:
                        rtf += "\\tab Node present but asleep\\par ";
                        break;
                    case 3:
                        rtf += "\\tab Node present and awake\\par ";
                        break;
                }

                rtf += "\\par ";
            }

            rtf += "}";
            return rtf;
        }

        /// <summary>
        /// Only the title is produced; once the non-empty check passes, the bytes are not decoded.
        /// </summary>
        private string DecodeLiveListRequest()
        {
            if ((m_data.m_byData == null) ||
                (m_data.m_byData.Length < 1))
            {
                return "";
            }
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx3000 ";
            rtf += "{\\b \\ul Live List Request\\par}\\line ";

            rtf += "}";
            return rtf;
        }

        /// <summary>
        /// Fixed fields come first: the LM DLE address, a revision number, the first unpolled node
        /// and the unpolled count. Then come two bitmaps over node addresses 16 to 255, with
        /// addresses in the unpolled window left out. The first bitmap is the communicating flags
        /// and the second, optional one the FDC flags.
        /// </summary>
        private string DecodeLiveListDetail()
        {
            if ((m_data.m_byData == null) ||
                (m_data.m_byData.Length < 1))
            {
                return "";
            }
            int iData;
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx3000 ";
            rtf += "{\\b \\ul Live List Detail\\par}\\line ";

            //Byte 2
            if (m_data.m_byData.Length >= 2)
            {
                rtf += "DL-address of LAS's LM DLE:\\tab ";
                rtf += m_data.m_byData[1];
                rtf += "\\par ";
            }
            //Byte 3+4
            if (m_data.m_byData.Length >= 4)
            {
                rtf += "Live List Revision Number:\\tab ";
                iData = 256 * m_data.m_byData[2] + m_data.m_byData[3];
                rtf += iData;
                rtf += "\\par ";
            }
            //Byte 5
            if (m_data.m_byData.Length >= 5)
            {
                rtf += "First unpolled Node:\\tab ";
                rtf += m_data.m_byData[4];
                rtf += "\\par ";
            }
            //Byte 6
            if (m_data.m_byData.Length >= 6)
            {
                rtf += "Number of consecutive unpolled Nodes:\\tab ";
                rtf += m_data.m_byData[5];
                rtf += "\\par ";
            }
            else
            {
                // A frame shorter than 6 bytes ends after whichever fixed fields fit, and the node
                // table is skipped.
                rtf += "}";
                return rtf;
            }

            // Floor of the unpolled count divided by 8: a count of 20 gives 2. The 240 addresses
            // from 16 to 255 take 30 octets of bits from index 6, so with no unpolled nodes the
            // first bitmap ends at index 35. Each full eight unpolled nodes shortens it by one
            // octet, which gives the bound 36 - iUnpolledSlaves below.
            double dTemp = Convert.ToDouble(m_data.m_byData[5]) / 8;
            int iUnpolledSlaves = Convert.ToInt32(Math.Floor(dTemp));
            bool bData = false;
            // All three arrays are indexed directly by node address, so 256 entries cover
            // addresses up to 255.
            bool[] bNodeCommunicates = new bool[256];
            bool[] bNodeHasFDC = new bool[256];
            bool[] bNodeHasFDCValid = new bool[256];

            for( int i = 0; i < 256; i++)
            {
                bNodeCommunicates[i] = false;
                bNodeHasFDC[i] = false;
                bNodeHasFDCValid[i] = false;
            }

            // The bit cursor starts at the most significant bit of byte 6 and moves toward bit 0,
            // then on to the next octet.
            int iOctet = 6;
            int iBit = 7;
            // The communicating bitmap is read only when the array reaches its full expected
            // length. Otherwise bData stays false and no per-node lines are printed, even if FDC
            // bits are read below.
            if (m_data.m_byData.Length >= (36 - iUnpolledSlaves))
            {
                bData = true;
                // Walks addresses from 255 down to 16, so the top bit of byte 6 belongs to address
                // 255. Addresses in the window [first unpolled, first unpolled + count) consume no
                // bit. With first unpolled 20 and count 4, addresses 20 to 23 are skipped.
                for (int i = (15 + 240); i > 15; i--)
                {
                    if ((i < m_data.m_byData[4]) ||
                        (i >= (m_data.m_byData[4] + m_data.m_byData[5])))
                    {
                        if ((m_data.m_byData[iOctet] & (1 << iBit)) != 0)
                        {
                            bNodeCommunicates[i] = true;
                        }
                        iBit--;
                        if (iBit < 0)
                        {
                            iBit = 7;
                            iOctet++;
                        }
                    }
                }
            }

            // The FDC bitmap starts right after the first one and walks the addresses in the same
            // order. It may be partial: the loop stops as soon as the array runs out. Only
            // addresses reached before that are marked as having FDC information, so later
            // addresses get no FDC text.
            iOctet = (36 - iUnpolledSlaves);
            iBit = 7;
            for (int i = (15 + 240); i > 15; i--)
            {
                // This check runs before every address, including skipped ones, so a partial octet
                // at the end is still read bit by bit.
                if (m_data.m_byData.Length <= iOctet)
                {
                    break;
                }
                if ((i < m_data.m_byData[4]) ||
                    (i >= (m_data.m_byData[4] + m_data.m_byData[5])))
                {
                    bNodeHasFDC[i] = true;
                    if ((m_data.m_byData[iOctet] & (1 << iBit)) != 0)
                    {
                        bNodeHasFDCValid[i] = true;
                    }
                    iBit--;
                    if (iBit < 0)
                    {
                        iBit = 7;
                        iOctet++;
                    }
                }
            }

            rtf += "Node Status:\\tab \\par ";
            if (bData)
            {
                // The output lists addresses in ascending order. "{0:D3}" pads each one to three
                // digits, so 16 prints as "016". Addresses in the unpolled window are left out,
                // matching the bitmaps that skipped them.
                for (int i = (16); i <= (240+15); i++)
                {
                    if ((i < m_data.m_byData[4]) ||
                        (i >= (m_data.m_byData[4] + m_data.m_byData[5])))
                    {
                        rtf += string.Format("    {0:D3}:  ", i);
                        if (bNodeCommunicates[i])
                        {
                            rtf += "communicating";
                        }
                        else
                        {
                            rtf += "not communicating";
                        }
                        // The FDC suffix appears only for addresses the second bitmap reached. A
                        // set bit prints "FDC DLE" and a clear bit "no FDC DLE".
                        if (bNodeHasFDC[i])
                        {
                            if (bNodeHasFDCValid[i])
                            {
                                rtf += ", FDC DLE";
                            }
                            else
                            {
                                rtf += ", no FDC DLE";
                            }
                        }
                        rtf += "\\par ";
                    }
                }
            }
            rtf += "\\par ";
            
            rtf += "}";
            return rtf;
        }

        /// <summary>
        /// Like the live list request, this renders only a title once the array is non-null and
        /// non-empty.
        /// </summary>
        private string DecodeDLConformanceQuery()
        {
            if ((m_data.m_byData == null) ||
                (m_data.m_byData.Length < 1))
            {
                return "";
            }
            string rtf = "";

            rtf += "{\\rtf1";

            //Parameter 1
            rtf += "\\tx3000 ";
            rtf += "{\\b \\ul DL Conformance Query\\par}\\line ";

            rtf += "}";
            return rtf;
        }

        #endregion
        #endregion

        #endregion
    }
}
