/*
 * Turns an already parsed FF FMS telegram, held in m_data.m_sDataFMS, into a Rich Text fragment
 * listing its parameters for domain upload and download, program invocation and event services.
 * Each method first returns an empty string when the raw byte array is null. It then branches on
 * the message class: a request gets a heading plus one line per recognised tagged data part, a
 * response gets a heading and, for some services, its own fields, and an error is handed to
 * DecodeFmsErrorType. The request branches rely on earlier parsing having set the structure flag,
 * the decode-error value and the list of parts, and each early exit still closes the RTF group.
 * DecodeFmsPI takes its heading and error title from a parameter and shows tag 2 as an execution
 * argument only when asked.
 */
using System;
using jalreLin;

namespace velvaRix
{
    /// <summary>
    /// Class for decoding parameters for FF telegrams
    /// </summary>
    public partial class ParamDecoder_FF
    {
        /// <summary>
        /// Parameterdecoding for Initiate upload sequence
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsInitiateUploadSequence()
        {
            // A null raw byte array ends decoding before any RTF is started, so the caller
            // receives an empty string rather than an empty document. The request branch below
            // never reads this array again; its fields come from m_lstDataParts.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            // Stays empty when the class is none of request, response or error, so such telegrams
            // also produce "".
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The heading is its own brace group, so bold and underline end with it. \par
                // closes the heading paragraph and \line adds a break before the first field.
                sString += @"{\b \ul Initiate Upload Sequence Request\par}\line ";
                // The structure flag must have been set by earlier parsing; without it the part
                // list is not used and only a notice is written. Each early exit appends "}" to
                // close the \rtf1 group, so the returned text stays balanced RTF.
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                // Only the eFFWrongFmsDataStructure value stops decoding here; any other
                // decode-error value still lets the parts be listed.
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                // A null list is reported as no data, while an empty but non-null list falls
                // through and yields just the heading and closing brace.
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Parts are printed in list order, and a part whose tag is neither 0 nor 1 adds no
                // text. Several parts with the same tag each add their own line.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Bytes are combined most significant first, but only positions 0 and 1
                        // contribute, each shifted by 8 times its distance from the last byte.
                        // {0x01,0x02} gives 256+2 = 258 and {0x05} gives 5. An empty array leaves
                        // 0. {0x01,0x02,0x03} skips 0x03 and gives 0x01<<16 + 0x02<<8 = 66048.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                // Widened to an unsigned 32-bit value so the shift and the running
                                // sum are done in uint.
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        // Printed as plain decimal digits, e.g. "258", followed by the paragraph
                        // end.
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "Domain Name:\\tab ";
                        // Each byte becomes the char with the same code (0 to 255), with no text
                        // encoding applied, so 0x41 shows as "A". The characters go into the RTF
                        // unchanged.
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                }
                // Closes the \rtf1 group opened with the heading.
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                // This response carries no parameters here: only the heading and closing brace are
                // produced, whatever the structure flag or parts hold.
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                sString += @"{\b \ul Initiate Upload Sequence Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Initiate Upload Sequence", eErrorType.eStandard);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Upload Segment
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsUploadSegment()
        {
            // Same entry rule as the other decoders: no raw bytes, no text.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                sString += @"{\b \ul Upload Segment Request\par}\line ";
                // Request guards match the other services: missing structure, the wrong-structure
                // decode error and a null part list each end the text with a one-line notice.
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Request parts use the same layout as Initiate Upload Sequence: tag 0 is an index
                // and tag 1 a domain name.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Same two-byte index rule: {0x00,0x0C} gives 12.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "Domain Name:\\tab ";
                        // The domain name is copied byte for byte into chars, so a name stored as
                        // 0x4D 0x31 reads "M1".
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                sString += @"{\b \ul Upload Segment Response\par}\line ";
                // Unlike most responses in this file, the Upload Segment response has fields, so
                // it repeats the three guards before reading its parts.
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Tag 0 holds the segment payload and tag 1 the continuation flag; other tags are
                // ignored.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Load Data:\\tab ";
                        // The payload is printed in stored order, so {0x12, 0x34}
                        // appears as "12 34".
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            // "X2" writes two uppercase hex digits plus a space per byte, so 0x0A
                            // appears as "0A ". The line therefore ends with a space before \par.
                            sString += string.Format("{0:X2} ", sData.m_byData[i]);
                        }
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        // Only the first byte of the flag part is read. Any nonzero value means
                        // more segments follow, and 0 means this segment is the last. The leading
                        // \tab indents the flag line under the value column without a label.
                        if (sData.m_byData[0] != 0)
                            sString += "\\tab more follows...\\par";
                        else
                            sString += "\\tab no more follows\\par";
                    }
                }

                // Closes the response document after all parts are written.
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Upload Segment", eErrorType.eStandard);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Terminate upload sequence
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsTerminateUploadSequence()
        {
            // Entry check identical to the upload decoders above.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // Heading for the terminate request; the guards and the part loop that follow
                // mirror Initiate Upload Sequence.
                sString += @"{\b \ul Terminate Upload Sequence Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Recognises tag 0 as an index and tag 1 as a domain name, writing one labelled,
                // tab-aligned line for each.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Index from at most the first two bytes, big-endian for a two-byte field:
                        // {0x12,0x34} gives 4660.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "Domain Name:\\tab ";
                        // Bytes are appended one char each, with no terminator handling, so any
                        // zero byte is copied into the text as well.
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                // The terminate response is decoded as a heading only.
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                sString += @"{\b \ul Terminate Upload Sequence Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Terminate Upload Sequence", eErrorType.eStandard);
            return sString;
        }

        /// <summary>
        /// Parameterdecoding for Request Domain Download
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsRequestDomainDownload()
        {
            // A null raw buffer yields an empty string before the class is examined.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The download request adds a third field, tag 2, to the index and domain name
                // used by the upload services.
                sString += @"{\b \ul Request Domain Download Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Tag 0 gives the index, tag 1 the domain name and tag 2 additional information;
                // parts with any other tag produce nothing.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Two-byte index as in the upload services, e.g. {0x00,0xFF} gives 255.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "Domain Name:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                    // Additional information is shown as characters, one per byte, not as hex,
                    // unlike the load data and extension fields.
                    if (sData.m_byTag == 2)
                    {
                        sString += "Additional Information:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The download response has no fields to show, so it closes straight after the
                // heading.
                sString += @"{\b \ul Request Domain Download Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Request Domain Download", eErrorType.eStandard);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Request Domain Upload
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsRequestDomainUpload()
        {
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The upload request uses the same three-field layout as Request Domain Download:
                // index, domain name and additional information.
                sString += @"{\b \ul Request Domain Upload Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Each part writes at most one line, chosen by its tag value 0, 1 or 2.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Index computed as elsewhere: a single byte {0x09} gives 9.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "Domain Name:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 2)
                    {
                        // Each byte is taken as one character of the additional information text,
                        // in stored order.
                        sString += "Additional Information:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // No fields are decoded for the upload response.
                sString += @"{\b \ul Request Domain Upload Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Request Domain Upload", eErrorType.eStandard);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Create Program Invocation
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsCreateProgramInvocation()
        {
            // The response branch below also reads m_byData directly, so this null check protects
            // both branches.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The request has the richest layout in this file: a nested domain list, access
                // protection, PI name, extension and a reusable flag.
                sString += @"{\b \ul Create Program Invocation Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    // A tag 0 part is a container. Its m_lstSubParts list holds index and domain
                    // name pairs, one entry per domain, and must be non-null for such a part.
                    if (sData.m_byTag == 0)
                    {
                        foreach (FmsDataStructure sSubData in sData.m_lstSubParts)
                        {
                            if (sSubData.m_byTag == 0)
                            {
                                sString += "Index:\\tab ";
                                // calculate the Index value
                                UInt32 dIndex = 0;
                                // Sub-part index uses the same two-byte rule: {0x00,0x03} gives 3.
                                for (int i = sSubData.m_byData.Length - 1; i >= 0; i--)
                                {
                                    if (i < 2)
                                    {   // only up to two Bytes usable
                                        UInt32 dNewPart = System.Convert.ToUInt32(sSubData.m_byData[i]);
                                        dNewPart <<= 8 * (sSubData.m_byData.Length - 1 - i);
                                        dIndex += dNewPart;
                                    }
                                }
                                sString += dIndex.ToString();
                                sString += "\\par ";
                            }
                            if (sSubData.m_byTag == 1)
                            {
                                sString += "Domain Name:\\tab ";
                                // Domain name of the sub-part, copied byte for byte into chars.
                                for (int i = 0; i < sSubData.m_byData.Length; i++)
                                {
                                    char cAdd = (char)sSubData.m_byData[i];
                                    sString += cAdd.ToString();
                                }
                                sString += "\\par ";
                            }
                        }
                    }
                    if (sData.m_byTag == 1)
                    {
                        // Tag 1 packs access rights. At least two bytes are needed for the
                        // protection flags; the password and access-group lines each check for
                        // their own byte.
                        if (sData.m_byData.Length >= 2)
                        {
                            // Header row of nine column labels. Each flag below is written as "
                            // 1" or "  0" so it lines up under its label after the tab.
                            sString += "Access Protection:\\tab  S  H  D Sg Hg Dg Sa Ha Da:\\par\\tab ";
                            // The first six columns come from byte 1, using bits 0x80, 0x40, 0x20,
                            // 0x08, 0x04 and 0x02; bits 0x10 and 0x01 are not shown. The last
                            // three come from byte 0, bits 0x80, 0x40 and 0x20. Example: byte 0 =
                            // 0xA0 and byte 1 = 0x84 print 1 0 0 0 1 0 1 0 1.
                            if ((sData.m_byData[1] & 0x80) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            if ((sData.m_byData[1] & 0x40) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            if ((sData.m_byData[1] & 0x20) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            if ((sData.m_byData[1] & 0x08) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            if ((sData.m_byData[1] & 0x04) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            if ((sData.m_byData[1] & 0x02) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            // From here on the flags come from byte 0, the lower-index byte,
                            // filling the last three columns.
                            if ((sData.m_byData[0] & 0x80) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            if ((sData.m_byData[0] & 0x40) != 0)
                                sString += "  1";
                            else
                                sString += "  0";
                            if ((sData.m_byData[0] & 0x20) != 0)
                                sString += "  1";
                            else
                                sString += "  0";

                            sString += "\\par ";
                        }
                        // The password line is written before the access groups even though it
                        // comes from the later byte 3. It appears only when four or more bytes
                        // exist, so a three-byte part shows access groups but no password.
                        if (sData.m_byData.Length >= 4)
                        {
                            sString += "Password:\\tab ";
                            // Bits are printed lowest first, with a space after the fourth bit.
                            // Byte 0x05 prints "1010 0000".
                            for (int i = 0; i < 8; i++)
                            {
                                if ((sData.m_byData[3] & (1 << i)) != 0)
                                    sString += "1";
                                else
                                    sString += "0";
                                if (i == 3)
                                    sString += " ";
                            }
                            sString += "\\par ";
                        }
                        // Access groups come from byte 2, printed lowest bit first in two groups
                        // of four; 0x80 prints "0000 0001".
                        if (sData.m_byData.Length >= 3)
                        {
                            sString += "Access Groups:\\tab ";
                            for (int i = 0; i < 8; i++)
                            {
                                if ((sData.m_byData[2] & (1 << i)) != 0)
                                    sString += "1";
                                else
                                    sString += "0";
                                if (i == 3)
                                    sString += " ";
                            }
                            sString += "\\par ";
                        }
                    }
                    if (sData.m_byTag == 2)
                    {
                        // Program invocation name, one char per byte.
                        sString += "PI Name:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 3)
                    {
                        // The extension has no fixed meaning here, so it is dumped as two-digit
                        // hex bytes separated by spaces.
                        sString += "Extension:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            sString += string.Format("{0:X2} ", sData.m_byData[i]);
                        }
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 4)
                    {
                        sString += "Reusable:\\tab ";
                        // Only the first byte is read: nonzero is shown as "yes" and zero as "no".
                        if (sData.m_byData[0] != 0)
                            sString += "yes";
                        else
                            sString += "no";
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                sString += @"{\b \ul Create Program Invocation Response\par}\line ";
                // The response skips the structure and part-list guards and reads the raw payload
                // directly. An empty payload gives a notice instead of an index.
                if (m_data.m_sDataFMS.m_byData.Length == 0)
                {   // abort here, we need this information
                    sString += "Missing data information!\\par";
                    sString += "}";
                    return sString;
                }
                sString += "Index:\\tab ";
                // calculate the Index value
                UInt32 dIndex = 0;
                // The index comes from the whole response payload rather than from a tagged part.
                // The same rule applies: only positions 0 and 1 count, so {0x00,0x07} gives 7.
                for (int i = m_data.m_sDataFMS.m_byData.Length - 1; i >= 0; i--)
                {
                    if (i < 2)
                    {   // only up to two Bytes usable
                        UInt32 dNewPart = System.Convert.ToUInt32(m_data.m_sDataFMS.m_byData[i]);
                        dNewPart <<= 8 * (m_data.m_sDataFMS.m_byData.Length - 1 - i);
                        dIndex += dNewPart;
                    }
                }
                sString += dIndex.ToString();
                sString += "\\par ";

                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Create Program Invocation", eErrorType.eStandard);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Delete Program Invocation
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsDeleteProgramInvocation()
        {
            // Entry check as in the other decoders; a null buffer gives an empty string.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The delete request carries an index and a PI name; no other tags are decoded.
                sString += @"{\b \ul Delete Program Invocation Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Tag 1 is labelled as a PI name here, where the upload services label their tag 1
                // as a domain name.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Two-byte index: {0x01,0x00} gives 256.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "PI Name:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                // Deletion responses show only their heading.
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                sString += @"{\b \ul Delete Program Invocation Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Delete Program Invocation", eErrorType.eStandard);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Start, Stop, Resume and Reset of Program Invocation
        /// </summary>
        /// <param name="sService">calling service</param>
        /// <param name="bHasArgument">service needs execution argument</param>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsPI(string sService, bool bHasArgument)
        {
            // sService is used only in the headings and the error title; the decoded fields are
            // the same for every caller.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The heading is built from the given service title, e.g. "Start" becomes "Start
                // Request".
                sString += @"{\b \ul " + sService + @" Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Tag 0 is the index and tag 1 the PI name. Tag 2 is read only for services that
                // pass bHasArgument.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Same two-byte index rule: {0x00,0x2A} gives 42.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "PI Name:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                    // When bHasArgument is false, a tag 2 part is skipped silently, like any
                    // unknown tag.
                    if ((bHasArgument == true) && (sData.m_byTag == 2))
                    {
                        sString += "Execution Argument:\\tab ";
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            // The execution argument is opaque here and is printed as hex bytes,
                            // e.g. {0x01,0xFF} as "01 FF ".
                            sString += string.Format("{0:X2} ", sData.m_byData[i]);
                        }
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // Response heading built from the same title; no fields are decoded.
                sString += @"{\b \ul " + sService + @" Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType(sService, eErrorType.ePI);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Alter Event Condition Monitoring
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsAlterEventConditionMonitoring()
        {
            // A null raw buffer returns "" before the class check.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The request lists an index, an event name and an enabled flag.
                sString += @"{\b \ul Alter Event Condition Monitoring Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Tags 0, 1 and 2 are recognised; parts with any other tag are dropped without
                // output.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Index from up to two bytes; {0x00,0x10} gives 16.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "Event Name:\\tab ";
                        // Event name copied byte for byte into chars.
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 2)
                    {
                        sString += "Enabled:\\tab ";
                        // Only the first byte of the flag is read. Zero means disabled and any
                        // other value, e.g. 0x01 or 0xFF, means enabled.
                        if (sData.m_byData[0] == 0)
                            sString += "no";
                        else
                            sString += "yes";
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The response has no fields and ends after the heading.
                sString += @"{\b \ul Alter Event Condition Monitoring Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Alter Event Condition Monitoring", eErrorType.eStandard);
            return sString;
        }
        /// <summary>
        /// Parameterdecoding for Acknowledge Event Notification
        /// </summary>
        /// <returns>decoded parameters</returns>
        private string DecodeFmsAcknowledgeEventNotification()
        {
            // Entry check shared by all decoders here: no raw bytes, no text.
            if (m_data.m_sDataFMS.m_byData == null) return "";
            string sString = "";
            if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The acknowledge request lists an index, an event name and an event number.
                sString += @"{\b \ul Acknowledge Event Notification Request\par}\line ";
                if (!m_data.m_sDataFMS.m_bIsStructure)
                {   // abort here, we need this information
                    sString += "Missing structure information!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure)
                {   // abort here, we need this information
                    sString += "Error when decoding data!\\par";
                    sString += "}";
                    return sString;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sString += "No data!\\par";
                    sString += "}";
                    return sString;
                }
                // Tag 2 holds the event number, read from one byte only.
                foreach (FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (sData.m_byTag == 0)
                    {
                        sString += "Index:\\tab ";
                        // calculate the Index value
                        UInt32 dIndex = 0;
                        // Index as elsewhere: {0x02,0x00} gives 512.
                        for (int i = sData.m_byData.Length - 1; i >= 0; i--)
                        {
                            if (i < 2)
                            {   // only up to two Bytes usable
                                UInt32 dNewPart = System.Convert.ToUInt32(sData.m_byData[i]);
                                dNewPart <<= 8 * (sData.m_byData.Length - 1 - i);
                                dIndex += dNewPart;
                            }
                        }
                        sString += dIndex.ToString();
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 1)
                    {
                        sString += "Event Name:\\tab ";
                        // Event name, one char per byte in stored order.
                        for (int i = 0; i < sData.m_byData.Length; i++)
                        {
                            char cAdd = (char)sData.m_byData[i];
                            sString += cAdd.ToString();
                        }
                        sString += "\\par ";
                    }
                    if (sData.m_byTag == 2)
                    {
                        sString += "Event Number:\\tab ";
                        // Appending a byte to a string writes its decimal value, so only the first
                        // byte counts: {0x0F} shows "15", and the range is 0 to 255.
                        sString += sData.m_byData[0];
                        sString += "\\par ";
                    }
                }
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
            {
                sString += @"{\rtf1";                                                     // indicate rich text format
                sString += @"\tx2000 ";                                                   // tabulator at 2000 twips
                // The acknowledge response is shown as a heading only.
                sString += @"{\b \ul Acknowledge Event Notification Response\par}\line ";
                sString += @"}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
                sString = DecodeFmsErrorType("Acknowledge Event Notification", eErrorType.eStandard);
            // Returns the RTF text, the delegated error text, or "" for an unhandled class.
            return sString;
        }
    }
}
