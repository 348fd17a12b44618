/*
 * Declares the managed entry points into the native isPBmon.dll library, along with the result
 * codes and fixed-size buffers its calls use. A caller first gets a connection handle from
 * isPBMON_Connect2Hardware and passes that IntPtr as the first argument to most other calls,
 * ending with isPBMON_Disconnect. Most calls return a UInt32 status that can be cast to Result,
 * since the enum has the same uint type. The calls that return an IntPtr instead report their
 * status through a ref UInt32. Strings are passed as ANSI text, and no call sets a calling
 * convention, so the platform default is used.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace velvaRix
{
    /// <summary>
    /// Holds only static extern methods and nested types, so it is used without creating an
    /// instance.
    /// </summary>
    internal class isPBmonAPI
    {
        /// <summary>
        /// Values follow declaration order. PBMON_OK repeats 0, so PBMON_INVALID_HANDLE becomes 1
        /// and the count runs on to PBMON_FILE_NOT_FOUND at 20, while PBMON_UNKNOWN is pinned to
        /// 0xFFFF (65535). A status outside these values, once cast to Result, keeps its raw number
        /// and matches no named member.
        /// </summary>
        public enum Result : uint	// Returnwerte der Funktionen
        {
            /// <summary>
            /// The Description attribute attaches a short text to each code, which reflection can
            /// read at run time.
            /// </summary>
            [Description("NO_ERROR")]
            PBMON_NO_ERROR = 0,
            /// <summary>
            /// An alias, so NO_ERROR and OK compare equal, and Enum.ToString on the value 0 may
            /// return either name.
            /// </summary>
            PBMON_OK = PBMON_NO_ERROR,
            [Description("INVALID_HANDLE")]
            PBMON_INVALID_HANDLE,
            [Description("INVALID_PARAMETER")]
            PBMON_INVALID_PARAMETER,
            [Description("ALREADY_INITIALIZED")]
            PBMON_ALREADY_INITIALIZED,	// Initialize wurde aufgerufen, obwohl bereits initialisiert
            [Description("DRIVER_ERROR")]
            PBMON_DRIVER_ERROR,
            [Description("NO_FREE_RESOURCE")]
            PBMON_NO_FREE_RESOURCE,
            [Description("CONNECTION_FAILED")]
            PBMON_CONNECTION_FAILED,
            [Description("HARDWARE_MISMATCH")]
            PBMON_HARDWARE_MISMATCH,
            [Description("MORE_DATA")]
            PBMON_MORE_DATA,
            [Description("SYNTAX_ERROR")]
            PBMON_SYNTAX_ERROR,
            [Description("NO_DATA")]
            PBMON_NO_DATA,
            [Description("DATA_END")]
            PBMON_DATA_END,
            [Description("FILTER_FAILURE")]
            PBMON_FILTER_FAILURE,
            [Description("FIRMWARE_ERROR")]
            PBMON_FIRMWARE_ERROR,
            [Description("PBMON_NOT_SUPPORTED")]
            PBMON_NOT_SUPPORTED,
            [Description("NO_MEMORYCARD")]
            PBMON_NO_MEMORYCARD,
            [Description("MEMORYCARD_BUSY")]
            PBMON_MEMORYCARD_BUSY,
            [Description("MEMORYCARD_ERROR")]
            PBMON_MEMORYCARD_ERROR,
            [Description("MEMORYCARD_FULL")]
            PBMON_MEMORYCARD_FULL,
            [Description("FILENAME_CONFLICT")]
            PBMON_FILENAME_CONFLICT,
            [Description("FILE_NOT_FOUND")]
            PBMON_FILE_NOT_FOUND,
            [Description("unknown")]
            PBMON_UNKNOWN = 0xFFFF,
        }

        /// <summary>
        /// Receives the block that isPBMON_GetState fills. The ByValArray attribute makes the array
        /// marshal as 127 bytes inline in the struct rather than as a pointer.
        /// </summary>
        public struct tStateData
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 127)]
            public byte[] byData;
        }

        /// <summary>
        /// Uses the same inline layout for isPBMON_GetChannelList, but 128 bytes long.
        /// </summary>
        public struct tChannelList
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] byData;
        }

        /// <summary>
        /// Returns the connection handle for the named hardware. The status goes into dwError
        /// instead, because the return value is taken by the handle.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr isPBMON_Connect2Hardware(string sHardware, ref UInt32 dwError);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_Disconnect(IntPtr h);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_SetBaud(IntPtr h,byte baudrate);

        /// <summary>
        /// pErrorPos is passed by reference, so the native code can write a value back alongside
        /// the UInt32 status.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_SetFilter(IntPtr h, byte instanz, string pStrFilter, ref UInt32 pErrorPos);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_SelectTrigger(IntPtr h, byte instanz, UInt32 dwTrigger);

        /// <summary>
        /// pData crosses unchanged as a raw pointer, so the caller must allocate and free the
        /// memory it points to and keep it valid during the call.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_ScopeSetup(IntPtr h, byte property, IntPtr pData);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_ScopeControl(IntPtr h, byte action);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_GetFlashcardInfo(IntPtr h, UInt32 reserved, ref tFlashCardInfo pFlashInfo);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_EnumFlashFiles(IntPtr h, UInt32 ix, ref tFlashFileInfo pFileinfo);

        /// <summary>
        /// pContext and dwContext are passed through as given, and the filename string is converted
        /// to ANSI for the call.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_StartRecording(IntPtr h, string pStrFilename,byte bReserved,IntPtr pContext,UInt32 dwContext);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_StopRecording(IntPtr h);

        /// <summary>
        /// The caller supplies both the pointer and its byte length; since the length is a byte, it
        /// can be at most 255.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_InitializeEventlog(IntPtr h, IntPtr pEventlogID, byte lenEventlogID);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_AddStatisticsEventDef(IntPtr h, byte ValueID, byte SlaveAddress, byte OperatorID, IntPtr pReferenceValue);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_StartEventlog(IntPtr h, UInt16 nSamplerate, UInt16 nMaxSize);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_StopEventlog(IntPtr h);

        /// <summary>
        /// This and the next three Get calls return an IntPtr and report status through pErr, the
        /// same shape as isPBMON_GetDataPtr below, whose first parameter is named hStream.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr isPBMON_GetLiveProtocolData(IntPtr h, ref UInt32 pErr);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr isPBMON_GetFlashFileData(IntPtr h, string pStrFilename, ref UInt32 pErr);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr isPBMON_GetAnalogData(IntPtr h, ref UInt32 pErr);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr isPBMON_GetEventLog(IntPtr h, ref UInt32 pErr);

        /// <summary>
        /// Takes an hStream, not the connection handle h that the other calls use.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_CloseStream(IntPtr hStream);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern System.IntPtr isPBMON_GetDataPtr(IntPtr hStream, ref UInt32 pResult);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_ResetStatistics(IntPtr h);

        /// <summary>
        /// Both pData and pDataSize are passed by reference, so the native code can fill the struct
        /// and write a size back.
        /// </summary>
        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_GetStatistics(IntPtr h, byte select, byte address, ref tStatisticsData pData,  ref UInt16 pDataSize);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_GetState(IntPtr h, byte select, ref tStateData ptr);

        [DllImport("isPBmon.dll", CharSet = CharSet.Ansi)]
        public static extern UInt32 isPBMON_GetChannelList(IntPtr h, ref tChannelList ptr);

}
}
