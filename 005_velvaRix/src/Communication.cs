/*
 * Declares numbered message-type codes and plain structs whose array fields have MarshalAs
 * attributes, so they can be marshaled to and from unmanaged memory with fixed inline array
 * lengths.
 */
using System.Runtime.InteropServices;

namespace velvaRix
{
    /// <summary>
    /// Every member has an explicit number, so reordering members keeps the codes unchanged;
    /// Unknown is 0, the default value of an unassigned variable of this type.
    /// </summary>
    public enum eGeneralMessageType
    {
        Unknown = 0,
        EventMappingIdChanged = 1,
        DeviceStatusChanged = 2,
        EventObjectsDeleted = 3,
        NetCubeList = 4,
        NetCubeModuleList = 5,
        NetCubeInfoChanged = 6,
        SetOnline = 7,
        CommError = 8,
        GetStateResult = 9,
        GetChannelListResult = 10,
        GetStatisticsResult = 11,
        StatisticsCompleted = 12,
        ReceiveTelegramData = 13,
        ReceiveAnalogData = 14,
        FlashCardInfo = 15,
        FlashFileInfo = 16,
        StartFlashFileDataResult = 17,
        ReceiveFlashFileData = 18,
        FlashFileDataStopped = 19,
        StartRecordingResult = 20,
        StopRecordingResult = 21,
        SetFilterResult = 22,
        StartEventLogResult = 23,
        ReceiveEventLogData = 24,
        EventLoggingChanged = 25,
        ApiTypeChanged = 26
    }

    /// <summary>
    /// C# structs default to sequential layout, so field order sets the unmanaged layout: the two
    /// bytes are followed by two padding bytes so that dwCardSize starts at offset 4.
    /// </summary>
    public struct tFlashCardInfo
    {
        public byte structSize;
        public byte CardErrorDetail;
        public uint dwCardSize;
        public uint dwVolumeSize;
        public uint dwFreeSpace;
    }

    public struct tFlashFileInfo
    {
        public byte structSize;
        public uint dwFileSize;
        /// <summary>
        /// ByValArray marshals the name as 13 bytes stored inside the struct rather than as a
        /// pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] strFileName;
    }

    public struct tStatisticsData
    {
        /// <summary>
        /// The 0x100 size makes byData 256 bytes embedded inline in the marshaled struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x100)]
        public byte[] byData;
    }
}
