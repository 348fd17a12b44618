/*
 * Turns the raw parameter bytes of one telegram into a Rich Text Format (RTF) description that
 * labels each decoded field. DecodeDllParameters picks a decoder from the telegram class in
 * m_data. Each decoder checks that m_byParam is long enough, opens an RTF group and adds one
 * "label, tab, value" line per field, using masks and shifts on fixed byte positions. It returns
 * "" when there is nothing to show. DecodeCA also reads the connection table in m_TelHandler,
 * keyed by the telegram's address key, to learn how its bytes are laid out. Without a usable table
 * entry it either decodes connectionless fields or returns "". Set m_data before calling
 * DecodeDllParameters; m_TelHandler may be left null.
 */
using System;
using System.Collections.Generic;


using jalreLin;

using isFdtStatusBar4lib;

using System.Diagnostics;

namespace velvaRix
{
    public partial class ParamDecoder_FF
    {
        /// <summary>
        /// Telegram being decoded: m_eClass chooses the decoder and m_byParam holds the bytes it
        /// reads. DecodeDllParameters reads m_eClass without a null check, so assign this field
        /// first.
        /// </summary>
        public TelegramData_FF_DLL m_data;

        /// <summary>
        /// Only DecodeCA reads this field. When it is null, the connection-dependent layout is
        /// skipped and DecodeCA can only print the connectionless fields or return "".
        /// </summary>
        public TelegramHandler m_TelHandler;

        /// <summary>
        /// Returns an RTF document for the decoded parameters, or "" when the class has no decoder
        /// here or the decoder's length check fails. Classes that come as a numbered pair, such as
        /// EC1 and EC2, share one decoder, so both members of a pair give the same output for the
        /// same bytes.
        /// </summary>
        public string DecodeDllParameters()
        {
            string sDecodedParam = "";
            // Any class value not listed leaves the initial "" unchanged, just like the explicit
            // CT, PR, RT and CL cases further down.
            switch (m_data.m_eClass)
            {
                case eFF_DllClass.eEC1:
                    sDecodedParam = DecodeEC();
                    break;
                case eFF_DllClass.eEC2:
                    sDecodedParam = DecodeEC();
                    break;
                case eFF_DllClass.eDC1:
                    sDecodedParam = DecodeDC();
                    break;
                case eFF_DllClass.eDC2:
                    sDecodedParam = DecodeDC();
                    break;
                case eFF_DllClass.eRC1:
                    sDecodedParam = DecodeRC();
                    break;
                case eFF_DllClass.eRC2:
                    sDecodedParam = DecodeRC();
                    break;
                case eFF_DllClass.eCA1:
                    // The second argument tells DecodeCA whether to print connectionless fields
                    // when no connection layout is known. The acknowledgment, compel-data and
                    // exchange-data classes pass true, so they still produce output without a
                    // connection entry.
                    sDecodedParam = DecodeCA("COMPEL ACKNOWLEDGMENT", true);
                    break;
                case eFF_DllClass.eCA2:
                    sDecodedParam = DecodeCA("COMPEL ACKNOWLEDGMENT", true);
                    break;
                case eFF_DllClass.eCD1:
                    sDecodedParam = DecodeCA("COMPEL DATA", true);
                    break;
                case eFF_DllClass.eCD2:
                    sDecodedParam = DecodeCA("COMPEL DATA", true);
                    break;
                case eFF_DllClass.eED1:
                    sDecodedParam = DecodeCA("EXCHANGE DATA", true);
                    break;
                case eFF_DllClass.eED2:
                    sDecodedParam = DecodeCA("EXCHANGE DATA", true);
                    break;
                case eFF_DllClass.eDT1:
                    // DT1 passes false, so DecodeCA returns "" unless a connection layout is
                    // found, and unlike DT2 and DT3 there is no second attempt.
                    sDecodedParam = DecodeCA("DATA", false);
                    break;
                case eFF_DllClass.eDT2:
                {
                    sDecodedParam = DecodeCA("DATA", false);
                    // An empty result means DecodeCA found no usable connection entry, or
                    // m_byParam was null or empty. In that case the same bytes are handed to
                    // DecodeSR under the "DATA" header.
                    if (sDecodedParam.Length == 0)
                    {
                        sDecodedParam = DecodeSR("DATA");
                    }
                    break;
                }
                case eFF_DllClass.eDT3:
                {
                    sDecodedParam = DecodeCA("DATA", false);
                    // Same fallback as DT2: DecodeSR is tried only when the connection-dependent
                    // decode produced nothing.
                    if (sDecodedParam.Length == 0)
                    {
                        sDecodedParam = DecodeSR("DATA");
                    }
                    break;
                }
                case eFF_DllClass.eDT4:
                    // DT4 and DT5 pass true, so without a connection entry their first byte is
                    // shown as connectionless priority and transaction index.
                    sDecodedParam = DecodeCA("DATA", true);
                    break;
                case eFF_DllClass.eDT5:
                    sDecodedParam = DecodeCA("DATA", true);
                    break;
                case eFF_DllClass.eSR:
                    // Status responses go straight to DecodeSR with their own header and never
                    // consult the connection table.
                    sDecodedParam = DecodeSR("STATUS RESPONSE");            
                    break;
                case eFF_DllClass.eTD:
                    sDecodedParam = DecodeTD();
                    break;
                case eFF_DllClass.eRQ:
                    sDecodedParam = DecodeRQ();
                    break;
                case eFF_DllClass.eRR:
                    sDecodedParam = DecodeRR();
                    break;
                case eFF_DllClass.ePN:
                    sDecodedParam = DecodePN();
                    break;
                case eFF_DllClass.ePT:
                    // Pass-token, execute-sequence and request-interval telegrams share DecodePT;
                    // only the header text passed in differs.
                    sDecodedParam = DecodePT("PASS TOKEN");
                    break;
                case eFF_DllClass.eES:
                    sDecodedParam = DecodePT("EXECUTE SEQUENCE");
                    break;
                case eFF_DllClass.eRI:
                    sDecodedParam = DecodePT("REQUEST INTERVAL");
                    break;
                // These four classes get no description; each case breaks with an empty string.
                case eFF_DllClass.eCT:
                    break;
                case eFF_DllClass.ePR:
                    break;
                case eFF_DllClass.eRT:
                    break;
                case eFF_DllClass.eCL:
                    break;
            }
            // Callers can test Length == 0 to tell "nothing decoded" apart from a filled RTF
            // document.
            return sDecodedParam;
        }

        // decodes parameters of an ESTABLISH CONNECTION {EC}, 
        // DLL(A) -> DLL(B),
        // DLC Basic Attributes are transfered
        private string DecodeEC()
        {
            // Fourteen bytes are needed because the last field read, the receiving maximum DLSDU
            // size, occupies bytes 12 and 13.
            if (m_data.m_byParam == null || m_data.m_byParam.Length < 14)
            {
                return "";
            }
            int iDecodedValue;
            string sDecodedParam = "";
                                    
            // Opens the RTF group that the final "}" closes. \tx3000 sets a tab stop so every
            // value after \tab starts in the same column.
            sDecodedParam += @"{\rtf1";
            sDecodedParam += @"\tx3000 ";
            sDecodedParam += @"{\b \ul ESTABLISH CONNECTION\par}\line ";
            sDecodedParam += @"{\b DLC Basic Attributes\par}\line ";
            
            sDecodedParam += @"Reply Request:\tab ";
            // Byte 0 packs four fields: bit 7 reply request, bits 6-4 reuse discriminator, bit 3
            // path diversity, bits 2-0 protocol version. For example 0x9A gives reply requested,
            // discriminator 1, "this path" and version 2.
            if ((m_data.m_byParam[0] & 0x80) == 0)
            {
                sDecodedParam += @"no reply requested\par ";
            }
            else
            {
                sDecodedParam += @"reply requested\par ";
            }

            sDecodedParam += @"Publisher-DLCEP-Address Reuse Discriminator:\line\tab ";
            // The 0x70 mask keeps the three discriminator bits and the shift by 4 moves them down,
            // so the printed value ranges from 0 to 7.
            iDecodedValue = (m_data.m_byParam[0] & 0x70) >> 4;
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @" \par ";


            sDecodedParam += @"Path Diversity:\tab ";
            if ((m_data.m_byParam[0] & 0x08) == 0)
            {
                sDecodedParam += @"any path \par ";
            }
            else
            {
                sDecodedParam += @"this path\par ";
            }

            sDecodedParam += @"DL-Protocol Version:\tab ";
            iDecodedValue = (m_data.m_byParam[0] & 0x07);
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @" \par ";            

            sDecodedParam += @"Sender's DLCEP Class:\tab ";
            // Byte 1 holds class (bits 7-6), priority (5-4), address size (3-2) and authentication
            // (1-0). Codes without a name (class or priority 0, size or authentication 3) print an
            // empty value line. For example 0x5E gives PEER DLCEP, URGENT, an empty size line and
            // MAXIMAL.
            iDecodedValue = (m_data.m_byParam[1] & 0xC0) >> 6;
            if (iDecodedValue == 1)
            {
                sDecodedParam += @"PEER DLCEP\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"PUBLISHER DLCEP\par ";
            }
            else if (iDecodedValue == 3)
            {
                sDecodedParam += @"SUBSCRIBER DLCEP\par ";
            }
            else
            {
                sDecodedParam += @"\par ";
            }

            sDecodedParam += @"DL Priority:\tab ";
            iDecodedValue = (m_data.m_byParam[1] & 0x30) >> 4;
            if (iDecodedValue == 1)
            {
                sDecodedParam += @"URGENT\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"NORMAL\par ";
            }
            else if (iDecodedValue == 3)
            {
                sDecodedParam += @"TIME AVAILABLE\par ";
            }
            else
            {
                sDecodedParam += @"\par ";
            }

            sDecodedParam += @"DL-Address Size:\tab ";
            iDecodedValue = (m_data.m_byParam[1] & 0x0C) >> 2;
            if (iDecodedValue == 0)
            {
                sDecodedParam += @"VERY SHORT\par ";
            }
            else if (iDecodedValue == 1)
            {
                sDecodedParam += @"SHORT\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"LONG\par ";
            }
            else
            {
                sDecodedParam += @"\par ";
            }

            sDecodedParam += @"DLPDU Authentication:\tab ";
            iDecodedValue = (m_data.m_byParam[1] & 0x03);
            if (iDecodedValue == 0)
            {
                sDecodedParam += @"ORDINARY\par ";
            }
            else if (iDecodedValue == 1)
            {
                sDecodedParam += @"SOURCE\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"MAXIMAL\par ";
            }
            else
            {
                sDecodedParam += @"\par ";
            }

            sDecodedParam += @"Sender's Maximum Confirm Delay for DL-CONNECT, DL-RESET and DL-SUBSCRIBER-QUERY requests:\line\tab ";
            // Bytes 2 and 3 form a big-endian 16-bit value, high byte times 0x100 plus low byte.
            // For example 0x01,0xF4 gives 500. Only the all-ones value 0xFFFF is shown as
            // UNLIMITED.
            iDecodedValue = 0x100 * m_data.m_byParam[2] + m_data.m_byParam[3];
            if (iDecodedValue == 0xFFFF)
            {
                sDecodedParam += @"UNLIMITED";
            }
            else
            {
                sDecodedParam += iDecodedValue.ToString();
            }
            sDecodedParam += @"\par ";

            sDecodedParam += @"Sender's Maximum Confirm Delay for DL-DATA requests:\line\tab ";
            // Same big-endian pairing and UNLIMITED rule, using bytes 4 and 5 for the DL-DATA
            // delay.
            iDecodedValue = 0x100 * m_data.m_byParam[4] + m_data.m_byParam[5];
            if (iDecodedValue == 0xFFFF)
            {
                sDecodedParam += @"UNLIMITED";
            }
            else
            {
                sDecodedParam += iDecodedValue.ToString();
            }
            sDecodedParam += @"\par ";

            // Bytes 6-9 describe the sending direction and bytes 10-13 the receiving direction,
            // each decoded with an identical bit layout.
            sDecodedParam += @"\line{\b DLC Attributes when sending \par}\line ";

            sDecodedParam += @"DLCEP Data Delivery Features:\tab ";
            // Byte 6: bits 7-6 delivery features (all four codes named, 3 is CLASSICAL), bit 5
            // residual activity, bit 4 queue or buffer, bits 3-0 window size. For example 0x73
            // gives ORDERED DLC, residual YES, BUFFER, window 3.
            iDecodedValue = (m_data.m_byParam[6] & 0xC0) >> 6;
            if (iDecodedValue == 0)
            {
                sDecodedParam += @"UNORDERED DLC\par ";
            }
            else if (iDecodedValue == 1)
            {
                sDecodedParam += @"ORDERED DLC\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"DISORDERED DLC\par ";
            }
            else
            {
                sDecodedParam += @"CLASSICAL DLC\par ";
            }

            sDecodedParam += @"Residual Activity:\tab ";
            if ((m_data.m_byParam[6] & 0x20) == 0)
            {
                sDecodedParam += @"NO\par ";
            }
            else
            {
                sDecodedParam += @"YES\par ";
            }

            sDecodedParam += @"Queue/Buffer:\tab ";
            if ((m_data.m_byParam[6] & 0x10) == 0)
            {
                sDecodedParam += @"QUEUE\par ";
            }
            else
            {
                sDecodedParam += @"BUFFER\par ";
            }

            sDecodedParam += @"Maximum Window Size:\tab ";
            iDecodedValue = (m_data.m_byParam[6] & 0x0F);
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @"\par ";

            sDecodedParam += @"Basic-DLC-Parameters Format:\tab ";
            // Byte 7 bits 7-5 give the parameter format. Code 3 prints an empty value and codes
            // 4-7 map to D-G, so from D onward the letter is not code plus A. DecodeCA uses the
            // same code-to-letter mapping, read from the same bit positions of the stored
            // connection byte.
            iDecodedValue = (m_data.m_byParam[7] & 0xE0) >> 5;
            switch (iDecodedValue)
            {
                case 0:
                    sDecodedParam += @"format A\par ";
                    break;
                case 1:
                    sDecodedParam += @"format B\par ";
                    break;
                case 2:
                    sDecodedParam += @"format C\par ";
                    break;
                case 3:
                    sDecodedParam += @"\par ";
                    break;
                case 4:
                    sDecodedParam += @"format D\par ";
                    break;
                case 5:
                    sDecodedParam += @"format E\par ";
                    break;
                case 6:
                    sDecodedParam += @"format F\par ";
                    break;
                case 7:
                    sDecodedParam += @"format G\par ";
                    break;
            }

            // Byte 7 bit 4 is 2-way exchange and bit 2 is timeliness. Bit 3 is not decoded.
            sDecodedParam += @"2-way Data Exchange:\tab ";
            if ((m_data.m_byParam[7] & 0x10) == 0)
            {
                sDecodedParam += @"NO\par ";
            }
            else
            {
                sDecodedParam += @"YES\par ";
            }

            sDecodedParam += @"Timeliness includes:\tab ";
            if ((m_data.m_byParam[7] & 0x04) == 0)
            {
                sDecodedParam += @"NO\par ";
            }
            else
            {
                sDecodedParam += @"YES\par ";
            }

            sDecodedParam += @"Time Stamp Format:\tab ";
            // Bits 1-0 cover all four codes, so a timestamp format line (J to M) is always
            // written. DecodeCA reads these same bits from the connection byte to decide how many
            // timestamp bytes follow.
            iDecodedValue = (m_data.m_byParam[7] & 0x03);
            if (iDecodedValue == 0)
            {
                sDecodedParam += @"format J\par ";
            }
            else if (iDecodedValue == 1)
            {
                sDecodedParam += @"format K\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"format L\par ";
            }
            else if (iDecodedValue == 3)
            {
                sDecodedParam += @"format M\par ";
            }

            sDecodedParam += @"Maximum DLSDU Size:\tab ";
            // Big-endian 16-bit size from bytes 8-9, printed as is, with no value treated
            // specially, unlike the delay fields.
            iDecodedValue = 0x100 * m_data.m_byParam[8] + m_data.m_byParam[9];
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @"\par ";

            sDecodedParam += @"\line{\b DLC Attributes when receiving \par}\line ";

            sDecodedParam += @"DLCEP Data Delivery Features:\tab ";
            // Byte 10 repeats byte 6's layout for the receiving side.
            iDecodedValue = (m_data.m_byParam[10] & 0xC0) >> 6;
            if (iDecodedValue == 0)
            {
                sDecodedParam += @"UNORDERED DLC\par ";
            }
            else if (iDecodedValue == 1)
            {
                sDecodedParam += @"ORDERED DLC\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"DISORDERED DLC\par ";
            }
            else
            {
                sDecodedParam += @"CLASSICAL DLC\par ";    
            }

            sDecodedParam += @"Residual Activity:\tab ";
            if ((m_data.m_byParam[10] & 0x20) == 0)
            {
                sDecodedParam += @"NO\par ";
            }
            else
            {
                sDecodedParam += @"YES\par ";
            }

            sDecodedParam += @"Queue/Buffer:\tab ";
            if ((m_data.m_byParam[10] & 0x10) == 0)
            {
                sDecodedParam += @"QUEUE\par ";
            }
            else
            {
                sDecodedParam += @"BUFFER\par ";
            }

            sDecodedParam += @"Maximum Window Size:\tab ";
            iDecodedValue = (m_data.m_byParam[10] & 0x0F);
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @"\par ";

            sDecodedParam += @"Basic-DLC-Parameters Format:\tab ";
            // Byte 11 repeats byte 7's layout, including the empty value for format code 3.
            iDecodedValue = (m_data.m_byParam[11] & 0xE0) >> 5;
            switch (iDecodedValue)
            {
                case 0:
                    sDecodedParam += @"format A\par ";
                    break;
                case 1:
                    sDecodedParam += @"format B\par ";
                    break;
                case 2:
                    sDecodedParam += @"format C\par ";
                    break;
                case 3:
                    sDecodedParam += @"\par ";
                    break;
                case 4:
                    sDecodedParam += @"format D\par ";
                    break;
                case 5:
                    sDecodedParam += @"format E\par ";
                    break;
                case 6:
                    sDecodedParam += @"format F\par ";
                    break;
                case 7:
                    sDecodedParam += @"format G\par ";
                    break;
            }

            sDecodedParam += @"2-way Data Exchange:\tab ";
            if ((m_data.m_byParam[11] & 0x10) == 0)
            {
                sDecodedParam += @"NO\par ";
            }
            else
            {
                sDecodedParam += @"YES\par ";
            }

            sDecodedParam += @"Timeliness includes:\tab ";
            if ((m_data.m_byParam[11] & 0x04) == 0)
            {
                sDecodedParam += @"NO\par ";
            }
            else
            {
                sDecodedParam += @"YES\par ";
            }

            sDecodedParam += @"Time Stamp Format:\tab ";
            iDecodedValue = (m_data.m_byParam[11] & 0x03);
            if (iDecodedValue == 0)
            {
                sDecodedParam += @"format J\par ";
            }
            else if (iDecodedValue == 1)
            {
                sDecodedParam += @"format K\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"format L\par ";
            }
            else if (iDecodedValue == 3)
            {
                sDecodedParam += @"format M\par ";
            }

            sDecodedParam += @"Maximum DLSDU size:\tab ";
            // Bytes 12-13 are the highest index read, which is why the length check at the top
            // asks for 14 bytes.
            iDecodedValue = 0x100 * m_data.m_byParam[12] + m_data.m_byParam[13];
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @"\par ";
            // Closes the RTF group opened by "{\rtf1"; without it the returned text is not a
            // complete RTF document.
            sDecodedParam += @"}";
            return sDecodedParam;

        }

        // decodes parameters of a DISCONNECT CONNECTION {DC}, 
        // DLL(A) <-> DLL(B),
        // a confirmation is signaled to the requestor platform
        // a confirmation may also be produced by the DLL itself
        private string DecodeDC()
        {
            // Only bytes 0 and 1 are read, so two bytes are enough.
            if (m_data.m_byParam == null || m_data.m_byParam.Length < 2)
            {
                return "";
            }
            int iDecodedValue;
            string sDecodedParam = "";
                                                
            sDecodedParam += @"{\rtf1";
            sDecodedParam += @"\tx3000 ";
            sDecodedParam += @"{\b \ul DISCONNECT CONNECTION\par}\line ";
            sDecodedParam += @"Reply Request:\tab ";
            // Byte 0 uses the same bit 7 reply flag and bits 2-0 protocol version as the establish
            // telegram. Bits 6-3 are not shown here.
            if ((m_data.m_byParam[0] & 0x80) == 0)
            {
                sDecodedParam += @"no reply requested\par ";
            }
            else
            {
                sDecodedParam += @"reply requested\par ";
            }

            sDecodedParam += @"DL-Protocol Version:\tab ";
            iDecodedValue = (m_data.m_byParam[0] & 0x07);
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @"\par ";

            sDecodedParam += @"Reason for DLPDU:\tab ";
            // Byte 1 is matched as a whole reason code, not as bit fields. A code not in the list
            // writes nothing after the label, but the line is still ended by the \par below.
            switch (m_data.m_byParam[1])
            {
                case 0x00:
                    sDecodedParam += @"user-originated disconnection - normal condition";
                    break;
                case 0x02:
                    sDecodedParam += @"user-originated disconnection - abnormal condition";
                    break;
                case 0x1E:
                    // Inside these strings \line\tab breaks long reason text onto a second line
                    // that starts at the value column.
                    sDecodedParam += @"user-originated disconnection or connection rejection\line\tab- reason unspecified";
                    break;
                case 0x20:
                    sDecodedParam += @"user-originated connection rejection - connection not authorized,\line\tab permanent condition";
                    break;
                case 0x21:
                    sDecodedParam += @"user-originated connection rejection - unacceptable QoS,\line\tab permanent condition";
                    break;
                case 0x22:
                    sDecodedParam += @"user-originated connection rejection - non-QoS reason,\line\tab permanent condition";
                    break;
                case 0x24:
                    sDecodedParam += @"user-originated connection rejection - transient condition";
                    break;
                case 0x40:
                    sDecodedParam += @"provider-originated disconnection - incorrect DLCEP pairing,\line\tab permanent condition";
                    break;
                case 0x41:
                    sDecodedParam += @"provider-originated disconnection - wrong publisher-DLCEP-address\line\tab reuse-discriminator, permanent condition";
                    break;
                case 0x42:
                    sDecodedParam += @"provider-originated disconnection - other permanent condition";
                    break;
                case 0x43:
                    sDecodedParam += @"provider-originated disconnection - wrong DLPDU format\line\tab or parameters, permanent condition";
                    break;
                case 0x44:
                    sDecodedParam += @"provider-originated disconnection - wrong DLSDU size,\line\tab permanent condition";
                    break;
                case 0x45:
                    sDecodedParam += @"provider-originated disconnection - transient condition";
                    break;
                case 0x46:
                    sDecodedParam += @"provider-originated disconnection - timeout";
                    break;
                case 0x5E:
                    sDecodedParam += @"provider-originated disconnection or connection rejection\line\tab - reason unspecified";
                    break;
                case 0x60:
                    sDecodedParam += @"provider-originated connection rejection - DL(SAP) address unknown";
                    break;
                case 0x62:
                    sDecodedParam += @"provider-originated connection rejection - DLSAP unreachable,\line\tab permanent condition";
                    break;
                case 0x64:
                    sDecodedParam += @"provider-originated connection rejection - DLSAP unreachable,\line\tab transient condition";
                    break;
                case 0x65:
                    sDecodedParam += @"provider-originated connection rejection - inconsistent DLCEP state,\line\tab permanent condition";
                    break;
                case 0x66:
                    sDecodedParam += @"provider-originated connection rejection - QoS unavailable,\line\tab permanent condition";
                    break;
                case 0x68:
                    sDecodedParam += @"provider-originated connection rejection - QoS unavailable,\line\tab transient condition";
                    break;
                case 0x7E:
                    sDecodedParam += @"disconnection or connection rejection, unknown origin\line\tab - reason unspecified";
                    break;
            }
            // Ends the reason line whichever case matched, so the document stays well formed even
            // for unknown codes.
            sDecodedParam += @"\par ";
            sDecodedParam += @"}";
            return sDecodedParam;
        }

        // decodes parameters of a RESET CONNECTION {RC}, 
        // DLL(A) <-> DLL(B),
        // a confirmation is signaled to the requestor platform
        // a confirmation may also be produced by the DLL itself
        private string DecodeRC()
        {
            // Bytes 0 to 3 are read, so four bytes are required.
            if (m_data.m_byParam == null || m_data.m_byParam.Length < 4)
            {
                return "";
            }
            int iDecodedValue;
            string sDecodedParam = "";
                                    
            sDecodedParam += @"{\rtf1";
            sDecodedParam += @"\tx3000 ";
            sDecodedParam += @"{\b \ul RESET CONNECTION\par}\line ";
            sDecodedParam += @"Reply Request:\tab ";
            if ((m_data.m_byParam[0] & 0x80) == 0)
            {
                sDecodedParam += @"no reply requested\par ";
            }
            else
            {
                sDecodedParam += @"reply requested\par ";
            }

            sDecodedParam += @"DL-Protocol Version:\tab ";
            iDecodedValue = (m_data.m_byParam[0] & 0x07);
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @"\par ";

            sDecodedParam += @"Reason for DLPDU:\tab ";
            // Reason codes are matched whole, as in DecodeDC but with a different set of values.
            // An unlisted code leaves the value empty.
            switch (m_data.m_byParam[1])
            {
                case 0x80:
                    sDecodedParam += @"User-originated reset - resynchronization after user timeout";
                    break;
                case 0x82:
                    sDecodedParam += @"user-originated reset - resynchronization after user-detected\line\tab user-state inconsistencies";
                    break;
                case 0x9E:
                    sDecodedParam += @"User-originated reset - reason unspecified";
                    break;
                case 0xC0:
                    sDecodedParam += @"provider-originated reset - resynchronization after activation\line\tab of a DL-management-established DLCEP";
                    break;
                case 0xC2:
                    sDecodedParam += @"provider-originated reset - resynchronization after timeout";
                    break;
                case 0xC4:
                    sDecodedParam += @"provider-originated reset - resynchronization after maximum number\line\tab of retransmission requests or attempts";
                    break;
                case 0xC6:
                    sDecodedParam += @"provider-originated reset - resynchronization after detected sequence number error";
                    break;
                case 0xC8:
                    sDecodedParam += @"provider-originated reset - resynchronization after other detected\line\tab DLCEP state inconsistencies";
                    break;
                case 0xFC:
                    sDecodedParam += @"provider-originated reset - reason unspecified";
                    break;
                case 0xFE:
                    sDecodedParam += @"reset, unknown origin - reason unspecified";
                    break;            
            }
            sDecodedParam += @"\par ";

            sDecodedParam += @"Modulus number preceding next DLSDU to be sent, if any:\line\tab ";
            // Byte 2 is split into its top three bits, printed as "any value", and its low five
            // bits, the NDS counter modulo 32. For example 0x47 prints "any value: 2, NDS mod 2^5:
            // 7".
            iDecodedValue = (m_data.m_byParam[2] & 0xE0) >> 5;
            sDecodedParam += @"any value: " + iDecodedValue.ToString();
            iDecodedValue = (m_data.m_byParam[2] & 0x1F);
            sDecodedParam += @", NDS mod 2^5: " + iDecodedValue.ToString();
            sDecodedParam += @"\par ";

            sDecodedParam += @"Modulus number of last complete DLSDU received, if any:\line\tab ";
            // Byte 3 uses the same 3/5 split for the NDR counter, so 0xE0 prints "any value: 7,
            // NDR mod 2^5: 0".
            iDecodedValue = (m_data.m_byParam[3] & 0xE0) >> 5;
            sDecodedParam += @"any value: " + iDecodedValue.ToString();
            iDecodedValue = (m_data.m_byParam[3] & 0x1F);
            sDecodedParam += @", NDR mod 2^5: " + iDecodedValue.ToString();
            sDecodedParam += @"\par ";
            sDecodedParam += @"}";
            return sDecodedParam;
        }       

        // decodes parameters of a 
        // COMPEL ACKNOWLEDGMENT {CA, CAR} or
        // COMPEL DATA {CD, CDR} or
        // EXCHANGE DATA {ED, EDR} or
        // DATA {DA, DT, DR, DS, DU}, 
        // DLL(A) <-> DLL(B),
        // a confirmation is signaled to the requestor platform
        // or vice versa a telegram will be sent or received
        // field "bConnectionLessParam" indicates the existence of connectionless parameters
        private string DecodeCA(string sHeader, bool bConnectionLessParam)
        {
            // A null or empty array returns "". The later format bytes are read without a length
            // check.
            if (m_data.m_byParam == null || m_data.m_byParam.Length == 0)
            {
                return "";
            }
            int iDecodedValue;
            string sDecodedParam = "";
            sDecodedParam += @"{\rtf1";
            sDecodedParam += @"\tx3000 ";
            // sHeader is placed into the RTF unescaped. It comes from the fixed strings in
            // DecodeDllParameters, none of which contain braces or backslashes.
            sDecodedParam += @"{\b \ul " + sHeader + @"\par}\line ";

            // some connection dependent parameters have to be decoded
            // Retransmit & Acknowledge
            // Modulus numbers et al.
            uint uiAddressKey = m_data.GetAddressKey();
            // The connection-dependent layout is used only when the handler exists and has an
            // entry for this telegram's address key. Otherwise control skips to the connectionless
            // part below.
            if (m_TelHandler != null && m_TelHandler.m_dicFFConnections.ContainsKey(uiAddressKey))
            {
                // A Key of 0 counts as "no layout known" and leads to the same path as a missing
                // entry.
                if (m_TelHandler.m_dicFFConnections[uiAddressKey].Key != 0)
                {
                    // Basic-DLC-Parameter-Format (A..G), Timeliness includes (yes, no), timestamp format (J..M), respectively
                    int iBasicDLCParamFormat = (m_TelHandler.m_dicFFConnections[uiAddressKey].Key & 0xE0) >> 5;
                    // The stored byte gives format (bits 7-5), timeliness (bit 2, so 0 or 4) and
                    // timestamp format (bits 1-0). For example 0x26 gives format B, timeliness
                    // included, timestamp format L.
                    int iTimestampFormat = (m_TelHandler.m_dicFFConnections[uiAddressKey].Key & 0x03);
                    int iTimelinessIncluded = (m_TelHandler.m_dicFFConnections[uiAddressKey].Key & 0x04);
                    
                    // iStartIndex is the number of leading bytes the format takes up and the index
                    // where timestamp bytes begin: A 0, B 1, C 3, D 2, E 1, F 2, G 1. Format code
                    // 3 has no case, so it prints no header fields and the index stays 0.
                    int iStartIndex = 0;
                    switch (iBasicDLCParamFormat)
                    {
                        case 0: // format A
                            // Format A adds this one fixed line, and any timestamp is then read
                            // from byte 0.
                            sDecodedParam += @"no parameter information\par ";
                            iStartIndex = 0;
                            break;
                        case 1: // format B
                            // Format B packs everything into byte 0: bit 7 retransmit, bit 6
                            // acknowledge, bit 5 timeliness (shown only when the connection byte
                            // has bit 2 set), bits 4-3 and 2-0 two sequence numbers. For example
                            // 0xCB gives retransmit, all acknowledged, 1 (mod 4), 3 (mod 8).
                            iStartIndex = 1;
                            sDecodedParam += @"Retransmit:\tab ";
                            if ((m_data.m_byParam[0] & 0x80) == 0)
                            {
                                sDecodedParam += @"No retransmission of SDU requested\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Retransmission of SDU requested\par ";
                            }

                            sDecodedParam += @"Acknowledge:\tab ";
                            if ((m_data.m_byParam[0] & 0x40) == 0)
                            {
                                sDecodedParam += @"previous SDU´s received and reported\par ";
                            }
                            else
                            {
                                sDecodedParam += @"All previous SDU´s received and reported\par ";
                            }

                            if (iTimelinessIncluded > 0)
                            {
                                sDecodedParam += @"Timeliness:\tab ";
                                if ((m_data.m_byParam[0] & 0x20) == 0)
                                {
                                    sDecodedParam += @"Timeliness criteria of connection not met/no criteria\par ";
                                }
                                else
                                {
                                    sDecodedParam += @"Timeliness criteria of connection met\par ";
                                }
                            }

                            sDecodedParam += @"Modulus number of post-acknowledged or requested DLSDU:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0x18) >> 3;
                            sDecodedParam += iDecodedValue.ToString() + @" (mod 2^2)\par ";
                            sDecodedParam += @"Moduls number of associated DLSDU or of highest-numbered DLSDU sent:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0x07);
                            sDecodedParam += iDecodedValue.ToString() + @" (mod 2^3)\par ";
                            break;
                        case 2: // format C
                            // Format C spans three bytes. Byte 0 nibbles give a mod-16 number and
                            // a requested segment. Byte 1 has the flags in bits 7-5 and a mod-32
                            // number. Byte 2 nibbles give total and associated segment numbers.
                            iStartIndex = 3;
                            sDecodedParam += @"Modulus number of post-acknowledged or requested DLSDU:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0xF0) >> 4;
                            sDecodedParam += iDecodedValue.ToString() + @" (mod 2^4)\par ";
                            sDecodedParam += @"Zero-based Requested Segment Number:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0x0F);
                            sDecodedParam += iDecodedValue.ToString() + @"\par ";
                            sDecodedParam += @"Retransmit:\tab ";
                            if ((m_data.m_byParam[1] & 0x80) == 0)
                            {
                                sDecodedParam += @"No retransmission of SDU requested\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Retransmission of SDU requested\par ";
                            }

                            sDecodedParam += @"Acknowledge:\tab ";
                            if ((m_data.m_byParam[1] & 0x40) == 0)
                            {
                                sDecodedParam += @"previous SDU´s received and reported\par ";
                            }
                            else
                            {
                                sDecodedParam += @"All previous SDU´s received and reported\par ";
                            }

                            if (iTimelinessIncluded > 0)
                            {
                                sDecodedParam += @"Timeliness:\tab ";
                                if ((m_data.m_byParam[1] & 0x20) == 0)
                                {
                                    sDecodedParam += @"Timeliness criteria of connection not met/no criteria\par ";
                                }
                                else
                                {
                                    sDecodedParam += @"Timeliness criteria of connection met\par ";
                                }
                            }

                            sDecodedParam += @"Modulus number of associated DLSDU or highest-numbered DLSDU Sent:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[1] & 0x1F);
                            sDecodedParam += iDecodedValue.ToString() + @"  (mod 2^5)\par ";
                            sDecodedParam += @"Zero-based Total Number of Segments DLSDU:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[2] & 0xF0) >> 4;
                            sDecodedParam += iDecodedValue.ToString() + @"\par ";
                            sDecodedParam += @"Zero-based Associated Segment Number:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[2] & 0x0F);
                            sDecodedParam += iDecodedValue.ToString() + @"\par ";
                            break;
                        case 4: // format D
                            // Format D uses format C's first two bytes. Its timeliness line is
                            // printed whatever the connection byte's bit 2 says, unlike B and C.
                            iStartIndex = 2;
                            sDecodedParam += @"Modulus number of post-acknowledged or requested DLSDU:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0xF0) >> 4;
                            sDecodedParam += iDecodedValue.ToString() + @" (mod 2^4)\par ";
                            sDecodedParam += @"Zero-based Requested Segment Number:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0x0F);
                            sDecodedParam += iDecodedValue.ToString() + @"\par ";
                            sDecodedParam += @"Retransmit:\tab ";
                            if ((m_data.m_byParam[1] & 0x80) == 0)
                            {
                                sDecodedParam += @"No retransmission of SDU requested\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Retransmission of SDU requested\par ";
                            }

                            sDecodedParam += @"Acknowledge:\tab ";
                            if ((m_data.m_byParam[1] & 0x40) == 0)
                            {
                                sDecodedParam += @"previous SDU´s received and reported\par ";
                            }
                            else
                            {
                                sDecodedParam += @"All previous SDU´s received and reported\par ";
                            }

                            sDecodedParam += @"Timeliness:\tab ";
                            if ((m_data.m_byParam[1] & 0x20) == 0)
                            {
                                sDecodedParam += @"Timeliness criteria of connection not met/no criteria\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Timeliness criteria of connection met\par ";
                            }

                            sDecodedParam += @"Modulus number of associated DLSDU or highest-numbered DLSDU Sent:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[1] & 0x1F);
                            sDecodedParam += iDecodedValue.ToString() + @"  (mod 2^5)\par ";
                            break;
                        case 5: // format E
                            // Format E reads only byte 0's two nibbles. The retransmit,
                            // acknowledge and timeliness lines are fixed text, not taken from any
                            // bit.
                            iStartIndex = 1;
                            sDecodedParam += @"Modulus number of post-acknowledged or requested DLSDU:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0xF0) >> 4;
                            sDecodedParam += iDecodedValue.ToString() + @" (mod 2^4)\par ";
                            sDecodedParam += @"Zero-based Requested Segment Number:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0x0F);
                            sDecodedParam += iDecodedValue.ToString() + @"\par ";
                            sDecodedParam += @"Retransmit:\tab ";
                            sDecodedParam += @"Retransmission of SDU requested\par ";

                            sDecodedParam += @"Acknowledge:\tab ";
                            sDecodedParam += @"previous SDU´s received and reported\par ";

                            sDecodedParam += @"Timeliness:\tab ";
                            sDecodedParam += @"Timeliness criteria of connection not met/no criteria\par ";
                            break;
                        case 6: // format F
                            // Format F: byte 0 holds the three flags and a mod-32 number, and byte
                            // 1's nibbles hold total and associated segment numbers. Timeliness is
                            // always printed.
                            iStartIndex = 2;                            
                            sDecodedParam += @"Retransmit:\tab ";
                            if ((m_data.m_byParam[0] & 0x80) == 0)
                            {
                                sDecodedParam += @"No retransmission of SDU requested\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Retransmission of SDU requested\par ";
                            }

                            sDecodedParam += @"Acknowledge:\tab ";
                            if ((m_data.m_byParam[0] & 0x40) == 0)
                            {
                                sDecodedParam += @"previous SDU´s received and reported\par ";
                            }
                            else
                            {
                                sDecodedParam += @"All previous SDU´s received and reported\par ";
                            }

                            sDecodedParam += @"Timeliness:\tab ";
                            if ((m_data.m_byParam[0] & 0x20) == 0)
                            {
                                sDecodedParam += @"Timeliness criteria of connection not met/no criteria\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Timeliness criteria of connection met\par ";
                            }

                            sDecodedParam += @"Modulus number of associated DLSDU or highest-numbered DLSDU Sent:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0x1F);
                            sDecodedParam += iDecodedValue.ToString() + @"  (mod 2^5)\par ";
                            sDecodedParam += @"Zero-based Total Number of Segments DLSDU:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[1] & 0xF0) >> 4;
                            sDecodedParam += iDecodedValue.ToString() + @"\par ";
                            sDecodedParam += @"Zero-based Associated Segment Number:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[1] & 0x0F);
                            sDecodedParam += iDecodedValue.ToString() + @"\par ";
                            break;
                        case 7: // format G
                            // Format G is format F without the segment byte: one byte of flags and
                            // a mod-32 number.
                            iStartIndex = 1;
                            sDecodedParam += @"Retransmit:\tab ";
                            if ((m_data.m_byParam[0] & 0x80) == 0)
                            {
                                sDecodedParam += @"No retransmission of SDU requested\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Retransmission of SDU requested\par ";
                            }

                            sDecodedParam += @"Acknowledge:\tab ";
                            if ((m_data.m_byParam[0] & 0x40) == 0)
                            {
                                sDecodedParam += @"previous SDU´s received and reported\par ";
                            }
                            else
                            {
                                sDecodedParam += @"All previous SDU´s received and reported\par ";
                            }

                            sDecodedParam += @"Timeliness:\tab ";
                            if ((m_data.m_byParam[0] & 0x20) == 0)
                            {
                                sDecodedParam += @"Timeliness criteria of connection not met/no criteria\par ";
                            }
                            else
                            {
                                sDecodedParam += @"Timeliness criteria of connection met\par ";
                            }

                            sDecodedParam += @"Modulus number of associated DLSDU or highest-numbered DLSDU Sent:\line\tab ";
                            iDecodedValue = (m_data.m_byParam[0] & 0x1F);
                            sDecodedParam += iDecodedValue.ToString() + @"  (mod 2^5)\par ";
                            break;
                    }

                    // Timestamp bytes follow the format-dependent header, starting at iStartIndex.
                    // Format J (0) carries no timestamp, so nothing is appended. K reads 2 bytes,
                    // L reads 3 and M reads 6. If m_byParam is too short to hold the timestamp,
                    // the timestamp is left out.
                    switch (iTimestampFormat)
                    {
                        // Format K: two big-endian bytes divided by 32 and then by 1000, printed
                        // with three decimals and "s" using the current culture's decimal
                        // separator. For example 0x7D00 = 32000 gives 1000, then 1.000 s.
                        case 1:
                            if (m_data.m_byParam.Length < iStartIndex + 2)
                            {
                                break;
                            }
                            iDecodedValue = 0x0100 * m_data.m_byParam[iStartIndex] + m_data.m_byParam[iStartIndex + 1];
                            Double dblValue = System.Convert.ToDouble(iDecodedValue) / 32;
                            dblValue /= 1000;
                            sDecodedParam += @"Time Stamp:\tab ";
                            // In this regular (non-verbatim) string "\\par" becomes the RTF
                            // control word \par.
                            sDecodedParam += String.Format("{0:F3} s\\par ", dblValue);
                            break;
                        case 2:
                            if (m_data.m_byParam.Length < iStartIndex + 3)
                            {
                                break;
                            }
                            // Format L: three big-endian bytes, integer-divided by 32, then split
                            // into milliseconds, seconds and whole minutes. For example 0x1D4C00 =
                            // 1,920,000 gives 60,000, which prints "01:00.000".
                            iDecodedValue = ((System.Convert.ToInt32(m_data.m_byParam[iStartIndex])) << 16)
                                + ((System.Convert.ToInt32(m_data.m_byParam[iStartIndex + 1])) << 8)
                                + (System.Convert.ToInt32(m_data.m_byParam[iStartIndex + 2]));
                            iDecodedValue = System.Convert.ToInt32(iDecodedValue/32);
                            int iMillis = iDecodedValue % 1000;
                            iDecodedValue = System.Convert.ToInt32(iDecodedValue / 1000);
                            int iSecs = iDecodedValue % 60;
                            // Minutes are not reduced any further. The largest 24-bit input,
                            // 16,777,215, gives 524,287, which is at most 8 minutes, so two digits
                            // are enough.
                            iDecodedValue = System.Convert.ToInt32(iDecodedValue / 60);
                            sDecodedParam += @"Time Stamp:\tab ";
                            sDecodedParam += String.Format("{0:D2}:{1:D2}.{2:D3} (min:sec)\\par ", iDecodedValue, iSecs, iMillis);
                            break;
                        case 3:
                            if (m_data.m_byParam.Length < iStartIndex + 6)
                            {
                                break;
                            }
                            // Format M: six big-endian bytes built into a 48-bit Int64 so the
                            // shifts of 32 and 40 do not overflow as they would in int.
                            Int64 lTimestamp = (System.Convert.ToInt64(m_data.m_byParam[iStartIndex]) << 40)
                                + (System.Convert.ToInt64(m_data.m_byParam[iStartIndex+1]) << 32)
                                + (System.Convert.ToInt64(m_data.m_byParam[iStartIndex+2]) << 24)
                                + (System.Convert.ToInt64(m_data.m_byParam[iStartIndex+3]) << 16)
                                + (System.Convert.ToInt64(m_data.m_byParam[iStartIndex+4]) << 8)
                                + (System.Convert.ToInt64(m_data.m_byParam[iStartIndex+5]));
                            // Integer division by 32 turns the raw count into milliseconds. The
                            // largest 48-bit input gives just under 2^43 ms, far inside DateTime's
                            // range.
                            lTimestamp = System.Convert.ToInt64(lTimestamp/32);
                            System.DateTime dtTimestampFull = new System.DateTime(1972, 01, 01);
                            // The milliseconds are added to the fixed base DateTime built on the
                            // line above. The result has no time zone attached.
                            dtTimestampFull = dtTimestampFull.AddMilliseconds((double) lTimestamp);
                            sDecodedParam += @"Time Stamp:\tab ";
                            // The date is printed month-day-year, followed by a 24-hour time with
                            // milliseconds. The \par is added separately on the next line.
                            sDecodedParam += String.Format("{0:D2}-{1:D2}-{2:D4}, {3:D2}:{4:D2}:{5:D2}.{6:D3}", dtTimestampFull.Month, dtTimestampFull.Day, dtTimestampFull.Year, 
                                dtTimestampFull.Hour, dtTimestampFull.Minute, dtTimestampFull.Second, dtTimestampFull.Millisecond);
                            sDecodedParam += @"\par ";
                            break;
                    }
                    // The connection-dependent path closes the document and returns here, so the
                    // connectionless fields below are never added to it.
                    sDecodedParam += @"}";
                    return sDecodedParam;
                }
            }

            // Classes that do not ask for connectionless fields return "" here and drop the header
            // already built. For DT2 and DT3 this empty result is what triggers the DecodeSR
            // fallback.
            if (!bConnectionLessParam)
            {
                return "";
            }

            // connectionless communication attributes
            sDecodedParam += @"DLSDU Priority and Presence:\tab ";
            // Connectionless byte 0: bits 5-4 give priority and presence of an accompanying DLSDU,
            // and bits 3-0 the transaction index. Bits 7-6 are not decoded. For example 0x2A gives
            // NORMAL priority and index 10.
            iDecodedValue = (m_data.m_byParam[0] & 0x30) >> 4;
            if (iDecodedValue == 0)
            {
                sDecodedParam += @"no accompanying DLSDU\par ";
            }
            else if (iDecodedValue == 1)
            {
                sDecodedParam += @"URGENT (high) priority accompanying DLSDU\par ";
            }
            else if (iDecodedValue == 2)
            {
                sDecodedParam += @"NORMAL (medium) priority accompanying DLSDU\par ";
            }
            else if (iDecodedValue == 3)
            {
                sDecodedParam += @"TIME-AVAILABLE (low) priority accompanying DLSDU\par ";
            }

            sDecodedParam += @"Initiator's Transaction Index:\tab ";
            iDecodedValue = (m_data.m_byParam[0] & 0x0F);
            sDecodedParam += iDecodedValue.ToString();
            sDecodedParam += @"\par ";
            // Closes the RTF group on the connectionless path, matching the closing brace on the
            // connection-dependent path above.
            sDecodedParam += @"}";
            return sDecodedParam;                                    
        }
    }
}
