/*
 * Main window that owns the monitor's shared state and its connection to the module. The button
 * handlers open at most one status, long time record, record and option window each, and record
 * windows for files are kept in lists. SendMessage, SetOnline and OnLanguageChanged fan out to
 * those windows. Module calls, apart from StartEventLogging, run on one background thread. Windows
 * queue CommRequest objects through SendCommRequest, CommThreadProc serves them in order under
 * m_lockDevice and polls the open streams, and results return to the UI thread through Post as
 * GeneralMessage objects. Settings are read from the registry in the constructor and written after
 * a NetCube change and on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace velvaRix
{
    /// <summary>
    /// Main window of the monitor. It opens the status, long time record, record and option
    /// windows, keeps the settings and the data the windows share, and passes messages and the
    /// online state to every open window.
    /// </summary>
    public partial class MainDialog : Form
    {
        #region Types

        /// <summary>
        /// Only the two FoundationFieldbus values switch m_eApiType to FF, in LoadSettings and
        /// SendMessage; every other value uses the PB interface.
        /// </summary>
        public enum eFieldbusType
        {
            None = 0,
            Unknown,
            Profibus_DP,
            Profibus_DP_Repeater,
            Profibus_Master,
            Profibus_PA_1,
            Profibus_PA_2,
            Profibus_PADiag1Chan320mA,
            Profibus_PADiag1Chan320mAplus,
            Profibus_PADiag2Chan100mA,
            Profibus_PADiag2Chan320mA,
            Profibus_PADiag4Chan100mA,
            FoundationFieldbus_1,
            FoundationFieldbus_2,
            Profinet
        }

        /// <summary>
        /// PB: isPBmon.dll (PROFIBUS DP/PA and PROFINET), FF: isFFmon.dll (Foundation Fieldbus).
        /// </summary>
        public enum eApiType
        {
            PB,
            FF
        }

        /// <summary>
        /// Module types of a NetCube; 0 means no module.
        /// </summary>
        public enum NCModule : uint
        {
            /// <summary>
            /// Values are stored in the registry both by number (ModuleId) and by name (Modules),
            /// so renaming or renumbering members changes how saved settings load.
            /// </summary>
            [Description("-")]
            eModIdNone = 0,
            [Description("PROFIBUS DP monitor")]
            ePbMonDP = 1,
            [Description("PROFIBUS PA monitor, 1 channel")]
            ePbMonPA1Chan = 2,
            [Description("PROFIBUS PA monitor, 2 channels")]
            ePbMonPA2Chan = 3,
            [Description("Foundation Fieldbus monitor, 1 channel")]
            ePbMonFF1Chan = 4,
            [Description("Foundation Fieldbus monitor, 2 channels")]
            ePbMonFF2Chan = 5,
            [Description("PROFIBUS DP repeater, 4 channels")]
            eDPRep4Chan = 6,
            [Description("PROFIBUS DP repeater, 4 channels, I/O")]
            eDPRep4ChanIO = 7,
            [Description("PROFIBUS master, 1 channel")]
            ePbMonMaster1 = 8,
            [Description("PROFIBUS master, 2 channels")]
            ePbMonMaster2 = 9,
            [Description("PROFINET monitor")]
            ePbMonProfinet = 10,
            [Description("PA diagnosis, 1 channel, 320 mA")]
            ePADiag1Chan320mA = 11,
            [Description("PA diagnosis, 1 channel, 320 mA plus")]
            ePADiag1Chan320mAplus = 12,
            [Description("PA diagnosis, 2 channels, 100 mA")]
            ePADiag2Chan100mA = 13,
            [Description("PA diagnosis, 2 channels, 320 mA")]
            ePADiag2Chan320mA = 14,
            [Description("PA diagnosis, 4 channels, 100 mA")]
            ePADiag4Chan100mA = 15
        }

        /// <summary>
        /// Fixed rates carry their value in bit/s; eAuto (below 256) lets the module detect the
        /// rate.
        /// </summary>
        public enum NCBaud : uint
        {
            /// <summary>
            /// The registry stores these by number, and SetBaud relies on their order by value,
            /// with eAuto first.
            /// </summary>
            [Description("Auto")]
            eAuto = 0,
            [Description("9.6 kBit/s")]
            e9600 = 9600,
            [Description("19.2 kBit/s")]
            e19200 = 19200,
            [Description("45.45 kBit/s")]
            e45450 = 45450,
            [Description("93.75 kBit/s")]
            e93750 = 93750,
            [Description("187.5 kBit/s")]
            e187500 = 187500,
            [Description("500 kBit/s")]
            e500000 = 500000,
            [Description("1.5 MBit/s")]
            e1500000 = 1500000,
            [Description("3 MBit/s")]
            e3000000 = 3000000,
            [Description("6 MBit/s")]
            e6000000 = 6000000,
            [Description("12 MBit/s")]
            e12000000 = 12000000
        }

        /// <summary>
        /// Filter instance of the module, passed to SetFilter.
        /// </summary>
        public enum eFilterType : byte
        {
            /// <summary>
            /// The numeric value is the filter instance byte passed to SetFilter and echoed back in
            /// SetFilterResult.
            /// </summary>
            eOsciTrigger = 0,
            eLongTimeRecord = 1,
            eStartTrigger = 2,
            eStopTrigger = 3
        }

        /// <summary>
        /// Trigger instance of the module, passed to SelectTrigger: 0 oscilloscope, 2 start and 3
        /// end of a long time record.
        /// </summary>
        public enum TriggerType : byte
        {
            eTECO = 0,
            eTECIRF = 1,
            eTECLRS = 2,
            eTECLRE = 3
        }

        /// <summary>
        /// Values combine as bits, e.g. LongTimeRecording | EventDefinitions is 5; test one with
        /// &amp;.
        /// </summary>
        [Flags]
        public enum eDeniedFeatures : uint
        {
            None = 0,
            LongTimeRecording = 1,
            OsciDialog = 2,
            EventDefinitions = 4
        }

        /// <summary>
        /// dwIP keeps the first number of the IPv4 address in its lowest byte, as HardwareString
        /// reads it; 0 means no NetCube is chosen.
        /// </summary>
        public struct NetCubeId
        {
            public uint dwIP;
            public string name;

            public NetCubeId(uint dwIP, string name)
            {
                this.dwIP = dwIP;
                this.name = name;
            }
        }

        #endregion

        #region Static members

        /// <summary>
        /// Turns on the Trace output for failed requests and caught exceptions in this class.
        /// </summary>
        public static bool m_bLogging = false;

        /// <summary>
        /// Bus addresses; the entry behind the last address holds the segment.
        /// </summary>
        public const int AddressCount = 127;
        /// <summary>
        /// Arrays indexed by address use AddressCountFF + 1 entries, so one size fits both bus
        /// types.
        /// </summary>
        public const int AddressCountFF = 256;

        public static string m_sEnglishCulture = "en-US";
        public static string m_sGermanCulture = "de-DE";
        /// <summary>
        /// Replaced by LoadSettings when a language is stored, used by Translate for every lookup,
        /// and saved by name in SaveSettings.
        /// </summary>
        public static CultureInfo m_currentCulture = CultureInfo.CurrentUICulture;

        public static Color m_clrBackground = Color.White;

        public static Bitmap m_bmpDPMon = Properties.Resources.isNet_DPMon;
        public static Bitmap m_bmpDPMonRep = Properties.Resources.isNet_DPMon;
        public static Bitmap m_bmpPbMaster = Properties.Resources.isNet_DPMon;
        public static Bitmap m_bmpPA1Mon = Properties.Resources.isNet_PAMon;
        public static Bitmap m_bmpPA2Mon = Properties.Resources.isNet_PAMon;
        public static Bitmap m_bmpPNMon = Properties.Resources.isNet_DPMon;
        public static Bitmap m_bmpLogo = Properties.Resources.BannerRight;

        /// <summary>
        /// Each icon is built once, when the type loads, from the bitmap of the same device kind;
        /// several bitmaps share one resource image.
        /// </summary>
        public static Icon m_icoDPMon = Icon.FromHandle(m_bmpDPMon.GetHicon());
        public static Icon m_icoDPMonRep = Icon.FromHandle(m_bmpDPMonRep.GetHicon());
        public static Icon m_icoPbMaster = Icon.FromHandle(m_bmpPbMaster.GetHicon());
        public static Icon m_icoPA1Mon = Icon.FromHandle(m_bmpPA1Mon.GetHicon());
        public static Icon m_icoPA2Mon = Icon.FromHandle(m_bmpPA2Mon.GetHicon());
        public static Icon m_icoPNMon = Icon.FromHandle(m_bmpPNMon.GetHicon());

        /// <summary>
        /// Reads the texts of the translation table embedded in this assembly; the base name must
        /// match the resource's namespace and name.
        /// </summary>
        static ResourceManager m_resources = new ResourceManager("velvaRix.TranslationResources", typeof(MainDialog).Assembly);

        /// <summary>
        /// Text of the id in the current language; an id without text comes back unchanged.
        /// </summary>
        public static string Translate(string id)
        {
            try
            {
                // GetString gives null for a missing id and can throw, e.g. when no resource set
                // is found. Both cases return the id itself, which lets the Control overload
                // detect a missing text.
                return m_resources.GetString(id, m_currentCulture) ?? id;
            }
            catch (Exception)
            {
                return id;
            }
        }

        /// <summary>
        /// The values are split by shifting and masking, e.g. HiByte(0x1234) is 0x12 and
        /// LoWord(0x00051234) is 0x1234. HiWord can return a negative short at 0x8000 and above,
        /// but LoByte and HiByte still take the right bits because they mask after the shift.
        /// </summary>
        public static byte LoByte(int w) { return (byte)(w & 0xff); }
        public static byte HiByte(int w) { return (byte)((w >> 8) & 0xff); }
        public static short LoWord(int l) { return (short)(l & 0xffff); }
        public static short HiWord(int l) { return (short)((l >> 16) & 0xffff); }
        public static int LoDWord(long ll) { return (int)(ll & 0xffffffff); }
        public static int HiDWord(long ll) { return (int)((ll >> 32) & 0xffffffff); }

        #endregion

        #region Members

        /// <summary>
        /// Key under HKEY_LOCAL_MACHINE that LoadSettings reads and SaveSettings writes.
        /// </summary>
        const string m_sRegistryKey = @"SOFTWARE\ixsavio system\is Pro\ProfibusDiagnosis Application";

        /// <summary>
        /// These defaults hold when the registry has no settings; LoadSettings recomputes
        /// m_eApiType and m_iBaudRate from the fieldbus type and the baud rate.
        /// </summary>
        public eFieldbusType m_eFieldbusType = eFieldbusType.Profibus_DP;
        public eApiType m_eApiType = eApiType.PB;
        public bool m_bStandAlone = true;
        public bool m_bSimulationMode = false;
        public bool m_bNotLicensed = true;
        public eDeniedFeatures m_eDeniedFeatures = eDeniedFeatures.None;
        public object m_pPump = null;
        public string m_sAppID = null;
        public int m_lModule = 0;
        public int m_lChannel = 0;

        /// <summary>
        /// With dwIP 0, HardwareString returns an empty string and SearchNetCubes reports an empty
        /// list.
        /// </summary>
        public NetCubeId m_NetCube = new NetCubeId(0, "");
        public List<NetCubeId> m_lstNetCubes = new List<NetCubeId>();
        /// <summary>
        /// Kept in the registry as a comma-separated list of names; when it is empty,
        /// SearchNetCubeModules reports m_NcModuleId alone.
        /// </summary>
        public List<NCModule> m_lstNcModules = new List<NCModule>();
        public NCModule m_NcModuleId = NCModule.ePbMonDP;
        public byte m_byNcModulePos = 1;
        public byte m_byNcModuleChannel = 1;
        public NCBaud m_NcBaudRate = NCBaud.e93750;
        /// <summary>
        /// Rate in bit/s used for time stamps. It comes from m_NcBaudRate, with 31250 for eAuto,
        /// and a time base record in a telegram block overwrites it.
        /// </summary>
        public int m_iBaudRate = 93750;

        /// <summary>
        /// The constructor fills one entry per layer, so no element is null after construction.
        /// </summary>
        public EventDefinitions.DeviceStatus[] m_deviceStatus = new EventDefinitions.DeviceStatus[EventDefinitions.MaxLayerCount];
        /// <summary>
        /// Per address (0..AddressCountFF, the last one the segment) and layer: the statistic
        /// counters by parameter.
        /// </summary>
        public List<List<Dictionary<EventDefinitions.eParameter, uint>>> m_Statistics = new List<List<Dictionary<EventDefinitions.eParameter, uint>>>();
        public EventDefinitions.EventLog m_eventLog = new EventDefinitions.EventLog();
        public EventObjectHandler m_eventObjectHandler = new EventObjectHandler();
        public EventFilterData m_eventFilterData = new EventFilterData(true);
        /// <summary>
        /// Keyed by the function's address when loaded from the registry. The fault and warning
        /// functions are saved and loaded together with the event log header as one binary value.
        /// </summary>
        public Dictionary<byte, EventDefinitions.StatusFunction>[] m_lstStatusFaultFunction = new Dictionary<byte, EventDefinitions.StatusFunction>[EventDefinitions.MaxLayerCount];
        public Dictionary<byte, EventDefinitions.StatusFunction>[] m_lstStatusWarningFunction = new Dictionary<byte, EventDefinitions.StatusFunction>[EventDefinitions.MaxLayerCount];
        /// <summary>
        /// Set only after StartEventLogging succeeds; StopEventLogging acts only while it is true.
        /// </summary>
        public bool m_bEventLogging = false;
        public bool m_bGenerateEventsFromStatistics = false;

        public Dictionary<ushort, jalreLin.GsdDataEntry> m_dicGsdDatabase = new Dictionary<ushort, jalreLin.GsdDataEntry>();
        /// <summary>
        /// One ident number per bus address, sized for the larger FF range.
        /// </summary>
        public ushort[] m_wIdentNumbers = new ushort[AddressCountFF + 1];

        /// <summary>
        /// Filter sets for the view, the long time record, the start and stop triggers and the
        /// oscilloscope, as a PB and an FF variant where both exist.
        /// </summary>
        public FilterData m_filterView = new FilterData(true);
        public FilterDataFF m_filterViewFF = new FilterDataFF(true);
        public FilterData m_filter_LTR = new FilterData(true);
        public FilterDataFF m_filterFF_LTR = new FilterDataFF(true);
        public FilterData m_filter_StartTriger = new FilterData(true);
        public FilterDataFF m_filterFF_StartTriger = new FilterDataFF(true);
        public FilterData m_filter_StopTriger = new FilterData(true);
        public FilterDataFF m_filterFF_StopTriger = new FilterDataFF(true);
        public FilterData m_filterOsciDP = new FilterData(true);
        public FilterData m_filterOsciPA = new FilterData(true);
        public FilterDataFF m_filterOsciFF = new FilterDataFF(true);
        public uint m_dwStartTrigger = 0;
        public uint m_dwStopTrigger = 0;
        public uint m_dwOsciTrigger = 0;
        /// <summary>
        /// ReadStreams counts it up once for each analog data block it reads.
        /// </summary>
        public uint m_dwOsciDataCount = 0;
        public string m_sOsciConfigDP = "";
        public string m_sOsciConfigPA = "";

        public float m_fltRichZoomFactor = 1.0f;
        /// <summary>
        /// Number of records a recorded file is searched for its time base.
        /// </summary>
        public int m_lTimeBaseTimeOut = 1000;
        /// <summary>
        /// Folder of the temporary telegram files.
        /// </summary>
        public string m_sFilePath = Path.GetTempPath();

        /// <summary>
        /// At most one of each of these windows exists; the button handlers reuse a window until it
        /// is disposed.
        /// </summary>
        Status m_dlgStatus = null;
        LongTimeRecord m_dlgLongTimeRecord = null;
        DataRecords m_dlgDataRecords = null;
        Options m_dlgOptions = null;
        /// <summary>
        /// Windows for files and memory card recordings; closed ones stay in the lists until the
        /// matching Refresh...List method removes them.
        /// </summary>
        List<Telegram> m_lstRecordTelegramDialogs = new List<Telegram>();
        List<EventLog> m_lstRecordEventDialogs = new List<EventLog>();
        List<OsciDialog> m_lstRecordOsciDialogs = new List<OsciDialog>();
        SearchDialog m_dlgSearch = null;

        /// <summary>
        /// Number of open windows that need the module.
        /// </summary>
        int m_lOnlineAppl = 0;
        /// <summary>
        /// Last online state set on the UI thread by SetOnline; the button handlers use it to
        /// initialize new windows.
        /// </summary>
        bool m_bOnline = false;
        /// <summary>
        /// Requests from the UI thread to the communication thread; the queue object itself serves
        /// as the lock and as the Monitor signal between the two threads.
        /// </summary>
        Queue<CommRequest> m_queueRequests = new Queue<CommRequest>();
        Thread m_threadComm;
        /// <summary>
        /// Serializes calls into the monitor libraries. The communication thread holds it around
        /// each request and each stream poll, and StartEventLogging holds it on the UI thread.
        /// </summary>
        object m_lockDevice = new object();
        // Used by the communication thread only.
        IntPtr m_hDevice = IntPtr.Zero;
        /// <summary>
        /// The interface the open handle belongs to. It can differ from m_eApiType until
        /// ApiTypeChanged reconnects, so every library call is chosen by this field.
        /// </summary>
        eApiType m_eApiConnected = eApiType.PB;
        /// <summary>
        /// While any stream handle is non-zero, the communication thread wakes every 100 ms to poll
        /// it.
        /// </summary>
        IntPtr m_hTelegramStream = IntPtr.Zero;
        IntPtr m_hAnalogStream = IntPtr.Zero;
        IntPtr m_hFlashStream = IntPtr.Zero;
        string m_sFlashFile = "";
        /// <summary>
        /// Set while a memory card file is copied to disk instead of shown: blocks go to
        /// m_streamDownload and progress goes to m_dlgDownload.
        /// </summary>
        FileStream m_streamDownload = null;
        FileSelection m_dlgDownload = null;
        /// <summary>
        /// Expected size and bytes written so far, used for the progress percentage.
        /// </summary>
        uint m_dwDownloadSize = 0;
        uint m_dwDownloaded = 0;

        #endregion

        public MainDialog()
        {
            // All per-layer arrays get their objects here, before LoadSettings adds status
            // functions to them.
            for (int i = 0; i < EventDefinitions.MaxLayerCount; i++)
            {
                m_deviceStatus[i] = new EventDefinitions.DeviceStatus();
                m_lstStatusFaultFunction[i] = new Dictionary<byte, EventDefinitions.StatusFunction>();
                m_lstStatusWarningFunction[i] = new Dictionary<byte, EventDefinitions.StatusFunction>();
            }
            // Every address gets every parameter of each layer, set to 0.
            EventDefinitions definitions = new EventDefinitions();
            for (int i = 0; i <= AddressCountFF; i++)
            {
                List<Dictionary<EventDefinitions.eParameter, uint>> layers = new List<Dictionary<EventDefinitions.eParameter, uint>>();
                for (int j = 0; j < EventDefinitions.MaxLayerCount; j++)
                {
                    layers.Add(new Dictionary<EventDefinitions.eParameter, uint>());
                }
                foreach (EventDefinitions.eParameter parameter in Enum.GetValues(typeof(EventDefinitions.eParameter)))
                {
                    int lLayer = (int)definitions.CreateParameter(parameter).m_parameterNumber.m_parameterType.m_eLayerId;
                    // Parameters whose layer id falls outside 0..MaxLayerCount-1 are skipped, and
                    // the ContainsKey check keeps a parameter from being added twice.
                    if (lLayer >= 0 && lLayer < EventDefinitions.MaxLayerCount && !layers[lLayer].ContainsKey(parameter))
                    {
                        layers[lLayer].Add(parameter, 0);
                    }
                }
                m_Statistics.Add(layers);
            }
            m_eventObjectHandler.m_mainDialog = this;

            // LoadSettings runs before InitializeComponent and before Shown starts the thread, so
            // the culture and connection settings are in place for both.
            LoadSettings();

            InitializeComponent();
            pictureLogo.Image = m_bmpLogo;
            pictureLogo.BackColor = m_clrBackground;
        }

        #region Main window

        private void MainDialog_Shown(object sender, EventArgs e)
        {
            // The icon follows the interface: FF gets the PA image and PB the DP image.
            Icon = m_eApiType == eApiType.FF ? m_icoPA2Mon : m_icoDPMon;
            OnLanguageChanged();
            // The thread starts only once the window is shown, so Post finds a created handle. As
            // a background thread it does not keep the process alive. The first queued request
            // connects the module.
            m_threadComm = new Thread(new ThreadStart(CommThreadProc));
            m_threadComm.IsBackground = true;
            m_threadComm.Start();
            SendCommRequest(new CommRequest(eCommRequestType.PBMonConnect));
        }

        private void MainDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseSearchDialog(null);
            List<Form> lstForms = new List<Form>();
            // Collects every window, including null entries for windows never opened, which the
            // loop skips.
            lstForms.AddRange(m_lstRecordTelegramDialogs.ToArray());
            lstForms.AddRange(m_lstRecordEventDialogs.ToArray());
            lstForms.AddRange(m_lstRecordOsciDialogs.ToArray());
            lstForms.Add(m_dlgStatus);
            lstForms.Add(m_dlgLongTimeRecord);
            lstForms.Add(m_dlgDataRecords);
            lstForms.Add(m_dlgOptions);
            foreach (Form dlg in lstForms)
            {
                if (dlg != null && !dlg.IsDisposed)
                {
                    dlg.Close();
                }
            }
            // Status defers its close until its polling thread has ended and then closes through
            // this window's message loop, so this window closes after it.
            if (m_dlgStatus != null && !m_dlgStatus.IsDisposed)
            {
                // The handler runs Close again after the status window has closed; the second pass
                // finds it disposed and goes on to save and stop.
                m_dlgStatus.FormClosed += delegate { BeginInvoke(new MethodInvoker(Close)); };
                e.Cancel = true;
                return;
            }
            // Settings are saved first. StopThread is served after any requests already queued,
            // and the thread disconnects the module on its way out. Join waits at most 2 s.
            SaveSettings();
            SendCommRequest(new CommRequest(eCommRequestType.StopThread));
            if (m_threadComm != null)
            {
                m_threadComm.Join(2000);
            }
        }

        private void buttonStatus_Click(object sender, EventArgs e)
        {
            if (m_dlgStatus != null && !m_dlgStatus.IsDisposed)
            {
                // Unlike the other windows, the status window is shown again as well as brought
                // forward, so a hidden one reappears.
                m_dlgStatus.Show();
                m_dlgStatus.BringToFront();
                return;
            }
            m_dlgStatus = new Status();
            m_dlgStatus.m_mainDialog = this;
            m_dlgStatus.AdjustStartPosition(this);
            m_dlgStatus.Show();
            m_dlgStatus.SetOnline(m_bOnline);
        }

        private void buttonLongTimeRecord_Click(object sender, EventArgs e)
        {
            if (m_dlgLongTimeRecord != null && !m_dlgLongTimeRecord.IsDisposed)
            {
                m_dlgLongTimeRecord.BringToFront();
                return;
            }
            m_dlgLongTimeRecord = new LongTimeRecord();
            m_dlgLongTimeRecord.m_mainDialog = this;
            m_dlgLongTimeRecord.AdjustStartPosition(this);
            m_dlgLongTimeRecord.Show();
            m_dlgLongTimeRecord.SetOnline(m_bOnline);
        }

        private void buttonDataRecords_Click(object sender, EventArgs e)
        {
            if (m_dlgDataRecords != null && !m_dlgDataRecords.IsDisposed)
            {
                m_dlgDataRecords.BringToFront();
                return;
            }
            m_dlgDataRecords = new DataRecords();
            m_dlgDataRecords.m_mainDialog = this;
            m_dlgDataRecords.AdjustStartPosition(this);
            m_dlgDataRecords.Show();
            m_dlgDataRecords.SetOnline(m_bOnline);
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            if (m_dlgOptions != null && !m_dlgOptions.IsDisposed)
            {
                m_dlgOptions.BringToFront();
                return;
            }
            m_dlgOptions = new Options();
            m_dlgOptions.m_mainDialog = this;
            m_dlgOptions.AdjustStartPosition(this);
            // Options gets the online state before Show; the other windows get it after Show.
            m_dlgOptions.SetOnline(m_bOnline);
            m_dlgOptions.Show();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Record windows

        public void ShowLocalFileTelegrams(string sFileName)
        {
            Telegram dlg = new Telegram();
            dlg.m_mainDialog = this;
            // Every call opens a new window, even for a file that is already shown.
            dlg.m_bRecordMode = true;
            dlg.m_sRecordFile = sFileName;
            m_lstRecordTelegramDialogs.Add(dlg);
            dlg.AdjustStartPosition(this);
            dlg.Show();
        }

        public void ShowLocalFileEventLog(string sFileName)
        {
            EventLog dlg = new EventLog();
            dlg.m_mainDialog = this;
            dlg.m_bRecordMode = true;
            dlg.m_sRecordFile = sFileName;
            m_lstRecordEventDialogs.Add(dlg);
            dlg.AdjustStartPosition(this);
            dlg.Show();
        }

        public void ShowLocalFileOsciData(string sFileName)
        {
            OsciDialog dlg = new OsciDialog();
            dlg.m_mainDialog = this;
            dlg.m_bRecordMode = true;
            dlg.m_sRecordFile = sFileName;
            m_lstRecordOsciDialogs.Add(dlg);
            dlg.AdjustStartPosition(this);
            dlg.Show();
        }

        /// <summary>
        /// Shows a recording of the module's memory card while it is transferred.
        /// </summary>
        public void ShowFlashFileTelegrams(string sFileName, uint dwFileSize)
        {
            Telegram dlg = new Telegram();
            dlg.m_mainDialog = this;
            dlg.m_bFlashFileMode = true;
            dlg.m_sRecordFile = sFileName;
            // The window starts with the configured rate; a time base record in the data replaces
            // it.
            dlg.m_iBaudRate = m_iBaudRate;
            m_lstRecordTelegramDialogs.Add(dlg);
            dlg.AdjustStartPosition(this);
            dlg.Show();
            CommRequest request = new CommRequest(eCommRequestType.StartFlashFileDataTransfer);
            request.parameters.Add(sFileName);
            // A null second parameter tells the communication thread to show the blocks instead of
            // writing them to a file.
            request.parameters.Add(null);
            SendCommRequest(request);
        }

        /// <summary>
        /// Copies a recording of the module's memory card into a local file; the progress goes to
        /// dlgProgress.
        /// </summary>
        public void DownloadFlashFileTelegrams(FileSelection dlgProgress, string sFileName, string sLocalFile, uint dwFileSize)
        {
            CommRequest request = new CommRequest(eCommRequestType.StartFlashFileDataTransfer);
            request.parameters.Add(sFileName);
            // Packed as dialog, local path and size; HandleCommRequest unpacks them in this order.
            request.parameters.Add(new object[] { dlgProgress, sLocalFile, dwFileSize });
            SendCommRequest(request);
        }

        public void StopFlashFileTransfer()
        {
            SendCommRequest(new CommRequest(eCommRequestType.StopFlashFileDataTransfer));
        }

        public void RefreshRecordTelegramDialogsList()
        {
            // A hidden window counts as closed and is removed as well.
            m_lstRecordTelegramDialogs.RemoveAll(delegate(Telegram dlg) { return dlg.IsDisposed || !dlg.Visible; });
        }

        public void RefreshRecordEventDialogsList()
        {
            m_lstRecordEventDialogs.RemoveAll(delegate(EventLog dlg) { return dlg.IsDisposed || !dlg.Visible; });
        }

        public void RefreshRecordOsciDialogsList()
        {
            m_lstRecordOsciDialogs.RemoveAll(delegate(OsciDialog dlg) { return dlg.IsDisposed || !dlg.Visible; });
        }

        #endregion

        #region Search

        public void ShowSearchDialog(Telegram dlgTelegram, string sSearch)
        {
            if (m_dlgSearch == null || m_dlgSearch.IsDisposed)
            {
                m_dlgSearch = new SearchDialog();
                // A new search window is owned by this telegram window; an existing one keeps its
                // first owner and only switches the telegram it searches.
                m_dlgSearch.Show(dlgTelegram);
            }
            m_dlgSearch.m_telegram = dlgTelegram;
            m_dlgSearch.textSearch.Text = sSearch;
            m_dlgSearch.BringToFront();
        }

        /// <summary>
        /// Closes the search window if it searches dlgTelegram; null closes it in any case.
        /// </summary>
        public void CloseSearchDialog(Telegram dlgTelegram)
        {
            if (m_dlgSearch != null && !m_dlgSearch.IsDisposed && (dlgTelegram == null || m_dlgSearch.m_telegram == dlgTelegram))
            {
                m_dlgSearch.Close();
            }
            m_dlgSearch = null;
        }

        #endregion

        #region Language, messages and online state

        public void OnLanguageChanged()
        {
            // Button ids are built from the control name, e.g. "MainDialog.buttonExit".
            Translate(this, "MainDialog.MainDialog");
            foreach (Control control in Controls)
            {
                if (control is Button)
                {
                    Translate(control, "MainDialog." + control.Name);
                }
            }
            // The online label is not a Button, so its text comes from the online state instead.
            labelOnline.Text = Translate(m_bOnline ? "Id_Online" : "Id_Offline");
            if (m_dlgSearch != null && !m_dlgSearch.IsDisposed) m_dlgSearch.Text = Translate("Id_Search");

            if (m_dlgStatus != null && !m_dlgStatus.IsDisposed) m_dlgStatus.OnLanguageChanged();
            if (m_dlgLongTimeRecord != null && !m_dlgLongTimeRecord.IsDisposed) m_dlgLongTimeRecord.OnLanguageChanged();
            if (m_dlgDataRecords != null && !m_dlgDataRecords.IsDisposed) m_dlgDataRecords.OnLanguageChanged();
            if (m_dlgOptions != null && !m_dlgOptions.IsDisposed) m_dlgOptions.OnLanguageChanged();
            foreach (Telegram dlg in m_lstRecordTelegramDialogs) dlg.OnLanguageChanged();
            foreach (EventLog dlg in m_lstRecordEventDialogs) dlg.OnLanguageChanged();
            foreach (OsciDialog dlg in m_lstRecordOsciDialogs) dlg.OnLanguageChanged();
        }

        /// <summary>
        /// A text missing in the table keeps the designer text.
        /// </summary>
        static void Translate(Control control, string id)
        {
            string sText = Translate(id);
            if (sText != id)
            {
                control.Text = sText;
            }
        }

        /// <summary>
        /// Passes the message to every open window.
        /// </summary>
        public void SendMessage(GeneralMessage message)
        {
            // A NetCube change recomputes the interface and rate and saves them. When the
            // interface changes, the module is reconnected and the windows are told before this
            // message is passed on. The nested SendMessage finishes first, so windows see
            // ApiTypeChanged before NetCubeInfoChanged.
            if (message.type == eGeneralMessageType.NetCubeInfoChanged)
            {
                eApiType eApiTypeOld = m_eApiType;
                m_eApiType = (m_eFieldbusType == eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == eFieldbusType.FoundationFieldbus_2) ? eApiType.FF : eApiType.PB;
                // eAuto gives 31250 bit/s; a fixed rate gives its own value, e.g. e187500 gives
                // 187500.
                m_iBaudRate = (m_NcBaudRate == NCBaud.eAuto) ? 31250 : (int)m_NcBaudRate;
                SaveSettings();
                if (m_eApiType != eApiTypeOld)
                {
                    SendCommRequest(new CommRequest(eCommRequestType.ApiTypeChanged));
                    SendMessage(new GeneralMessage(eGeneralMessageType.ApiTypeChanged));
                }
            }

            if (m_dlgStatus != null && !m_dlgStatus.IsDisposed) m_dlgStatus.SendMessage(message);
            if (m_dlgLongTimeRecord != null && !m_dlgLongTimeRecord.IsDisposed) m_dlgLongTimeRecord.SendMessage(message);
            if (m_dlgDataRecords != null && !m_dlgDataRecords.IsDisposed) m_dlgDataRecords.SendMessage(message);
            if (m_dlgOptions != null && !m_dlgOptions.IsDisposed) m_dlgOptions.SendMessage(message);
            // ToArray takes a snapshot, so a window's handler can change the list without breaking
            // the loop.
            foreach (Telegram dlg in m_lstRecordTelegramDialogs.ToArray()) dlg.SendMessage(message);
            foreach (EventLog dlg in m_lstRecordEventDialogs.ToArray()) dlg.SendMessage(message);
        }

        /// <summary>
        /// Passes the online state to every open window.
        /// </summary>
        public void SetOnline(bool bOnline)
        {
            m_bOnline = bOnline;
            labelOnline.Text = Translate(bOnline ? "Id_Online" : "Id_Offline");
            if (m_dlgStatus != null && !m_dlgStatus.IsDisposed) m_dlgStatus.SetOnline(bOnline);
            if (m_dlgLongTimeRecord != null && !m_dlgLongTimeRecord.IsDisposed) m_dlgLongTimeRecord.SetOnline(bOnline);
            if (m_dlgDataRecords != null && !m_dlgDataRecords.IsDisposed) m_dlgDataRecords.SetOnline(bOnline);
            if (m_dlgOptions != null && !m_dlgOptions.IsDisposed) m_dlgOptions.SetOnline(bOnline);
        }

        /// <summary>
        /// A window that needs the module counts itself in with true and out with false; the first
        /// one connects the module again if it is not connected.
        /// </summary>
        public void CountOnlineAppl(bool bOnline)
        {
            // Only the step from zero to one window triggers a connect, and only while offline;
            // two windows counting in send one PBMonConnect. Counting out never goes below zero
            // and never disconnects.
            if (bOnline)
            {
                m_lOnlineAppl++;
                if (m_lOnlineAppl == 1 && !m_bOnline)
                {
                    SendCommRequest(new CommRequest(eCommRequestType.PBMonConnect));
                }
            }
            else if (m_lOnlineAppl > 0)
            {
                m_lOnlineAppl--;
            }
        }

        #endregion

        #region Event logging

        /// <summary>
        /// Starts the event log of the module; returns an error text if it has none.
        /// </summary>
        public string StartEventLogging()
        {
            // Starts as NOT_SUPPORTED, so having no connection produces that error text.
            uint dwResult = (uint)isPBmonAPI.Result.PBMON_NOT_SUPPORTED;
            // Runs on the calling thread rather than through the queue, so it waits here while the
            // communication thread is inside a request or a stream poll.
            lock (m_lockDevice)
            {
                if (m_hDevice != IntPtr.Zero)
                {
                    dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_StartEventlog(m_hDevice, 1, 0xffff)
                                                              : isPBmonAPI.isPBMON_StartEventlog(m_hDevice, 1, 0xffff);
                }
            }
            if (dwResult != 0)
            {
                return string.Format(Translate("Id_MethodCallReturns"), "StartEventlog", EnumDescrConverter.GetEnumDescr((isPBmonAPI.Result)dwResult));
            }
            // The flag and the EventLoggingChanged message follow only a zero result.
            m_bEventLogging = true;
            SendMessage(new GeneralMessage(eGeneralMessageType.EventLoggingChanged));
            return "";
        }

        public void StopEventLogging()
        {
            if (m_bEventLogging)
            {
                // The flag drops at once; the module is told later through the queue.
                m_bEventLogging = false;
                SendCommRequest(new CommRequest(eCommRequestType.PBMonStopEventLog));
                SendMessage(new GeneralMessage(eGeneralMessageType.EventLoggingChanged));
            }
        }

        public void TransferEventMappings()
        {
            // HandleCommRequest sends the GUID of the event mappings to the module as its byte
            // array.
            SendCommRequest(new CommRequest(eCommRequestType.PBMonInitializeEventLog));
        }

        #endregion

        #region Communication

        /// <summary>
        /// Queues the request for the communication thread, which serves the requests in order.
        /// </summary>
        public void SendCommRequest(CommRequest request)
        {
            // Pulse wakes the communication thread if it is waiting in Monitor.Wait; a request
            // queued while it is busy is picked up on its next pass.
            lock (m_queueRequests)
            {
                m_queueRequests.Enqueue(request);
                Monitor.Pulse(m_queueRequests);
            }
        }

        /// <summary>
        /// Runs an action on the UI thread, unless the window is gone.
        /// </summary>
        void Post(MethodInvoker action)
        {
            try
            {
                // BeginInvoke queues the action without waiting, so the communication thread never
                // blocks on the UI thread. The catch covers a window that closes between the check
                // and the call, which throws InvalidOperationException.
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(action);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        void PostMessage(eGeneralMessageType type, params object[] parameters)
        {
            // The parameters are copied into the message on the calling thread; the message is
            // sent later on the UI thread.
            GeneralMessage message = new GeneralMessage(type);
            message.parameters.AddRange(parameters);
            Post(delegate { SendMessage(message); });
        }

        /// <summary>
        /// The communication thread: serves the queued requests and, between them, reads the open
        /// data streams.
        /// </summary>
        void CommThreadProc()
        {
            while (true)
            {
                CommRequest request = null;
                lock (m_queueRequests)
                {
                    if (m_queueRequests.Count == 0)
                    {
                        // With a stream open, the wait times out after 100 ms so ReadStreams runs
                        // even without requests; with none open, the thread sleeps until
                        // SendCommRequest pulses. Only this thread changes the stream handles.
                        bool bStreams = m_hTelegramStream != IntPtr.Zero || m_hAnalogStream != IntPtr.Zero || m_hFlashStream != IntPtr.Zero;
                        Monitor.Wait(m_queueRequests, bStreams ? 100 : Timeout.Infinite);
                    }
                    // Count is checked again because Wait can return on its timeout with the queue
                    // still empty.
                    if (m_queueRequests.Count > 0)
                    {
                        request = m_queueRequests.Dequeue();
                    }
                }
                if (request != null)
                {
                    // StopThread leaves the loop without calling HandleCommRequest; requests
                    // queued after it are never served.
                    if (request.type == eCommRequestType.StopThread)
                    {
                        break;
                    }
                    try
                    {
                        lock (m_lockDevice)
                        {
                            // Each request runs under m_lockDevice, so StartEventLogging on the UI
                            // thread cannot use the handle at the same time.
                            HandleCommRequest(request);
                        }
                    }
                    catch (Exception exc)
                    {
                        if (m_bLogging) System.Diagnostics.Trace.WriteLine(string.Format("isFieldDiag:  {0}: {1}", request.type, exc.Message));
                        // A request that throws is reported to the windows as CommError with its
                        // type and message, and the loop carries on.
                        PostMessage(eGeneralMessageType.CommError, request.type, exc.Message);
                    }
                }
                try
                {
                    lock (m_lockDevice)
                    {
                        // Streams are polled after every request as well as after each timeout.
                        ReadStreams();
                    }
                }
                catch (Exception exc)
                {
                    if (m_bLogging) System.Diagnostics.Trace.WriteLine("isFieldDiag:  ReadStreams: " + exc.Message);
                }
            }
            lock (m_lockDevice)
            {
                // On exit the streams and the module are closed under the lock.
                Disconnect();
            }
        }

        void HandleCommRequest(CommRequest request)
        {
            // p holds the request's parameters in the order each case expects.
            List<object> p = request.parameters;
            // Cases that only set dwResult report a failure solely through the trace at the end.
            uint dwResult = 0;
            switch (request.type)
            {
                case eCommRequestType.PBMonConnect:
                    Connect();
                    break;
                case eCommRequestType.PBMonDisconnect:
                    Disconnect();
                    // Disconnect sends no message of its own, so the offline state is posted here.
                    Post(delegate { SetOnline(false); });
                    break;
                case eCommRequestType.ApiTypeChanged:
                    // Reconnects only when a handle is open; Connect then uses the new m_eApiType,
                    // which can differ from the interface of the closed handle.
                    if (m_hDevice != IntPtr.Zero)
                    {
                        Disconnect();
                        Connect();
                    }
                    break;
                case eCommRequestType.SearchNetCubes:
                    {
                        // The list holds the configured NetCube when its address is non-zero and
                        // nothing otherwise; it is built here and assigned to m_lstNetCubes on the
                        // UI thread.
                        List<NetCubeId> lstCubes = new List<NetCubeId>();
                        if (m_NetCube.dwIP != 0)
                        {
                            lstCubes.Add(m_NetCube);
                        }
                        Post(delegate
                        {
                            m_lstNetCubes = lstCubes;
                            GeneralMessage message = new GeneralMessage(eGeneralMessageType.NetCubeList);
                            foreach (NetCubeId cube in lstCubes) message.parameters.Add(cube);
                            SendMessage(message);
                        });
                    }
                    break;
                case eCommRequestType.SearchNetCubeModules:
                    {
                        GeneralMessage message = new GeneralMessage(eGeneralMessageType.NetCubeModuleList);
                        if (m_lstNcModules.Count > 0)
                        {
                            foreach (NCModule module in m_lstNcModules) message.parameters.Add(module);
                        }
                        else
                        {
                            message.parameters.Add(m_NcModuleId);
                        }
                        Post(delegate { SendMessage(message); });
                    }
                    break;
                case eCommRequestType.PBMonSetBaud:
                    dwResult = SetBaud();
                    break;
                case eCommRequestType.PBMonGetState:
                    {
                        // p[0] must be a boxed byte; a boxed int would throw InvalidCastException
                        // when unboxed.
                        byte byLayer = (byte)p[0];
                        byte[] byData;
                        if (m_eApiConnected == eApiType.FF)
                        {
                            isFFmonAPI.tStateData state = new isFFmonAPI.tStateData();
                            // Buffer sizes match AddressCountFF for FF and AddressCount for PB.
                            state.byData = new byte[256];
                            dwResult = isFFmonAPI.isFFMON_GetState(m_hDevice, byLayer, ref state);
                            byData = state.byData;
                        }
                        else
                        {
                            isPBmonAPI.tStateData state = new isPBmonAPI.tStateData();
                            state.byData = new byte[127];
                            dwResult = isPBmonAPI.isPBMON_GetState(m_hDevice, byLayer, ref state);
                            byData = state.byData;
                        }
                        // The status of layers 0 and 1 comes from layer 1, of layers 3 and 4 from
                        // layer 3.
                        byte byReplyLayer = (byte)(byLayer <= 1 ? 1 : (byLayer >= 3 ? 3 : 2));
                        // A separate local captured by the delegate. For example, layer 2 replies
                        // as itself.
                        uint dwError = dwResult;
                        Post(delegate
                        {
                            GeneralMessage message = new GeneralMessage(eGeneralMessageType.GetStateResult);
                            message.parameters.Add(dwError);
                            message.parameters.Add(byReplyLayer);
                            message.parameters.Add(byData);
                            SendMessage(message);
                            if (m_dlgStatus != null && !m_dlgStatus.IsDisposed)
                            {
                                // The status window gets null data when the call failed.
                                m_dlgStatus.SetStatus(byReplyLayer, dwError == 0 ? byData : null);
                            }
                        });
                    }
                    break;
                case eCommRequestType.PBMonGetChannelList:
                    {
                        isPBmonAPI.tChannelList list = new isPBmonAPI.tChannelList();
                        list.byData = new byte[128];
                        // FF has no channel list and reports NOT_SUPPORTED with an empty list.
                        dwResult = m_eApiConnected == eApiType.PB ? isPBmonAPI.isPBMON_GetChannelList(m_hDevice, ref list) : (uint)isPBmonAPI.Result.PBMON_NOT_SUPPORTED;
                        PostMessage(eGeneralMessageType.GetChannelListResult, dwResult, list);
                    }
                    break;
                case eCommRequestType.PBMonGetStatistics:
                    {
                        byte byLayer = (byte)p[0];
                        byte byAddress = (byte)p[1];
                        tStatisticsData data = new tStatisticsData();
                        data.byData = new byte[0x100];
                        // wSize goes in as the buffer size and comes back as the number of bytes
                        // filled. Math.Min keeps the resize within 256, e.g. 40 bytes returned
                        // give a 40-byte array.
                        ushort wSize = 0x100;
                        dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_GetStatistics(m_hDevice, byLayer, byAddress, ref data, ref wSize)
                                                                  : isPBmonAPI.isPBMON_GetStatistics(m_hDevice, byLayer, byAddress, ref data, ref wSize);
                        Array.Resize(ref data.byData, Math.Min((int)wSize, 0x100));
                        // Layer and address travel with the data, so the receiver can tell which
                        // request the result answers.
                        PostMessage(eGeneralMessageType.GetStatisticsResult, dwResult, byLayer, byAddress, data);
                    }
                    break;
                case eCommRequestType.StatisticsCompleted:
                    PostMessage(eGeneralMessageType.StatisticsCompleted);
                    break;
                case eCommRequestType.PBMonResetStatistics:
                    dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_ResetStatistics(m_hDevice) : isPBmonAPI.isPBMON_ResetStatistics(m_hDevice);
                    break;
                case eCommRequestType.StartTelegramDataTransfer:
                    // Opens the stream only when none is open and the module is connected, so a
                    // repeated start is ignored; polling begins with the next ReadStreams.
                    if (m_hTelegramStream == IntPtr.Zero && m_hDevice != IntPtr.Zero)
                    {
                        m_hTelegramStream = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_GetLiveProtocolData(m_hDevice, ref dwResult)
                                                                           : isPBmonAPI.isPBMON_GetLiveProtocolData(m_hDevice, ref dwResult);
                    }
                    break;
                case eCommRequestType.StopTelegramDataTransfer:
                    CloseStream(ref m_hTelegramStream);
                    break;
                case eCommRequestType.StartAnalogDataTransfer:
                    if (m_hAnalogStream == IntPtr.Zero && m_hDevice != IntPtr.Zero)
                    {
                        m_hAnalogStream = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_GetAnalogData(m_hDevice, ref dwResult)
                                                                         : isPBmonAPI.isPBMON_GetAnalogData(m_hDevice, ref dwResult);
                    }
                    break;
                case eCommRequestType.StopAnalogDataTransfer:
                    CloseStream(ref m_hAnalogStream);
                    break;
                case eCommRequestType.PBMonSetFilter:
                    {
                        eFilterType eType = (eFilterType)p[0];
                        uint dwErrorPos = 0;
                        // p[0] is the filter instance and p[1] the filter text; dwErrorPos is
                        // returned in SetFilterResult together with the result.
                        dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_SetFilter(m_hDevice, (byte)eType, (string)p[1], ref dwErrorPos)
                                                                  : isPBmonAPI.isPBMON_SetFilter(m_hDevice, (byte)eType, (string)p[1], ref dwErrorPos);
                        PostMessage(eGeneralMessageType.SetFilterResult, eType, dwResult, dwErrorPos);
                    }
                    break;
                case eCommRequestType.PBMonSelectTrigger:
                    dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_SelectTrigger(m_hDevice, (byte)p[0], (uint)p[1])
                                                              : isPBmonAPI.isPBMON_SelectTrigger(m_hDevice, (byte)p[0], (uint)p[1]);
                    break;
                case eCommRequestType.PBMonScopeSetup:
                    {
                        byte[] byData = (byte[])p[1];
                        // Unmanaged copy of the setup bytes for the call, freed right after it.
                        IntPtr pData = Marshal.AllocHGlobal(byData.Length);
                        Marshal.Copy(byData, 0, pData, byData.Length);
                        dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_ScopeSetup(m_hDevice, (byte)p[0], pData)
                                                                  : isPBmonAPI.isPBMON_ScopeSetup(m_hDevice, (byte)p[0], pData);
                        Marshal.FreeHGlobal(pData);
                    }
                    break;
                case eCommRequestType.PBMonScopeControl:
                    {
                        // Without a parameter the action byte is 0.
                        byte byAction = p.Count > 0 ? (byte)p[0] : (byte)0;
                        dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_ScopeControl(m_hDevice, byAction)
                                                                  : isPBmonAPI.isPBMON_ScopeControl(m_hDevice, byAction);
                    }
                    break;
                case eCommRequestType.PBMonGetFlashCardInfo:
                    {
                        tFlashCardInfo info = new tFlashCardInfo();
                        // The struct reports its own size to the library; the byte cast holds only
                        // while the struct stays below 256 bytes.
                        info.structSize = (byte)Marshal.SizeOf(typeof(tFlashCardInfo));
                        dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_GetFlashcardInfo(m_hDevice, 0, ref info)
                                                                  : isPBmonAPI.isPBMON_GetFlashcardInfo(m_hDevice, 0, ref info);
                        PostMessage(eGeneralMessageType.FlashCardInfo, dwResult, info.CardErrorDetail, info.dwCardSize, info.dwVolumeSize, info.dwFreeSpace);
                    }
                    break;
                case eCommRequestType.PBMonEnumFlashFiles:
                    {
                        // One message per file; the last one carries DATA_END or the error.
                        for (uint ix = (uint)p[0]; ; ix++)
                        {
                            tFlashFileInfo info = new tFlashFileInfo();
                            info.structSize = (byte)Marshal.SizeOf(typeof(tFlashFileInfo));
                            // 13 bytes hold the file name; trailing NUL bytes are trimmed below.
                            info.strFileName = new byte[13];
                            dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_EnumFlashFiles(m_hDevice, ix, ref info)
                                                                      : isPBmonAPI.isPBMON_EnumFlashFiles(m_hDevice, ix, ref info);
                            string sFileName = System.Text.Encoding.ASCII.GetString(info.strFileName).TrimEnd('\0');
                            // The final non-zero result still produces a message, so the receiver
                            // sees where the list ends.
                            PostMessage(eGeneralMessageType.FlashFileInfo, dwResult, info.dwFileSize, sFileName);
                            if (dwResult != 0)
                            {
                                break;
                            }
                        }
                    }
                    break;
                case eCommRequestType.PBMonStartRecording:
                    dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_StartRecording(m_hDevice, (string)p[0], 0, IntPtr.Zero, 0)
                                                              : isPBmonAPI.isPBMON_StartRecording(m_hDevice, (string)p[0], 0, IntPtr.Zero, 0);
                    PostMessage(eGeneralMessageType.StartRecordingResult, dwResult);
                    break;
                case eCommRequestType.PBMonStopRecording:
                    dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_StopRecording(m_hDevice) : isPBmonAPI.isPBMON_StopRecording(m_hDevice);
                    PostMessage(eGeneralMessageType.StopRecordingResult, dwResult);
                    break;
                case eCommRequestType.StartFlashFileDataTransfer:
                    // Any earlier flash transfer, shown or downloaded, is closed first, so only
                    // one flash stream is open at a time.
                    CloseFlashStream();
                    m_sFlashFile = (string)p[0];
                    m_hFlashStream = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_GetFlashFileData(m_hDevice, m_sFlashFile, ref dwResult)
                                                                    : isPBmonAPI.isPBMON_GetFlashFileData(m_hDevice, m_sFlashFile, ref dwResult);
                    // A non-null second parameter means a download: the local file is created,
                    // replacing any existing one, before the first block arrives.
                    if (p[1] != null)
                    {
                        object[] download = (object[])p[1];
                        m_dlgDownload = (FileSelection)download[0];
                        m_streamDownload = new FileStream((string)download[1], FileMode.Create, FileAccess.Write);
                        m_dwDownloadSize = (uint)download[2];
                        m_dwDownloaded = 0;
                    }
                    PostMessage(eGeneralMessageType.StartFlashFileDataResult, dwResult);
                    // If the stream did not open, CloseFlashStream closes a download file just
                    // created and, in that case, posts FlashFileDataStopped after the result.
                    if (m_hFlashStream == IntPtr.Zero)
                    {
                        CloseFlashStream();
                    }
                    break;
                case eCommRequestType.StopFlashFileDataTransfer:
                    CloseFlashStream();
                    break;
                case eCommRequestType.PBMonInitializeEventLog:
                    {
                        // The GUID is passed as its 16 bytes, with the length in the byte
                        // argument.
                        byte[] byId = m_eventLog.m_eventLogHeader.m_guidEventMappingsId.ToByteArray();
                        IntPtr pId = Marshal.AllocHGlobal(byId.Length);
                        Marshal.Copy(byId, 0, pId, byId.Length);
                        dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_InitializeEventlog(m_hDevice, pId, (byte)byId.Length)
                                                                  : isPBmonAPI.isPBMON_InitializeEventlog(m_hDevice, pId, (byte)byId.Length);
                        Marshal.FreeHGlobal(pId);
                    }
                    break;
                case eCommRequestType.PBMonStopEventLog:
                    dwResult = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_StopEventlog(m_hDevice) : isPBmonAPI.isPBMON_StopEventlog(m_hDevice);
                    break;
            }
            if (m_bLogging && dwResult != 0) System.Diagnostics.Trace.WriteLine(string.Format("isFieldDiag:  {0} returns {1}", request.type, dwResult));
        }

        /// <summary>
        /// Connects the module chosen in the options (an empty hardware string means the first
        /// module) and tells every window whether it is online.
        /// </summary>
        void Connect()
        {
            // When already connected, the online state is reported again without reconnecting.
            if (m_hDevice != IntPtr.Zero)
            {
                Post(delegate { SetOnline(true); });
                return;
            }
            uint dwError = 0;
            string sHardware = HardwareString();
            // The interface is fixed here for the lifetime of the handle; later changes to
            // m_eApiType take effect through ApiTypeChanged.
            m_eApiConnected = m_eApiType;
            m_hDevice = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_Connect2Hardware(sHardware, ref dwError)
                                                       : isPBmonAPI.isPBMON_Connect2Hardware(sHardware, ref dwError);
            if (m_hDevice != IntPtr.Zero && m_eApiConnected == eApiType.PB)
            {
                // Only PB connections get the baud rate; SetBaud returns 0 for eAuto without
                // calling the library.
                SetBaud();
            }
            bool bOnline = m_hDevice != IntPtr.Zero;
            if (!bOnline)
            {
                // A failed connect posts CommError with the error code, followed by the offline
                // state.
                PostMessage(eGeneralMessageType.CommError, eCommRequestType.PBMonConnect, dwError);
            }
            Post(delegate { SetOnline(bOnline); });
        }

        string HardwareString()
        {
            if (m_NetCube.dwIP == 0)
            {
                return "";
            }
            // The lowest byte of dwIP is written first and the highest last, then the module
            // position and the channel, each after a colon.
            int ip = (int)m_NetCube.dwIP;
            return string.Format("{0}.{1}.{2}.{3}:{4}:{5}", LoByte(LoWord(ip)), HiByte(LoWord(ip)), LoByte(HiWord(ip)), HiByte(HiWord(ip)),
                m_byNcModulePos, m_byNcModuleChannel);
        }

        /// <summary>
        /// A fixed rate goes to the module as its index among the fixed rates (0 = 9.6 kBit/s);
        /// with eAuto the module detects the rate itself.
        /// </summary>
        uint SetBaud()
        {
            if (m_NcBaudRate == NCBaud.eAuto || m_eApiConnected != eApiType.PB)
            {
                return 0;
            }
            // Enum.GetValues sorts by value, and minus one skips eAuto; for example, e93750 at
            // position 4 goes out as 3, and e12000000 at position 10 goes out as 9.
            byte byBaud = (byte)(Array.IndexOf(Enum.GetValues(typeof(NCBaud)), m_NcBaudRate) - 1);
            return isPBmonAPI.isPBMON_SetBaud(m_hDevice, byBaud);
        }

        void Disconnect()
        {
            // Streams are closed before the device handle they belong to.
            CloseStream(ref m_hTelegramStream);
            CloseStream(ref m_hAnalogStream);
            CloseFlashStream();
            if (m_hDevice != IntPtr.Zero)
            {
                if (m_eApiConnected == eApiType.FF) isFFmonAPI.isFFMON_Disconnect(m_hDevice);
                else isPBmonAPI.isPBMON_Disconnect(m_hDevice);
                // Zeroed so that Connect and the stream starts see no connection.
                m_hDevice = IntPtr.Zero;
            }
        }

        void CloseStream(ref IntPtr hStream)
        {
            if (hStream != IntPtr.Zero)
            {
                // Closed through the library of the connected interface; the caller's field is
                // zeroed through ref.
                if (m_eApiConnected == eApiType.FF) isFFmonAPI.isFFMON_CloseStream(hStream);
                else isPBmonAPI.isPBMON_CloseStream(hStream);
                hStream = IntPtr.Zero;
            }
        }

        void CloseFlashStream()
        {
            // bOpen records whether anything was open, so FlashFileDataStopped is posted only when
            // a transfer actually ends; a stop request with nothing open posts nothing.
            bool bOpen = m_hFlashStream != IntPtr.Zero || m_streamDownload != null;
            CloseStream(ref m_hFlashStream);
            if (m_streamDownload != null)
            {
                m_streamDownload.Close();
                m_streamDownload = null;
                // The dialog is copied into a local for the delegate, because m_dlgDownload is
                // cleared below before the delegate runs.
                FileSelection dlg = m_dlgDownload;
                Post(delegate { if (!dlg.IsDisposed) dlg.ShowProgressValue(0, false); });
            }
            m_dlgDownload = null;
            if (bOpen)
            {
                PostMessage(eGeneralMessageType.FlashFileDataStopped, m_sFlashFile);
            }
        }

        /// <summary>
        /// Next block of a stream, or null; dwResult tells NO_DATA (nothing yet) from DATA_END.
        /// </summary>
        byte[] ReadBlock(IntPtr hStream, ref uint dwResult)
        {
            // A block starts with a 32-bit length followed by that many data bytes; only the data
            // bytes are copied.
            IntPtr pBlock = m_eApiConnected == eApiType.FF ? isFFmonAPI.isFFMON_GetDataPtr(hStream, ref dwResult)
                                                           : isPBmonAPI.isPBMON_GetDataPtr(hStream, ref dwResult);
            // No pointer means no block; dwResult then tells whether more data can come.
            if (pBlock == IntPtr.Zero)
            {
                return null;
            }
            byte[] byBlock = new byte[Marshal.ReadInt32(pBlock)];
            Marshal.Copy(new IntPtr(pBlock.ToInt64() + 4), byBlock, 0, byBlock.Length);
            return byBlock;
        }

        /// <summary>
        /// Result code for a stream with nothing to deliver yet; the polling loops keep a stream
        /// open on this code and on 0.
        /// </summary>
        const uint NO_DATA = 10;

        void ReadStreams()
        {
            uint dwResult = 0;
            // Each stream is drained until no block is left; every block goes to the UI thread in
            // its own delegate, which captures that block.
            while (m_hTelegramStream != IntPtr.Zero)
            {
                byte[] byBlock = ReadBlock(m_hTelegramStream, ref dwResult);
                if (byBlock == null) break;
                Post(delegate
                {
                    // Live telegrams go only to the status window's telegram window, looked up
                    // when the delegate runs; with none open, the block is dropped.
                    Telegram dlg = (m_dlgStatus != null && !m_dlgStatus.IsDisposed) ? m_dlgStatus.m_telegram : null;
                    if (dlg != null && !dlg.IsDisposed) AddTelegramBlock(dlg, byBlock);
                });
            }
            // Any result other than NO_DATA or 0, such as DATA_END, closes the stream.
            if (m_hTelegramStream != IntPtr.Zero && dwResult != NO_DATA && dwResult != 0)
            {
                CloseStream(ref m_hTelegramStream);
            }

            while (m_hAnalogStream != IntPtr.Zero)
            {
                byte[] byBlock = ReadBlock(m_hAnalogStream, ref dwResult);
                if (byBlock == null) break;
                m_dwOsciDataCount++;
                Post(delegate { if (m_dlgStatus != null && m_dlgStatus.m_oscilloscope != null && !m_dlgStatus.m_oscilloscope.IsDisposed) m_dlgStatus.m_oscilloscope.AddOsciData(byBlock); });
            }
            if (m_hAnalogStream != IntPtr.Zero && dwResult != NO_DATA && dwResult != 0)
            {
                CloseStream(ref m_hAnalogStream);
                // null tells the oscilloscope that the analog data has ended.
                Post(delegate { if (m_dlgStatus != null && m_dlgStatus.m_oscilloscope != null && !m_dlgStatus.m_oscilloscope.IsDisposed) m_dlgStatus.m_oscilloscope.AddOsciData(null); });
            }

            while (m_hFlashStream != IntPtr.Zero)
            {
                byte[] byBlock = ReadBlock(m_hFlashStream, ref dwResult);
                if (byBlock == null) break;
                if (m_streamDownload != null)
                {
                    m_streamDownload.Write(byBlock, 0, byBlock.Length);
                    m_dwDownloaded += (uint)byBlock.Length;
                    // Computed in 64 bits and capped at 100, e.g. 300 of 1200 bytes gives 25; a
                    // size of 0 shows 0.
                    int iProgress = m_dwDownloadSize > 0 ? (int)Math.Min(100, 100L * m_dwDownloaded / m_dwDownloadSize) : 0;
                    FileSelection dlgDownload = m_dlgDownload;
                    Post(delegate { if (!dlgDownload.IsDisposed) dlgDownload.ShowProgressValue(iProgress, true); });
                }
                else
                {
                    // Shown transfers go to every memory card window with this file name, looked
                    // up when the delegate runs.
                    string sFile = m_sFlashFile;
                    Post(delegate
                    {
                        foreach (Telegram dlg in m_lstRecordTelegramDialogs)
                        {
                            if (dlg.m_bFlashFileMode && dlg.m_sRecordFile == sFile && !dlg.IsDisposed) AddTelegramBlock(dlg, byBlock);
                        }
                    });
                }
            }
            if (m_hFlashStream != IntPtr.Zero && dwResult != NO_DATA && dwResult != 0)
            {
                // The end of a flash stream also closes the download file and posts
                // FlashFileDataStopped.
                CloseFlashStream();
            }
        }

        /// <summary>
        /// Hands the records of a protocol block to the telegram window; the records are laid out
        /// as in a telegram file: 0x00, length, kind and data for a meta record, else length, time
        /// difference (UInt16) and the telegram.
        /// </summary>
        void AddTelegramBlock(Telegram dlg, byte[] byBlock)
        {
            int i = 0;
            // Stops when fewer than three bytes remain, the smallest header of either record kind.
            while (i + 2 < byBlock.Length)
            {
                int lLength = byBlock[i + 1];
                if (byBlock[i] == 0)
                {
                    // Meta data is cut to the bytes present, so a truncated last record does not
                    // read past the block.
                    byte[] byData = new byte[Math.Min(lLength, byBlock.Length - i - 3)];
                    Array.Copy(byBlock, i + 3, byData, 0, byData.Length);
                    switch (byBlock[i + 2])
                    {
                        case 1:
                            if (byData.Length == 6)
                            {
                                ulong ulBitTime = 0;
                                // Kind 1: the six bytes are read least significant first and
                                // shifted up two bytes, so bytes 01 00 00 00 00 00 give 0x10000.
                                for (int b = 0; b < 6; b++) ulBitTime += (ulong)byData[b] << ((b + 2) * 8);
                                dlg.AddTimeStamp(ulBitTime, false, -1);
                            }
                            break;
                        case 2:
                            // Kind 2 needs exactly four bytes, read by BitConverter in machine
                            // byte order.
                            if (byData.Length == 4) dlg.AddTelegramFlag(BitConverter.ToUInt32(byData, 0), -1);
                            break;
                        case 3:
                            dlg.AddTelegramExtension(byData, -1);
                            break;
                        case 4:
                        case 6:
                            if (byData.Length >= 7)
                            {
                                // The time base: bytes 5..6 the divider of 12 MHz (module escape:
                                // 31250 baud), bytes 0..4 seconds since 1970, counted in bit times
                                // from the year 1.
                                ushort wDivider = BitConverter.ToUInt16(byData, 5);
                                // For example, divider 95 gives 12000000 / 96 = 125000 bit/s,
                                // while kind 6 or divider 1023 give 31250. The rate is stored both
                                // in the window and in m_iBaudRate.
                                m_iBaudRate = dlg.m_iBaudRate = (byBlock[i + 2] == 6 || wDivider == 1023) ? 31250 : 12000000 / (wDivider + 1);
                                ulong ulSeconds = 0;
                                for (int b = 0; b < 5; b++) ulSeconds += (ulong)byData[b] << (b * 8);
                                // Ticks are 100 ns, so dividing by 10000 gives milliseconds since
                                // the year 1; times the rate over 1000 gives bit times, e.g. one
                                // second at 31250 bit/s is 31250 bit times.
                                double dMs = new DateTime(1970, 1, 1).AddSeconds(ulSeconds).Ticks / 10000.0;
                                dlg.AddTimeStamp((ulong)(m_iBaudRate * dMs / 1000), true, -1);
                            }
                            break;
                        case 5:
                            // Kind 5 adds an empty telegram entry.
                            dlg.AddTelegram(null, 0, 0, -1);
                            break;
                        case 21:
                            if (byData.Length == 6) dlg.AddTelegramMarker(byData, -1);
                            break;
                    }
                    // Meta records advance by their stated length even when the data was cut
                    // short; the loop condition then ends the parsing.
                    i += 3 + lLength;
                }
                else
                {
                    // A non-zero first byte is the telegram length; a telegram that does not fit
                    // in the block ends the loop, and the rest is dropped.
                    lLength = byBlock[i];
                    if (i + 3 + lLength > byBlock.Length) break;
                    byte[] byTelegram = new byte[lLength];
                    Array.Copy(byBlock, i + 3, byTelegram, 0, lLength);
                    // The UInt16 after the length is passed as the time difference; for example,
                    // bytes 05 10 00 start a five-byte telegram with difference 0x0010 on a
                    // little-endian machine.
                    dlg.AddTelegram(byTelegram, 0, BitConverter.ToUInt16(byBlock, i + 1), -1);
                    i += 3 + lLength;
                }
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Reads the settings of the last session; a missing or unreadable value keeps its
        /// default.
        /// </summary>
        void LoadSettings()
        {
            // Opened read-only; with no key, every default stays.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(m_sRegistryKey);
            if (key == null)
            {
                return;
            }
            // Any failure ends the reading: values read before it keep their new contents, later
            // ones keep their defaults.
            try
            {
                // An empty Language keeps the system UI culture; a stored one applies to
                // formatting, UI texts and Translate.
                string sLanguage = (string)key.GetValue("Language", "");
                if (sLanguage.Length > 0)
                {
                    m_currentCulture = new CultureInfo(sLanguage);
                    Application.CurrentCulture = m_currentCulture;
                    Thread.CurrentThread.CurrentUICulture = m_currentCulture;
                }
                m_NetCube = new NetCubeId(Convert.ToUInt32(key.GetValue("NetCubeIP", 0)), (string)key.GetValue("NetCubeName", ""));
                m_NcModuleId = (NCModule)Convert.ToUInt32(key.GetValue("ModuleId", (int)m_NcModuleId));
                m_byNcModulePos = Convert.ToByte(key.GetValue("ModulePos", (int)m_byNcModulePos));
                m_byNcModuleChannel = Convert.ToByte(key.GetValue("ModuleChannel", (int)m_byNcModuleChannel));
                m_NcBaudRate = (NCBaud)Convert.ToUInt32(key.GetValue("Baudrate", (int)m_NcBaudRate));
                // Enum names are stored as text; an unknown name throws and ends the reading
                // through the catch.
                m_eFieldbusType = (eFieldbusType)Enum.Parse(typeof(eFieldbusType), (string)key.GetValue("FieldbusType", m_eFieldbusType.ToString()));
                // Empty entries are skipped, so an empty string adds no modules.
                foreach (string sModule in ((string)key.GetValue("Modules", "")).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    m_lstNcModules.Add((NCModule)Enum.Parse(typeof(NCModule), sModule));
                }
                m_sOsciConfigDP = (string)key.GetValue("OsciConfigDP", "");
                m_sOsciConfigPA = (string)key.GetValue("OsciConfigPA", "");

                byte[] byGsd = key.GetValue("GsdDatabase") as byte[];
                if (byGsd != null)
                {
                    BinaryReader reader = new BinaryReader(new MemoryStream(byGsd));
                    // Layout is an Int32 count followed by that many entries; a later entry with
                    // the same ident number replaces an earlier one.
                    int lCount = reader.ReadInt32();
                    for (int i = 0; i < lCount; i++)
                    {
                        jalreLin.GsdDataEntry entry = new jalreLin.GsdDataEntry();
                        entry.FromStream(reader);
                        m_dicGsdDatabase[entry.m_wIdentNo] = entry;
                    }
                }

                byte[] byEvents = key.GetValue("EventMappings") as byte[];
                if (byEvents != null)
                {
                    BinaryReader reader = new BinaryReader(new MemoryStream(byEvents));
                    // Read in the order SaveSettings writes: the event log header, then for each
                    // layer a count with the fault functions and a count with the warning
                    // functions.
                    m_eventLog.m_eventLogHeader.FromStream(reader);
                    for (int i = 0; i < EventDefinitions.MaxLayerCount; i++)
                    {
                        foreach (Dictionary<byte, EventDefinitions.StatusFunction> functions in new Dictionary<byte, EventDefinitions.StatusFunction>[] { m_lstStatusFaultFunction[i], m_lstStatusWarningFunction[i] })
                        {
                            int lCount = reader.ReadInt32();
                            for (int j = 0; j < lCount; j++)
                            {
                                EventDefinitions.StatusFunction function = new EventDefinitions.StatusFunction();
                                function.FromStream(reader);
                                // Keyed by address, so a duplicate address keeps the last function
                                // read.
                                functions[function.m_byAddress] = function;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (m_bLogging) System.Diagnostics.Trace.WriteLine("isFieldDiag:  LoadSettings: " + exc.Message);
            }
            // Derived values are set after the try, so they match whatever was loaded, even after
            // a failure.
            m_eApiType = (m_eFieldbusType == eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == eFieldbusType.FoundationFieldbus_2) ? eApiType.FF : eApiType.PB;
            m_iBaudRate = (m_NcBaudRate == NCBaud.eAuto) ? 31250 : (int)m_NcBaudRate;
        }

        void SaveSettings()
        {
            try
            {
                // CreateSubKey opens the key or creates it; a failure here or in any write lands
                // in the catch and is only traced.
                RegistryKey key = Registry.LocalMachine.CreateSubKey(m_sRegistryKey);
                // Status reads its update rate from this key and takes a missing value as 0.
                if (key.GetValue("StatusUpdateRate") == null)
                {
                    // Written only when absent, so an existing rate is kept.
                    key.SetValue("StatusUpdateRate", 5000);
                }
                key.SetValue("Language", m_currentCulture.Name);
                key.SetValue("NetCubeIP", (int)m_NetCube.dwIP);
                key.SetValue("NetCubeName", m_NetCube.name ?? "");
                key.SetValue("ModuleId", (int)m_NcModuleId);
                key.SetValue("ModulePos", (int)m_byNcModulePos);
                key.SetValue("ModuleChannel", (int)m_byNcModuleChannel);
                key.SetValue("Baudrate", (int)m_NcBaudRate);
                key.SetValue("FieldbusType", m_eFieldbusType.ToString());
                // Module names joined with commas, read back by LoadSettings with Split and
                // Enum.Parse.
                key.SetValue("Modules", string.Join(",", m_lstNcModules.ConvertAll(delegate(NCModule module) { return module.ToString(); }).ToArray()));
                key.SetValue("OsciConfigDP", m_sOsciConfigDP ?? "");
                key.SetValue("OsciConfigPA", m_sOsciConfigPA ?? "");

                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);
                // Count first, then the entries, matching the reader in LoadSettings.
                writer.Write(m_dicGsdDatabase.Count);
                foreach (jalreLin.GsdDataEntry entry in m_dicGsdDatabase.Values)
                {
                    entry.ToStream(writer);
                }
                key.SetValue("GsdDatabase", stream.ToArray(), RegistryValueKind.Binary);

                stream = new MemoryStream();
                writer = new BinaryWriter(stream);
                m_eventLog.m_eventLogHeader.ToStream(writer);
                // Same order as LoadSettings reads: for each layer the fault functions, then the
                // warning functions, each preceded by its count.
                for (int i = 0; i < EventDefinitions.MaxLayerCount; i++)
                {
                    foreach (Dictionary<byte, EventDefinitions.StatusFunction> functions in new Dictionary<byte, EventDefinitions.StatusFunction>[] { m_lstStatusFaultFunction[i], m_lstStatusWarningFunction[i] })
                    {
                        writer.Write(functions.Count);
                        foreach (EventDefinitions.StatusFunction function in functions.Values)
                        {
                            function.ToStream(writer);
                        }
                    }
                }
                key.SetValue("EventMappings", stream.ToArray(), RegistryValueKind.Binary);
                // Close is reached only when every write succeeded.
                key.Close();
            }
            catch (Exception exc)
            {
                if (m_bLogging) System.Diagnostics.Trace.WriteLine("isFieldDiag:  SaveSettings: " + exc.Message);
            }
        }

        #endregion
    }
}
