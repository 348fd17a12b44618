/*
 * Declares enumerations that pair numeric codes with short text labels for start delimiters,
 * access points, packet types and service kinds. Each member carries a System.ComponentModel
 * Description attribute, which stores its label as metadata that reflection can read, so a
 * member's label can differ from its identifier. Every enum uses uint underneath, and all except
 * the start delimiters give zero to an unknown member, so a default value reads as unknown.
 */
using System.ComponentModel;


namespace jalreLin
{
	/// <summary>
	/// The values are sparse byte-sized codes and none is zero, so default(eStartDelimiter) has no
	/// name and its ToString gives "0". A cast such as (eStartDelimiter)0x68 yields eSD2, while
	/// (eStartDelimiter)0x69 yields an unnamed value that Enum.IsDefined rejects.
	/// </summary>
	public enum eStartDelimiter : uint
	{
		[Description("SD1")]
		eSD1 = 0x10u,
		[Description("SD2")]
		eSD2 = 0x68u,
		[Description("SD3")]
		eSD3 = 0xA2u,
		[Description("SD4")]
		eSD4 = 0xDCu,
		/// <summary>
		/// Shares its identifier with eServiceS2.eSC but not its value: here it is 0xE5, there it
		/// is 3, so the two cannot be converted into each other by number.
		/// </summary>
		[Description("SC")]
		eSC = 0xE5u,
	}

	/// <summary>
	/// Codes run without gaps from 0 to 0x12. They are written in decimal up to 16 and in hex after
	/// that, so eMM at 0x11 is simply 17 and eMS0 at 0x12 is 18.
	/// </summary>
	public enum eSAP : uint
	{
		[Description("unknown")]
		eUnknown = 0u,
		/// <summary>
		/// The label is Data_Exchange while the identifier is eNIL, so anything that displays the
		/// attribute text shows Data_Exchange for the value 1.
		/// </summary>
		[Description("Data_Exchange")]
		eNIL = 1u,
		[Description("Communication")]
		eCommunication = 2u,
		[Description("Resource_Manager")]
		eResourceManager = 3u,
		[Description("Alarm")]
		eAlarm = 4u,
		[Description("Server")]
		eServer = 5u,
		[Description("Ext_User_Prm")]
		eExtUserPrm = 6u,
		[Description("Set_Slave_Add")]
		eSetSlaveAdd = 7u,
		[Description("Rd_Inp")]
		eRdInp = 8u,
		[Description("Rd_Outp")]
		eRdOutp = 9u,
		[Description("Global_Control")]
		eGlobalControl = 10u,
		[Description("Get_Cfg")]
		eGetCfg = 11u,
		[Description("Slave_Diagnosis")]
		eSlaveDiagnosis = 12u,
		[Description("Set_Prm")]
		eSetPrm = 13u,
		[Description("Chk_Cfg")]
		eChkCfg = 14u,
		[Description("MS2")]
		eMS2 = 15u,
		[Description("MS1")]
		eMS1 = 16u,
		[Description("MM")]
		eMM = 0x11u,
		[Description("MS0")]
		eMS0 = 0x12u,
	}

	/// <summary>
	/// Codes run from 0 to 0xB with no gaps, so a raw packet type above 11 casts to an unnamed
	/// value rather than failing.
	/// </summary>
	public enum ePN_RPC_PacketType : uint
	{
		[Description("unknown")]
		eUnknown = 0u,
		[Description("Request")]
		eRequest = 1u,
		[Description("Ping")]
		ePing = 2u,
		[Description("Response")]
		eResponse = 3u,
		[Description("Fault")]
		eFault = 4u,
		[Description("Working")]
		eWorking = 5u,
		[Description("Response to ping")]
		ePingResponse = 6u,
		[Description("Reject")]
		eReject = 7u,
		[Description("Acknowledge")]
		eAcknowledge = 8u,
		[Description("Cancel")]
		eCancel = 9u,
		[Description("Fragment acknowledge")]
		eFragAcknowledge = 0xAu,
		[Description("Cancel acknowledge")]
		eCancelAcknowledge = 0xBu,
	}


	/// <summary>
	/// Besides unknown there are only two codes: 1 is labeled RES and 2 is labeled REQ.
	/// </summary>
	public enum ePrmS2 : uint
	{
		[Description("unknown")]
		eUnknown = 0u,
		[Description("RES")]
		eRes = 1u,
		[Description("REQ")]
		eReq = 2u,
	}

	/// <summary>
	/// Codes run from 0 to 0x19 without gaps, and the ACK.neg-named members sit from 0x10 to 0x17.
	/// </summary>
	public enum eServiceS2 : uint
	{
		[Description("unknown")]
		eUnknown = 0u,
		[Description("Token")]
		eToken = 1u,
		[Description("FDL Status")]
		eFDLStatus = 2u,
		[Description("SC")]
		eSC = 3u,
		[Description("SDA low")]
		eSDALow = 4u,
		[Description("SDA high")]
		eSDAHigh = 5u,
		[Description("SRD low")]
		eSRDLow = 6u,
		[Description("SRD high")]
		eSRDHigh = 7u,
		[Description("SDN low")]
		eSDNLow = 8u,
		[Description("SDN high")]
		eSDNHigh = 9u,
		[Description("Distributed Data Base")]
		eDDB = 0xAu,
		[Description("Actual Time Event")]
		eTE = 0xBu,
		[Description("Actual Counter Event")]
		eCE = 0xCu,
		[Description("Ident with reply")]
		eIdent = 0xDu,
		[Description("LSAP Status")]
		eLSAPStatus = 0xEu,
		[Description("ACK.pos")]
		eACKpos = 0xFu,
		[Description("ACK.neg")]
		eACKneg = 0x10u,
		[Description("ACK.neg(RR)")]
		eACKnegRR = 0x11u,
		[Description("ACK.neg(RS)")]
		eACKnegRS = 0x12u,
		/// <summary>
		/// The attribute text is RES.DL for value 0x13, and eACKnegDH at 0x15 likewise shows
		/// RES.DH, so displayed labels for these two do not follow the identifier.
		/// </summary>
		[Description("RES.DL")]
		eACKnegDL = 0x13u,
		[Description("ACK.neg(NR)")]
		eACKnegNR = 0x14u,
		[Description("RES.DH")]
		eACKnegDH = 0x15u,
		[Description("ACK.neg(RDL)")]
		eACKnegRDL = 0x16u,
		[Description("ACK.neg(RDH)")]
		eACKnegRDH = 0x17u,
		[Description("Time Event")]
		eTimeEvent = 0x18u,
		[Description("Clock Value")]
		eClockValue = 0x19u,
	}

	/// <summary>
	/// Codes run from 0 to 0x30 without gaps and are grouped by label prefix: DPV0 from 8 to 0x13,
	/// DPV1 from 0x14 to 0x25 with its C2 subset starting at 0x1D, and DPV2 from 0x26 to 0x30.
	/// </summary>
	public enum eServiceS7 : uint
	{
		[Description("unknown")]
		eUnknown = 0u,
		[Description("Get_Master_Diag")]
		eGetMasterDiag = 1u,
		[Description("Start_Seq")]
		eStartSeq = 2u,
		[Description("Download")]
		eDownload = 3u,
		[Description("Upload")]
		eUpload = 4u,
		[Description("End_Seq")]
		eEndSeq = 5u,
		[Description("Act_Para_Bct")]
		eActParaBct = 6u,
		[Description("Act_Param")]
		eActParam = 7u,
		[Description("DPV0 Data_Exchange")]
		eDPV0_DataExchange = 8u,
		[Description("DPV0 Chk_Cfg")]
		eDPV0_ChkCfg = 9u,
		[Description("DPV0 Set_Prm")]
		eDPV0_SetPrm = 0xAu,
		[Description("DPV0 Slave_Diag")]
		eDPV0_SlaveDiag = 0xBu,
		[Description("DPV0 Get_Cfg")]
		eDPV0_GetCfg = 0xCu,
		[Description("DPV0 Global_Control")]
		eDPV0_GlobalControl = 0xDu,
		[Description("DPV0 RD_Output")]
		eDPV0_RDOutput = 0xEu,
		[Description("DPV0 RD_Input")]
		eDPV0_RDInput = 0xFu,
		[Description("DPV0 Set_Slave_Add")]
		eDPV0_SetSlaveAdd = 0x10u,
		[Description("DPV0 Set_Prm_Ext")]
		eDPV0_SetPrmExt = 0x11u,
		[Description("DPV0 Set_Time_Event")]
		eDPV0_SetTimeEvent = 0x12u,
		[Description("DPV0 FailSafe")]
		eDPV0_FailSafe = 0x13u,
		[Description("DPV1 Initiate")]
		eDPV1_Initiate = 0x14u,
		[Description("DPV1 Abort")]
		eDPV1_Abort = 0x15u,
		[Description("DPV1 Resource Manager")]
		eDPV1_ResourceManager = 0x16u,
		[Description("DPV1 Poll")]
		eDPV1_Poll = 0x17u,
		[Description("DPV1 Read")]
		eDPV1_Read = 0x18u,
		[Description("DPV1 Write")]
		eDPV1_Write = 0x19u,
		[Description("DPV1 Alarm_Ack")]
		eDPV1_AlarmAck = 0x1Au,
		[Description("DPV1 Data_Transport")]
		eDPV1_DataTransport = 0x1Bu,
		[Description("DPV1 Idle")]
		eDPV1_Idle = 0x1Cu,
		[Description("DPV1 C2 Initiate")]
		eDPV1_C2Initiate = 0x1Du,
		[Description("DPV1 C2 Abort")]
		eDPV1_C2Abort = 0x1Eu,
		[Description("DPV1 C2 Resource Manager")]
		eDPV1_C2ResourceManager = 0x1Fu,
		/// <summary>
		/// This label matches the other C2 members' labels in form, so a lookup by label that
		/// expects each one to be unique sees one entry.
		/// </summary>
		[Description("DPV1 C2 Poll")]
		eDPV1_C2Poll = 0x20u,
		[Description("DPV1 C2 Read")]
		eDPV1_C2Read = 0x21u,
		[Description("DPV1 C2 Write")]
		eDPV1_C2Write = 0x22u,
		[Description("DPV1 C2 Alarm_Ack")]
		eDPV1_C2AlarmAck = 0x23u,
		[Description("DPV1 C2 Data_Transport")]
		eDPV1_C2DataTransport = 0x24u,
		[Description("DPV1 C2 Idle")]
		eDPV1_C2Idle = 0x25u,
		[Description("DPV2 Initiate_Load")]
		eDPV2_InitiateLoad = 0x26u,
		[Description("DPV2 Push")]
		eDPV2_Push = 0x27u,
		[Description("DPV2 Pull")]
		eDPV2_Pull = 0x28u,
		[Description("DPV2 Terminate Load")]
		eDPV2_TerminateLoad = 0x29u,
		[Description("DPV2 Start")]
		eDPV2_Start = 0x2Au,
		[Description("DPV2 Stop")]
		eDPV2_Stop = 0x2Bu,
		[Description("DPV2 Resume")]
		eDPV2_Resume = 0x2Cu,
		[Description("DPV2 Reset")]
		eDPV2_Reset = 0x2Du,
		[Description("DPV2 Call")]
		eDPV2_Call = 0x2Eu,
		[Description("DPV2 Get FI State")]
		eDPV2_GetFIState = 0x2Fu,
		[Description("DPV2 Clock Value")]
		eDPV2_ClockValue = 0x30u,
	}

	/// <summary>
	/// Codes run from 0 to 5, and the labels are upper case; for example, value 3 shows as PARAM
	/// READ.
	/// </summary>
	public enum eServiceS8 : uint
	{
		[Description("unknown")]
		eUnknown = 0u,
		[Description("PROCESS")]
		eProcess = 1u,
		[Description("PARAM")]
		eParam = 2u,
		[Description("PARAM READ")]
		eParamRead = 3u,
		[Description("PARAM WRITE")]
		eParamWrite = 4u,
		[Description("ERROR")]
		eError = 5u,
	}

}
