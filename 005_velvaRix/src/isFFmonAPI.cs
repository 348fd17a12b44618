using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace velvaRix
{
    /// <summary>
    /// Static P/Invoke declarations for isFFmon.dll, with the result codes and structures they
    /// exchange. Most functions return a raw UInt32 that matches a Result value. Functions that
    /// return an IntPtr handle report their error through a ref UInt32 instead. The handle from
    /// isFFMON_Connect2Hardware is the first argument of every device call.
    /// isFFMON_GetLocalFileData takes no device handle.
    /// </summary>
    class isFFmonAPI
    {
        /// <summary>
        /// Result codes, returned by most of the functions.
        /// </summary>
        public enum Result : UInt32
        {
            /// <summary>
            /// The enum's underlying type is UInt32 so that the UInt32 returned by the imported
            /// functions can be cast straight to Result. The Description strings are short display
            /// names that can be read through System.ComponentModel reflection.
            /// </summary>
            [Description("NO_ERROR")]
            FFMON_NO_ERROR = 0,
            /// <summary>
            /// Returned when a device or stream handle passed to a function is not accepted.
            /// </summary>
            [Description("INVALID_HANDLE")]
            FFMON_INVALID_HANDLE = 1,
            [Description("INVALID_PARAMETER")]
            FFMON_INVALID_PARAMETER = 2,
            /// <summary>
            /// The values must stay equal to the native codes. Renumbering any member would make
            /// casts from native results map to the wrong name.
            /// </summary>
            [Description("ALREADY_INITIALIZED")]
            FFMON_ALREADY_INITIALIZED = 3,
            [Description("DRIVER_ERROR")]
            FFMON_DRIVER_ERROR = 4,
            [Description("NO_FREE_RESOURCE")]
            FFMON_NO_FREE_RESOURCE = 5,
            [Description("CONNECTION_FAILED")]
            FFMON_CONNECTION_FAILED = 6,
            [Description("HARDWARE_MISMATCH")]
            FFMON_HARDWARE_MISMATCH = 7,
            /// <summary>
            /// This is a status rather than a failure. It reports that more data follows.
            /// </summary>
            [Description("MORE_DATA")]
            FFMON_MORE_DATA = 8,
            [Description("SYNTAX_ERROR")]
            FFMON_SYNTAX_ERROR = 9,
            /// <summary>
            /// Like MORE_DATA and DATA_END, this one belongs to the stream-reading status codes.
            /// </summary>
            [Description("NO_DATA")]
            FFMON_NO_DATA = 10,
            /// <summary>
            /// Marks the end of a data stream being read.
            /// </summary>
            [Description("DATA_END")]
            FFMON_DATA_END = 11,
            [Description("FILTER_FAILURE")]
            FFMON_FILTER_FAILURE = 12,
            /// <summary>
            /// No member has the value 14. A native result of 14 cast to Result is therefore not a
            /// named member.
            /// </summary>
            [Description("FIRMWARE_ERROR")]
            FFMON_FIRMWARE_ERROR = 13,
            /// <summary>
            /// Codes 15 to 20 are the memory card and file results, used by the recording and
            /// flash-file calls.
            /// </summary>
            [Description("NO_MEMORYCARD")]
            FFMON_NO_MEMORYCARD = 15,
            [Description("MEMORYCARD_BUSY")]
            FFMON_MEMORYCARD_BUSY = 16,
            [Description("MEMORYCARD_ERROR")]
            FFMON_MEMORYCARD_ERROR = 17,
            [Description("MEMORYCARD_FULL")]
            FFMON_MEMORYCARD_FULL = 18,
            /// <summary>
            /// Returned by isFFMON_StartRecording when the filename breaks the uppercase 8.3 rule.
            /// </summary>
            [Description("FILENAME_CONFLICT")]
            FFMON_FILENAME_CONFLICT = 19,
            [Description("FILE_NOT_FOUND")]
            FFMON_FILE_NOT_FOUND = 20,
            /// <summary>
            /// This is a fallback name with a value far above the defined codes. The native
            /// functions return UInt32, so a cast can still yield values that match no member.
            /// </summary>
            [Description("unknown")]
            FFMON_UNKNOWN = 0xFFFF,
        }

        /// <summary>
        /// Opens a connection to the hardware. If no hardware-specification is given, the function tries to open a connection to the first USM-B in the system.
        /// </summary>
        /// <param name="sHardware">Address string of the hardware.</param>
        /// <param name="dwError">Address of an uint for error code. </param>
        /// <returns>The pointer is needed for all following function calls.</returns>
        [DllImport("isFFmon.dll")]
        public static extern IntPtr isFFMON_Connect2Hardware(string sHardware, ref UInt32 dwError);

        /// <summary>
        /// Closes the connection to the hardware. All resources are released. A second call with the resulting handle is protected against exceptions.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_Disconnect(IntPtr h);

        /// <summary>
        /// Locks the hardware for exclusive usage. If the application wants to share the hardware, it can lock and unlock it before an operation that needs exclusive access starts and ends.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="sStrKey">Locking key, can be any sting that is long enough. Use a GUID.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_LockHardware(IntPtr h, string sStrKey);

        /// <summary>
        /// Unlocks the hardware. This call is protected against false unlocking. It is save to call for multible applications.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="sStrKey">Same key that was used to lock the hardware.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_UnlockHardware(IntPtr h, string sStrKey);

        /// <summary>
        /// Sets the filter conditions for packet selection. The given parameters are the literal strings from the filter string. Escape sequences (e.g. \x FFFF) are not allowed.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="instanz">Instance (1-3).</param>
        /// <param name="pStrFilter">Filter string.</param>
        /// <param name="pErrorPos">Error position in filter string.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_SetFilter(IntPtr h, byte instanz, string pStrFilter, ref UInt32 pErrorPos);

        /// <summary>
        /// Sets the trigger mode for the instance. Default setting is FFMON_TRIG_START.
        /// The scope is triggered on the first start condition.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="instanz">Instance (1-3).</param>
        /// <param name="dwTrigger">Sets the trigger mode to one of the following: FFMON_TRIG_STOP, FFMON_TRIG_START, FFMON_TRIG_BOTH, FFMON_TRIG_NONE.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_SelectTrigger(IntPtr h, byte instanz, UInt32 dwTrigger);

        /// <summary>
        /// Reads or writes the scope setup data. Pointer must point to a tScopeSetup structure filled with data.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="property">Scope parameter.</param>
        /// <param name="pData">Pointer on a tScopeSetup structure filled with data.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_ScopeSetup(IntPtr h, byte property, IntPtr pData);

        /// <summary>
        /// Starts/Stops the scope. When the scope stops it is automatically removed from the 
        /// data stream and can be downloaded.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="action">                
        /// FFMON_START         start the scope
        /// FFMON_STOP          stop the scope
        /// FFMON_START_BUS     start the scope and turn the bus on
        /// FFMON_START_SINGLE  one trigger.
        /// </param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_ScopeControl(IntPtr h, byte action);

        /// <summary>
        /// Retrieves information about the memory card.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="reserved">Reserved.</param>
        /// <param name="pFlashInfo">Address of a tFlashInfo structure which will be filled with the information.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_GetFlashcardInfo(IntPtr h, UInt32 reserved, ref tFlashCardInfo pFlashInfo);

        /// <summary>
        /// Retrieves a pointer to a list of all files on the memory card.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="ix">Index of the file.</param>
        /// <param name="pFileinfo">Address of a tFlashInfo structure which will be filled with the information.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_EnumFlashFiles(IntPtr h, UInt32 ix, ref tFlashFileInfo pFileinfo);

        /// <summary>
        /// Starts recording a file on the memory card. Filename length 7bit characters with a length of 
        /// 8+3 (see 8.3, FAT16), letters must be UPPERCASE. If a filename given doesn't comply 
        /// with the regulartions, file will not be saved. Instead error code 
        /// will return FFMON_FILENAME_CONFLICT.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="pStrFilename">Filename.</param>
        /// <param name="bReserved">Reserved. Must be FALSE.</param>
        /// <param name="pContext">Reserved. Must be NULL.</param>
        /// <param name="dwContext">Reserved. Must be 0.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_StartRecording(IntPtr h, string pStrFilename, byte bReserved, IntPtr pContext, UInt32 dwContext);
        
        /// <summary>
        /// Stops recording.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_StopRecording(IntPtr h);
        
        /// <summary>
        /// Initializes the eventlog facility. Needs to be called before any other eventlog operation.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="pEventlogID">0-terminated string of max. 20 chars.</param>
        /// <param name="lenEventlogID">String length.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_InitializeEventlog(IntPtr h, IntPtr pEventlogID, byte lenEventlogID);
        
        /// <summary>
        /// Adds an event definition to the logic combinatory network for the current channel.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="ValueID">Has to be one of the following: FFMON_STAT_NO_SIGNAL, FFMON_STAT_PREAMBLE_ERRORS, FFMON_STAT_SYMBOL_ERRORS, FFMON_STAT_CRC_ERRORS, FFMON_STAT_END_DEL_ERRORS, FFMON_STAT_BAUDRATE, FFMON_STAT_CMD_RX, FFMON_STAT_CMD_TX, FFMON_STAT_REP_RX, FFMON_STAT_REP_TX, FFMON_STAT_NO_REACTION, FFMON_STAT_ANALOG_ERRORS.</param>
        /// <param name="reserved">Reserved, must be zero.</param>
        /// <param name="OperatorID">Must be FFMON_OP_SMALLER, FFMON_OP_GREATER or FFMON_OP_EQUAL.</param>
        /// <param name="pReferenceValue">Reference value (16 bit).</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_AddStatisticsEventDef(IntPtr h, byte ValueID, byte reserved, byte OperatorID, IntPtr pReferenceValue);
        
        /// <summary>
        /// Starts recording. To use the detected status values this function must be called first.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="nSamplerate">Sets the samplerate in Hz.</param>
        /// <param name="nMaxSize">Sets the maximal size of the eventlog (100 - FFMON_MAX_EVENT_SIZE).</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_StartEventlog(IntPtr h, UInt16 nSamplerate, UInt16 nMaxSize);
        
        /// <summary>
        /// Stops/finishes the recording.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_StopEventlog(IntPtr h);

        /// <summary>
        /// Retrieves pointer to a data stream for protocol data from the USM-B. Retrieved stream can be used with 
        /// isFFMON_GetDataPtr() as normal.
        /// <remarks>The stream has to be closed before another different stream is retrieved.</remarks>
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="pErr">Address of error code.</param>
        /// <returns>Pointer on data.</returns>
        [DllImport("isFFmon.dll")]
        public static extern IntPtr isFFMON_GetLiveProtocolData(IntPtr h, ref UInt32 pErr);

        /// <summary>
        ///  Retrieves a pointer to a data stream for a file recorded on the memory card inside the USM-B before.         
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="pStrFilename">Filename.</param>
        /// <param name="pErr">Address of error code.</param>
        /// <returns>Pointer on Data.</returns>
        [DllImport("isFFmon.dll")]
        public static extern IntPtr isFFMON_GetFlashFileData(IntPtr h, string pStrFilename, ref UInt32 pErr);

        /// <summary>
        /// Retrieves a pointer to a data stream for analog data from the USM-B.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="pErr">Address of error code.</param>
        /// <returns>Pointer on data.</returns>
        [DllImport("isFFmon.dll")]
        public static extern IntPtr isFFMON_GetAnalogData(IntPtr h, ref UInt32 pErr);

        /// <summary>
        /// Retrieves a pointer to a data stream from a local file.
        /// </summary>
        /// <param name="sStrFilename">Filename.</param>
        /// <param name="pErr">Address of error code.</param>
        /// <returns>Pointer on data.</returns>
        [DllImport("isFFmon.dll")]
        public static extern IntPtr isFFMON_GetLocalFileData(string sStrFilename, ref UInt32 pErr);

        /// <summary>
        /// Retrieves pointer to eventlog data. Eventlog has to be started and then stopped using isFFMON_StopEventlog()
        /// to have valid data. Eventlog data consits of a tEventlogHeader and time passage events combined into one
        /// data stream. If required the timestamps can be gathered sequentialy or help of isFFMON_EventlogQueryPositions().
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="pErr">Address of error code.</param>
        /// <returns>Pointer on data.</returns>
        [DllImport("isFFmon.dll")]
        public static extern IntPtr isFFMON_GetEventLog(IntPtr h, ref UInt32 pErr);

        /// <summary>
        /// Closes an open data stream.
        /// </summary>
        /// <param name="hStream">Handle of the data stream.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_CloseStream(IntPtr hStream);

        /// <summary>
        /// Retrieves a pointer to a protocol- or eventlog-data block from the open stream. 
        /// </summary>
        /// <param name="hStream">Handle of the data stream.</param>
        /// <param name="pResult">Address of result.</param>
        /// <returns>Pointer on block.</returns>
        [DllImport("isFFmon.dll")]
        public static extern IntPtr isFFMON_GetDataPtr(IntPtr hStream, ref UInt32 pResult);

        /// <summary>
        /// Resets the accumulating statistics counters of anational statistics mode.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_ResetStatistics(IntPtr h);

        /// <summary>
        ///  Reads the actual counter values of the statistics mode. 
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="select">Select actual (0) or accumulating (1) counters.</param>
        /// <param name="reserved">Reserved.</param>
        /// <param name="pData">Pointer of a tStatisticsData structure which will be filled with the values.</param>
        /// <param name="pDataSize">Size of the tStatisticsData structure filled, or 0 if all other parameters are zero.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_GetStatistics(IntPtr h, byte select, byte reserved, ref tStatisticsData pData, ref UInt16 pDataSize);

        /// <summary>
        /// Retrieves info about the actual internal state and version of the USM-B.
        /// </summary>
        /// <param name="h">Device handle.</param>
        /// <param name="select">Select actual (0) or accumulating (1) counters.</param>
        /// <param name="ptr">Pointer of a tStateData structure which will be filled with the values.</param>
        /// <returns>Returns an error code.</returns>
        [DllImport("isFFmon.dll")]
        public static extern UInt32 isFFMON_GetState(IntPtr h, byte select, ref tStateData ptr);

        /// <summary>
        /// Analog signal error counters. It has six UInt16 fields in default sequential layout,
        /// which is 12 bytes. Field order and types must not change, because the layout is read by
        /// position.
        /// </summary>
        public struct tAnalogStatistics
        {
            /// <summary>
            /// Each counter is 16 bits wide, so it ranges from 0 to 65535.
            /// </summary>
            public UInt16 wCntSignalTooSmall;
            public UInt16 wCntSignalTooLarge;
            /// <summary>
            /// Counts signal peaks.
            /// </summary>
            public UInt16 wCntPeak;
            public UInt16 wCntNoise;
            /// <summary>
            /// Counts frequency deviations in the negative direction. wCntFreqPos below counts the
            /// positive direction.
            /// </summary>
            public UInt16 wCntFreqNeg;
            public UInt16 wCntFreqPos;
        }

        /// <summary>
        /// Physical layer error counters, four UInt16 fields (8 bytes). These line up with the
        /// FFMON_STAT_PREAMBLE_ERRORS, SYMBOL_ERRORS, CRC_ERRORS and END_DEL_ERRORS ids listed for
        /// isFFMON_AddStatisticsEventDef.
        /// </summary>
        public struct tPhyStatistics
        {
            /// <summary>
            /// Each field is 16 bits wide, like the analog counters.
            /// </summary>
            public UInt16 wCntPreamble;
            public UInt16 wCntSymbol;
            public UInt16 wCntCrc;
            /// <summary>
            /// Counts end delimiter errors.
            /// </summary>
            public UInt16 wCntEndDelimiter;
        }

        /// <summary>
        /// Receives the device state for isFFMON_GetState as an opaque block. It is passed by ref,
        /// so the marshaller copies the bytes across in both directions.
        /// </summary>
        public struct tStateData
        {
            /// <summary>
            /// ByValArray with SizeConst 256 embeds exactly 256 bytes inline in the native
            /// structure rather than passing a pointer. The size must match the buffer the native
            /// side writes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] byData;
        }
    }
}
