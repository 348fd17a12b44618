/*
 * Turns an already parsed FMS service message into a small RTF document for display. Each Decode
 * method reads the shared m_data.m_sDataFMS and branches on its class: request, response or error.
 * For requests and most responses it first checks the structure flags, then walks the tagged data
 * parts and builds the RTF text by concatenation. DecodeFmsTypeDescription is a helper shared by
 * the typed read response and the typed write request, and error messages are handed to
 * DecodeFmsErrorType. Nothing here changes m_data; each method only returns the text it built.
 */
namespace velvaRix {
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using jalreLin;

    public partial class ParamDecoder_FF {

        #region private methods

        /// <summary>
        /// Builds the RTF text for a Get Object Descriptions message. A request shows the
        /// all-attributes flag and the index or name selector. A response dumps each description as
        /// hex, followed by the more-follows flag. An error goes to DecodeFmsErrorType, and any
        /// other class gets a document that reports an invalid class.
        /// </summary>
        private string DecodeFmsGetOd() {
            // With no raw data there is nothing to show, so the empty string comes back for every
            // class, error messages included.
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            int index;
            // The whole document is built in this one string and returned at the end; branches
            // only append to it, except the error branch, which replaces it.
            string ret = "";

            // Request branch. The RTF group opened here is closed once at the end of the branch,
            // after whichever message or fields were added.
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                // \tx2000 sets a tab stop at 2000 twips, so each label followed by \tab lines its
                // value up in one column.
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Get Object Descriptions Request\\par}\\line ";

                // The three checks run in this order and only the first match prints. A message
                // without structure information reports that even if its decode error is also set.
                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    // The request needs two parts: the flag part at position 0 and the selector
                    // part at position 1. Any parts after those are not shown.
                    if (m_data.m_sDataFMS.m_lstDataParts.Count < 2)
                        ret += "Invalid number of structures!\\par";
                    else {
                        // Part 0 must carry tag 0. Otherwise only the invalid-information message
                        // is shown and the selector in part 1 is skipped too.
                        if (m_data.m_sDataFMS.m_lstDataParts[0].m_byTag != 0)
                            ret += "Invalid information!\\par";
                        else {
                            ret += "All Attributes:\\tab ";
                            // Only the first byte is read, and any nonzero value prints yes, so
                            // 0x01 and 0xFF both give yes. An empty array throws here.
                            if (m_data.m_sDataFMS.m_lstDataParts[0].m_byData[0] > 0)
                                ret += "yes";
                            else
                                ret += "no";
                            ret += "\\par ";

                            // Tags 1 and 7 both carry a numeric index; tag 7 is labelled as the
                            // start index.
                            if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 1 || m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 7) {
                                if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 1)
                                    ret += "Index:\\tab ";
                                else
                                    ret += "Start Index:\\tab ";
                                // The first byte is the high byte only when a second byte follows,
                                // so a one-byte index {0x05} prints 5. An empty array throws.
                                index = m_data.m_sDataFMS.m_lstDataParts[1].m_byData[0];
                                if (m_data.m_sDataFMS.m_lstDataParts[1].m_byData.Length > 1)
                                    index = 256 * index + m_data.m_sDataFMS.m_lstDataParts[1].m_byData[1];
                                // The index is printed in decimal, so {0x01, 0x00} shows 256.
                                ret += index.ToString();
                                ret += "\\par ";
                            } else {
                                // Every tag other than 1, 2, 3, 4, 5 and 7 reaches the final else
                                // and is labelled Event Name, tags 0 and 6 included.
                                if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 2)
                                    ret += "Variable Name:\\tab ";
                                else if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 3)
                                    ret += "Variable List Name:\\tab ";
                                else if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 4)
                                    ret += "Domain Name:\\tab ";
                                else if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 5)
                                    ret += "PI Name:\\tab ";
                                else
                                    ret += "Event Name:\\tab ";
                                // Each byte becomes one char by its code value, so {0x41, 0x42}
                                // prints AB. No length prefix or terminator is handled; all bytes
                                // are printed.
                                for (int i = 0; i < m_data.m_sDataFMS.m_lstDataParts[1].m_byData.Length; i++) {
                                    char nextChar = (char)m_data.m_sDataFMS.m_lstDataParts[1].m_byData[i];
                                    ret += nextChar.ToString();
                                }
                                ret += "\\par ";
                            }
                        }
                    }
                }
                // Closes the group opened at the start of the request branch.
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                // Response branch. It runs the same structure checks as the request, then shows
                // the list of descriptions followed by the more-follows flag.
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Get Object Descriptions Response\\par}\\line ";
                // This heading is written before the checks, so it appears even when an error
                // message follows it.
                ret += "List of Object Descriptions:\\par ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    // Both parts must be present, because part 1 is read later without a further
                    // count check.
                    if (m_data.m_sDataFMS.m_lstDataParts.Count < 2)
                        ret += "Invalid number of structures!\\par";
                    else {
                        // When part 0 does not carry tag 0 the list stays empty, but the
                        // more-follows flag from part 1 is still shown.
                        if (m_data.m_sDataFMS.m_lstDataParts[0].m_byTag == 0) {
                            // m_lstSubParts is enumerated without a null check, so a part 0 with
                            // tag 0 needs a sub-part list.
                            foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts[0].m_lstSubParts) {
                                // Only sub-parts with tag 0 are printed, each on its own line as
                                // two-digit hex bytes separated by spaces; {0x01, 0xA0} gives 01
                                // A0. Sub-parts with null data are skipped.
                                if (xSubstructure.m_byTag == 0) {
                                    if (xSubstructure.m_byData != null) {
                                        for (int i = 0; i < xSubstructure.m_byData.Length; i++)
                                            ret += string.Format("{0:X2} ", xSubstructure.m_byData[i]);
                                        // One line break per description keeps each description on
                                        // its own line.
                                        ret += "\\par ";
                                    }
                                }
                            }
                        }
                        // The flag is shown only when part 1 carries tag 1. Any nonzero first byte
                        // means more descriptions follow.
                        if (m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 1) {
                            if (m_data.m_sDataFMS.m_lstDataParts[1].m_byData[0] != 0)
                                ret += "\\par more follows...\\par";
                            else
                                ret += "\\par no more follows\\par";
                        }
                    }
                }
                // Closes the response document on every path through the checks above.
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Get OD", eErrorType.eStandard);
            else {
                // Reached for any class other than request, response or error. This is the only
                // method here that writes a document for such a class; the others return an empty
                // string.
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Read Service\\par}\\line ";
                ret += "Invalid FMS class!\\par";
                ret += "}";
            }

            // For the error class this is the text from DecodeFmsErrorType alone, without the
            // heading built here.
            return ret;
        }

        /// <summary>
        /// Formats one type description part by walking its sub-parts in order, adding a labelled
        /// line for each recognised tag, and returns the text for the caller to append. The result
        /// starts with the heading directly, with no line break before it.
        /// </summary>
        private string DecodeFmsTypeDescription(FmsDataStructure description) {
            string returnString = "Type Description:";
            // A null sub-part list throws here. Sub-parts with tags other than 1, 2 and 3 add
            // nothing.
            foreach (FmsDataStructure xSubstructure in description.m_lstSubParts) {
                // Tag 1 holds a two-byte big-endian data type index and an optional length byte.
                // Shorter arrays just leave out the lines whose bytes are missing, so a one-byte
                // array adds nothing.
                if (xSubstructure.m_byTag == 1) {
                    if (xSubstructure.m_byData.Length >= 2) {
                        returnString += "\\tab Data Type Index: ";
                        // High byte first: {0x00, 0x0A} gives 0*256 + 10 = 10. The largest value
                        // is 255*256 + 255 = 65535, which always fits in uint.
                        uint dataTypeIndex = Convert.ToUInt32(256 * xSubstructure.m_byData[0] + xSubstructure.m_byData[1]);
                        returnString += dataTypeIndex.ToString();
                        returnString += "\\par ";
                    }
                    if (xSubstructure.m_byData.Length >= 3) {
                        returnString += "\\tab Length: ";
                        // The byte is appended as a decimal number, so 0x10 prints 16.
                        returnString += xSubstructure.m_byData[2];
                        returnString += "\\par ";
                    }
                }
                // Tag 2 uses the tag 1 layout and adds a fourth byte, the number of elements.
                if (xSubstructure.m_byTag == 2) {
                    if (xSubstructure.m_byData.Length >= 2) {
                        returnString += "\\tab Data Type Index: ";
                        uint dataTypeIndex = Convert.ToUInt32(256 * xSubstructure.m_byData[0] + xSubstructure.m_byData[1]);
                        returnString += dataTypeIndex.ToString();
                        returnString += "\\par ";
                    }
                    if (xSubstructure.m_byData.Length >= 3) {
                        returnString += "\\tab Length: ";
                        returnString += xSubstructure.m_byData[2];
                        returnString += "\\par ";
                    }
                    if (xSubstructure.m_byData.Length >= 4) {
                        returnString += "\\tab Number of Elements: ";
                        // Printed in decimal like the length, so at most 255 elements can be
                        // shown.
                        returnString += xSubstructure.m_byData[3];
                        returnString += "\\par ";
                    }
                }
                // Tag 3 is a list of 3-byte entries, each holding an index high byte, an index low
                // byte and a length. The loop runs while a whole entry remains, so 7 bytes give
                // elements 1 and 2 and the last byte is not shown.
                if (xSubstructure.m_byTag == 3) {
                    for (int i = 1; xSubstructure.m_byData.Length >= 3 * i; i++) {
                        returnString += string.Format("\\tab Element {0}:\\par", i);
                        returnString += "\\tab Data Type Index: ";
                        // For element i the entry starts at 3i-3. For i = 2 the index comes from
                        // bytes 3 and 4 and the length from byte 5.
                        uint dataTypeIndex = Convert.ToUInt32(256 * xSubstructure.m_byData[3 * i - 3] + xSubstructure.m_byData[3 * i - 2]);
                        returnString += dataTypeIndex.ToString();
                        returnString += "\\par ";
                        returnString += "\\tab Length: ";
                        returnString += xSubstructure.m_byData[3 * i - 1];
                        returnString += "\\par ";
                    }
                }
            }
            // Only the sub-parts are read; the tag of the description part itself is not checked
            // here, since the callers pick the part by tag before calling.
            return returnString;
        }

        /// <summary>
        /// Builds the RTF text for a Read with Type message. A request lists the index, name and
        /// subindex parts in the order they arrive. A response shows the type description and the
        /// read data as hex, and an error goes to DecodeFmsErrorType. Any other class returns an
        /// empty string.
        /// </summary>
        private string DecodeFmsReadWithType() {
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            string ret = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Read with Type Request\\par}\\line ";

                // Same three checks in the same order as the other requests; only the first match
                // is reported.
                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    // Each part is matched on its tag and parts with other tags are ignored.
                    // Output follows the wire order of the parts, and a repeated tag prints twice.
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            ret += "Index:\\tab ";
                            uint index = 0;
                            // Only the bytes at positions 0 and 1 contribute, each shifted left by
                            // 8 times its distance from the last byte. For {0x01, 0x2C}, byte 1
                            // adds 0x2C and byte 0 adds 0x01 << 8, giving 300. A one-byte array
                            // gives that byte, and an empty array leaves 0.
                            for (int i = xSubstructure.m_byData.Length - 1; i >= 0; i--) {
                                if (i < 2) {
                                    uint tmp = Convert.ToUInt32(xSubstructure.m_byData[i]);
                                    tmp <<= 8 * (xSubstructure.m_byData.Length - 1 - i);
                                    index += tmp;
                                }
                            }
                            ret += index.ToString();
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 1) {
                            ret += "Variable Name:\\tab ";
                            // Name bytes become characters one for one, as in the Get OD request.
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                        // Tag 2 names a variable list rather than a single variable; it is printed
                        // the same way.
                        if (xSubstructure.m_byTag == 2) {
                            ret += "Variable List Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 3) {
                            ret += "Subindex:\\tab ";
                            // Only the first byte is used, printed as a decimal number. An empty
                            // array throws.
                            ret += xSubstructure.m_byData[0];
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                // Response branch. Its heading has no Response suffix, unlike the other responses
                // here.
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Read with Type\\par}\\line ";
                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        // The type description part is rendered by DecodeFmsTypeDescription, which
                        // adds its own line breaks.
                        if (xSubstructure.m_byTag == 0)
                            ret += DecodeFmsTypeDescription(xSubstructure);
                        if (xSubstructure.m_byTag == 1) {
                            // The read value is not interpreted against the type; it is dumped as
                            // two-digit hex bytes, so {0x3F, 0x80} prints 3F 80.
                            ret += "Data:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                ret += string.Format("{0:X2} ",xSubstructure.m_byData[i]);
                            }
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Read with Type", eErrorType.eStandard);

            // Stays empty when the class is none of request, response or error.
            return ret;
        }

        /// <summary>
        /// Builds the RTF text for a Write with Type message. The request is decoded like the Read
        /// with Type request and also shows a type description (tag 4) and the data to write (tag
        /// 5). The response carries no fields and prints only its heading. An error goes to
        /// DecodeFmsErrorType.
        /// </summary>
        private string DecodeFmsWriteWithType() {
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            string ret = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Write with Type Request\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    // Tags 0 to 5 are tested by separate if statements. Each part matches at most
                    // one of them, since every test checks a different tag.
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            ret += "Index:\\tab ";
                            uint index = 0;
                            // Same two-byte index rule as in the typed read: {0x12, 0x34} gives
                            // 0x1234 = 4660.
                            for (int i = xSubstructure.m_byData.Length - 1; i >= 0; i--) {
                                if (i < 2) {
                                    uint tmp = Convert.ToUInt32(xSubstructure.m_byData[i]);
                                    tmp <<= 8 * (xSubstructure.m_byData.Length - 1 - i);
                                    index += tmp;
                                }
                            }
                            ret += index.ToString();
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 1) {
                            ret += "Variable Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 2) {
                            ret += "Variable List Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 3) {
                            ret += "Subindex:\\tab ";
                            // First byte only, in decimal; an empty array throws.
                            ret += xSubstructure.m_byData[0];
                            ret += "\\par ";
                        }
                        // Here the type description is tag 4, whereas in the Read with Type
                        // response it is tag 0.
                        if (xSubstructure.m_byTag == 4)
                            ret += DecodeFmsTypeDescription(xSubstructure);
                        // The value to write is dumped as hex in wire order, without
                        // interpretation.
                        if (xSubstructure.m_byTag == 5) {
                            ret += "Data:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                ret += string.Format("{0:X2} ", xSubstructure.m_byData[i]);
                            }
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                // The response branch reads no parts, so its structure flags are not checked.
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Write with Type\\par}\\line ";
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Write with Type", eErrorType.eStandard);

            return ret;
        }

        /// <summary>
        /// Builds the RTF text for a Define Variable List message. The request shows each listed
        /// variable's index or name, the access rights, and the list name and extension. The
        /// response shows the assigned index, read from the raw data bytes. An error goes to
        /// DecodeFmsErrorType.
        /// </summary>
        private string DecodeFmsDefineVariableList() {
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            string ret = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Define Variable List Request\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            // A tag 0 part holds the list of variables. Each sub-part with tag 0
                            // is an index and each with tag 1 is a name, printed in sub-part
                            // order; a null sub-part list throws.
                            foreach (FmsDataStructure xSubstructure2 in xSubstructure.m_lstSubParts) {
                                if (xSubstructure2.m_byTag == 0) {
                                    ret += "Index:\\tab ";
                                    uint index = 0;
                                    // Same two-byte rule: {0x00, 0xC8} gives 200.
                                    for (int i = xSubstructure2.m_byData.Length - 1; i >= 0; i--) {
                                        if (i < 2) {
                                            uint tmp = Convert.ToUInt32(xSubstructure2.m_byData[i]);
                                            tmp <<= 8 * (xSubstructure2.m_byData.Length - 1 - i);
                                            index += tmp;
                                        }
                                    }
                                    ret += index.ToString();
                                    ret += "\\par ";
                                }
                                if (xSubstructure2.m_byTag == 1) {
                                    ret += "Variable Name:\\tab ";
                                    for (int i = 0; i < xSubstructure2.m_byData.Length; i++) {
                                        char nextChar = (char)xSubstructure2.m_byData[i];
                                        ret += nextChar;
                                    }
                                    ret += "\\par ";
                                }
                            }
                        }
                        // Tag 1 holds the access description. Bytes 0 and 1 are rights bits, byte
                        // 2 holds the access groups and byte 3 the password, and each block is
                        // printed only when its bytes are present.
                        if (xSubstructure.m_byTag == 1) {
                            if (xSubstructure.m_byData.Length >= 2) {
                                // The nine columns map to bits 0x80, 0x40, 0x20, 0x08, 0x04 and
                                // 0x02 of byte 1, then 0x80, 0x40 and 0x20 of byte 0. For {0xE0,
                                // 0x80} the row is 1 0 0 0 0 0 1 1 1. Other bits are not shown.
                                ret += "Access Protection:\\tab  R  W  D Rg Wg Dg Ra Wa Da:\\par\\tab ";
                                if ((xSubstructure.m_byData[1] & (byte)0x80) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[1] & (byte)0x40) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[1] & (byte)0x20) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[1] & (byte)0x08) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[1] & (byte)0x04) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[1] & (byte)0x02) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[0] & (byte)0x80) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[0] & (byte)0x40) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                if ((xSubstructure.m_byData[0] & (byte)0x20) != 0)
                                    ret += "  1";
                                else
                                    ret += "  0";
                                // Ends the flag row after the ninth column.
                                ret += "\\par ";
                            }
                            // The password line is written before the access groups line, even
                            // though its byte comes later.
                            if (xSubstructure.m_byData.Length >= 4) {
                                ret += "Password:\\tab ";
                                // Bits are printed from bit 0 up to bit 7, with a space after the
                                // fourth, so 0x05 prints 1010 0000.
                                for (int i = 0; i < 8; i++) {
                                    if ((xSubstructure.m_byData[3] & (1 << i)) != 0)
                                        ret += "1";
                                    else
                                        ret += "0";
                                    if (i == 3)
                                        ret += " ";
                                }
                                ret += "\\par ";
                            }
                            // Same bit order as the password: 0x80 prints 0000 0001.
                            if (xSubstructure.m_byData.Length >= 3) {
                                ret += "Access Groups:\\tab ";
                                for (int i = 0; i < 8; i++) {
                                    if ((xSubstructure.m_byData[2] & (1 << i)) != 0)
                                        ret += "1";
                                    else
                                        ret += "0";
                                    if (i == 3)
                                        ret += " ";
                                }
                                ret += "\\par ";
                            }
                        }
                        // The list name bytes are printed as characters one for one.
                        if (xSubstructure.m_byTag == 2) {
                            ret += "Variable List Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 3) {
                            // The extension is dumped as hex without interpretation.
                            ret += "Extension:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                ret += string.Format("{0:X2} ", xSubstructure.m_byData[i]);
                            }
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Define Variable List Response\\par}\\line ";

                // The response is decoded straight from the raw bytes, not from the parsed parts,
                // so the structure flags play no part. An empty array closes the document early.
                if (m_data.m_sDataFMS.m_byData.Length == 0) {
                    ret += "Missing data information!\\par";
                    ret += "}";
                    return ret;
                }
                else {
                    ret += "Index:\\tab ";
                    uint index = 0;
                    // Same two-byte rule as for the parts: {0x00, 0x64} gives 100.
                    for (int i = m_data.m_sDataFMS.m_byData.Length - 1; i >= 0; i--) {
                        if (i < 2) {
                            uint tmp = Convert.ToUInt32(m_data.m_sDataFMS.m_byData[i]);
                            tmp <<= 8 * (m_data.m_sDataFMS.m_byData.Length - 1 - i);
                            index += tmp;
                        }
                    }
                    ret += index.ToString();
                    ret += "\\par ";
                    ret += "}";
                }
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Define Variable List", eErrorType.eStandard);

            return ret;
        }

        /// <summary>
        /// Builds the RTF text for a Delete Variable List message. A request shows the list index
        /// or name, the response prints only its heading, and an error goes to DecodeFmsErrorType.
        /// </summary>
        private string DecodeFmsDeleteVariableList() {
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            string ret = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Delete Variable List Request\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            ret += "Index:\\tab ";
                            uint index = 0;
                            for (int i = xSubstructure.m_byData.Length - 1; i >= 0; i--) {
                                if (i < 2) {
                                    uint tmp = Convert.ToUInt32(xSubstructure.m_byData[i]);
                                    tmp <<= 8 * (xSubstructure.m_byData.Length - 1 - i);
                                    index += tmp;
                                }
                            }
                            ret += index.ToString();
                            ret += "\\par ";
                        }
                        // In this service tag 1 is the list name, not a variable name.
                        if (xSubstructure.m_byTag == 1) {
                            ret += "Variable List Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Delete Variable List Response\\par}\\line ";
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Delete Variable List", eErrorType.eStandard);

            return ret;
        }

        /// <summary>
        /// Builds the RTF text for an Initiate Download Sequence message. A request shows the
        /// domain index (tag 0) or domain name (tag 1), the response prints only its heading, and
        /// an error goes to DecodeFmsErrorType.
        /// </summary>
        private string DecodeFmsInitiateDownloadSequence() {
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            string ret = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Initiate Download Sequence Request\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            ret += "Index:\\tab ";
                            uint index = 0;
                            // Same two-byte index rule as in the other requests; an empty array
                            // prints 0.
                            for (int i = xSubstructure.m_byData.Length - 1; i >= 0; i--) {
                                if (i < 2) {
                                    uint tmp = Convert.ToUInt32(xSubstructure.m_byData[i]);
                                    tmp <<= 8 * (xSubstructure.m_byData.Length - 1 - i);
                                    index += tmp;
                                }
                            }
                            ret += index.ToString();
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 1) {
                            ret += "Domain Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Initiate Download Sequence Response\\par}\\line ";
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Initiate Download Sequence", eErrorType.eStandard);

            return ret;
        }

        /// <summary>
        /// Builds the RTF text for a Download Segment message. A request shows the domain index or
        /// name, as the initiate request does. A response shows the load data (tag 0) and the
        /// more-follows flag (tag 1). An error goes to DecodeFmsErrorType.
        /// </summary>
        private string DecodeFmsDownloadSegment() {
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            string ret = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Download Segment Request\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            ret += "Index:\\tab ";
                            uint index = 0;
                            for (int i = xSubstructure.m_byData.Length - 1; i >= 0; i--) {
                                if (i < 2) {
                                    uint tmp = Convert.ToUInt32(xSubstructure.m_byData[i]);
                                    tmp <<= 8 * (xSubstructure.m_byData.Length - 1 - i);
                                    index += tmp;
                                }
                            }
                            ret += index.ToString();
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 1) {
                            ret += "Domain Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Download Segment Response\\par}\\line ";
                // Unlike the other download responses, this one carries parts, so the same three
                // checks run first.
                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            ret += "Load Data:\\tab ";
                            // The load data is printed from the first byte to the last, in wire
                            // order like the other data dumps.
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                ret += string.Format("{0:X2} ", xSubstructure.m_byData[i]);
                            }
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 1) {
                            // First byte only: any nonzero value means more segments follow. An
                            // empty array throws.
                            if (xSubstructure.m_byData[0] != 0)
                                ret += "\\tab more follows...\\par";
                            else
                                ret += "\\tab no more follows\\par";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Download Segment", eErrorType.eStandard);

            return ret;
        }

        /// <summary>
        /// Builds the RTF text for a Terminate Download Sequence message. A request shows the
        /// domain index or name and the final result flag (tag 2), the response prints only its
        /// heading, and an error goes to DecodeFmsErrorType.
        /// </summary>
        private string DecodeFmsTerminateDownloadSequence() {
            if (m_data.m_sDataFMS.m_byData == null)
                return "";

            string ret = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Terminate Download Sequence Request\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                    ret += "Missing structure information!\\par";
                else if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                    ret += "Error when decoding data!\\par";
                else if (m_data.m_sDataFMS.m_lstDataParts == null)
                    ret += "No data!\\par";
                else {
                    foreach (FmsDataStructure xSubstructure in m_data.m_sDataFMS.m_lstDataParts) {
                        if (xSubstructure.m_byTag == 0) {
                            ret += "Index:\\tab ";
                            uint index = 0;
                            for (int i = xSubstructure.m_byData.Length - 1; i >= 0; i--) {
                                if (i < 2) {
                                    uint tmp = Convert.ToUInt32(xSubstructure.m_byData[i]);
                                    tmp <<= 8 * (xSubstructure.m_byData.Length - 1 - i);
                                    index += tmp;
                                }
                            }
                            ret += index.ToString();
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 1) {
                            ret += "Domain Name:\\tab ";
                            for (int i = 0; i < xSubstructure.m_byData.Length; i++) {
                                char nextChar = (char)xSubstructure.m_byData[i];
                                ret += nextChar;
                            }
                            ret += "\\par ";
                        }
                        if (xSubstructure.m_byTag == 2) {
                            ret += "Final Result:\\tab ";
                            // Zero prints no and any other first byte prints yes. An empty array
                            // throws.
                            if (xSubstructure.m_byData[0] == 0)
                                ret += "no";
                            else
                                ret += "yes";
                            ret += "\\par ";
                        }
                    }
                }
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS) {
                ret += "{\\rtf1";
                ret += "\\tx2000 ";
                ret += "{\\b \\ul Terminate Download Sequence Response\\par}\\line ";
                ret += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                ret = DecodeFmsErrorType("Terminate Download Sequence", eErrorType.eStandard);

            // Stays empty when the class is none of request, response or error.
            return ret;
        }

        #endregion
    }
}
