/*
 * Enumerations used by the telegram records: the protocol choice, decode errors, Foundation
 * Fieldbus DLL, FAS and FMS codes, MSAC2 service codes, and PROFINET frame and RPC kinds. Most
 * members carry a Description attribute from System.ComponentModel, which holds display text or,
 * for eDecodeError, a key. Every enum uses uint as its base type, and most put an unknown or
 * no-error member at zero, so an enum field that is never set reads as that member.
 */
using System;
using System.ComponentModel;

namespace jalreLin
{
    /// <summary>
    /// TelegramData_S1 switches on this value to pick its child decode tree; eUnknown matches no
    /// case there, so no tree is built.
    /// </summary>
    public enum eDataProtocol : uint
    {
        eUnknown = 0,
        ePB = 1,    // ProfiBus
        eFF = 2,    // Foundation Fieldbus
        ePN = 3,    // ProfiNet
    }

    /// <summary>
    /// The Description values are keys such as Id_DE_WrongCRC, not display text. Each telegram
    /// record starts with eNoError, which is zero. Every number is given explicitly, so moving
    /// lines does not change any value, but a new member needs a number of its own.
    /// </summary>
    public enum eDecodeError : uint
    {
        [Description("Id_DE_NoError")]
        eNoError = 0,
        [Description("Id_DE_WrongStartDelimiter")]
        eWrongStartDelimiter = 1,
        [Description("Id_DE_WrongDataLength")]
        eWrongDataLength = 2,
        [Description("Id_DE_WrongLengthRepeat")]
        eWrongLengthRepeat = 3,
        [Description("Id_DE_WrongCRC")]
        eWrongCRC = 4,
        [Description("Id_DE_WrongEndDelimiter")]
        eWrongEndDelimiter = 5,
        [Description("Id_DE_WrongFunctionCode")]
        eWrongFunctionCode = 6,
        [Description("Id_DE_WrongDPService")]
        eWrongDPService = 7,
        [Description("Id_DE_WrongSAP")]
        eWrongSAP = 8,
        /// <summary>
        /// Values 9 to 13 have FF in their keys and 14 to 18 have PN; values 1 to 8 have neither.
        /// </summary>
        [Description("Id_DE_FF_WrongFrameControl")]
        eFFWrongFrameControl = 9,
        [Description("Id_DE_FF_WrongFasService")]
        eFFWrongFasService = 10,
        [Description("Id_DE_FF_WrongFmsClass")]
        eFFWrongFmsClass = 11,
        [Description("Id_DE_FF_WrongFmsService")]
        eFFWrongFmsService = 12,
        [Description("Id_DE_FF_WrongFmsDataStructure")]
        eFFWrongFmsDataStructure = 13,
        /// <summary>
        /// The member name is spelled ePNUnknownEthertype, while its key says EtherType.
        /// </summary>
        [Description("Id_DE_PN_UnknownEtherType")]
        ePNUnknownEthertype = 14,
        [Description("Id_DE_PN_UnknownFrameId")]
        ePNUnknownFrameId = 15,
        [Description("Id_DE_PN_WrongIpInformation")]
        ePNWrongIpInformation = 16,
        [Description("Id_DE_PN_NoUdpProtocol")]
        ePNNoUdpProtocol = 17,
        [Description("Id_DE_PN_WrongUdpInformation")]
        ePNWrongUdpInformation = 18,
    }

    /// <summary>
    /// Codes run from 1 to 32, and each Description repeats the short name without its e prefix;
    /// TelegramData_FF_DLL sets m_eClass to eUnknown explicitly.
    /// </summary>
    public enum eFF_DllClass : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("EC1")]
        eEC1 = 1,
        [Description("EC2")]
        eEC2 = 2,
        [Description("DC1")]
        eDC1 = 3,
        [Description("DC2")]
        eDC2 = 4,
        [Description("RC1")]
        eRC1 = 5,
        [Description("RC2")]
        eRC2 = 6,
        [Description("CA1")]
        eCA1 = 7,
        [Description("CA2")]
        eCA2 = 8,
        [Description("CD1")]
        eCD1 = 9,
        [Description("CD2")]
        eCD2 = 10,
        [Description("ED1")]
        eED1 = 11,
        [Description("ED2")]
        eED2 = 12,
        [Description("DT1")]
        eDT1 = 13,
        [Description("DT2")]
        eDT2 = 14,
        [Description("DT3")]
        eDT3 = 15,
        [Description("DT4")]
        eDT4 = 16,
        [Description("DT5")]
        eDT5 = 17,
        [Description("SR")]
        eSR = 18,
        [Description("CT")]
        eCT = 19,
        [Description("TD")]
        eTD = 20,
        [Description("RQ")]
        eRQ = 21,
        [Description("RR")]
        eRR = 22,
        [Description("PN")]
        ePN = 23,
        [Description("PR")]
        ePR = 24,
        [Description("PT")]
        ePT = 25,
        [Description("ES")]
        eES = 26,
        [Description("RT")]
        eRT = 27,
        [Description("RI")]
        eRI = 28,
        [Description("CL")]
        eCL = 29,
        [Description("TL")]
        eTL = 30,
        [Description("WK")]
        eWK = 31,
        [Description("IDLE")]
        eIDLE = 32,
    }

    /// <summary>
    /// Members are grouped under the class comments CD and CT.
    /// </summary>
    public enum eFF_DllService : uint
    {
        [Description("unknown")]
        eUnknown = 0,

        // Class CD
        [Description("Probe Response")]
        eProbeResponse = 1,

        // Class CT
        [Description("Node Activation")]
        eNodeActivation = 2,
        [Description("LAS Data Base Status")]
        eLASDataBaseStatus = 3,
        [Description("Live List Change")]
        eLiveListChange = 4,
        [Description("Live List Request")]
        eLiveListRequest = 5,
        [Description("Live List Detail")]
        eLiveListDetail = 6,
        [Description("DL Conformance Query")]
        eDLConformanceQuery = 7,
        [Description("DL Conformance Reply")]
        eDLConformanceReply = 8,
        [Description("Link Basic Parameters Request")]
        eLinkBasicParametersRequest = 9,
        [Description("Link Basic Parameters Reply")]
        eLinkBasicParametersReply = 10,
        [Description("Link Master Parameters Request")]
        eLinkMasterParametersRequest = 11,
        [Description("Link Master Parameters Reply")]
        eLinkMasterParametersReply = 12,
        [Description("Token Hold Time Request")]
        eTokenHoldTimeRequest = 13,
        [Description("Token Hold Time Array")]
        eTokenHoldTimeArray = 14,
        /// <summary>
        /// The escaped quotes are part of the text, so the shown Description has literal quote
        /// marks around awakened.
        /// </summary>
        [Description("FDC DLE has \"awakened\"")]
        eFdcDleHasAwakened = 15,
        [Description("FDC DLE may \"go to sleep\" Notification")]
        eFdcDleMayGoToSleepNotification = 16,
        [Description("FDC DLE may \"go to sleep\" Acknowledge")]
        eFdcDleMayGoToSleepAcknowledge = 17,
        [Description("Relinquish LAS Role Request")]
        eRelinquishLASRoleRequest = 18,
        [Description("Accept LAS Role Request")]
        eAcceptLASRoleRequest = 19,
        [Description("Accept LAS Role Reply")]
        eAcceptLASRoleReply = 20,
        [Description("Schedule Request")]
        eScheduleRequest = 21,
        [Description("Scheduling Completed")]
        eSchedulingCompleted = 22,
        [Description("Cancel Schedule")]
        eCancelSchedule = 23,
        [Description("Schedule Cancelled")]
        eScheduleCancelled = 24,
        [Description("Schedule Summary")]
        eScheduleSummary = 25,
        [Description("Sequence Sub Schedule")]
        eSequenceSubSchedule = 26,
        [Description("Schedule Summary Request")]
        eScheduleSummaryRequest = 27,
        [Description("Subschedule Request")]
        eSubscheduleRequest =28, 
        [Description("Address Query")]
        eAddressQuery = 29,
        [Description("Address Report")]
        eAddressReport = 30,
        /// <summary>
        /// This shares the Description "Address Report" with eAddressReport, so the text alone does
        /// not tell values 30 and 31 apart.
        /// </summary>
        [Description("Address Report")]
        eAddressReportAdditional = 31,
        [Description("Address List Query")]
        eAddressListQuery = 32,
        [Description("Address List Reply")]
        eAddressListReply = 33,
    }

    /// <summary>
    /// TelegramData_FF_FMS starts m_eFasService at eUnknown.
    /// </summary>
    public enum eFF_FASService : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("ASC_REQ")]
        eASC_REQ = 1,
        [Description("ASC_RES")]
        eASC_RES = 2,
        [Description("ASC_ERR")]
        eASC_ERR = 3,
        [Description("ABT")]
        eABT = 4,
        [Description("DTC_REQ")]
        eDTC_REQ = 5,
        [Description("DTC_RES")]
        eDTC_RES = 6,
        [Description("DTU")]
        eDTU = 7,
        [Description("SMK")]
        eSMK = 8,
    }

    /// <summary>
    /// eSMK has an empty Description, so any display built from that text shows nothing for value
    /// 7.
    /// </summary>
    public enum eFF_FMSClass : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("CRQ")]
        eCRQ = 1,
        [Description("CRS")]
        eCRS = 2,
        [Description("CER")]
        eCER = 3,
        [Description("UCF")]
        eUCF = 4,
        [Description("INI")]
        eINI = 5,
        [Description("RJT")]
        eRJT = 6,
        [Description("")]
        eSMK= 7,
    }

    /// <summary>
    /// TelegramData_FF_FMS starts m_eFmsService at eUnknown.
    /// </summary>
    public enum eFF_FMSService : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("Status")]
        eStatus = 1,
        [Description("Identify")]
        eIdentify = 2,
        [Description("Read")]
        eRead = 3,
        [Description("Write")]
        eWrite = 4,
        [Description("Get OD")]
        eGetOD = 5,
        [Description("Read With Type")]
        eReadWithType = 6,
        [Description("Write With Type")]
        eWriteWithType = 7,
        [Description("Define Variable List")]
        eDefineVariableList = 8,
        [Description("Delete Variable List")]
        eDeleteVariableList = 9,
        [Description("Initiate Download Sequence")]
        eInitiateDownloadSequence = 10,
        [Description("Download Segment")]
        eDownloadSegment = 11,
        [Description("Terminate Download Sequence")]
        eTerminateDownloadSequence = 12,
        [Description("Initiate Upload Sequence")]
        eInitiateUploadSequence = 13,
        [Description("Upload Segment")]
        eUploadSegment = 14,
        [Description("Terminate Upload Sequence")]
        eTerminateUploadSequence = 15,
        [Description("Request Domain Download")]
        eRequestDomainDownload = 16,
        [Description("Request Domain Upload")]
        eRequestDomainUpload = 17,
        [Description("Create Program Invocation")]
        eCreateProgramInvocation = 18,
        [Description("Delete Program Invocation")]
        eDeleteProgramInvocation = 19,
        [Description("Start")]
        eStart = 20,
        [Description("Stop")]
        eStop = 21,
        [Description("Resume")]
        eResume = 22,
        [Description("Reset")]
        eReset = 23,
        [Description("Kill")]
        eKill = 24,
        [Description("Alter Event Condition Monitoring")]
        eAlterEventConditionMonitoring = 25,
        [Description("Acknowledge Event Notification")]
        eAcknowledgeEventNotification = 26,
        [Description("Phys Read")]
        ePhysRead = 27,
        [Description("Phys Write")]
        ePhysWrite = 28,
        [Description("Initiate Put OD")]
        eInitiatePutOD = 29,
        [Description("Put OD")]
        ePutOD = 30,
        [Description("Terminate Put OD")]
        eTerminatePutOD = 31,
        [Description("Generic Initiate Download Sequence")]
        eGenericInitiateDownloadSequence = 32,
        [Description("Generic Download Segment")]
        eGenericDownloadSegment = 33,
        [Description("Generic Terminate Download Sequence")]
        eGenericTerminateDownloadSequence = 34,
        [Description("Information Report")]
        eInformationReport = 35,
        [Description("Unsolicited Status")]
        eUnsolicitedStatus = 36,
        [Description("Event Notification")]
        eEventNotification = 37,
        [Description("Information Report With Type")]
        eInformationReportWithType = 38,
        [Description("Event Notification With Type")]
        eEventNotificationWithType = 39,
        [Description("Reject")]
        eReject = 40,
        [Description("Initiate Request")]
        eInitiateRequest = 41,
        [Description("Initiate Response")]
        eInitiateResponse = 42,
        [Description("Initiate Error")]
        eInitiateError = 43,
        [Description("Clock Message")]
        eClockMessage = 44,
        [Description("Tag Query")]
        eTagQuery = 45,
        [Description("Tag Reply")]
        eTagReply = 46,
        /// <summary>
        /// This shares the text "Identify" with eIdentify, so values 2 and 47 can be told apart
        /// only by number.
        /// </summary>
        [Description("Identify")]
        eIdentifySmk = 47,
        [Description("Ident")]
        eIdent = 48,
        [Description("Set PD Tag")]
        eSetPdTag = 49, 
        [Description("Set PD Tag Ack")]
        eSetPdTagAck = 50,
        [Description("Who Has Tag")]
        eWhoHasTag = 51,
        [Description("Set Addr")]
        eSetAddr = 52,
        [Description("Set Addr Ack")]
        eSetAddrAck = 53,
        [Description("Enable SM Op")]
        eEnableSmOp = 54,
        [Description("Enable SM Op Ack")]
        eEnableSmOpAck = 55,
        [Description("Clear Address")]
        eClearAddress = 56,
        [Description("Clear Address Ack")]
        eClearAddressAck = 57,

    }

    /// <summary>
    /// Unlike the other FF enums, zero here is eNone with an empty Description, and eUnknown is 4.
    /// TelegramData_FF_DLL sets eUnknown explicitly, so a fresh DLL record and
    /// default(eFF_Priority) hold different values.
    /// </summary>
    public enum eFF_Priority : uint
    {
        [Description("")]
        eNone = 0,
        [Description("UR")]
        eUR = 1,
        [Description("NL")]
        eNL = 2,
        [Description("TA")]
        eTA = 3,
        [Description("unknown")]
        eUnknown = 4,
    }

    /// <summary>
    /// Service codes in request, response and error groups, with Descriptions written as NAME.kind;
    /// ABORT and POLL have only a request code.
    /// </summary>
    public enum eMSAC2 : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("INIT.req")]
        eInitReq = 1,
        [Description("INIT.res")]
        eInitRes = 2,
        [Description("RD.req")]
        eRdReq = 3,
        [Description("RD.res")]
        eRdRes = 4,
        [Description("RD.err")]
        eRdErr = 5,
        [Description("WR.req")]
        eWrReq = 6,
        [Description("WR.res")]
        eWrRes = 7,
        [Description("WR.err")]
        eWrErr = 8,
        [Description("DT.req")]
        eDtReq = 9,
        [Description("DT.res")]
        eDtRes = 10,
        [Description("DT.err")]
        eDtErr = 11,
        [Description("ABORT.req")]
        eAbortReq = 12,
        [Description("IDLE.req")]
        eIdleReq = 13,
        [Description("IDLE.res")]
        eIdleRes = 14,
        [Description("POLL.req")]
        ePollReq = 15,
    }

    /// <summary>
    /// These are small local numbers, not the 16-bit EtherType values carried in the frame; the raw
    /// two bytes stay in TelegramData_PN_L2.m_byType.
    /// </summary>
    public enum ePN_EtherType : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("IPv4")]
        eIPv4 = 1,
        [Description("PROFINET")]
        eProfinet = 2,
    }

    /// <summary>
    /// These are sequential local codes, not frame ID values; the raw 16-bit ID is kept in
    /// TelegramData_PN_L3.m_wFrameId.
    /// </summary>
    public enum ePN_FrameId : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("RT Sync")]
        eRTSyn = 1,
        [Description("RT Comm Class3")]
        eRTC_C3 = 2,
        [Description("RT Comm Class2")]
        eRTC_C2 = 3,
        [Description("RT Comm Class1")]
        eRTC_C1 = 4,
        [Description("Alarm High")]
        eAlarmHigh = 5,
        [Description("Alarm Low")]
        eAlarmLow = 6,
        [Description("DCP Hello Req")]
        eDcpHelloReq = 7,
        [Description("DCP Get/Set")]
        eDcpGetSet = 8,
        [Description("DCP Identify Req")]
        eDcpIdentReq = 9,
        /// <summary>
        /// The ranges noted below are raw frame ID values and have no members of their own.
        /// </summary>
        [Description("DCP Identify Resp")]
        eDcpIdentResp = 10,
        // FSU 0x8020-0x803F
        // Cycle RT-Class1 0x8000-0xBEFF
        // Acyclic RT-Class 0xFC00-0xFDFF
        // Sync cyclic RT-Class1/RT-Class 0xFE00-0xFEFF
    }

    /// <summary>
    /// The codes run from 0 to 13, with eUnknown at zero.
    /// </summary>
    public enum ePN_RPC_Operation : uint
    {
        [Description("unknown")]
        eUnknown = 0,
        [Description("Connect")]
        eConnect = 1,
        [Description("Release")]
        eRelease = 2,
        [Description("Read")]
        eRead = 3,
        [Description("Write")]
        eWrite = 4,
        [Description("Control")]
        eControl = 5,
        [Description("Read implicit")]
        eReadImplicit = 6,
        [Description("Insert")]
        eInsert = 7,
        [Description("Delete")]
        eDelete = 8,
        [Description("Lookup")]
        eLookup = 9,
        [Description("Map")]
        eMap = 10,
        [Description("Lookup handle free")]
        eLookupHandleFree = 11,
        [Description("Inq object")]
        eInqObject = 12,
        [Description("Management Delete")]
        eMgmtDelete = 13,
    }

    /// <summary>
    /// Index of a layer's column set in the telegram view: layer 1 to 4 are 0 to 3.
    /// </summary>
    public enum eDataLayer : uint { Layer_Info = 0, Layer_AL = 1, Layer_FMS1 = 2, Layer_PHY1 = 3 }

    /// <summary>
    /// Layer numbers as ExtractLayerData and m_lLayer count them.
    /// </summary>
    public enum eLayerNumber : uint { eLayer1 = 1, eLayer2 = 2, eLayer3 = 3, eLayer4 = 4 }
}
