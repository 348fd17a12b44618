// Stand-in for the vendor COM type library isFdtStatusBar4lib (status bar ActiveX controls):
// the interfaces the 002 wrappers call and the status kinds the program passes.
namespace isFdtStatusBar4lib
{
    public interface ISBItem
    {
        void RemoveAll();
        void SetState(uint dwState);
        void AddState(uint dwState, ulong dwIconHandle, string bsMessage, string bsToolTip);
        void SetProperties(ushort wType, ushort wTextLen, ushort wIconWidth);
        void GetRequiredWidth(out ushort pwWidth);
        void UpdateEntry(uint dwState, string bsMessage, string bsToolTip);
        void RemoveState(uint dwState);
        void SetProgress(uint dwState, ushort wProgress);
    }

    public interface IStatusBarCtrl2
    {
        void AddItemState(uint dwEntryId, uint dwState, ulong dwIcon, string bsMessage, string bsToolTip);
        void InsertSBItem(uint dwEntryId, byte ucPos);
        void RemoveItemState(uint dwEntryId, uint dwState);
        void SetItemProgress(uint dwEntryId, uint dwState, ushort wProgress);
        void SetItemProperties(uint dwEntryId, ushort wType, ushort wTextLen, ushort wIconWidth);
        void SetItemState(uint dwEntryId, uint dwState);
        bool TranslateControl(object pUnkTranslationHandler);
        void UpdateItemEntry(uint dwEntryId, uint dwState, string bsMessage, string bsToolTip);
    }

    /// <summary>
    /// The item methods of IStatusBarCtrl2 plus the switches for the diagnosis, user-role and
    /// progress fields.
    /// </summary>
    public interface IisFdtStatusBar2Ctrl : IStatusBarCtrl2
    {
        bool bIsDiagnosisActivated { get; set; }
        bool bIsUserRoleActivated { get; set; }
        bool bIsProgressActivated { get; set; }
    }

    public enum tagEnumStatusKinds
    {
        sbtBusy,
        sbtWarning,
        sbtError,
    }
}
