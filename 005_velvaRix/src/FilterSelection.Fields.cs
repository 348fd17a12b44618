/*
 * Builds the filter selection dialog's tables that link filter values to its checkboxes. The
 * address checkboxes are stored as window handles in an array whose index is the address number.
 * The start delimiters, function codes, SAPs, DP services, MSAC2 services and layer 8 services
 * each get a dictionary keyed by every member of their enum. Every key starts with a null control,
 * and then the constructor binds its checkbox to each value that has one. The SD2 length and
 * slot/index checkboxes are kept as handles at fixed array positions. Last, the constructor
 * registers tabs, buttons, groups and labels in m_lstDlgObjects and calls OnLanguageChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalreLin;

namespace velvaRix
{
    public partial class FilterSelection : DialogTranslationBase
    {
        /// <summary>
        /// Filter
        /// </summary>
        public FilterData m_filterData = new FilterData(true);
        /// <summary>
        /// Starts at the numeric value of eFilterTabs.eTabAddress. Convert.ToUInt32 on an enum uses
        /// its underlying value and would throw OverflowException if that value were negative.
        /// </summary>
        public UInt32 m_dwShownTabs = System.Convert.ToUInt32(FilterSelection.eFilterTabs.eTabAddress);
        // Check Boxes of the Address Tab
        private IntPtr[] m_hCheckAddress = new IntPtr[127];
        // Check Boxes of L2 Filter
        private Dictionary<eStartDelimiter, System.Windows.Forms.Control> m_dicCheckL2StartDelimiter = new Dictionary<eStartDelimiter,Control>();
        /// <summary>
        /// Has a key for every eServiceS2 member, but only the function codes the constructor binds
        /// get a control. Every other member keeps a null value, so a lookup that finds its key can
        /// still return null.
        /// </summary>
        private Dictionary<eServiceS2, System.Windows.Forms.Control> m_dicCheckL2FunctionCode = new Dictionary<eServiceS2, Control>();
        /// <summary>
        /// The source and target SAP tables are seeded in the same loop with the same eSAP keys.
        /// They point at two separate sets of checkboxes (SSAP and DSAP), so a SAP value can be
        /// checked for one direction but not the other.
        /// </summary>
        private Dictionary<eSAP, System.Windows.Forms.Control> m_dicCheckL2SourceSAP = new Dictionary<eSAP, Control>();
        private Dictionary<eSAP, System.Windows.Forms.Control> m_dicCheckL2TargetSAP = new Dictionary<eSAP, Control>();
        /// <summary>
        /// Fixed positions: slot 0 holds the handle of checkSD2LengthRepeat and slot 1 that of
        /// checkSD2Length, and code reading the array depends on that order.
        /// </summary>
        private IntPtr[] m_hCheckL2SD2 = new IntPtr[2];
        // Check Boxes of the L7 Filter
        private Dictionary<eServiceS7, System.Windows.Forms.Control> m_dicCheckL7DPService = new Dictionary<eServiceS7, Control>();
        /// <summary>
        /// One entry per eMSAC2 member, which stays null until the constructor binds a checkbox to
        /// it.
        /// </summary>
        private Dictionary<eMSAC2, System.Windows.Forms.Control> m_dicCheckL7Msac2 = new Dictionary<eMSAC2, Control>();
        // Check Boxes of the L8 Filter
        private Dictionary<eServiceS8, System.Windows.Forms.Control> m_dicCheckL8Service = new Dictionary<eServiceS8, Control>();
        /// <summary>
        /// Fixed positions: slot 0 holds the handle of checkSlot and slot 1 that of checkIndex.
        /// </summary>
        private IntPtr[] m_hCheckL8SlotIndex = new IntPtr[2];

        /// <summary>
        /// The order of steps matters here. The controls must exist before their references and
        /// handles are stored, and m_lstDlgObjects must be filled before OnLanguageChanged runs at
        /// the end.
        /// </summary>
        public FilterSelection()
        {
            // The checkboxes, groups and buttons used below are only referenced after this call,
            // so everything that reads them has to stay after it.
            InitializeComponent();

            // Fill Address of Check Boxes to IntPtr Array for Address Management
            m_hCheckAddress[0] = checkAddr0.Handle;
            // Together with slot 0 above, index n holds the handle of checkAddrn, so the array
            // position is the address itself, from 0 to 126; for example, address 42 is read from
            // m_hCheckAddress[42]. Reading Control.Handle creates the native window if it does not
            // exist yet, so every address checkbox gets its handle during construction.
            m_hCheckAddress[1] = checkAddr1.Handle;
            m_hCheckAddress[2] = checkAddr2.Handle;
            m_hCheckAddress[3] = checkAddr3.Handle;
            m_hCheckAddress[4] = checkAddr4.Handle;
            m_hCheckAddress[5] = checkAddr5.Handle;
            m_hCheckAddress[6] = checkAddr6.Handle;
            m_hCheckAddress[7] = checkAddr7.Handle;
            m_hCheckAddress[8] = checkAddr8.Handle;
            m_hCheckAddress[9] = checkAddr9.Handle;
            m_hCheckAddress[10] = checkAddr10.Handle;
            m_hCheckAddress[11] = checkAddr11.Handle;
            m_hCheckAddress[12] = checkAddr12.Handle;
            m_hCheckAddress[13] = checkAddr13.Handle;
            m_hCheckAddress[14] = checkAddr14.Handle;
            m_hCheckAddress[15] = checkAddr15.Handle;
            m_hCheckAddress[16] = checkAddr16.Handle;
            m_hCheckAddress[17] = checkAddr17.Handle;
            m_hCheckAddress[18] = checkAddr18.Handle;
            m_hCheckAddress[19] = checkAddr19.Handle;
            m_hCheckAddress[20] = checkAddr20.Handle;
            m_hCheckAddress[21] = checkAddr21.Handle;
            m_hCheckAddress[22] = checkAddr22.Handle;
            m_hCheckAddress[23] = checkAddr23.Handle;
            m_hCheckAddress[24] = checkAddr24.Handle;
            m_hCheckAddress[25] = checkAddr25.Handle;
            m_hCheckAddress[26] = checkAddr26.Handle;
            m_hCheckAddress[27] = checkAddr27.Handle;
            m_hCheckAddress[28] = checkAddr28.Handle;
            m_hCheckAddress[29] = checkAddr29.Handle;
            m_hCheckAddress[30] = checkAddr30.Handle;
            m_hCheckAddress[31] = checkAddr31.Handle;
            m_hCheckAddress[32] = checkAddr32.Handle;
            m_hCheckAddress[33] = checkAddr33.Handle;
            m_hCheckAddress[34] = checkAddr34.Handle;
            m_hCheckAddress[35] = checkAddr35.Handle;
            m_hCheckAddress[36] = checkAddr36.Handle;
            m_hCheckAddress[37] = checkAddr37.Handle;
            m_hCheckAddress[38] = checkAddr38.Handle;
            m_hCheckAddress[39] = checkAddr39.Handle;
            m_hCheckAddress[40] = checkAddr40.Handle;
            m_hCheckAddress[41] = checkAddr41.Handle;
            m_hCheckAddress[42] = checkAddr42.Handle;
            m_hCheckAddress[43] = checkAddr43.Handle;
            m_hCheckAddress[44] = checkAddr44.Handle;
            m_hCheckAddress[45] = checkAddr45.Handle;
            m_hCheckAddress[46] = checkAddr46.Handle;
            m_hCheckAddress[47] = checkAddr47.Handle;
            m_hCheckAddress[48] = checkAddr48.Handle;
            m_hCheckAddress[49] = checkAddr49.Handle;
            m_hCheckAddress[50] = checkAddr50.Handle;
            m_hCheckAddress[51] = checkAddr51.Handle;
            m_hCheckAddress[52] = checkAddr52.Handle;
            m_hCheckAddress[53] = checkAddr53.Handle;
            m_hCheckAddress[54] = checkAddr54.Handle;
            m_hCheckAddress[55] = checkAddr55.Handle;
            m_hCheckAddress[56] = checkAddr56.Handle;
            m_hCheckAddress[57] = checkAddr57.Handle;
            m_hCheckAddress[58] = checkAddr58.Handle;
            m_hCheckAddress[59] = checkAddr59.Handle;
            m_hCheckAddress[60] = checkAddr60.Handle;
            m_hCheckAddress[61] = checkAddr61.Handle;
            m_hCheckAddress[62] = checkAddr62.Handle;
            m_hCheckAddress[63] = checkAddr63.Handle;
            m_hCheckAddress[64] = checkAddr64.Handle;
            m_hCheckAddress[65] = checkAddr65.Handle;
            m_hCheckAddress[66] = checkAddr66.Handle;
            m_hCheckAddress[67] = checkAddr67.Handle;
            m_hCheckAddress[68] = checkAddr68.Handle;
            m_hCheckAddress[69] = checkAddr69.Handle;
            m_hCheckAddress[70] = checkAddr70.Handle;
            m_hCheckAddress[71] = checkAddr71.Handle;
            m_hCheckAddress[72] = checkAddr72.Handle;
            m_hCheckAddress[73] = checkAddr73.Handle;
            m_hCheckAddress[74] = checkAddr74.Handle;
            m_hCheckAddress[75] = checkAddr75.Handle;
            m_hCheckAddress[76] = checkAddr76.Handle;
            m_hCheckAddress[77] = checkAddr77.Handle;
            m_hCheckAddress[78] = checkAddr78.Handle;
            m_hCheckAddress[79] = checkAddr79.Handle;
            m_hCheckAddress[80] = checkAddr80.Handle;
            m_hCheckAddress[81] = checkAddr81.Handle;
            m_hCheckAddress[82] = checkAddr82.Handle;
            m_hCheckAddress[83] = checkAddr83.Handle;
            m_hCheckAddress[84] = checkAddr84.Handle;
            m_hCheckAddress[85] = checkAddr85.Handle;
            m_hCheckAddress[86] = checkAddr86.Handle;
            m_hCheckAddress[87] = checkAddr87.Handle;
            m_hCheckAddress[88] = checkAddr88.Handle;
            m_hCheckAddress[89] = checkAddr89.Handle;
            m_hCheckAddress[90] = checkAddr90.Handle;
            m_hCheckAddress[91] = checkAddr91.Handle;
            m_hCheckAddress[92] = checkAddr92.Handle;
            m_hCheckAddress[93] = checkAddr93.Handle;
            m_hCheckAddress[94] = checkAddr94.Handle;
            m_hCheckAddress[95] = checkAddr95.Handle;
            m_hCheckAddress[96] = checkAddr96.Handle;
            m_hCheckAddress[97] = checkAddr97.Handle;
            m_hCheckAddress[98] = checkAddr98.Handle;
            m_hCheckAddress[99] = checkAddr99.Handle;
            m_hCheckAddress[100] = checkAddr100.Handle;
            m_hCheckAddress[101] = checkAddr101.Handle;
            m_hCheckAddress[102] = checkAddr102.Handle;
            m_hCheckAddress[103] = checkAddr103.Handle;
            m_hCheckAddress[104] = checkAddr104.Handle;
            m_hCheckAddress[105] = checkAddr105.Handle;
            m_hCheckAddress[106] = checkAddr106.Handle;
            m_hCheckAddress[107] = checkAddr107.Handle;
            m_hCheckAddress[108] = checkAddr108.Handle;
            m_hCheckAddress[109] = checkAddr109.Handle;
            m_hCheckAddress[110] = checkAddr110.Handle;
            m_hCheckAddress[111] = checkAddr111.Handle;
            m_hCheckAddress[112] = checkAddr112.Handle;
            m_hCheckAddress[113] = checkAddr113.Handle;
            m_hCheckAddress[114] = checkAddr114.Handle;
            m_hCheckAddress[115] = checkAddr115.Handle;
            m_hCheckAddress[116] = checkAddr116.Handle;
            m_hCheckAddress[117] = checkAddr117.Handle;
            m_hCheckAddress[118] = checkAddr118.Handle;
            m_hCheckAddress[119] = checkAddr119.Handle;
            m_hCheckAddress[120] = checkAddr120.Handle;
            m_hCheckAddress[121] = checkAddr121.Handle;
            m_hCheckAddress[122] = checkAddr122.Handle;
            m_hCheckAddress[123] = checkAddr123.Handle;
            m_hCheckAddress[124] = checkAddr124.Handle;
            m_hCheckAddress[125] = checkAddr125.Handle;
            m_hCheckAddress[126] = checkAddr126.Handle;

            // Fill Start Delimiter Controls Lists to Dictionary for Filter Mangement

            eStartDelimiter[] arrtStartDelimiter = (eStartDelimiter[])Enum.GetValues(typeof(eStartDelimiter));

            // Each enum member is first added with a null control, so the table has a key even for
            // values without a checkbox. Dictionary.Add throws ArgumentException on a repeated
            // key, so this loop needs Enum.GetValues to return no value twice. That holds only
            // while no two eStartDelimiter members share a number.
            for (int i = 0; i < arrtStartDelimiter.Length; i++)
            {
                m_dicCheckL2StartDelimiter.Add(arrtStartDelimiter[i], null);
            }

            // The indexer replaces the null placeholders left by the loop. Unlike Add, assigning
            // to a key that already exists does not throw.
            m_dicCheckL2StartDelimiter[eStartDelimiter.eSD1] = checkStartDelimiter_SD1;
            m_dicCheckL2StartDelimiter[eStartDelimiter.eSD2] = checkStartDelimiter_SD2;
            m_dicCheckL2StartDelimiter[eStartDelimiter.eSD3] = checkStartDelimiter_SD3;
            m_dicCheckL2StartDelimiter[eStartDelimiter.eSD4] = checkStartDelimiter_SD4;
            m_dicCheckL2StartDelimiter[eStartDelimiter.eSC ] = checkStartDelimiter_SC;

            // These two SD2 length checkboxes are kept as handles, not controls, and the positions
            // set here are the ones readers of the array expect.
            m_hCheckL2SD2[0] = checkSD2LengthRepeat.Handle;
            m_hCheckL2SD2[1] = checkSD2Length.Handle;

            // Fill Function Code Controls Lists to Dictionary for Filter Mangement

            eServiceS2[] arrtFunctionCode = (eServiceS2[])Enum.GetValues(typeof(eServiceS2));

            // Same placeholder step as for the start delimiters: every eServiceS2 member gets a
            // null entry before any checkbox is bound.
            for (int i = 0; i < arrtFunctionCode.Length; i++)
            {
                m_dicCheckL2FunctionCode.Add(arrtFunctionCode[i], null);
            }

            // Fourteen function codes are bound to checkboxes here, and any eServiceS2 member not
            // listed stays mapped to null.
            m_dicCheckL2FunctionCode[eServiceS2.eToken         ] = checkFC_TOKEN;
            m_dicCheckL2FunctionCode[eServiceS2.eFDLStatus] = checkFC_FDL_STATUS;
            m_dicCheckL2FunctionCode[eServiceS2.eSC       ] = checkFC_SC;
            m_dicCheckL2FunctionCode[eServiceS2.eSDALow       ] = checkFC_SDA_LOW;
            m_dicCheckL2FunctionCode[eServiceS2.eSDAHigh      ] = checkFC_SDA_HIGH;
            m_dicCheckL2FunctionCode[eServiceS2.eSRDLow       ] = checkFC_SRD_LOW;
            m_dicCheckL2FunctionCode[eServiceS2.eSRDHigh      ] = checkFC_SRD_HIGH;
            m_dicCheckL2FunctionCode[eServiceS2.eSDNLow       ] = checkFC_SDN_LOW;
            m_dicCheckL2FunctionCode[eServiceS2.eSDNHigh      ] = checkFC_SDN_HIGH;
            m_dicCheckL2FunctionCode[eServiceS2.eLSAPStatus] = checkFC_LSAP_STATUS;
            m_dicCheckL2FunctionCode[eServiceS2.eACKpos   ] = checkFC_ACK_POS;
            m_dicCheckL2FunctionCode[eServiceS2.eACKneg] = checkFC_ACK_NEG;
            m_dicCheckL2FunctionCode[eServiceS2.eACKnegRR] = checkFC_ACK_NEG_RR;
            m_dicCheckL2FunctionCode[eServiceS2.eACKnegRS] = checkFC_ACK_NEG_RS;

            // Fill SAP Code Controls Lists to Dictionary for Filter Mangement

            eSAP[] arrtSAP = (eSAP[])Enum.GetValues(typeof(eSAP));

            // A single loop seeds both SAP tables, so source and target always carry the identical
            // key set.
            for (int i = 0; i < arrtSAP.Length; i++)
            {
                m_dicCheckL2SourceSAP.Add(arrtSAP[i], null);
                m_dicCheckL2TargetSAP.Add(arrtSAP[i], null);
            }

            // Nine SAP values get a source checkbox here, and the block below binds the same nine
            // values to the DSAP checkboxes.
            m_dicCheckL2SourceSAP[eSAP.eNIL          ] = checkSSAP_Nil;
            m_dicCheckL2SourceSAP[eSAP.eSetSlaveAdd  ] = checkSSAP_SetSlaveAdd;
            m_dicCheckL2SourceSAP[eSAP.eRdInp        ] = checkSSAP_RdInp;
            m_dicCheckL2SourceSAP[eSAP.eRdOutp       ] = checkSSAP_RdOutp;
            m_dicCheckL2SourceSAP[eSAP.eGlobalControl] = checkSSAP_GlobalControl;
            m_dicCheckL2SourceSAP[eSAP.eGetCfg       ] = checkSSAP_GetCfg;
            m_dicCheckL2SourceSAP[eSAP.eSlaveDiagnosis] = checkSSAP_SlaveDiagnosis;
            m_dicCheckL2SourceSAP[eSAP.eSetPrm       ] = checkSSAP_SetPrm;
            m_dicCheckL2SourceSAP[eSAP.eChkCfg       ] = checkSSAP_ChkCfg;

            m_dicCheckL2TargetSAP[eSAP.eNIL          ] = checkDSAP_Nil;
            m_dicCheckL2TargetSAP[eSAP.eSetSlaveAdd  ] = checkDSAP_SetSlaveAdd;
            m_dicCheckL2TargetSAP[eSAP.eRdInp        ] = checkDSAP_RdInp;
            m_dicCheckL2TargetSAP[eSAP.eRdOutp       ] = checkDSAP_RdOutp;
            m_dicCheckL2TargetSAP[eSAP.eGlobalControl] = checkDSAP_GlobalControl;
            m_dicCheckL2TargetSAP[eSAP.eGetCfg       ] = checkDSAP_GetCfg;
            m_dicCheckL2TargetSAP[eSAP.eSlaveDiagnosis] = checkDSAP_SlaveDiagnosis;
            m_dicCheckL2TargetSAP[eSAP.eSetPrm       ] = checkDSAP_SetPrm;
            m_dicCheckL2TargetSAP[eSAP.eChkCfg       ] = checkDSAP_ChkCfg;

            // Fill Profibus DP Service Controls Lists to Dictionary for Filter Mangement

            eServiceS7[] arrtDPService = (eServiceS7[])Enum.GetValues(typeof(eServiceS7)); 

            // Every DP service value gets a null placeholder before any checkbox is bound.
            for (int i = 0; i < arrtDPService.Length; i++)
            {
                m_dicCheckL7DPService.Add(arrtDPService[i], null);
            }

            // Nine DP services are bound. Some control names differ from their keys, such as
            // eDPV0_SlaveDiag to checkDPService_SlaveDiagnosis and eDPV0_RDOutput to
            // checkDPService_RdOutp, so match entries by key when editing.
            m_dicCheckL7DPService[eServiceS7.eDPV0_DataExchange       ] = checkDPService_DataExchange;
            m_dicCheckL7DPService[eServiceS7.eDPV0_ChkCfg             ] = checkDPService_ChkCfg;
            m_dicCheckL7DPService[eServiceS7.eDPV0_SetPrm             ] = checkDPService_SetPrm;
            m_dicCheckL7DPService[eServiceS7.eDPV0_SlaveDiag     ] = checkDPService_SlaveDiagnosis;
            m_dicCheckL7DPService[eServiceS7.eDPV0_GetCfg             ] = checkDPService_GetCfg;
            m_dicCheckL7DPService[eServiceS7.eDPV0_GlobalControl      ] = checkDPService_GlobalControl;
            m_dicCheckL7DPService[eServiceS7.eDPV0_RDOutput             ] = checkDPService_RdOutp;
            m_dicCheckL7DPService[eServiceS7.eDPV0_RDInput              ] = checkDPService_RdInp;
            m_dicCheckL7DPService[eServiceS7.eDPV0_SetSlaveAdd        ] = checkDPService_SetSlaveAdd;

            // Fill MSAC2 Service Controls Lists to Dictionary for Filter Mangement

            eMSAC2[] arrtMSAC2 = (eMSAC2[])Enum.GetValues(typeof(eMSAC2));

            // Every eMSAC2 member gets a null placeholder first.
            for (int i = 0; i < arrtMSAC2.Length; i++)
            {
                m_dicCheckL7Msac2.Add(arrtMSAC2[i], null);
            }

            // Fifteen MSAC2 values are bound. The response members (eInitRes, eRdRes, eWrRes,
            // eDtRes, eIdleRes) map to checkboxes whose names end in Resp.
            m_dicCheckL7Msac2[eMSAC2.eInitReq     ] = checkMSAC2_InitReq;
            m_dicCheckL7Msac2[eMSAC2.eInitRes    ] = checkMSAC2_InitResp;
            m_dicCheckL7Msac2[eMSAC2.eRdReq         ] = checkMSAC2_ReadReq;
            m_dicCheckL7Msac2[eMSAC2.eRdRes        ] = checkMSAC2_ReadResp;
            m_dicCheckL7Msac2[eMSAC2.eRdErr         ] = checkMSAC2_ReadErr;
            m_dicCheckL7Msac2[eMSAC2.eWrReq        ] = checkMSAC2_WriteReq;
            m_dicCheckL7Msac2[eMSAC2.eWrRes       ] = checkMSAC2_WriteResp;
            m_dicCheckL7Msac2[eMSAC2.eWrErr        ] = checkMSAC2_WriteErr;
            m_dicCheckL7Msac2[eMSAC2.eDtReq         ] = checkMSAC2_DtReq;
            m_dicCheckL7Msac2[eMSAC2.eDtRes        ] = checkMSAC2_DtResp;
            m_dicCheckL7Msac2[eMSAC2.eDtErr         ] = checkMSAC2_DtErr;
            m_dicCheckL7Msac2[eMSAC2.eAbortReq        ] = checkMSAC2_AbortReq;
            m_dicCheckL7Msac2[eMSAC2.eIdleReq         ] = checkMSAC2_IdleReq;
            m_dicCheckL7Msac2[eMSAC2.eIdleRes        ] = checkMSAC2_IdleResp;
            m_dicCheckL7Msac2[eMSAC2.ePollReq     ] = checkMSAC2_PollReq;

            // Fill Process/Parameter Controls Lists to Dictionary for Filter Mangement

            eServiceS8[] arrtS8 = (eServiceS8[])Enum.GetValues(typeof(eServiceS8));

            // Every eServiceS8 member gets a null placeholder first.
            for (int i = 0; i < arrtS8.Length; i++)
            {
                m_dicCheckL8Service.Add(arrtS8[i], null);
            }
            // Only the process and parameter services get checkboxes; any other eServiceS8 member
            // keeps a null control.
            m_dicCheckL8Service[eServiceS8.eProcess] = checkProcess;
            m_dicCheckL8Service[eServiceS8.eParam] = checkParam;

            m_hCheckL8SlotIndex[0] = checkSlot.Handle;
            m_hCheckL8SlotIndex[1] = checkIndex.Handle;

            // The individual address, function-code, SAP and service checkboxes are not added to
            // this list by the constructor; their groups are added instead.
            m_lstDlgObjects.Add(tabAddress);

            m_lstDlgObjects.Add(tabLayer2);
            m_lstDlgObjects.Add(tabLayer7);
            m_lstDlgObjects.Add(tabLayer8);

            m_lstDlgObjects.Add(buttonApply);
            m_lstDlgObjects.Add(buttonCancel);
            m_lstDlgObjects.Add(buttonOk);

            m_lstDlgObjects.Add(buttonLoad); 
            m_lstDlgObjects.Add(buttonSave);

            m_lstDlgObjects.Add(checkGroupAddress);
            m_lstDlgObjects.Add(groupStartDelimiter);
            m_lstDlgObjects.Add(groupSD2);
            m_lstDlgObjects.Add(groupAddress);
            m_lstDlgObjects.Add(groupSSAP);
            m_lstDlgObjects.Add(groupDSAP);
            m_lstDlgObjects.Add(groupFunctionsCode);
            m_lstDlgObjects.Add(groupDPService);
            m_lstDlgObjects.Add(groupMSAC2);
            m_lstDlgObjects.Add(groupL8Service);
            // checkProcess and checkParam are both in m_dicCheckL8Service and in this list, so the
            // same control objects can be reached either way.
            m_lstDlgObjects.Add(checkProcess);
            m_lstDlgObjects.Add(checkParam);
            m_lstDlgObjects.Add(groupSlotIndex);
            m_lstDlgObjects.Add(labelIndex);
            m_lstDlgObjects.Add(labelSlot);
            m_lstDlgObjects.Add(groupDPData);

            // Called last, after the list is complete, so anything it does with m_lstDlgObjects
            // sees every registered control.
            OnLanguageChanged();
        }
    }

}
