/*
 * Top-level record for one captured telegram: its number, time stamp, error byte, raw bytes and
 * capture extras, plus the decode tree for its protocol. The protocol given at construction picks
 * the one child tree that is created (S2 for ePB, DLL for eFF, PN_L2 for ePN) and leaves the other
 * two null. Readers must therefore use only the child that matches m_eDataProtocol.
 */
using System;

namespace jalreLin
{
    public class TelegramData_S1
    {
        public int m_lTelNo;
        public DateTime m_dtTimeStamp;
        public byte m_byError;
        public byte[] m_byData;
        public byte[] m_byMarker;
        public UInt32 m_dwFlag;
        public UInt16 m_wTimeDiff;
        public UInt64 m_ulBitTime;

        public eDecodeError m_eDecodeError;
        public eDataProtocol m_eDataProtocol;

        public TelegramData_S2 m_sDataS2;
        public TelegramData_FF_DLL m_sDataDLL;
        public TelegramData_PN_L2 m_sDataPnL2;

        /// <summary>
        /// The four-argument form always uses ProfiBus.
        /// </summary>
        public TelegramData_S1(int lTelNo, DateTime dtTimeStamp, byte byError, byte[] byData)
            : this(lTelNo, dtTimeStamp, byError, byData, eDataProtocol.ePB)
        {
        }

        public TelegramData_S1(int lTelNo, DateTime dtTimeStamp, byte byError, byte[] byData, eDataProtocol protocol)
        {
            m_lTelNo = lTelNo;
            m_dtTimeStamp = dtTimeStamp;
            m_byError = byError;
            // The caller's array is kept by reference, so later changes to it show up here.
            m_byData = byData;
            m_byMarker = null;
            m_dwFlag = 0;
            m_wTimeDiff = 0;
            m_ulBitTime = 0;
            m_eDecodeError = eDecodeError.eNoError;
            m_eDataProtocol = protocol;
            // eUnknown and any other value match no case, so all three child fields stay null.
            switch (m_eDataProtocol)
            {
                case eDataProtocol.ePB:
                    m_sDataS2 = new TelegramData_S2();
                    m_sDataDLL = null;
                    m_sDataPnL2 = null;
                    break;
                case eDataProtocol.eFF:
                    m_sDataS2 = null;
                    m_sDataDLL = new TelegramData_FF_DLL();
                    m_sDataPnL2 = null;
                    break;
                case eDataProtocol.ePN:
                    m_sDataS2 = null;
                    m_sDataDLL = null;
                    m_sDataPnL2 = new TelegramData_PN_L2();
                    break;
            }
        }
    }
}
