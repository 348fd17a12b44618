// Stand-in for the vendor COM type library isFdtTemplate4lib: the status bar item and state
// enumerations, spelt as the program spells them.
namespace isFdtTemplate4lib
{
    public enum tagEnumStatusBarItems
    {
        FdtTitle,
        Highlights,
        isFdtSBItemArchiveMode,
        isFdtSBItemHost,
        enumStatusBarDeviceStatus,
        enumStatusBarCommunicationState,
        enumStatusBarDiagnosisView,
        emphasizeCommunication,
        OnlineState,
        OfflineState,
        SB_SYSTEM_MESSAGE,
        SB_DIAGNOSING,
        SB_COMMUNICATING,
        enumConnectionStatus,
        enumRealTime,
        enumMasterMode,
        EnumStatusBar_Simulation,
        EnumStatusBar_Diagnosis,
        EnumStatusBar_Message,
        staAlarmSummary,
        staOnline,
        staAlarmSummaryOnline,
    }

    public enum tagEnumStatusBarStates
    {
        Normal,
        Hightlight,
        Error,
    }

    public enum tagEnumStatusBarIcons
    {
        isFdtSBIconArchivedData,
        isFdtSBIconOffline,
    }

    public enum tagEnumSimulation_States
    {
        EnumSimulation_NotActive,
    }

    public enum tagEnumDiagnosis_States
    {
        EnumDiagnosis_NotActive,
        EnumDiagnosis_Active,
    }

    public enum tagEnumMessage_States
    {
        EnumMessage_OK,
        EnumMessage_Commmunication,
    }
}
