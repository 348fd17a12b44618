/*
 * Turns FMS and system-management messages already parsed into m_data.m_sDataFMS into RTF text,
 * one private method per message kind. Each method builds a string that opens with "{\rtf1", sets
 * one tab stop and a bold underlined heading, appends "label:\tab value\par" lines and closes with
 * "}". Most methods first check the structure flag, the decode error and the part list. They then
 * walk the tagged parts in m_lstDataParts, letting each part's m_byTag pick a label and how its
 * bytes are read. The two acknowledge decoders and the who-has-tag decoder read the raw m_byData
 * bytes instead. The methods only read m_data and share no other state, so they can be called in
 * any order.
 */
using System;
using System.Xml.Serialization;


namespace velvaRix
{
    public partial class ParamDecoder_FF
    {
        /// <summary>
        /// Builds the initiate-request text by walking every parsed part; parts with tags 0 to 8
        /// each add one labelled line, or several for the feature field, and any other tag adds
        /// nothing. It returns an empty string when there are no raw bytes. It returns the heading
        /// plus a single message when structure information is missing, the data failed to decode
        /// or there is no part list.
        /// </summary>
        private string DecodeFmsInitiateRequest()
        {
            // Null raw bytes yield an empty string without even the RTF wrapper, so the caller
            // gets no document at all rather than a heading.
            if (m_data.m_sDataFMS.m_byData == null) return "";

            string strDecoded = "";
            // The "{" here opens the RTF group that the final "}" closes. Each early return below
            // appends its own "}" so the text stays balanced.
            strDecoded += "{\\rtf1";
            // A tab stop at 2000 twips lines up every value that follows a "\tab" in one column.
            strDecoded += "\\tx2000 ";

            // The heading sits in its own group so bold and underline end at its closing brace.
            // The \line after it leaves a gap before the field lines.
            strDecoded += "{\\b \\ul Initiate Request\\par}\\line ";

            // The guards run in this order, so a message lacking structure information reports
            // that even when a decode error is also set.
            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            // Only this one decode error value stops the listing; any other value in
            // m_eDecodeError falls through and the parts are still shown.
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            // A null list is reported. An empty, non-null list passes and produces only the
            // heading.
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            // The tags are tested with separate ifs, but a part has one tag, so at most one branch
            // runs per part. Lines come out in list order, not tag order.
            foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts)
            {
                if (structData.m_byTag == 0)
                {
                    strDecoded += "Version OD calling:\\tab ";
                    UInt32 iVersion = 0;
                    // The bytes are read big-endian by walking from the last index to the first.
                    // Each byte is shifted left by 8 times its distance from the end of the array.
                    for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                    {
                        // Only indices 0 and 1 are added, yet the shift counts from the full
                        // length. {0x01,0x02} gives 0x0102 = 258, while {0x01,0x02,0x03} gives
                        // 0x010200 = 66048, because byte 2 is skipped but byte 1 is still shifted
                        // by 8. An empty array leaves 0.
                        if (i < 2)
                        {
                            UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                            curData <<= 8 * (structData.m_byData.Length - 1 - i);
                            iVersion += curData;
                        }
                    }
                    strDecoded += iVersion.ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 1)
                {
                    strDecoded += "Profile Number calling:\\tab ";
                    // Bytes print as two-digit hex from last to first, each followed by a space,
                    // so {0x12,0x34} shows "34 12 ".
                    for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                    {
                        strDecoded += string.Format("{0:X2} ", structData.m_byData[i]);
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 2)
                {
                    strDecoded += "Access Protection supported calling:\\tab ";
                    // Byte 0 is read with no length check, so an empty array throws
                    // IndexOutOfRangeException. Any nonzero value counts as "yes".
                    if (structData.m_byData[0] != 0) strDecoded += "yes";
                    else strDecoded += "no";
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 3)
                {
                    // Byte 1 feeds the password line and byte 0 feeds the access-groups line, and
                    // the password line is written first. With one byte only the access-groups
                    // line appears; an empty array writes neither.
                    if (structData.m_byData.Length >= 2)
                    {
                        strDecoded += "Password calling:\\tab ";
                        // Bits print least significant first, with a space after the fourth, so
                        // 0x05 shows "1010 0000".
                        for (int i = 0; i < 8; i++)
                        {
                            if ((structData.m_byData[1] & (0x01 << i)) != 0) strDecoded += "1";
                            else strDecoded += "0";
                            if (i == 3) strDecoded += " ";
                        }
                        strDecoded += "\\par ";
                    }
                    if (structData.m_byData.Length >= 1)
                    {
                        strDecoded += "Access Groups calling:\\tab ";
                        for (int i = 0; i < 8; i++)
                        {
                            if ((structData.m_byData[0] & (0x01 << i)) != 0) strDecoded += "1";
                            else strDecoded += "0";
                            if (i == 3) strDecoded += " ";
                        }
                        strDecoded += "\\par ";
                    }
                }
                if (structData.m_byTag == 4)
                {
                    strDecoded += "Max FMS PDU sending calling:\\tab ";
                    // Only the first byte is shown, in decimal; further bytes are ignored and an
                    // empty array throws.
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 5)
                {
                    strDecoded += "Max FMS PDU receiving calling:\\tab ";
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 6)
                {
                    strDecoded += "FMS Features supported calling:";
                    // Each byte, from last to first, gets its own tabbed line of eight bits, least
                    // significant first, and the label shares the first of these lines. For
                    // {0x01,0x80} the lines are "0000 0001" (from 0x80) and then "1000 0000" (from
                    // 0x01).
                    for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                    {
                        strDecoded += "\\tab ";
                        for (int j = 0; j < 8; j++)
                        {
                            if ((structData.m_byData[i] & (0x01 << j)) != 0) strDecoded += "1";
                            else strDecoded += "0";
                            if (j == 3) strDecoded += " ";
                        }
                        strDecoded += "\\par ";
                    }
                }
                if (structData.m_byTag == 7)
                {
                    // Tags 7 and 8 follow the single-byte decimal rule of tags 4 and 5.
                    strDecoded += "FMS max SCC calling:\\tab ";
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 8)
                {
                    strDecoded += "FMS max RCC calling:\\tab ";
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
            }

            // This brace closes the group opened by "{\rtf1".
            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the initiate-response text with the same guards and wrapper as the request, but
        /// with "called" labels and a shorter tag set. Tags 0 to 3 are read exactly as in the
        /// request. Tags 4 and 5 here hold the SCC and RCC counts rather than PDU sizes, there is
        /// no feature field, and tags above 5 are skipped.
        /// </summary>
        private string DecodeFmsInitiateResponse()
        {
            if (m_data.m_sDataFMS.m_byData == null) return "";

            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Initiate Response\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts)
            {
                if (structData.m_byTag == 0)
                {
                    strDecoded += "Version OD called:\\tab ";
                    UInt32 iVersion = 0;
                    // Same two-byte big-endian rule as the request's version field: only indices 0
                    // and 1 count, shifted relative to the full array length.
                    for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                    {
                        if (i < 2)
                        {
                            UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                            curData <<= 8 * (structData.m_byData.Length - 1 - i);
                            iVersion += curData;
                        }
                    }
                    strDecoded += iVersion.ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 1)
                {
                    strDecoded += "Profile Number called:\\tab ";
                    for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                    {
                        // Hex bytes print last to first, as in the request.
                        strDecoded += string.Format("{0:X2} ", structData.m_byData[i]);
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 2)
                {
                    strDecoded += "Access Protection supported called:\\tab ";
                    if (structData.m_byData[0] != 0) strDecoded += "yes";
                    else strDecoded += "no";
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 3)
                {
                    // As in the request, byte 1 is the password line and is printed before byte
                    // 0's access-groups line; each line needs its own minimum length.
                    if (structData.m_byData.Length >= 2)
                    {
                        strDecoded += "Password called:\\tab ";
                        for (int i = 0; i < 8; i++)
                        {
                            if ((structData.m_byData[1] & (0x01 << i)) != 0) strDecoded += "1";
                            else strDecoded += "0";
                            if (i == 3) strDecoded += " ";
                        }
                        strDecoded += "\\par ";
                    }
                    if (structData.m_byData.Length >= 1)
                    {
                        strDecoded += "Access Groups called:\\tab ";
                        for (int i = 0; i < 8; i++)
                        {
                            // Comparing against 0x00 is the same test as the != 0 used elsewhere.
                            if ((structData.m_byData[0] & (0x01 << i)) != 0x00) strDecoded += "1";
                            else strDecoded += "0";
                            if (i == 3) strDecoded += " ";
                        }
                        strDecoded += "\\par ";
                    }
                }
                if (structData.m_byTag == 4)
                {
                    // In this message tag 4 is the SCC count and tag 5 the RCC count. In the
                    // request the same tag numbers mean the PDU sizes, so the two decoders must
                    // keep separate tag tables.
                    strDecoded += "FMS max SCC called:\\tab ";
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 5)
                {
                    strDecoded += "FMS max RCC called:\\tab ";
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
            }

            strDecoded += "}";

            return strDecoded;
        }

        /// <summary>
        /// Builds the initiate-error text with the same guards and wrapper. Tag 0 gives a named
        /// error code, tags 1 and 2 give PDU sizes, and tag 3 gives a feature bitmap laid out like
        /// the request's tag 6. Other tags are skipped.
        /// </summary>
        private string DecodeFmsInitiateError()
        {
            if (m_data.m_sDataFMS.m_byData == null) return "";

            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Initiate Error\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts)
            {
                if (structData.m_byTag == 0)
                {
                    strDecoded += "Error Code:\\tab ";
                    // Only the first byte picks the text, and an empty array throws. Codes 0 to 6
                    // have names; any other value prints as "code N", so 9 shows "code 9".
                    switch (structData.m_byData[0])
                    {
                        case 0:
                            strDecoded += "other";
                            break;
                        case 1:
                            strDecoded += "max FMS PDU size insufficient";
                            break;
                        case 2:
                            strDecoded += "feature not supported";
                            break;
                        case 3:
                            strDecoded += "version OD incompatible";
                            break;
                        case 4:
                            strDecoded += "user initiate denied";
                            break;
                        case 5:
                            strDecoded += "password error";
                            break;
                        case 6:
                            strDecoded += "profile number incompatible";
                            break;
                        default:
                            strDecoded += string.Format("code {0}", structData.m_byData[0]);
                            break;
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 1)
                {
                    strDecoded += "Max FMS PDU sending called:\\tab ";
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 2)
                {
                    strDecoded += "Max FMS PDU receiving called:\\tab ";
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 3)
                {
                    strDecoded += "FMS Features supported called:";
                    // Bytes run from last to first, each on its own tabbed line of bits printed
                    // least significant first with a space after the fourth.
                    for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                    {
                        strDecoded += "\\tab ";
                        for (int j = 0; j < 8; j++)
                        {
                            if ((structData.m_byData[i] & (0x01 << j)) != 0) strDecoded += "1";
                            else strDecoded += "0";
                            if (j == 3) strDecoded += " ";
                        }
                        strDecoded += "\\par ";
                    }
                }
            }

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the clock-message text. Unlike the initiate decoders, it has no null check on the
        /// raw bytes. It needs at least two parts and reads them by position: part 0 is shown as
        /// application time only if its tag is 0, and part 1 as LS time only if its tag is 1. Any
        /// later parts are ignored.
        /// </summary>
        private string DecodeFmsClockMessage()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Clock Message\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            // Fewer than two parts are reported as an error instead of indexed, because both time
            // fields below index the list directly at positions 0 and 1.
            if (m_data.m_sDataFMS.m_lstDataParts.Count < 2)
            {
                strDecoded += "Invalid number of structures!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            if (m_data.m_sDataFMS.m_lstDataParts[0].m_byTag == 0)
            {
                strDecoded += "Application Time:\\tab ";
                UInt64 iAppTime = 0;
                // Up to eight bytes are assembled big-endian into a UInt64, using the same
                // full-length shift rule as the shorter fields. An eight-byte array shifts byte i
                // by 8*(7-i).
                for (int i = m_data.m_sDataFMS.m_lstDataParts[0].m_byData.Length - 1; i >= 0; i--)
                {
                    if (i < 8)
                    {
                        UInt64 curData = Convert.ToUInt64(m_data.m_sDataFMS.m_lstDataParts[0].m_byData[i]);
                        curData <<= 8 * (m_data.m_sDataFMS.m_lstDataParts[0].m_byData.Length - 1 - i);
                        iAppTime += curData;
                    }
                }
                // Integer division by 32 turns units of 1/32 ms into whole milliseconds and drops
                // the remainder. A raw 32031 becomes 1000 ms and prints as 01-01-1972,
                // 00:00:01.000.
                iAppTime = Convert.ToUInt64(iAppTime / 32);
                //1/32 ms resolution since 1. January of 1972
                DateTime date = new DateTime(1972, 01, 01);
                // AddMilliseconds throws ArgumentOutOfRangeException if the result passes
                // DateTime.MaxValue. A raw count large enough to reach past year 9999 therefore
                // throws rather than printing.
                date = date.AddMilliseconds(iAppTime);
                // Prints month-day-year, then a 24-hour time with milliseconds. The DateTime has
                // Unspecified kind, so no time-zone shift is applied.
                strDecoded += string.Format("{0:D2}-{1:D2}-{2:D4}, {3:D2}:{4:D2}:{5:D2}.{6:D3}", date.Month, date.Day, date.Year, date.Hour, date.Minute, date.Second, date.Millisecond);
                strDecoded += "\\par ";
            }
            if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 1)
            {
                // LS time is built and scaled the same way as application time, with the same 1972
                // epoch and 1/32 ms units.
                strDecoded += "LS Time:\\tab ";
                UInt64 iLSTime = 0;
                for (int i = m_data.m_sDataFMS.m_lstDataParts[1].m_byData.Length - 1; i >= 0; i--)
                {
                    if (i < 8)
                    {
                        UInt64 curData = Convert.ToUInt64(m_data.m_sDataFMS.m_lstDataParts[1].m_byData[i]);
                        curData <<= 8 * (m_data.m_sDataFMS.m_lstDataParts[1].m_byData.Length - 1 - i);
                        iLSTime += curData;
                    }
                }
                iLSTime = Convert.ToUInt64(iLSTime / 32);
                DateTime date = new DateTime(1972, 01, 01);
                date = date.AddMilliseconds(iLSTime);
                strDecoded += string.Format("{0:D2}-{1:D2}-{2:D4}, {3:D2}:{4:D2}:{5:D2}.{6:D3}", date.Month, date.Day, date.Year, date.Hour, date.Minute, date.Second, date.Millisecond);
                strDecoded += "\\par ";
            }

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the tag-query text. The tag of part 0 picks the query form. Form 0 carries a
        /// physical device tag in part 0's own bytes. Form 1 lists PD and VFD tags from part 0's
        /// sub-parts. Form 2 lists an FB tag and a parameter ID from those sub-parts. Any other
        /// form value adds nothing below the heading.
        /// </summary>
        private string DecodeFmsTagQuery()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Tag Query\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            };
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            // An empty list is reported here, because the checks below index part 0 directly.
            if (m_data.m_sDataFMS.m_lstDataParts.Count < 1)
            {
                strDecoded += "Invalid number of structures!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            // The sub-part list must be non-null even for form 0, which never reads it. A form-0
            // query without sub-parts is therefore reported as invalid information.
            if (m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts == null)
            {
                strDecoded += "Invalid information!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            switch (m_data.m_sDataFMS.m_lstDataParts[0].m_byTag)
            {
                case 0:
                    //PD-Tag
                    strDecoded += "Physical Device Tag:\\tab ";
                    // Each byte becomes the char with the same code, 0 to 255, and is copied
                    // as-is, with no trimming of spaces or other filler bytes.
                    for (int i = 0; i < m_data.m_sDataFMS.m_lstDataParts[0].m_byData.Length; i++)
                    {
                        char ch = (char)m_data.m_sDataFMS.m_lstDataParts[0].m_byData[i];
                        strDecoded += ch.ToString();
                    }
                    strDecoded += "\\par ";
                    break;
                case 1:
                    // Form 1 walks the sub-parts in order: tag 0 gives the PD tag, tag 1 gives the
                    // VFD tag, and any other tag is skipped.
                    foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts)
                    {
                        if (structData.m_byTag == 0)
                        {
                            //PD-Tag
                            strDecoded += "Physical Device Tag:\\tab ";
                            for (int i = 0; i < structData.m_byData.Length; i++)
                            {
                                char ch = (char)structData.m_byData[i];
                                strDecoded += ch.ToString();
                            }
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 1)
                        {
                            //VFD Reference in Resource Block
                            strDecoded += "VFD Tag:\\tab ";
                            for (int i = 0; i < structData.m_byData.Length; i++)
                            {
                                char ch = (char)structData.m_byData[i];
                                strDecoded += ch.ToString();
                            }
                            strDecoded += "\\par ";
                        }
                    }
                    break;
                case 2:
                    // Form 2 uses the same walk, but here tag 0 is an FB tag and tag 1 a numeric
                    // parameter ID.
                    foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts)
                    {
                        if (structData.m_byTag == 0)
                        {
                            //FB reference in DD file
                            strDecoded += "FB Tag:\\tab ";
                            for (int i = 0; i < structData.m_byData.Length; i++)
                            {
                                char ch = (char)structData.m_byData[i];
                                strDecoded += ch.ToString();
                            }
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 1)
                        {
                            //Parameter ID
                            strDecoded += "Parameter ID:\\tab ";
                            UInt32 iVersion = 0;
                            // Up to four bytes are assembled big-endian into a UInt32, so
                            // {0x00,0x00,0x01,0x2C} gives 300. Bytes from index 4 onward are
                            // skipped but still widen the shift of the earlier ones.
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 4)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                    }
                    break;
            }

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the tag-reply text with the same guards as the tag query. The tag of part 0 picks
        /// the reply form, and every form walks part 0's sub-parts. Form 0 gives a resource node
        /// and a device ID. Forms 1 and 2 add the VFD reference, the more-VCRL flag, the OD version
        /// and a list of VCR numbers; form 2 also adds an index. Other form values add nothing.
        /// </summary>
        private string DecodeFmsTagReply()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Tag Reply\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            };
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts.Count < 1)
            {
                strDecoded += "Invalid number of structures!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts == null)
            {
                strDecoded += "Invalid information!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            switch (m_data.m_sDataFMS.m_lstDataParts[0].m_byTag)
            {
                case 0:
                    foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts)
                    {
                        // In this form the two tags are tested with if/else-if. Because a part has
                        // a single tag, the result matches the separate ifs used elsewhere.
                        if (structData.m_byTag == 0)
                        {
                            //address resource node
                            strDecoded += "Resource Node:\\tab ";
                            UInt32 iVersion = 0;
                            // The resource node address is up to four bytes read big-endian, with
                            // the same full-length shift rule as the other numeric fields.
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 4)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        else if (structData.m_byTag == 1)
                        {
                            strDecoded += "Device ID:\\tab ";
                            // The device ID is printed byte by byte as chars, with no length
                            // limit.
                            for (int i = 0; i < structData.m_byData.Length; i++)
                            {
                                char ch = (char)structData.m_byData[i];
                                strDecoded += ch.ToString();
                            }
                            strDecoded += "\\par ";
                        }
                    }
                    break;
                case 1:
                    foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts)
                    {
                        if (structData.m_byTag == 0)
                        {
                            //address resource node
                            strDecoded += "Resource Node:\\tab ";
                            UInt32 iVersion = 0;
                            // The resource node is read as up to four big-endian bytes, exactly as
                            // in form 0.
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 4)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 1)
                        {
                            //VFD Reference in Resource Block
                            strDecoded += "VFD Reference:\\tab ";
                            UInt32 iVersion = 0;
                            // The VFD reference is read as up to four big-endian bytes, like the
                            // resource node.
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 4)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 2)
                        {
                            //More VCRL
                            strDecoded += "More VCRL:\\tab ";
                            // The first byte is the flag: nonzero means "yes". An empty array
                            // throws.
                            if (structData.m_byData[0] != 0) strDecoded += "yes";
                            else strDecoded += "no";
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 3)
                        {
                            //OD Version
                            strDecoded += "OD Version:\\tab ";
                            UInt32 iVersion = 0;
                            // The OD version is two bytes big-endian, so {0x00,0x05} shows 5.
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 2)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 4)
                        {
                            //Link pointers of functions
                            strDecoded += "List of VCR:";
                            // This loop walks the nested sub-parts of this part, and foreach
                            // throws NullReferenceException if that list is null. Each entry with
                            // tag 0 adds a tabbed line holding a two-byte big-endian number, and
                            // the first of these shares a line with the label. Entries with other
                            // tags are skipped.
                            foreach (jalreLin.FmsDataStructure vcrData in structData.m_lstSubParts)
                            {
                                if (vcrData.m_byTag == 0)
                                {
                                    strDecoded += "\\tab ";
                                    UInt32 iVersion = 0;
                                    for (int i = vcrData.m_byData.Length - 1; i >= 0; i--)
                                    {
                                        if (i < 2)
                                        {
                                            UInt32 curData = Convert.ToUInt32(vcrData.m_byData[i]);
                                            curData <<= 8 * (vcrData.m_byData.Length - 1 - i);
                                            iVersion += curData;
                                        }
                                    }
                                    strDecoded += iVersion.ToString();
                                    strDecoded += "\\par ";
                                }
                            }
                        }
                    }
                    break;
                // Form 2 inserts an Index at tag 2, which moves More VCRL, OD Version and the VCR
                // list to tags 3, 4 and 5. A change to one form's numbering must not be copied
                // blindly into the other.
                case 2:
                    foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts)
                    {
                        if (structData.m_byTag == 0)
                        {
                            //address resource node
                            strDecoded += "Resource Node:\\tab ";
                            UInt32 iVersion = 0;
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 4)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 1)
                        {
                            //VFD Reference in Resource Block
                            strDecoded += "VFD Reference:\\tab ";
                            UInt32 iVersion = 0;
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 4)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 2)
                        {
                            //Index of function in VFD
                            strDecoded += "Index:\\tab ";
                            UInt32 iVersion = 0;
                            // The index is two bytes big-endian: {0x01,0x00} gives 256, and a
                            // three-byte {0x01,0x00,0x07} gives 65536, since byte 2 is skipped but
                            // the shifts still count it.
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 2)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 3)
                        {
                            //More VCRL
                            strDecoded += "More VCRL:\\tab ";
                            if (structData.m_byData[0] != 0) strDecoded += "yes";
                            else strDecoded += "no";
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 4)
                        {
                            //OD Version
                            strDecoded += "OD Version:\\tab ";
                            UInt32 iVersion = 0;
                            for (int i = structData.m_byData.Length - 1; i >= 0; i--)
                            {
                                if (i < 2)
                                {
                                    UInt32 curData = Convert.ToUInt32(structData.m_byData[i]);
                                    curData <<= 8 * (structData.m_byData.Length - 1 - i);
                                    iVersion += curData;
                                }
                            }
                            strDecoded += iVersion.ToString();
                            strDecoded += "\\par ";
                        }
                        if (structData.m_byTag == 5)
                        {
                            //Link pointers of functions
                            strDecoded += "List of VCR:";
                            // The nested VCR entries are read exactly as in form 1. A null
                            // sub-part list throws here as well.
                            foreach (jalreLin.FmsDataStructure vcrData in structData.m_lstSubParts)
                            {
                                if (vcrData.m_byTag == 0)
                                {
                                    strDecoded += "\\tab ";
                                    UInt32 iVersion = 0;
                                    for (int i = vcrData.m_byData.Length - 1; i >= 0; i--)
                                    {
                                        if (i < 2)
                                        {
                                            UInt32 curData = Convert.ToUInt32(vcrData.m_byData[i]);
                                            curData <<= 8 * (vcrData.m_byData.Length - 1 - i);
                                            iVersion += curData;
                                        }
                                    }
                                    strDecoded += iVersion.ToString();
                                    strDecoded += "\\par ";
                                }
                            }
                        }
                    }
                    break;
            }

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the ident text with the usual guards. It also requires at least two parts,
        /// although the loop then matches parts by tag rather than position. A message with only
        /// one part is reported as having an invalid number of structures, even if that part is a
        /// valid PD tag.
        /// </summary>
        private string DecodeFmsIdent()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Ident\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts.Count < 2)
            {
                strDecoded += "Invalid number of structures!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            // Tag 0 prints as the PD tag and tag 1 as the device ID, both as byte-to-char text.
            // Any other tag is skipped, and a repeated tag prints twice.
            foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts)
            {
                if (structData.m_byTag == 0)
                {
                    strDecoded += "PD Tag:\\tab ";
                    for (int i = 0; i < structData.m_byData.Length; i++)
                    {
                        char ch = (char)structData.m_byData[i];
                        strDecoded += ch.ToString();
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 1)
                {
                    strDecoded += "Device ID:\\tab ";
                    for (int i = 0; i < structData.m_byData.Length; i++)
                    {
                        char ch = (char)structData.m_byData[i];
                        strDecoded += ch.ToString();
                    }
                    strDecoded += "\\par ";
                }
            }

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the Set PD Tag text with the structure, decode-error and list guards, but without
        /// the null raw-byte check of the initiate decoders. Tags 0 and 1 are printed as text and
        /// tag 2 as the clear flag.
        /// </summary>
        private string DecodeFmsSetPdTag()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Set PD Tag\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts)
            {
                if (structData.m_byTag == 0)
                {
                    strDecoded += "PD Tag:\\tab ";
                    for (int i = 0; i < structData.m_byData.Length; i++)
                    {
                        char ch = (char)structData.m_byData[i];
                        strDecoded += ch.ToString();
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 1)
                {
                    strDecoded += "Device ID:\\tab ";
                    for (int i = 0; i < structData.m_byData.Length; i++)
                    {
                        char ch = (char)structData.m_byData[i];
                        strDecoded += ch.ToString();
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 2)
                {
                    strDecoded += "Clear:\\tab ";
                    // Zero prints "no" and any other value prints "yes", the reverse test of the
                    // other flags but the same meaning. An empty array throws.
                    if (structData.m_byData[0] == 0) strDecoded += "no";
                    else strDecoded += "yes";
                    strDecoded += "\\par ";
                }
            }

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the acknowledge text from the raw bytes, not the parsed parts. The structure flag
        /// and decode error are never consulted, and only the first byte is read, as a response
        /// code. Null raw bytes throw NullReferenceException at the Length test.
        /// </summary>
        private string DecodeFmsSetPdTagAck()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Set PD Tag Acknowledge\\par}\\line ";

            // An empty array is reported instead of indexed, because the switch below reads byte
            // 0.
            if (m_data.m_sDataFMS.m_byData.Length == 0)
            {
                strDecoded += "Missing data information!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            strDecoded += "Response Code:\\tab ";
            // Codes 0 to 3 have names; any other value prints as "code N", so 7 shows "code 7".
            switch (m_data.m_sDataFMS.m_byData[0])
            {
                case 0:
                    strDecoded += "accept";
                    break;
                case 1:
                    strDecoded += "invalid state";
                    break;
                case 2:
                    strDecoded += "PD tag does not match";
                    break;
                case 3:
                    strDecoded += "device ID does not match";
                    break;
                default:
                    strDecoded += string.Format("code {0}", m_data.m_sDataFMS.m_byData[0]);
                    break;
            }
            strDecoded += "\\par ";

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the who-has-tag text from the whole raw byte array, printed as the PD tag with no
        /// guards at all. An empty array gives the label with no value, and null raw bytes throw.
        /// </summary>
        private string DecodeFmsWhoHasTag()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Who Has Tag\\par}\\line ";

            strDecoded += "PD Tag:\\tab ";
            for (int i = 0; i < m_data.m_sDataFMS.m_byData.Length; i++)
            {
                char ch = (char)m_data.m_sDataFMS.m_byData[i];
                strDecoded += ch.ToString();
            }
            strDecoded += "\\par ";

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the Set Address text with the same guards as Set PD Tag. Tags 0 and 1 are printed
        /// as text and tag 2 as the node designator number; any other tag is skipped.
        /// </summary>
        private string DecodeFmsSetAddr()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Set Address\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts)
            {
                if (structData.m_byTag == 0)
                {
                    strDecoded += "PD Tag:\\tab ";
                    for (int i = 0; i < structData.m_byData.Length; i++)
                    {
                        char ch = (char)structData.m_byData[i];
                        strDecoded += ch.ToString();
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 1)
                {
                    strDecoded += "Device ID:\\tab ";
                    for (int i = 0; i < structData.m_byData.Length; i++)
                    {
                        char ch = (char)structData.m_byData[i];
                        strDecoded += ch.ToString();
                    }
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 2)
                {
                    strDecoded += "Node Designator:\\tab ";
                    // The node designator is the first byte in decimal, so 0x14 shows 20. An empty
                    // array throws.
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
            }

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the Set Address acknowledge text. It uses the same raw-byte handling and the same
        /// four-entry code table as the Set PD Tag acknowledge, and only the heading differs.
        /// </summary>
        private string DecodeFmsSetAddrAck()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Set Address Acknowledge\\par}\\line ";

            // Only an empty array is caught here; null raw bytes would throw at this Length read.
            if (m_data.m_sDataFMS.m_byData.Length == 0)
            {
                strDecoded += "Missing data information!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            strDecoded += "Response Code:\\tab ";
            // Response codes 0 to 3 map to the same names as the Set PD Tag acknowledge, and other
            // values print numerically.
            switch (m_data.m_sDataFMS.m_byData[0])
            {
                case 0:
                    strDecoded += "accept";
                    break;
                case 1:
                    strDecoded += "invalid state";
                    break;
                case 2:
                    strDecoded += "PD tag does not match";
                    break;
                case 3:
                    strDecoded += "device ID does not match";
                    break;
                default:
                    strDecoded += string.Format("code {0}", m_data.m_sDataFMS.m_byData[0]);
                    break;
            }
            strDecoded += "\\par ";

            strDecoded += "}";
            return strDecoded;
        }

        /// <summary>
        /// Builds the Enable SM OP text with the usual guards. Only parts tagged 1 and 2 produce
        /// lines, so a part tagged 0 or any other value is skipped without output.
        /// </summary>
        private string DecodeFmsEnableSmOp()
        {
            string strDecoded = "";
            strDecoded += "{\\rtf1";
            strDecoded += "\\tx2000 ";

            strDecoded += "{\\b \\ul Enable SM OP\\par}\\line ";

            if (!m_data.m_sDataFMS.m_bIsStructure)
            {
                strDecoded += "Missing structure information!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
            {
                strDecoded += "Error when decoding data!\\par";
                strDecoded += "}";
                return strDecoded;
            }
            if (m_data.m_sDataFMS.m_lstDataParts == null)
            {
                strDecoded += "No data!\\par";
                strDecoded += "}";
                return strDecoded;
            }

            foreach (jalreLin.FmsDataStructure structData in m_data.m_sDataFMS.m_lstDataParts)
            {
                if (structData.m_byTag == 1)
                {
                    strDecoded += "Clock Sync Interval:\\tab ";
                    // The clock sync interval is the first byte in decimal; further bytes are
                    // ignored and an empty array throws.
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
                if (structData.m_byTag == 2)
                {
                    strDecoded += "Prim Ap Time Publisher Address:\\tab ";
                    // The publisher address is likewise a single first byte, printed in decimal.
                    strDecoded += structData.m_byData[0].ToString();
                    strDecoded += "\\par ";
                }
            }

            strDecoded += "}";
            return strDecoded;
        }

    }
}
