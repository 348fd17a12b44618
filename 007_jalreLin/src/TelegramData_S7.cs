/*
 * Record for the layer above S2: service, function number and payload. It owns an S8 record built
 * in the constructor, and m_iFunctNum starts at -1 to mark it as unset.
 */
namespace jalreLin
{
    public class TelegramData_S7
    {
        public bool m_bValid;
        public bool m_bDecoded;

        public eServiceS7 m_eService;
        public int m_iFunctNum;

        public byte[] m_byData;

        public TelegramData_S8 m_sDataS8;

        public TelegramData_S7()
        {
            m_bValid = false;
            m_bDecoded = false;

            m_eService = eServiceS7.eUnknown;
            m_iFunctNum = -1;
            m_byData = new byte[0];

            m_sDataS8 = new TelegramData_S8();
        }

    }
}
