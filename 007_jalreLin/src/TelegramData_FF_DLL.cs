/*
 * Holds the data link layer fields decoded from one Foundation Fieldbus telegram and owns the FMS
 * record for the layer above, created in the constructor. GetAddressKey packs chosen bytes of the
 * destination address and the first source address into one 32-bit number.
 */
using System;

namespace jalreLin
{
    public class TelegramData_FF_DLL
    {
        public bool m_bValid;
        public bool m_bDecoded;
        public eDecodeError m_eDecodeError;

        public eFF_DllClass m_eClass;
        public eFF_Priority m_ePriority;
        public eFF_DllService m_eService;
        
        public byte[] m_byDAddr;    // max. 4 Byte
        public byte[] m_bySAddr1;   // max. 4 Byte
        public byte[] m_bySAddr2;   // max. 4 Byte (not used, because always zero)
        public byte[] m_byParam;    // min. 0, max. 102 Byte
        public byte[] m_byData;     // min. 0, max. 256 Byte

        public byte m_byConnFormat;

        //Subordinate Layer
        public TelegramData_FF_FMS m_sDataFMS;


        public TelegramData_FF_DLL() 
        {
            m_bValid = false;
            m_bDecoded = false;
            m_eDecodeError = eDecodeError.eNoError;

            m_eClass = eFF_DllClass.eUnknown;
            m_ePriority = eFF_Priority.eUnknown;
            m_eService = eFF_DllService.eUnknown;
            // The address and parameter arrays start as null, not empty, so readers must test for
            // null, as GetAddressKey does; only m_byData starts as an empty array.
            m_byDAddr = null;
            m_bySAddr1 = null;
            m_bySAddr2 = null;
            m_byParam = null;
            m_byData = new byte[0];

            m_byConnFormat = 0;

            m_sDataFMS = new TelegramData_FF_FMS();
        }



        /// <summary>
        /// The destination byte goes into bits 0-7, the source bytes into bits 16-23 and 24-31, and
        /// bits 8-15 stay zero; because these fields never overlap, the additions act like a
        /// bitwise OR. Example: DAddr {0x10,0x20,0x05,0x07} and SAddr1 {0x11,0x22,0x03,0x09} give
        /// 0x05 + 0x030000 + 0x09000000 = 0x09030005. A null array adds nothing, and so does a
        /// one-byte source address.
        /// </summary>
        public UInt32 GetAddressKey()
        {
            UInt32 dwKey = 0;

            // destination address
            if (m_byDAddr != null)
            {
                // A 4-byte address uses byte 2; a shorter, non-empty one uses byte 0.
                if (m_byDAddr.Length >= 4)
                {
                    dwKey += Convert.ToUInt32(m_byDAddr[2]);        // VCRList
                }
                else if (m_byDAddr.Length >= 1)
                {
                    dwKey += Convert.ToUInt32(m_byDAddr[0]);        // FasIndexNo
                }
            }

            // source address
            if (m_bySAddr1 != null)
            {
                if (m_bySAddr1.Length >= 4)
                {
                    dwKey += Convert.ToUInt32(m_bySAddr1[2] << 16); // VCRList
                    // The top byte is widened to UInt32 before it is shifted, so values from 0x80
                    // up do not become a negative int that Convert.ToUInt32 would reject with an
                    // OverflowException.
                    UInt32 dwTemp = Convert.ToUInt32(m_bySAddr1[3]);
                    dwTemp = dwTemp << 24;
                    dwKey += dwTemp;                                // FASIndexNo
                }
                else if (m_bySAddr1.Length >= 2)
                {
                    dwKey += Convert.ToUInt32(m_bySAddr1[0] << 16);
                    UInt32 dwTemp = Convert.ToUInt32(m_bySAddr1[1]);
                    dwTemp = dwTemp << 24;
                    dwKey += dwTemp;                                // FASIndexNo
                }
            }

            return dwKey;
        }
    }
}
