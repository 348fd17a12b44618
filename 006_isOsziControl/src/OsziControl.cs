/*
 * Keeps the whole record in the overview graph's point buffer, copies a zoomed window of it into
 * the trace graph, and decodes that window with DecodeTelegram for the decode graph. Knob and
 * trigger changes set mSettingsChanged, and Run sends pending trigger settings through
 * OsziFilterSettingsChanged before it clears the buffer and raises OsziGetGraphData. Samples added
 * through AddPoints appear only when DrawGraph next runs. The save button and LoadFromFile write
 * and read the same binary layout. A click on a decoded telegram passes its bytes to
 * OsziDecodeData and shows the returned object in the info label.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Controls;
using jalreLin;
using velvaRix;

namespace isOsziControl
{
    /// <summary>
    /// The oscilloscope: an overview of the whole record with a draggable zoom frame, the trace of
    /// the framed part and its decoded telegrams. Knobs set sample rate, memory depth, zoom,
    /// trigger level and trigger position; the buttons start and stop a record and choose the
    /// trigger. Samples are one byte each, sampled at 96 MHz / 2^SampleRateDivider.
    /// </summary>
    public class OsziControl : UserControl
    {
        /// <summary>
        /// Supplies every button and label text by key. UpdateTexts looks them up again on each
        /// call, so CultureChanged picks up a new UI culture.
        /// </summary>
        System.Resources.ResourceManager mRM = new System.Resources.ResourceManager("isOsziControl.TranslationResources", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Its PointArray is the record buffer and PointArrayCount is the number of samples in it;
        /// AddPoints, Run and LoadFromFile all work on this buffer.
        /// </summary>
        GraphControl2 mOverview;
        /// <summary>
        /// Receives a copy of the framed samples in DrawGraph, starting at index 0.
        /// </summary>
        GraphControl2 mTrace;
        /// <summary>
        /// Points holds the DecodeTelegram array of the trace window, with indexes in trace pixels.
        /// </summary>
        GraphControl2 mDecode;
        Panel mPanel;
        KnobOszi1 mKnobSampleRate;
        KnobList mKnobMemoryDepth;
        KnobList mKnobZoom;
        KnobDriver mKnobTriggerLevel;
        KnobDriver mKnobTriggerPosition;
        Label mLabelSampleRate, mLabelMemoryDepth, mLabelZoom, mLabelTriggerLevel, mLabelTriggerPosition, mLabelInfo;
        Button mBtnRun, mBtnStop, mBtnSave, mBtnEdge, mBtnTelegram, mBtnFilterDialog, mBtnError, mBtnErrorDialog, mBtnNoTrigger;

        eFieldbusType mFieldbusType = eFieldbusType.Profibus_DP;
        eBaudRate mBaudrate = eBaudRate.Baud_93_75k;
        eEdge mEdge = eEdge.Disable;
        eFilterSource mFilterSource = eFilterSource.NoFilter;
        bool mSettingsChanged = true;
        /// <summary>
        /// 128 is the middle of the one-byte sample range; ChangeTrigger keeps it within 0 to 255.
        /// </summary>
        byte mTriggerPegel = 128;
        /// <summary>
        /// Percent of the record before the trigger, kept within 0 to 100 and turned into a sample
        /// index by TriggerPosition.
        /// </summary>
        int mTriggerPercent = 10;
        /// <summary>
        /// The divider the shown record was sampled with.
        /// </summary>
        byte mRecordDivider = 7;
        /// <summary>
        /// First record sample shown in the trace; the overview drag sets it and DrawGraph clamps
        /// it.
        /// </summary>
        int mWindowStart = 0;

        public event EventHandler OsziStopRecord;
        public event EventHandler OsziShowErrorTriggerDialog;
        public event EventHandler OsziShowFilterDialog;
        public event EventHandler OsziGetGraphData;
        public event EventHandler<SettingsChangedEventArgs> OsziFilterSettingsChanged;
        public event DecodeEvent OsziDecodeData;
        public event FieldbusTypeChangedDelegate OsziFieldbusTypeChanged;

        public OsziControl()
        {
            // Must come first, because UpdateTexts writes to the labels and knobs created here.
            InitializeComponent();
            CultureChanged();
        }

        #region Properties
        /// <summary>
        /// A rate the current sample rate gives fewer than 4 samples per bit turns the sample
        /// rate knob to about 8 samples per bit.
        /// </summary>
        public eBaudRate Baudrate
        {
            get { return mBaudrate; }
            set
            {
                mBaudrate = value;
                // Example: divider 7 gives 750000 samples/s, and at 500000 bit/s that is 1.5
                // samples per bit. The new index is floor(log2(96e6 / 4000000)) = floor(log2(24))
                // = 4, which is 6 MHz and 12 samples per bit. At 12 Mbit/s the index is 0, which
                // gives 8 samples per bit.
                if (96e6 / (1 << SampleRateDivider) / (int)value < 4)
                    mKnobSampleRate.SelectedIndex = Math.Max(0, Math.Min(11, (int)Math.Floor(Math.Log(96e6 / (8.0 * (int)value), 2))));
            }
        }

        /// <summary>
        /// The edge trigger state; the edge button raises OsziFilterSettingsChanged before it steps
        /// on, so handlers see the state being left.
        /// </summary>
        public eEdge Edge
        {
            get { return mEdge; }
            set { mEdge = value; UpdateTexts(); }
        }

        /// <summary>
        /// True while knob settings have not yet been sent; Run sends them first.
        /// </summary>
        public bool SettingsChanged
        {
            get { return mSettingsChanged; }
            set { mSettingsChanged = value; }
        }

        public byte SampleRateDivider
        {
            // The knob index equals the divider, because InitializeComponent builds entry d with
            // divider d.
            get { return mKnobSampleRate.ValueList[mKnobSampleRate.SelectedIndex].Divider; }
        }

        /// <summary>
        /// Record length in blocks of 65536 samples: 1, 2, 4, 8 or 16.
        /// </summary>
        public byte MemoryDepth
        {
            // Indexes 0 to 4 give 1, 2, 4, 8 and 16, matching the knob labels 64k to 1M.
            get { return (byte)(1 << mKnobMemoryDepth.SelectedIndex); }
        }

        /// <summary>
        /// Samples in one record.
        /// </summary>
        public UInt32 TimeSpan
        {
            get { return (UInt32)MemoryDepth * 65536; }
        }

        /// <summary>
        /// The record is always read from its first sample.
        /// </summary>
        public UInt32 SampleIndex
        {
            get { return 0; }
        }

        private int Zoom
        {
            // The list holds boxed ints 1 to 1024, so the cast unboxes them.
            get { return (int)mKnobZoom.ValueList[mKnobZoom.SelectedIndex]; }
        }

        public byte TriggerPegel
        {
            get { return mTriggerPegel; }
        }

        /// <summary>
        /// Sample index of the trigger within the record.
        /// </summary>
        public UInt32 TriggerPosition
        {
            // Computed in 64 bits and truncated, e.g. 65536 × 10 / 100 = 6553.
            get { return (UInt32)((UInt64)TimeSpan * (UInt64)mTriggerPercent / 100); }
        }
        #endregion

        #region Public methods
        public void SetFieldBus(eFieldbusType FieldbusType)
        {
            mFieldbusType = FieldbusType;
            // Does not redraw; the new bus is used by the next DrawGraph.
            mDecode.SetFieldBus(FieldbusType);
        }

        /// <summary>
        /// The attribute names must match SaveConfigTo. A missing or malformed attribute makes
        /// Parse throw, and the settings read before it stay applied.
        /// </summary>
        public void LoadConfigFrom(XmlDocument doc)
        {
            XmlElement e = doc.DocumentElement;
            mKnobSampleRate.SelectedIndex = int.Parse(e.GetAttribute("SampleRate"));
            mKnobMemoryDepth.SelectedIndex = int.Parse(e.GetAttribute("MemoryDepth"));
            mKnobZoom.SelectedIndex = int.Parse(e.GetAttribute("Zoom"));
            mTriggerPegel = byte.Parse(e.GetAttribute("TriggerPegel"));
            mTriggerPercent = int.Parse(e.GetAttribute("TriggerPosition"));
            mEdge = (eEdge)Enum.Parse(typeof(eEdge), e.GetAttribute("Edge"));
            mFilterSource = (eFilterSource)Enum.Parse(typeof(eFilterSource), e.GetAttribute("FilterSource"));
            SetFieldBus((eFieldbusType)Enum.Parse(typeof(eFieldbusType), e.GetAttribute("Fieldbus")));
            // Set on the field, not through Baudrate, so the sample rate knob is not adjusted.
            mBaudrate = (eBaudRate)Enum.Parse(typeof(eBaudRate), e.GetAttribute("Baudrate"));
            // Makes the next Run send the loaded trigger settings.
            mSettingsChanged = true;
            UpdateTexts();
        }

        public string SaveConfigTo()
        {
            // Knobs are stored as indexes, the trigger position as a percent, and enums by name.
            return string.Format("<OsziControl SampleRate=\"{0}\" MemoryDepth=\"{1}\" Zoom=\"{2}\" TriggerPegel=\"{3}\" TriggerPosition=\"{4}\" Edge=\"{5}\" FilterSource=\"{6}\" Fieldbus=\"{7}\" Baudrate=\"{8}\" />",
                mKnobSampleRate.SelectedIndex, mKnobMemoryDepth.SelectedIndex, mKnobZoom.SelectedIndex, mTriggerPegel, mTriggerPercent, mEdge, mFilterSource, mFieldbusType, mBaudrate);
        }

        /// <summary>
        /// Reads a .SCOPE file as the save button writes it: the settings XML (BinaryWriter
        /// string), the divider of the record (byte), the sample count (Int32) and the samples.
        /// Live capture is switched off for a file.
        /// </summary>
        public bool LoadFromFile(string fileName)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(fileName)))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // ReadString reads the length-prefixed string that BinaryWriter.Write(string)
                // produced, so the read order must stay the same as the write order in
                // mBtnSave_Click.
                doc.LoadXml(r.ReadString());
                LoadConfigFrom(doc);
                mRecordDivider = r.ReadByte();
                // Overrides the SampleRate attribute just loaded, so the knob shows the rate the
                // file was sampled at.
                mKnobSampleRate.SelectedIndex = mRecordDivider;
                // Resets the buffer so AddPoints fills it from the front.
                mOverview.PointArrayCount = 0;
                AddPoints(r.ReadBytes(r.ReadInt32()));
            }
            // Save is left enabled, so the loaded record can be written again.
            foreach (Button b in new Button[] { mBtnRun, mBtnStop, mBtnEdge, mBtnTelegram, mBtnFilterDialog, mBtnError, mBtnErrorDialog, mBtnNoTrigger })
                b.Enabled = false;
            // Lets the host switch to the bus read from the file.
            if (OsziFieldbusTypeChanged != null)
                OsziFieldbusTypeChanged(this, mFieldbusType);
            DrawGraph();
            return true;
        }

        /// <summary>
        /// Appends samples to the record; what does not fit into the sample buffer is dropped.
        /// </summary>
        public void AddPoints(byte[] points)
        {
            // Copies only into free space. Example: with 1000 free slots and 1500 points, 1000 are
            // copied and 500 are dropped.
            int n = Math.Min(points.Length, mOverview.PointArray.Length - mOverview.PointArrayCount);
            Array.Copy(points, 0, mOverview.PointArray, mOverview.PointArrayCount, n);
            mOverview.PointArrayCount += n;
        }

        /// <summary>
        /// Shows the record: the zoom frame in the overview, the framed samples in the trace (a
        /// whole number of samples per pixel) and their decoded telegrams below.
        /// </summary>
        public void DrawGraph()
        {
            int count = mOverview.PointArrayCount;
            int width = Math.Max(1, mTrace.Width);
            // Samples per pixel, rounded down and at least 1. Example: 65536 samples, zoom 4 and a
            // 512-pixel trace give 65536 / 4 / 512 = 32.
            int scale = Math.Max(1, count / Zoom / width);
            // With the example above, 512 × 32 = 16384 samples are shown. An empty record gives
            // length 0.
            int length = Math.Min(count, width * scale);
            // Keeps the frame inside the record; in the example the start stays between 0 and
            // 49152.
            mWindowStart = Math.Max(0, Math.Min(mWindowStart, count - length));
            Array.Copy(mOverview.PointArray, mWindowStart, mTrace.PointArray, 0, length);
            mTrace.PointArrayCount = length;
            mOverview.ZoomRectangle = new Rectangle(mWindowStart, 255, length, 0);
            // Samples per bit come from the record's own divider, e.g. 750000 / 93750 = 8. A scale
            // of 1/32 turns trace sample offsets into pixels.
            mDecode.Points = DecodeTelegram.Decode(mTrace.PointArray, 0, length, mFieldbusType, 96e6 / (1 << mRecordDivider) / (int)mBaudrate, 1.0 / scale);
            mOverview.Invalidate();
            mTrace.Invalidate();
            mDecode.Invalidate();
        }

        public void CultureChanged()
        {
            UpdateTexts();
        }
        #endregion

        private void UpdateTexts()
        {
            mBtnRun.Text = mRM.GetString("Run");
            mBtnStop.Text = mRM.GetString("Stop");
            mBtnSave.Text = mRM.GetString("Save");
            // The key follows the enum name, e.g. Edge_RisingEdge.
            mBtnEdge.Text = mRM.GetString("Edge_" + mEdge);
            mBtnTelegram.Text = mRM.GetString("Telegram_Trigger");
            mBtnFilterDialog.Text = mRM.GetString("Filter_Dialog");
            mBtnError.Text = mRM.GetString("Error_Trigger");
            mBtnErrorDialog.Text = mRM.GetString("Error_Dialog");
            mBtnNoTrigger.Text = mRM.GetString("No_Trigger");
            mLabelSampleRate.Text = mRM.GetString("Sample_Rate") + " " + mKnobSampleRate.ValueList[mKnobSampleRate.SelectedIndex].Value + "Hz";
            mLabelMemoryDepth.Text = mRM.GetString("Memory_Depth") + " " + TimeSpan;
            mLabelZoom.Text = mRM.GetString("Zoom") + " x" + Zoom;
            mLabelTriggerLevel.Text = mRM.GetString("Trigger_Level") + " " + mTriggerPegel;
            mLabelTriggerPosition.Text = mRM.GetString("Trigger_Position") + " " + mTriggerPercent + " %";
            mDecode.Invalidate();
        }

        /// <summary>
        /// Sends the trigger choice with the current settings; after NoFilter the settings are
        /// still to be sent.
        /// </summary>
        private void SendSettings(eFilterSource source)
        {
            if (OsziFilterSettingsChanged != null)
                OsziFilterSettingsChanged(this, new SettingsChangedEventArgs(source, true, mSettingsChanged, mSettingsChanged));
            mSettingsChanged = source == eFilterSource.NoFilter;
        }

        #region Event handlers
        private void mBtnRun_Click(object sender, EventArgs e)
        {
            // Nothing is sent while no trigger is chosen.
            if (mSettingsChanged && mFilterSource != eFilterSource.NoFilter)
            {
                // The edge trigger is sent as the step from the state before the current one.
                eEdge edge = mEdge;
                if (mFilterSource == eFilterSource.Edge)
                    mEdge = (eEdge)(((int)edge + 2) % 3);
                SendSettings(mFilterSource);
                // Restores the real state after sending.
                mEdge = edge;
            }
            // Fixes the divider for this record, so later knob turns do not change how it is
            // decoded.
            mRecordDivider = SampleRateDivider;
            mOverview.PointArrayCount = 0;
            mWindowStart = 0;
            DrawGraph();
            if (OsziGetGraphData != null)
                OsziGetGraphData(this, new OsziGetGraphDataEventArgs(true));
        }

        private void mBtnStop_Click(object sender, EventArgs e)
        {
            // After the host stops, DrawGraph shows whatever samples have arrived by then.
            if (OsziStopRecord != null)
                OsziStopRecord(this, e);
            DrawGraph();
        }

        private void mBtnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = mRM.GetString("Scope_Files");
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // Writes, in order, the settings string, divider byte, Int32 count and samples, which
            // is the order LoadFromFile reads.
            using (BinaryWriter w = new BinaryWriter(File.Create(dlg.FileName)))
            {
                w.Write(SaveConfigTo());
                w.Write(mRecordDivider);
                w.Write(mOverview.PointArrayCount);
                w.Write(mOverview.PointArray, 0, mOverview.PointArrayCount);
            }
        }

        private void mBtnEdge_Click(object sender, EventArgs e)
        {
            mFilterSource = eFilterSource.Edge;
            // Marks the settings as pending for SendSettings; afterwards SendSettings clears the
            // flag because the source is Edge.
            mSettingsChanged = true;
            SendSettings(eFilterSource.Edge);
            // Cycles Disable, RisingEdge, FallingEdge; landing on Disable turns the trigger off.
            mEdge = (eEdge)(((int)mEdge + 1) % 3);
            if (mEdge == eEdge.Disable)
                mFilterSource = eFilterSource.NoFilter;
            UpdateTexts();
        }

        private void mBtnTrigger_Click(object sender, EventArgs e)
        {
            // The no-trigger button is the one case left, so it gives NoFilter.
            mFilterSource = sender == mBtnTelegram ? eFilterSource.Telegram : sender == mBtnError ? eFilterSource.ErrorTrigger : eFilterSource.NoFilter;
            mEdge = eEdge.Disable;
            mSettingsChanged = true;
            SendSettings(mFilterSource);
            UpdateTexts();
        }

        private void mBtnFilterDialog_Click(object sender, EventArgs e)
        {
            if (OsziShowFilterDialog != null)
                OsziShowFilterDialog(this, e);
        }

        private void mBtnErrorDialog_Click(object sender, EventArgs e)
        {
            if (OsziShowErrorTriggerDialog != null)
                OsziShowErrorTriggerDialog(this, e);
        }

        /// <summary>
        /// Shared by the sample rate and memory depth knobs.
        /// </summary>
        private void mKnob_SelectedIndexChanged(object sender, EventArgs e)
        {
            mSettingsChanged = true;
            UpdateTexts();
        }

        /// <summary>
        /// Zoom only changes the display, so it does not mark settings as pending.
        /// </summary>
        private void mKnobZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTexts();
            DrawGraph();
        }

        private void mKnobTrigger_ValueIncrement(object sender, ValueChangedEventArg e)
        {
            ChangeTrigger(sender, e.Difference);
        }

        private void mKnobTrigger_ValueDecrement(object sender, ValueChangedEventArg e)
        {
            ChangeTrigger(sender, -e.Difference);
        }

        /// <summary>
        /// One knob step moves the trigger level by 1 and the trigger position by 5 %.
        /// </summary>
        private void ChangeTrigger(object knob, int step)
        {
            // Results are clamped, e.g. 98 % plus one step gives min(100, 103) = 100.
            if (knob == mKnobTriggerLevel)
                mTriggerPegel = (byte)Math.Max(0, Math.Min(255, mTriggerPegel + step));
            else
                mTriggerPercent = Math.Max(0, Math.Min(100, mTriggerPercent + 5 * step));
            mSettingsChanged = true;
            UpdateTexts();
        }

        private void mOverview_PositionChanged(object sender, PositionChangedArgs e)
        {
            // DrawGraph clamps this value to the record.
            mWindowStart = (int)e.X;
            DrawGraph();
        }

        /// <summary>
        /// A click on a telegram hands its bytes to OsziDecodeData and shows them with the result.
        /// </summary>
        private void mDecode_MouseClick(object sender, MouseEventArgs e)
        {
            // Without a handler nothing can be decoded, so a click does nothing.
            if (mDecode.Points == null || OsziDecodeData == null)
                return;
            foreach (DecodeTelegram tel in mDecode.Points)
                if (tel.StartIndex <= e.X && e.X <= tel.EndIndex)
                {
                    byte[] data = tel.GetBytes();
                    object result = OsziDecodeData(this, new DecodeEventArgs(data));
                    TelegramData_S2 s2 = result as TelegramData_S2;
                    TelegramData_FF_DLL dll = result as TelegramData_FF_DLL;
                    // Hex bytes such as 10-02 become 10 02. An S2 result adds the addresses and
                    // service, an FF DLL result adds class and service, and any other result shows
                    // the bytes only.
                    mLabelInfo.Text = BitConverter.ToString(data).Replace("-", " ") + "    " +
                        (s2 != null ? string.Format("DA {0}  SA {1}  {2}", s2.m_iDADR, s2.m_iSADR, EnumDescrConverter.GetEnumDescr(s2.m_eService)) : dll != null ? EnumDescrConverter.GetEnumDescr(dll.m_eClass) + "  " + EnumDescrConverter.GetEnumDescr(dll.m_eService) : "");
                }
        }
        #endregion

        /// <summary>
        /// Entry d of the sample rate knob is 96 MHz / 2^d, e.g. d = 11 gives 46875 shown as 46.9k.
        /// The Fill trace is added first, so it is laid out after the docked overview, decode graph
        /// and panel and takes the space they leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            mOverview = new GraphControl2();
            mTrace = new GraphControl2();
            mDecode = new GraphControl2();
            mPanel = new Panel();
            mOverview.DrawZoomWindow = true;
            mOverview.Dock = DockStyle.Top;
            mOverview.Height = 80;
            mOverview.OnPositionChanged += new EventHandler<PositionChangedArgs>(this.mOverview_PositionChanged);
            mTrace.DrawZoomWindow = true;
            mTrace.Dock = DockStyle.Fill;
            mDecode.Dock = DockStyle.Bottom;
            mDecode.Height = 110;
            mDecode.MouseClick += new MouseEventHandler(this.mDecode_MouseClick);
            mPanel.Dock = DockStyle.Bottom;
            mPanel.Height = 140;

            mLabelInfo = AddLabel(4, 2, 700);
            mKnobSampleRate = new KnobOszi1();
            OsziKnopPoint[] rates = new OsziKnopPoint[12];
            for (byte d = 0; d < rates.Length; d++)
            {
                double rate = 96e6 / (1 << d);
                rates[d] = new OsziKnopPoint(rate >= 1e6 ? (rate / 1e6).ToString("0.##") + "M" : (rate / 1e3).ToString("0.#") + "k", Color.LightGray, (float)rate, d, 0, "Hz");
            }
            mKnobSampleRate.ValueList = rates;
            mKnobSampleRate.SelectedIndex = mRecordDivider;
            mKnobSampleRate.SelectedIndexChanged += new EventHandler(this.mKnob_SelectedIndexChanged);
            mKnobMemoryDepth = new KnobList();
            mKnobMemoryDepth.ValueList = new object[] { "64k", "128k", "256k", "512k", "1M" };
            mKnobMemoryDepth.SelectedIndexChanged += new EventHandler(this.mKnob_SelectedIndexChanged);
            mKnobZoom = new KnobList();
            mKnobZoom.ValueList = new object[] { 1, 4, 16, 64, 256, 1024 };
            mKnobZoom.SelectedIndexChanged += new EventHandler(this.mKnobZoom_SelectedIndexChanged);
            mKnobTriggerLevel = new KnobDriver();
            mKnobTriggerLevel.ValueIncrement += new ValueChangedEvent(this.mKnobTrigger_ValueIncrement);
            mKnobTriggerLevel.ValueDecrement += new ValueChangedEvent(this.mKnobTrigger_ValueDecrement);
            mKnobTriggerLevel.BackColor = SystemColors.ControlDark;
            mKnobTriggerPosition = new KnobDriver();
            mKnobTriggerPosition.BackColor = SystemColors.ControlDark;
            mKnobTriggerPosition.ValueIncrement += new ValueChangedEvent(this.mKnobTrigger_ValueIncrement);
            mKnobTriggerPosition.ValueDecrement += new ValueChangedEvent(this.mKnobTrigger_ValueDecrement);
            Control[] knobs = { mKnobSampleRate, mKnobMemoryDepth, mKnobZoom, mKnobTriggerLevel, mKnobTriggerPosition };
            Label[] labels = new Label[knobs.Length];
            for (int i = 0; i < knobs.Length; i++)
            {
                knobs[i].Bounds = new Rectangle(6 + i * 100, 20, 94, 94);
                knobs[i].Font = new Font(Font.FontFamily, 6.75f);
                mPanel.Controls.Add(knobs[i]);
                labels[i] = AddLabel(i * 100, 118, 100);
            }
            mLabelSampleRate = labels[0];
            mLabelMemoryDepth = labels[1];
            mLabelZoom = labels[2];
            mLabelTriggerLevel = labels[3];
            mLabelTriggerPosition = labels[4];

            mBtnRun = AddButton(0, 0, this.mBtnRun_Click);
            mBtnStop = AddButton(1, 0, this.mBtnStop_Click);
            mBtnSave = AddButton(2, 0, this.mBtnSave_Click);
            mBtnEdge = AddButton(0, 1, this.mBtnEdge_Click);
            mBtnTelegram = AddButton(1, 1, this.mBtnTrigger_Click);
            mBtnFilterDialog = AddButton(2, 1, this.mBtnFilterDialog_Click);
            mBtnNoTrigger = AddButton(0, 2, this.mBtnTrigger_Click);
            mBtnError = AddButton(1, 2, this.mBtnTrigger_Click);
            mBtnErrorDialog = AddButton(2, 2, this.mBtnErrorDialog_Click);

            this.Controls.Add(mTrace);
            this.Controls.Add(mDecode);
            this.Controls.Add(mOverview);
            this.Controls.Add(mPanel);
            this.Name = "OsziControl";
            this.Size = new Size(721, 548);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds to mPanel, so it needs the panel created earlier in InitializeComponent.
        /// </summary>
        private Label AddLabel(int x, int y, int width)
        {
            Label label = new Label();
            label.Bounds = new Rectangle(x, y, width, 16);
            label.TextAlign = ContentAlignment.MiddleCenter;
            mPanel.Controls.Add(label);
            return label;
        }

        private Button AddButton(int column, int row, EventHandler click)
        {
            Button button = new Button();
            // A three-by-three grid right of the five knobs, 72 pixels per column and 32 per row.
            button.Bounds = new Rectangle(504 + column * 72, 24 + row * 32, 70, 28);
            button.Click += click;
            mPanel.Controls.Add(button);
            return button;
        }
    }
}
