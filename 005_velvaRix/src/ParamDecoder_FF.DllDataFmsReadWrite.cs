/*
 * Turns raw parameter bytes of data-link messages, and decoded FMS service structures, into RTF
 * text for display. The DL decoders (SR, TD, RQ, RR, PN, PT) read fixed byte offsets of
 * m_data.m_byParam. Each returns an empty string when the array is null or too short. Otherwise it
 * builds one RTF group with a bold, underlined header and one tab-aligned line per field.
 * DecodeFmsData first passes m_data.m_sDataFMS by reference to
 * m_TelHandler.ExtractFmsDataStructure, then switches on its service to a per-service decoder.
 * Those decoders branch on the FMS class: they walk the tagged part list for requests and
 * responses, and hand error-class messages to DecodeFmsErrorType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;


using isOsziControl;
using jalreLin;


namespace velvaRix
{
    public partial class ParamDecoder_FF
    {
        /// <summary>
        /// Renders a status byte under a header chosen by the caller. Only the high nibble of byte
        /// 0 is read; the low nibble is ignored. A nibble holds 0..15 and every one of those values
        /// has a case, so once the length check passes some status text is always appended.
        /// Example: byte 0 = 0x2A gives (0x2A &amp; 0xF0) &gt;&gt; 4 = 2, the NORMAL-priority
        /// success line.
        /// </summary>
        private string DecodeSR(string sHeader)
        {
            string sRev = "";
            byte byStatus;

            // Byte 0 is the only byte needed. A null or empty array yields "" rather than an empty
            // RTF group, so the caller receives no RTF at all.
            if (m_data.m_byParam == null || m_data.m_byParam.Length < 1) return "";


            // This preamble is shared by every DL decoder here. \tx3000 sets a tab stop at 3000
            // twips, so each \tab lines its value up in one column. sHeader is inserted verbatim
            // into the bold, underlined header group.
            sRev += "{\\rtf1";
            sRev += "\\tx3000 ";
            sRev += "{\\b \\ul " + sHeader + "\\par}\\line ";

            //Status
            sRev += "Status:\\tab ";
            byStatus = System.Convert.ToByte((m_data.m_byParam[0] & 0xF0) >> 4);
            switch (byStatus)
            {
                case 0:
                    // \line\tab continues a long text on a new line, indented to the value column,
                    // instead of starting a new paragraph.
                    sRev += "success - no reply data available at responder or service\\line\\tab";
                    sRev += "does not provide this information";
                    break;
                case 1:
                    sRev += "success - URGENT priority reply data available at responder";
                    break;
                case 2:
                    sRev += "success - NORMAL priority reply data available at responder";
                    break;
                case 3:
                    sRev += "success - TIME-AVAILABLE priority reply data available at responder";
                    break;
                case 4:
                    sRev += "failure - resource limitation in responder - no reply data available\\line\\tab";
                    sRev += "at responder or service does not provide this information (note 1)";
                    break;
                case 5:
                    sRev += "failure - resource limitation in responder - URGENT priority reply\\line\\tab";
                    sRev += "data available at responder (note 1)";
                    break;
                case 6:
                    sRev += "failure - resource limitation in responder - NORMAL priority reply\\line\\tab";
                    sRev += "data available at responder (note 1)";
                    break;
                case 7:
                    sRev += "failure - resource limitation in responder - TIME-AVAILABLE priority\\line\\tab";
                    sRev += "reply data available at responder (note 1)";
                    break;
                case 8:
                    sRev += "failure - fault in responder";
                    break;
                case 9:
                    sRev += "failure - responder DL(SAP)-role incompatible with this DLPDU (note 2)";
                    break;
                case 10:
                    sRev += "failure - response restricted to a different peer DLSAP-address (note 3)";
                    break;
                case 11:
                    sRev += "reserved for compatibility with the SR DLPDU’s reply status - not\\line\\tab";
                    sRev += "available for other use";
                    break;
                case 12:
                    sRev += "failure - fault in intermediary bridge";
                    break;
                case 13:
                    sRev += "failure - resource limitation in intermediary bridge";
                    break;
                case 14:
                    sRev += "reserved for interim success - intermediary bridge is forwarding transaction";
                    break;
                case 15:
                    sRev += "interim success - delayed reply; end station needs more time to prepare response";
                    break;
            }
            sRev += "\\par ";

            // Ends the document group opened by {\rtf1; each return path that builds RTF closes it
            // the same way.
            sRev += "}";

            return sRev;
        }

        /// <summary>
        /// Decodes a 20-byte time-distribution payload. Bytes 0-1 hold a 16-bit DL-time shown as
        /// hex. Byte 2 packs three small fields. Bytes 3-9 and 10-16 hold two 56-bit time values,
        /// and bytes 17-19 a 24-bit adjustment. Every multi-byte value is big-endian, with the
        /// first byte most significant.
        /// </summary>
        private string DecodeTD()
        {
            string sRev = "";
            byte byVal;
            UInt64 u64Val, u64Val2, u64Val3, u64Val4, u64Val5;
            double dVal;

            // Index 19 is the last byte read, so anything shorter than 20 bytes returns "" before
            // any output is built.
            if (m_data.m_byParam == null || m_data.m_byParam.Length < 20) return "";


            sRev += "{\\rtf1";
            sRev += "\\tx3000 ";
            sRev += "{\\b \\ul TIME DISTRIBUTION\\par}\\line ";

            //Link originating DL-time
            sRev += "Link originating DL-time:\\tab ";
            // Big-endian 16-bit value: bytes 0x12, 0x34 give 256*0x12 + 0x34 = 0x1234, printed as
            // "0x1234" with at least four hex digits.
            sRev += "0x" + string.Format("{0:X4}", 256 * m_data.m_byParam[0] + m_data.m_byParam[1]);
            sRev += "\\par ";


            //Limiting Time-Synchronism Class
            sRev += "Limiting Time-Synchronism Class:\\tab ";
            // Byte 2 splits into three fields: bits 7-5 are the class (0..7, and every value has a
            // case), bits 4-2 the link count and bits 1-0 the source type. Example: 0x6E = 0110
            // 1110b gives class 3 ("10 ms"), 3 links and source type 2.
            byVal = System.Convert.ToByte((m_data.m_byParam[2] & 0xE0) >> 5);
            switch (byVal)
            {
                case 0x00:
                    sRev += "NONE";
                    break;
                case 0x01:
                    sRev += "1 s";
                    break;
                case 0x02:
                    sRev += "100 ms";
                    break;
                case 0x03:
                    sRev += "10 ms";
                    break;
                case 0x04:
                    sRev += "1 ms";
                    break;
                case 0x05:
                    sRev += "100 µs";
                    break;
                case 0x06:
                    sRev += "10 µs";
                    break;
                case 0x07:
                    sRev += "1 µs";
                    break;
            }
            sRev += "\\par ";


            //Number of Intervening Links
            sRev += "Number of Intervening Links:\\tab ";
            // Three bits give a count from 0 to 7.
            byVal = System.Convert.ToByte((m_data.m_byParam[2] & 0x1C) >> 2);
            sRev += byVal.ToString();
            sRev += "\\par ";


            //Time-Source Type
            sRev += "Time-Source Type:\\tab ";
            // Source type 3 has no text; only the paragraph end is written, so its label appears
            // with an empty value.
            byVal = System.Convert.ToByte(m_data.m_byParam[2] & 0x03);
            if (byVal == 0x00) sRev += "DL-time originates with the DLE itself\\par ";
            else if (byVal == 0x01) sRev += "DL-time originates with another DLE on the local link\\par ";
            else if (byVal == 0x02) sRev += "DL-time originates with a DLE on a link one bridge removed\\par ";
            else if (byVal == 0x03) sRev += "\\par ";


            //DL-time offset
            sRev += "DL-time offset:\\tab ";
            // Seven bytes (3..9) are shifted into a 56-bit big-endian value. It fits in the UInt64
            // with the top byte left zero, so the sum cannot overflow.
            u64Val = (System.Convert.ToUInt64(m_data.m_byParam[3]) << 48) +
                     (System.Convert.ToUInt64(m_data.m_byParam[4]) << 40) +
                     (System.Convert.ToUInt64(m_data.m_byParam[5]) << 32) +
                     (System.Convert.ToUInt64(m_data.m_byParam[6]) << 24) +
                     (System.Convert.ToUInt64(m_data.m_byParam[7]) << 16) +
                     (System.Convert.ToUInt64(m_data.m_byParam[8]) << 8) +
                     System.Convert.ToUInt64(m_data.m_byParam[9]);
            // After dividing by 8192, the code treats the quotient as whole milliseconds: the
            // remainder modulo 1000 becomes the three-digit fraction. Repeated modulo and divide
            // then split the rest into seconds, minutes, hours and days. Example: a quotient of
            // 90,061,001 gives 1 ms; 90,061 s gives 1 s; 1,501 min gives 1 min; 25 h gives 1 h and
            // 1 day. This prints "1 days, 01:01:01.001". The integer division drops any remainder
            // below 8192.
            u64Val /= 8192;
            u64Val2 = u64Val % 1000;
            u64Val /= 1000;
            u64Val3 = u64Val % 60;
            u64Val /= 60;
            u64Val4 = u64Val % 60;
            u64Val /= 60;
            u64Val5 = u64Val % 24;
            u64Val /= 24;
            // Days are unpadded and unbounded. Hours, minutes and seconds are zero-padded to two
            // digits, and milliseconds to three.
            sRev += string.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}", u64Val, u64Val5, u64Val4, u64Val3, u64Val2);
            sRev += "\\par ";


            //DL-time prior to end-of-transmission
            sRev += "DL-time prior to end-of-transmission:\\tab ";
            // Same 56-bit layout and split as the offset above, read from bytes 10..16. The two
            // blocks must stay in step if the time format changes.
            u64Val = (System.Convert.ToUInt64(m_data.m_byParam[10]) << 48) +
                     (System.Convert.ToUInt64(m_data.m_byParam[11]) << 40) +
                     (System.Convert.ToUInt64(m_data.m_byParam[12]) << 32) +
                     (System.Convert.ToUInt64(m_data.m_byParam[13]) << 24) +
                     (System.Convert.ToUInt64(m_data.m_byParam[14]) << 16) +
                     (System.Convert.ToUInt64(m_data.m_byParam[15]) << 8) +
                     System.Convert.ToUInt64(m_data.m_byParam[16]);
            u64Val /= 8192;
            u64Val2 = u64Val % 1000;
            u64Val /= 1000;
            u64Val3 = u64Val % 60;
            u64Val /= 60;
            u64Val4 = u64Val % 60;
            u64Val /= 60;
            u64Val5 = u64Val % 24;
            u64Val /= 24;
            sRev += string.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}", u64Val, u64Val5, u64Val4, u64Val3, u64Val2);
            sRev += "\\par ";


            //DL-time adjustment
            sRev += "DL-time adjustment:\\tab ";
            // Bytes 17..19 give an unsigned 24-bit value (0..16,777,215). Dividing as a double
            // keeps the fraction: 0x002000 = 8192 prints "1.000 ms" and 0x001000 prints "0.500
            // ms". The value is read as unsigned, so a set top bit only adds to the magnitude. F3
            // uses the current culture's decimal separator.
            u64Val = (System.Convert.ToUInt64(m_data.m_byParam[17]) << 16) +
                     (System.Convert.ToUInt64(m_data.m_byParam[18]) << 8) +
                     System.Convert.ToUInt64(m_data.m_byParam[19]);
            dVal = System.Convert.ToDouble(u64Val) / 8192;
            sRev += string.Format("{0:F3} ms", dVal);
            sRev += "\\par ";

            sRev += "}";

            return sRev;
        }

        /// <summary>
        /// Decodes a 3-byte round-trip query holding one time value, shown as three dot-separated
        /// groups. Bit 23 is ignored. Bits 22-13 form the first group (10 bits, 0..1023) and bits
        /// 12-5 the second (8 bits, 0..255). Bits 4-3 are ignored, and bits 2-0 times 125 give the
        /// third group (0, 125, ..., 875). DecodeRR repeats this layout three times.
        /// </summary>
        private string DecodeRQ()
        {
            string sRev = "";
            int iVal;

            if (m_data.m_byParam == null || m_data.m_byParam.Length < 3) return "";


            sRev += "{\\rtf1";
            sRev += "\\tx3000 ";
            sRev += "{\\b \\ul ROUND-TRIP-DELAY QUERY\\par}\\line ";

            //C_s(NT)
            sRev += "C{\\sub s}(NT) (mmm.µµµ.nnn):\\tab ";
            // Example: bytes 0x00 0x20 0x25 give a first group of (0 << 3) + (0x20 >> 5) = 1. The
            // second is (0x20 & 0x1F) << 3 plus (0x25 & 0xE0) >> 5 = 1. The third is (0x25 & 0x07)
            // * 125 = 625. This prints "001.001.625". D3 only pads, so a first group above 999
            // prints four digits.
            iVal = ((m_data.m_byParam[0] & 0x7F) << 3) + ((m_data.m_byParam[1] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = ((m_data.m_byParam[1] & 0x1F) << 3) + ((m_data.m_byParam[2] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = (m_data.m_byParam[2] & 0x07);
            // The product is already an int; Convert.ToInt32 leaves it unchanged.
            iVal = System.Convert.ToInt32(iVal * 125);
            sRev += string.Format("{0:D3}", iVal);

            sRev += "\\par ";

            sRev += "}";

            return sRev;
        }

        /// <summary>
        /// Decodes a 10-byte round-trip reply. Byte 0 carries the synchronism class in bits 7-5 and
        /// a yes/no flag in bit 4; bits 3-0 are not shown. Bytes 1-3, 4-6 and 7-9 each hold one
        /// time value in the same bit layout as DecodeRQ.
        /// </summary>
        private string DecodeRR()
        {
            string sRev = "";
            byte byVal;
            int iVal;

            // Index 9 is the last byte read, so fewer than 10 bytes yields "".
            if (m_data.m_byParam == null || m_data.m_byParam.Length < 10) return "";


            sRev += "{\\rtf1";
            sRev += "\\tx3000 ";
            sRev += "{\\b \\ul ROUND-TRIP-DELAY REPLY\\par}\\line ";

            //Limiting Time-Synchronism Class
            sRev += "Limiting Time-Synchronism Class:\\tab ";
            // Same class table as in DecodeTD, with a case for each of the eight 3-bit values.
            // Keeping both tables equal keeps the two message views consistent.
            byVal = System.Convert.ToByte((m_data.m_byParam[0] & 0xE0) >> 5);
            switch (byVal)
            {
                case 0x00:
                    sRev += "NONE";
                    break;
                case 0x01:
                    sRev += "1 s";
                    break;
                case 0x02:
                    sRev += "100 ms";
                    break;
                case 0x03:
                    sRev += "10 ms";
                    break;
                case 0x04:
                    sRev += "1 ms";
                    break;
                case 0x05:
                    sRev += "100 µs";
                    break;
                case 0x06:
                    sRev += "10 µs";
                    break;
                case 0x07:
                    sRev += "1 µs";
                    break;
            }
            sRev += "\\par ";


            //DLE maintains estimated C(NT)
            sRev += "DLE maintains estimated C(NT):\\tab ";
            // Only bit 4 is tested. For example, 0x70 gives class 3 and YES, while 0x60 gives
            // class 3 and NO.
            if ((m_data.m_byParam[0] & 0x10) == 0) sRev += "NO\\par ";
            else sRev += "YES\\par ";


            //N_1(NT)
            sRev += "N{\\sub 1}(NT) (mmm.µµµ.nnn):\\tab ";
            // N1 comes from bytes 1-3. The top bit of byte 1 and bits 4-3 of byte 3 are dropped,
            // as in DecodeRQ.
            iVal = ((m_data.m_byParam[1] & 0x7F) << 3) + ((m_data.m_byParam[2] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = ((m_data.m_byParam[2] & 0x1F) << 3) + ((m_data.m_byParam[3] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = (m_data.m_byParam[3] & 0x07);
            iVal = System.Convert.ToInt32(iVal * 125);
            sRev += string.Format("{0:D3}", iVal);

            sRev += "\\par ";


            //N_2(NT)
            sRev += "N{\\sub 2}(NT) (mmm.µµµ.nnn):\\tab ";
            // N2 comes from bytes 4-6, in the same layout as N1.
            iVal = ((m_data.m_byParam[4] & 0x7F) << 3) + ((m_data.m_byParam[5] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = ((m_data.m_byParam[5] & 0x1F) << 3) + ((m_data.m_byParam[6] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = (m_data.m_byParam[6] & 0x07);
            iVal = System.Convert.ToInt32(iVal * 125);
            sRev += string.Format("{0:D3}", iVal);

            sRev += "\\par ";


            //N_3(NT)
            sRev += "N{\\sub 3}(NT) (mmm.µµµ.nnn):\\tab ";
            // N3 comes from bytes 7-9, the last three bytes the length check guarantees.
            iVal = ((m_data.m_byParam[7] & 0x7F) << 3) + ((m_data.m_byParam[8] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = ((m_data.m_byParam[8] & 0x1F) << 3) + ((m_data.m_byParam[9] & 0xE0) >> 5);
            sRev += string.Format("{0:D3}.", iVal);

            iVal = (m_data.m_byParam[9] & 0x07);
            iVal = System.Convert.ToInt32(iVal * 125);
            sRev += string.Format("{0:D3}", iVal);

            sRev += "\\par ";

            sRev += "}";

            return sRev;
        }

        /// <summary>
        /// Decodes a 6-byte probe-node block into plain decimal fields. Bytes 0 and 1 give four
        /// nibble-sized values. Bytes 2-3 give a big-endian 16-bit slot time, and bytes 4 and 5
        /// give single-byte delays. Bit 3 of byte 0 is not shown.
        /// </summary>
        private string DecodePN()
        {
            string sRev = "";
            int iVal;
            
            if (m_data.m_byParam == null || m_data.m_byParam.Length < 6) return "";

            
            sRev += "{\\rtf1";
            sRev += "\\tx3000 ";
            sRev += "{\\b \\ul PROBE NODE DL-ADDRESS\\par}\\line ";

            //PhL Maximum Inter-Channel Signal-Skew
            sRev += "PhL Maximum Inter-Channel Signal-Skew:\\line\\tab ";
            // The high nibble gives 0..15. Example: byte 0 = 0xA3 gives skew 10 and version 3.
            iVal = System.Convert.ToInt32((m_data.m_byParam[0] & 0xF0) >> 4);
            sRev += iVal.ToString();
            sRev += "\\par ";


            //Version
            sRev += "Version:\\tab ";
            // Only bits 2-0 form the version, 0..7.
            iVal = System.Convert.ToInt32(m_data.m_byParam[0] & 0x07);
            sRev += iVal.ToString();
            sRev += "\\par ";


            //PhL Post-Transmission-Gap Extension Units
            sRev += "PhL Post-Transmission-Gap Extension Units:\\line\\tab ";
            // Byte 1 splits into two nibbles: 0x5C gives a gap extension of 5 and a preamble
            // extension of 12.
            iVal = System.Convert.ToInt32((m_data.m_byParam[1] & 0xF0) >> 4);
            sRev += iVal.ToString();
            sRev += "\\par ";


            //PhL Preamble Extension Units
            sRev += "PhL Preamble Extension Units:\\tab ";
            iVal = System.Convert.ToInt32(m_data.m_byParam[1] & 0x0F);
            sRev += iVal.ToString();
            sRev += "\\par ";


            //Slot-Time
            sRev += "Slot-Time:\\tab ";
            // Big-endian: 0x01, 0x2C gives 256 + 44 = 300. The maximum is 65535, well inside int.
            iVal = System.Convert.ToInt32(256 * m_data.m_byParam[2] + m_data.m_byParam[3]);
            sRev += iVal.ToString();
            sRev += "\\par ";


            //Maximum-Response-Delay
            sRev += "Maximum-Response-Delay:\\tab ";
            // Raw byte printed in decimal, 0..255; the same applies to byte 5 below.
            sRev += m_data.m_byParam[4].ToString();
            sRev += "\\par ";


            //Minimum-Inter-DLPDU-Delay
            sRev += "Minimum-Inter-DLPDU-Delay:\\tab ";
            sRev += m_data.m_byParam[5].ToString();
            sRev += "\\par ";


            sRev += "}";

            return sRev;
        }

        /// <summary>
        /// Shows one big-endian 16-bit duration under a header supplied by the caller; bytes after
        /// index 1 are ignored. Example: 0x00 0x64 prints 100.
        /// </summary>
        private string DecodePT(string sHeader)
        {
            string sRev = "";
            int iVal;

            if (m_data.m_byParam == null || m_data.m_byParam.Length < 2) return "";


            sRev += "{\\rtf1";
            sRev += "\\tx3000 ";
            sRev += "{\\b \\ul " + sHeader + "\\par}\\line ";

            sRev += "Delegated or Requested Duration:\\tab ";
            iVal = System.Convert.ToInt32(256 * m_data.m_byParam[0] + m_data.m_byParam[1]);
            sRev += iVal.ToString();
            sRev += "\\par ";

            sRev += "}";

            return sRev;
        }



        /// <summary>
        /// Entry point for FMS payloads. ExtractFmsDataStructure receives m_data.m_sDataFMS by
        /// reference before anything else. The switch and every decoder it calls read that
        /// structure (service, class, flags, part list) only after this call.
        /// </summary>
        public string DecodeFmsData()
        {
            string sRev = "";

            m_TelHandler.ExtractFmsDataStructure(ref m_data.m_sDataFMS);

            // A service without a case leaves sRev empty, so an unlisted service produces "".
            switch (m_data.m_sDataFMS.m_eFmsService)
            {
                case jalreLin.eFF_FMSService.eStatus:
                    sRev = DecodeFmsStatus();
                    break;
                case jalreLin.eFF_FMSService.eIdentify:
                    sRev = DecodeFmsIdentify();
                    break;
                case jalreLin.eFF_FMSService.eRead:
                    sRev = DecodeFmsRead();
                    break;
                case jalreLin.eFF_FMSService.eWrite:
                    sRev = DecodeFmsWrite();
                    break;
                case jalreLin.eFF_FMSService.eGetOD:
                    sRev = DecodeFmsGetOd();
                    break;
                case jalreLin.eFF_FMSService.eReadWithType:
                    sRev = DecodeFmsReadWithType();
                    break;
                case jalreLin.eFF_FMSService.eWriteWithType:
                    sRev = DecodeFmsWriteWithType();
                    break;
                case jalreLin.eFF_FMSService.eDefineVariableList:
                    sRev = DecodeFmsDefineVariableList();
                    break;
                case jalreLin.eFF_FMSService.eDeleteVariableList:
                    sRev = DecodeFmsDeleteVariableList();
                    break;
                case jalreLin.eFF_FMSService.eInitiateDownloadSequence:
                    sRev = DecodeFmsInitiateDownloadSequence();
                    break;
                case jalreLin.eFF_FMSService.eDownloadSegment:
                    sRev = DecodeFmsDownloadSegment();
                    break;
                case jalreLin.eFF_FMSService.eTerminateDownloadSequence:
                    sRev = DecodeFmsTerminateDownloadSequence();
                    break;
                case jalreLin.eFF_FMSService.eInitiateUploadSequence:
                    sRev = DecodeFmsInitiateUploadSequence();
                    break;
                case jalreLin.eFF_FMSService.eUploadSegment:
                    sRev = DecodeFmsUploadSegment();
                    break;
                case jalreLin.eFF_FMSService.eTerminateUploadSequence:
                    sRev = DecodeFmsTerminateUploadSequence();
                    break;
                case jalreLin.eFF_FMSService.eRequestDomainDownload:
                    sRev = DecodeFmsRequestDomainDownload();
                    break;
                case jalreLin.eFF_FMSService.eRequestDomainUpload:
                    sRev = DecodeFmsRequestDomainUpload();
                    break;
                case jalreLin.eFF_FMSService.eCreateProgramInvocation:
                    sRev = DecodeFmsCreateProgramInvocation();
                    break;
                case jalreLin.eFF_FMSService.eDeleteProgramInvocation:
                    sRev = DecodeFmsDeleteProgramInvocation();
                    break;
                case jalreLin.eFF_FMSService.eStart:
                    // Start, Stop, Resume, Reset and Kill share one decoder. It receives the
                    // service name for its text plus a flag: true for Start and Resume, false for
                    // Stop, Reset and Kill.
                    sRev = DecodeFmsPI("Start", true);
                    break;
                case jalreLin.eFF_FMSService.eStop:
                    sRev = DecodeFmsPI("Stop", false);
                    break;
                case jalreLin.eFF_FMSService.eResume:
                    sRev = DecodeFmsPI("Resume", true);
                    break;
                case jalreLin.eFF_FMSService.eReset:
                    sRev = DecodeFmsPI("Reset", false);
                    break;
                case jalreLin.eFF_FMSService.eKill:
                    sRev = DecodeFmsPI("Kill", false);
                    break;
                case jalreLin.eFF_FMSService.eAlterEventConditionMonitoring:
                    sRev = DecodeFmsAlterEventConditionMonitoring();
                    break;
                case jalreLin.eFF_FMSService.eAcknowledgeEventNotification:
                    sRev = DecodeFmsAcknowledgeEventNotification();
                    break;
                case jalreLin.eFF_FMSService.ePhysRead:
                    sRev = DecodeFmsPhysRead();
                    break;
                case jalreLin.eFF_FMSService.ePhysWrite:
                    sRev = DecodeFmsPhysWrite();
                    break;
                case jalreLin.eFF_FMSService.eInitiatePutOD:
                    sRev = DecodeFmsInitiatePutOD();
                    break;
                case jalreLin.eFF_FMSService.ePutOD:
                    sRev = DecodeFmsPutOd();
                    break;
                case jalreLin.eFF_FMSService.eTerminatePutOD:
                    sRev = DecodeFmsTerminatePutOd();
                    break;
                case jalreLin.eFF_FMSService.eGenericInitiateDownloadSequence:
                    sRev = DecodeFmsGenericInitiateDownloadSequence();
                    break;
                case jalreLin.eFF_FMSService.eGenericDownloadSegment:
                    sRev = DecodeFmsGenericDownloadSegment();
                    break;
                case jalreLin.eFF_FMSService.eGenericTerminateDownloadSequence:
                    sRev = DecodeFmsGenericTerminateDownloadSequence();
                    break;
                case jalreLin.eFF_FMSService.eInformationReport:
                    sRev = DecodeFmsInformationReport();
                    break;
                case jalreLin.eFF_FMSService.eUnsolicitedStatus:
                    sRev = DecodeFmsUnsolicitedStatus();
                    break;
                case jalreLin.eFF_FMSService.eEventNotification:
                    sRev = DecodeFmsEventNotification();
                    break;
                case jalreLin.eFF_FMSService.eInformationReportWithType:
                    sRev = DecodeFmsInformationReportWithType();
                    break;
                case jalreLin.eFF_FMSService.eEventNotificationWithType:
                    sRev = DecodeFmsEventNotificationWithType();
                    break;
                case jalreLin.eFF_FMSService.eReject:
                    sRev = DecodeFmsReject();
                    break;
                case jalreLin.eFF_FMSService.eInitiateRequest:
                    sRev = DecodeFmsInitiateRequest();
                    break;
                case jalreLin.eFF_FMSService.eInitiateResponse:
                    sRev = DecodeFmsInitiateResponse();
                    break;
                case jalreLin.eFF_FMSService.eInitiateError:
                    sRev = DecodeFmsInitiateError();
                    break;
                case jalreLin.eFF_FMSService.eClockMessage:
                    sRev = DecodeFmsClockMessage();
                    break;
                case jalreLin.eFF_FMSService.eTagQuery:
                    sRev = DecodeFmsTagQuery();
                    break;
                case jalreLin.eFF_FMSService.eTagReply:
                    sRev = DecodeFmsTagReply();
                    break;
                case jalreLin.eFF_FMSService.eIdent:
                    sRev = DecodeFmsIdent();
                    break;
                case jalreLin.eFF_FMSService.eSetPdTag:
                    sRev = DecodeFmsSetPdTag();
                    break;
                case jalreLin.eFF_FMSService.eSetPdTagAck:
                    sRev = DecodeFmsSetPdTagAck();
                    break;
                case jalreLin.eFF_FMSService.eWhoHasTag:
                    sRev = DecodeFmsWhoHasTag();
                    break;
                case jalreLin.eFF_FMSService.eSetAddr:
                    sRev = DecodeFmsSetAddr();
                    break;
                case jalreLin.eFF_FMSService.eSetAddrAck:
                    sRev = DecodeFmsSetAddrAck();
                    break;
                case jalreLin.eFF_FMSService.eEnableSmOp:
                    sRev = DecodeFmsEnableSmOp();
                    break;
                case jalreLin.eFF_FMSService.eEnableSmOpAck:
                    sRev = DecodeFmsEnableSmOpAck();
                    break;
                case jalreLin.eFF_FMSService.eClearAddress:
                    sRev = DecodeFmsClearAddress();
                    break;
                case jalreLin.eFF_FMSService.eClearAddressAck:
                    sRev = DecodeFmsClearAddressAck();
                    break;
            }
            return sRev;
        }



        /// <summary>
        /// Decodes the Status service by FMS class. A request has no fields and yields only its
        /// header. A response lists its tagged parts. The error class is rendered by
        /// DecodeFmsErrorType in the standard error layout, and any other class returns "".
        /// </summary>
        private string DecodeFmsStatus()
        {
            string sRev = "";

            // A null payload stops decoding for every class, including requests, which read
            // nothing from it.
            if (m_data.m_sDataFMS.m_byData == null) return "";


            if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRQ)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Status Request\\par}\\line ";
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRS)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Status Response\\par}\\line ";

                // These three checks run in order: missing structure flag, then structure decode
                // error, then missing part list. Each closes the RTF group before returning, so
                // the caller still gets a complete document holding a single message line.
                if (m_data.m_sDataFMS.m_bIsStructure == false)
                {
                    sRev += "Missing structure information!\\par";
                    sRev += "}";
                    return sRev;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
                {
                    sRev += "Error when decoding data!\\par";
                    sRev += "}";
                    return sRev;
                }
                // An empty but non-null list passes this check; the loop then adds nothing and
                // only the header is shown.
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sRev += "No data!\\par";
                    sRev += "}";
                    return sRev;
                }

                // Parts are handled in list order and by tag alone: tag 0 is logical status, 1
                // physical status and 2 local detail. Other tags are skipped, and a repeated tag
                // prints again. The two status tags read only the first data byte.
                foreach (FmsDataStructure struc in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (struc.m_byTag == 0) //Typed-Octet mit Logical Status
                    {
                        sRev += "Logical Status:\\tab ";
                        // Codes without a table entry print as "status n"; for example, 3 gives
                        // "status 3".
                        switch (struc.m_byData[0])
                        {
                            case 0:
                                sRev += "state changes allowed";
                                break;
                            case 2:
                                sRev += "limited services permitted";
                                break;
                            case 4:
                                sRev += "OD loading non-interacting";
                                break;
                            case 5:
                                sRev += "OD loading interacting";
                                break;
                            default:
                                sRev += string.Format("status {0}", struc.m_byData[0]);
                                break;
                        }
                        sRev += "\\par ";
                    }

                    if (struc.m_byTag == 1) //Typed-Octet mit Physical Status
                    {
                        sRev += "Physical Status:\\tab ";
                        switch (struc.m_byData[0])
                        {
                            case 0:
                                sRev += "operational";
                                break;
                            case 1:
                                sRev += "partially operational";
                                break;
                            case 2:
                                sRev += "inoperable";
                                break;
                            case 3:
                                sRev += "needs commissioning";
                                break;
                            default:
                                // Codes outside 0..3 print as "status n", e.g. 7 gives "status 7".
                                sRev += string.Format("status {0}", struc.m_byData[0]);
                                break;
                        }
                        sRev += "\\par ";
                    }

                    if (struc.m_byTag == 2) //Visible-String mit Local Detail
                    {
                        sRev += "Local Detail:\\tab ";
                        // Local detail is printed as hex from the last byte to the first: data
                        // 0x01 0x02 0x03 shows "03 02 01 ".
                        for (int i = struc.m_byData.Length - 1; i >= 0; i--)
                        {
                            sRev += string.Format("{0:X2} ", struc.m_byData[i]);
                        }
                        sRev += "\\par ";
                    }
                }
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCER)
            {
                // The error text replaces the whole result, so no header from this method comes
                // before it.
                sRev = DecodeFmsErrorType("Status", eErrorType.eStandard);
            }

            return sRev;
        }

        /// <summary>
        /// Same class handling and guard order as DecodeFmsStatus. The response shows tags 0, 1 and
        /// 2 as vendor name, model name and revision text; other tags are skipped.
        /// </summary>
        private string DecodeFmsIdentify()
        {
            string sRev = "";
            
            if (m_data.m_sDataFMS.m_byData == null) return "";


            if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRQ)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Identify Request\\par}\\line ";
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRS)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Identify Response\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                {
                    sRev += "Missing structure information!\\par";
                    sRev += "}";
                    return sRev;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
                {
                    sRev += "Error when decoding data!\\par";
                    sRev += "}";
                    return sRev;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sRev += "No data!\\par";
                    sRev += "}";
                    return sRev;
                }

                foreach (FmsDataStructure struc in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (struc.m_byTag == 0) //Visible-String mit Vendor Name
                    {
                        sRev += "Vendor Name:\\tab ";
                        // Each byte is cast to char, taking it as the UTF-16 code unit of the same
                        // value (0x41 becomes 'A'); no text encoding is applied.
                        for (int i = 0; i < struc.m_byData.Length; i++)
                        {
                            char c = (char)struc.m_byData[i];
                            sRev += c.ToString();
                        }
                        sRev += "\\par ";
                    }

                    if (struc.m_byTag == 1) //Visible-String mit Model Name
                    {
                        sRev += "Model Name:\\tab ";
                        for (int i = 0; i < struc.m_byData.Length; i++)
                        {
                            char c = (char)struc.m_byData[i];
                            sRev += c.ToString();
                        }
                        sRev += "\\par ";
                    }

                    if (struc.m_byTag == 2) //Visible-String mit Revision
                    {
                        sRev += "Revision:\\tab ";
                        for (int i = 0; i < struc.m_byData.Length; i++)
                        {
                            char c = (char)struc.m_byData[i];
                            sRev += c.ToString();
                        }
                        sRev += "\\par ";
                    }
                }
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCER)
            {
                sRev = DecodeFmsErrorType("Identify", eErrorType.eStandard);
            }

            return sRev;
        }

        /// <summary>
        /// A Read request carries a mandatory first part and an optional subindex part. The first
        /// part is an index, variable name or variable list name, chosen by tag 0, 1 or 2. A
        /// response is shown as a raw hex dump of the whole payload, without the structure checks
        /// used for requests.
        /// </summary>
        private string DecodeFmsRead()
        {
            string sRev = "";
            int iVal;
            
            if (m_data.m_sDataFMS.m_byData == null) return "";


            if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRQ)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Read Request\\par}\\line ";

                // The same guard sequence as in the other services. It must come before
                // m_lstDataParts[0] is indexed below.
                if (m_data.m_sDataFMS.m_bIsStructure == false)
                {
                    sRev += "Missing structure information!\\par";
                    sRev += "}";
                    return sRev;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
                {
                    sRev += "Error when decoding data!\\par";
                    sRev += "}";
                    return sRev;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sRev += "No data!\\par";
                    sRev += "}";
                    return sRev;
                }

                // Only one or two parts are accepted: the mandatory part plus the optional
                // subindex. Zero, three or more parts give an error line instead of partial
                // output.
                if (m_data.m_sDataFMS.m_lstDataParts.Count < 1 || m_data.m_sDataFMS.m_lstDataParts.Count > 2)
                {
                    sRev += "Invalid number of structures!\\par";
                    sRev += "}";
                    return sRev;
                }
                
                //->Pflichtdaten:
                switch (m_data.m_sDataFMS.m_lstDataParts[0].m_byTag)
                {
                    // A first part with any other tag adds no line; only the header and, if
                    // present, the subindex appear.
                    case 0: //Index
                        sRev += "Index:\\tab ";
                        // The index is big-endian: 0x01 0x2C gives 300. With a single data byte,
                        // that byte alone is multiplied by 256, so 0x05 shows as 1280.
                        iVal = 256 * m_data.m_sDataFMS.m_lstDataParts[0].m_byData[0];
                        if (m_data.m_sDataFMS.m_lstDataParts[0].m_byData.Length > 1)
                        {
                            iVal += m_data.m_sDataFMS.m_lstDataParts[0].m_byData[1];
                        }
                        sRev += iVal.ToString();
                        sRev += "\\par ";
                        break;
                    case 1: //Variable Name
                        sRev += "Variable Name:\\tab ";
                        for (int i = 0; i < m_data.m_sDataFMS.m_lstDataParts[0].m_byData.Length; i++)
                        {
                            char c = (char)m_data.m_sDataFMS.m_lstDataParts[0].m_byData[i];
                            sRev += c.ToString();
                        }
                        sRev += "\\par ";
                        break;
                    case 2: //Variable List Name
                        sRev += "Variable List Name:\\tab ";
                        for (int i = 0; i < m_data.m_sDataFMS.m_lstDataParts[0].m_byData.Length; i++)
                        {
                            char c = (char)m_data.m_sDataFMS.m_lstDataParts[0].m_byData[i];
                            sRev += c.ToString();
                        }
                        sRev += "\\par ";
                        break;
                }

                //->Optionale Daten:
                if (m_data.m_sDataFMS.m_lstDataParts.Count > 1 && m_data.m_sDataFMS.m_lstDataParts[1].m_byTag == 3) //Subindex
                {
                    // The second part is shown only when it carries tag 3; a second part with
                    // another tag adds nothing. The subindex is its first byte, 0..255.
                    sRev += "Subindex:\\tab ";
                    sRev += m_data.m_sDataFMS.m_lstDataParts[1].m_byData[0].ToString();
                    sRev += "\\par ";
                }
                
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRS)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Read Response\\par}\\line ";

                sRev += "Data:\\tab ";
                // Every payload byte is listed as two-digit hex followed by a space, e.g. "0A FF
                // 00 ". An empty payload leaves just the label, and no \par comes before the
                // closing brace.
                for (int i = 0; i < m_data.m_sDataFMS.m_byData.Length; i++)
                {
                    sRev += string.Format("{0:X2} ", m_data.m_sDataFMS.m_byData[i]);
                }
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCER)
            {
                // Errors use the standard error layout of the shared helper, with "Read" as the
                // service name.
                sRev = DecodeFmsErrorType("Read", eErrorType.eStandard);
            }

            return sRev;
        }

        /// <summary>
        /// Unlike Read, the Write request walks all parts in list order with no count check, so
        /// repeated or reordered tags print in the order received. Tag 4 carries the value bytes as
        /// hex. The response has no fields, and the error class uses DecodeFmsErrorType.
        /// </summary>
        private string DecodeFmsWrite()
        {
            string sRev = "";
            int iVal;
            
            if (m_data.m_sDataFMS.m_byData == null) return "";


            if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRQ)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Write Request\\par}\\line ";

                if (m_data.m_sDataFMS.m_bIsStructure == false)
                {
                    sRev += "Missing structure information!\\par";
                    sRev += "}";
                    return sRev;
                }
                if (m_data.m_sDataFMS.m_eDecodeError == jalreLin.eDecodeError.eFFWrongFmsDataStructure)
                {
                    sRev += "Error when decoding data!\\par";
                    sRev += "}";
                    return sRev;
                }
                if (m_data.m_sDataFMS.m_lstDataParts == null)
                {
                    sRev += "No data!\\par";
                    sRev += "}";
                    return sRev;
                }

                // The else-if chain gives each part at most one line; a part whose tag is above 4
                // is skipped.
                foreach (FmsDataStructure struc in m_data.m_sDataFMS.m_lstDataParts)
                {
                    if (struc.m_byTag == 0) //Index
                    {
                        sRev += "Index:\\tab ";
                        // Same big-endian index rule as the Read request: 0x00 0x10 gives 16, and
                        // a lone byte is scaled by 256.
                        iVal = 256 * struc.m_byData[0];
                        if (struc.m_byData.Length > 1)
                        {
                            iVal += struc.m_byData[1];
                        }
                        sRev += iVal.ToString();
                        sRev += "\\par ";
                    }
                    else if (struc.m_byTag == 1) //Variable Name
                    {
                        sRev += "Variable Name:\\tab ";
                        for (int i = 0; i < struc.m_byData.Length; i++)
                        {
                            char c = (char)struc.m_byData[i];
                            sRev += c.ToString();
                        }
                        sRev += "\\par ";
                    }
                    else if (struc.m_byTag == 2) //Variable List Name
                    {
                        sRev += "Variable List Name:\\tab ";
                        for (int i = 0; i < struc.m_byData.Length; i++)
                        {
                            char c = (char)struc.m_byData[i];
                            sRev += c.ToString();
                        }
                        sRev += "\\par ";
                    }
                    else if (struc.m_byTag == 3) //Subindex
                    {
                        sRev += "Subindex:\\tab ";
                        sRev += struc.m_byData[0].ToString();
                        sRev += "\\par ";
                    }
                    else if (struc.m_byTag == 4) //Data
                    {
                        // Data bytes are shown in the order received, unlike the reversed Local
                        // Detail in DecodeFmsStatus.
                        sRev += "Data:\\tab ";
                        for (int i = 0; i < struc.m_byData.Length; i++)
                        {
                            sRev += string.Format("{0:X2} ", struc.m_byData[i]);
                        }
                        sRev += "\\par ";
                    }
                }
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCRS)
            {
                sRev += "{\\rtf1";
                sRev += "\\tx2000 ";
                sRev += "{\\b \\ul Write Response\\par}\\line ";
                // A write response has no fields, so only the header is rendered and the payload
                // is not examined.
                sRev += "}";
            }
            else if (m_data.m_sDataFMS.m_eFmsClass == jalreLin.eFF_FMSClass.eCER)
            {
                // Same standard error layout as the other services, with "Write" as the service
                // name.
                sRev = DecodeFmsErrorType("Write", eErrorType.eStandard);
            }

            return sRev;
        }
    }
}
