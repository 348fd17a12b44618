/*
 * Innermost record of the ProfiBus chain: service, slot, index and payload bytes. Slot and index
 * start at zero and the data starts as an empty array.
 */
using System;

namespace jalreLin
{
    public class TelegramData_S8
    {
        public bool m_bValid;
        public bool m_bDecoded;

        public eServiceS8 m_eService;
        public UInt16 m_wSlot;
        public UInt16 m_wIndex;

        public byte[] m_byData;

        public TelegramData_S8()
        {
            m_bValid = false;
            m_bDecoded = false;

            m_eService = eServiceS8.eUnknown;
            m_wSlot = 0;
            m_wIndex = 0;
            m_byData = new byte[0];

        }
    }
}
