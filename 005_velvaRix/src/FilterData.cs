/*
 * Holds a set of filter selections and converts them between forms: flags for station addresses,
 * start delimiters, function codes, source and target SAPs, DP services, MSAC2 entries and S8
 * services, plus slot and index ranges or lists. The constructor fills every selection dictionary
 * from its enum and sets up the display and value text tables. SetFilterData copies another
 * instance into this one. SaveFilterData and LoadFilterData write and read a little-endian stream
 * record, and their field order must match exactly. FilterDataToByteArray and
 * ByteArrayToFilterData use a separate bit-packed, big-endian layout with a different order.
 * GetFilterString turns the selections into a query string of ' & ' terms with ' # ' alternatives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using jalreLin;

namespace velvaRix {
    /// <summary>
    /// Every selection is a flag per item: bool arrays indexed by number, and dictionaries keyed by
    /// every member of an enum. The address array has 127 entries, indices 0 to 126, and each index
    /// is the address number that GetFilterString prints.
    /// </summary>
    public class FilterData {
        /// <summary>
        /// Field names for the query string that GetFilterString builds. Each appears as
        /// NAME=value, except LER, which is emitted alone as a flag term.
        /// </summary>
        private const string FS_SA = "SA";
        private const string FS_DA = "DA";
        private const string FS_SD = "SD";
        private const string FS_FC = "FC";
        private const string FS_LE = "LE";
        private const string FS_LER = "LER";
        private const string FS_DSAP = "DSAP";
        private const string FS_SSAP = "SSAP";
        private const string FS_DP_SERVICE = "DP_SERVICE";
        private const string FS_MSAC2 = "MSAC2";
        private const string FS_Slot = "Slot";
        private const string FS_Index = "Index";

        //////////////////////////////////////////
        // 필터링을 위한 각 필드들
        //////////////////////////////////////////
        public bool[] m_bFilterL2Address = new bool[127];
        /// <summary>
        /// One flag per eStartDelimiter member, all added by the constructor, so indexing with any
        /// member never misses. eSD2 also gates the LE and LER terms, and the eProcess S8 service
        /// forces eSD2 and eSD3 into the SD term.
        /// </summary>
        public Dictionary<eStartDelimiter, bool> m_dicFilterL2StartDelimiter = new Dictionary<eStartDelimiter, bool>();
        /// <summary>
        /// Two SD2 options. Index 0 adds the LER term and index 1 adds LE with
        /// m_lFilterL2SD2FixedLen, each only while eSD2 itself is selected.
        /// </summary>
        public bool[] m_bFilterL2SD2 = new bool[2];
        /// <summary>
        /// Length value printed in the LE term; it only matters when m_bFilterL2SD2[1] and eSD2 are
        /// both set.
        /// </summary>
        public int m_lFilterL2SD2FixedLen;
        /// <summary>
        /// Function code flags. GetFilterString prints one selected code by its name text and
        /// several by their value texts in brackets.
        /// </summary>
        public Dictionary<eServiceS2, bool> m_dicFilterL2FunctionCode = new Dictionary<eServiceS2, bool>();
        /// <summary>
        /// Source and target SAP flags share the eSAP key set and the same text tables; the source
        /// set becomes the SSAP term and the target set the DSAP term.
        /// </summary>
        public Dictionary<eSAP, bool> m_dicFilterL2SourceSAP = new Dictionary<eSAP, bool>();
        public Dictionary<eSAP, bool> m_dicFilterL2TargetSAP = new Dictionary<eSAP, bool>();
        /// <summary>
        /// DP service, MSAC2 and S8 service flags. Each selected DP service and MSAC2 entry becomes
        /// its own alternative in GetFilterString rather than part of a bracketed list. The S8
        /// eParam member switches on the slot/index terms, and eProcess forces extra SD and
        /// Data_Exchange terms.
        /// </summary>
        public Dictionary<eServiceS7, bool> m_dicFilterL7DPService = new Dictionary<eServiceS7, bool>();
        public Dictionary<eMSAC2, bool> m_dicFilterL7Msac2 = new Dictionary<eMSAC2, bool>();
        public Dictionary<eServiceS8, bool> m_dicFilterL8Service = new Dictionary<eServiceS8, bool>();
        /// <summary>
        /// Index 0 enables the slot range and index 1 the index range. When an entry is false,
        /// GetFilterString uses the full 0 to 255 span for that field.
        /// </summary>
        public bool[] m_bFilterL8SlotIndex = new bool[2];
        /// <summary>
        /// Inclusive slot range, used when m_bFilterL8SlotIndex[0] is set. The range applies only
        /// if min is non-negative and below max; otherwise the explicit m_lstFilterL8Slot list is
        /// printed instead.
        /// </summary>
        public int m_lFilterL8SlotRangeMin, m_lFilterL8SlotRangeMax;
        /// <summary>
        /// Same rule for indexes, gated by m_bFilterL8SlotIndex[1] and falling back to
        /// m_lstFilterL8Index.
        /// </summary>
        public int m_lFilterL8IndexRangeMin, m_lFilterL8IndexRangeMax;
        /// <summary>
        /// Explicit slot and index values, used when the matching range does not qualify. Both
        /// serialized forms prefix them with a count, so lists of any length round-trip.
        /// </summary>
        public List<int> m_lstFilterL8Slot = new List<int>();
        public List<int> m_lstFilterL8Index = new List<int>();
        /// <summary>
        /// Page number kept with the filter; -1 until set. SetFilterData and the stream methods
        /// carry it, but the byte array form and GetFilterString do not.
        /// </summary>
        public int m_lLastFilterPage = -1;

        //////////////////////////////////////////
        // Serialization을 위한 version 정보
        // - constructor에서 한번만 초기화 해주면됨 (근데 여러개의 프로그램이 filter 객체를 들고 있으면
        //   파일은 호환되더라도 실제 필터 내용은 비호환될 수 있으므로 주의해야 함
        //////////////////////////////////////////
        public UInt32 m_dwFilterVersion = 0x05;

        /// <summary>
        /// Text tables for the query string: each m_dicEnum* maps a member to its name text and
        /// each m_dicValEnum* to its value text. The constructor first adds every enum member with
        /// an empty string, so lookups never throw, then overwrites the known members. A member
        /// without text contributes an empty string.
        /// </summary>
        private Dictionary<eStartDelimiter, string> m_dicEnumSD = new Dictionary<eStartDelimiter, string>();
        private Dictionary<eStartDelimiter, string> m_dicValEnumSD = new Dictionary<eStartDelimiter, string>();
        private Dictionary<eServiceS2, string> m_dicEnumFC = new Dictionary<eServiceS2, string>();
        private Dictionary<eServiceS2, string> m_dicValEnumFC = new Dictionary<eServiceS2, string>();
        private Dictionary<eSAP, string> m_dicEnumSAP = new Dictionary<eSAP, string>();
        private Dictionary<eSAP, string> m_dicValEnumSAP = new Dictionary<eSAP, string>();
        private Dictionary<eServiceS7, string> m_dicEnumDP_SERVCIE = new Dictionary<eServiceS7, string>();
        private Dictionary<eServiceS7, string> m_dicValEnumDP_SERVCIE = new Dictionary<eServiceS7, string>();
        private Dictionary<eMSAC2, string> m_dicEnumMSAC2 = new Dictionary<eMSAC2, string>();
        private Dictionary<eMSAC2, string> m_dicValEnumMSAC2 = new Dictionary<eMSAC2, string>();

        ////////////////////////////////////////
        // constructor
        ////////////////////////////////////////
        public FilterData(bool bSet) {
            // bSet seeds only the address flags and the start delimiter flags. Every other
            // selection starts false and the numeric fields start at zero, so FilterData(true)
            // means all addresses and all delimiters and nothing else. Dictionary.Add throws
            // ArgumentException if Enum.GetValues returns the same value twice, which happens when
            // two enum names share a value. The key sets fixed here are the ones every serializer
            // below walks.
            int i;
            for (i = 0; i < m_bFilterL2Address.Length; i++) {
                m_bFilterL2Address[i] = bSet;
            }

            eStartDelimiter[] eStartDelimiterTypePool = (eStartDelimiter[])Enum.GetValues(typeof(eStartDelimiter));
            foreach (eStartDelimiter _startDelimit in eStartDelimiterTypePool) {
                m_dicFilterL2StartDelimiter.Add(_startDelimit, bSet);
                m_dicEnumSD.Add(_startDelimit, "");
                m_dicValEnumSD.Add(_startDelimit, "");
            }
            // The SD2 options, and further down the slot/index enables, ignore bSet and always
            // start cleared.
            for (i = 0; i < m_bFilterL2SD2.Length; i++) {
                m_bFilterL2SD2[i] = false;
            }

            // Function codes, SAPs, DP services and MSAC2 entries are added with false and also
            // get empty entries in both of their text tables.
            eServiceS2[] eServiceS2TypePool = (eServiceS2[])Enum.GetValues(typeof(eServiceS2));
            foreach (eServiceS2 _functionType in eServiceS2TypePool) {
                m_dicFilterL2FunctionCode.Add(_functionType, false);
                m_dicEnumFC.Add(_functionType, "");
                m_dicValEnumFC.Add(_functionType, "");
            }

            eSAP[] eSAPTypePool = (eSAP[])Enum.GetValues(typeof(eSAP));
            foreach (eSAP _sapType in eSAPTypePool) {
                m_dicFilterL2SourceSAP.Add(_sapType, false);
                m_dicFilterL2TargetSAP.Add(_sapType, false);
                m_dicEnumSAP.Add(_sapType, "");
                m_dicValEnumSAP.Add(_sapType, "");
            }

            eServiceS7[] eServiceS7TypePool = (eServiceS7[])Enum.GetValues(typeof(eServiceS7));
            foreach (eServiceS7 _ServiceType in eServiceS7TypePool) {
                m_dicFilterL7DPService.Add(_ServiceType, false);
                m_dicEnumDP_SERVCIE.Add(_ServiceType, "");
                m_dicValEnumDP_SERVCIE.Add(_ServiceType, "");
            }

            eMSAC2[] eMSAC2TypePool = (eMSAC2[])Enum.GetValues(typeof(eMSAC2));
            foreach (eMSAC2 _MSAC2Type in eMSAC2TypePool) {
                m_dicFilterL7Msac2.Add(_MSAC2Type, false);
                m_dicEnumMSAC2.Add(_MSAC2Type, "");
                m_dicValEnumMSAC2.Add(_MSAC2Type, "");
            }

            // S8 services have no text tables; GetFilterString reads only eProcess and eParam from
            // this dictionary.
            eServiceS8[] eServiceS8TypePool = (eServiceS8[])Enum.GetValues(typeof(eServiceS8));
            foreach (eServiceS8 _s8ServiceType in eServiceS8TypePool) {
                m_dicFilterL8Service.Add(_s8ServiceType, false);
            }

            for (i = 0; i < m_bFilterL8SlotIndex.Length; i++) {
                m_bFilterL8SlotIndex[i] = false;
            }

            // build up for query-string
            m_dicEnumSD[eStartDelimiter.eSD1] = "SD1";
            // Name text is printed when exactly one delimiter is selected and value text when
            // several are, so both tables need an entry for every member that can be selected.
            m_dicEnumSD[eStartDelimiter.eSD2] = "SD2";
            m_dicEnumSD[eStartDelimiter.eSD3] = "SD3";
            m_dicEnumSD[eStartDelimiter.eSD4] = "SD4";
            m_dicEnumSD[eStartDelimiter.eSC] = "SC";
            m_dicValEnumSD[eStartDelimiter.eSD1] = "0x10";
            m_dicValEnumSD[eStartDelimiter.eSD2] = "0x68";
            m_dicValEnumSD[eStartDelimiter.eSD3] = "0xA2";
            m_dicValEnumSD[eStartDelimiter.eSD4] = "0xDC";
            m_dicValEnumSD[eStartDelimiter.eSC] = "0xE5";

            // A single selected function code prints this name text, as FC=SRD_HI.req, while
            // several print the strings from the value table inside brackets.
            m_dicEnumFC[eServiceS2.eFDLStatus] = "FDL_STATUS.req";
            m_dicEnumFC[eServiceS2.eSRDLow] = "SRD_LO.req";
            m_dicEnumFC[eServiceS2.eSRDHigh] = "SRD_HI.req";
            m_dicEnumFC[eServiceS2.eSDNLow] = "SDN_LO.req";
            m_dicEnumFC[eServiceS2.eSDNHigh] = "SDN_HI.req";
            m_dicEnumFC[eServiceS2.eLSAPStatus] = "LSAP_STATUS.req";
            m_dicEnumFC[eServiceS2.eACKpos] = "ACK.pos";
            m_dicEnumFC[eServiceS2.eACKneg] = "ACK.neg";
            m_dicEnumFC[eServiceS2.eACKnegRR] = "ACK.neg(RR)";
            m_dicEnumFC[eServiceS2.eACKnegRS] = "ACK.neg(RS)";
            m_dicValEnumFC[eServiceS2.eFDLStatus] = "0x09";
            m_dicValEnumFC[eServiceS2.eSRDLow] = "0x0C";
            m_dicValEnumFC[eServiceS2.eSRDHigh] = "0x0D";
            m_dicValEnumFC[eServiceS2.eSDNLow] = "0x04";
            m_dicValEnumFC[eServiceS2.eSDNHigh] = "0x06";
            m_dicValEnumFC[eServiceS2.eLSAPStatus] = "0x0F";
            m_dicValEnumFC[eServiceS2.eACKpos] = "0x00";
            m_dicValEnumFC[eServiceS2.eACKneg] = "0x01";
            m_dicValEnumFC[eServiceS2.eACKnegRR] = "0x02";
            m_dicValEnumFC[eServiceS2.eACKnegRS] = "0x03";

            // The same two SAP tables serve both the SSAP and the DSAP terms.
            m_dicEnumSAP[eSAP.eNIL] = "NIL";
            m_dicEnumSAP[eSAP.eSetSlaveAdd] = "Set_Slave_Add";
            m_dicEnumSAP[eSAP.eRdInp] = "Rd_Inp";
            m_dicEnumSAP[eSAP.eRdOutp] = "Rd_Outp";
            m_dicEnumSAP[eSAP.eGlobalControl] = "Global_Control";
            m_dicEnumSAP[eSAP.eGetCfg] = "Get_Cfg";
            m_dicEnumSAP[eSAP.eSlaveDiagnosis] = "Slave_Diagnosis";
            m_dicEnumSAP[eSAP.eSetPrm] = "Set_Prm";
            m_dicEnumSAP[eSAP.eChkCfg] = "Chk_Cfg";
            m_dicValEnumSAP[eSAP.eNIL] = "0x00";
            m_dicValEnumSAP[eSAP.eSetSlaveAdd] = "0x37";
            m_dicValEnumSAP[eSAP.eRdInp] = "0x38";
            m_dicValEnumSAP[eSAP.eRdOutp] = "0x39";
            m_dicValEnumSAP[eSAP.eGlobalControl] = "0x3A";
            m_dicValEnumSAP[eSAP.eGetCfg] = "0x3B";
            m_dicValEnumSAP[eSAP.eSlaveDiagnosis] = "0x3C";
            m_dicValEnumSAP[eSAP.eSetPrm] = "0x3D";
            m_dicValEnumSAP[eSAP.eChkCfg] = "0x3E";

            // DP service terms are printed with the name text from this table, as
            // DP_SERVICE=Data_Exchange.
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_DataExchange] = "Data_Exchange";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_ChkCfg] = "Chk_Cfg";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_SetPrm] = "Set_Prm";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_SlaveDiag] = "Slave_Diagnosis";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_GetCfg] = "Get_Cfg";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_GlobalControl] = "Global_Control";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_RDOutput] = "Rd_Outp";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_RDInput] = "Rd_Inp";
            m_dicEnumDP_SERVCIE[eServiceS7.eDPV0_SetSlaveAdd] = "Set_Slave_Add";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_DataExchange] = "0";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_ChkCfg] = "1";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_SetPrm] = "2";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_SlaveDiag] = "3";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_GetCfg] = "4";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_GlobalControl] = "5";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_RDOutput] = "6";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_RDInput] = "7";
            m_dicValEnumDP_SERVCIE[eServiceS7.eDPV0_SetSlaveAdd] = "8";

            // MSAC2 terms likewise print the name text, as MSAC2=RD.req.
            m_dicEnumMSAC2[eMSAC2.eInitReq] = "INIT.req";
            m_dicEnumMSAC2[eMSAC2.eInitRes] = "INIT.res";
            m_dicEnumMSAC2[eMSAC2.eRdReq] = "RD.req";
            m_dicEnumMSAC2[eMSAC2.eRdRes] = "RD.res";
            m_dicEnumMSAC2[eMSAC2.eRdErr] = "RD.err";
            m_dicEnumMSAC2[eMSAC2.eWrReq] = "WR.req";
            m_dicEnumMSAC2[eMSAC2.eWrRes] = "WR.res";
            m_dicEnumMSAC2[eMSAC2.eWrErr] = "WR.err";
            m_dicEnumMSAC2[eMSAC2.eDtReq] = "DT.req";
            m_dicEnumMSAC2[eMSAC2.eDtRes] = "DT.res";
            m_dicEnumMSAC2[eMSAC2.eDtErr] = "DT.err";
            m_dicEnumMSAC2[eMSAC2.eAbortReq] = "ABORT.req";
            m_dicEnumMSAC2[eMSAC2.eIdleReq] = "IDLE.req";
            m_dicEnumMSAC2[eMSAC2.eIdleRes] = "IDLE.res";
            m_dicEnumMSAC2[eMSAC2.ePollReq] = "POLL.req";
            m_dicValEnumMSAC2[eMSAC2.eInitReq] = "0";
            m_dicValEnumMSAC2[eMSAC2.eInitRes] = "1";
            m_dicValEnumMSAC2[eMSAC2.eRdReq] = "2";
            m_dicValEnumMSAC2[eMSAC2.eRdRes] = "3";
            m_dicValEnumMSAC2[eMSAC2.eRdErr] = "4";
            m_dicValEnumMSAC2[eMSAC2.eWrReq] = "5";
            m_dicValEnumMSAC2[eMSAC2.eWrRes] = "6";
            m_dicValEnumMSAC2[eMSAC2.eWrErr] = "7";
            m_dicValEnumMSAC2[eMSAC2.eDtReq] = "8";
            m_dicValEnumMSAC2[eMSAC2.eDtRes] = "9";
            m_dicValEnumMSAC2[eMSAC2.eDtErr] = "10";
            m_dicValEnumMSAC2[eMSAC2.eAbortReq] = "11";
            m_dicValEnumMSAC2[eMSAC2.eIdleReq] = "12";
            m_dicValEnumMSAC2[eMSAC2.eIdleRes] = "13";
            m_dicValEnumMSAC2[eMSAC2.ePollReq] = "14";
        }

        /// <summary>
        /// Copies every selection from source by writing into the existing arrays, dictionaries and
        /// lists rather than replacing them. Other references to these fields stay valid and see
        /// the new values. The version and the text tables are not copied; the text tables are the
        /// same for every instance because only the constructor sets them. Indexing source by this
        /// instance's keys and lengths relies on both objects having been built by the same
        /// constructor.
        /// </summary>
        public void SetFilterData(FilterData source) {
            int i;
            for (i = 0; i < m_bFilterL2Address.Length; i++) {
                m_bFilterL2Address[i] = source.m_bFilterL2Address[i];
            }

            // The loop walks a copy of the dictionary, so assigning through the indexer never
            // modifies the collection being enumerated.
            Dictionary<eStartDelimiter, bool> dicFilterL2StartDelimiter = new Dictionary<eStartDelimiter, bool>(m_dicFilterL2StartDelimiter);
            foreach (KeyValuePair<eStartDelimiter, bool> kvp in dicFilterL2StartDelimiter) {
                m_dicFilterL2StartDelimiter[kvp.Key] = source.m_dicFilterL2StartDelimiter[kvp.Key];
            }
            for (i = 0; i < m_bFilterL2SD2.Length; i++) {
                m_bFilterL2SD2[i] = source.m_bFilterL2SD2[i];
            }

            Dictionary<eServiceS2, bool> _dicFilterL2FunctionCode = new Dictionary<eServiceS2, bool>(m_dicFilterL2FunctionCode);
            foreach (KeyValuePair<eServiceS2, bool> kvp in _dicFilterL2FunctionCode) {
                m_dicFilterL2FunctionCode[kvp.Key] = source.m_dicFilterL2FunctionCode[kvp.Key];
            }

            Dictionary<eSAP, bool> _dicFilterL2SourceSAP = new Dictionary<eSAP, bool>(m_dicFilterL2SourceSAP);
            foreach (KeyValuePair<eSAP, bool> kvp in _dicFilterL2SourceSAP) {
                m_dicFilterL2SourceSAP[kvp.Key] = source.m_dicFilterL2SourceSAP[kvp.Key];
            }

            Dictionary<eSAP, bool> _dicFilterL2TargetSAP = new Dictionary<eSAP, bool>(m_dicFilterL2TargetSAP);
            foreach (KeyValuePair<eSAP, bool> kvp in _dicFilterL2TargetSAP) {
                m_dicFilterL2TargetSAP[kvp.Key] = source.m_dicFilterL2TargetSAP[kvp.Key];
            }

            Dictionary<eServiceS7, bool> _dicFilterL7DPService = new Dictionary<eServiceS7, bool>(m_dicFilterL7DPService);
            foreach (KeyValuePair<eServiceS7, bool> kvp in _dicFilterL7DPService) {
                m_dicFilterL7DPService[kvp.Key] = source.m_dicFilterL7DPService[kvp.Key];
            }

            Dictionary<eMSAC2, bool> _dicFilterL7Msac2 = new Dictionary<eMSAC2, bool>(m_dicFilterL7Msac2);
            foreach (KeyValuePair<eMSAC2, bool> kvp in _dicFilterL7Msac2) {
                m_dicFilterL7Msac2[kvp.Key] = source.m_dicFilterL7Msac2[kvp.Key];
            }

            Dictionary<eServiceS8, bool> _dicFilterL8Service = new Dictionary<eServiceS8, bool>(m_dicFilterL8Service);
            foreach (KeyValuePair<eServiceS8, bool> kvp in _dicFilterL8Service) {
                m_dicFilterL8Service[kvp.Key] = source.m_dicFilterL8Service[kvp.Key];
            }

            for (i = 0; i < m_bFilterL8SlotIndex.Length; i++) {
                m_bFilterL8SlotIndex[i] = source.m_bFilterL8SlotIndex[i];
            }

            m_lFilterL2SD2FixedLen = source.m_lFilterL2SD2FixedLen;

            // Lists are cleared and refilled item by item, so this instance never shares a list
            // object with source.
            m_lstFilterL8Slot.Clear();
            for (i = 0; i < source.m_lstFilterL8Slot.Count; i++) {
                m_lstFilterL8Slot.Add(source.m_lstFilterL8Slot[i]);
            }
            m_lstFilterL8Index.Clear();
            for (i = 0; i < source.m_lstFilterL8Index.Count; i++) {
                m_lstFilterL8Index.Add(source.m_lstFilterL8Index[i]);
            }
            m_lFilterL8SlotRangeMin = source.m_lFilterL8SlotRangeMin;
            m_lFilterL8SlotRangeMax = source.m_lFilterL8SlotRangeMax;
            m_lFilterL8IndexRangeMin = source.m_lFilterL8IndexRangeMin;
            m_lFilterL8IndexRangeMax = source.m_lFilterL8IndexRangeMax;

            m_lLastFilterPage = source.m_lLastFilterPage;
        }

        /// <summary>
        /// Reads one record written by SaveFilterData, in exactly the same field order. Every value
        /// is read even when the stored version differs from m_dwFilterVersion; in that case
        /// nothing is assigned, and the reader still ends just past the record for whatever follows
        /// in the stream. A stream that ends early makes BinaryReader throw EndOfStreamException,
        /// possibly after some fields have already been assigned.
        /// </summary>
        public void LoadFilterData(BinaryReader reader) {
            UInt32 dwFilterVersion = reader.ReadUInt32();
            int temp = 0;
            bool tempBool = false;
            bool loadData = false;
            // Only an exact match counts. With the default version 5, a record tagged 4 or 6 is
            // consumed and ignored, and the current selections stay in place.
            if (dwFilterVersion == m_dwFilterVersion) {
                loadData = true;
            }

            // m_bFilterL2Address
            temp = reader.ReadInt32();
            // Arrays carry their own Int32 length. A longer stored array is read in full with the
            // extra flags dropped, and a shorter one leaves the remaining local flags unchanged.
            // For example, a stored count of 128 reads 128 booleans and assigns only indices 0 to
            // 126.
            for (int i = 0; i < temp; i++) {
                tempBool = reader.ReadBoolean();
                if (loadData && i < m_bFilterL2Address.Length) {   // Address
                    m_bFilterL2Address[i] = tempBool;
                }
            }

            // m_dicFilterL2StartDelimiter
            Dictionary<eStartDelimiter, bool> dicFilterL2StartDelimiter = new Dictionary<eStartDelimiter, bool>(m_dicFilterL2StartDelimiter);
            // Dictionaries are stored without a count: one boolean per key of this instance, in
            // enumeration order. A record is only readable if the writer's enum had the same
            // members in the same order; one extra enum member shifts every later field.
            foreach (KeyValuePair<eStartDelimiter, bool> kvp in dicFilterL2StartDelimiter) {
                tempBool = reader.ReadBoolean();
                if (loadData) {   // Start Delimiter
                    m_dicFilterL2StartDelimiter[kvp.Key] = tempBool;
                }
            }

            // m_bFilterL2SD2
            temp = reader.ReadInt32();
            // The SD2 options use the same count-prefixed scheme as the address array.
            for (int i = 0; i < temp; i++) {
                tempBool = reader.ReadBoolean();
                if (loadData && i < m_bFilterL2SD2.Length) {   // Start Delimiter
                    m_bFilterL2SD2[i] = tempBool;
                }
            }

            // m_dicFilterL2FunctionCode
            Dictionary<eServiceS2, bool> _dicFilterL2FunctionCode = new Dictionary<eServiceS2, bool>(m_dicFilterL2FunctionCode);
            foreach (KeyValuePair<eServiceS2, bool> kvp in _dicFilterL2FunctionCode) {
                tempBool = reader.ReadBoolean();
                if (loadData) {   // Function Code
                    m_dicFilterL2FunctionCode[kvp.Key] = tempBool;
                }
            }

            // m_dicFilterL2SourceSAP
            Dictionary<eSAP, bool> _dicFilterL2SourceSAP = new Dictionary<eSAP, bool>(m_dicFilterL2SourceSAP);
            foreach (KeyValuePair<eSAP, bool> kvp in _dicFilterL2SourceSAP) {
                tempBool = reader.ReadBoolean();
                if (loadData) {   // Source SAP
                    m_dicFilterL2SourceSAP[kvp.Key] = tempBool;
                }
            }

            // m_dicFilterL2TargetSAP
            Dictionary<eSAP, bool> _dicFilterL2TargetSAP = new Dictionary<eSAP, bool>(m_dicFilterL2TargetSAP);
            foreach (KeyValuePair<eSAP, bool> kvp in _dicFilterL2TargetSAP) {
                tempBool = reader.ReadBoolean();
                if (loadData) {   // Target SAP
                    m_dicFilterL2TargetSAP[kvp.Key] = tempBool;
                }
            }

            // m_dicFilterL7DPService
            Dictionary<eServiceS7, bool> _dicFilterL7DPService = new Dictionary<eServiceS7, bool>(m_dicFilterL7DPService);
            foreach (KeyValuePair<eServiceS7, bool> kvp in _dicFilterL7DPService) {
                tempBool = reader.ReadBoolean();
                if (loadData) {   // DP Service
                    m_dicFilterL7DPService[kvp.Key] = tempBool;
                }
            }

            // m_dicFilterL7Msac2
            Dictionary<eMSAC2, bool> _dicFilterL7Msac2 = new Dictionary<eMSAC2, bool>(m_dicFilterL7Msac2);
            foreach (KeyValuePair<eMSAC2, bool> kvp in _dicFilterL7Msac2) {
                tempBool = reader.ReadBoolean();
                if (loadData) {   // MSAC2
                    m_dicFilterL7Msac2[kvp.Key] = tempBool;
                }
            }

            // m_dicFilterL8Service
            Dictionary<eServiceS8, bool> _dicFilterL8Service = new Dictionary<eServiceS8, bool>(m_dicFilterL8Service);
            foreach (KeyValuePair<eServiceS8, bool> kvp in _dicFilterL8Service) {
                tempBool = reader.ReadBoolean();
                if (loadData) {   // S8 Service
                    m_dicFilterL8Service[kvp.Key] = tempBool;
                }
            }

            // m_bFilterL8SlotIndex
            temp = reader.ReadInt32();
            for (int i = 0; i < temp; i++) {
                tempBool = reader.ReadBoolean();
                if (loadData && i < m_bFilterL8SlotIndex.Length) {   // S8 Slot/Index
                    m_bFilterL8SlotIndex[i] = tempBool;
                }
            }

            // The slot list is cleared only when the data will be kept, so a rejected version
            // leaves the old list intact.
            if (loadData) {
                m_lstFilterL8Slot.Clear();
            }

            // Count-prefixed Int32 items. A zero or negative count reads nothing because the loop
            // body never runs.
            temp = reader.ReadInt32();
            for (int i = 0; i < temp; i++) {
                int lTemp = reader.ReadInt32();
                if (loadData) {
                    m_lstFilterL8Slot.Add(lTemp);
                }
            }

            if (loadData) {
                m_lstFilterL8Index.Clear();
            }

            temp = reader.ReadInt32();
            for (int i = 0; i < temp; i++) {
                int lTemp = reader.ReadInt32();
                if (loadData) {
                    m_lstFilterL8Index.Add(lTemp);
                }
            }

            // The record ends with scalars in a fixed order: slot min, slot max, index min, index
            // max, SD2 fixed length, last page. This order differs from the byte array form.
            temp = reader.ReadInt32();
            if (loadData) {
                m_lFilterL8SlotRangeMin = temp;
            }
            temp = reader.ReadInt32();
            if (loadData) {
                m_lFilterL8SlotRangeMax = temp;
            }
            temp = reader.ReadInt32();
            if (loadData) {
                m_lFilterL8IndexRangeMin = temp;
            }
            temp = reader.ReadInt32();
            if (loadData) {
                m_lFilterL8IndexRangeMax = temp;
            }
            temp = reader.ReadInt32();
            if (loadData) {
                m_lFilterL2SD2FixedLen = temp;
            }
            // m_lLastFilterPage is the last field of the record; after it the reader is positioned
            // on whatever the stream holds next.
            temp = reader.ReadInt32();
            if (loadData) {
                m_lLastFilterPage = temp;
            }
        }

        /// <summary>
        /// Writes the record that LoadFilterData reads, so any change to the order or contents here
        /// must be mirrored there. If the order changes while the version stays the same, older
        /// records would be read field-shifted. BinaryWriter writes integers little-endian and each
        /// bool as one byte.
        /// </summary>
        public void SaveFilterData(BinaryWriter writer) {
            // m_dwFilterVersion
            writer.Write(m_dwFilterVersion);

            // m_bFilterL2Address
            writer.Write(Convert.ToInt32(m_bFilterL2Address.Length));
            // The length prefix lets LoadFilterData accept an array of a different size; here it
            // is 127.
            for (int i = 0; i < m_bFilterL2Address.Length; i++) {   // Address
                writer.Write(m_bFilterL2Address[i]);
            }

            // m_dicFilterL2StartDelimiter
            foreach (KeyValuePair<eStartDelimiter, bool> kvp in m_dicFilterL2StartDelimiter) {   // Start Delimiter
                // No count is written for dictionaries, so the number of bools equals the enum's
                // member count at the time of writing.
                writer.Write(kvp.Value);
            }

            // m_bFilterL2SD2
            writer.Write(Convert.ToInt32(m_bFilterL2SD2.Length));
            for (int i = 0; i < m_bFilterL2SD2.Length; i++) {   // Start Delimiter
                writer.Write(m_bFilterL2SD2[i]);
            }

            // m_dicFilterL2FunctionCode
            foreach (KeyValuePair<eServiceS2, bool> kvp in m_dicFilterL2FunctionCode) {   // Function Code
                writer.Write(kvp.Value);
            }

            // m_dicFilterL2SourceSAP
            foreach (KeyValuePair<eSAP, bool> kvp in m_dicFilterL2SourceSAP) {   // Source SAP
                writer.Write(kvp.Value);
            }

            // m_dicFilterL2TargetSAP
            foreach (KeyValuePair<eSAP, bool> kvp in m_dicFilterL2TargetSAP) {   // Target SAP
                writer.Write(kvp.Value);
            }

            // m_dicFilterL7DPService
            foreach (KeyValuePair<eServiceS7, bool> kvp in m_dicFilterL7DPService) {   // DP Service
                writer.Write(kvp.Value);
            }

            // m_dicFilterL7Msac2
            foreach (KeyValuePair<eMSAC2, bool> kvp in m_dicFilterL7Msac2) {   // MSAC2
                writer.Write(kvp.Value);
            }

            // m_dicFilterL8Service
            foreach (KeyValuePair<eServiceS8, bool> kvp in m_dicFilterL8Service) {   // S8 Service
                writer.Write(kvp.Value);
            }

            // m_bFilterL8SlotIndex
            writer.Write(Convert.ToInt32(m_bFilterL8SlotIndex.Length));
            for (int i = 0; i < m_bFilterL8SlotIndex.Length; i++) {   // S8 Slot/Index
                writer.Write(m_bFilterL8SlotIndex[i]);
            }


            // The slot and index lists are the only variable-length data: an Int32 count, then
            // that many Int32 values.
            writer.Write(Convert.ToInt32(m_lstFilterL8Slot.Count));
            for (int i = 0; i < m_lstFilterL8Slot.Count; i++) {
                writer.Write(m_lstFilterL8Slot[i]);
            }

            writer.Write(Convert.ToInt32(m_lstFilterL8Index.Count));
            for (int i = 0; i < m_lstFilterL8Index.Count; i++) {
                writer.Write(m_lstFilterL8Index[i]);
            }

            // Ranges come before the SD2 fixed length here; the byte array form keeps the same
            // relative order but places them after the packed flags.
            writer.Write(m_lFilterL8SlotRangeMin);
            writer.Write(m_lFilterL8SlotRangeMax);

            writer.Write(m_lFilterL8IndexRangeMin);
            writer.Write(m_lFilterL8IndexRangeMax);

            writer.Write(m_lFilterL2SD2FixedLen);

            // m_lLastFilterPage is written last, so it is the final Int32 that LoadFilterData
            // reads.
            writer.Write(m_lLastFilterPage);
        }

        /// <summary>
        /// Produces a compact byte form. It starts with a 4-byte version and 16 bytes of address
        /// bits, then the flag dictionaries packed 8 per byte from bit 0 upward, then the option
        /// bits and the slot/index enable byte. After those come four 4-byte values, two 4-byte
        /// counts and the list items. Multi-byte values are stored most significant byte first.
        /// ByteArrayToFilterData reads the same layout back; m_lLastFilterPage is not included.
        /// </summary>
        public byte[] FilterDataToByteArray() {
            // A List<byte> is used because the total size depends on the enum member counts and on
            // the list lengths.
            List<byte> temp = new List<byte>();

            // m_dwFilterVersion는 big endian으로 저장(스트림 손실을 방지하기 위함)
            temp.Add(MainDialog.HiByte(MainDialog.HiWord((int)m_dwFilterVersion)));
            // ByteArrayToFilterData rebuilds the version as byte0<<24 + byte1<<16 + byte2<<8 +
            // byte3, so these four calls must stay in this order.
            temp.Add(MainDialog.LoByte(MainDialog.HiWord((int)m_dwFilterVersion)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord((int)m_dwFilterVersion)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord((int)m_dwFilterVersion)));

            // m_bFilterL2Address (127 address => BYTE*16)
            byte _tempByte = 0;
            // 16 bytes hold 128 bit positions for the 127 addresses; address n goes to byte n/8,
            // bit n%8. Address 10, for instance, sets bit 2 (value 4) of byte 1. Bit 7 of byte 15
            // is always 0 because index 127 is outside the array.
            for (byte i = 0; i < 16; i++) {
                _tempByte = 0;
                for (byte k = 0; k < 8; k++) {
                    if (i * 8 + k < m_bFilterL2Address.Length && m_bFilterL2Address[i * 8 + k]) {
                        // Each bit is added at most once per byte, so += acts as a bitwise OR;
                        // 1<<7 is 128, which still fits a byte.
                        _tempByte += (byte)(1 << k);
                    }
                }
                temp.Add(_tempByte);
            }

            // m_dicFilterL2StartDelimiter
            int _bitPos = 0;
            // Dictionary flags are packed in enumeration order starting at bit 0, and a byte is
            // emitted each time 8 flags have been placed. With five delimiters, bits 0 to 4 are
            // filled and the trailing check emits the partial byte, one byte in total; nine
            // entries would give two.
            _tempByte = 0;
            foreach (KeyValuePair<eStartDelimiter, bool> kvp in m_dicFilterL2StartDelimiter) {
                if (kvp.Value) {
                    _tempByte += (byte)(1 << _bitPos);
                }
                _bitPos++;

                if (_bitPos == 8) {
                    _bitPos = 0;
                    temp.Add(_tempByte);
                    _tempByte = 0;
                }
            }
            // Flushes a partly filled byte so the flag count rounds up to whole bytes.
            // ByteArrayToFilterData skips the same padding by advancing its offset when its bit
            // position is not zero.
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_bFilterL2SD2
            _tempByte = 0;
            // The SD2 options sit in bits 0 and 1: bit 0 is the LER option and bit 1 the
            // fixed-length option. Bits 2 to 7 stay 0 because the array has two entries.
            for (byte i = 0; i < 8; i++) {
                if (i < m_bFilterL2SD2.Length && m_bFilterL2SD2[i]) {
                    _tempByte += (byte)(1 << i);
                }
            }
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_dicFilterL2FunctionCode
            _bitPos = 0;
            // The remaining flag dictionaries follow the same pack-and-flush pattern. Each starts
            // on a fresh byte because _bitPos and _tempByte are reset first.
            _tempByte = 0;
            foreach (KeyValuePair<eServiceS2, bool> kvp in m_dicFilterL2FunctionCode) {
                if (kvp.Value) {
                    _tempByte += (byte)(1 << _bitPos);
                }
                _bitPos++;

                if (_bitPos == 8) {
                    _bitPos = 0;
                    temp.Add(_tempByte);
                    _tempByte = 0;
                }
            }
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_dicFilterL2SourceSAP
            _bitPos = 0;
            _tempByte = 0;
            foreach (KeyValuePair<eSAP, bool> kvp in m_dicFilterL2SourceSAP) {
                if (kvp.Value) {
                    _tempByte += (byte)(1 << _bitPos);
                }
                _bitPos++;

                if (_bitPos == 8) {
                    _bitPos = 0;
                    temp.Add(_tempByte);
                    _tempByte = 0;
                }
            }
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_dicFilterL2TargetSAP
            _bitPos = 0;
            _tempByte = 0;
            foreach (KeyValuePair<eSAP, bool> kvp in m_dicFilterL2TargetSAP) {
                if (kvp.Value) {
                    _tempByte += (byte)(1 << _bitPos);
                }
                _bitPos++;

                if (_bitPos == 8) {
                    _bitPos = 0;
                    temp.Add(_tempByte);
                    _tempByte = 0;
                }
            }
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_dicFilterL7DPService
            _bitPos = 0;
            _tempByte = 0;
            foreach (KeyValuePair<eServiceS7, bool> kvp in m_dicFilterL7DPService) {
                if (kvp.Value) {
                    _tempByte += (byte)(1 << _bitPos);
                }
                _bitPos++;

                if (_bitPos == 8) {
                    _bitPos = 0;
                    temp.Add(_tempByte);
                    _tempByte = 0;
                }
            }
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_dicFilterL7Msac2
            _bitPos = 0;
            _tempByte = 0;
            foreach (KeyValuePair<eMSAC2, bool> kvp in m_dicFilterL7Msac2) {
                if (kvp.Value) {
                    _tempByte += (byte)(1 << _bitPos);
                }
                _bitPos++;

                if (_bitPos == 8) {
                    _bitPos = 0;
                    temp.Add(_tempByte);
                    _tempByte = 0;
                }
            }
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_dicFilterL8Service
            _bitPos = 0;
            _tempByte = 0;
            foreach (KeyValuePair<eServiceS8, bool> kvp in m_dicFilterL8Service) {
                if (kvp.Value) {
                    _tempByte += (byte)(1 << _bitPos);
                }
                _bitPos++;

                if (_bitPos == 8) {
                    _bitPos = 0;
                    temp.Add(_tempByte);
                    _tempByte = 0;
                }
            }
            if (_bitPos != 0) {
                temp.Add(_tempByte);
            }

            // m_bFilterL8SlotIndex
            _tempByte = 0;
            // The slot-range enable goes in bit 0 and the index-range enable in bit 1; this byte
            // is always written, even when both are false.
            for (byte i = 0; i < 8; i++) {
                if (i < m_bFilterL8SlotIndex.Length && m_bFilterL8SlotIndex[i]) {
                    _tempByte += (byte)(1 << i);
                }
            }
            temp.Add(_tempByte);

            // S8 Slot Range Min, Max
            temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lFilterL8SlotRangeMin)));
            // Signed values go out as their two's-complement bytes: -1 becomes FF FF FF FF, and
            // the int shifts in ByteArrayToFilterData turn it back into -1.
            temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lFilterL8SlotRangeMin)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lFilterL8SlotRangeMin)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lFilterL8SlotRangeMin)));
            temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lFilterL8SlotRangeMax)));
            temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lFilterL8SlotRangeMax)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lFilterL8SlotRangeMax)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lFilterL8SlotRangeMax)));

            // S8 Index Range Min, Max
            temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lFilterL8IndexRangeMin)));
            temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lFilterL8IndexRangeMin)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lFilterL8IndexRangeMin)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lFilterL8IndexRangeMin)));
            temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lFilterL8IndexRangeMax)));
            temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lFilterL8IndexRangeMax)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lFilterL8IndexRangeMax)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lFilterL8IndexRangeMax)));

            // Fixed Length for S2-SD2 Frame
            temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lFilterL2SD2FixedLen)));
            temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lFilterL2SD2FixedLen)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lFilterL2SD2FixedLen)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lFilterL2SD2FixedLen)));

            // S8 Slot List/Index List Item Count
            temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lstFilterL8Slot.Count)));
            // Both counts are written before any items, so the reader knows both list lengths
            // first. Slot items come next, followed by index items.
            temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lstFilterL8Slot.Count)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lstFilterL8Slot.Count)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lstFilterL8Slot.Count)));
            temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lstFilterL8Index.Count)));
            temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lstFilterL8Index.Count)));
            temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lstFilterL8Index.Count)));
            temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lstFilterL8Index.Count)));

            // S8 Slot List Item
            for (int i = 0; i < m_lstFilterL8Slot.Count; i++) {
                // Each item takes 4 bytes, so three slots and two indexes add 8 count bytes plus
                // 20 item bytes.
                temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lstFilterL8Slot[i])));
                temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lstFilterL8Slot[i])));
                temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lstFilterL8Slot[i])));
                temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lstFilterL8Slot[i])));
            }       // S8 Index List Item
            for (int i = 0; i < m_lstFilterL8Index.Count; i++) {
                temp.Add(MainDialog.HiByte(MainDialog.HiWord(m_lstFilterL8Index[i])));
                temp.Add(MainDialog.LoByte(MainDialog.HiWord(m_lstFilterL8Index[i])));
                temp.Add(MainDialog.HiByte(MainDialog.LoWord(m_lstFilterL8Index[i])));
                temp.Add(MainDialog.LoByte(MainDialog.LoWord(m_lstFilterL8Index[i])));
            }

            return temp.ToArray();
        }

        /// <summary>
        /// Reads the layout FilterDataToByteArray produces, section by section, advancing offset
        /// past each. Before every section it checks that enough bytes remain and returns quietly
        /// if not, so a short array updates the leading fields and leaves the rest as they were.
        /// Unlike LoadFilterData it does not compare versions: m_dwFilterVersion is replaced by the
        /// value in the data, and later SaveFilterData calls write that value.
        /// </summary>
        public void ByteArrayToFilterData(byte[] byData) {
            UInt32 offset = 0;
            int bitpos = 0;
            if (byData.Length < offset+4) {   // m_dwFilterVersion
                return;
            }
            // The UInt32 casts keep byte0<<24 unsigned, so a first byte of 0x80 or more does not
            // produce a negative intermediate.
            m_dwFilterVersion = ((UInt32)byData[offset + 0] << 24) + ((UInt32)byData[offset + 1] << 16) + ((UInt32)byData[offset + 2] << 8) + (UInt32)byData[offset + 3];
            offset += 4;

            // m_bFilterL2Address
            if (byData.Length < offset+16) {
                return; // m_bFilterL2Address byte array 불일치
            }
            // Address n is bit n%8 of byte n/8; the bound check skips the 128th bit, which has no
            // address.
            for (byte i = 0; i < 16; i++) {
                for (byte k = 0; k < 8; k++) {
                    if (i * 8 + k < m_bFilterL2Address.Length) {
                        // Masking and comparing with the same mask tests a single bit: byte 0x05
                        // gives true for bits 0 and 2 only.
                        if ((byData[offset + i] & (byte)(1 << k)) == (byte)(1 << k)) {
                            m_bFilterL2Address[i * 8 + k] = true;
                        }
                        else {
                            m_bFilterL2Address[i * 8 + k] = false;
                        }
                    }
                }
            }
            // The address block is always 16 bytes, whatever number of bits is used.
            offset += 16;

            // m_dicFilterL2StartDelimiter
            bitpos = 0;
            Dictionary<eStartDelimiter, bool> dicFilterL2StartDelimiter = new Dictionary<eStartDelimiter, bool>(m_dicFilterL2StartDelimiter);
            // Bits are assigned to this instance's keys in its enumeration order, so the data only
            // maps correctly if it came from an instance with the same enum members. Iterating a
            // copy keeps the writes off the collection being enumerated.
            foreach (KeyValuePair<eStartDelimiter, bool> kvp in dicFilterL2StartDelimiter) {
                // The length check runs once per flag, so an array ending inside this block
                // updates the earlier keys and then stops.
                if (byData.Length < offset + 1) {
                    return;
                }
                if ((byData[offset] & (byte)(1 << bitpos)) == (byte)(1 << bitpos)) {
                    m_dicFilterL2StartDelimiter[kvp.Key] = true;
                }
                else {
                    m_dicFilterL2StartDelimiter[kvp.Key] = false;
                }

                bitpos++;
                if (bitpos == 8) {
                    bitpos = 0;
                    offset++;
                }
            }
            // Skips the padding bits of a partly used byte, matching the flush in
            // FilterDataToByteArray.
            if (bitpos != 0) {
                offset++;
            }

            // m_bFilterL2SD2
            if (byData.Length < offset + 1) {
                return; // m_bFilterL2SD2 byte array 불일치
            }
            // Bits 0 and 1 of this byte restore the two SD2 options; higher bits are ignored.
            for (byte i = 0; i < 8; i++) {
                if (i < m_bFilterL2SD2.Length) {
                    if ((byData[offset] & (byte)(1 << i)) == (byte)(1 << i)) {
                        m_bFilterL2SD2[i] = true;
                    }
                    else {
                        m_bFilterL2SD2[i] = false;
                    }
                }
            }
            offset += 1;

            // m_dicFilterL2FunctionCode
            bitpos = 0;
            Dictionary<eServiceS2, bool> _dicFilterL2FunctionCode = new Dictionary<eServiceS2, bool>(m_dicFilterL2FunctionCode);
            // The remaining dictionaries repeat the same per-bit read, with offset advancing on
            // every eighth flag and once more for a partial byte.
            foreach (KeyValuePair<eServiceS2, bool> kvp in _dicFilterL2FunctionCode) {
                if (byData.Length < offset + 1) {
                    return; // m_dicFilterL2FunctionCode byte array 불일치
                }
                if ((byData[offset] & (byte)(1 << bitpos)) == (byte)(1 << bitpos)) {
                    m_dicFilterL2FunctionCode[kvp.Key] = true;
                }
                else {
                    m_dicFilterL2FunctionCode[kvp.Key] = false;
                }

                bitpos++;
                if (bitpos == 8) {
                    bitpos = 0;
                    offset++;
                }
            }
            if (bitpos != 0) {
                offset++;
            }

            // m_dicFilterL2SourceSAP
            bitpos = 0;
            Dictionary<eSAP, bool> _dicFilterL2SourceSAP = new Dictionary<eSAP, bool>(m_dicFilterL2SourceSAP);
            foreach (KeyValuePair<eSAP, bool> kvp in _dicFilterL2SourceSAP) {
                if (byData.Length < offset + 1) {
                    return; // m_dicFilterL2SourceSAP byte array 불일치
                }
                if ((byData[offset] & (byte)(1 << bitpos)) == (byte)(1 << bitpos)) {
                    m_dicFilterL2SourceSAP[kvp.Key] = true;
                }
                else {
                    m_dicFilterL2SourceSAP[kvp.Key] = false;
                }

                bitpos++;
                if (bitpos == 8) {
                    bitpos = 0;
                    offset++;
                }
            }
            if (bitpos != 0) {
                offset++;
            }

            // m_dicFilterL2TargetSAP
            bitpos = 0;
            Dictionary<eSAP, bool> _dicFilterL2TargetSAP = new Dictionary<eSAP, bool>(m_dicFilterL2TargetSAP);
            foreach (KeyValuePair<eSAP, bool> kvp in _dicFilterL2TargetSAP) {
                if (byData.Length < offset + 1) {
                    return; // m_dicFilterL2TargetSAP byte array 불일치
                }
                if ((byData[offset] & (byte)(1 << bitpos)) == (byte)(1 << bitpos)) {
                    m_dicFilterL2TargetSAP[kvp.Key] = true;
                }
                else {
                    m_dicFilterL2TargetSAP[kvp.Key] = false;
                }

                bitpos++;
                if (bitpos == 8) {
                    bitpos = 0;
                    offset++;
                }
            }
            if (bitpos != 0) {
                offset++;
            }

            // m_dicFilterL7DPService
            bitpos = 0;
            Dictionary<eServiceS7, bool> _dicFilterL7DPService = new Dictionary<eServiceS7, bool>(m_dicFilterL7DPService);
            foreach (KeyValuePair<eServiceS7, bool> kvp in _dicFilterL7DPService) {
                if (byData.Length < offset + 1) {
                    return; // m_dicFilterL7DPService byte array 불일치
                }
                if ((byData[offset] & (byte)(1 << bitpos)) == (byte)(1 << bitpos)) {
                    m_dicFilterL7DPService[kvp.Key] = true;
                }
                else {
                    m_dicFilterL7DPService[kvp.Key] = false;
                }

                bitpos++;
                if (bitpos == 8) {
                    bitpos = 0;
                    offset++;
                }
            }
            if (bitpos != 0) {
                offset++;
            }

            // m_dicFilterL7Msac2
            bitpos = 0;
            Dictionary<eMSAC2, bool> _dicFilterL7Msac2 = new Dictionary<eMSAC2, bool>(m_dicFilterL7Msac2);
            foreach (KeyValuePair<eMSAC2, bool> kvp in _dicFilterL7Msac2) {
                if (byData.Length < offset + 1) {
                    return; // m_dicFilterL7Msac2 byte array 불일치
                }
                if ((byData[offset] & (byte)(1 << bitpos)) == (byte)(1 << bitpos)) {
                    m_dicFilterL7Msac2[kvp.Key] = true;
                }
                else {
                    m_dicFilterL7Msac2[kvp.Key] = false;
                }

                bitpos++;
                if (bitpos == 8) {
                    bitpos = 0;
                    offset++;
                }
            }
            if (bitpos != 0) {
                offset++;
            }

            // m_dicFilterL8Service
            bitpos = 0;
            Dictionary<eServiceS8, bool> _dicFilterL8Service = new Dictionary<eServiceS8, bool>(m_dicFilterL8Service);
            foreach (KeyValuePair<eServiceS8, bool> kvp in _dicFilterL8Service) {
                if (byData.Length < offset + 1) {
                    return; // m_dicFilterL8Service byte array 불일치
                }
                if ((byData[offset] & (byte)(1 << bitpos)) == (byte)(1 << bitpos)) {
                    m_dicFilterL8Service[kvp.Key] = true;
                }
                else {
                    m_dicFilterL8Service[kvp.Key] = false;
                }

                bitpos++;
                if (bitpos == 8) {
                    bitpos = 0;
                    offset++;
                }
            }
            if (bitpos != 0) {
                offset++;
            }

            // m_bFilterL8SlotIndex
            if (byData.Length < offset + 1) {
                return; // m_bFilterL8SlotIndex byte array 불일치
            }
            // Bit 0 restores the slot-range enable and bit 1 the index-range enable.
            for (byte i = 0; i < 8; i++) {
                if (i < m_bFilterL8SlotIndex.Length) {
                    if ((byData[offset] & (byte)(1 << i)) == (byte)(1 << i)) {
                        m_bFilterL8SlotIndex[i] = true;
                    }
                    else {
                        m_bFilterL8SlotIndex[i] = false;
                    }
                }
            }
            offset += 1;

            // m_lFilterL8SlotRangeMin
            if (byData.Length < offset + 4) {
                return;
            }
            // Plain int shifts rebuild a signed value. Bytes FF FF FF FE give -16777216 + 16711680
            // + 65280 + 254 = -2, the same value that was written.
            m_lFilterL8SlotRangeMin = (byData[offset + 0] << 24) + (byData[offset + 1] << 16) + (byData[offset + 2] << 8) + byData[offset + 3];
            offset += 4;

            // m_lFilterL8SlotRangeMax
            if (byData.Length < offset + 4) {
                return;
            }
            m_lFilterL8SlotRangeMax = (byData[offset + 0] << 24) + (byData[offset + 1] << 16) + (byData[offset + 2] << 8) + byData[offset + 3];
            offset += 4;

            // m_lFilterL8IndexRangeMin
            if (byData.Length < offset + 4) {
                return;
            }
            m_lFilterL8IndexRangeMin = (byData[offset + 0] << 24) + (byData[offset + 1] << 16) + (byData[offset + 2] << 8) + byData[offset + 3];
            offset += 4;

            // m_lFilterL8IndexRangeMax
            if (byData.Length < offset + 4) {
                return;
            }
            m_lFilterL8IndexRangeMax = (byData[offset + 0] << 24) + (byData[offset + 1] << 16) + (byData[offset + 2] << 8) + byData[offset + 3];
            offset += 4;

            // m_lFilterL2SD2FixedLen
            if (byData.Length < offset + 4) {
                return;
            }
            m_lFilterL2SD2FixedLen = (byData[offset + 0] << 24) + (byData[offset + 1] << 16) + (byData[offset + 2] << 8) + byData[offset + 3];
            offset += 4;

            // S8 List Item
            if (byData.Length < offset + 4) {
                return;
            }
            // The slot and index counts are read together, before any items, in the same order the
            // writer uses.
            UInt32 dwSlotItemCount = ((UInt32)byData[offset + 0] << 24) + ((UInt32)byData[offset + 1] << 16) + ((UInt32)byData[offset + 2] << 8) + (UInt32)byData[offset + 3];
            offset += 4;
            if (byData.Length < offset + 4) {
                return;
            }
            UInt32 dwIndexItemCount = ((UInt32)byData[offset + 0] << 24) + ((UInt32)byData[offset + 1] << 16) + ((UInt32)byData[offset + 2] << 8) + (UInt32)byData[offset + 3];
            offset += 4;
            // S8 Slot List Item
            m_lstFilterL8Slot.Clear();
            // The slot list is cleared before the length check, so data that stops inside the slot
            // items leaves the list empty rather than holding its previous values. With 3 slots,
            // 12 item bytes must remain.
            if (byData.Length < offset + dwSlotItemCount * 4) {
                return;
            }
            for (UInt32 i = 0; i < dwSlotItemCount; i++) {
                m_lstFilterL8Slot.Add((byData[(ulong)offset + i * 4] << 24) + (byData[(ulong)offset + i * 4 + 1] << 16) + (byData[(ulong)offset + i * 4 + 2] << 8) + byData[(ulong)offset + i * 4 + 3]);
            }
            offset += (UInt32)dwSlotItemCount * 4;
            // S8 Index List Item
            m_lstFilterL8Index.Clear();
            // The index items start right after the slot items. If they are cut short, the index
            // list is left empty while the slot list keeps what was read.
            if (byData.Length < offset + dwIndexItemCount * 4) {
                return;
            }
            for (UInt32 i = 0; i < dwIndexItemCount; i++) {
                m_lstFilterL8Index.Add((byData[(ulong)offset + i * 4] << 24) + (byData[(ulong)offset + i * 4 + 1] << 16) + (byData[(ulong)offset + i * 4 + 2] << 8) + byData[(ulong)offset + i * 4 + 3]);
            }
            offset += (UInt32)dwIndexItemCount * 4;
        }

        /// <summary>
        /// Builds a query string from the selections. The fixed selections (SD, FC, LE, LER, SSAP,
        /// DSAP, Slot, Index) form one conjunction joined by ' &amp; '. Each selected DP service,
        /// then each selected MSAC2 entry, then the SA and DA address terms split that conjunction
        /// into separate alternatives, which are joined with ' # '. With nothing selected the
        /// result is an empty string.
        /// </summary>
        public string GetFilterString() {
            string str_result = "";


            string str_addr_text = "";
            {
                string str_addr_list = "";
                bool isSingleSA = true;

                // Selected address numbers are joined with commas. One address prints bare (SA=5)
                // and several print in brackets (SA=[3,5]).
                for (int i = 0; i < m_bFilterL2Address.Length; ++i) {
                    if (m_bFilterL2Address[i]) {
                        if (str_addr_list.Length > 0) {
                            isSingleSA = false;
                            str_addr_list += ",";
                        }

                        str_addr_list += i.ToString();
                    }
                }

                // isSingleSA is cleared only when a second address is appended, so it stays true
                // both for one address and for none. In the empty case the text is empty and no SA
                // or DA term is produced.
                if (isSingleSA) {
                    str_addr_text = str_addr_list;
                } else {
                    str_addr_text += "[";
                    str_addr_text += str_addr_list;
                    str_addr_text += "]";
                }
            }

            List<string> listStr_TargetAddr = new List<string>();
            {
                // SA and DA become two separate alternatives, not parts of one conjunction. With
                // addresses 3 and 5, every other combination is emitted once with SA=[3,5] and
                // once with DA=[3,5].
                if (str_addr_text.Length > 0) {
                    listStr_TargetAddr.Add(string.Format("{0}={1}", FS_SA, str_addr_text));
                    listStr_TargetAddr.Add(string.Format("{0}={1}", FS_DA, str_addr_text));
                }
            }

            //////////////////////////////////////////////////////////////////


            string str_sd_text = "";
            {
                string str_sd_list = "";
                string str_sd_list_firstVal = "";
                bool isSingleSD = true;

                // A single delimiter prints its name text (SD=SD1), while several print their
                // value texts in brackets. str_sd_list_firstVal keeps the name of the first one
                // for the single case.
                foreach (KeyValuePair<eStartDelimiter, bool> kvp in m_dicFilterL2StartDelimiter) {
                    // When the eProcess S8 service is selected, SD2 and SD3 are added even if the
                    // user did not tick them. The same selection also forces Data_Exchange into
                    // the DP service terms further down.
                    if (kvp.Value || (m_dicFilterL8Service[eServiceS8.eProcess] && 
                        (kvp.Key == eStartDelimiter.eSD2 || kvp.Key == eStartDelimiter.eSD3))) {
                        if (str_sd_list.Length > 0) {
                            isSingleSD = false;
                            str_sd_list += ",";
                        }
                        else {
                            str_sd_list_firstVal = m_dicEnumSD[kvp.Key];
                        }

                        str_sd_list += m_dicValEnumSD[kvp.Key];
                    }
                }

                // With only eProcess selected and no delimiters ticked, the result is a bracketed
                // list of the eSD2 and eSD3 value texts, because the two forced delimiters make
                // the list plural.
                if (isSingleSD) {
                    str_sd_text = str_sd_list_firstVal;
                } else {
                    str_sd_text += "[";
                    str_sd_text += str_sd_list;
                    str_sd_text += "]";
                }
            }

            string str_fc_text = "";
            {
                string str_fc_list = "";
                string str_fc_list_firstVal = "";
                bool isSingleFC = true;

                // Function codes follow the same rule: one selected code prints its name, as
                // FC=SRD_LO.req, and several print their value texts in brackets in enumeration
                // order.
                foreach (KeyValuePair<eServiceS2, bool> kvp in m_dicFilterL2FunctionCode) {
                    if (kvp.Value) {
                        if (str_fc_list.Length > 0) {
                            isSingleFC = false;
                            // A comma is added only before a non-empty value text, so a selected
                            // code whose value text is empty adds nothing to the bracketed list.
                            if (m_dicValEnumFC[kvp.Key].Length > 0) {
                                str_fc_list += ",";
                            }
                        }else{
                            str_fc_list_firstVal = m_dicEnumFC[kvp.Key];
                        }

                        str_fc_list += m_dicValEnumFC[kvp.Key];
                    }
                }

                if (isSingleFC){
                    str_fc_text = str_fc_list_firstVal;
                }else{
                    str_fc_text += "[";
                    str_fc_text += str_fc_list;
                    str_fc_text += "]";
                }
            }

            string str_le_text = "";
            // LE and LER depend on eSD2 being set in the dictionary itself. The eProcess rule that
            // forces eSD2 into the SD term does not enable them.
            if (m_dicFilterL2StartDelimiter[eStartDelimiter.eSD2] && m_bFilterL2SD2[1]) {
                str_le_text = string.Format("{0}={1}", FS_LE, m_lFilterL2SD2FixedLen);
            }

            string str_ler_text = "";
            if (m_dicFilterL2StartDelimiter[eStartDelimiter.eSD2] && m_bFilterL2SD2[0]) {
                str_ler_text = FS_LER;
            }

            string str_dsap_text = "";
            {
                string str_dsap_list = "";
                string str_dsap_list_firstVal = "";
                bool isSingleDSAP = true;

                // DSAP is built from the target SAP flags and SSAP from the source flags, each
                // with the single-name, plural-value rule: SSAP=Get_Cfg alone, or bracketed value
                // texts for several.
                foreach (KeyValuePair<eSAP, bool> kvp in m_dicFilterL2TargetSAP) {
                    if (kvp.Value) {
                        if (str_dsap_list.Length > 0) {
                            isSingleDSAP = false;
                            str_dsap_list += ",";
                        } else {
                            str_dsap_list_firstVal = m_dicEnumSAP[kvp.Key];
                        }

                        str_dsap_list += m_dicValEnumSAP[kvp.Key];
                    }
                }

                if (isSingleDSAP) {
                    str_dsap_text = str_dsap_list_firstVal;
                } else {
                    str_dsap_text += "[";
                    str_dsap_text += str_dsap_list;
                    str_dsap_text += "]";
                }
            }

            string str_ssap_text = "";
            {
                string str_ssap_list = "";
                string str_ssap_list_firstVal = "";
                bool isSingleSSAP = true;

                foreach (KeyValuePair<eSAP, bool> kvp in m_dicFilterL2SourceSAP) {
                    if (kvp.Value) {
                        if (str_ssap_list.Length > 0) {
                            isSingleSSAP = false;
                            str_ssap_list += ",";
                        }else{
                            str_ssap_list_firstVal = m_dicEnumSAP[kvp.Key];
                        }

                        str_ssap_list += m_dicValEnumSAP[kvp.Key];
                    }
                }

                if (isSingleSSAP){
                    str_ssap_text = str_ssap_list_firstVal;
                }else{
                    str_ssap_text += "[";
                    str_ssap_text += str_ssap_list;
                    str_ssap_text += "]";
                }
            }

            // Each DP service becomes its own DP_SERVICE=name string rather than a bracketed list,
            // because each one is later combined with the fixed conjunction as a separate
            // alternative.
            List<string> list_S7_dpservice = new List<string>();
            foreach (KeyValuePair<eServiceS7, bool> kvp in m_dicFilterL7DPService) {
                // When the eProcess S8 service is selected, Data_Exchange is always added, together
                // with the SD2/SD3 rule in the start delimiter block.
                if (kvp.Value || (m_dicFilterL8Service[eServiceS8.eProcess] && kvp.Key == eServiceS7.eDPV0_DataExchange)) {
                    list_S7_dpservice.Add(string.Format("{0}={1}", FS_DP_SERVICE, m_dicEnumDP_SERVCIE[kvp.Key]));
                }
            }

            // MSAC2 entries work the same way, producing one alternative per selected entry.
            List<string> list_S7_msac2 = new List<string>();
            foreach (KeyValuePair<eMSAC2, bool> kvp in m_dicFilterL7Msac2) {
                if (kvp.Value) {
                    list_S7_msac2.Add(string.Format("{0}={1}", FS_MSAC2, m_dicEnumMSAC2[kvp.Key]));
                }
            }

            string str_slot_text = "";
            // Slot and index terms appear only while the eParam S8 service is selected.
            if (m_dicFilterL8Service[eServiceS8.eParam]) {
                string str_slot_list = "";
                bool isSingleSlot = true;

                int i_slot_min = m_lFilterL8SlotRangeMin;
                int i_slot_max = m_lFilterL8SlotRangeMax;
                // Without the slot-range enable the full span 0 to 255 is used, producing
                // Slot=[0,1,...,255] with 256 numbers.
                if (m_bFilterL8SlotIndex[0] == false) {
                    i_slot_min = 0;
                    i_slot_max = 255;
                }

                // The range is used only when min is non-negative and strictly below max: 2 and 4
                // give Slot=[2,3,4]. Min equal to max, a negative min, or min above max fall
                // through to the explicit slot list. An empty list yields no Slot term, and a
                // single item prints bare.
                if (i_slot_min >= 0 && i_slot_min < i_slot_max) {
                    for (long val = i_slot_min; val <= i_slot_max; ++val) {
                        if (str_slot_list.Length > 0) {
                            isSingleSlot = false;
                            str_slot_list += ",";
                        }

                        str_slot_list += val.ToString();
                    }
                } else {
                    foreach (var slt in m_lstFilterL8Slot) {
                        long val = slt;
                        if (str_slot_list.Length > 0) {
                            isSingleSlot = false;
                            str_slot_list += ",";
                        }

                        str_slot_list += val.ToString();
                    }
                }

                if (isSingleSlot) {
                    str_slot_text = str_slot_list;
                } else {
                    str_slot_text += "[";
                    str_slot_text += str_slot_list;
                    str_slot_text += "]";
                }
            }

            string str_index_text = "";
            // Index terms follow the same rules as slots, using m_bFilterL8SlotIndex[1], the index
            // range and m_lstFilterL8Index.
            if (m_dicFilterL8Service[eServiceS8.eParam]) {
                string str_index_list = "";
                bool isSingleIndex = true;

                int i_index_min = m_lFilterL8IndexRangeMin;
                int i_index_max = m_lFilterL8IndexRangeMax;
                if (m_bFilterL8SlotIndex[1] == false) {
                    i_index_min = 0;
                    i_index_max = 255;
                }

                if (i_index_min >= 0 && i_index_min < i_index_max) {
                    for (long val = i_index_min; val <= i_index_max; ++val) {
                        if (str_index_list.Length > 0) {
                            isSingleIndex = false;
                            str_index_list += ",";
                        }

                        str_index_list += val.ToString();
                    }
                } else {
                    foreach (var indx in m_lstFilterL8Index) {
                        long val = indx;
                        if (str_index_list.Length > 0) {
                            isSingleIndex = false;
                            str_index_list += ",";
                        }

                        str_index_list += val.ToString();
                    }
                }

                if (isSingleIndex) {
                    str_index_text = str_index_list;
                } else {
                    str_index_text += "[";
                    str_index_text += str_index_list;
                    str_index_text += "]";
                }
            }


            // The fixed terms are joined in a set order: SD, FC, LE, LER, SSAP, DSAP, Slot, Index.
            // Empty parts are skipped, and ' & ' is inserted only when something precedes it, e.g.
            // SD=SD2 & LE=12 & LER.
            string str_filter_text = "";
            if (str_sd_text.Length > 0) {
                str_filter_text += FS_SD;
                str_filter_text += "=";
                str_filter_text += str_sd_text;
            }
            if (str_fc_text.Length > 0) {
                if (str_filter_text.Length > 0) {
                    str_filter_text += " & ";
                }
                str_filter_text += FS_FC;
                str_filter_text += "=";
                str_filter_text += str_fc_text;
            }
            if (str_le_text.Length > 0) {
                if (str_filter_text.Length > 0) {
                    str_filter_text += " & ";
                }
                str_filter_text += str_le_text;
            }
            if (str_ler_text.Length > 0) {
                if (str_filter_text.Length > 0) {
                    str_filter_text += " & ";
                }
                str_filter_text += str_ler_text;
            }
            if (str_ssap_text.Length > 0) {
                if (str_filter_text.Length > 0) {
                    str_filter_text += " & ";
                }
                str_filter_text += FS_SSAP;
                str_filter_text += "=";
                str_filter_text += str_ssap_text;
            }
            if (str_dsap_text.Length > 0) {
                if (str_filter_text.Length > 0) {
                    str_filter_text += " & ";
                }
                str_filter_text += FS_DSAP;
                str_filter_text += "=";
                str_filter_text += str_dsap_text;
            }

            if (str_slot_text.Length > 0) {
                if (str_filter_text.Length > 0) {
                    str_filter_text += " & ";
                }
                str_filter_text += FS_Slot;
                str_filter_text += "=";
                str_filter_text += str_slot_text;
            }
            if (str_index_text.Length > 0) {
                if (str_filter_text.Length > 0) {
                    str_filter_text += " & ";
                }
                str_filter_text += FS_Index;
                str_filter_text += "=";
                str_filter_text += str_index_text;
            }


            // First step of the cross product: each DP service term is appended to the fixed
            // conjunction, giving one alternative per service. With no fixed terms the service
            // term stands alone, and with no services the conjunction passes through unchanged.
            List<string> list_s7_total = new List<string>();
            if (list_S7_dpservice.Count == 0) {
                if (str_filter_text.Length > 0) {
                    list_s7_total.Add(str_filter_text);
                }
            } else {
                foreach (string S7_dpservice in list_S7_dpservice) {
                    if (str_filter_text.Length > 0) {
                        list_s7_total.Add(string.Format("{0} & {1}", str_filter_text, S7_dpservice));
                    } else {
                        list_s7_total.Add(S7_dpservice);
                    }
                }
            }
            // When nothing has been produced yet, an empty placeholder keeps the next loop running
            // once, so MSAC2 terms alone still yield alternatives.
            if (list_s7_total.Count == 0) {
                list_s7_total.Add("");
            }

            // Second step multiplies by the MSAC2 terms: two DP services and three MSAC2 entries
            // give six alternatives.
            List<string> list_msac2_total = new List<string>();
            foreach (string S7_total in list_s7_total) {
                if (list_S7_msac2.Count == 0) {
                    if (S7_total.Length > 0) {
                        list_msac2_total.Add(S7_total);
                    }
                } else {
                    foreach (string S7_msac2 in list_S7_msac2) {
                        if (S7_total.Length > 0) {
                            list_msac2_total.Add(string.Format("{0} & {1}", S7_total, S7_msac2));
                        } else {
                            list_msac2_total.Add(S7_msac2);
                        }
                    }
                }
            }
            // The same placeholder lets the address terms stand alone when no earlier step
            // produced anything.
            if (list_msac2_total.Count == 0) {
                list_msac2_total.Add("");
            }


            // Third step appends SA and DA, doubling the count. With fixed part SD=SD1, services
            // Data_Exchange and Chk_Cfg, no MSAC2 and addresses 3 and 5, the first service yields
            // SD=SD1 & DP_SERVICE=Data_Exchange & SA=[3,5], then the same with DA=[3,5]. The two
            // matching strings for Chk_Cfg follow, four in all.
            List<string> list_common_total = new List<string>();
            foreach (string S7_msac2_total in list_msac2_total) {
                if (listStr_TargetAddr.Count == 0) {
                    if (S7_msac2_total.Length > 0) {
                        list_common_total.Add(S7_msac2_total);
                    }
                } else {
                    foreach (string S7_common in listStr_TargetAddr) {
                        if (S7_msac2_total.Length > 0) {
                            list_common_total.Add(string.Format("{0} & {1}", S7_msac2_total, S7_common));
                        } else {
                            list_common_total.Add(S7_common);
                        }
                    }
                }
            }
            // Alternatives are joined with ' # '. An empty placeholder never reaches this loop,
            // because empty strings are never added to list_common_total.
            foreach (string item in list_common_total) {
                if (str_result.Length > 0) {
                    str_result += " # ";
                }
                str_result += item;
            }
            return str_result;
        }   

    }
}
