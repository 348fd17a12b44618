/*
 * Displays a live status grid for the bus addresses of one monitored fieldbus and opens the detail
 * windows for them. Status_Shown sizes the layout from the address count, builds the grids and
 * menus, starts the background StatusUpdateThread through the checkDynamic toggle, and starts a
 * one-second refresh timer. Bus status arrives through SetStatus and statistics through
 * SendMessage. Both are merged into m_dwStatusList, the main dialog's device status and its
 * statistics tables, and ShowCompleteAddressStatus then repaints every cell and the segment cell.
 * Telegram, statistics, oscilloscope and event-log windows are kept to one instance each. Closing
 * stops the timers, clears shared status and waits for the update thread before the form finally
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Drawing;  
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using Microsoft.Win32;
using isOsziControl;

namespace velvaRix
{
/// <summary>
/// Window that shows bus addresses as a 10-column grid (dataGridView1) with one segment cell above
/// it (dataGridView2). It talks to the bus only through m_mainDialog, which must be assigned before
/// the form is shown, because Status_Shown and FormClosing return early while it is null.
/// </summary>
public class Status : DialogTranslationBase
{	
  
	/// <summary>
	/// Owns the designer-created components, such as both context menus, so that Dispose releases
	/// them.
	/// </summary>
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// ActiveX status bar; its interface is fetched through GetStatusbar, which returns null when
	/// the control is not available.
	/// </summary>
	private AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl axisFdtStatusBar2Ctrl1;
	/// <summary>
	/// Selects the displayed layer 0..4 (see SetUpTrackBar); its value is copied into the static
	/// m_lLayer.
	/// </summary>
	private System.Windows.Forms.TrackBar trackBar1;
	/// <summary>
	/// Main address grid: cell (row, column) shows address row*10+column, offset by 16 for
	/// Foundation Fieldbus types.
	/// </summary>
	private System.Windows.Forms.DataGridView dataGridView1;

	private System.Windows.Forms.Label trackLabel0;
	private System.Windows.Forms.Label trackLabel1;
	private System.Windows.Forms.Label trackLabel2;
	private System.Windows.Forms.Label trackLabel3;
	private System.Windows.Forms.Label trackLabel4;
	private System.Windows.Forms.Button buttonReload;
	private System.Windows.Forms.CheckBox checkDynamic;
	private System.Windows.Forms.Label labelIdent2;
	private System.Windows.Forms.Label labelIdent1;
	private System.Windows.Forms.PictureBox pictureRight;
	private System.Windows.Forms.PictureBox pictureLeft;
	private System.Windows.Forms.PictureBox identControl;
	/// <summary>
	/// Single-cell grid for the whole segment; in this code address -1 always means this cell.
	/// </summary>
	private System.Windows.Forms.DataGridView dataGridView2;
	/// <summary>
	/// Error text cleared by ClearError when m_tClearError fires.
	/// </summary>
	private System.Windows.Forms.Label labelError;
	private System.Windows.Forms.Button buttonOsci;
	private System.Windows.Forms.Button buttonStatistics;
	private System.Windows.Forms.Button buttonTelegram;

	//*********************

	public DateTime m_LastUpdate;
	/// <summary>
	/// Set by SetOnline to the opposite of the online state; while true, the refresh tick does
	/// nothing.
	/// </summary>
	public bool m_bPause;

	/// <summary>
	/// Starts at 5000 and is replaced in the constructor when the registry key exists.
	/// </summary>
	public uint m_dwUpdateRate = 5000;
   	uint m_dwClearErrorTime = 5000;

	/// <summary>
	/// Grid cell last under the mouse, recorded by dataGridView1_CellMouseMove and read by
	/// Handle_MouseUp; WinForms reports -1 for header areas.
	/// </summary>
	int m_lCurrentRow;
	int m_lCurrentColumn;
	/// <summary>
	/// Address the context menu acts on; -1 selects the segment.
	/// </summary>
	int m_lCurrentAddress;

   	/// <summary>
   	/// Sums of the row heights and column widths set in PopulateDataGridView.
   	/// </summary>
   	int m_lMaxWidth, m_lMaxHeight;
   	/// <summary>
   	/// m_lAddressCount is the number of addresses for the fieldbus type, and m_lRowCount is the
   	/// number of full ten-address rows, both computed in Status_Shown.
   	/// </summary>
   	int m_lAddressCount, m_lRowCount;

	/// <summary>
	/// Worst status of the segment; only the severity byte (mask 0xff00) is accumulated, by
	/// ShowCompleteAddressStatus.
	/// </summary>
	uint m_dwSegmentStatus;
	/// <summary>
	/// Status last painted for each address, after the timeout merge; zero marks an inactive cell,
	/// which Handle_MouseUp refuses to open a menu for.
	/// </summary>
	uint[] m_dwVisibleStatusList;
	/// <summary>
	/// Raw status per address as decoded by SetStatus. The low byte holds the role (0x01 master,
	/// 0x02 slave, 0 inactive) and the second byte the severity (0x100 ok, 0x200 warning, 0x300
	/// fault, 0x400 uncertain).
	/// </summary>
	uint[] m_dwStatusList;

	int m_lRowHeight = 20;
	int m_lColumnWidth = 40;

	/// <summary>
	/// Extra grid row added after the full rows; Status_Shown sets it to 0 for Foundation Fieldbus.
	/// </summary>
	int m_lAddRow = 1;

	/// <summary>
	/// Set by the reload button so that the next refresh tick requests statistics even when
	/// periodic updates are off.
	/// </summary>
	bool m_bRefreshStatistics;
	/// <summary>
	/// Re-entrancy guard for ShowAddressStatus; while it is set, nested calls return without
	/// painting.
	/// </summary>
	bool m_bShowAddressStatus;
	/// <summary>
	/// Makes the offline count in the main dialog drop only once, even though FormClosing can run
	/// twice.
	/// </summary>
	bool m_bApplicationIsSetToOffline = false;
	/// <summary>
	/// Set when SetStatus receives no data. All cells are then drawn inactive and the refresh tick
	/// skips its statistics requests.
	/// </summary>
	bool m_bInvalidStatus = false;

	//*********************

	public static int	m_lLayer = 2;
	/// <summary>
	/// Layer used for statistics requests of the open statistics window; it is frozen while that
	/// window exists, so the trackbar no longer changes it.
	/// </summary>
	public static int	m_lLayerStatistics = 2;

	/// <summary>
	/// Static, so every Status instance shares the last online state passed to SetOnline.
	/// </summary>
	public static bool	m_bOnline = false;

	//*********************

	bool m_bStatusUpdate = true;

	/// <summary>
	/// True only while the statistics open code forces checkDynamic on, so that the forced change
	/// does not overwrite m_bLastUpdateState.
	/// </summary>
	bool m_bSwitchAutomaticUpdateOn = false;
	/// <summary>
	/// Dynamic-update state from before a statistics window forced it on; m_statistic_FormClosed
	/// restores it.
	/// </summary>
	bool m_bLastUpdateState;

	//*********************
    #pragma warning disable 0414
	ToolTip m_toolTip = new ToolTip();
    #pragma warning restore 0414
    //*********************

	ContextMenuStrip m_contextMenuStrip;
	/// <summary>
	/// Menu for the segment cell; both menus share one ItemClicked handler that switches on each
	/// item's MergeIndex.
	/// </summary>
	ContextMenuStrip m_contextMenuStrip_Segment;

    /// <summary>
    /// Repeater channel assignment per address: high nibble is the module, low nibble the channel;
    /// byData is allocated on the first successful GetChannelListResult.
    /// </summary>
    isPBmonAPI.tChannelList m_ChannelList;

	System.Random m_Random;

	//*********************

	public Telegram                 m_telegram;
	/// <summary>
	/// Detail windows, one instance each. A reference may point to a disposed form, so each open
	/// path also checks IsDisposed.
	/// </summary>
	public Statistic				m_statistic;
	public OsciDialog				m_oscilloscope;
	public EventLog					m_eventLog;
	public MainDialog				m_mainDialog;
	
    //*********************
    StatusUpdateThread adt = new StatusUpdateThread();
    /// <summary>
    /// Thread running adt.ThreadProc. A new one is started each time checkDynamic becomes checked,
    /// and its stop request is the shared adt.bStop flag.
    /// </summary>
    public Thread t;
    /// <summary>
    /// Set to false when an update thread is started; FormClosing cancels the close while it is
    /// still false.
    /// </summary>
    public bool m_bThreadFinished = true;
    /// <summary>
    /// Handshake for GetCompleteBusStatus: cleared when a state request is sent and set again by
    /// SetStatus or SetOnline, so only one request is outstanding.
    /// </summary>
    public bool m_bStatusReceived = true;

	//*********************

	protected override void Dispose(bool disposing)
	{
        // Only managed components are released when called from Dispose; the finalizer path skips
        // them.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
		base.Dispose(disposing);
	}	

    private System.Windows.Forms.Timer m_tRefresh;
	/// <summary>
	/// Threading timer created disabled in Status_Shown; its callback ClearError runs on a pool
	/// thread and must marshal to the UI.
	/// </summary>
	private System.Threading.Timer m_tClearError;

	/// <summary>
	/// Builds the controls, configures the status bar items and reads the update rate from the
	/// registry. Field setup that needs m_mainDialog is left to Status_Shown, because the owner
	/// assigns that field after construction.
	/// </summary>
	public Status()
	{	
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		m_Random = new Random();

		m_lCurrentRow = 0;
		m_lCurrentColumn = 0;

		m_lMaxWidth = 0;
		m_lMaxHeight = 0;

	    // OpenSubKey returns null when the key is missing; the rate then stays at 5000.
	    RegistryKey objParent = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ixsavio system\is Pro\ProfibusDiagnosis Application");
		
		buttonReload.Enabled = true;
		checkDynamic.Enabled = true;

		// The status bar is reduced to its system-message item, which starts in the error state
		// until SetOnline changes the communication flags.
		isFdtStatusBar4lib.IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
		if (statusbar != null)
		{
			statusbar.bIsDiagnosisActivated = false;
			statusbar.bIsProgressActivated = false;
			statusbar.bIsUserRoleActivated = false;
			SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_SYSTEM_MESSAGE, (uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtError);
		}

		// Registers the form and the five trackbar labels with the base class's list of objects,
		// which is used for translation.
		m_lstDlgObjects.Add(this);
		m_lstDlgObjects.Add(trackLabel0);
		m_lstDlgObjects.Add(trackLabel1);
		m_lstDlgObjects.Add(trackLabel2);
		m_lstDlgObjects.Add(trackLabel3);
		m_lstDlgObjects.Add(trackLabel4);
		
		if (objParent != null)
		{
			// Convert.ToUInt32 of a missing value (null) yields 0, so an empty key sets the rate
			// to 0 rather than keeping 5000.
			m_dwUpdateRate = Convert.ToUInt32(objParent.GetValue("StatusUpdateRate"));
		}
	}

	#region CodeGenerated

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Status));
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
		this.axisFdtStatusBar2Ctrl1 = new AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl();
		this.trackBar1 = new System.Windows.Forms.TrackBar();
		this.dataGridView1 = new System.Windows.Forms.DataGridView();
		this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.m_contextMenuStrip_Segment = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.trackLabel0 = new System.Windows.Forms.Label();
		this.trackLabel1 = new System.Windows.Forms.Label();
		this.trackLabel2 = new System.Windows.Forms.Label();
		this.trackLabel3 = new System.Windows.Forms.Label();
		this.trackLabel4 = new System.Windows.Forms.Label();
		this.checkDynamic = new System.Windows.Forms.CheckBox();
		this.buttonReload = new System.Windows.Forms.Button();
		this.labelIdent2 = new System.Windows.Forms.Label();
		this.labelIdent1 = new System.Windows.Forms.Label();
		this.pictureRight = new System.Windows.Forms.PictureBox();
		this.pictureLeft = new System.Windows.Forms.PictureBox();
		this.identControl = new System.Windows.Forms.PictureBox();
		this.dataGridView2 = new System.Windows.Forms.DataGridView();
		this.labelError = new System.Windows.Forms.Label();
		this.buttonOsci = new System.Windows.Forms.Button();
		this.buttonStatistics = new System.Windows.Forms.Button();
		this.buttonTelegram = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureRight)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.identControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
		this.SuspendLayout();
		// 
		// axisFdtStatusBar2Ctrl1
		// 
		this.axisFdtStatusBar2Ctrl1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.axisFdtStatusBar2Ctrl1.Enabled = true;
		this.axisFdtStatusBar2Ctrl1.Location = new System.Drawing.Point(0, 519);
		this.axisFdtStatusBar2Ctrl1.Name = "axisFdtStatusBar2Ctrl1";
		this.axisFdtStatusBar2Ctrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axisFdtStatusBar2Ctrl1.OcxState")));
		this.axisFdtStatusBar2Ctrl1.Size = new System.Drawing.Size(652, 24);
		this.axisFdtStatusBar2Ctrl1.TabIndex = 9;
		// 
		// trackBar1
		// 
		this.trackBar1.AutoSize = false;
		this.trackBar1.LargeChange = 0;
		this.trackBar1.Location = new System.Drawing.Point(11, 60);
		this.trackBar1.Name = "trackBar1";
		this.trackBar1.Size = new System.Drawing.Size(200, 32);
		this.trackBar1.SmallChange = 0;
		this.trackBar1.TabIndex = 0;
		this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
		this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
		this.trackBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar1_KeyDown);
		// 
		// dataGridView1
		// 
		this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
		this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
		dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
		this.dataGridView1.Location = new System.Drawing.Point(-1, 164);
		this.dataGridView1.Name = "dataGridView1";
		dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
		this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.None;
		this.dataGridView1.Size = new System.Drawing.Size(653, 351);
		this.dataGridView1.TabIndex = 7;
		this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
		this.dataGridView1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseMove);
		this.dataGridView1.SizeChanged += new System.EventHandler(this.dataGridView1_SizeChanged);
		this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
		// 
		// m_contextMenuStrip
		// 
		this.m_contextMenuStrip.Name = "m_contextMenuStrip";
		this.m_contextMenuStrip.Size = new System.Drawing.Size(61, 4);
		this.m_contextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_contextMenuStrip_ItemClicked);
		// 
		// m_contextMenuStrip_Segment
		// 
		this.m_contextMenuStrip_Segment.Name = "m_contextMenuStrip_Segment";
		this.m_contextMenuStrip_Segment.Size = new System.Drawing.Size(61, 4);
		this.m_contextMenuStrip_Segment.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_contextMenuStrip_ItemClicked);
		// 
		// trackLabel0
		// 
		this.trackLabel0.AutoSize = true;
		this.trackLabel0.Location = new System.Drawing.Point(-1, -25);
		this.trackLabel0.Name = "trackLabel0";
		this.trackLabel0.Size = new System.Drawing.Size(0, 13);
		this.trackLabel0.TabIndex = 1;
		// 
		// trackLabel1
		// 
		this.trackLabel1.AutoSize = true;
		this.trackLabel1.Location = new System.Drawing.Point(-1, -25);
		this.trackLabel1.Name = "trackLabel1";
		this.trackLabel1.Size = new System.Drawing.Size(0, 13);
		this.trackLabel1.TabIndex = 2;
		// 
		// trackLabel2
		// 
		this.trackLabel2.AutoSize = true;
		this.trackLabel2.Location = new System.Drawing.Point(-1, -25);
		this.trackLabel2.Name = "trackLabel2";
		this.trackLabel2.Size = new System.Drawing.Size(0, 13);
		this.trackLabel2.TabIndex = 3;
		// 
		// trackLabel3
		// 
		this.trackLabel3.AutoSize = true;
		this.trackLabel3.Location = new System.Drawing.Point(-1, -25);
		this.trackLabel3.Name = "trackLabel3";
		this.trackLabel3.Size = new System.Drawing.Size(0, 13);
		this.trackLabel3.TabIndex = 4;
		// 
		// trackLabel4
		// 
		this.trackLabel4.AutoSize = true;
		this.trackLabel4.Location = new System.Drawing.Point(-1, -25);
		this.trackLabel4.Name = "trackLabel4";
		this.trackLabel4.Size = new System.Drawing.Size(0, 13);
		this.trackLabel4.TabIndex = 5;
		// 
		// checkDynamic
		// 
		this.checkDynamic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.checkDynamic.Appearance = System.Windows.Forms.Appearance.Button;
		this.checkDynamic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
		this.checkDynamic.Image = ((System.Drawing.Image)(resources.GetObject("checkDynamic.Image")));
		this.checkDynamic.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
		this.checkDynamic.Location = new System.Drawing.Point(555, 60);
		this.checkDynamic.Name = "checkDynamic";
		this.checkDynamic.Size = new System.Drawing.Size(39, 39);
		this.checkDynamic.TabIndex = 4;
		this.checkDynamic.UseVisualStyleBackColor = true;
		this.checkDynamic.CheckedChanged += new System.EventHandler(this.checkDynamic_CheckedChanged);
		// 
		// buttonReload
		// 
		this.buttonReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonReload.Image = ((System.Drawing.Image)(resources.GetObject("buttonReload.Image")));
		this.buttonReload.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
		this.buttonReload.Location = new System.Drawing.Point(600, 60);
		this.buttonReload.Name = "buttonReload";
		this.buttonReload.Size = new System.Drawing.Size(39, 39);
		this.buttonReload.TabIndex = 5;
		this.buttonReload.UseVisualStyleBackColor = true;
		this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
		// 
		// labelIdent2
		// 
		this.labelIdent2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.labelIdent2.BackColor = System.Drawing.SystemColors.Window;
		this.labelIdent2.Location = new System.Drawing.Point(147, 2);
		this.labelIdent2.Name = "labelIdent2";
		this.labelIdent2.Size = new System.Drawing.Size(409, 45);
		this.labelIdent2.TabIndex = 26;
		this.labelIdent2.Text = "label1";
		this.labelIdent2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// labelIdent1
		// 
		this.labelIdent1.BackColor = System.Drawing.SystemColors.Window;
		this.labelIdent1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelIdent1.Location = new System.Drawing.Point(66, 2);
		this.labelIdent1.Name = "labelIdent1";
		this.labelIdent1.Size = new System.Drawing.Size(75, 45);
		this.labelIdent1.TabIndex = 27;
		this.labelIdent1.Text = "label1";
		this.labelIdent1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// pictureRight
		// 
		this.pictureRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.pictureRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureRight.Image")));
		this.pictureRight.Location = new System.Drawing.Point(562, 2);
		this.pictureRight.Name = "pictureRight";
		this.pictureRight.Size = new System.Drawing.Size(90, 45);
		this.pictureRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.pictureRight.TabIndex = 25;
		this.pictureRight.TabStop = false;
		// 
		// pictureLeft
		// 
		this.pictureLeft.Image = global::velvaRix.Properties.Resources.isNet_DPMon;
		this.pictureLeft.InitialImage = null;
		this.pictureLeft.Location = new System.Drawing.Point(0, 2);
		this.pictureLeft.Name = "pictureLeft";
		this.pictureLeft.Size = new System.Drawing.Size(60, 45);
		this.pictureLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.pictureLeft.TabIndex = 24;
		this.pictureLeft.TabStop = false;
		// 
		// identControl
		// 
		this.identControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.identControl.BackColor = System.Drawing.SystemColors.Window;
		this.identControl.Location = new System.Drawing.Point(0, 2);
		this.identControl.Name = "identControl";
		this.identControl.Size = new System.Drawing.Size(652, 45);
		this.identControl.TabIndex = 23;
		this.identControl.TabStop = false;
		// 
		// dataGridView2
		// 
		this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
		this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
		dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle5;
		this.dataGridView2.Location = new System.Drawing.Point(-1, 108);
		this.dataGridView2.Name = "dataGridView2";
		dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
		dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
		dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
		this.dataGridView2.ScrollBars = System.Windows.Forms.ScrollBars.None;
		this.dataGridView2.Size = new System.Drawing.Size(653, 57);
		this.dataGridView2.TabIndex = 6;
		this.dataGridView2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
		this.dataGridView2.SizeChanged += new System.EventHandler(this.dataGridView2_SizeChanged);
		this.dataGridView2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView2_MouseUp);
		// 
		// labelError
		// 
		this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.labelError.ForeColor = System.Drawing.Color.DarkRed;
		this.labelError.Location = new System.Drawing.Point(217, 60);
		this.labelError.Name = "labelError";
		this.labelError.Size = new System.Drawing.Size(130, 45);
		this.labelError.TabIndex = 28;
		// 
		// buttonOsci
		// 
		this.buttonOsci.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonOsci.Image = ((System.Drawing.Image)(resources.GetObject("buttonOsci.Image")));
		this.buttonOsci.Location = new System.Drawing.Point(498, 60);
		this.buttonOsci.Name = "buttonOsci";
		this.buttonOsci.Size = new System.Drawing.Size(39, 39);
		this.buttonOsci.TabIndex = 3;
		this.buttonOsci.UseVisualStyleBackColor = true;
		this.buttonOsci.Click += new System.EventHandler(this.buttonOsci_Click);
		// 
		// buttonStatistics
		// 
		this.buttonStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonStatistics.Image = ((System.Drawing.Image)(resources.GetObject("buttonStatistics.Image")));
		this.buttonStatistics.Location = new System.Drawing.Point(453, 60);
		this.buttonStatistics.Name = "buttonStatistics";
		this.buttonStatistics.Size = new System.Drawing.Size(39, 39);
		this.buttonStatistics.TabIndex = 2;
		this.buttonStatistics.UseVisualStyleBackColor = true;
		this.buttonStatistics.Click += new System.EventHandler(this.buttonStatistics_Click);
		// 
		// buttonTelegram
		// 
		this.buttonTelegram.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonTelegram.Image = ((System.Drawing.Image)(resources.GetObject("buttonTelegram.Image")));
		this.buttonTelegram.Location = new System.Drawing.Point(408, 60);
		this.buttonTelegram.Name = "buttonTelegram";
		this.buttonTelegram.Size = new System.Drawing.Size(39, 39);
		this.buttonTelegram.TabIndex = 1;
		this.buttonTelegram.UseVisualStyleBackColor = true;
		this.buttonTelegram.Click += new System.EventHandler(this.buttonTelegram_Click);
		// 
		// Status
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(652, 543);
		this.Controls.Add(this.buttonTelegram);
		this.Controls.Add(this.buttonStatistics);
		this.Controls.Add(this.buttonOsci);
		this.Controls.Add(this.labelError);
		this.Controls.Add(this.labelIdent2);
		this.Controls.Add(this.labelIdent1);
		this.Controls.Add(this.pictureRight);
		this.Controls.Add(this.pictureLeft);
		this.Controls.Add(this.identControl);
		this.Controls.Add(this.trackLabel4);
		this.Controls.Add(this.trackBar1);
		this.Controls.Add(this.checkDynamic);
		this.Controls.Add(this.buttonReload);
		this.Controls.Add(this.trackLabel0);
		this.Controls.Add(this.dataGridView1);
		this.Controls.Add(this.dataGridView2);
		this.Controls.Add(this.axisFdtStatusBar2Ctrl1);
		this.Controls.Add(this.trackLabel1);
		this.Controls.Add(this.trackLabel2);
		this.Controls.Add(this.trackLabel3);
		this.MinimumSize = new System.Drawing.Size(335, 365);
		this.Name = "Status";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Status";
		this.SizeChanged += new System.EventHandler(this.Status_SizeChanged);
		this.Shown += new System.EventHandler(this.Status_Shown);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Status_FormClosing);
		((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureRight)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.identControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion

	/// <summary>
	/// Completes setup once m_mainDialog is known, and the order matters. Address counts come
	/// first, then the arrays, then row height, grids and menus. OnLanguageChanged follows because
	/// it paints from m_dwVisibleStatusList, and the dynamic update comes last. The method returns
	/// early when there is no main dialog, or when it is embedded without a pump, which leaves the
	/// grid empty.
	/// </summary>
	private void Status_Shown(System.Object sender, System.EventArgs e)
	{
		if (m_mainDialog == null)
		{
			return;
		}

		if (!m_mainDialog.m_bStandAlone)
		{
			if (m_mainDialog.m_pPump == null)
			{
				return;
			}
		}
		
		// Foundation Fieldbus uses its own address count; its first 16 addresses are never drawn
		// (see the +16 offsets).
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			m_lAddressCount = MainDialog.AddressCountFF;
		else
			m_lAddressCount = MainDialog.AddressCount;

		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
		{
			// For example, with 256 FF addresses this gives (256-16)/10 = 24 rows and no extra
			// row. Other types get count/10 full rows plus m_lAddRow = 1 for the remainder.
			m_lRowCount = Convert.ToInt32((m_lAddressCount - 16) / 10);
			m_lAddRow = 0;
		}
		else
		{
			m_lRowCount = Convert.ToInt32(m_lAddressCount / 10);
		}

		// Due time and period are both Infinite, so the timer exists but stays idle until it is
		// changed.
		m_tClearError = new System.Threading.Timer(new TimerCallback(ClearError), null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
		{
			Icon=MainDialog.m_icoDPMon;
			pictureLeft.Image = MainDialog.m_bmpDPMon;
		}
		else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
		{
			Icon=MainDialog.m_icoDPMonRep;
			pictureLeft.Image = MainDialog.m_bmpDPMonRep;
		}
		else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
		{
			Icon=MainDialog.m_icoPbMaster;
			pictureLeft.Image = MainDialog.m_bmpPbMaster;
		}
		else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1	 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
		{
			Icon=MainDialog.m_icoPA1Mon;
			pictureLeft.Image = MainDialog.m_bmpPA1Mon;
		}
		else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 	   || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
		{
			Icon=MainDialog.m_icoPA2Mon;
			pictureLeft.Image = MainDialog.m_bmpPA2Mon;
		}
		else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
		{
			Icon=MainDialog.m_icoPNMon;
			pictureLeft.Image = MainDialog.m_bmpPNMon;
		}

		// Profinet shows no address grid, so the grid, the update controls and the layer selector
		// are hidden; only the segment cell and a telegram window remain.
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
		{	
			dataGridView1.Visible = false;
			checkDynamic.Visible = false;
			buttonReload.Visible = false;

			trackBar1.Visible = false;
	
			trackLabel0.Visible = false;
			trackLabel1.Visible = false;
			trackLabel2.Visible = false;
			trackLabel3.Visible = false;
			trackLabel4.Visible = false;
		}	

		pictureRight.Image = MainDialog.m_bmpLogo;
		identControl.BackColor = MainDialog.m_clrBackground;
		labelIdent1.BackColor = MainDialog.m_clrBackground;
		labelIdent2.BackColor = MainDialog.m_clrBackground;
		{
			// If a wider logo puts pictureRight's left edge inside the label, the label is
			// shortened to end 6 px before the picture. For example, label left 147 and picture
			// left 500 give a width of 347.
			if (pictureRight.Left < labelIdent2.Right)
				labelIdent2.Width = pictureRight.Left - 6 - labelIdent2.Left;
		}

		// Both arrays are sized to the address count, so index m_lAddressCount is never valid
		// here. The segment-wide entry lives in the main dialog's tables instead.
		m_dwVisibleStatusList = new uint[m_lAddressCount];
	    m_dwStatusList = new uint[m_lAddressCount];

		for (int i = 0; i < m_lAddressCount; i++)
		{
			m_dwVisibleStatusList[i] = 0;
			m_dwStatusList[i] = 0;
		}
		
    	// The height between the segment grid top and the status bar is shared by the address rows
    	// plus 1.5 rows for the segment cell. For example, 519-3-108 = 408 px and 13 rows give
    	// 408/14.5 = 28 px per row and a 42 px segment grid.
    	m_lRowHeight = Convert.ToInt32((Convert.ToDouble(axisFdtStatusBar2Ctrl1.Top - 3 - dataGridView2.Top))/(Convert.ToDouble(m_lRowCount + m_lAddRow + 1.5)));
    	dataGridView2.Height = Convert.ToInt32(1.5*m_lRowHeight);

		// The address grid starts one pixel above the segment grid's bottom so their borders
		// overlap, and it fills the space down to 3 px above the status bar.
		dataGridView1.Top = dataGridView2.Bottom-1;
		dataGridView1.Height = (axisFdtStatusBar2Ctrl1.Top - 3 - dataGridView2.Bottom);

		// Initial width per column, for example (650-3)/10 = 64.7, rounded to 65;
		// dataGridView1_SizeChanged later spreads the remainder exactly.
		m_lColumnWidth = Convert.ToInt32(Convert.ToDouble(dataGridView1.ClientSize.Width-3)/10);

		// Must precede PopulateDataGridView, which expects the 10 columns and the single segment
		// column to exist.
		SetUpDataGridView();
    	PopulateDataGridView();

		// Called directly to apply the fractional row and column distribution now that the rows
		// exist.
		dataGridView1_SizeChanged(null, null);
        this.OnLanguageChanged();

		SetUpTrackBar();
		SetUpLabels();
    
		// Checking the box runs checkDynamic_CheckedChanged, which starts the background update
		// thread.
		checkDynamic.Checked = true;

		if (m_mainDialog.m_bStandAlone)
		{
			m_mainDialog.CountOnlineAppl(true);
		}

		// For Profinet the update that was just started is stopped again by unchecking, and no
		// refresh timer is created.
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
		{
			checkDynamic.Checked = false;
		}
		else
		{
			if (m_tRefresh == null)
			{
				m_tRefresh = new System.Windows.Forms.Timer();

				// The tick interval is fixed at one second and does not use m_dwUpdateRate.
				m_tRefresh.Interval = 1000;
				m_tRefresh.Enabled = true;

				m_tRefresh.Tick += new System.EventHandler( this.m_tRefresh_Tick );
			}
		}
			
		// Event logging is started unless that feature is denied or already running. A non-empty
		// error string switches to generating events from statistics and returns, which also skips
		// the Profinet telegram below.
		if (((m_mainDialog.m_eDeniedFeatures & MainDialog.eDeniedFeatures.EventDefinitions) == 0) && (m_mainDialog.m_bEventLogging == false))
		{
			string strError = m_mainDialog.StartEventLogging();
			if (strError.Length > 0)
			{
				m_mainDialog.m_bGenerateEventsFromStatistics = true;

				if (MainDialog.m_bLogging) Trace.WriteLine("isFieldDiag:    now events are generated from statistic values");
				return;
			}
		}
		
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
		{	
			// Paints the segment cell as ok (0x100) because Profinet gets no per-address status
			// here.
			ShowAddressStatus(-1, 0x100);

			m_telegram = new Telegram();

			// In Profinet mode this window is only a host: it hides itself, and
			// m_telegram_FormClosed closes it when the telegram window closes.
			m_telegram.FormClosed += new FormClosedEventHandler(m_telegram_FormClosed);
			m_telegram.m_lAddress = -1;
			m_telegram.m_mainDialog = m_mainDialog;
           	m_telegram.m_eFieldbusType = m_mainDialog.m_eFieldbusType;
            m_telegram.m_iBaudRate = m_mainDialog.m_iBaudRate;
			m_telegram.AdjustStartPosition(this);
			m_telegram.Show();

			this.Hide();
		}
	}

	#region Handle_DataGridViewMouseUp

	/// <summary>
	/// Right-clicks only; the grid's own selection handling stays unchanged.
	/// </summary>
	void dataGridView1_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			Handle_MouseUp(e.X, e.Y, false);
		}
	}

	void dataGridView2_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
		if (e.Button == MouseButtons.Right)
		{
			Handle_MouseUp(e.X, e.Y, true);
		}
	}

	/// <summary>
	/// Opens the matching context menu at the click point. For the grid it uses the cell recorded
	/// by CellMouseMove, not X and Y. For example, row 3 and column 4 give address 34, or 50 on
	/// Foundation Fieldbus, and no menu appears for an out-of-range or inactive address.
	/// </summary>
	void Handle_MouseUp(int X, int Y, bool bIsSegment)
	{
		if (bIsSegment)
		{
			m_lCurrentAddress = -1;
		}
		else
		{
			m_lCurrentAddress = Convert.ToInt32(m_lCurrentRow * 10 + m_lCurrentColumn);
			if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			{
				m_lCurrentAddress = m_lCurrentAddress + 16;
			}

			if (m_lCurrentAddress < 0 || m_lCurrentAddress >= m_lAddressCount || m_dwVisibleStatusList[m_lCurrentAddress] == 0)
				return;
		}
							
		// In layer 0 the first item (telegram) is hidden in both menus, matching
		// Handle_CellDoubleClick, which ignores layer 0.
		if (m_lLayer == 0)
		{
			m_contextMenuStrip.Items[0].Visible = false;
			m_contextMenuStrip_Segment.Items[0].Visible = false;
		}
		else
		{
			m_contextMenuStrip.Items[0].Visible = true;
			m_contextMenuStrip_Segment.Items[0].Visible = true;
		}

		if (bIsSegment)
		{
			m_contextMenuStrip_Segment.Show(dataGridView2, new System.Drawing.Point(X, Y));
		}
		else
		{
			m_contextMenuStrip.Show(dataGridView1, new System.Drawing.Point(X, Y));
		}
	}

	/// <summary>
	/// Tracks the hovered cell so that a later right-click knows its address.
	/// </summary>
	void dataGridView1_CellMouseMove(System.Object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
	{
		m_lCurrentRow = e.RowIndex;
		m_lCurrentColumn = e.ColumnIndex;
	}

	void dataGridView1_CellDoubleClick(System.Object Sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		Handle_CellDoubleClick(e.RowIndex, e.ColumnIndex, false);
	}

	/// <summary>
	/// The segment grid has one cell, so every double-click on it means the segment.
	/// </summary>
	void dataGridView2_CellDoubleClick(System.Object Sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		Handle_CellDoubleClick(0, 0, true);
	}

	/// <summary>
	/// Opens the telegram window for the cell's address, or for the segment when bIsSegment is set.
	/// An open telegram for the same target is brought to front. One for another target is closed
	/// only if the user answers Yes, otherwise it stays in front and nothing new opens.
	/// </summary>
	void Handle_CellDoubleClick(int iRow, int iColumn, bool bIsSegment)
	{
		if (m_lLayer == 0)
			return;

		int lAddress = -1;
		if (!bIsSegment)
		{
			lAddress = Convert.ToInt32(iRow*10 + iColumn);
			if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
				lAddress = lAddress + 16;

			// Cells beyond the last address, such as the filler cells of the extra row, do
			// nothing.
			if (lAddress >= m_lAddressCount)
				return;
		}
	
		if (m_telegram!=null)
		{
			if (!m_telegram.IsDisposed)
			{
				// Two negative addresses both mean the segment, so they count as the same target
				// even if the values differ.
				if ((m_telegram.m_lAddress < 0 && lAddress < 0) || (m_telegram.m_lAddress == lAddress))
				{
					m_telegram.BringToFront();
					return;
				}
				else
				{
					DialogResult response = MessageBox.Show(MainDialog.Translate("Id_TelegramMustBeClosed"),"", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (response == DialogResult.No)
					{
						m_telegram.BringToFront();
						return;
					}
					m_telegram.Close();
					m_telegram = null;
				}
			}
		}

		m_telegram = new Telegram();
		if (lAddress < 0)
		{
			m_telegram.m_lAddress = -1;
		}
		else
		{
			m_telegram.m_lAddress = lAddress;
		}
		m_telegram.m_mainDialog = m_mainDialog;
		m_telegram.m_eFieldbusType = m_mainDialog.m_eFieldbusType;
        m_telegram.m_iBaudRate = m_mainDialog.m_iBaudRate;

		m_telegram.AdjustStartPosition(this);
		m_telegram.Show();
	}
	#endregion

	#region Close

	/// <summary>
	/// Runs AsyncClose on a thread-pool thread via BeginInvoke, so that joining the update thread
	/// does not block the UI.
	/// </summary>
	private delegate void AsyncCloseDelegate();

	/// <summary>
	/// Requests the stop again and blocks until the update thread ends.
	/// </summary>
	public void AsyncClose()
    {   	
        if (m_bThreadFinished==false)
        {
            adt.bStop = true;
            t.Join();
        }
    }


	/// <summary>
	/// Runs on the pool thread after AsyncClose. EndInvoke completes the asynchronous call and
	/// rethrows any exception from it, then CloseMe closes the form on the UI thread.
	/// </summary>
	public void CloseCallback(IAsyncResult ar)
    {
		AsyncResult res = (AsyncResult)ar;
		AsyncCloseDelegate dlgt = (AsyncCloseDelegate)res.AsyncDelegate;

		dlgt.EndInvoke(ar);
		CloseMe();
    }

	/// <summary>
	/// Releases everything this window started. If the update thread is still running, the close is
	/// cancelled, the thread is joined in the background and Close is issued again through
	/// CloseCallback. That second pass repeats the cleanup, so the steps here must tolerate running
	/// twice.
	/// </summary>
	private void Status_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		// With no main dialog, or embedded without a pump, Status_Shown did no setup, so there is
		// nothing to release.
		if (m_mainDialog == null)
		{
			return;
		}
		
		if (!m_mainDialog.m_bStandAlone)
		{
			if (m_mainDialog.m_pPump == null)
			{
				return;
			}
		}
		
		if (m_tRefresh != null)
		{
			m_tRefresh.Stop();
		}
				
		if (m_tClearError != null)
		{
			m_tClearError.Dispose();
		}
		
		// Resets the shared status of every layer and address to empty, so other views do not keep
		// showing stale colours.
		m_mainDialog.m_bGenerateEventsFromStatistics = false;

		for (int i=0; i < m_mainDialog.m_deviceStatus.Length; i++)
		{
			for (int j=0; j < m_mainDialog.m_deviceStatus[i].m_eStatus.Length; j++)
			{
				m_mainDialog.m_deviceStatus[i].m_eStatus[j] = EventDefinitions.AddressStatus.eEmpty;
			}
		}
			
		m_mainDialog.StopEventLogging();
		
		// The flag ensures the standalone online-application count is decreased only once across
		// both closing passes.
		if (!m_bApplicationIsSetToOffline)
		{
			m_bApplicationIsSetToOffline = true;

			if (m_mainDialog.m_bStandAlone)
			{	
				m_mainDialog.CountOnlineAppl(false);
			}
		}
			
		// Child windows are closed, and only the statistics reference is cleared here; the
		// telegram handler clears its own reference only in Profinet mode.
		if (m_telegram != null)
		{
			m_telegram.Close();
		}
		if (m_statistic != null)
		{
			m_statistic.Close();
			m_statistic = null;
		}			
		if (m_oscilloscope != null)
		{
			m_oscilloscope.Close();
		}
		if (m_eventLog != null)
		{
			m_eventLog.Close();
		}

        // Cancelling keeps the form alive until the background join finishes and CloseMe runs;
        // while the thread is running, each pass through here starts another join.
        if (m_bThreadFinished == false)
		{
			adt.bStop = true;
            AsyncCloseDelegate dlgt = new AsyncCloseDelegate(AsyncClose);
			dlgt.BeginInvoke(new AsyncCallback(CloseCallback), null);
			e.Cancel = true;
		}
	}

	private delegate void CloseMeDelegate ();

	/// <summary>
	/// Closes the form on its own thread. From another thread the call is re-invoked through
	/// Invoke, and failures such as an already disposed handle are only traced.
	/// </summary>
	public void CloseMe ()
	{
		if (this.InvokeRequired)
        {
			try
			{
				CloseMeDelegate dlgt = new CloseMeDelegate (CloseMe);
				this.Invoke (dlgt);
			}
			catch (Exception ex)
			{
				if (MainDialog.m_bLogging) Trace.WriteLine(string.Format("isFieldDiag:    Error during async. excecution: {0}", ex.Message));
			}
				
			return;
		}
		
        Close ();
	}

	#endregion

	#region WinFormHandlers

	/// <summary>
	/// Recomputes the split between the segment grid and the address grid for the new form height.
	/// It uses a local row height, so m_lRowHeight keeps its value from Status_Shown.
	/// </summary>
	private void Status_SizeChanged(object Sender, System.EventArgs e)
	{
    	int lRowHeight = Convert.ToInt32((Convert.ToDouble(axisFdtStatusBar2Ctrl1.Top - 3 - dataGridView2.Top))/(Convert.ToDouble(m_lRowCount + m_lAddRow + 1.5)));
    	dataGridView2.Height = Convert.ToInt32(1.5*lRowHeight);

		dataGridView1.Top = dataGridView2.Bottom-1;
		dataGridView1.Height = (axisFdtStatusBar2Ctrl1.Top - 3 - dataGridView2.Bottom);
	}

	/// <summary>
	/// Spreads the client area over 10 columns and all rows using a running fractional total, so
	/// rounding never accumulates. For example, a 636 px wide client gives 63.3 px per column: 63,
	/// then 127-63 = 64, then 190-127 = 63, and the widths sum to 633.
	/// </summary>
	private void dataGridView1_SizeChanged(object Sender, System.EventArgs e)
	{
    	double fRowHeight;
        double fColumnWidth, over;
        Size dgvSize = dataGridView1.ClientSize;

       	fColumnWidth = Convert.ToDouble(dgvSize.Width-3) / 10;

		over = 0;
   		foreach (DataGridViewColumn dgvColumn in dataGridView1.Columns)
   		{
    		int lColumnWidth = Convert.ToInt32(over + fColumnWidth) - Convert.ToInt32(over);

		    dgvColumn.Width =  lColumnWidth;
		    over = over + fColumnWidth;
		}
         
		// Same distribution for rows; the -3 leaves room for the borders, so no scroll bar appears
		// (ScrollBars is None).
		fRowHeight = Convert.ToDouble(dataGridView1.ClientSize.Height-3) / (m_lRowCount + m_lAddRow);

	    over = 0;
         
        foreach(DataGridViewRow dgvRow in dataGridView1.Rows)
        {
        	int lRowHeight = Convert.ToInt32(over + fRowHeight) - Convert.ToInt32(over);
            over = over + fRowHeight;            
            dgvRow.Height = lRowHeight;
   		}
	}

	/// <summary>
	/// Fits the one segment cell to the grid. The guards cover resize events that fire from the
	/// designer code before the column and row are created.
	/// </summary>
	private void dataGridView2_SizeChanged(object Sender, System.EventArgs e)
    {
		if (dataGridView2.Columns == null || dataGridView2.Columns.Count == 0)
		{
			return;
		}
		dataGridView2.Columns[0].Width =  dataGridView2.ClientSize.Width-3;

		if (dataGridView2.Rows == null || dataGridView2.Rows.Count == 0)
		{
			return;
		}
		dataGridView2.Rows[0].Height = dataGridView2.ClientSize.Height-3;
	}
    #endregion

    #region context menu

    /// <summary>
    /// Shared by both menus. The action comes from MergeIndex (0 telegram, 1 statistics, 2
    /// oscilloscope, 3 event log), not from the item position, because the position of each item
    /// depends on which items the fieldbus type and denied features allowed. The target is
    /// m_lCurrentAddress from Handle_MouseUp.
    /// </summary>
    void m_contextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
		if (e.ClickedItem.MergeIndex == 0)
		{	// telegram
            if (m_telegram!=null)
            {
                if (!m_telegram.IsDisposed)
                {
                    if ((m_telegram.m_lAddress < 0 && m_lCurrentAddress < 0) || (m_telegram.m_lAddress == m_lCurrentAddress))
                    {
                        m_telegram.BringToFront();
                        return;
                    }
                    else
                    {
						// The menus are closed before the message box so that they are not left
						// open over the question.
						m_contextMenuStrip.Close();
						m_contextMenuStrip_Segment.Close();
						
                        DialogResult response = MessageBox.Show(MainDialog.Translate("Id_TelegramMustBeClosed"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (response == DialogResult.No)
                        {
                            m_telegram.BringToFront();
                            return;
                        }
                        m_telegram.Close();
                        m_telegram = null;
                    }
                }
            }

			m_telegram = new Telegram();
			if (m_lCurrentAddress < 0)
			{
				m_telegram.m_lAddress = -1;
			}
			else
			{
				m_telegram.m_lAddress = m_lCurrentAddress;
			}

            m_telegram.m_mainDialog = m_mainDialog;
			m_telegram.m_eFieldbusType = m_mainDialog.m_eFieldbusType;			
			m_telegram.m_iBaudRate = m_mainDialog.m_iBaudRate;
			
            m_telegram.AdjustStartPosition(this);
			m_telegram.Show();
		}	
		else if (e.ClickedItem.MergeIndex == 1)
		{	// statistics
			// Opening statistics forces dynamic updates on. The previous state is stored first and
			// m_bSwitchAutomaticUpdateOn stops the change handler from overwriting it;
			// m_statistic_FormClosed restores the state.
			m_bLastUpdateState = checkDynamic.Checked;
			m_bSwitchAutomaticUpdateOn = true;

			// If the box is already checked, CheckedChanged does not fire, so no second update
			// thread is started.
			checkDynamic.Checked = true;

			m_bSwitchAutomaticUpdateOn = false;

			if (m_statistic!=null)
			{
				if (!m_statistic.IsDisposed)
				{
					if ((m_statistic.m_lAddress < 0 && m_lCurrentAddress < 0) || (m_statistic.m_lAddress == m_lCurrentAddress))
					{
						m_statistic.BringToFront();
						return;
					}
					else
					{
						m_contextMenuStrip.Close();
						m_contextMenuStrip_Segment.Close();
						
						DialogResult response = MessageBox.Show(MainDialog.Translate("Id_StatisticsMustBeClosed"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (response == DialogResult.No)
						{
							m_statistic.BringToFront();
							return;
						}
						m_statistic.Close();
						m_statistic = null;
					}
				}
			}

			// The new statistics window starts on the current layer; after this, trackbar moves no
			// longer change its layer (see trackBar1_Scroll).
			m_lLayerStatistics = m_lLayer;
			m_statistic = new Statistic();

			m_statistic.FormClosed += new FormClosedEventHandler(m_statistic_FormClosed);

			if (m_lCurrentAddress < 0)
			{
				m_statistic.m_lAddress = -1;
			}
			else
			{
				m_statistic.m_lAddress = m_lCurrentAddress;
			}

			m_statistic.m_mainDialog = m_mainDialog;
			m_statistic.AdjustStartPosition(this);
			m_statistic.Show();
		}
		else if (e.ClickedItem.MergeIndex == 2)
		{    	// Oscilloscope
			// The oscilloscope is not tied to an address, so any open instance is reused
			// regardless of the selection.
			if (m_oscilloscope != null && !m_oscilloscope.IsDisposed)
			{
				m_oscilloscope.BringToFront();
				return;
			}
			
			// Resets the main dialog's oscilloscope data counter before the new dialog starts.
			m_mainDialog.m_dwOsciDataCount = 0;
			m_oscilloscope = new OsciDialog();

			m_oscilloscope.m_mainDialog = m_mainDialog;
			m_oscilloscope.m_eFieldbusType = m_mainDialog.m_eFieldbusType;
			m_oscilloscope.SetOnline(m_bOnline);
			m_oscilloscope.AdjustStartPosition(this);
			
			m_oscilloscope.Show();
		}
		else if (e.ClickedItem.MergeIndex == 3)
		{	// Eventlog
			if (m_eventLog!=null)
			{
				if (!m_eventLog.IsDisposed)
				{
					if ((m_eventLog.m_lAddress < 0 && m_lCurrentAddress < 0) || (m_eventLog.m_lAddress == m_lCurrentAddress))
					{
						m_eventLog.BringToFront();
						return;
					}
					else
					{
						m_contextMenuStrip.Close();
						m_contextMenuStrip_Segment.Close();
						
						DialogResult response = MessageBox.Show(MainDialog.Translate("Id_EventLogMustBeClosed"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (response == DialogResult.No)
						{
							m_eventLog.BringToFront();
							return;
						}
						m_eventLog.Close();
						m_eventLog = null;
					}
				}
			}

			m_eventLog = new EventLog();
			if (m_lCurrentAddress < 0)
			{
				m_eventLog.m_lAddress = -1;
			}
			else
			{
				m_eventLog.m_lAddress = m_lCurrentAddress;
			}
			m_eventLog.m_mainDialog = m_mainDialog;
			m_eventLog.SetOnline(m_bOnline);
			m_eventLog.AdjustStartPosition(this);
			m_eventLog.Show();
		}
	}

	/// <summary>
	/// Restores the dynamic-update state from before the statistics window forced it on, and drops
	/// the reference so that the refresh tick stops requesting statistics for the window.
	/// </summary>
	private void m_statistic_FormClosed(object sender, FormClosedEventArgs e)
	{
		checkDynamic.Checked = m_bLastUpdateState;
		m_statistic = null;
	}

	/// <summary>
	/// In Profinet mode the status window has no view of its own, so closing the telegram closes it
	/// too.
	/// </summary>
	private void m_telegram_FormClosed(object sender, FormClosedEventArgs e)
	{
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
		{
			m_telegram = null;
			this.Close();
		}
	}
	#endregion

	#region TrackBar-Funktionen

	/// <summary>
	/// Updates the shared layer. The statistics layer follows only while no statistics window is
	/// open, and a new state request for the layer is sent.
	/// </summary>
	private void trackBar1_Scroll(object sender, System.EventArgs e)
	{
		m_lLayer = trackBar1.Value;

		if (m_statistic == null)
		{
			m_lLayerStatistics = m_lLayer;
		}

		GetCompleteBusStatus();
	}

	#endregion

	#region Button-Funktionen

	/// <summary>
	/// Manual refresh used while dynamic updates are off: requests the bus state and flags one
	/// statistics round for the next tick.
	/// </summary>
	private void buttonReload_Click(object sender, System.EventArgs e)
	{
		GetCompleteBusStatus();
		m_bRefreshStatistics = true;
	}

	/// <summary>
	/// The toolbar telegram always targets the segment (-1). It is compared against
	/// m_lCurrentAddress, so after a grid right-click an open segment telegram counts as another
	/// target.
	/// </summary>
	private void buttonTelegram_Click(object sender, System.EventArgs e)
	{	
        if (m_telegram != null)
        {
            if (!m_telegram.IsDisposed)
            {
                if ((m_telegram.m_lAddress < 0 && m_lCurrentAddress < 0) || (m_telegram.m_lAddress == m_lCurrentAddress))
                {
                    m_telegram.BringToFront();
                    return;
                }
                else
                {
                    DialogResult response = MessageBox.Show(MainDialog.Translate("Id_TelegramMustBeClosed"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (response == DialogResult.No)
                    {
                        m_telegram.BringToFront();
                        return;
                    }
                    m_telegram.Close();
                    m_telegram = null;
                }
            }
        }

		m_telegram = new Telegram();
		m_telegram.m_lAddress = -1;		
		m_telegram.m_mainDialog = m_mainDialog;
		m_telegram.m_eFieldbusType = m_mainDialog.m_eFieldbusType;
        m_telegram.m_iBaudRate = m_mainDialog.m_iBaudRate;

		m_telegram.AdjustStartPosition(this);
		m_telegram.Show();
	}
	
	/// <summary>
	/// Same flow as the statistics menu item, but always for the whole segment (address -1).
	/// </summary>
	private void buttonStatistics_Click(object sender, System.EventArgs e)
	{
			m_bLastUpdateState = checkDynamic.Checked;
			m_bSwitchAutomaticUpdateOn = true;

			checkDynamic.Checked = true;
			
			m_bSwitchAutomaticUpdateOn = false;

		if (m_statistic!=null)
		{
			if (!m_statistic.IsDisposed)
			{
				if ((m_statistic.m_lAddress < 0 && m_lCurrentAddress < 0) || (m_statistic.m_lAddress == m_lCurrentAddress))
				{
					m_statistic.BringToFront();
					return;
				}
				else
				{
					DialogResult response = MessageBox.Show(MainDialog.Translate("Id_StatisticsMustBeClosed"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (response == DialogResult.No)
					{
						m_statistic.BringToFront();
						return;
					}
					m_statistic.Close();
					m_statistic = null;
				}
			}
		}
		
		m_lLayerStatistics = m_lLayer;
		m_statistic = new Statistic();
        
        m_statistic.FormClosed += new FormClosedEventHandler(m_statistic_FormClosed);
           
        m_statistic.m_lAddress = -1;
        m_statistic.m_mainDialog = m_mainDialog;

		m_statistic.AdjustStartPosition(this);
		m_statistic.Show();
	}

	private void buttonOsci_Click(object sender, System.EventArgs e)
	{
		if (m_oscilloscope!=null)
		{
			if (!m_oscilloscope.IsDisposed)
			{
				m_oscilloscope.BringToFront();
				return;
			}
		}
		
		m_mainDialog.m_dwOsciDataCount = 0;
		m_oscilloscope = new OsciDialog();
		
		m_oscilloscope.m_mainDialog = m_mainDialog;
		m_oscilloscope.m_eFieldbusType = m_mainDialog.m_eFieldbusType;
		m_oscilloscope.SetOnline(m_bOnline);
		m_oscilloscope.AdjustStartPosition(this);
		m_oscilloscope.Show();
	}

	/// <summary>
	/// Turning dynamic updates on disables the reload button, starts a new update thread with the
	/// shared adt and shows the diagnosing item as busy, or as a warning when offline. Turning it
	/// off sets the shared stop flag and re-enables reload. The choice is remembered unless it was
	/// forced by opening statistics.
	/// </summary>
	private void checkDynamic_CheckedChanged(object sender, System.EventArgs e)
	{	
		if (checkDynamic.Checked == true) 
		{
			buttonReload.Enabled = false;
			m_bThreadFinished = false;
            adt.bStop = false;
            adt.parent = this;

            // adt is shared across starts; the new thread uses the bStop flag that was just reset
            // above.
            t = new System.Threading.Thread(new ThreadStart(adt.ThreadProc));
            t.Start();

			if (m_bOnline)
			{
				SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_DIAGNOSING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtBusy);
			}
			else
			{
				SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_DIAGNOSING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtWarning);
			}
		}
		else 
		{	
			adt.bStop = true;
			buttonReload.Enabled = true;
			SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_DIAGNOSING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtWarning);
		}

		if (m_bSwitchAutomaticUpdateOn == false)
		{
			m_bLastUpdateState = checkDynamic.Checked;
		}
	}

	#endregion

	#region TrackBar-Handling

	/// <summary>
	/// Sets the value from the click position, because LargeChange is 0 and clicking beside the
	/// thumb would not move it. The 13 px margins at both ends are excluded. For example, on a 200
	/// px bar a click at X=100 gives (87/174)*4 = 2, and clicks in either margin round to 0 or 4.
	/// </summary>
	private void trackBar1_MouseDown(object sender, MouseEventArgs e)
	{
		double dPosition = ((Convert.ToDouble(e.X)-13)/(trackBar1.Width-26))*(trackBar1.Maximum - trackBar1.Minimum);
		trackBar1.Value = Convert.ToInt32(dPosition);

		// The handler is called directly because setting Value in code does not raise Scroll.
		if (m_lLayer != trackBar1.Value)
			trackBar1_Scroll(null, null);
	}
    
    /// <summary>
    /// SmallChange is 0, so the arrow keys step the value here, clamped to 0..4, and then the same
    /// layer update as a scroll runs.
    /// </summary>
    private void trackBar1_KeyDown(object sender, KeyEventArgs e)
    {
		if ((e.KeyCode == Keys.Left) && (trackBar1.Value > 0))
			trackBar1.Value = trackBar1.Value - 1;

		if ((e.KeyCode == Keys.Right) && (trackBar1.Value < 4))
			trackBar1.Value = trackBar1.Value + 1;

		if (m_lLayer != trackBar1.Value)
			trackBar1_Scroll(null, null);
    }

	#endregion

	#region Anzeige-Funktionen

	/// <summary>
	/// Reflects the connection state in the status bar items and the update controls, and passes it
	/// on to every open child window.
	/// </summary>
	public void SetOnline(bool bOnline)
	{	
		if (bOnline)
		{
			SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_COMMUNICATING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtWarning);

			if (m_bStatusUpdate)
			{
				SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_DIAGNOSING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtBusy);
			}
			else
			{
				SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_DIAGNOSING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtWarning);
			}
		}
		else
		{
			SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_COMMUNICATING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtError);
			SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.SB_DIAGNOSING,(uint)isFdtStatusBar4lib.tagEnumStatusKinds.sbtWarning);
		}

		// Also releases the GetCompleteBusStatus handshake, so a request lost while the connection
		// changed does not block further requests.
		m_bStatusReceived = true;
		m_bOnline = bOnline;
		m_bPause = !bOnline;
		checkDynamic.Enabled = bOnline;
        // While dynamic updates run, the reload button stays disabled when the state goes online.
        if (!bOnline || !m_bStatusUpdate)
        {
            buttonReload.Enabled = bOnline;
        }

		if (m_telegram!=null) m_telegram.SetOnline(bOnline);
		if (m_statistic!=null) m_statistic.SetOnline(bOnline);
		if (m_oscilloscope!=null) m_oscilloscope.SetOnline(bOnline);
		if (m_eventLog!=null) m_eventLog.SetOnline(bOnline);
	}

	#region Busstatus
  

	/// <summary>
	/// Decodes one status byte per address for the layer that was sent. Display layers 0 and 1 are
	/// served by layer 1 data and layers 3 and 4 by layer 3, and data for any other layer is
	/// ignored. A null array marks the status invalid and paints every cell, and the segment, as
	/// inactive.
	/// </summary>
	public void SetStatus(byte byLayer, Array pData)
	{
		if (pData != null)
		{
			m_bInvalidStatus = false;
			byte bySendLayer = 0;
			switch (m_lLayer)
			{
				case 0:
					bySendLayer = 1;
                    break;
				case 1:
					bySendLayer = 1;
					break;
				case 2:
					bySendLayer = 2;
					break;
				case 3:
					bySendLayer = 3;
					break;
				case 4:
					bySendLayer = 3;
					break;
			}
		
			if (bySendLayer == byLayer)
			{
				int i = 0;
			
				foreach(byte item in pData)
            	{
					UInt32 dwState = 0;
					UInt32 tempStatus = 0;

					// The array may hold more bytes than there are addresses; the extra bytes are
					// ignored.
					if (i >= m_lAddressCount)
						break;

					// The existing device status keeps its upper bytes (for example a severity set
					// by a timeout) and only its low role byte is replaced.
					tempStatus = (uint)m_mainDialog.m_deviceStatus[(int)byLayer].m_eStatus[i];
					tempStatus = tempStatus & 0xffffff00;
					
					// Bit 0x80 marks a master (low byte 0x01), otherwise a slave (0x02), and the
					// low nibble selects the severity. For example, 0x83 gives 0x301 (fault,
					// master) and 0x02 gives 0x202 (warning, slave). Any other byte leaves dwState
					// at 0, meaning an inactive address.
					switch (item)
					{
						case 0x01:
							dwState = 0x102;
							tempStatus |= 0x02;
							break;
						case 0x02:
							dwState = 0x202;
							tempStatus |= 0x02;
							break;
						case 0x03:
							dwState = 0x302;
							tempStatus |= 0x02;
							break;
						case 0x04:
							dwState = 0x402;
							tempStatus |= 0x02;
							break;

						case 0x81:
							dwState = 0x101;
							tempStatus |= 0x01;
							break;
						case 0x82:
							dwState = 0x201;
							tempStatus |= 0x01;
							break;
						case 0x83:
							dwState = 0x301;
							tempStatus |= 0x01;
							break;
						case 0x84:
							dwState = 0x401;
							tempStatus |= 0x01;
							break;
					}
				  
					m_mainDialog.m_deviceStatus[(int)byLayer].m_eStatus[i] = (EventDefinitions.AddressStatus)tempStatus;
					m_dwStatusList[i] = dwState;

					if (m_mainDialog != null)
					{
						// An inactive address clears its stored ident number, so no stale vendor
						// text is shown if it comes back.
						if (dwState == 0 && i < m_mainDialog.m_wIdentNumbers.Length)
						{
							m_mainDialog.m_wIdentNumbers[i] = 0;
						}
					}
					i++;
            	}
			}
		}
		else
		{
			m_bInvalidStatus = true;
			for (int i = 0; i < m_lAddressCount; i++)
			{
                ShowAddressStatus(i, 0);
			}
            ShowAddressStatus(-1, 0);
		}

		// Releases the handshake so that GetCompleteBusStatus may send the next request.
		m_bStatusReceived = true;
	}

	/// <summary>
	/// Handles replies from the communication layer. A reply with the wrong parameter count or
	/// types returns early and is not passed on. Channel lists are copied, statistics are routed by
	/// API type, and a completion message triggers a full repaint. Every reply that gets through is
	/// forwarded to the open event-log window.
	/// </summary>
	public void SendMessage(GeneralMessage message)
	{
		switch (message.type)
		{
			case eGeneralMessageType.GetStateResult:
                if (message.parameters.Count != 3) return;

				uint dwError = 0xff;
                try { dwError = (UInt32)message.parameters[0]; } 
                catch { return; }
				break;

			case eGeneralMessageType.GetChannelListResult:				
				if (message.parameters.Count != 2) return;

				uint dwError1 = 0xff;
				isPBmonAPI.tChannelList list = new isPBmonAPI.tChannelList();
				try { dwError1 = (UInt32)message.parameters[0]; list = (isPBmonAPI.tChannelList)message.parameters[1]; }
				catch { return; }
				
				if (dwError1 == 0)
				{
					// Allocated once and reused; exactly 128 bytes are copied, one per address
					// index.
					if (m_ChannelList.byData == null)
					{
						m_ChannelList.byData = new byte[128];
					}
					Array.Copy(list.byData, m_ChannelList.byData, 128);
				}
				break;

            case eGeneralMessageType.GetStatisticsResult:				
				if (message.parameters.Count != 4) return;

				UInt32 dwError4 = 0xff;
				byte byLayer = 0xff;
				byte byAddress = 0xff;
				tStatisticsData oStatisticsData = new tStatisticsData();

                try
                {
                    dwError4 = (UInt32)message.parameters[0];
                    byLayer = (byte)message.parameters[1];
                    byAddress = (byte)message.parameters[2];
                    oStatisticsData = (tStatisticsData)message.parameters[3];

                }
                catch { return; }

				if (dwError4 == 0)
				{						
						switch (m_mainDialog.m_eApiType)
						{
							case MainDialog.eApiType.PB:
								HandleStatisticDataPB(byLayer, byAddress, oStatisticsData.byData);
								break;
							case MainDialog.eApiType.FF:
								HandleStatisticDataFF(byLayer, oStatisticsData.byData);
								break;
						}
				}

				break;

			// In standalone mode the refresh tick sends a StatisticsCompleted request, and this
			// reply is where the grid is then repainted.
			case eGeneralMessageType.StatisticsCompleted:
				ShowCompleteAddressStatus();
				break;

			case eGeneralMessageType.StartEventLogResult:
                if (message.parameters.Count != 1) return;

				uint dwError2 = 0;
                try { dwError2 = (UInt32)message.parameters[0]; }
                catch { return; }

				break;
		}

		if (m_eventLog != null)
		{
			m_eventLog.SendMessage(message);
		}
	}

	/// <summary>
	/// Styles both grids as read-only, single-select, header-less tables and builds initial context
	/// menus. OnLanguageChanged later replaces those menus with translated ones. It also shows the
	/// statistics and oscilloscope buttons only when the matching segment menu items were added.
	/// </summary>
	private void SetUpDataGridView ()
	{
    	this.Controls.Add(dataGridView1);

    	dataGridView1.ColumnCount = 10;
    	DataGridViewCellStyle columnHeaderStyle = dataGridView1.ColumnHeadersDefaultCellStyle;
    
    	columnHeaderStyle.BackColor = Color.Navy;
    	columnHeaderStyle.ForeColor = Color.White;
    	columnHeaderStyle.Font = new Font(dataGridView1.Font, FontStyle.Bold);

    	dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
    	dataGridView1.AutoSizeColumnsMode =  DataGridViewAutoSizeColumnsMode.None;
		dataGridView1.AutoSizeRowsMode =  DataGridViewAutoSizeRowsMode.None;
		
	    dataGridView1.ColumnHeadersBorderStyle =  DataGridViewHeaderBorderStyle.Raised;
       	dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
    	dataGridView1.GridColor = SystemColors.ButtonFace;

    	dataGridView1.RowHeadersVisible = false;
        dataGridView1.ColumnHeadersVisible = false;
        	
    	dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
    	dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

    	dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
    	dataGridView1.MultiSelect = false;
    	dataGridView1.ReadOnly = true;
    	dataGridView1.AllowUserToAddRows = false;

    	dataGridView1.BackgroundColor = SystemColors.ButtonFace;
    	
    	/////////////////////////////
    	
    	this.Controls.Add(dataGridView2);
    	
    	dataGridView2.ColumnCount = 1;
    	columnHeaderStyle = dataGridView2.ColumnHeadersDefaultCellStyle;
    
    	columnHeaderStyle.BackColor = Color.Navy;
    	columnHeaderStyle.ForeColor = Color.White;
    	columnHeaderStyle.Font = new Font(dataGridView2.Font, FontStyle.Bold);

    	dataGridView2.EditMode = DataGridViewEditMode.EditOnEnter;
    	dataGridView2.AutoSizeColumnsMode =  DataGridViewAutoSizeColumnsMode.None;
		dataGridView2.AutoSizeRowsMode =  DataGridViewAutoSizeRowsMode.None;
		
	    dataGridView2.ColumnHeadersBorderStyle =  DataGridViewHeaderBorderStyle.Raised;
       	dataGridView2.CellBorderStyle = DataGridViewCellBorderStyle.Single;
    	dataGridView2.GridColor = SystemColors.ButtonFace;

    	dataGridView2.RowHeadersVisible = false;
        dataGridView2.ColumnHeadersVisible = false;
        	
    	dataGridView2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

    	dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
    	dataGridView2.MultiSelect = false;
    	dataGridView2.ReadOnly = true;
    	dataGridView2.AllowUserToAddRows = false;

    	dataGridView2.BackgroundColor = SystemColors.ButtonFace;
    	

    	/////////////////////////////
    	/// ContextMenu
    	/////////////////////////////
		
		m_contextMenuStrip.Items.Add("Telegramm");

		// MergeIndex carries the action code read by m_contextMenuStrip_ItemClicked; here the
		// event log uses code 3 while sitting at position 2.
		m_contextMenuStrip.Items[0].Font = new Font(m_contextMenuStrip.Items[0].Font, FontStyle.Bold);
		m_contextMenuStrip.Items[0].MergeIndex = 0;

		// Foundation Fieldbus and Profinet offer only the telegram for a single address.
		if (m_mainDialog.m_eApiType != MainDialog.eApiType.FF && m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
		{
			m_contextMenuStrip.Items.Add("Statistik");
			m_contextMenuStrip.Items.Add("EventLog");

			m_contextMenuStrip.Items[1].MergeIndex = 1;
			m_contextMenuStrip.Items[2].MergeIndex = 3;
		}

   		///////////////////////////////

    	m_contextMenuStrip_Segment.Items.Add("Telegramm");
    	
    	bool bVisibleStatios = false;
		bool bVisibleOsci = false;

		m_contextMenuStrip_Segment.Items[0].Font = new Font(m_contextMenuStrip_Segment.Items[0].Font, FontStyle.Bold);
		m_contextMenuStrip_Segment.Items[0].MergeIndex = 0;

		if (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
		{
			m_contextMenuStrip_Segment.Items.Add("Statistik");

			m_contextMenuStrip_Segment.Items[1].MergeIndex = 1;

			// Next free item position; it advances only when the oscilloscope item is added, so
			// the event log lands at position 2 or 3.
			int i = 2;
			bVisibleStatios = true;
			if ((m_mainDialog.m_eDeniedFeatures & MainDialog.eDeniedFeatures.OsciDialog) == 0)
			{
				m_contextMenuStrip_Segment.Items.Add("Oscilloskop");
				m_contextMenuStrip_Segment.Items[i].MergeIndex = 2;
				i++;
				bVisibleOsci = true;
			}
			if ((m_mainDialog.m_eDeniedFeatures & MainDialog.eDeniedFeatures.EventDefinitions) == 0)
			{
				m_contextMenuStrip_Segment.Items.Add("EventLog");
				m_contextMenuStrip_Segment.Items[i].MergeIndex = 3;
			}
		}

		buttonStatistics.Visible = bVisibleStatios;
		buttonOsci.Visible = bVisibleOsci;
	}

	/// <summary>
	/// Creates m_lRowCount+m_lAddRow rows of 10 empty cells plus the one segment row, fixes their
	/// sizes and greys the cells past the last address. Every address is then drawn as inactive
	/// until real status arrives.
	/// </summary>
	private void PopulateDataGridView()
	{
		string[] strItems = {"", "", "", "", "", "", "", "", "", ""};
		DataGridViewRowCollection rows = dataGridView1.Rows;
		for (Int32 i = 0; i < m_lRowCount + m_lAddRow; i++)
		{
			rows.Add(strItems);
		}

        DataGridViewCellStyle rowHeaderStyle = dataGridView1.ColumnHeadersDefaultCellStyle;

        for (Int32 i = 0; i < m_lRowCount + m_lAddRow; i++)
        {
           	rows[i].Resizable = DataGridViewTriState.False;  
			rows[i].Height = m_lRowHeight;
           	m_lMaxHeight = m_lMaxHeight + rows[i].Height;
        }
        
		DataGridViewCellCollection cells = rows[0].Cells;
		DataGridViewColumnCollection columns = dataGridView1.Columns;
		m_lMaxWidth = 0;
		
        // Also gives the cells of the first row a window-coloured background, including when
        // selected, so the selection does not stand out.
        for (Int32 i = 0; i < 10; i++)
        {
        	columns[i].Resizable = DataGridViewTriState.False;
	    	columns[i].Width = m_lColumnWidth;
			m_lMaxWidth = m_lMaxWidth + columns[i].Width;
        	
            rowHeaderStyle = cells[i].Style;
            rowHeaderStyle.BackColor = SystemColors.Window;
        	rowHeaderStyle.SelectionBackColor = SystemColors.Window;
        }
        
		rows = dataGridView2.Rows;
		rows.Add(strItems[0]);

        rowHeaderStyle = dataGridView2.ColumnHeadersDefaultCellStyle;

        rows[0].Resizable = DataGridViewTriState.False;
        rows[0].Height = Convert.ToInt32(m_lRowHeight * 1.5);
        
		cells = rows[0].Cells;
		columns = dataGridView2.Columns;

        columns[0].Resizable = DataGridViewTriState.False;
        columns[0].Width = 10*m_lColumnWidth;
        
       	rowHeaderStyle = cells[0].Style;
        rowHeaderStyle.BackColor = SystemColors.Window;
       	rowHeaderStyle.SelectionBackColor = SystemColors.Window;


		// These cells lie beyond the address range and are given the control colour. Out-of-grid
		// addresses are skipped by SetAddressColor, and on Foundation Fieldbus 0x100 lands at cell
		// 256-16 = 240.
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
		{
			SetAddressColor(0x100, SystemColors.ButtonFace);
			SetAddressColor(0x101, SystemColors.ButtonFace);
			SetAddressColor(0x102, SystemColors.ButtonFace);
			SetAddressColor(0x103, SystemColors.ButtonFace);
		}
		else
		{
			SetAddressColor(0x7F, SystemColors.ButtonFace);
			SetAddressColor(0x80, SystemColors.ButtonFace);
			SetAddressColor(0x81, SystemColors.ButtonFace);
		}
		
       for (int i = 0; i < m_lAddressCount; i++)
        {
			ShowAddressStatus(i, 0x000);
		}
   }

	/// <summary>
	/// Five layer positions, 0 to 4, starting at layer 2, which matches the initial value of
	/// m_lLayer.
	/// </summary>
	private void SetUpTrackBar()
	{
   	 	trackBar1.Minimum = 0;
   	 	trackBar1.Maximum = 4;
   	 	trackBar1.Value = 2;
   	 	trackBar1.TickFrequency = 1;
	}

	/// <summary>
	/// Centres each label under a tick, spacing the ticks evenly between the trackbar's inner
	/// edges. For example, a 200 px bar at X=11 gives ticks every 43.25 px starting at X=24.
	/// </summary>
	private void SetUpLabels()
	{
		System.Drawing.Point locTrackBar = trackBar1.Location;
		int posY = locTrackBar.Y + trackBar1.Size.Height;
		double posX = (Convert.ToDouble(trackBar1.Width - 27) / 4);
		double posXi = Convert.ToDouble(trackBar1.Location.X + 13);

		trackLabel0.Location = new System.Drawing.Point(Convert.ToInt32(posXi) - trackLabel0.Size.Width / 2,	posY);
		posXi = posXi + posX;
		trackLabel1.Location = new System.Drawing.Point(Convert.ToInt32(posXi) - trackLabel1.Size.Width / 2,	posY);
		posXi = posXi + posX;
		trackLabel2.Location = new System.Drawing.Point(Convert.ToInt32(posXi) - trackLabel2.Size.Width / 2,	posY);
		posXi = posXi + posX;
		trackLabel3.Location = new System.Drawing.Point(Convert.ToInt32(posXi) - trackLabel3.Size.Width / 2,	posY);
		posXi = posXi + posX;
		trackLabel4.Location = new System.Drawing.Point(Convert.ToInt32(posXi) - trackLabel4.Size.Width / 2,	posY);
	}


   	/// <summary>
   	/// Sets the background of an address's cell, or of the segment cell when lAddress is negative.
   	/// Foundation Fieldbus addresses are shifted down by 16, and addresses below 16 or beyond the
   	/// grid are ignored.
   	/// </summary>
   	private void SetAddressColor (int lAddress, System.Drawing.Color Color)
   	{
		int lAddress1 = lAddress;
		if (lAddress >= 0)
		{
			if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			{
				lAddress1 -= 16;
				if (lAddress1 < 0) return;
			}
		}
		
   		if (lAddress1 >= (m_lRowCount + m_lAddRow) * 10)
			return;

		if (lAddress < 0)
		{
			DataGridViewRowCollection rows1 = dataGridView2.Rows;                   //Create a collection of all the rows.
            DataGridViewCellCollection cells1 = rows1[0].Cells;                 //Create a collection of cells on that row.
            DataGridViewCellStyle cellStyle1 = cells1[0].Style;                 //Get a reference to the first cell's style.
            cellStyle1.BackColor = Color;                       //Since we have a style now, set some colors.
        	cellStyle1.SelectionBackColor = Color;
			return;
		}
						
    	// For example, address 57 maps to row 5 and column 7.
    	Byte byRo = (byte)(lAddress1 / 10);
    	Byte byCo = (byte)(lAddress1 % 10);
		
		DataGridViewRowCollection rows = dataGridView1.Rows;                   //Create a collection of all the rows.
        DataGridViewCellCollection cells = rows[byRo].Cells;                 //Create a collection of cells on that row.
        DataGridViewCellStyle cellStyle = cells[byCo].Style;                 //Get a reference to the cell's style.
      	cellStyle.BackColor = Color;                       //Since we have a style now, set some colors.
       	cellStyle.SelectionBackColor = Color;
	}
	
	/// <summary>
	/// Writes the address number and a translated tooltip into the cell, or the segment label for
	/// -1. Inactive cells get light grey text and a plain window background. The tooltip is
	/// rewritten on each call, so ShowAddressStatus can append to it without the text growing.
	/// </summary>
	private void ShowAddressVisible(int lAddress, bool bVisible)
	{
		int lAddress1 = lAddress;
		if (lAddress >= 0)
		{
			if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			{
				lAddress1 -= 16;
				if (lAddress1 < 0) return;
			}
		}
		
   		if (lAddress1 >= (m_lRowCount + m_lAddRow) * 10)
			return;
			
		if (lAddress < 0)
		{
			DataGridViewRowCollection rows1 = dataGridView2.Rows;
            
			if (rows1 == null || rows1.Count == 0) return;
            
            DataGridViewCellCollection cells1 = rows1[0].Cells;
                        
   			if (cells1 == null || cells1.Count == 0) return;

			cells1[0].Value = MainDialog.Translate("Id_Segment2");
            cells1[0].ToolTipText = MainDialog.Translate("Id_Segment2");

			DataGridViewCellStyle cellStyle1 = cells1[0].Style;

			if (bVisible == true)
			{
                cellStyle1.ForeColor = SystemColors.WindowText;       
            	cellStyle1.SelectionForeColor = SystemColors.WindowText;
			}
			else
			{
     	      	// Inactive entries use light grey (220,220,220) text and a reset background so
     	      	// that earlier status colours disappear.
     	      	cellStyle1.ForeColor = Color.FromArgb(220,220,220);
        		cellStyle1.SelectionForeColor = Color.FromArgb(220,220,220);
        	    SetAddressColor(-1, SystemColors.Window);
            }
            return;
		}

				
    	Byte byRo = 0;
    	Byte byCo = 0;
		
		DataGridViewRowCollection rows = dataGridView1.Rows;
                     
		if (rows == null || rows.Count == 0) return;
      
    	byRo = (byte)(lAddress1 / 10);
    	byCo = (byte)(lAddress1 % 10);
		
		DataGridViewCellCollection cells = rows[byRo].Cells;
                        
   		if (cells == null || cells.Count == 0) return;

		// Resets the text to the bare number; ShowAddressStatus adds any master prefix and device
		// details afterwards.
		cells[byCo].Value = lAddress.ToString();

		string strToolTip = MainDialog.Translate("Id_AddressTooltip");
		string strFormatted = string.Format(strToolTip, lAddress);
		cells[byCo].ToolTipText = strFormatted;

		DataGridViewCellStyle cellStyle = cells[byCo].Style;

		if (bVisible == true)
		{
	        cellStyle.ForeColor = SystemColors.WindowText;       
           	cellStyle.SelectionForeColor = SystemColors.WindowText;
		}
		else
		{
        	cellStyle.ForeColor = Color.FromArgb(220,220,220);
        	cellStyle.SelectionForeColor = Color.FromArgb(220,220,220);
            SetAddressColor(lAddress, SystemColors.Window);
		}
	}	

	/// <summary>
	/// Paints one address, or the segment for -1. A zero role byte or invalid status draws it
	/// inactive. Otherwise the cell is coloured by severity (0x100 green, 0x200 yellow, 0x300 red,
	/// 0x400 grey), a master gets an M prefix, and non-FF cells also get repeater and device
	/// details in the text and tooltip.
	/// </summary>
	private void ShowAddressStatus(int lAddress, UInt32 dwStatus)
	{	
		int lAddress1 = lAddress;
		if (lAddress >= 0)
		{
			if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			{
				lAddress1 -= 16;
				if (lAddress1 < 0) return;
			}
		}
		
		if (lAddress >= m_lAddressCount)
		{
			return;
		}

		DataGridViewRowCollection rows = dataGridView1.Rows;
               
		if (rows == null || rows.Count == 0) return;
      
        // Guard against re-entry; any nested call returns without painting.
        if (m_bShowAddressStatus)
        {
        	return;
        }
        m_bShowAddressStatus = true;        
    	
		DataGridViewRowCollection rows1;
		DataGridViewCellCollection cells1;
		    	
    	Byte byRo = 0;
    	Byte byCo = 0;

		// The segment (-1) skips this role check, so its cell is shown active even with a zero
		// role byte.
		if (lAddress >= 0 && (dwStatus & 0xff) == 0)
		{
			ShowAddressVisible(lAddress,false);
			m_bShowAddressStatus = false;
			return;
		}
		
		if (m_bInvalidStatus)
		{
			ShowAddressVisible(lAddress,false);
			m_bShowAddressStatus = false;
			return;
		}
		
		ShowAddressVisible(lAddress,true);

		if (lAddress < 0)
		{
			dataGridView1.Refresh();
		}
		else
		{
    		byRo = (byte)(lAddress1 / 10);
    		byCo = (byte)(lAddress1 % 10);
		}
		
		string strHoverInfo = "";

		if (lAddress >= 0)		
		{
			// Role bit 0x01 marks a master; for example, address 5 becomes "M5".
			if ((dwStatus & 0x1) > 0)
			{
				cells1 = rows[byRo].Cells;
				cells1[byCo].Value = "M" + lAddress.ToString();
				strHoverInfo = MainDialog.Translate("Id_AddressTooltip_Master");
			}
			else
				strHoverInfo = MainDialog.Translate("Id_AddressTooltip_Slave");
		}
		
		switch(dwStatus & 0xFF00)
		{
			case 0x100:
				// green
				SetAddressColor(lAddress, Color.Green);
				strHoverInfo = strHoverInfo + MainDialog.Translate("Id_AddressTooltip_StatusOk");
				break;
			case 0x200:
				// yellow
               	SetAddressColor(lAddress, Color.Yellow);
				strHoverInfo = strHoverInfo + MainDialog.Translate("Id_AddressTooltip_StatusWarning");
				break;
			case 0x300:
				// red
                SetAddressColor(lAddress, Color.Red);
				strHoverInfo = strHoverInfo + MainDialog.Translate("Id_AddressTooltip_StatusFault");
				break;
			case 0x400:
				// grey
               	SetAddressColor(lAddress, Color.Gray);
				strHoverInfo = strHoverInfo + MainDialog.Translate("Id_AddressTooltip_StatusUncertain");
				break;
		}

		// Device details apply only outside Foundation Fieldbus. They build on the cell text
		// already set above, so a master keeps its M prefix.
		if (lAddress >= 0 && m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.FoundationFieldbus_1 && m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.FoundationFieldbus_2)
		{
			cells1 = rows[byRo].Cells;
			string strCells1 = (string) cells1[byCo].Value;

			if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater && m_ChannelList.byData != null)
			{
				// The high nibble is the repeater module and the low nibble the channel; module 0
				// is replaced by the main dialog's m_byNcModulePos. For example, 0x23 gives module
				// 2, channel 3.
				Byte byRepeaterModule = Convert.ToByte((m_ChannelList.byData[lAddress] & 0xf0) >>4);
				if (byRepeaterModule == 0) byRepeaterModule = m_mainDialog.m_byNcModulePos;

				string strToolTip = "\r\n{0} {1}, {2} {3}"; 
				string headline = string.Format(strToolTip, MainDialog.Translate("Id_RepeaterModule_short"), byRepeaterModule, MainDialog.Translate("Id_RepeaterChannel_short"), Convert.ToByte(m_ChannelList.byData[lAddress] & 0x0f));
			
				strToolTip = "\r\n{0} {1} {2}, {3} {4}";
				string strFormatted = string.Format(strToolTip, MainDialog.Translate("Id_Repeater"), MainDialog.Translate("Id_RepeaterModule"), byRepeaterModule, MainDialog.Translate("Id_RepeaterChannel"), Convert.ToByte(m_ChannelList.byData[lAddress] & 0x0f));
			
				strCells1 = strCells1 + headline;
				strHoverInfo = strHoverInfo + strFormatted;
			}
		
			// A known ident number shows vendor and device type from the GSD dictionary; an
			// unknown one shows its value as four hex digits.
			if (m_mainDialog.m_wIdentNumbers[lAddress] > 0)
			{
				if (m_mainDialog.m_dicGsdDatabase.ContainsKey(m_mainDialog.m_wIdentNumbers[lAddress]))
				{
					strCells1 += string.Format("\r\n{0}\r\n{1}", m_mainDialog.m_dicGsdDatabase[m_mainDialog.m_wIdentNumbers[lAddress]].m_sVendor, m_mainDialog.m_dicGsdDatabase[m_mainDialog.m_wIdentNumbers[lAddress]].m_sDeviceType);
					strHoverInfo += string.Format("\r\n{0}, {1}", m_mainDialog.m_dicGsdDatabase[m_mainDialog.m_wIdentNumbers[lAddress]].m_sVendor, m_mainDialog.m_dicGsdDatabase[m_mainDialog.m_wIdentNumbers[lAddress]].m_sDeviceType);
				}
				else
				{
					strCells1 += string.Format("\r\n0x{0:X4}", m_mainDialog.m_wIdentNumbers[lAddress]);

					string strToolTip = MainDialog.Translate("Id_IdentNo");
					string strFormatted = string.Format(strToolTip, m_mainDialog.m_wIdentNumbers[lAddress]);
					strHoverInfo = strHoverInfo + "\r\n" + strFormatted;
				}
			}

			cells1[byCo].Value = strCells1;
		}

		if (lAddress < 0)
		{
			rows1 = dataGridView2.Rows;
			if (rows1 == null || rows1.Count == 0)
			{
				m_bShowAddressStatus = false;
				return;
			}
			
			cells1 = rows1[0].Cells;
			// Appended to the base tooltip written by ShowAddressVisible earlier in this call.
			cells1[0].ToolTipText += strHoverInfo;
		}
		else
		{			
			cells1 = rows[byRo].Cells;
			cells1[byCo].ToolTipText += strHoverInfo;
		}
		
		m_bShowAddressStatus = false;	
	}

	/// <summary>
	/// Repaints every address from m_dwStatusList and computes the segment severity as the highest
	/// severity seen. Entry m_lAddressCount of the device status holds the segment's own state and
	/// can raise it further. For example, addresses at 0x102 and 0x302 give a red segment (0x300).
	/// </summary>
	private void ShowCompleteAddressStatus()
	{		
		m_dwSegmentStatus = 0;
		for (int i = 0; i < m_lAddressCount; i++) 
		{
			uint dwStatus1 = m_dwStatusList[i];


			// Handling for eTimeout Message
			if (((uint)m_mainDialog.m_deviceStatus[m_lLayer].m_eStatus[i] & 0xff00) > (dwStatus1 & 0xff00))
			{
				// A higher severity stored in the device status, for example by a timeout,
				// replaces the severity byte while the role byte from the bus is kept.
				dwStatus1 = (dwStatus1 & 0xff) | ((uint)m_mainDialog.m_deviceStatus[m_lLayer].m_eStatus[i] & 0xff00);
			}
		
			m_dwVisibleStatusList[i] = dwStatus1;
       		ShowAddressStatus(i, m_dwVisibleStatusList[i]);
 		 	
 		 	if((m_dwSegmentStatus & 0xff00) < (m_dwVisibleStatusList[i] & 0xff00))
 		 	m_dwSegmentStatus = m_dwVisibleStatusList[i] & 0xff00;
		}
		
		if (((uint)m_mainDialog.m_deviceStatus[m_lLayer].m_eStatus[m_lAddressCount] & 0xff00) > (m_dwSegmentStatus & 0xff00))
		{
			m_dwSegmentStatus = (m_dwSegmentStatus & 0xff) | ((uint)m_mainDialog.m_deviceStatus[m_lLayer].m_eStatus[m_lAddressCount] & 0xff00);
		}
     	
     	ShowAddressStatus(-1, m_dwSegmentStatus);
	}
	
	/// <summary>
	/// Rebuilds both context menus with translated texts and the same MergeIndex action codes, then
	/// repaints the segment and every address so their tooltips use the new language. It also
	/// updates the identity labels, status bar, tooltips and trackbar labels, and passes the change
	/// to every visible child window.
	/// </summary>
	public new void OnLanguageChanged()
	{
		base.OnLanguageChanged();
		
		#region m_contextMenuStrip
		
		// The items are cleared and rebuilt rather than renamed, because the set of items depends
		// on the fieldbus type and the denied features.
		m_contextMenuStrip.Items.Clear();
		
		m_contextMenuStrip.Items.Add(MainDialog.Translate("Id_StatusContextMenu_Telegram"));
		
		m_contextMenuStrip.Items[0].Font = new Font(m_contextMenuStrip.Items[0].Font, FontStyle.Bold);
		m_contextMenuStrip.Items[0].MergeIndex = 0;

		if (m_mainDialog.m_eApiType != MainDialog.eApiType.FF && m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
		{
			m_contextMenuStrip.Items.Add(MainDialog.Translate("Id_StatusContextMenu_Statistics"));
			m_contextMenuStrip.Items.Add(MainDialog.Translate("Id_StatusContextMenu_EventLog"));
			
			m_contextMenuStrip.Items[1].MergeIndex = 1;
			m_contextMenuStrip.Items[2].MergeIndex = 3;
		}

		#endregion
		
		#region m_contextMenuStrip_Segment

		m_contextMenuStrip_Segment.Items.Clear();

		m_contextMenuStrip_Segment.Items.Add(MainDialog.Translate("Id_StatusContextMenu_Telegram"));
		
		m_contextMenuStrip_Segment.Items[0].Font = new Font(m_contextMenuStrip_Segment.Items[0].Font, FontStyle.Bold);
		m_contextMenuStrip_Segment.Items[0].MergeIndex = 0;

		if (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
		{
			m_contextMenuStrip_Segment.Items.Add(MainDialog.Translate("Id_StatusContextMenu_Statistics"));			
			m_contextMenuStrip_Segment.Items[1].MergeIndex = 1;

			int i = 2;
			if ((m_mainDialog.m_eDeniedFeatures & MainDialog.eDeniedFeatures.OsciDialog) == 0)
			{
				m_contextMenuStrip_Segment.Items.Add(MainDialog.Translate("Id_StatusContextMenu_Oscilloscope"));
				m_contextMenuStrip_Segment.Items[i].MergeIndex = 2;
				i++;
			}
				
			if ((m_mainDialog.m_eDeniedFeatures & MainDialog.eDeniedFeatures.EventDefinitions) == 0)
			{
				m_contextMenuStrip_Segment.Items.Add(MainDialog.Translate("Id_StatusContextMenu_EventLog"));
				m_contextMenuStrip_Segment.Items[i].MergeIndex = 3;
			}
		}
		
		#endregion

		// Returns before the repaint when the segment grid has no row yet, so none of the steps
		// after it run in that case.
		DataGridViewRowCollection rows = dataGridView2.Rows;
		if (rows == null || rows.Count == 0) return;
		DataGridViewCellCollection cells = rows[0].Cells;
		
		if (cells == null || cells.Count == 0) return;

		cells[0].Value = MainDialog.Translate("Id_Segment2");

		ShowAddressStatus(-1, m_dwSegmentStatus);

		for (int i = 0; i < m_dwVisibleStatusList.Length; i++)
		{
			ShowAddressStatus(i, m_dwVisibleStatusList[i]);
		}
    	
    	labelIdent1.Text = MainDialog.Translate("Id_Ident_Name_Tag");

		if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
		{
			labelIdent1.Text += "\r\n";
			labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Channel");
		}
		
		labelIdent2.Text = MainDialog.Translate("Id_Ident_Tag");
		
		if (m_mainDialog.m_bSimulationMode == true)
		{
			labelIdent2.Text += MainDialog.Translate("Id_Ident_Tag_Simulation");
		}	
			
		if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
		{	
			labelIdent2.Text += "\r\n";
			labelIdent2.Text += string.Format(MainDialog.Translate("Id_Ident_ModuleChannel"), m_mainDialog.m_lModule, m_mainDialog.m_lChannel);
		}
		
		isFdtStatusBar4lib.IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
		if (statusbar != null)
		{
			statusbar.TranslateControl(m_mainDialog);
		}

		m_toolTip.SetToolTip(buttonReload, MainDialog.Translate("Id_TT_Status_Refresh"));
		m_toolTip.SetToolTip(checkDynamic, MainDialog.Translate("Id_TT_Status_Dynamic"));
		m_toolTip.SetToolTip(buttonTelegram, MainDialog.Translate("Id_TT_Status_BtnTelegram"));
		m_toolTip.SetToolTip(buttonStatistics, MainDialog.Translate("Id_TT_Status_BtnStatistics"));
		m_toolTip.SetToolTip(buttonOsci, MainDialog.Translate("Id_TT_Status_BtnOsci"));		

		// Only Foundation Fieldbus replaces the trackbar labels here; for other types they keep
		// their existing text.
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
		{
			trackLabel0.Text = MainDialog.Translate("Id_FF_TrackbarLabel0");
			trackLabel1.Text = MainDialog.Translate("Id_FF_TrackbarLabel1");
			trackLabel2.Text = MainDialog.Translate("Id_FF_TrackbarLabel2");
			trackLabel3.Text = MainDialog.Translate("Id_FF_TrackbarLabel3");
			trackLabel4.Text = MainDialog.Translate("Id_FF_TrackbarLabel4");
		}
		
		if (m_telegram != null && m_telegram.Visible) m_telegram.OnLanguageChanged();
		if (m_statistic != null && m_statistic.Visible) m_statistic.OnLanguageChanged();		
		if (m_oscilloscope != null && m_oscilloscope.Visible) m_oscilloscope.OnLanguageChanged();		
		if (m_eventLog != null && m_eventLog.Visible) m_eventLog.OnLanguageChanged();
	}
		
	
	/// <summary>
	/// Returns the status bar's interface, or null when the ActiveX control cannot supply it.
	/// Callers skip status bar updates in that case.
	/// </summary>
	private isFdtStatusBar4lib.IisFdtStatusBar2Ctrl GetStatusbar()
	{
		try
		{
			return (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl) this.axisFdtStatusBar2Ctrl1.GetOcx();
		}
		// Top level Catch-Block
		catch(Exception)
		{
		}
		
		return (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl) null;
	}
	
	/// <summary>
	/// Sets one status bar item to a state kind, and does nothing without a status bar.
	/// </summary>
	private void SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems dwFlag, uint dwNewState)
	{
		isFdtStatusBar4lib.IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
		if (statusbar != null)
		{
			statusbar.SetItemState(Convert.ToUInt32(dwFlag), dwNewState);
		}
	}

	private delegate void GetCompleteBusStatusDelegate();

	/// <summary>
	/// Requests the bus state for the current layer; calls from other threads are marshalled to the
	/// UI thread. While a previous request is unanswered (m_bStatusReceived false) nothing is sent,
	/// so requests never queue up; SetStatus or SetOnline releases the handshake.
	/// </summary>
	public void GetCompleteBusStatus()
	{
		if (this.dataGridView1.InvokeRequired)
	    {
			try
			{
		    	GetCompleteBusStatusDelegate dlgt = new GetCompleteBusStatusDelegate (GetCompleteBusStatus);
				this.Invoke (dlgt);
			}
			catch (Exception ex)
			{
				if (MainDialog.m_bLogging) Trace.WriteLine(string.Format("isFieldDiag:    Error during async. excecution: {0}", ex.Message));
			}
				
			return;
		}

		if (m_mainDialog == null)
		{
			return;
		}
		
		if (m_bStatusReceived == false)
		{
			if (MainDialog.m_bLogging) Trace.WriteLine("isFieldDiag:    delay asking for status");
			return;
		}
		
		m_bStatusReceived = false;
		
		// Waits 50 ms on the UI thread before sending.
		System.Threading.Thread.Sleep(50);

		byte _byLayer = 0;
		// Maps layers 0 to 4 to themselves; any other value would send layer 0.
		switch (m_lLayer)
		{
			case 0:
				_byLayer = 0;
				break;
			case 1:
				_byLayer = 1;
				break;
			case 2:
				_byLayer = 2;
				break;
			case 3:
				_byLayer = 3;
				break;
			case 4:
				_byLayer = 4;
				break;
		}
				
		CommRequest oReq = new CommRequest(eCommRequestType.PBMonGetState);
		oReq.parameters.Add(_byLayer);					
		m_mainDialog.SendCommRequest(oReq);

		// Repeaters also need the channel list that ShowAddressStatus uses for the module and
		// channel text.
		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
		{
			oReq = new CommRequest(eCommRequestType.PBMonGetChannelList);
			m_mainDialog.SendCommRequest(oReq);
		}
	}
    
    #endregion
    #endregion

	#region Statistik

	/// <summary>
	/// Runs once a second. Unless the form is paused, has invalid status or has nothing to refresh,
	/// it requests statistics for every active address and the segment entry, for the event layer
	/// and the statistics window's layer. It then repaints directly, or in standalone mode asks for
	/// a StatisticsCompleted reply that triggers the repaint.
	/// </summary>
	private void m_tRefresh_Tick(object sender, System.EventArgs e)
	{
		if (m_bPause)
		{
			return;
		}
		
        if ((!m_bStatusUpdate)&&(!m_bRefreshStatistics))
        {
            return;
        }

		if (m_bRefreshStatistics)
			m_bRefreshStatistics = false;

		if (m_bInvalidStatus)
			return;

		if (m_mainDialog.m_bGenerateEventsFromStatistics || m_statistic != null)
		{
			// The loop includes i == m_lAddressCount, which stands for the segment-wide statistics
			// entry.
			for (int i = 0; i <= m_lAddressCount; i++)
			{
				// On Foundation Fieldbus, addresses below 0x10 are skipped, matching the grid's
				// 16-address offset.
				if (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.FoundationFieldbus_1 && m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.FoundationFieldbus_2 || i >= 0x10)
				{
					// The segment entry is tested first, so m_dwStatusList is never indexed at
					// m_lAddressCount.
					if (i == m_lAddressCount || (m_dwStatusList[i] & 0xff) > 0)
					{
						if (m_bInvalidStatus)
							return;

						if (m_mainDialog.m_bGenerateEventsFromStatistics)
       			 			GetStatisticValues(m_lLayer, (byte)i);

						if (m_statistic != null)
						{
							// Avoids a duplicate request when events already fetched the same
							// layer for this address.
							if (!(m_mainDialog.m_bGenerateEventsFromStatistics && m_lLayer == m_lLayerStatistics))
       			 				GetStatisticValues(m_lLayerStatistics, (byte)i);
						}
					}
				}
			}
		}

		if (!m_mainDialog.m_bStandAlone) 
		{
			ShowCompleteAddressStatus();
		}
		else
		{
			CommRequest oReq = new CommRequest(eCommRequestType.StatisticsCompleted);					
			m_mainDialog.SendCommRequest(oReq);
		}

	}

	/// <summary>
	/// Sends one statistics request for a layer and address. Layers outside 0 to 4 are dropped, and
	/// layer 0 is dropped for repeaters.
	/// </summary>
	private void GetStatisticValues(int lLayer, byte byAddress)
	{
		if (lLayer < 0 || lLayer > 4)
			return;

		if (m_mainDialog == null)
		{
			return;
		}

		if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater && lLayer == 0)
			return;	
		
		byte _byLayer = (byte)lLayer;
		
		CommRequest oReq = new CommRequest(eCommRequestType.PBMonGetStatistics);
		oReq.parameters.Add(_byLayer);
		oReq.parameters.Add(byAddress);
		
		m_mainDialog.SendCommRequest(oReq);
	}

	/// <summary>
	/// Parses one address's PB statistics into counters for the layer, accumulates the increases
	/// into the segment entry at m_lAddressCount and stores the new values. The segment entry
	/// arrives as 32-bit little-endian counters and single addresses as 16-bit ones. When events
	/// are generated from statistics, each changed counter is passed to the event handler with the
	/// segment total. Counters absent from the reply end as 0.
	/// </summary>
	private void HandleStatisticDataPB(int lLayer, byte byAddress, Byte[] byData)
	{
		// Starts with every key known for this layer at 0, so layers without parsing (such as 4)
		// store zeros.
		Dictionary<EventDefinitions.eParameter, UInt32> list = new Dictionary<EventDefinitions.eParameter, UInt32>();
		
		foreach(KeyValuePair<EventDefinitions.eParameter, UInt32> item in m_mainDialog.m_Statistics[0][lLayer])
		{
			list.Add(item.Key, 0);
		}
		
		UInt32 dwStatDif;
		EventDefinitions.Parameter Parameter;
		
		switch (lLayer)
		{
			case 0:
				// application layer
       			// FMB.stat_app.overflow[]
				// FMB.stat_app.overflow[LEVEL_TOO_SMALL]
				// FMB.stat_app.overflow[LEVEL_TOO_LARGE]
				// FMB.stat_app.overflow[PEAK_LEVEL]
				// FMB.stat_app.overflow[NOISE_ERROR]
				// FMB.stat_app.overflow[FREQ_DEV_NEG]
				// FMB.stat_app.overflow[FREQ_DEV__POS]
				
				// FMB.stat_app.large_val
				// FMB.stat_app.large_val[LEVEL]
				// FMB.stat_app.large_val[FREQ_DEV]
				
				// FMB.stat_app.small_val
				// FMB.stat_app.small_val[LEVEL]
				
				// TMB.stat_app.overflow[]
				// TMB.stat_app.overflow[LEVEL_TOO_SMALL]
				// TMB.stat_app.overflow[LEVEL_TOO_LARGE]
				// TMB.stat_app.overflow[PEAK_LEVEL]
				// TMB.stat_app.overflow[NOISE_ERROR]
				
				// TMB.stat_app.large_val
				// TMB.stat_app.large_val[LEVEL]
				
				EventDefinitions.eParameter[] FM_COUNTER_LIST = new EventDefinitions.eParameter[6]{EventDefinitions.eParameter.eSignalLevelTooSmallCounters, EventDefinitions.eParameter.eSignalLevelTooLargeCounters, EventDefinitions.eParameter.ePeakLevelCounters, EventDefinitions.eParameter.eNoiseErrorCounters, EventDefinitions.eParameter.eFrequNegDeviationCounters, EventDefinitions.eParameter.eFrequPosDeviationCounters};
				// Single-byte level and frequency values that follow the counters.
				EventDefinitions.eParameter[] FM_VALUE_LIST = new EventDefinitions.eParameter[3]{EventDefinitions.eParameter.eSignalLevelSmallestValues, EventDefinitions.eParameter.eSignalLevelLargestValues, EventDefinitions.eParameter.eFrequDeviationLargestValues};
				
				// Segment layout: six 32-bit counters in bytes 0 to 23, then the three values in
				// bytes 24 to 26.
				if (byAddress == m_lAddressCount)
				{
					if (byData.Length < (24 + 3))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "27");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}
			
					for (int i = 0; i < FM_COUNTER_LIST.Length; i++)
					{	
						if (list.ContainsKey(FM_COUNTER_LIST[i]))
						{
							// Little-endian assembly; for example, bytes 0x10 0x27 0x00 0x00 give
							// 0x2710 = 10000.
							list[FM_COUNTER_LIST[i]] = Convert.ToUInt32(byData[4*i]) + (Convert.ToUInt32(byData[4*i+1]) << 8) + (Convert.ToUInt32(byData[4*i+2]) << 16) + (Convert.ToUInt32(byData[4*i+3]) << 24);
						}
					}
				
					for (int i = 0; i < FM_VALUE_LIST.Length; i++)
					{
						if (list.ContainsKey(FM_VALUE_LIST[i]))
						{
							list[FM_VALUE_LIST[i]] = Convert.ToUInt32(byData[24+i]);
						}
					}
				}
				else
				{
					// Address layout: six 16-bit counters in bytes 0 to 11, then the three values
					// starting at byte 12.
					if (byData.Length < (10 + 3))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "15");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}

					for (int i = 0; i < FM_COUNTER_LIST.Length; i++)
					{	
						if (list.ContainsKey(FM_COUNTER_LIST[i]))
						{
							list[FM_COUNTER_LIST[i]] = Convert.ToUInt32(byData[2*i]) + (Convert.ToUInt32(byData[2*i+1]) << 8);
						}
					}

					for (int i = 0; i < FM_VALUE_LIST.Length; i++)
					{	
						if (list.ContainsKey(FM_VALUE_LIST[i]))
						{
							list[FM_VALUE_LIST[i]] = Convert.ToUInt32(byData[12+i]);
						}
					}
				}
				break;
			
			case 1:
				// link layer
			    // FMB.stat_line.error
				// FMB.stat_line.error[PARITY_ERROR] / FMB.stat_line.error[FRAME_ERROR]
				// TMB.stat_line.error
				// TMB.stat_line.error[PARITY_ERROR] / TMB.stat_line.error[FRAME_ERROR]
				EventDefinitions.eParameter[] TMB_FMB_ERROR_LIST = new EventDefinitions.eParameter[2];
				// The two link-layer counters are parity/frame errors for the DP and master types,
				// and symbol/end-delimiter errors for the others.
				if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
				{
					TMB_FMB_ERROR_LIST[0] = EventDefinitions.eParameter.eParityErrorCounters;
					TMB_FMB_ERROR_LIST[1] = EventDefinitions.eParameter.eFrameErrorCounters;
				}
				else
				{
					TMB_FMB_ERROR_LIST[0] = EventDefinitions.eParameter.eSymbolError;
					TMB_FMB_ERROR_LIST[1] = EventDefinitions.eParameter.eEndDelimiterError;
				}

				if (byAddress == m_lAddressCount)
				{
					if (byData.Length < (4 + 4))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "8");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}
					
					for (int i = 0; i < TMB_FMB_ERROR_LIST.Length; i++)
					{	
						if (list.ContainsKey(TMB_FMB_ERROR_LIST[i]))
						{
							list[TMB_FMB_ERROR_LIST[i]] = Convert.ToUInt32(byData[4*i]) + (Convert.ToUInt32(byData[4*i+1]) << 8) + (Convert.ToUInt32(byData[4*i+2]) << 16) + (Convert.ToUInt32(byData[4*i+3]) << 24);
						}
					}
				}
				else
				{	
					if (byData.Length < (2 + 2))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "4");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}

					for (int i = 0; i < TMB_FMB_ERROR_LIST.Length; i++)
					{
						if (list.ContainsKey(TMB_FMB_ERROR_LIST[i]))
						{
							list[TMB_FMB_ERROR_LIST[i]] = Convert.ToUInt32(byData[2*i]) + (Convert.ToUInt32(byData[2*i+1]) << 8);
						}
					}
				}
				break;
			
			case 2:
				// telegram layer
				// FMB.stat_tele.error[]
				// FMB.stat_tele.error[m_iTelLengthTooSmall]
				// FMB.stat_tele.error[m_iTelegramLengthTooLarge]
				// FMB.stat_tele.error[m_iCrcError]
				// FMB.stat_tele.error[m_iEndDelimiterError]
				// FMB.stat_tele.error[m_iSecondStartDelimiterError]
				// FMB.stat_tele.error[m_iTelegramLenghInstanceOK]
				// FMB.stat_tele.error[m_iSynError]
				// FMB.stat_tele.error[m_iSapBitError]
				// FMB.stat_tele.error[m_iTelegramRepetition]
				EventDefinitions.eParameter[] TELEGRAM_ERROR_LIST = new EventDefinitions.eParameter[9];
				// Order of the nine counters in the reply, 4 bytes each for the segment and 2
				// bytes each for one address.
				TELEGRAM_ERROR_LIST[0] = EventDefinitions.eParameter.eTelLengthTooSmallCounters;
				TELEGRAM_ERROR_LIST[1] = EventDefinitions.eParameter.eTelLengthTooLargeCounters;
				TELEGRAM_ERROR_LIST[2] = EventDefinitions.eParameter.eCRCErrorCounters;
				TELEGRAM_ERROR_LIST[3] = EventDefinitions.eParameter.eENDDelimiterErrorCounters;
				TELEGRAM_ERROR_LIST[4] = EventDefinitions.eParameter.eSecondSDErrorCounters;
				TELEGRAM_ERROR_LIST[5] = EventDefinitions.eParameter.eTelLenRepetErrorCounters;
				TELEGRAM_ERROR_LIST[6] = EventDefinitions.eParameter.etSynErrorCounters;
				TELEGRAM_ERROR_LIST[7] = EventDefinitions.eParameter.eSAPbitErrorCounters;
				TELEGRAM_ERROR_LIST[8] = EventDefinitions.eParameter.eTelegramRepetitionCounters;
			
				if (byAddress == m_lAddressCount)
				{
					if (byData.Length < (32 + 4))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "36");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}

					for (int i = 0; i < TELEGRAM_ERROR_LIST.Length; i++)
					{	
						if (list.ContainsKey(TELEGRAM_ERROR_LIST[i]))
						{
							list[TELEGRAM_ERROR_LIST[i]] = Convert.ToUInt32(byData[4*i]) + (Convert.ToUInt32(byData[4*i+1]) << 8) + (Convert.ToUInt32(byData[4*i+2]) << 16) + (Convert.ToUInt32(byData[4*i+3]) << 24);
						}
					}
				}
				else
				{
					if (byData.Length < (16 + 2))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "18");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}

					for (int i = 0; i < TELEGRAM_ERROR_LIST.Length; i++)
					{	
						if (list.ContainsKey(TELEGRAM_ERROR_LIST[i]))
						{
							list[TELEGRAM_ERROR_LIST[i]] = Convert.ToUInt32(byData[2*i]) + (Convert.ToUInt32(byData[2*i+1]) << 8);
						}
					}
				}
				break;
				
			case 3:
				// DP-Master
				// FMB.stat_dpm.lostData[]
				// FMB.stat_dpm.lostData[m_wDataExchangeFailCounter]
				// FMB.stat_dpm.lostData[m_wDiagnoseCounter]
	
				if (byAddress == m_lAddressCount)
				{
      				// The segment reply carries two 32-bit counters; a single address adds a
      				// 16-bit slave cycle time as the third value.
      				EventDefinitions.eParameter[] DP_MASTER_LIST = new EventDefinitions.eParameter[2];      				
      				DP_MASTER_LIST[0] = EventDefinitions.eParameter.eDataExchangeLostCounters;
      				DP_MASTER_LIST[1] = EventDefinitions.eParameter.eDiagnoseCounters;
      				
					if (byData.Length < (4 + 4))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "8");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}
										
					for (int i = 0; i < DP_MASTER_LIST.Length; i++)
					{	
						if (list.ContainsKey(DP_MASTER_LIST[i]))
						{
							list[DP_MASTER_LIST[i]] = Convert.ToUInt32(byData[4*i]) + (Convert.ToUInt32(byData[4*i+1]) << 8) + (Convert.ToUInt32(byData[4*i+2]) << 16) + (Convert.ToUInt32(byData[4*i+3]) << 24);
						}
					}
				}
				else
				{
      				EventDefinitions.eParameter[] DP_MASTER_LIST1 = new EventDefinitions.eParameter[3];
      				DP_MASTER_LIST1[0] = EventDefinitions.eParameter.eDataExchangeLostCounters;
      				DP_MASTER_LIST1[1] = EventDefinitions.eParameter.eDiagnoseCounters;
      				DP_MASTER_LIST1[2] = EventDefinitions.eParameter.eSlaveCycleTimeRegisters;
      				
      				if (byData.Length < (2 + 2 + 2))
					{
						if (MainDialog.m_bLogging)
						{
							string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "6");
							Trace.WriteLine("isFieldDiag:    invalid data length");
						}
						return;
					}

					for (int i = 0; i < DP_MASTER_LIST1.Length; i++)
					{	
						if (list.ContainsKey(DP_MASTER_LIST1[i]))
						{
							list[DP_MASTER_LIST1[i]] = Convert.ToUInt32(byData[2*i]) + (Convert.ToUInt32(byData[2*i+1]) << 8);
						}
					}
				}
				break;
			
			case 4:
				// DP-Slave 
				break;
		}
				
		EventDefinitions eventDefinitions = new EventDefinitions();
		
		// Iterates over a copy because the same dictionary is written inside the loop, which would
		// break a live enumeration.
		Dictionary<EventDefinitions.eParameter, UInt32> values = new Dictionary<EventDefinitions.eParameter, UInt32>(m_mainDialog.m_Statistics[(int)byAddress][lLayer]);
		
		foreach (KeyValuePair<EventDefinitions.eParameter, UInt32> item in values)
		{
			// Only increases count; if a counter went down, for example from 5 to 2, the
			// difference is 0 and the total does not drop.
			dwStatDif = 0;
			if (list[item.Key] > item.Value)
			{
				dwStatDif = list[item.Key] - item.Value;
			}

			// For example, an address counter rising from 5 to 8 adds 3 to the segment total. When
			// byAddress is the segment entry itself, the next line overwrites the total with the
			// reported value.
			m_mainDialog.m_Statistics[m_lAddressCount][lLayer][item.Key] = m_mainDialog.m_Statistics[m_lAddressCount][lLayer][item.Key] + dwStatDif;

			m_mainDialog.m_Statistics[(int)byAddress][lLayer][item.Key]  = list[item.Key]; 

			// Only changed counters raise events; the handler receives the new address value plus
			// the accumulated segment total.
			if (m_mainDialog.m_bGenerateEventsFromStatistics)
			{
				if (item.Value != list[item.Key])
				{
					Parameter = eventDefinitions.CreateParameter(item.Key);
       				if (Parameter != null && m_mainDialog.m_eventObjectHandler != null)
       				{	
						Parameter.m_parameterValue.SetUnsigned(list[item.Key]);
						Parameter.m_parameterNumber.m_parameterAddress.m_byAddress = byAddress;

						m_mainDialog.m_eventObjectHandler.HandleChangedParameter(Parameter, m_mainDialog.m_Statistics[m_lAddressCount][lLayer][item.Key]);
	       			}
				}
			}
		}
	}

	/// <summary>
	/// Foundation Fieldbus variant: the reply holds 16-bit little-endian counters and is stored in
	/// entry 0 only, with no per-address accumulation. Layers 2 to 4 are not parsed, so their
	/// counters are stored as 0.
	/// </summary>
	private void HandleStatisticDataFF(int lLayer, Byte[] byData)
	{
		Dictionary<EventDefinitions.eParameter, UInt32> list = new Dictionary<EventDefinitions.eParameter, UInt32>();

		foreach(KeyValuePair<EventDefinitions.eParameter, UInt32> item in m_mainDialog.m_Statistics[0][lLayer])
		{
			list.Add(item.Key, 0);
		}
		
		EventDefinitions.Parameter Parameter;
		
		switch (lLayer)
		{
			case 0:
				// application layer 
				// FMB.dllVarStatApp.varNoCarrierDetected 
				// FMB.dllVarStatApp.varOutputVoltageTooLow
				// FMB.dllVarStatApp.varOutputVoltageTooHigh
				// FMB.dllVarStatApp.varExcessiveTransientsDetected
				// FMB.dllVarStatApp.varNoiseErrorDetectedInPremble
				// FMB.dllVarStatApp.varIncreasedJitterInSignal
				// FMB.dllVarStatApp.varDcComponentTooHigh

				EventDefinitions.eParameter[] FM_COUNTER_LIST = new EventDefinitions.eParameter[6]{EventDefinitions.eParameter.eFF_SignalLevelTooSmallCounters, EventDefinitions.eParameter.eFF_SignalLevelTooLargeCounters, EventDefinitions.eParameter.eFF_PeakLevelCounters, EventDefinitions.eParameter.eFF_NoiseErrorCounters, EventDefinitions.eParameter.eFF_FrequNegDeviationCounters, EventDefinitions.eParameter.eFF_FrequPosDeviationCounters};
				
				// Six 16-bit counters need 12 bytes.
				if (byData.Length < ((3 * 2 * 2)))
				{
					if (MainDialog.m_bLogging)
					{
						string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "12");
						Trace.WriteLine("isFieldDiag:    invalid data length");
					}
					return;
				}
	
				for (int i = 0; i < FM_COUNTER_LIST.Length; i++)
				{	
					if (list.ContainsKey(FM_COUNTER_LIST[i]))
					{
						list[FM_COUNTER_LIST[i]] = Convert.ToUInt32(byData[2*i]) + (Convert.ToUInt32(byData[2*i+1]) << 8);
					}
				}
				
				break;
			
			case 1:
				// link layer
				// FMB.dllVarStatUlp.varEndDelimiterToIdleTimeWrong
				// FMB.dllVarStatUlp.varSymbolErrorErrorDetected
				// FMB.dllVarStatUlp.varPreamblePatternTooShort
				// FMB.dllVarStatUlp.varCrcErrorDetected
				
				EventDefinitions.eParameter[] ULP_ERROR_LIST = new EventDefinitions.eParameter[4];
				ULP_ERROR_LIST[0] = EventDefinitions.eParameter.eFF_EndDelimiterError;
				ULP_ERROR_LIST[1] = EventDefinitions.eParameter.eFF_SymbolError;
				ULP_ERROR_LIST[2] = EventDefinitions.eParameter.eFF_PreambleError;
				ULP_ERROR_LIST[3] = EventDefinitions.eParameter.eFF_CRCErrorCounters;
			
				if (byData.Length < (4 * 2))
				{
					if (MainDialog.m_bLogging)
					{
						string.Format(MainDialog.Translate("Id_GetStatisticsInvalidLength"), "8");
						Trace.WriteLine("isFieldDiag:    invalid data length");
					}
					return;
				}
							
				// Four 16-bit counters in this order: end delimiter, symbol, preamble, CRC.
				for (int i = 0; i < ULP_ERROR_LIST.Length; i++)
				{
					if (list.ContainsKey(ULP_ERROR_LIST[i]))
					{
						list[ULP_ERROR_LIST[i]] = Convert.ToUInt32(byData[2*i]) + (Convert.ToUInt32(byData[2*i+1]) << 8);
					}
				}

				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
		}
				
		EventDefinitions eventDefinitions = new EventDefinitions();
		
		// A copy again, because entry 0 of this layer is rewritten inside the loop.
		Dictionary<EventDefinitions.eParameter, UInt32> values = new Dictionary<EventDefinitions.eParameter, UInt32>(m_mainDialog.m_Statistics[0][lLayer]);
		
		foreach (KeyValuePair<EventDefinitions.eParameter, UInt32> item in values)
		{
			m_mainDialog.m_Statistics[0][lLayer][item.Key]  = list[item.Key]; 

			if (m_mainDialog.m_bGenerateEventsFromStatistics)
			{
				if (item.Value != list[item.Key])
				{
					Parameter = eventDefinitions.CreateParameter(item.Key);
       				if (Parameter != null && m_mainDialog.m_eventObjectHandler != null)
       				{	
						Parameter.m_parameterValue.SetUnsigned(list[item.Key]);
						// FF statistics are segment-wide, so events are reported for address 0.
						Parameter.m_parameterNumber.m_parameterAddress.m_byAddress = 0x00;

						m_mainDialog.m_eventObjectHandler.HandleChangedParameter(Parameter, m_mainDialog.m_Statistics[m_lAddressCount][lLayer][item.Key]);
	       			}
				}
			}
		}
	}

	#endregion

	#region ClearError

	private delegate void ClearErrorDelegate(object state);

	/// <summary>
	/// Callback of m_tClearError, which runs on a thread-pool thread. It re-invokes itself on the
	/// UI thread before touching labelError, and only traces a failed invoke.
	/// </summary>
	public void ClearError(object state)
	{
		if (this.InvokeRequired)
	    {
			try
			{
		    	ClearErrorDelegate dlgt = new ClearErrorDelegate(ClearError);
				this.Invoke(dlgt, new object[] { state });
			}
			catch (Exception ex)
			{
				if (MainDialog.m_bLogging) Trace.WriteLine(string.Format("isFieldDiag:  Error during async. excecution: {0}", ex.Message));
			}
	    		
	    	return;
		}

    	labelError.Text = "";
	}

	#endregion

}

}
