/*
 * Turns the payload bytes in m_data.m_byData into small RTF documents, with one decoder for each
 * data-link management and scheduling message. Every decoder follows the same pattern. It returns
 * an empty string when the payload is null or empty. Otherwise it opens an RTF group with one tab
 * stop and a bold underlined title, then appends a labelled line for each field that the payload
 * is long enough to hold. Byte 0 is never read here, so fields start at index 1, and every
 * multi-byte field is read big-endian. The decoders share no state apart from the payload they
 * read, so they can be called in any order.
 */
using System;

namespace velvaRix
{
    public partial class ParamDecoder_FF
    {
        #region DLME
        /// <summary>
        /// Decodes a conformance reply of up to six bytes. Byte 1 is a version bitmask. Byte 2
        /// holds delivery, priority and timeliness flags. Byte 3 holds a publisher flag and two
        /// packed fields. Byte 4 holds a scheduling flag and a sync class. Byte 5 holds the DLE
        /// class and the address, duty-cycle, token and LAS scheduling settings. Bytes past index 5
        /// are ignored.
        /// </summary>
        private string DecodeDLConformanceReply()
        {
            // A null or empty payload returns an empty string, not an empty RTF shell. A one-byte
            // payload gets only the title and the closing brace.
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            // strRes grows by repeated concatenation. Each field adds a label, a \tab, its value
            // and a \par that ends the line.
            string strRes = "";

            int i;
            uint intValue;

            // \rtf1 opens the group that the final brace closes. \tx3000 sets a single tab stop,
            // so every value after a \tab lines up in one column.
            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul DL Conformance Reply\\par}\\line ";

            // Each block below runs only if the payload reaches the byte it reads. Because the
            // thresholds only rise, output stops at the first absent byte.
            if (m_data.m_byData.Length >= 2)
            {
                strRes += "DL-Protocol Versions supported:\\tab ";
                bool bFirst = true;
                // Each set bit i of byte 1 adds "Vi" to a comma-separated list. For example, 0x05
                // gives "V0, V2". A zero byte leaves the label with nothing after it.
                for (i = 0; i < 8; i++)
                {
                    if ((m_data.m_byData[1] & (1 << i)) != 0)
                    {
                        if (!bFirst) strRes += ", ";
                        strRes += "V";
                        strRes += i.ToString();
                        bFirst = false;
                    }
                }
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 3)
            {
                strRes += "Supported connectionless extended data delivery features:\\tab \\par ";
                // strTmp collects the two extended-delivery flags (bits 7 and 6) so that "non" can
                // be printed when neither is set.
                string strTmp = "";
                if ((m_data.m_byData[2] & 0x80) != 0) strTmp += "\\tab remote DLE confirmed unitdata transfer\\par ";
                if ((m_data.m_byData[2] & 0x40) != 0) strTmp += "\\tab unitdata exchange\\par ";
                if (strTmp.Length > 0) strRes += strTmp;
                else strRes += "\\tab non\\par ";

                // Bit 5 of byte 2 is the priority flag, and bit 4 below is the time-stamp flag.
                strRes += "Supported DL Priorities:\\tab ";
                if ((m_data.m_byData[2] & 0x20) != 0) strRes += "multi-priority\\par ";
                else strRes += "non\\par ";

                strRes += "Timeliness Time Stamp Support:\\tab ";
                if ((m_data.m_byData[2] & 0x10) != 0) strRes += "DL time stamped DLSDU support\\par ";
                else strRes += "non\\par ";

                strRes += "Supported types of timeliness:\\tab ";
                // The four low bits each name one timeliness type. strTmp is reset here, and its
                // length decides whether a \par\tab separator is needed first. Several set bits
                // therefore print one per line, and no set bits print "non".
                strTmp = "";
                if ((m_data.m_byData[2] & 0x08) != 0)
                {
                    if (strTmp.Length > 0) strTmp += "\\par\\tab ";
                    strTmp += "TRANSPARENT";
                }
                if ((m_data.m_byData[2] & 0x04) != 0)
                {
                    if (strTmp.Length > 0) strTmp += "\\par\\tab ";
                    strTmp += "RESIDENCE";
                }
                if ((m_data.m_byData[2] & 0x02) != 0)
                {
                    if (strTmp.Length > 0) strTmp += "\\par\\tab ";
                    strTmp += "UPDATE";
                }
                if ((m_data.m_byData[2] & 0x01) != 0)
                {
                    if (strTmp.Length > 0) strTmp += "\\par\\tab ";
                    strTmp += "SYNCHRONIZED";
                }
                if (strTmp.Length > 0) strRes += strTmp;
                else strRes += "non";
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 4)
            {
                strRes += "Subscribers to Publisher Support:\\tab ";
                // Bit 7 of byte 3 is the publisher-support flag. Bits 6-5 and 4-0 hold two more
                // fields, decoded below.
                if ((m_data.m_byData[3] & 0x80) == 0) strRes += "no";
                else strRes += "yes";
                strRes += "\\par ";

                strRes += "Supported DLCEP Data Delivery Features:\\par\\tab ";
                // Bits 6-5 give a value from 0 to 3, so the switch covers every case. Example:
                // byte 3 = 0x45 gives (0x45 & 0x60) >> 5 = 2, which selects the ORDERED and
                // UNORDERED text, and 0x45 & 0x1F = 5 for the ratio below.
                intValue = (uint)((m_data.m_byData[3] & 0x60) >> 5);
                switch (intValue)
                {
                    case 0:
                        strRes += "CLASSICAL, ORDERED and UNORDERED peer and multi-peer DLCs,\\par\\tab ";
                        strRes += "DISORDERED DLCs either unsupported, or supported for both peer and multi-peer";
                        break;
                    case 1:
                        strRes += " ORDERED and UNORDERED peer and multi-peer DLCs, and CLASSICAL peer DLCs,\\par\\tab ";
                        strRes += "with DISORDERED peer DLCs optional";
                        break;
                    case 2:
                        strRes += "ORDERED and UNORDERED peer and multi-peer DLCs";
                        break;
                    case 3:
                        strRes += "UNORDERED peer and multi-peer DLCs";
                        break;
                }
                strRes += "\\par ";
                strRes += "Supported Maximum DLSDU:DLPDU Data Ratio:\\par\\tab ";
                // The low five bits are printed as a plain number from 0 to 31.
                intValue = (uint)(m_data.m_byData[3] & 0x1F);
                strRes += intValue.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 5)
            {
                // Bit 3 of byte 4 is the scheduling-services flag. Bits 7-4 of this byte are not
                // read.
                strRes += "Supported Time-based Scheduling Services:\\par\\tab ";
                if ((m_data.m_byData[4] & 0x08) == 0) strRes += "no";
                else strRes += "yes";
                strRes += "\\par ";

                strRes += "Supported DL Time Synchonization Class:\\tab ";
                // The three low bits map one-to-one onto the eight sync classes, from NONE at 0 to
                // 1 µs at 7, so no value falls through the switch.
                intValue = (uint)(m_data.m_byData[4] & 0x07);
                switch (intValue)
                {
                    case 0:
                        strRes += "NONE";
                        break;
                    case 1:
                        strRes += "1 s";
                        break;
                    case 2:
                        strRes += "100 ms";
                        break;
                    case 3:
                        strRes += "10 ms";
                        break;
                    case 4:
                        strRes += "1 ms";
                        break;
                    case 5:
                        strRes += "100 µs";
                        break;
                    case 6:
                        strRes += "10 µs";
                        break;
                    case 7:
                        strRes += "1 µs";
                        break;
                }
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 6)
            {
                strRes += "Supported DLE Class:\\tab ";
                // Bits 7-6 of byte 5 give a DLE class from 0 to 3, and all four values are
                // covered. Bits 5, 4 and 3 are single flags read below.
                intValue = (uint)((m_data.m_byData[5] & 0xC0) >> 6);
                switch (intValue)
                {
                    case 0:
                        strRes += "Reserved";
                        break;
                    case 1:
                        strRes += "Basic";
                        break;
                    case 2:
                        strRes += "Link Master";
                        break;
                    case 3:
                        strRes += "Bridge";
                        break;
                }
                strRes += "\\par ";

                strRes += "Support for LONG DL Addresses:\\tab ";
                if ((m_data.m_byData[5] & 0x20) == 0) strRes += "no";
                else strRes += "yes";
                strRes += "\\par ";

                strRes += "Fractional Duty Cycle Operation:\\tab ";
                if ((m_data.m_byData[5] & 0x10) == 0) strRes += "no";
                else strRes += "yes";
                strRes += "\\par ";

                strRes += "Token Circulation Desired:\\tab ";
                // A clear bit 3 prints that circulation is required, and a set bit prints that it
                // is not.
                if ((m_data.m_byData[5] & 0x08) == 0)
                    strRes += "Token circulation required";
                else strRes += "Token circulation not required";
                strRes += "\\par ";

                strRes += "Supported LAS Time-based Scheduling Activity Class:\\par\\tab ";
                // Only values 1 to 5 have names. The values 0, 6 and 7 print "unknown".
                intValue = (uint)(m_data.m_byData[5] & 0x07);
                switch (intValue)
                {
                    case 1:
                        strRes += "DYNAMIC";
                        break;
                    case 2:
                        strRes += "SHARABLE";
                        break;
                    case 3:
                        strRes += "UPDATABLE";
                        break;
                    case 4:
                        strRes += "STATIC";
                        break;
                    case 5:
                        strRes += "NONE";
                        break;
                    default:
                        strRes += "unknown";
                        break;
                }
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }

        /// <summary>
        /// Header-only decoder: no payload byte is read. It still returns an empty string for an
        /// empty payload, so at least one byte is needed to get the titled RTF shell.
        /// </summary>
        private string DecodeLinkBasicParametersRequest()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Link Basic Parameters Request\\par}\\line ";

            strRes += "}";
            return strRes;
        }

        /// <summary>
        /// Decodes byte 1 as two nibbles, then byte 2, then the low three bits of byte 3. After
        /// that come big-endian 16-bit words at bytes 4-5, 6-7, 8-9 and 10-11, and single bytes at
        /// 12 and 13.
        /// </summary>
        private string DecodeLinkBasicParametersReply()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Link Basic Parameters Reply\\par}\\line ";

            if (m_data.m_byData.Length >= 2)
            {
                strRes += "Maximum Retry Count:\\tab ";
                // Example: byte 1 = 0x35 gives a maximum retry count of 3 from the high nibble and
                // a network retry count of 5 from the low nibble.
                i = (m_data.m_byData[1] & 0xF0) >> 4;
                strRes += i.ToString();
                strRes += "\\par ";

                strRes += "Network Retry Count:\\tab ";
                i = (m_data.m_byData[1] & 0x0F);
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 3)
            {
                strRes += "Physical Layer DLPDU Overhead:\\tab ";
                // Byte 2 is printed unscaled as an unsigned value from 0 to 255.
                strRes += m_data.m_byData[2].ToString();
                strRes += " (octets)\\par ";
            }

            if (m_data.m_byData.Length >= 4)
            {
                strRes += "Time Synchonization Class:\\tab ";
                // This uses the same three-bit class table as byte 4 of the conformance reply. The
                // upper five bits of byte 3 are not read.
                i = (m_data.m_byData[3] & 0x07);
                switch (i)
                {
                    case 0:
                        strRes += "NONE";
                        break;
                    case 1:
                        strRes += "1 s";
                        break;
                    case 2:
                        strRes += "100 ms";
                        break;
                    case 3:
                        strRes += "10 ms";
                        break;
                    case 4:
                        strRes += "1 ms";
                        break;
                    case 5:
                        strRes += "100 µs";
                        break;
                    case 6:
                        strRes += "10 µs";
                        break;
                    case 7:
                        strRes += "1 µs";
                        break;
                }
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 6)
            {
                strRes += "MAC-Address Prefix:\\tab ";
                // Each two-byte field is hi*256+lo, with a range of 0 to 65535. For example, bytes
                // 0x01 and 0x2C give 300. The length check counts up to the low byte, so a payload
                // that ends inside a word drops that field entirely.
                i = 256 * m_data.m_byData[4] + m_data.m_byData[5];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 8)
            {
                strRes += "Local Link ID:\\tab ";
                i = 256 * m_data.m_byData[6] + m_data.m_byData[7];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 10)
            {
                strRes += "NDL:\\tab ";
                i = 256 * m_data.m_byData[8] + m_data.m_byData[9];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 12)
            {
                strRes += "Link Slot Time:\\tab ";
                i = 256 * m_data.m_byData[10] + m_data.m_byData[11];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 13)
            {
                strRes += "Maximum Response Delay:\\tab ";
                strRes += m_data.m_byData[12].ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 14)
            {
                strRes += "Minimum inter-PDU Delay:\\tab ";
                strRes += m_data.m_byData[13].ToString();
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }

        private string DecodeLinkMasterParametersRequest()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Link Master Parameters Request\\par}\\line ";

            strRes += "}";
            return strRes;
        }
        
        /// <summary>
        /// Decodes byte 1, then big-endian 16-bit words at bytes 2-3 through 8-9, single bytes at
        /// 10 and 11, and further words at bytes 12-13 through 18-19. Each field appears only when
        /// the payload reaches its last byte.
        /// </summary>
        private string DecodeLinkMasterParametersReply()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Link Master Parameters Reply\\par}\\line ";

            if (m_data.m_byData.Length >= 2)
            {
                strRes += "Maximum scheduled Traffic:\\tab ";
                strRes += "0.";
                strRes += m_data.m_byData[1].ToString();
                strRes += "\\par ";
            }

            // Words here are combined as hi*256+lo, as in the basic reply. The unit text after
            // each value is fixed, and the number itself is not scaled.
            if (m_data.m_byData.Length >= 4)
            {
                strRes += "Default Minimum Token Delegation Time:\\tab ";
                i = 256 * m_data.m_byData[2] + m_data.m_byData[3];
                strRes += i.ToString();
                strRes += " (octets)\\par ";
            }

            if (m_data.m_byData.Length >= 6)
            {
                strRes += "Default Token Holding Time:\\tab ";
                i = 256 * m_data.m_byData[4] + m_data.m_byData[5];
                strRes += i.ToString();
                strRes += " (octets)\\par ";
            }

            if (m_data.m_byData.Length >= 8)
            {
                strRes += "Link Maintenance Token Holding Time:\\tab ";
                i = 256 * m_data.m_byData[6] + m_data.m_byData[7];
                strRes += i.ToString();
                strRes += " (octets)\\par ";
            }

            if (m_data.m_byData.Length >= 10)
            {
                strRes += "Target Token Rotation Time:\\tab ";
                i = 256 * m_data.m_byData[8] + m_data.m_byData[9];
                strRes += i.ToString();
                strRes += " ms\\par ";
            }

            if (m_data.m_byData.Length >= 11)
            {
                // Bytes 10 and 11 are node-related single bytes printed as 0 to 255.
                strRes += "First Unpolled Node:\\tab ";
                strRes += m_data.m_byData[10].ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 12)
            {
                strRes += "Number of consecutive Unpolled Nodes:\\tab ";
                strRes += m_data.m_byData[11].ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 14)
            {
                strRes += "Time Distribution Period:\\tab ";
                i = 256 * m_data.m_byData[12] + m_data.m_byData[13];
                strRes += i.ToString();
                strRes += " ms\\par ";
            }

            if (m_data.m_byData.Length >= 16)
            {
                strRes += "Maximum Inactivity to Claim LAS Delay:\\tab ";
                i = 256 * m_data.m_byData[14] + m_data.m_byData[15];
                strRes += i.ToString();
                strRes += " (bit times)\\par ";
            }

            if (m_data.m_byData.Length >= 18)
            {
                strRes += "LAS Data Base Distribution Period:\\tab ";
                i = 256 * m_data.m_byData[16] + m_data.m_byData[17];
                strRes += i.ToString();
                strRes += " ms\\par ";
            }

            if (m_data.m_byData.Length >= 20)
            {
                strRes += "Maximum Link:\\tab ";
                i = 256 * m_data.m_byData[18] + m_data.m_byData[19];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }

        /// <summary>
        /// Byte 1 selects the node range. A value of 0 means all DLEs. Otherwise only the high
        /// nibble counts, giving a block of 16 addresses. Example: 0x37 keeps 0x30 and prints 48 to
        /// 63, discarding the low nibble.
        /// </summary>
        private string DecodeTokenHoldTimeRequest()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Token Hold Time Request\\par}\\line ";

            if (m_data.m_byData.Length >= 2)
            {
                strRes += "Starting Node DL Address:\\tab ";
                // The test is on the whole byte, so only an exact zero selects all DLEs. A value
                // such as 0x05 instead gives the range 0 to 15.
                if (m_data.m_byData[1] == 0)
                    strRes += "all DLEs";
                else
                {
                    i = (m_data.m_byData[1] & 0xF0);
                    strRes += string.Format("all DLEs between {0} and {1}", i, i + 0x0F);
                }
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }

        /// <summary>
        /// Prints one big-endian 16-bit hold time per node, read in pairs from byte 2 onwards,
        /// using the node range given by byte 1.
        /// </summary>
        private string DecodeTokenHoldTimeArray()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;
            int j;
            // i1 and i2 are the first and last node numbers. These defaults, 16 to 255 (240
            // entries), apply when byte 1 is zero or the payload has only one byte.
            int i1 = 16;
            int i2 = 255;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Token Hold Time Array\\par}\\line ";

            if (m_data.m_byData.Length >= 2)
            {
                strRes += "Starting Node DL Address:\\tab ";
                if (m_data.m_byData[1] == 0)
                    strRes += "all DLEs";
                else
                {
                    // Example: byte 1 = 0x25 gives i1 = 0x20 = 32 and i2 = 47, so there are at
                    // most 16 entries, labelled Node 32 to Node 47.
                    i1 = (m_data.m_byData[1] & 0xF0);
                    i2 = i1 + 0x0F;
                    strRes += string.Format("all DLEs between {0} and {1}", i1, i2);
                }
                strRes += "\\par ";
            }

            strRes += "Maximum Token Hold Times:\\par ";
            // Entry i sits at bytes 2+2i and 3+2i. The loop stops early once the payload has fewer
            // than 4+2i bytes, so only complete pairs print and an odd trailing byte is ignored.
            // Example: a 7-byte payload yields entries 0 and 1, from bytes 2-3 and 4-5.
            for (i = 0; i <= (i2 - i1); i++)
            {
                if (m_data.m_byData.Length < 2 + 2 + 2 * i) break;
                j = 256 * m_data.m_byData[2 + 2 * i] + m_data.m_byData[3 + 2 * i];
                // Node labels count up from i1, so with the default range the first entry reads
                // Node 16.
                strRes += string.Format("    Node {0}:  {1}", i1+i, j);
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }

        private string DecodeFdcDleHasAwakened()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            // The escaped quotes become literal quote marks in the title. Like the other
            // header-only decoders, this reads no payload byte.
            strRes += "{\\b \\ul FDC DLE has \"awakened\"\\par}\\line ";

            strRes += "}";
            return strRes;
        }

        private string DecodeFdcDleMayGoToSleepNotification()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul FDC DLE may \"go to sleep\" Notification\\par}\\line ";

            strRes += "}";
            return strRes;
        }

        private string DecodeFdcDleMayGoToSleepAcknowledge()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul FDC DLE may \"go to sleep\" Acknowledge\\par}\\line ";

            strRes += "}";
            return strRes;
        }

        private string DecodeRelinquishLASRoleRequest()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Relinquish LAS Role Request\\par}\\line ";

            strRes += "}";
            return strRes;
        }

        private string DecodeAcceptLASRoleRequest()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Accept LAS Role Request\\par}\\line ";

            strRes += "}";
            return strRes;
        }

        private string DecodeAcceptLASRoleReply()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Accept LAS Role Reply\\par}\\line ";

            strRes += "}";
            return strRes;
        }
        #endregion

        #region SCHEDULING
        /// <summary>
        /// Decodes a flags byte, the identifier, the Vs value, a 6-byte start time, and four 4-byte
        /// relative times. From byte 28 onwards it decodes a variable-length list of sequence
        /// entries.
        /// </summary>
        private string DecodeScheduleRequest()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Schedule Request\\par}\\line ";

            long date;
            DateTime dt;
            UInt64 uivalue;
            UInt64 usec;
            UInt64 msec;
            UInt64 ui;
            UInt64 sec;
            UInt64 hour;

            int index;
            
            bool isDcd;
            bool isEsd;
            long llDLAddress;

            // The flags byte alone is enough for the three lines in this block.
            if (m_data.m_byData.Length >= 2)
            {
                strRes += "Sequence Type:\\tab ";
                // Byte 1 packs three fields: bits 7-5 are the sequence type, bits 4-2 the schedule
                // type, and bits 1-0 the priority. Values with no name are printed as numbers.
                // Example: 0x32 gives sequence 1 (ordered discontiguous), schedule 4 (periodic)
                // and priority 2 (normal).
                i = (m_data.m_byData[1] & 0xE0) >> 5;
                switch (i)
                {
                    case 0: strRes += "unordered discontiguous"; break;
                    case 1: strRes += "ordered discontiguous"; break;
                    case 3: strRes += "(ordered) contiguous"; break;
                    default:
                        strRes += i.ToString();
                        break;
                }
                strRes += "\\par ";

                strRes += "Schedule Type:\\tab ";
                i = (m_data.m_byData[1] & 0x1C) >> 2;
                switch (i)
                {
                    case 0: strRes += "one time"; break;
                    case 4: strRes += "periodic"; break;
                    default:
                        strRes += i.ToString();
                        break;
                }
                strRes += "\\par ";

                strRes += "Priority:\\tab ";
                i = (m_data.m_byData[1] & 0x03);
                switch (i)
                {
                    case 1: strRes += "urgent (high) priority"; break;
                    case 2: strRes += "normal (medium) priority"; break;
                    case 3: strRes += "time available"; break;
                    default:
                        strRes += i.ToString();
                        break;
                }
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 4)
            {
                strRes += "Schedule Identifier:\\tab ";
                i = 256 * m_data.m_byData[2] + m_data.m_byData[3];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 6)
            {
                strRes += "Value for Vs (TSL):\\tab ";
                i = 256 * m_data.m_byData[4] + m_data.m_byData[5];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            // This block needs all six time bytes, so a payload of 6 to 11 bytes stops after the
            // Vs line.
            if (m_data.m_byData.Length >= 12)
            {
                strRes += "Desired Starting Time:\\tab ";
                // Bytes 6 to 11 form a 48-bit big-endian count. With a top shift of 40 it fits in
                // a long without overflow.
                date = (Convert.ToInt64(m_data.m_byData[6]) << 40) +
                    (Convert.ToInt64(m_data.m_byData[7]) << 32) +
                    (Convert.ToInt64(m_data.m_byData[8]) << 24) +
                    (Convert.ToInt64(m_data.m_byData[9]) << 16) +
                    (Convert.ToInt64(m_data.m_byData[10]) << 8) +
                    Convert.ToInt64(m_data.m_byData[11]);
                // Integer division by 32 gives whole milliseconds, dropping the remainder, and
                // these are added to midnight on 1 January 1972. Example: a raw count of 32000
                // gives 1000 ms and prints 01-01-1972, 00:00:01.000. The largest 48-bit count
                // gives about 278 years, which stays within DateTime's range.
                date = (long)(date / 32);
                dt = new DateTime(1972, 1, 1);
                dt = dt.AddMilliseconds(date);
                // The date prints month first, then day and a four-digit year, with the sub-second
                // part padded to three digits.
                strRes += string.Format("{0:D2}-{1:D2}-{2:D4}, {3:D2}:{4:D2}:{5:D2}.{6:D3}", dt.Month, dt.Day, dt.Year, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 16)
            {
                strRes += "Earliest starting time, relative to desired starting time:\\par\\tab ";
                // Bytes 12 to 15 form a 32-bit big-endian count. It is built in an unsigned 64-bit
                // value, so the shifts cannot overflow.
                uivalue = (Convert.ToUInt64(m_data.m_byData[12]) << 24) +
                    (Convert.ToUInt64(m_data.m_byData[13]) << 16) +
                    (Convert.ToUInt64(m_data.m_byData[14]) << 8) +
                    Convert.ToUInt64(m_data.m_byData[15]);
                // The count is divided by 32, then split by successive remainders of 1000, 60, 60
                // and 24. The final quotient is printed as the day count.
                uivalue = (UInt64)(uivalue / 32);
                usec = uivalue % 1000;
                uivalue = (UInt64)(uivalue / 1000);
                msec = uivalue % 60;
                uivalue = (UInt64)(uivalue / 60);
                sec = uivalue % 60;
                uivalue = (UInt64)(uivalue / 60);
                hour = uivalue % 24;
                uivalue = (UInt64)(uivalue / 24);
                strRes += string.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}", uivalue, hour, sec, msec, usec);
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 20)
            {
                strRes += "Latest starting time, relative to desired starting time:\\par\\tab ";
                // Bytes 16 to 19 go through the same division steps as the earliest time, reusing
                // the same temporaries.
                ui = (Convert.ToUInt64(m_data.m_byData[16]) << 24) +
                    (Convert.ToUInt64(m_data.m_byData[17]) << 16) +
                    (Convert.ToUInt64(m_data.m_byData[18]) << 8) +
                    Convert.ToUInt64(m_data.m_byData[19]);
                ui = (UInt64)(ui / 32);
                usec = ui % 1000;
                ui = (UInt64)(ui / 1000);
                msec = ui % 60;
                ui = (UInt64)(ui / 60);
                sec = ui % 60;
                ui = (UInt64)(ui / 60);
                hour = ui % 24;
                ui = (UInt64)(ui / 24);
                strRes += string.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}", ui, hour, sec, msec, usec);
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 24)
            {
                strRes += "Period of cyclic sequence:\\tab ";
                // Bytes 20 to 23 are decoded with the same 32-bit read and division chain.
                uivalue = (Convert.ToUInt64(m_data.m_byData[20]) << 24) +
                    (Convert.ToUInt64(m_data.m_byData[21]) << 16) +
                    (Convert.ToUInt64(m_data.m_byData[22]) << 8) +
                    Convert.ToUInt64(m_data.m_byData[23]);
                uivalue = (UInt64)(uivalue / 32);
                usec = uivalue % 1000;
                uivalue = (UInt64)(uivalue / 1000);
                msec = uivalue % 60;
                uivalue = (UInt64)(uivalue / 60);
                sec = uivalue % 60;
                uivalue = (UInt64)(uivalue / 60);
                hour = uivalue % 24;
                uivalue = (UInt64)(uivalue / 24);
                strRes += string.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}", uivalue, hour, sec, msec, usec);
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 28)
            {
                strRes += "Maximum permissible jitter:\\tab ";
                // Bytes 24 to 27 are decoded with the same 32-bit read and division chain.
                ui = (Convert.ToUInt64(m_data.m_byData[24]) << 24) +
                    (Convert.ToUInt64(m_data.m_byData[25]) << 16) +
                    (Convert.ToUInt64(m_data.m_byData[26]) << 8) +
                    Convert.ToUInt64(m_data.m_byData[27]);
                ui = (UInt64)(ui / 32);
                usec = ui % 1000;
                ui = (UInt64)(ui / 1000);
                msec = ui % 60;
                ui = (UInt64)(ui / 60);
                sec = ui % 60;
                ui = (UInt64)(ui / 60);
                hour = ui % 24;
                ui = (UInt64)(ui / 24);
                strRes += string.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}", ui, hour, sec, msec, usec);
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 29)
            {
                strRes += "Sequence Description: ";
                // Entries start at byte 28 and run to the end of the payload. Each entry begins
                // with a type byte whose value sets the entry length, and index advances by that
                // length.
                index = 28;
                // Index always grows by 5, 7 or 2, so the loop ends once it passes the payload
                // length.
                while (m_data.m_byData.Length > index)
                {
                    isDcd = false;
                    isEsd = false;
                    // Types 0x01 to 0x04 mark 5-byte entries with a 16-bit address. Types 0x09 to
                    // 0x0C mark 7-byte entries with a 32-bit address. Any other value is a 2-byte
                    // entry holding a one-byte node address.
                    switch (m_data.m_byData[index])
                    {
                        case 0x01: strRes += "\\tab Type: CD-request, urgent (high) priority"; isDcd = true;  break;
                        case 0x02: strRes += "\\tab Type: CD-request, normal (medium) priority"; isDcd = true;  break;
                        case 0x03: strRes += "\\tab Type: CD-request, time available"; isDcd = true;  break;
                        case 0x04: strRes += "\\tab Type: ES-request"; isDcd = true;  break;
                        case 0x09: strRes += "\\tab Type: CD-request, urgent (high) priority"; isEsd = true;  break;
                        case 0x0A: strRes += "\\tab Type: CD-request, normal (medium) priority"; isEsd = true;  break;
                        case 0x0B: strRes += "\\tab Type: CD-request, time available"; isEsd = true;  break;
                        case 0x0C: strRes += "\\tab Type: ES-request"; isEsd = true;  break;
                        default: strRes += "\\tab Type: Wakeup request";  break;
                    }
                    strRes += "\\par ";
                    if (isDcd)
                    {
                        // A field prints only if the payload holds its last byte, but index still
                        // advances by the full entry length, so a cut-off last entry ends the
                        // loop. Example: with 33 bytes and type 0x01 at byte 28, bytes 29-30 give
                        // the address, bytes 31-32 the duration, and index becomes 33.
                        if (m_data.m_byData.Length > index + 2)
                        {
                            strRes += "\\tab Short DL-Address: ";
                            i = 256 * m_data.m_byData[index + 1] + m_data.m_byData[index + 2];
                            strRes += i.ToString();
                            strRes += "\\par ";
                        }
                        if (m_data.m_byData.Length > index + 4)
                        {
                            strRes += "\\tab Duration: ";
                            i = 256 * m_data.m_byData[index + 3] + m_data.m_byData[index + 4];
                            strRes += i.ToString();
                            strRes += "\\par ";
                        }
                        index += 5;
                    }
                    else if (isEsd)
                    {
                        if (m_data.m_byData.Length > index + 4)
                        {
                            strRes += "\\tab Long DL-Address: ";
                            // The four big-endian bytes are combined in a long, so addresses up to
                            // 0xFFFFFFFF print as positive numbers.
                            llDLAddress = (Convert.ToInt64(m_data.m_byData[index + 1]) << 24) +
                                (Convert.ToInt64(m_data.m_byData[index + 2]) << 16) +
                                (Convert.ToInt64(m_data.m_byData[index + 3]) << 8) +
                                Convert.ToInt64(m_data.m_byData[index + 4]);
                            strRes += llDLAddress.ToString();
                            strRes += "\\par ";
                        }
                        if (m_data.m_byData.Length > index + 6)
                        {
                            strRes += "\\tab Duration: ";
                            i = 256 * m_data.m_byData[index + 5] + m_data.m_byData[index + 6];
                            strRes += i.ToString();
                            strRes += "\\par ";
                        }
                        index += 7;
                    }
                    else
                    {
                        // This path reads only the byte after the type byte.
                        if (m_data.m_byData.Length > index + 1)
                        {
                            strRes += "\\tab Node DL-Address: ";
                            strRes += m_data.m_byData[index + 1].ToString();
                            strRes += "\\par ";
                        }
                        index += 2;
                    }
                    // This extra \par leaves a blank line after each entry.
                    strRes += "\\par ";
                }
            }

            strRes += "}";
            return strRes;
        }

        /// <summary>
        /// Decodes the identifier at bytes 1-2, a status byte at 3, Vs at 4-5, and the scheduled
        /// start time at 6-11. The start time uses the same 48-bit, divide-by-32, 1972-based
        /// conversion as the schedule request.
        /// </summary>
        private string DecodeSchedulingCompleted()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Scheduling Completed\\par}\\line ";

            if (m_data.m_byData.Length >= 3)
            {
                strRes += "Schedule Identifier:\\tab ";
                i = 256 * m_data.m_byData[1] + m_data.m_byData[2];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 4)
            {
                strRes += "Status or Reason:\\tab ";
                // Known status codes print as text. Any other byte prints as two hex digits, so
                // 0x81 shows as "0x81".
                switch (m_data.m_byData[3])
                {
                    case 0x00: strRes += "Success"; break;
                    case 0x02: strRes += "Service unavailable temporary"; break;
                    case 0x03: strRes += "Resource unvailable temporary"; break;
                    case 0x04: strRes += "Time base mismatch temporary"; break;
                    case 0x82: strRes += "Service unvailable permanent"; break;
                    case 0x83: strRes += "Resource unvailable permanent"; break;
                    default: strRes += string.Format("0x{0:X2}", m_data.m_byData[3]); break;
                }
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 6)
            {
                strRes += "Value for Vs (TSL):\\tab ";
                i = 256 * m_data.m_byData[4] + m_data.m_byData[5];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 12)
            {
                strRes += "Scheduled Starting Time:\\tab ";
                long date = (Convert.ToInt64(m_data.m_byData[6]) << 40) +
                    (Convert.ToInt64(m_data.m_byData[7]) << 32) +
                    (Convert.ToInt64(m_data.m_byData[8]) << 24) +
                    (Convert.ToInt64(m_data.m_byData[9]) << 16) +
                    (Convert.ToInt64(m_data.m_byData[10]) << 8) +
                    Convert.ToInt64(m_data.m_byData[11]);
                // The remainder after dividing by 32 is dropped, so the printed time is rounded
                // down to the whole millisecond.
                date = (long)(date/32);
                DateTime dt = new DateTime(1972, 1, 1);
                dt = dt.AddMilliseconds(date);
                strRes += string.Format("{0:D2}-{1:D2}-{2:D4}, {3:D2}:{4:D2}:{5:D2}.{6:D3}", dt.Month, dt.Day, dt.Year, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }

        /// <summary>
        /// Only the 16-bit identifier at bytes 1-2 is decoded. A payload of one or two bytes prints
        /// the title alone.
        /// </summary>
        private string DecodeCancelSchedule()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Cancel Schedule\\par}\\line ";

            if (m_data.m_byData.Length >= 3)
            {
                strRes += "Schedule Identifier:\\tab ";
                i = 256 * m_data.m_byData[1] + m_data.m_byData[2];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }

        /// <summary>
        /// Decodes the identifier at bytes 1-2 and the status byte at 3, using the same status
        /// table as the scheduling-completed decoder.
        /// </summary>
        private string DecodeScheduleCancelled()
        {
            if ((m_data.m_byData == null) || (m_data.m_byData.Length < 1)) return "";

            string strRes = "";

            int i;

            strRes += "{\\rtf1";
            strRes += "\\tx3000 ";
            strRes += "{\\b \\ul Cancel Schedule\\par}\\line ";

            if (m_data.m_byData.Length >= 3)
            {
                strRes += "Schedule Identifier:\\tab ";
                i = 256 * m_data.m_byData[1] + m_data.m_byData[2];
                strRes += i.ToString();
                strRes += "\\par ";
            }

            if (m_data.m_byData.Length >= 4)
            {
                strRes += "Status or Reason:\\tab ";
                // Codes 0x00, 0x02 to 0x04, 0x82 and 0x83 have names. Code 0x01 and all others
                // fall to the hex default.
                switch (m_data.m_byData[3])
                {
                    case 0x00: strRes += "Success"; break;
                    case 0x02: strRes += "Service unavailable temporary"; break;
                    case 0x03: strRes += "Resource unvailable temporary"; break;
                    case 0x04: strRes += "Time base mismatch temporary"; break;
                    case 0x82: strRes += "Service unvailable permanent"; break;
                    case 0x83: strRes += "Resource unvailable permanent"; break;
                    default: strRes += string.Format("0x{0:X2}", m_data.m_byData[3]); break;
                }
                strRes += "\\par ";
            }

            strRes += "}";
            return strRes;
        }
        #endregion
    }
}
