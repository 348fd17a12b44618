/*
 * Turns three kinds of SM-FMS message payloads held in m_data.m_byData into RTF text: an address
 * report, an address-list query and an address-list reply. Each decoder builds one self-contained
 * {\rtf1 ...} document in a string. It returns an empty string when there is no data, emits a bold
 * underlined header, and decodes its fixed-offset prefix (reason, selection flags or request
 * identifier) only when enough bytes are present. It then walks a variable-length list of address
 * entries, where bit 0x10 of each type byte decides whether a 2-byte short or a 4-byte long
 * address follows. The decoders only read m_data, so they share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using jalreLin;

namespace velvaRix
{
    public partial class ParamDecoder_FF
    {
        #region SM-FMS Decoding

        /// <summary>
        /// Builds the RTF text for an address report. Byte 0 is not decoded, byte 1 is the reason,
        /// bytes 2 to 5 are a big-endian request identifier, and address entries start at byte 6.
        /// When bAdditional is true, each address entry may be followed by a CR-parameter (tag 0x40
        /// plus 4 bytes) or a basic DLCEP parameter block (tag 0x50 plus 10 bytes). When it is
        /// false, only addresses are read. Each section appears only if the array reaches its fixed
        /// offsets, so truncated input gives a shorter document that is still closed.
        /// </summary>
        private string DecodeAddressReport(bool bAdditional)
        {
            // A null or empty array returns an empty string rather than an RTF document, so the
            // caller gets no header at all in that case.
            if (m_data.m_byData == null || m_data.m_byData.Length < 1)
            {
                return "";
            }

            // Scratch value reused for every short address and every extracted bit field below; it
            // is overwritten before each use.
            int i;
            // The whole document is built by appending to sBuffer, so the output follows the order
            // of the statements exactly.
            string sBuffer = "";

            // RTF-Code
            sBuffer += "{\\rtf1";
            // Sets a tab stop at 3000 twips, so the value after a label's \tab lines up in one
            // column across the lines.
            sBuffer += "\\tx3000 ";

            // Header
            sBuffer += "{\\b \\ul Address Report\\par}\\line ";

            // Reason for Report
            if (m_data.m_byData.Length >= 2)
            {
                // Needs only byte 1. A reason code without a known text is printed as two hex
                // digits; for example 0x07 appears as 0x07.
                sBuffer += "Reason for Report:\\tab ";

                switch (m_data.m_byData[1])
                {
                    case 0x00:
                        sBuffer += "the SPDU is a reply to a prior address-query SPDU";
                        break;
                    case 0x10:
                        sBuffer += "a non-FDC DLE has activated the specified DL-address";
                        break;
                    case 0x11:
                        sBuffer += "a FDC DLE has activated the specified DL-address";
                        break;
                    case 0x12:
                        sBuffer += "a non-FDC DLE has deactivated the specified DL-address";
                        break;
                    case 0x13:
                        sBuffer += "a FDC DLE has deactivated the specified DL-address";
                        break;
                    default:
                        sBuffer += string.Format("0x{0:X2}", m_data.m_byData[1]);
                        break;
                }
                // Every reason line, known or not, ends its own paragraph here.
                sBuffer += "\\par ";
            }

            // Request-Identifier
            if (m_data.m_byData.Length >= 6)
            {
                // Needs bytes 2 to 5, hence the length check of at least 6.
                sBuffer += "Request Identifier:\\tab ";

                // Combines the four bytes most significant first; for example 00 00 01 02 gives
                // 256 + 2 = 258. Each byte is widened to Int64 before shifting, so a first byte of
                // 0x80 or more still gives a positive value, up to 4294967295 for FF FF FF FF.
                long lTemp = (Convert.ToInt64(m_data.m_byData[2]) << 24)
                + (Convert.ToInt64(m_data.m_byData[3]) << 16)
                + (Convert.ToInt64(m_data.m_byData[4]) << 8)
                + (Convert.ToInt64(m_data.m_byData[5]));

                sBuffer += lTemp.ToString();
                sBuffer += "\\par ";
            }

            // Parameter List
            if (m_data.m_byData.Length >= 7)
            {
                // Needs at least one byte after the 6-byte prefix, that is a length of 7 or more.
                sBuffer += "Parameter List:";

                // Cursor into the array. It starts right after the prefix, and each loop pass
                // moves it past one address entry and, with bAdditional, past one optional
                // parameter block.
                int j = 6;

                // Every pass advances j by at least 3 before it loops again, so the loop always
                // ends once j reaches or passes the array length.
                while (m_data.m_byData.Length > j)
                {
                    // The type byte only selects the label text. An unknown type is printed as hex
                    // but is still consumed below as a short or long address, decided by bit 0x10.
                    switch (m_data.m_byData[j])
                    {
                        case 0x20:
                            sBuffer += "\\tab short group DL-address";
                            break;
                        case 0x21:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is BASIC";
                            break;
                        case 0x24:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is INITIATOR";
                            break;
                        case 0x25:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
                            break;
                        case 0x26:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
                            break;
                        case 0x28:
                            sBuffer += "\\tab short DLCEP-address of a peer DLCEP";
                            break;
                        case 0x29:
                            sBuffer += "\\tab short DLCEP-address of a publisher DLCEP";
                            break;
                        case 0x2A:
                            sBuffer += "\\tab short DLCEP-address of a subscriber DLCEP’s publisher";
                            break;
                        case 0x2B:
                            sBuffer += "\\tab short DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
                            break;
                        case 0x2C:
                            sBuffer += "\\tab short DLSEP-address";
                            break;
                        case 0x30:
                            sBuffer += "\\tab long group DL-address";
                            break;
                        case 0x31:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is BASIC";
                            break;
                        case 0x34:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is INITIATOR";
                            break;
                        case 0x35:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
                            break;
                        case 0x36:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
                            break;
                        case 0x38:
                            sBuffer += "\\tab long DLCEP-address of a peer DLCEP";
                            break;
                        case 0x39:
                            sBuffer += "\\tab long DLCEP-address of a publisher DLCEP";
                            break;
                        case 0x3A:
                            sBuffer += "\\tab long DLCEP-address of a subscriber DLCEP’s publisher";
                            break;
                        case 0x3B:
                            sBuffer += "\\tab long DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
                            break;
                        case 0x3C:
                            sBuffer += "\\tab long DLSEP-address";
                            break;
                        default:
                            sBuffer += string.Format("\\tab 0x{0:X2}", m_data.m_byData[j]);
                            break;
                    }

                    // The label is its own paragraph; the address value, if present, follows on
                    // the next line.
                    sBuffer += "\\par ";

                    // Bit 0x10 separates short types (0x2_) from long ones (0x3_). A short entry
                    // is the type byte plus a 2-byte big-endian address, 3 bytes in all.
                    if ((m_data.m_byData[j] & 0x10) == 0)
                    {
                        // If the address bytes are cut off, only the label is shown. j still
                        // advances by 3, which moves it past the end and stops the loop.
                        if (m_data.m_byData.Length > j + 2)
                        {
                            sBuffer += "\\tab DL-Address: ";

                            // High byte times 256 plus low byte; for example 21 01 02 shows 256 *
                            // 1 + 2 = 258, so octet values give 0 to 65535.
                            i = (256 * m_data.m_byData[j + 1] + m_data.m_byData[j + 2]);
                            sBuffer += i.ToString();
                            sBuffer += "\\par ";
                        }

                        // Next Address
                        j += 3;
                    }
                    else
                    {
                        // A long entry is the type byte plus a 4-byte big-endian address, 5 bytes
                        // in all. If the four bytes are not all present, no value is printed, and
                        // the jump by 5 ends the loop.
                        if (m_data.m_byData.Length > j + 4)
                        {
                            sBuffer += "\\tab DL-Address: ";

                            // Same widening to Int64 as the request identifier; for example 31 00
                            // 01 00 02 shows 65536 + 2 = 65538.
                            long lTemp = (Convert.ToInt64(m_data.m_byData[j + 1]) << 24)
                                + (Convert.ToInt64(m_data.m_byData[j + 2]) << 16)
                                + (Convert.ToInt64(m_data.m_byData[j + 3]) << 8)
                                + (Convert.ToInt64(m_data.m_byData[j + 4]));

                            sBuffer += lTemp.ToString();
                            sBuffer += "\\par ";
                        }

                        // Next Address
                        j += 5;
                    }

                    // Alternative
                    if ( (!bAdditional) || ( m_data.m_byData.Length <= j ) )
                    {
                        // Taken when bAdditional is false or when the address was the last thing
                        // in the array. The entry is closed with a blank paragraph, and the next
                        // pass reads the following byte as a new type byte. The continue skips the
                        // closing \par at the end of the loop body, so each entry gets exactly one
                        // blank line on either path.
                        sBuffer += "\\par ";
                        continue;
                    }

                    // CR-Parameter
                    if (m_data.m_byData[j] == 0x40)
                    {
                        // constrained responder's remote-DLSAP-address as a LONG DL-address
                        if (m_data.m_byData.Length > j + 4)
                        {
                            // Reached when the byte after the address is 0x40 and all four bytes
                            // after it exist. They hold one long address, decoded like a long
                            // DL-address.
                            sBuffer += "\\tab constrained responder's remote-DLSAP-address\\par\\tab as a LONG DL-address: ";

                            // For example 40 00 00 01 00 shows 256. Tag and address take 5 bytes,
                            // and they are skipped by 5 even when the value was too short to
                            // print.
                            long lTemp = (Convert.ToInt64(m_data.m_byData[j + 1]) << 24)
                                + (Convert.ToInt64(m_data.m_byData[j + 2]) << 16)
                                + (Convert.ToInt64(m_data.m_byData[j + 3]) << 8)
                                + (Convert.ToInt64(m_data.m_byData[j + 4]));

                            sBuffer += lTemp.ToString();
                            sBuffer += "\\par ";
                        }

                        // Next Address
                        j += 5;
                    }

                    // Basic DLCEP Parameters
                    else if (m_data.m_byData[j] == 0x50)
                    {
                        // Tag 0x50 starts an 11-byte block: the tag plus octets j+1 to j+10. Its
                        // three parts are printed independently as far as the array reaches.
                        // Octets j+1 and j+2 need a length above j+2, the sender part needs one
                        // above j+6, and the receiver part one above j+10.
                        if (m_data.m_byData.Length > j + 2)
                        {
                            sBuffer += "\\tab {\\ul Basic DLCEP parameters}\\par ";

                            // Octet 1
                            sBuffer += "\\tab Reply Request: ";

                            // Octet j+1 packs four fields: bit 7 reply request, bits 6 to 4 reuse
                            // discriminator, bit 3 path diversity, bits 2 to 0 protocol version.
                            // For 0xB5 this prints reply requested, discriminator 3, any path and
                            // version 5.
                            if ((m_data.m_byData[j + 1] & 0x80) == 0)
                            {
                                sBuffer += "no reply requested\\par ";
                            }
                            else
                            {
                                sBuffer += "reply requested\\par ";
                            }

                            sBuffer += "\\tab Publisher-DLCEP-Address Reuse Discriminator:\\tab ";
                            // The mask keeps bits 6 to 4, and the shift brings them down to a
                            // value from 0 to 7.
                            i = (m_data.m_byData[j + 1] & 0x70) >> 4;
                            sBuffer += i.ToString();
                            sBuffer += " \\par ";

                            sBuffer += "\\tab Path Diversity: ";

                            if ((m_data.m_byData[j + 1] & 0x08) == 0)
                            {
                                sBuffer += "any path \\par ";
                            }
                            else
                            {
                                sBuffer += "this path\\par ";
                            }

                            sBuffer += "\\tab DL-Protocol Version: ";
                            // The low three bits, so the version shown ranges from 0 to 7.
                            i = (m_data.m_byData[j + 1] & 0x07);
                            sBuffer += i.ToString();
                            sBuffer += " \\par ";

                            // Octet 2
                            sBuffer += "\\tab Sender's DLCEP Class: ";
                            // Octet j+2 packs four 2-bit fields: bits 7 and 6 class, 5 and 4
                            // priority, 3 and 2 address size, 1 and 0 authentication. A value with
                            // no name (class 0, priority 0, size 3, authentication 3) prints the
                            // label with an empty value. For 0x65 the output is PEER DLCEP,
                            // NORMAL, SHORT and SOURCE.
                            i = (m_data.m_byData[j + 2] & 0xC0) >> 6;

                            if (i == 1)
                            {
                                sBuffer += "PEER DLCEP\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "PUBLISHER DLCEP\\par ";
                            }
                            else if (i == 3)
                            {
                                sBuffer += "SUBSCRIBER DLCEP\\par ";
                            }
                            else
                            {
                                sBuffer += "\\par ";
                            }

                            sBuffer += "\\tab DL Priority: ";
                            i = (m_data.m_byData[j + 2] & 0x30) >> 4;

                            if (i == 1)
                            {
                                sBuffer += "URGENT\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "NORMAL\\par ";
                            }
                            else if (i == 3)
                            {
                                sBuffer += "TIME AVAILABLE\\par ";
                            }
                            else
                            {
                                sBuffer += "\\par ";
                            }

                            sBuffer += "\\tab DL-Address Size: ";
                            // Unlike class and priority, size value 0 has a name here, and 3 is
                            // the one left blank.
                            i = (m_data.m_byData[j + 2] & 0x0C) >> 2;

                            if (i == 0)
                            {
                                sBuffer += "VERY SHORT\\par ";
                            }
                            else if (i == 1)
                            {
                                sBuffer += "SHORT\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "LONG\\par ";
                            }
                            else
                            {
                                sBuffer += "\\par ";
                            }

                            sBuffer += "\\tab DLPDU Authentication: ";
                            // No shift is needed because the field already sits in the low two
                            // bits.
                            i = m_data.m_byData[j + 2] & 0x03;

                            if (i == 0)
                            {
                                sBuffer += "ORDINARY\\par ";
                            }
                            else if (i == 1)
                            {
                                sBuffer += "SOURCE\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "MAXIMAL\\par ";
                            }
                            else
                            {
                                sBuffer += "\\par ";
                            }
                        }

                        // The sender part reads octets j+3 to j+6, so the array must extend past
                        // j+6. If it does not, this part is left out while the part above may
                        // still have been printed.
                        if (m_data.m_byData.Length > j + 6)
                        {
                            sBuffer += "\\tab {\\ul Sender DLCEP parameters}\\par ";

                            // Octet 4
                            sBuffer += "\\tab DLCEP Data Delivery Features: ";
                            // Bits 7 and 6 of octet j+3. All four values have names, and 3 falls
                            // to the else branch as CLASSICAL.
                            i = (m_data.m_byData[j + 3] & 0xC0) >> 6;

                            if (i == 0)
                            {
                                sBuffer += "UNORDERED DLC\\par ";
                            }
                            else if (i == 1)
                            {
                                sBuffer += "ORDERED DLC\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "DISORDERED DLC\\par ";
                            }
                            else
                            {
                                sBuffer += "CLASSICAL DLC\\par ";
                            }

                            sBuffer += "\\tab Residual Activity: ";

                            // Bit 5 is residual activity and bit 4 the queue or buffer choice;
                            // each prints one of two words.
                            if ((m_data.m_byData[j + 3] & 0x20) == 0)
                            {
                                sBuffer += "NO\\par ";
                            }
                            else
                            {
                                sBuffer += "YES\\par ";
                            }

                            sBuffer += "\\tab Queue/Buffer: ";

                            if ((m_data.m_byData[j + 3] & 0x10) == 0)
                            {
                                sBuffer += "QUEUE\\par ";
                            }
                            else
                            {
                                sBuffer += "BUFFER\\par ";
                            }

                            sBuffer += "\\tab Maximum Window Size: ";
                            // The low nibble, so the window size shown ranges from 0 to 15.
                            i = (m_data.m_byData[j + 3] & 0x0F);
                            sBuffer += i.ToString();
                            sBuffer += "\\par ";

                            // Octet 5
                            sBuffer += "\\tab Basic-DLC-Parameters Format: ";
                            // Bits 7 to 5 of octet j+4 give 0 to 7. Every value has a case, so no
                            // default is needed, and value 3 prints only an empty paragraph.
                            i = (m_data.m_byData[j + 4] & 0xE0) >> 5;

                            switch (i)
                            {
                                case 0:
                                    sBuffer += "format A\\par ";
                                    break;
                                case 1:
                                    sBuffer += "format B\\par ";
                                    break;
                                case 2:
                                    sBuffer += "format C\\par ";
                                    break;
                                case 3:
                                    sBuffer += "\\par ";
                                    break;
                                case 4:
                                    sBuffer += "format D\\par ";
                                    break;
                                case 5:
                                    sBuffer += "format E\\par ";
                                    break;
                                case 6:
                                    sBuffer += "format F\\par ";
                                    break;
                                case 7:
                                    sBuffer += "format G\\par ";
                                    break;
                            }

                            sBuffer += "\\tab 2-way Data Exchange: ";

                            // Bit 4 is two-way data exchange and bit 2 timeliness. Bit 3 of this
                            // octet is not read.
                            if ((m_data.m_byData[j + 4] & 0x10) == 0)
                            {
                                sBuffer += "NO\\par ";
                            }
                            else
                            {
                                sBuffer += "YES\\par ";
                            }

                            sBuffer += "\\tab Timeliness includes: ";

                            if ((m_data.m_byData[j + 4] & 0x04) == 0)
                            {
                                sBuffer += "NO\\par ";
                            }
                            else
                            {
                                sBuffer += "YES\\par ";
                            }

                            sBuffer += "\\tab Time Stamp Format: ";
                            // The low two bits can only be 0 to 3, so one of the four branches
                            // below always matches.
                            i = (m_data.m_byData[j + 4] & 0x03);

                            if (i == 0)
                            {
                                sBuffer += "format J\\par ";
                            }
                            else if (i == 1)
                            {
                                sBuffer += "format K\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "format L\\par ";
                            }
                            else if (i == 3)
                            {
                                sBuffer += "format M\\par ";
                            }

                            // Octet 6,7
                            sBuffer += "\\tab Maximum DLSDU Size: ";
                            // Octets j+5 and j+6 form a big-endian 16-bit size; 01 00 shows 256,
                            // and the largest value is 65535.
                            i = (256 * m_data.m_byData[j + 5] + m_data.m_byData[j + 6]);
                            sBuffer += i.ToString();
                            sBuffer += "\\par ";
                        }

                        // The receiver part repeats the sender layout in octets j+7 to j+10, so
                        // the array must extend past j+10. The decoding below mirrors the sender
                        // part field for field, only four octets further on.
                        if (m_data.m_byData.Length > j + 10)
                        {
                            // Receiver DLCEP parameters
                            sBuffer += "\\tab {\\ul Receiver DLCEP parameters}\\par ";

                            // Octet 8
                            sBuffer += "\\tab DLCEP Data Delivery Features: ";
                            // Same layout as sender octet j+3: delivery features in bits 7 and 6,
                            // residual activity in bit 5, queue or buffer in bit 4, window size in
                            // the low nibble.
                            i = (m_data.m_byData[j + 7] & 0xC0) >> 6;

                            if (i == 0)
                            {
                                sBuffer += "UNORDERED DLC\\par ";
                            }
                            else if (i == 1)
                            {
                                sBuffer += "ORDERED DLC\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "DISORDERED DLC\\par ";
                            }
                            else
                            {
                                sBuffer += "CLASSICAL DLC\\par ";
                            }

                            sBuffer += "\\tab Residual Activity: ";

                            if ((m_data.m_byData[j + 7] & 0x20) == 0)
                            {
                                sBuffer += "NO\\par ";
                            }
                            else
                            {
                                sBuffer += "YES\\par ";
                            }

                            sBuffer += "\\tab Queue/Buffer: ";

                            if ((m_data.m_byData[j + 7] & 0x10) == 0)
                            {
                                sBuffer += "QUEUE\\par ";
                            }
                            else
                            {
                                sBuffer += "BUFFER\\par ";
                            }

                            sBuffer += "\\tab Maximum Window Size: ";
                            i = (m_data.m_byData[j + 7] & 0x0F);
                            sBuffer += i.ToString();
                            sBuffer += "\\par ";

                            // Octet 9
                            sBuffer += "\\tab Basic-DLC-Parameters Format: ";
                            // Same layout as sender octet j+4; format value 3 again prints an
                            // empty value.
                            i = (m_data.m_byData[j + 8] & 0xE0) >> 5;

                            switch (i)
                            {
                                case 0:
                                    sBuffer += "format A\\par ";
                                    break;
                                case 1:
                                    sBuffer += "format B\\par ";
                                    break;
                                case 2:
                                    sBuffer += "format C\\par ";
                                    break;
                                case 3:
                                    sBuffer += "\\par ";
                                    break;
                                case 4:
                                    sBuffer += "format D\\par ";
                                    break;
                                case 5:
                                    sBuffer += "format E\\par ";
                                    break;
                                case 6:
                                    sBuffer += "format F\\par ";
                                    break;
                                case 7:
                                    sBuffer += "format G\\par ";
                                    break;
                            }

                            sBuffer += "\\tab 2-way Data Exchange: ";

                            if ((m_data.m_byData[j + 8] & 0x10) == 0)
                            {
                                sBuffer += "NO\\par ";
                            }
                            else
                            {
                                sBuffer += "YES\\par ";
                            }

                            sBuffer += "\\tab Timeliness includes: ";

                            if ((m_data.m_byData[j + 8] & 0x04) == 0)
                            {
                                sBuffer += "NO\\par ";
                            }
                            else
                            {
                                sBuffer += "YES\\par ";
                            }

                            sBuffer += "\\tab Time Stamp Format: ";
                            i = (m_data.m_byData[j + 8] & 0x03);

                            if (i == 0)
                            {
                                sBuffer += "format J\\par ";
                            }
                            else if (i == 1)
                            {
                                sBuffer += "format K\\par ";
                            }
                            else if (i == 2)
                            {
                                sBuffer += "format L\\par ";
                            }
                            else if (i == 3)
                            {
                                sBuffer += "format M\\par ";
                            }

                            // Octet 10,11
                            sBuffer += "\\tab Maximum DLSDU size: ";
                            // Octets j+9 and j+10, high byte first, giving 0 to 65535.
                            i = (256 * m_data.m_byData[j + 9] + m_data.m_byData[j + 10]);
                            sBuffer += i.ToString();
                            sBuffer += "\\par ";
                        }

                        // The whole 11-byte block is skipped even if parts of it were not printed
                        // because the array was short. In that case j ends up past the end and the
                        // loop stops.
                        j += 11;
                    }

                    // Closes the entry. If the byte after the address was neither 0x40 nor 0x50,
                    // nothing was consumed, and the next pass reads that byte as the next address
                    // type.
                    sBuffer += "\\par ";
                }

                // One more blank paragraph ends the parameter list section.
                sBuffer += "\\par ";
            }

            // Closes the group opened by {\rtf1. Every inner group above is balanced, so this
            // single brace ends the document.
            sBuffer += "}";

            return sBuffer;
        }


        /// <summary>
        /// Builds the RTF text for an address-list query. Byte 0 is not decoded, bytes 1 and 2 hold
        /// selection flags, bytes 3 to 6 are a big-endian request identifier, and address entries
        /// start at byte 7 with no parameter blocks after them. As in the report decoder, each part
        /// appears only when the array is long enough.
        /// </summary>
        private string DecodeAddressListQuery()
        {
            // A null or empty array returns an empty string, so no RTF header is produced.
            if (m_data.m_byData == null || m_data.m_byData.Length < 1)
            {
                return "";
            }

            int i;
            string sBuffer = "";

            // RTF-Code
            sBuffer += "{\\rtf1";
            sBuffer += "\\tx3000 ";

            // Header
            sBuffer += "{\\b \\ul Address List Query\\par}\\line ";

            // Selection Criteria
            if (m_data.m_byData.Length >= 3)
            {
                // Both flag bytes are needed, so a 2-byte array shows no criteria at all. Each
                // flag is one bit, printed as yes or no.
                sBuffer += "Selection Criteria:";

                sBuffer += "\\tab Include standard addresses: ";

                // Byte 1 uses bits 7, 3, 2, 1 and 0; bits 6 to 4 are not read. For 0x83 the five
                // lines read yes, no, no, yes, yes.
                if ((m_data.m_byData[1] & 0x80) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab DLSEP-address: ";

                if ((m_data.m_byData[1] & 0x08) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Subscriber DLCEP: ";

                if ((m_data.m_byData[1] & 0x04) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Publisher DLCEP: ";

                if ((m_data.m_byData[1] & 0x02) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Peer DLCEP: ";

                if ((m_data.m_byData[1] & 0x01) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Constrained responder DLSAP-address: ";

                // Byte 2 uses its low five bits, from bit 4 (constrained responder) down to bit 0
                // (group address). For example 0x11 gives yes only for constrained responder and
                // group.
                if ((m_data.m_byData[2] & 0x10) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Unconstrained responder DLSAP-address: ";

                if ((m_data.m_byData[2] & 0x08) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Initiator DLSAP-address: ";

                if ((m_data.m_byData[2] & 0x04) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Basic DLSAP-address: ";

                if ((m_data.m_byData[2] & 0x02) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";

                sBuffer += "\\tab Group DL-address: ";

                if ((m_data.m_byData[2] & 0x01) == 0)
                {
                    sBuffer += "no";
                }
                else
                {
                    sBuffer += "yes";
                }

                sBuffer += "\\par ";
            }

            // Request-Identifier
            if (m_data.m_byData.Length >= 7)
            {
                sBuffer += "Request Identifier:\\tab ";

                // Same big-endian 32-bit construction as the report's identifier, but at bytes 3
                // to 6 because two flag bytes come first.
                long lTemp = (Convert.ToInt64(m_data.m_byData[3]) << 24)
                + (Convert.ToInt64(m_data.m_byData[4]) << 16)
                + (Convert.ToInt64(m_data.m_byData[5]) << 8)
                + (Convert.ToInt64(m_data.m_byData[6]));

                sBuffer += lTemp.ToString();
                sBuffer += "\\par ";
            }

            // DL-Address Parameter List
            if (m_data.m_byData.Length >= 8)
            {
                sBuffer += "DL-Address Parameter List:";

                // The list starts right after the 7-byte prefix.
                int j = 7;

                // No end marker is recognized here. Every byte, even 0x00, is read as a type byte,
                // and 0x00, with bit 0x10 clear, is taken as a short entry that consumes 3 bytes.
                while (m_data.m_byData.Length > j)
                {
                    switch (m_data.m_byData[j])
                    {
                        case 0x20:
                            sBuffer += "\\tab short group DL-address";
                            break;
                        case 0x21:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is BASIC";
                            break;
                        case 0x24:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is INITIATOR";
                            break;
                        case 0x25:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
                            break;
                        case 0x26:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
                            break;
                        case 0x28:
                            sBuffer += "\\tab short DLCEP-address of a peer DLCEP";
                            break;
                        case 0x29:
                            sBuffer += "\\tab short DLCEP-address of a publisher DLCEP";
                            break;
                        case 0x2A:
                            sBuffer += "\\tab short DLCEP-address of a subscriber DLCEP’s publisher";
                            break;
                        case 0x2B:
                            sBuffer += "\\tab short DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
                            break;
                        case 0x2C:
                            sBuffer += "\\tab short DLSEP-address";
                            break;
                        case 0x30:
                            sBuffer += "\\tab long group DL-address";
                            break;
                        case 0x31:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is BASIC";
                            break;
                        case 0x34:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is INITIATOR";
                            break;
                        case 0x35:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
                            break;
                        case 0x36:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
                            break;
                        case 0x38:
                            sBuffer += "\\tab long DLCEP-address of a peer DLCEP";
                            break;
                        case 0x39:
                            sBuffer += "\\tab long DLCEP-address of a publisher DLCEP";
                            break;
                        case 0x3A:
                            sBuffer += "\\tab long DLCEP-address of a subscriber DLCEP’s publisher";
                            break;
                        case 0x3B:
                            sBuffer += "\\tab long DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
                            break;
                        case 0x3C:
                            sBuffer += "\\tab long DLSEP-address";
                            break;
                        default:
                            sBuffer += string.Format("\\tab 0x{0:X2}", m_data.m_byData[j]);
                            break;
                    }

                    sBuffer += "\\par ";

                    // Bit 0x10 again selects the short (3-byte) or long (5-byte) entry size. A
                    // cut-off entry prints no value, and the advance moves j past the end.
                    if ((m_data.m_byData[j] & 0x10) == 0)
                    {
                        if (m_data.m_byData.Length > j + 2)
                        {
                            sBuffer += "\\tab DL-Address: ";

                            // For example 28 00 0A shows 10.
                            i = (256 * m_data.m_byData[j + 1] + m_data.m_byData[j + 2]);
                            sBuffer += i.ToString();
                            sBuffer += "\\par ";
                        }

                        // Next Address
                        j += 3;
                    }
                    else
                    {
                        if (m_data.m_byData.Length > j + 4)
                        {
                            sBuffer += "\\tab DL-Address: ";

                            // For example 38 00 00 01 00 shows 256.
                            long lTemp = (Convert.ToInt64(m_data.m_byData[j + 1]) << 24)
                                + (Convert.ToInt64(m_data.m_byData[j + 2]) << 16)
                                + (Convert.ToInt64(m_data.m_byData[j + 3]) << 8)
                                + (Convert.ToInt64(m_data.m_byData[j + 4]));

                            sBuffer += lTemp.ToString();
                            sBuffer += "\\par ";
                        }

                        // Next Address
                        j += 5;
                    }

                    // Each entry is followed by one blank paragraph.
                    sBuffer += "\\par ";
                }

                sBuffer += "\\par ";
            }

            sBuffer += "}";

            return sBuffer;
        }


        /// <summary>
        /// Builds the RTF text for an address-list reply. Byte 0 is not decoded, bytes 1 to 4 are
        /// the big-endian request identifier, and the address list starts at byte 5. Unlike the
        /// query, the list can also end early: at a 0x00 byte, or after a 0x10 continuation
        /// identifier, as well as at the end of the array.
        /// </summary>
        private string DecodeAddressListReply()
        {
            // A null or empty array returns an empty string, so no RTF header is produced.
            if (m_data.m_byData == null || m_data.m_byData.Length < 1)
            {
                return "";
            }

            int i;
            string sBuffer = "";

            // RTF-Code
            sBuffer += "{\\rtf1";
            sBuffer += "\\tx3000 ";

            // Header
            sBuffer += "{\\b \\ul Address List Reply\\par}\\line ";

            // Request-Identifier
            if (m_data.m_byData.Length >= 5)
            {
                sBuffer += "Request Identifier:\\tab ";

                // For example 00 00 00 2A gives 42; the widening to Int64 keeps values of
                // 0x80000000 and above positive.
                long lTemp = (Convert.ToInt64(m_data.m_byData[1]) << 24)
                    + (Convert.ToInt64(m_data.m_byData[2]) << 16)
                    + (Convert.ToInt64(m_data.m_byData[3]) << 8)
                    + (Convert.ToInt64(m_data.m_byData[4]));

                sBuffer += lTemp.ToString();
                sBuffer += "\\par ";
            }

            // DL-Address Parameter List
            if (m_data.m_byData.Length >= 6)
            {
                sBuffer += "DL-Address Parameter List:";

                // The list starts right after the 5-byte prefix.
                int j = 5;

                while (m_data.m_byData.Length > j)
                {
                    // End of DL-Address Parameter List
                    if (m_data.m_byData[j] == 0x00)
                    {
                        // A 0x00 type byte ends the list, and any bytes after it are ignored.
                        break;
                    }

                    // Continuation-Identifier
                    if (m_data.m_byData[j] == 0x10)
                    {
                        // 0x10 has to be tested before the address switch, because its bit 0x10 is
                        // set and it would otherwise be read as a long address type. If fewer than
                        // four bytes follow it, the loop stops without printing anything for it.
                        if (m_data.m_byData.Length <= j + 4)
                        {
                            break;
                        }

                        sBuffer += "\\tab Continuation Identifier: ";

                        // Four bytes after the tag, high byte first; for example 10 00 00 00 05
                        // shows 5.
                        long lTemp = (Convert.ToInt64(m_data.m_byData[j + 1]) << 24)
                            + (Convert.ToInt64(m_data.m_byData[j + 2]) << 16)
                            + (Convert.ToInt64(m_data.m_byData[j + 3]) << 8)
                            + (Convert.ToInt64(m_data.m_byData[j + 4]));

                        sBuffer += lTemp.ToString();
                        sBuffer += "\\par ";

                        // The continuation identifier is the last item read, and any bytes after
                        // it are ignored.
                        break;
                    }

                    switch (m_data.m_byData[j])
                    {
                        case 0x20:
                            sBuffer += "\\tab short group DL-address";
                            break;
                        case 0x21:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is BASIC";
                            break;
                        case 0x24:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is INITIATOR";
                            break;
                        case 0x25:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
                            break;
                        case 0x26:
                            sBuffer += "\\tab short DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
                            break;
                        case 0x28:
                            sBuffer += "\\tab short DLCEP-address of a peer DLCEP";
                            break;
                        case 0x29:
                            sBuffer += "\\tab short DLCEP-address of a publisher DLCEP";
                            break;
                        case 0x2A:
                            sBuffer += "\\tab short DLCEP-address of a subscriber DLCEP’s publisher";
                            break;
                        case 0x2B:
                            sBuffer += "\\tab short DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
                            break;
                        case 0x2C:
                            sBuffer += "\\tab short DLSEP-address";
                            break;
                        case 0x30:
                            sBuffer += "\\tab long group DL-address";
                            break;
                        case 0x31:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is BASIC";
                            break;
                        case 0x34:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is INITIATOR";
                            break;
                        case 0x35:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
                            break;
                        case 0x36:
                            sBuffer += "\\tab long DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
                            break;
                        case 0x38:
                            sBuffer += "\\tab long DLCEP-address of a peer DLCEP";
                            break;
                        case 0x39:
                            sBuffer += "\\tab long DLCEP-address of a publisher DLCEP";
                            break;
                        case 0x3A:
                            sBuffer += "\\tab long DLCEP-address of a subscriber DLCEP’s publisher";
                            break;
                        case 0x3B:
                            sBuffer += "\\tab long DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
                            break;
                        case 0x3C:
                            sBuffer += "\\tab long DLSEP-address";
                            break;
                        default:
                            sBuffer += string.Format("\\tab 0x{0:X2}", m_data.m_byData[j]);
                            break;
                    }

                    sBuffer += "\\par ";

                    // Same entry sizing as the other decoders: 3 bytes when bit 0x10 is clear, 5
                    // when it is set. A cut-off entry shows only its label.
                    if ((m_data.m_byData[j] & 0x10) == 0)
                    {
                        if (m_data.m_byData.Length > j + 2)
                        {
                            sBuffer += "\\tab DL-Address: ";

                            i = (256 * m_data.m_byData[j + 1] + m_data.m_byData[j + 2]);
                            sBuffer += i.ToString();
                            sBuffer += "\\par ";
                        }

                        // Next Address
                        j += 3;
                    }
                    else
                    {
                        if (m_data.m_byData.Length > j + 4)
                        {
                            sBuffer += "\\tab DL-Address: ";

                            long lTemp = (Convert.ToInt64(m_data.m_byData[j + 1]) << 24)
                                + (Convert.ToInt64(m_data.m_byData[j + 2]) << 16)
                                + (Convert.ToInt64(m_data.m_byData[j + 3]) << 8)
                                + (Convert.ToInt64(m_data.m_byData[j + 4]));

                            sBuffer += lTemp.ToString();
                            sBuffer += "\\par ";
                        }

                        // Next Address
                        j += 5;
                    }

                    // Each entry is followed by one blank paragraph, and the section gets one more
                    // after the loop.
                    sBuffer += "\\par ";
                }

                sBuffer += "\\par ";
            }

            sBuffer += "}";

            return sBuffer;
        }

        #endregion

        /// <summary>
        /// Int-backed enum with the fixed values 0, 1 and 2, so its members can be cast to and from
        /// those integers.
        /// </summary>
        private enum eErrorType : int
        {
            eStandard = 0,
            ePI = 1,
            eOD = 2,
        }
    }
}
