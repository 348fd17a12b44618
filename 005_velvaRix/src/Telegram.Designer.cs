using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using jalreLin;

namespace velvaRix
{
    public partial class Telegram : DialogTranslationBase
    {
        public MainDialog m_mainDialog = null;
        public TelegramHandler m_TelHandler = new TelegramHandler();
        /// <summary>
        /// Unknown until set by the caller or read from a record file; Shown then takes the main
        /// dialog's type.
        /// </summary>
        public MainDialog.eFieldbusType m_eFieldbusType = MainDialog.eFieldbusType.Unknown;
        public int m_iBaudRate = 0;
        /// <summary>
        /// Negative means the whole segment; otherwise only telegrams of this address are kept.
        /// </summary>
        public int m_lAddress = -1;
        public bool m_bRecordMode = false;
        public bool m_bFlashFileMode = false;
        public string m_sRecordFile = null;
        public int m_lMaxTelegrams = Int32.MaxValue;

        private System.Windows.Forms.Timer m_tRefresh = null;
        private System.Threading.Timer m_tCheckDataBlocks = null;
        private System.Threading.Timer m_tRefreshDataGridView = null;
        private ToolTip m_toolTip = new System.Windows.Forms.ToolTip();

        private FilterData m_filterTelegram = new FilterData(true);
        private FilterDataFF m_filterTelegramFF = new FilterDataFF(true);
        private FilterSelection m_dlgFilter = null;
        private FilterSelectionFF m_dlgFilterFF = null;
        private int m_lLastFilterPage = -1;
        private bool m_bFilterMode = false;
        private bool m_bFilterActivated = false;
        private bool m_bFilterChanged = false;
        private bool m_bAutomaticFilterOn = false;
        private bool m_bChangeFilterModeCheck = false;
        private Dictionary<eServiceS2, bool> m_dicOldFilterL2FunctionCode = null;
        private bool m_bOldFilterL2StartDelimiterSC = false;

        private int m_lLayer = 1;
        private int[] m_lColumnWidth = new int[0];
        private string[] m_sColumnHead = new string[0];
        private List<int>[] m_lColumnSel = new List<int>[4];
        private int m_lCellHeight = 0;
        private int m_lMaxDataWidth = 0;
        private int m_lTimeStamp = 0;
        private bool m_bHexData = true;
        private bool m_bAutoScroll = true;
        private bool m_bAutoSelection = false;
        private bool m_bScrollLayer = false;
        private bool m_bTranslateCombo = false;
        private bool m_bActivated = false;
        private bool m_bPause = false;
        private bool m_bRefresh = false;
        private bool m_bReDecodeRequest = false;
        private bool m_bDataTransferIsRunning = false;
        private bool m_bFirstListEntry = true;

        private int m_lTelCount = 0;
        private int m_lFilteredRow = 0;
        private int m_lBufferSize = 10000;
        private UInt64 m_ulLastBitTime = 0;
        private UInt64 m_ulLastTelBitTimeBeforeClear = 0;
        private DateTime m_dtFirstTelegram = new DateTime(0);
        private List<TelegramData_S1> m_lstInsertData = new List<TelegramData_S1>();

        private string m_sSearchString = "";
        private int m_lSearchRow = 0;
        private int m_lSearchCol = 0;
        private int m_lCurrentRow = -1;
        private int m_lCurrentColumn = -1;
        private int m_lContextMenuTelNo = -1;
        private int m_lMouseX = 0;
        private int m_lMouseY = 0;

        private BinaryWriter m_streamTelegram = null;
        private BinaryReader m_streamRecord = null;
        private bool m_bRecordData = false;
        private int m_lStoredTelegram = 0;
        private bool m_bTimeBaseIsStored = false;
        private bool m_bTimeBaseFound = false;
        private bool m_bAccessTelFile = false;
        private bool m_bMoveTelFile = false;
        private bool m_bDeleteTelFile = false;
        private string m_sTelFileName = "";
        private string m_sNewTelFileName = "";

        private bool m_bRecordBlockMode = false;
        private bool m_bLastRecordBlock = false;
        private bool m_bLoadingBlocks = false;
        private bool m_bRemoveLastTels = false;
        private bool m_bDataBlockCheckDelayed = false;
        private bool m_bCellMouseDown = false;
        private List<long> m_lstRecordMarkers = new List<long>();
        private List<UInt64> m_lstRecordBitTimes = new List<UInt64>();
        private int m_lRecordBlockSize = 0;
        private int m_lRecordFirstMarker = 0;
        private int m_lRecordTelBegin = 0;
        private int m_lRecordTelBeginHyst = 0;
        private int m_lRecordTelEndHyst = 0;
        private int m_lRecordTelEnd = 0;

        private System.ComponentModel.IContainer components = null;
        private AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl axisFdtStatusBar2Ctrl1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label trackLabel0;
        private System.Windows.Forms.Label trackLabel1;
        private System.Windows.Forms.Label trackLabel2;
        private System.Windows.Forms.Label trackLabel3;
        private System.Windows.Forms.CheckBox checkPause;
        private System.Windows.Forms.CheckBox checkHex;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonStopSave;
        private System.Windows.Forms.Button buttonAutoScroll;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.CheckBox checkFilterMode;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.Label labelTimeStamp;
        private System.Windows.Forms.ComboBox comboTimeStamp;
        private System.Windows.Forms.Label labelNoMoreTelegrams;
        private System.Windows.Forms.TextBox textRecordFile;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelIdent2;
        private System.Windows.Forms.Label labelIdent1;
        private System.Windows.Forms.PictureBox pictureRight;
        private System.Windows.Forms.PictureBox pictureLeft;
        private System.Windows.Forms.PictureBox identControl;

        public Telegram()
        {
            InitializeComponent();

            isFdtStatusBar4lib.IisFdtStatusBar2Ctrl sb = GetStatusbar();
            if (sb != null)
            {
                sb.bIsDiagnosisActivated = false;
                sb.bIsProgressActivated = false;
                sb.bIsUserRoleActivated = false;
                SetOnline(Status.m_bOnline);
            }

            m_lstDlgObjects.Add(trackLabel0);
            m_lstDlgObjects.Add(trackLabel1);
            m_lstDlgObjects.Add(trackLabel2);
            m_lstDlgObjects.Add(trackLabel3);
            m_lstDlgObjects.Add(labelTimeStamp);
            m_lstDlgObjects.Add(labelNoMoreTelegrams);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.axisFdtStatusBar2Ctrl1 = new AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.trackLabel0 = new System.Windows.Forms.Label();
            this.trackLabel1 = new System.Windows.Forms.Label();
            this.trackLabel2 = new System.Windows.Forms.Label();
            this.trackLabel3 = new System.Windows.Forms.Label();
            this.checkPause = new System.Windows.Forms.CheckBox();
            this.checkHex = new System.Windows.Forms.CheckBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonStopSave = new System.Windows.Forms.Button();
            this.buttonAutoScroll = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.checkFilterMode = new System.Windows.Forms.CheckBox();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.labelTimeStamp = new System.Windows.Forms.Label();
            this.comboTimeStamp = new System.Windows.Forms.ComboBox();
            this.labelNoMoreTelegrams = new System.Windows.Forms.Label();
            this.textRecordFile = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelIdent2 = new System.Windows.Forms.Label();
            this.labelIdent1 = new System.Windows.Forms.Label();
            this.pictureRight = new System.Windows.Forms.PictureBox();
            this.pictureLeft = new System.Windows.Forms.PictureBox();
            this.identControl = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).BeginInit();
            this.SuspendLayout();
            //
            // axisFdtStatusBar2Ctrl1
            //
            this.axisFdtStatusBar2Ctrl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.axisFdtStatusBar2Ctrl1.Enabled = true;
            this.axisFdtStatusBar2Ctrl1.Location = new System.Drawing.Point(0, 576);
            this.axisFdtStatusBar2Ctrl1.Name = "axisFdtStatusBar2Ctrl1";
            this.axisFdtStatusBar2Ctrl1.Size = new System.Drawing.Size(900, 24);
            this.axisFdtStatusBar2Ctrl1.TabIndex = 20;
            //
            // dataGridView1
            //
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Location = new System.Drawing.Point(0, 140);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(900, 434);
            this.dataGridView1.TabIndex = 19;
            this.dataGridView1.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView1_CellValueNeeded);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseUp);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            this.dataGridView1.MouseHover += new System.EventHandler(this.dataGridView1_MouseHover);
            //
            // trackBar1
            //
            this.trackBar1.AutoSize = false;
            this.trackBar1.LargeChange = 0;
            this.trackBar1.Location = new System.Drawing.Point(12, 59);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(280, 32);
            this.trackBar1.SmallChange = 0;
            this.trackBar1.TabIndex = 0;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
            this.trackBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar1_KeyDown);
            //
            // trackLabel0
            //
            this.trackLabel0.AutoSize = true;
            this.trackLabel0.Location = new System.Drawing.Point(12, 91);
            this.trackLabel0.Name = "trackLabel0";
            this.trackLabel0.Size = new System.Drawing.Size(0, 13);
            this.trackLabel0.TabIndex = 21;
            //
            // trackLabel1
            //
            this.trackLabel1.AutoSize = true;
            this.trackLabel1.Location = new System.Drawing.Point(70, 91);
            this.trackLabel1.Name = "trackLabel1";
            this.trackLabel1.Size = new System.Drawing.Size(0, 13);
            this.trackLabel1.TabIndex = 22;
            //
            // trackLabel2
            //
            this.trackLabel2.AutoSize = true;
            this.trackLabel2.Location = new System.Drawing.Point(130, 91);
            this.trackLabel2.Name = "trackLabel2";
            this.trackLabel2.Size = new System.Drawing.Size(0, 13);
            this.trackLabel2.TabIndex = 23;
            //
            // trackLabel3
            //
            this.trackLabel3.AutoSize = true;
            this.trackLabel3.Location = new System.Drawing.Point(180, 91);
            this.trackLabel3.Name = "trackLabel3";
            this.trackLabel3.Size = new System.Drawing.Size(0, 13);
            this.trackLabel3.TabIndex = 24;
            //
            // checkPause
            //
            this.checkPause.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkPause.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkPause.Location = new System.Drawing.Point(298, 59);
            this.checkPause.Name = "checkPause";
            this.checkPause.Size = new System.Drawing.Size(39, 39);
            this.checkPause.TabIndex = 1;
            this.checkPause.UseVisualStyleBackColor = true;
            this.checkPause.CheckedChanged += new System.EventHandler(this.checkPause_CheckedChanged);
            //
            // checkHex
            //
            this.checkHex.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkHex.Checked = true;
            this.checkHex.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkHex.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkHex.Location = new System.Drawing.Point(343, 59);
            this.checkHex.Name = "checkHex";
            this.checkHex.Size = new System.Drawing.Size(39, 39);
            this.checkHex.TabIndex = 2;
            this.checkHex.UseVisualStyleBackColor = true;
            this.checkHex.CheckedChanged += new System.EventHandler(this.checkHex_CheckedChanged);
            //
            // buttonClear
            //
            this.buttonClear.Image = global::velvaRix.Properties.Resources.BtnReload;
            this.buttonClear.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonClear.Location = new System.Drawing.Point(388, 59);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(39, 39);
            this.buttonClear.TabIndex = 3;
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            //
            // buttonSave
            //
            this.buttonSave.Image = global::velvaRix.Properties.Resources.BtnSave;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonSave.Location = new System.Drawing.Point(433, 59);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(39, 39);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            //
            // buttonStopSave
            //
            this.buttonStopSave.Image = global::velvaRix.Properties.Resources.BtnStopSave;
            this.buttonStopSave.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonStopSave.Location = new System.Drawing.Point(478, 59);
            this.buttonStopSave.Name = "buttonStopSave";
            this.buttonStopSave.Size = new System.Drawing.Size(39, 39);
            this.buttonStopSave.TabIndex = 5;
            this.buttonStopSave.UseVisualStyleBackColor = true;
            this.buttonStopSave.Click += new System.EventHandler(this.buttonStopSave_Click);
            //
            // buttonAutoScroll
            //
            this.buttonAutoScroll.Image = global::velvaRix.Properties.Resources.BtnAutoScroll;
            this.buttonAutoScroll.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonAutoScroll.Location = new System.Drawing.Point(523, 59);
            this.buttonAutoScroll.Name = "buttonAutoScroll";
            this.buttonAutoScroll.Size = new System.Drawing.Size(39, 39);
            this.buttonAutoScroll.TabIndex = 6;
            this.buttonAutoScroll.UseVisualStyleBackColor = true;
            this.buttonAutoScroll.Click += new System.EventHandler(this.buttonAutoScroll_Click);
            //
            // buttonExport
            //
            this.buttonExport.Image = global::velvaRix.Properties.Resources.BtnSnapshot;
            this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonExport.Location = new System.Drawing.Point(568, 59);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(39, 39);
            this.buttonExport.TabIndex = 7;
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            //
            // checkFilterMode
            //
            this.checkFilterMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkFilterMode.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkFilterMode.Location = new System.Drawing.Point(613, 59);
            this.checkFilterMode.Name = "checkFilterMode";
            this.checkFilterMode.Size = new System.Drawing.Size(39, 39);
            this.checkFilterMode.TabIndex = 8;
            this.checkFilterMode.UseVisualStyleBackColor = true;
            this.checkFilterMode.CheckedChanged += new System.EventHandler(this.checkFilterMode_CheckedChanged);
            //
            // buttonFilter
            //
            this.buttonFilter.Image = global::velvaRix.Properties.Resources.BtnFilter;
            this.buttonFilter.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonFilter.Location = new System.Drawing.Point(658, 59);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(39, 39);
            this.buttonFilter.TabIndex = 9;
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            //
            // labelTimeStamp
            //
            this.labelTimeStamp.AutoSize = true;
            this.labelTimeStamp.Location = new System.Drawing.Point(703, 59);
            this.labelTimeStamp.Name = "labelTimeStamp";
            this.labelTimeStamp.Size = new System.Drawing.Size(0, 13);
            this.labelTimeStamp.TabIndex = 25;
            //
            // comboTimeStamp
            //
            this.comboTimeStamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTimeStamp.Location = new System.Drawing.Point(703, 77);
            this.comboTimeStamp.Name = "comboTimeStamp";
            this.comboTimeStamp.Size = new System.Drawing.Size(120, 21);
            this.comboTimeStamp.TabIndex = 10;
            this.comboTimeStamp.SelectedIndexChanged += new System.EventHandler(this.comboTimeStamp_SelectedIndexChanged);
            //
            // labelNoMoreTelegrams
            //
            this.labelNoMoreTelegrams.AutoSize = true;
            this.labelNoMoreTelegrams.Location = new System.Drawing.Point(703, 104);
            this.labelNoMoreTelegrams.Name = "labelNoMoreTelegrams";
            this.labelNoMoreTelegrams.Size = new System.Drawing.Size(0, 13);
            this.labelNoMoreTelegrams.TabIndex = 26;
            this.labelNoMoreTelegrams.Visible = false;
            //
            // textRecordFile
            //
            this.textRecordFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textRecordFile.Location = new System.Drawing.Point(12, 114);
            this.textRecordFile.Name = "textRecordFile";
            this.textRecordFile.ReadOnly = true;
            this.textRecordFile.Size = new System.Drawing.Size(876, 20);
            this.textRecordFile.TabIndex = 11;
            //
            // progressBar
            //
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 114);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(876, 20);
            this.progressBar.TabIndex = 27;
            this.progressBar.Visible = false;
            //
            // labelIdent2
            //
            this.labelIdent2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelIdent2.BackColor = System.Drawing.SystemColors.Window;
            this.labelIdent2.Location = new System.Drawing.Point(146, 0);
            this.labelIdent2.Name = "labelIdent2";
            this.labelIdent2.Size = new System.Drawing.Size(658, 45);
            this.labelIdent2.TabIndex = 13;
            this.labelIdent2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // labelIdent1
            //
            this.labelIdent1.BackColor = System.Drawing.SystemColors.Window;
            this.labelIdent1.Location = new System.Drawing.Point(65, 0);
            this.labelIdent1.Name = "labelIdent1";
            this.labelIdent1.Size = new System.Drawing.Size(75, 45);
            this.labelIdent1.TabIndex = 12;
            this.labelIdent1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // pictureRight
            //
            this.pictureRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureRight.Location = new System.Drawing.Point(810, 0);
            this.pictureRight.Name = "pictureRight";
            this.pictureRight.Size = new System.Drawing.Size(90, 45);
            this.pictureRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureRight.TabIndex = 15;
            this.pictureRight.TabStop = false;
            //
            // pictureLeft
            //
            this.pictureLeft.Image = global::velvaRix.Properties.Resources.isNet_DPMon;
            this.pictureLeft.Location = new System.Drawing.Point(0, 0);
            this.pictureLeft.Name = "pictureLeft";
            this.pictureLeft.Size = new System.Drawing.Size(60, 45);
            this.pictureLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureLeft.TabIndex = 14;
            this.pictureLeft.TabStop = false;
            //
            // identControl
            //
            this.identControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.identControl.BackColor = System.Drawing.SystemColors.Window;
            this.identControl.Location = new System.Drawing.Point(0, 0);
            this.identControl.Name = "identControl";
            this.identControl.Size = new System.Drawing.Size(900, 45);
            this.identControl.TabIndex = 16;
            this.identControl.TabStop = false;
            //
            // Telegram
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.labelIdent2);
            this.Controls.Add(this.labelIdent1);
            this.Controls.Add(this.pictureRight);
            this.Controls.Add(this.pictureLeft);
            this.Controls.Add(this.identControl);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.trackLabel0);
            this.Controls.Add(this.trackLabel1);
            this.Controls.Add(this.trackLabel2);
            this.Controls.Add(this.trackLabel3);
            this.Controls.Add(this.checkPause);
            this.Controls.Add(this.checkHex);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonStopSave);
            this.Controls.Add(this.buttonAutoScroll);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.checkFilterMode);
            this.Controls.Add(this.buttonFilter);
            this.Controls.Add(this.labelTimeStamp);
            this.Controls.Add(this.comboTimeStamp);
            this.Controls.Add(this.labelNoMoreTelegrams);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textRecordFile);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.axisFdtStatusBar2Ctrl1);
            this.MinimumSize = new System.Drawing.Size(480, 200);
            this.Name = "Telegram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Telegram";
            this.Shown += new System.EventHandler(this.Telegram_Shown);
            this.SizeChanged += new System.EventHandler(this.Telegram_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Telegram_Paint);
            this.Activated += new System.EventHandler(this.Telegram_Activated);
            this.Deactivate += new System.EventHandler(this.Telegram_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Telegram_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Telegram_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
