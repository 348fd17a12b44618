/*
 * Holds the ProfiBus layer 2 fields of one telegram and owns the S7 record for the layer above,
 * which is built in the constructor. Integer header fields start at -1, so an unset field can be
 * told apart from one decoded as zero.
 */
namespace jalreLin
{
    public class TelegramData_S2
    {
        public bool m_bValid;
        public bool m_bDecoded;

        public int m_iStartDelimiter;
        public int m_iSADR;
        public int m_iDADR;
        public int m_iSSAP;
        public int m_iDSAP;
        public int m_iMasterSAP;
        public int m_iSlaveSAP;

        public eSAP m_eSourceSAP;
        public eSAP m_eTargetSAP;

        public int m_iFrameControl;
        public eServiceS2 m_eService;
        public ePrmS2 m_ePRM;

        /// <summary>
        /// Offset and length start at zero, together with an empty data array.
        /// </summary>
        public int m_iDataOffset;
        public int m_iDataLen;
        public byte[] m_byData;

        public TelegramData_S7 m_sDataS7;

        public TelegramData_S2()
        {
            m_bValid = false;
            m_bDecoded = false;

            m_iStartDelimiter = -1;
            m_iSADR = -1;
            m_iDADR = -1;
            m_iSSAP = -1;
            m_iDSAP = -1;
            m_iMasterSAP = -1;
            m_iSlaveSAP = -1;

            m_eSourceSAP = eSAP.eUnknown;
            m_eTargetSAP = eSAP.eUnknown;

            m_eService = eServiceS2.eUnknown;
            m_iFrameControl = -1;
            m_ePRM = ePrmS2.eUnknown;

            m_iDataOffset = 0;
            m_iDataLen = 0;
            m_byData = new byte[0];

            // Subordinate Layer(s)
            m_sDataS7 = new TelegramData_S7();
        }
    }
}
