using System.Collections.Generic;

namespace jalreLin
{
    /// <summary>
    /// Tagged FMS data node; either m_byData holds the value or m_lstSubParts holds child nodes.
    /// </summary>
    public class FmsDataStructure
    {
        // just one Data Structure declared with TAG and Data or
        // Data Structure containing list of datas structures
        public byte m_byTag;
        public byte[] m_byData;

        // if structure is declared, data is sited in sub parts
        public List<FmsDataStructure> m_lstSubParts;

        /// <summary>
        /// Both collections start empty rather than null, so tree walks need no null checks.
        /// </summary>
        public FmsDataStructure() { m_byTag = 0; m_byData = new byte[0]; m_lstSubParts = new List<FmsDataStructure>(); }
    }

    /// <summary>
    /// Foundation Fieldbus FMS layer built below the DLL layer.
    /// </summary>
    public class TelegramData_FF_FMS
    {
        public bool m_bValid;
        public bool m_bDecoded;
        public eDecodeError m_eDecodeError;

        public eFF_FASService m_eFasService;
        public eFF_FMSClass m_eFmsClass;
        public byte m_byInvokeId;
        public eFF_FMSService m_eFmsService;

        /// <summary>
        /// Unlike the other collections this list starts null and exists only once data parts are
        /// decoded.
        /// </summary>
        public List<FmsDataStructure> m_lstDataParts;


        //Subordinate Layer
        public TelegramData_FF_XXX m_sDataXXX;



        // Subordinate Layer is already there, if depend Layer exists
        public bool m_bIsStructure;
        public byte m_byTag;
        /// <summary>
        /// One byte, so a length held here is at most 255.
        /// </summary>
        public byte m_byLength;
        public byte[] m_byData;

        public TelegramData_FF_FMS() 
        {
            m_bValid = false;
            m_bDecoded = false;
            m_eDecodeError = eDecodeError.eNoError;
            m_eFasService = eFF_FASService.eUnknown;
            m_eFmsClass = eFF_FMSClass.eUnknown;
            m_byInvokeId = 0;
            m_eFmsService = eFF_FMSService.eUnknown;
            m_bIsStructure = false;
            m_byTag = 0;
            m_byLength = 0;
            m_byData = new byte[0];
            m_lstDataParts = null;

            // The lower layer always exists after construction.
            m_sDataXXX = new TelegramData_FF_XXX();
        }
    }

    /// <summary>
    /// Raw byte holder; m_bValid and m_bDecoded start false.
    /// </summary>
    public class TelegramData_FF_XXX
    {
        // substitutes other DLE's which are not implemented (e.g. HDLC or ARCNet)
        // the bytes are here only stored and not decoded
        public bool m_bValid;
        public bool m_bDecoded;
        public eDecodeError m_eDecodeError;

        public byte[] m_byData;

        public TelegramData_FF_XXX()
        {
            m_bValid = false;
            m_bDecoded = false;
            m_eDecodeError = eDecodeError.eNoError;
            m_byData = new byte[0];
        }
    }

}
