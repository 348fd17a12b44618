/*
 * Displays fieldbus events from an event log in a grid, either live from the main dialog's shared
 * log or loaded from a previously recorded file. A one-second timer scans newly appended log
 * entries and adds the indexes of those that pass the address, layer and optional filter checks to
 * m_lstEvents. The grid runs in virtual mode and fetches each cell through GetCellValue using that
 * index list. ShowEventData clears the list and replays the whole log through the tick handler, so
 * layer switches, filter changes, deletions and incoming messages all rebuild the view the same
 * way. The static counter m_dwAutoSelection is raised around selection changes made by code, so
 * that only user selections turn auto-scroll off. While recording, the log header is written once
 * and each later tick appends the events that have not yet been stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using isCOMStructsDiag;
#pragma warning disable CS0414


namespace velvaRix
{
  public class EventLog : DialogTranslationBase
  {
    /// <summary>
    /// Owner that supplies the shared event log, the filter data, the status functions and the
    /// fieldbus type. EventLog_Shown dereferences it, so it must be set before the form is shown.
    /// </summary>
    public MainDialog     m_mainDialog = null;
    /// <summary>
    /// A value of -1 lists events from every address. Any other value lists only events whose
    /// m_byAddress matches, and is also used as an index into the filter's address flags. Record
    /// mode forces it to -1.
    /// </summary>
    public int            m_lAddress = 0;
    /// <summary>
    /// Must be set before Shown. When true, the file named by m_sRecordFile is loaded instead of
    /// the live log, and the save, delete and auto-scroll buttons are hidden.
    /// </summary>
    public bool           m_bRecordMode = false;
    public string         m_sRecordFile = null;

    /// <summary>
    /// Created only in live mode. Each tick calls m_tRefresh_Tick to append new events.
    /// </summary>
    private System.Windows.Forms.Timer m_tRefresh = null;

    private bool          m_bFilterMode = false;
    /// <summary>
    /// Set by the filter dialog's FormClosing when its settings are accepted. It is cleared each
    /// time the filter dialog is opened.
    /// </summary>
    private bool          m_bFilterChanged = false;

    public int            m_lLastFilterPage = -1;
    /// <summary>
    /// True between a successful Save and StopSave. While it is set, every tick writes new log
    /// entries to m_streamEventLog.
    /// </summary>
    private bool          m_bRecordData = false;
    /// <summary>
    /// Number of entries in m_eventLog.m_lstEvents that the tick has already examined. Only entries
    /// at or past this index are considered on the next tick. ShowEventData resets it to 0.
    /// </summary>
    private int           m_lLastEventListIndex = 0;
    /// <summary>
    /// Number of log entries already written to the record stream. buttonSave_Click resets it to 0,
    /// so the whole current log is written on the first tick after recording starts.
    /// </summary>
    private int           m_lLastStoredEventListIndex = 0;

    private EventFilter   m_dlgEventFilter = null;
    /// <summary>
    /// In live mode this is the main dialog's log. In record mode it is a new log filled by
    /// ShowRecordData.
    /// </summary>
    private EventDefinitions.EventLog       m_eventLog = null;
    private System.IO.BinaryWriter          m_streamEventLog = null;
    private System.IO.BinaryReader          m_streamRecord = null;
    private ToolTip       m_toolTip = new System.Windows.Forms.ToolTip();
    /// <summary>
    /// Layer 0 to 4, matching the track bar positions. An event is listed only when its event
    /// type's layer id equals this value.
    /// </summary>
    private int           m_lLayer = 2;
    /// <summary>
    /// Index of the last selected grid row. trackBar1_Scroll reselects the same row number, not
    /// necessarily the same event, after switching layer.
    /// </summary>
    private int           m_lCurrentSelection = -1;
    /// <summary>
    /// Column 2 is auto-fitted only once, on the first tick that finds rows.
    /// </summary>
    private bool          m_bNotResized = true;
    /// <summary>
    /// Maps each grid row to an index into m_eventLog.m_lstEvents. Row i shows log entry
    /// m_lstEvents[i]. Entries are appended in log order, so the list is ascending, and
    /// RefreshFilterMode and CreateFilteredData rely on that.
    /// </summary>
    private List<int>     m_lstEvents = new List<int>();
    private EventFilterData m_eventFilterData = new EventFilterData(true);
    /// <summary>
    /// Widths and translation ids for the columns time, address, event and value. The lengths of
    /// both arrays define the column count.
    /// </summary>
    private int[]         m_lColumnWidth = new int[] { 100, 50, 100, 100 };
    private string[]      m_sColumnHead = new string[] { "Id_EventGridHeader0", "Id_EventGridHeader1", "Id_EventGridHeader2", "Id_EventGridHeader3" };

    /// <summary>
    /// Static, so all open EventLog windows share one auto-scroll state. SetUpButtons resets it to
    /// true whenever a new window is constructed.
    /// </summary>
    public static bool    m_bAutoScroll = true;
    /// <summary>
    /// Static flag kept by Activated and Deactivate. Ctrl+End re-enables auto-scroll only while it
    /// is set.
    /// </summary>
    public static bool    m_bActivated = false;
    /// <summary>
    /// Nonzero while code is changing the selection. Each such block increments it first and
    /// decrements it afterwards, never below zero. dataGridView1_SelectionChanged ignores
    /// auto-scroll handling while it is nonzero.
    /// </summary>
    public static uint    m_dwAutoSelection = 0;

    private System.ComponentModel.IContainer components = null;
    private AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl axisFdtStatusBar2Ctrl1;
    private System.Windows.Forms.Button buttonAutoScroll;
    private System.Windows.Forms.Button buttonFilter;
    private System.Windows.Forms.Button buttonStopSave;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.TrackBar trackBar1;
    private System.Windows.Forms.Label trackLabel0;
    private System.Windows.Forms.Label trackLabel1;
    private System.Windows.Forms.Label trackLabel2;
    private System.Windows.Forms.Label trackLabel3;
    private System.Windows.Forms.Label trackLabel4;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.TextBox textRecordFile;
    private System.Windows.Forms.Label labelIdent2;
    private System.Windows.Forms.Label labelIdent1;
    private System.Windows.Forms.PictureBox pictureRight;
    private System.Windows.Forms.PictureBox pictureLeft;
    private System.Windows.Forms.PictureBox identControl;
    private System.Windows.Forms.CheckBox checkFilterMode;



    public EventLog()
    {
      InitializeComponent();

      RegistryKey rk2 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ixsavio system\\is Pro\\ProfibusDiagnosis Application");
      {
        this.Width = 800;
        this.Height = 600;
      }

      // The track bar range must be set before the grid and buttons are prepared. SetUpButtons
      // also resets the shared m_bAutoScroll.
      SetUpTrackBar();
      SetUpButtons();
      SetUpDataGridView();
      // Status bar items are set up only if the ActiveX control could be obtained. GetStatusbar
      // returns null when that fails.
      isFdtStatusBar4lib.IisFdtStatusBar2Ctrl sb = GetStatusbar();
      if (sb != null)
      {
        sb.bIsDiagnosisActivated = false;
        sb.bIsProgressActivated = false;
        sb.bIsUserRoleActivated = false;
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumStatusBarDeviceStatus, 4u);
        SetOnline(Status.m_bOnline);
      }

      // Registers the five layer labels in the base class's list of dialog objects.
      m_lstDlgObjects.Add(trackLabel0);
      m_lstDlgObjects.Add(trackLabel1);
      m_lstDlgObjects.Add(trackLabel2);
      m_lstDlgObjects.Add(trackLabel3);
      m_lstDlgObjects.Add(trackLabel4);

      this.Invalidate();
    }



    /// <summary>
    /// Runs once the form is visible. It picks the layer, chooses live or record layout, copies the
    /// filter settings, sets the icons and labels, and finally builds the grid through
    /// trackBar1_Scroll.
    /// </summary>
    private void EventLog_Shown(object sender, EventArgs e)
    {
      m_lLayer = Status.m_lLayer;

      // FF supports layer 0 only
      if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF)
      {
        // For the FF API type, any stored layer above 1 is replaced by 0. For example, a stored
        // layer of 3 becomes 0.
        if (m_lLayer > 1)
          m_lLayer = 0;
      }
      trackBar1.Value = m_lLayer;

      if (!m_bRecordMode)
      {
        // Live mode binds directly to the main dialog's log, so events added there appear on the
        // next timer tick.
        m_eventLog = m_mainDialog.m_eventLog;
        ShowEventData(m_lLayer);
        this.Text = MainDialog.Translate("Id_EventLogTitle1");

        if (m_tRefresh == null)
        {
          m_tRefresh = new System.Windows.Forms.Timer();
          m_tRefresh.Interval = 1000;
          m_tRefresh.Enabled = true;
          m_tRefresh.Tick += new System.EventHandler(m_tRefresh_Tick);
        }

        textRecordFile.Visible = false;
        // Hides the record-file box and moves the grid up into its place, growing the grid by the
        // same amount so its bottom stays put. With the designer layout (grid top 140, box top
        // 114), the grid moves up 26 px and becomes 26 px taller.
        int lTop = dataGridView1.Top - textRecordFile.Top;
        dataGridView1.Top = textRecordFile.Top;
        dataGridView1.Height += lTop;
      }
      else
      {
        this.Text = MainDialog.Translate("Id_EventLogTitle2");
        // Record files are shown for all addresses. ShowRecordData must fill m_eventLog before
        // ShowEventData scans it.
        m_lAddress = -1;
        ShowRecordData();
        ShowEventData(m_lLayer);

        textRecordFile.Text = m_sRecordFile;
        buttonDelete.Visible = false;
        buttonSave.Visible = false;
        buttonStopSave.Visible = false;
        buttonAutoScroll.Visible = false;
        // The filter toggle and filter button move into the slots left free by the hidden save and
        // stop buttons.
        checkFilterMode.Left = buttonSave.Left;
        buttonFilter.Left = buttonStopSave.Left;

        // Places the grid 4 px below the file-name box. With a box at top 114 and height 20, the
        // grid top becomes 138 and its height grows by 2.
        int lTop = dataGridView1.Top - (textRecordFile.Top + textRecordFile.Height + 4);
        dataGridView1.Top = textRecordFile.Top + textRecordFile.Height + 4;
        dataGridView1.Height += lTop;
      }

      // Starts from the main dialog's filter settings. When a single address is shown, that
      // address is enabled in the local copy so filter mode cannot hide every row.
      m_eventFilterData.SetFilterData(m_mainDialog.m_eventFilterData);
      if (m_lAddress >= 0)
      {
        m_eventFilterData.m_bFilterAddress[m_lAddress] = true;
      }
      dataGridView1.Invalidate();

      // Chooses the form icon and the left image by fieldbus type. Types not listed keep the
      // designer's image.
      if (m_mainDialog != null)
      {
        if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
        {
          this.Icon = MainDialog.m_icoDPMon;
          pictureLeft.Image = MainDialog.m_bmpDPMon;
        }
        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
        {
          this.Icon = MainDialog.m_icoDPMonRep;
          pictureLeft.Image = MainDialog.m_bmpDPMonRep;
        }
        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
        {
          this.Icon = MainDialog.m_icoPbMaster;
          pictureLeft.Image = MainDialog.m_bmpPbMaster;
        }
        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
                 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
        {
          this.Icon = MainDialog.m_icoPA1Mon;
          pictureLeft.Image = MainDialog.m_bmpPA1Mon;
        }
        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
                 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
        {
          this.Icon = MainDialog.m_icoPA2Mon;
          pictureLeft.Image = MainDialog.m_bmpPA2Mon;
        }
        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
        {
          this.Icon = MainDialog.m_icoPNMon;
          pictureLeft.Image = MainDialog.m_bmpPNMon;
        }
      }
      pictureRight.Image = MainDialog.m_bmpLogo;

      identControl.BackColor = MainDialog.m_clrBackground;
      labelIdent1.BackColor = MainDialog.m_clrBackground;
      labelIdent2.BackColor = MainDialog.m_clrBackground;

      // Shortens labelIdent2 so it ends 6 px before the logo when the two would overlap.
      if (pictureRight.Left < labelIdent2.Right)
      {
        labelIdent2.Width = pictureRight.Left - 6 - labelIdent2.Left;
      }

      // Translates texts and positions the layer labels before trackBar1_Scroll rebuilds the grid
      // for the current layer.
      OnLanguageChanged();
      SetUpLabels();
      trackBar1_Scroll(null, null);
    }



    /// <summary>
    /// Called by the one-second timer and directly by ShowEventData and ShowRecordData. It appends
    /// newly matching events to the grid, applies auto-scroll, writes pending events to the record
    /// file, and fits column 2 once.
    /// </summary>
    private void m_tRefresh_Tick(object sender, EventArgs e)
    {
      if (m_mainDialog == null || m_eventLog == null)
        return;
      int lListSize = m_eventLog.m_lstEvents.Count;
      // If the log is now shorter than what was already scanned, scanning restarts at index 0.
      if (m_lLastEventListIndex > lListSize)
      {
        m_lLastEventListIndex = 0;
      }

      // Appending to m_lstEvents and growing RowCount happen together under lock(this).
      lock (this)
      {
        if (lListSize > m_lLastEventListIndex)
        {
          // new events available -> refresh
          // check if dataGridView has scrolled to the end -> set m_bAutoScroll
          int lRowCountAdd = 0;

          for (int i = m_lLastEventListIndex; i < lListSize; i++)
          {
            // address filter
            bool bShow = true;
            // In single-address mode, entries from other addresses are skipped.
            if (m_lAddress >= 0 &&
                m_eventLog.m_lstEvents[i].m_byAddress != m_lAddress)
              bShow = false;
            // get event map info for layer
            if (bShow)
            {
              // An entry is listed only when its event number maps to an event type whose
              // parameter layer equals m_lLayer. Numbers missing from either dictionary are never
              // listed.
              bShow = false;
              ushort wEventNumber = m_eventLog.m_lstEvents[i].m_wEventNumber;
              if (m_eventLog.m_eventLogHeader.m_dicEventMappings.ContainsKey(wEventNumber))
              {
                ushort wEventType = m_eventLog.m_eventLogHeader.m_dicEventMappings[wEventNumber].m_wEventType;
                if (m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wEventType) &&
                    m_lLayer == (int)m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_parameterNumber.m_parameterType.m_eLayerId)
                  bShow = true;
              }
            }
            // The filter is checked only after the address and layer tests pass, and only while
            // filter mode is on.
            if (bShow && m_bFilterMode)
            {
              bShow = CheckForFilter(i);
            }
            if (bShow)
            {
              m_lstEvents.Add(i);
              lRowCountAdd++;
            }
          }   // for (int i=...)

          // Growing RowCount can change the selection, so the counter is raised to mark that
          // change as coming from code.
          m_dwAutoSelection++;
          dataGridView1.RowCount += lRowCountAdd;
          // RowCount is capped at the total number of log entries.
          if (dataGridView1.RowCount > lListSize)
            dataGridView1.RowCount = lListSize;
          if (m_dwAutoSelection > 0)
            m_dwAutoSelection--;
          m_lLastEventListIndex = lListSize;
        }   // if (lListSize...)
      }     // lock

      // automatic scrolling
      m_dwAutoSelection++;
      {
        // While auto-scroll is on, the first cell of the last row is selected and the grid is
        // redrawn. The counter raised above keeps that selection from switching auto-scroll off.
        if (m_bAutoScroll)
        {
          if (buttonAutoScroll.Enabled)
            buttonAutoScroll.Enabled = false;
          if (dataGridView1.Columns.Count > 0 && dataGridView1.Rows.Count > 0)
          {
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Selected = true;
            dataGridView1.Refresh();
          }
        }
      }
      if (m_dwAutoSelection > 0)
        m_dwAutoSelection--;

      // store events in log-file
      if (m_bRecordData && m_streamEventLog != null && lListSize > m_lLastStoredEventListIndex)
      {
        for (int i = m_lLastStoredEventListIndex; i < lListSize; i++)
        {
          m_eventLog.m_lstEvents[i].ToStream(m_streamEventLog);
        }
        m_lLastStoredEventListIndex = lListSize;
      }

      // resize column header
      if (m_bNotResized && dataGridView1.RowCount > 0)
      {
        m_bNotResized = false;
        dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        int lColumnWidth = dataGridView1.Columns[2].Width;
        dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        dataGridView1.Columns[2].Width = lColumnWidth;
      }
    }



    private void EventLog_Paint(object sender, PaintEventArgs e)
    {

    }



    /// <summary>
    /// Stops the timer and closes any open record file before the form goes away.
    /// </summary>
    private void EventLog_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (m_tRefresh != null)
        m_tRefresh.Stop();
      if (m_streamEventLog != null)
        m_streamEventLog.Close();
    }



    private void EventLog_FormClosed(object sender, FormClosedEventArgs e)
    {
      this.Visible = false;
      // Lets the main dialog update its list of open event dialogs.
      m_mainDialog.RefreshRecordEventDialogsList();
    }



    private void EventLog_Activated(object sender, EventArgs e)
    {
      m_bActivated = true;
    }



    private void EventLog_Deactivate(object sender, EventArgs e)
    {
      m_bActivated = false;
    }



    /// <summary>
    /// Called by the track bar itself and directly by Shown, MouseDown and KeyDown. It switches to
    /// the selected layer, rebuilds the grid, restores the previous row number, and refits column
    /// 2.
    /// </summary>
    private void trackBar1_Scroll(object sender, EventArgs e)
    {
      m_dwAutoSelection++;
      {
        m_lLayer = trackBar1.Value;
        ShowEventData(m_lLayer);
        if (!dataGridView1.Focused)
        {
          // Reselects the stored row number only when it still exists in the rebuilt grid.
          if (dataGridView1.Rows.Count > m_lCurrentSelection && m_lCurrentSelection >= 0)
          {
            dataGridView1.Rows[m_lCurrentSelection].Cells[0].Selected = true;
          }
          dataGridView1.Focus();
        }
      }
      if (m_dwAutoSelection > 0)
        m_dwAutoSelection--;

      dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      int lColumnWidth = dataGridView1.Columns[2].Width;
      dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      dataGridView1.Columns[2].Width = lColumnWidth;
    }



    /// <summary>
    /// Only selections made by the user (counter at zero) can end auto-scroll. Selecting any row
    /// other than the last, or clearing the selection, turns it off and re-enables the auto-scroll
    /// button.
    /// </summary>
    private void dataGridView1_SelectionChanged(object sender, EventArgs e)
    {
      if (m_dwAutoSelection == 0)
      {
        if (m_bAutoScroll)
        {
          if (dataGridView1.SelectedRows.Count == 0 || dataGridView1.SelectedRows[0].Index != dataGridView1.Rows.Count - 1)
          {
            m_bAutoScroll = false;
            buttonAutoScroll.Enabled = true;
          }
        }
      }
      if (dataGridView1.SelectedRows != null && dataGridView1.SelectedRows.Count > 0)
      {
        m_lCurrentSelection = dataGridView1.SelectedRows[0].Index;
      }
    }



    private void dataGridView1_MouseHover(object sender, EventArgs e)
    {
      if (this.Focused && !dataGridView1.Focused)
        dataGridView1.Focus();
    }



    /// <summary>
    /// Ctrl+End (key code 35 is Keys.End) turns auto-scroll back on while this window is active.
    /// The next tick disables the button and jumps to the last row.
    /// </summary>
    private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
    {
      int lKeyValue = Convert.ToInt32(e.KeyCode);
      switch (lKeyValue)
      {
        case 35:    // End
          if (e.Control)
          {
            if (m_bActivated && !m_bAutoScroll)
            {
              m_bAutoScroll = true;
            }
          }
          break;
      }
    }



    /// <summary>
    /// Called by the grid in virtual mode for each visible cell. Values are never stored in the
    /// grid.
    /// </summary>
    private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      e.Value = GetCellValue(e.RowIndex, e.ColumnIndex);
    }



    /// <summary>
    /// Moves the slider straight to the clicked position, assuming a 13 px margin on each side.
    /// With a width of 181, the usable span is 155. A click at x = 91 gives 78 / 155 * 4 ≈ 2.01,
    /// which becomes 2.
    /// </summary>
    private void trackBar1_MouseDown(object sender, MouseEventArgs e)
    {
      double dblValueOld = (double)(e.X - 13) / (double)(trackBar1.Width - 26) * (double)(trackBar1.Maximum - trackBar1.Minimum);
      trackBar1.Value = Convert.ToInt32(dblValueOld);
      if (m_lLayer != trackBar1.Value)
        trackBar1_Scroll(null, null);
    }



    /// <summary>
    /// Arrow keys step the layer within 0 to 4. The grid is rebuilt only if the value actually
    /// changed.
    /// </summary>
    private void trackBar1_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Left && trackBar1.Value > 0)
        trackBar1.Value--;
      if (e.KeyCode == Keys.Right && trackBar1.Value < 4)
        trackBar1.Value++;
      if (m_lLayer != trackBar1.Value)
        trackBar1_Scroll(null, null);
    }



    private void buttonAutoScroll_Click(object sender, EventArgs e)
    {
      if (!m_bAutoScroll)
      {
        m_bAutoScroll = true;
        buttonAutoScroll.Enabled = false;
      }
      if (!dataGridView1.Focused)
        dataGridView1.Focus();
    }



    /// <summary>
    /// Stops any recording first. It then deletes the stored events of the current layer, either
    /// for one address or, in all-address mode, with address 127. Finally it asks the device to
    /// reset its statistics and rebuilds the grid.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
      if (m_mainDialog == null || m_eventLog == null)
        return;
      buttonStopSave_Click(null, null);
      m_dwAutoSelection++;
      {
        if (m_lAddress < 0)
          m_mainDialog.m_eventObjectHandler.DeleteEventObjects(127, (EventDefinitions.eLayerId)m_lLayer);
        else
          m_mainDialog.m_eventObjectHandler.DeleteEventObjects((byte)m_lAddress, (EventDefinitions.eLayerId)m_lLayer);

        CommRequest commRequest = new CommRequest(eCommRequestType.PBMonResetStatistics);
        m_mainDialog.SendCommRequest(commRequest);

        ShowEventData(m_lLayer);
      }
      if (m_dwAutoSelection > 0)
        m_dwAutoSelection--;
    }



    /// <summary>
    /// Mirrors the toggle button's state into m_bFilterMode, then updates the icon and rebuilds the
    /// grid.
    /// </summary>
    private void checkFilterMode_CheckedChanged(object sender, EventArgs e)
    {
      if (checkFilterMode.CheckState == CheckState.Checked)
      {
        m_bFilterMode = true;
      }
      else
      {
        m_bFilterMode = false;
      }
      RefreshFilterMode();
      if (!dataGridView1.Focused)
        dataGridView1.Focus();
    }



    /// <summary>
    /// Opens the filter dialog modally on a copy of the current filter settings. Its FormClosing
    /// handler takes the settings back if they were accepted, and FormClosed then rebuilds the grid
    /// when filter mode is on.
    /// </summary>
    private void buttonFilter_Click(object sender, EventArgs e)
    {
      m_bFilterChanged = false;
      if (m_dlgEventFilter == null)
      {
        m_dlgEventFilter = new EventFilter();
        m_dlgEventFilter.FormClosed += new FormClosedEventHandler(m_dlgEventFilter_FormClosed);
        m_dlgEventFilter.FormClosing += new FormClosingEventHandler(m_dlgEventFilter_FormClosing);
      }
      m_dlgEventFilter.m_mainDialog = m_mainDialog;
      m_dlgEventFilter.m_lLayer = m_lLayer;
      m_dlgEventFilter.m_lAddress = m_lAddress;
      m_dlgEventFilter.m_filterData.SetFilterData(m_eventFilterData);
      m_dlgEventFilter.m_filterData.m_lLastFilterPage = m_lLastFilterPage;
      m_dlgEventFilter.ShowDialog();

      if (!dataGridView1.Focused)
        dataGridView1.Focus();
    }



    private void m_dlgEventFilter_FormClosed(object sender, FormClosedEventArgs e)
    {
      // The dialog reference is dropped so the next click creates a fresh dialog.
      m_dlgEventFilter = null;
      if (m_bFilterMode && m_bFilterChanged)
      {
        CreateFilteredData(false);
      }
      if (!dataGridView1.Focused)
        dataGridView1.Focus();
    }



    /// <summary>
    /// Runs before FormClosed. Accepted settings are copied into the local filter and, in live
    /// mode, into the main dialog's shared filter as well.
    /// </summary>
    private void m_dlgEventFilter_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (m_dlgEventFilter.m_bSettingsAccepted)
      {
        m_bFilterChanged = true;
        m_eventFilterData.SetFilterData(m_dlgEventFilter.m_filterData);
        m_lLastFilterPage = m_dlgEventFilter.m_filterData.m_lLastFilterPage;
        if (!m_bRecordMode)
        {
          m_mainDialog.m_eventFilterData.SetFilterData(m_eventFilterData);
        }
      }
    }



    /// <summary>
    /// Asks for a target file and writes the log header to it. Because m_lLastStoredEventListIndex
    /// is 0, the next tick then writes every event already in the log, and later ticks write only
    /// new ones.
    /// </summary>
    private void buttonSave_Click(object sender, EventArgs e)
    {
      if (m_mainDialog == null || m_eventLog == null)
        return;
      if (m_bRecordData)
      {
        // manual record mode already active
        return;
      }

      m_lLastStoredEventListIndex = 0;
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.Title = MainDialog.Translate("Id_EventRecordFile");
      saveFileDialog.Filter = MainDialog.Translate("Id_EventLogFiles2");

      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        if ((m_streamEventLog = new System.IO.BinaryWriter(saveFileDialog.OpenFile())) != null)
        {
          buttonSave.Enabled = false;
          buttonStopSave.Enabled = true;

          m_eventLog.m_eventLogHeader.ToStream(m_streamEventLog);

          m_bRecordData = true;
        }
      }
      if (!dataGridView1.Focused)
        dataGridView1.Focus();
    }



    /// <summary>
    /// Ends recording and closes the file. Calling it when no recording is active only refocuses
    /// the grid.
    /// </summary>
    private void buttonStopSave_Click(object sender, EventArgs e)
    {
      if (m_bRecordData)
      {
        m_bRecordData = false;
        if (m_streamEventLog != null)
        {
          m_streamEventLog.Close();
          m_streamEventLog = null;
        }
        buttonSave.Enabled = true;
        buttonStopSave.Enabled = false;
      }
      if (!dataGridView1.Focused)
        dataGridView1.Focus();
    }



    /// <summary>
    /// Builds the four read-only columns and puts the grid in virtual mode. Column 2 takes the
    /// width left over after the other columns: with a grid width of 637 that is 637 - 150 - 100 -
    /// 4 = 383. Rows use the bold header font's height plus 5 px.
    /// </summary>
    private void SetUpDataGridView()
    {
      this.Controls.Add(dataGridView1);

      dataGridView1.Font = new System.Drawing.Font(FontFamily.GenericMonospace, 9);

      int lWidth = 0;
      dataGridView1.ColumnCount = m_sColumnHead.Length;
      for (int i = 0; i < m_sColumnHead.Length; i++)
      {
        dataGridView1.Columns[i].Name = MainDialog.Translate(m_sColumnHead[i]);
        dataGridView1.Columns[i].Width = m_lColumnWidth[i];
        if (i == 2)
        {
          int lRefWidth = dataGridView1.Right - dataGridView1.Left - lWidth - m_lColumnWidth[3] - 4;
          if (lRefWidth > m_lColumnWidth[i])
            dataGridView1.Columns[i].Width = lRefWidth;
          dataGridView1.Columns[i].MinimumWidth = m_lColumnWidth[i];
          // Switching auto-size on and straight back off applies an auto-fit once and then fixes
          // the width.
          dataGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
          dataGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
          dataGridView1.Columns[i].ReadOnly = true;
        }
        else
        {
          dataGridView1.Columns[i].ReadOnly = true;
        }
        lWidth += m_lColumnWidth[i];
      }
      DataGridViewCellStyle columnHeaderStyle = dataGridView1.ColumnHeadersDefaultCellStyle;
      columnHeaderStyle.BackColor = System.Drawing.Color.Navy;
      columnHeaderStyle.ForeColor = System.Drawing.Color.White;
      columnHeaderStyle.Font = new Font(dataGridView1.Font, FontStyle.Bold);

      float fHeight = columnHeaderStyle.Font.GetHeight();
      int lHeight = Convert.ToInt32(fHeight + 5.0F);

      dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
      dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
      dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
      dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
      dataGridView1.GridColor = System.Drawing.SystemColors.ButtonFace;
      dataGridView1.RowHeadersVisible = false;
      dataGridView1.ColumnHeadersVisible = true;
      dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dataGridView1.MultiSelect = false;
      dataGridView1.ReadOnly = true;
      dataGridView1.AllowUserToAddRows = false;
      dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonFace;

      dataGridView1.ColumnHeadersHeight = lHeight + 2;
      dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      dataGridView1.RowTemplate.Height = lHeight;

      dataGridView1.RowTemplate.Resizable = DataGridViewTriState.False;
      dataGridView1.VirtualMode = true;

      // hide 4th column
      dataGridView1.Columns[3].Visible = false;
    }



    /// <summary>
    /// One tick per layer, values 0 to 4.
    /// </summary>
    private void SetUpTrackBar()
    {
      trackBar1.Minimum = 0;
      trackBar1.Maximum = 4;
      trackBar1.TickFrequency = 1;
    }



    /// <summary>
    /// Centres each of the five layer labels under its tick, using the same 13 px margin as
    /// trackBar1_MouseDown. With the designer sizes the step is (181 - 27) / 4 = 38.5, so the
    /// centres fall near x = 25, 64, 102, 140 and 179.
    /// </summary>
    private void SetUpLabels()
    {
      int hTop;
      double dblWidthStep, dblPositionX;

      hTop = trackBar1.Location.Y + trackBar1.Size.Height;
      dblWidthStep = Convert.ToDouble(trackBar1.Width - 27) / 4.0;
      dblPositionX = Convert.ToDouble(trackBar1.Location.X + 13);

      trackLabel0.Location = new System.Drawing.Point(Convert.ToInt32(dblPositionX) - trackLabel0.Size.Width / 2, hTop);
      dblPositionX += dblWidthStep;
      trackLabel1.Location = new System.Drawing.Point(Convert.ToInt32(dblPositionX) - trackLabel1.Size.Width / 2, hTop);
      dblPositionX += dblWidthStep;
      trackLabel2.Location = new System.Drawing.Point(Convert.ToInt32(dblPositionX) - trackLabel2.Size.Width / 2, hTop);
      dblPositionX += dblWidthStep;
      trackLabel3.Location = new System.Drawing.Point(Convert.ToInt32(dblPositionX) - trackLabel3.Size.Width / 2, hTop);
      dblPositionX += dblWidthStep;
      trackLabel4.Location = new System.Drawing.Point(Convert.ToInt32(dblPositionX) - trackLabel4.Size.Width / 2, hTop);
    }



    private void SetUpButtons()
    {
      checkFilterMode.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().
      GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_off.png"));

      m_bAutoScroll = true;
      buttonAutoScroll.Enabled = false;
      buttonStopSave.Enabled = false;
    }



    /// <summary>
    /// Turns a grid row into the log entry index from m_lstEvents and formats the requested column.
    /// Any row, column or entry index out of range yields an empty string.
    /// </summary>
    private string GetCellValue(int lRowIndex, int lColumnIndex)
    {
      if (m_mainDialog == null)
        return "";

      // get index into list of all occurred events
      if (lRowIndex < 0 || lRowIndex >= m_lstEvents.Count)
        return "";

      int lIndex = m_lstEvents[lRowIndex];
      if (lColumnIndex < 0 || lColumnIndex >= m_lColumnWidth.Length ||
          lIndex < 0 || lIndex >= m_eventLog.m_lstEvents.Count)
        return "";

      // build string e.g. "dd.mm.yyyy, hh:mm:ss"
      string sDisplay = "";
      {
        DateTime dtEvent;
        ushort wEventNumber;
        switch (lColumnIndex)
        {
          case 0:   // time
            dtEvent = m_eventLog.m_lstEvents[lIndex].m_dtEventTime;
            // Shows day.month.year, hour:minute:second, each field zero-padded.
            sDisplay = String.Format("{0:D2}.{1:D2}.{2:D4}, {3:D2}:{4:D2}:{5:D2}",
                                     dtEvent.Day, dtEvent.Month, dtEvent.Year,
                                     dtEvent.Hour, dtEvent.Minute, dtEvent.Second);
            break;
          case 1:   // address
            // Address 127 is shown as an empty cell. This is the same value buttonDelete_Click
            // passes when all addresses are shown.
            if (m_eventLog.m_lstEvents[lIndex].m_byAddress == 127)
            {
              sDisplay = "";
            }
            else
            {
              sDisplay = m_eventLog.m_lstEvents[lIndex].m_byAddress.ToString();
            }
            break;
          case 2:   // event
            // Looks up the event type's name through event number, then mapping, then type.
            // Unknown numbers give an empty cell.
            wEventNumber = m_eventLog.m_lstEvents[lIndex].m_wEventNumber;
            if (m_eventLog.m_eventLogHeader.m_dicEventMappings.ContainsKey(wEventNumber))
            {
              ushort wEventType = m_eventLog.m_eventLogHeader.m_dicEventMappings[wEventNumber].m_wEventType;
              if (m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wEventType))
                sDisplay = m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_sName;
            }
            break;
          case 3:   // value
            // Byte-array values are formatted with ToString(true) and all other value types with
            // ToString(false).
            if (EventDefinitions.eParameterDataType.eByteArray == m_eventLog.m_lstEvents[lIndex].m_parameterValue.m_eParameterDataType)
            {
              sDisplay = m_eventLog.m_lstEvents[lIndex].m_parameterValue.ToString(true);
            }
            else
            {
              sDisplay = m_eventLog.m_lstEvents[lIndex].m_parameterValue.ToString(false);
            }
            break;
        }
      }
      return sDisplay;
    }



    /// <summary>
    /// Rebuilds the grid from scratch for a layer in the range 0 to 4; other values are ignored. It
    /// clears the rows and the index list, resets the scan position, and runs the tick
    /// synchronously so the whole log is rescanned under the current filter. This also triggers
    /// auto-scroll and any pending record writes.
    /// </summary>
    private void ShowEventData(int lLayer)
    {
      if (lLayer < 0 || lLayer > 4)
        return;
      m_dwAutoSelection++;
      {
        dataGridView1.Rows.Clear();
        dataGridView1.RowCount = 0;
        m_lstEvents.Clear();
        m_lLastEventListIndex = 0;
        m_tRefresh_Tick(null, null);
        dataGridView1.Invalidate();
      }
      if (m_dwAutoSelection > 0)
        m_dwAutoSelection--;
    }



    /// <summary>
    /// Calls the base translation, then rebuilds the identity labels. The left label holds captions
    /// and the right label holds values. A third line for module and channel appears only when the
    /// main dialog has a non-empty m_sAppID.
    /// </summary>
    public void OnLanguageChanged()
    {
      base.OnLanguageChanged();

      string sAddress;
      // In all-address mode (-1) the translated segment text replaces the address number.
      if (m_lAddress < 0)
        sAddress = MainDialog.Translate("Id_Segment2");
      else
        sAddress = m_lAddress.ToString();
      labelIdent1.Text = MainDialog.Translate("Id_Ident_Name_Tag");
      labelIdent1.Text += "\r\n";
      labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Address");
      if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
      {
        labelIdent1.Text += "\r\n";
        labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Channel");
      }

      labelIdent2.Text = MainDialog.Translate("Id_Ident_Tag");
      if (m_mainDialog.m_bSimulationMode)
      {
        labelIdent2.Text += MainDialog.Translate("Id_Ident_Tag_Simulation");
      }
      labelIdent2.Text += "\r\n";
      labelIdent2.Text += sAddress;
      if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
      {
        labelIdent2.Text += "\r\n";
        labelIdent2.Text += String.Format(MainDialog.Translate("Id_Ident_ModuleChannel"), m_mainDialog.m_lModule, m_mainDialog.m_lChannel);
      }

      isFdtStatusBar4lib.IisFdtStatusBar2Ctrl sb = GetStatusbar();
      if (sb != null)
      {
        sb.TranslateControl(m_mainDialog);
      }
      // Column captions are renamed only for columns that already exist.
      for (int i = 0; i < m_sColumnHead.Length; i++)
      {
        if (i < dataGridView1.Columns.Count)
          dataGridView1.Columns[i].Name = MainDialog.Translate(m_sColumnHead[i]);
      }

      if (!m_bRecordMode)
      {
        this.Text = MainDialog.Translate("Id_EventLogTitle1");
      }
      else
      {
        this.Text = MainDialog.Translate("Id_EventLogTitle2");
      }

      m_toolTip.SetToolTip(buttonDelete, MainDialog.Translate("Id_TT_Event_Delete"));
      m_toolTip.SetToolTip(buttonAutoScroll, MainDialog.Translate("Id_TT_Event_AutoScroll"));
      m_toolTip.SetToolTip(checkFilterMode, MainDialog.Translate("Id_TT_Event_FilterMode"));
      m_toolTip.SetToolTip(buttonFilter, MainDialog.Translate("Id_TT_Event_Filter"));
      m_toolTip.SetToolTip(buttonSave, MainDialog.Translate("Id_TT_Event_Save"));
      m_toolTip.SetToolTip(buttonStopSave, MainDialog.Translate("Id_TT_Event_StopSave"));

      this.Refresh();
    }



    /// <summary>
    /// Changes to event mappings and deletions of event objects rebuild the grid. Device status
    /// changes are ignored.
    /// </summary>
    public void SendMessage(GeneralMessage message)
    {
      switch (message.type)
      {
        case eGeneralMessageType.EventMappingIdChanged:
          ShowEventData(m_lLayer);
          break;
        case eGeneralMessageType.EventObjectsDeleted:
          ShowEventData(m_lLayer);
          break;
        case eGeneralMessageType.DeviceStatusChanged:
          break;
      }
    }



    /// <summary>
    /// Any exception from GetOcx is swallowed and null is returned, so every caller must check for
    /// null.
    /// </summary>
    private isFdtStatusBar4lib.IisFdtStatusBar2Ctrl GetStatusbar()
    {
      isFdtStatusBar4lib.IisFdtStatusBar2Ctrl ctrl = null;
      try
      {
        ctrl = (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl)axisFdtStatusBar2Ctrl1.GetOcx();
      }
      catch { }
      return ctrl;
    }



    /// <summary>
    /// Does nothing when the status bar control cannot be obtained.
    /// </summary>
    private void SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems dwFlag, uint dwNewState)
    {
      isFdtStatusBar4lib.IisFdtStatusBar2Ctrl ctrl = GetStatusbar();
      if (ctrl != null)
      {
        ctrl.SetItemState(Convert.ToUInt32(dwFlag), dwNewState);
      }
    }


    public void SetOnline(bool bOnline)
    {
      if (bOnline)
      {
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumStatusBarCommunicationState, 2u);
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumStatusBarDiagnosisView, 1u);
      }
      else
      {
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumStatusBarCommunicationState, 4u);
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumStatusBarDiagnosisView, 2u);
      }
    }



    /// <summary>
    /// Switches filter mode on or off while keeping the user's place. When switching off, it
    /// records the selected event's log index and that row's distance from the top visible row. It
    /// then rebuilds the grid and selects the first row whose log index is at or after the recorded
    /// one, scrolled to the same distance. Example: selected row 10 with row 7 at the top gives a
    /// distance of 3. If that event lands on row 30 after rebuilding, row 30 is selected and row 27
    /// becomes the top row.
    /// </summary>
    private void RefreshFilterMode()
    {
      m_dwAutoSelection++;
      {
        if (!m_bFilterMode)
        {
          checkFilterMode.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().
                                 GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_off.png"));
          buttonFilter.BackColor = System.Drawing.SystemColors.ButtonFace;

          int lIndexSelected = 0;
          int lRowScrolled = 0;

          if (dataGridView1.SelectedRows != null && dataGridView1.SelectedRows.Count > 0)
          {
            lIndexSelected = dataGridView1.SelectedRows[0].Index;
          }

          if (dataGridView1.FirstDisplayedCell != null)
          {
          	lRowScrolled = dataGridView1.FirstDisplayedCell.RowIndex;
          }

          int lDelta = lIndexSelected - lRowScrolled;
          int lEventIndex = 0;

          if (m_lstEvents.Count > 0 && lIndexSelected < m_lstEvents.Count)
          {
            lEventIndex = m_lstEvents[lIndexSelected];
          }

          ShowEventData(m_lLayer);

          for (int i = 0; i < m_lstEvents.Count; i++)
          {
            if (m_lstEvents[i] >= lEventIndex)
            {
              dataGridView1.Rows[i].Cells[0].Selected = true;
              lRowScrolled = i - lDelta;
              // Keeps the top row within 0 and Count - 1.
              if (lRowScrolled < 0)
              {
                lRowScrolled = 0;
              }
              if (lRowScrolled >= m_lstEvents.Count && m_lstEvents.Count > 0)
              {
                lRowScrolled = m_lstEvents.Count - 1;
              }
              dataGridView1.FirstDisplayedCell = dataGridView1.Rows[lRowScrolled].Cells[0];
              break;
            }
          }
        }
        else
        {
          checkFilterMode.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().
                                  GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_on.png"));
          // A green button background signals an active filter. CreateFilteredData(true) performs
          // the rebuild with position tracking.
          buttonFilter.BackColor = System.Drawing.Color.FromArgb(201, 245, 118);

          CreateFilteredData(true);
        }
      }
      if (m_dwAutoSelection > 0)
        m_dwAutoSelection--;
    }



    /// <summary>
    /// Forces filter mode on, rebuilds the grid, and restores the selection and scroll offset in
    /// the same way as RefreshFilterMode. If the previously selected event is now filtered out, the
    /// next later event that is shown gets selected. If no later event is shown, the selection and
    /// scroll are left as the rebuild made them.
    /// </summary>
    private void CreateFilteredData(bool bFilterIsNewStarted)
    {
      m_dwAutoSelection++;
      {
        int lIndexSelected = 0;
        int lRowScrolled = 0;

        if (dataGridView1.SelectedRows != null && dataGridView1.SelectedRows.Count > 0) lIndexSelected = dataGridView1.SelectedRows[0].Index;
        if (dataGridView1.FirstDisplayedCell != null) lRowScrolled = dataGridView1.FirstDisplayedCell.RowIndex;

        int lDelta = lIndexSelected - lRowScrolled;
        int lEventIndex = 0;

        if (!bFilterIsNewStarted)	// Filter settings changed?
        {
          if (m_lstEvents.Count > 0)
          {
            lEventIndex = m_lstEvents[lIndexSelected];
          }
        }
        else
        {
          if (m_lstEvents.Count > 0)
          {
            lEventIndex = m_lstEvents[lIndexSelected];
          }
        }

        m_bFilterMode = true;
        ShowEventData(m_lLayer);

        for (int i = 0; i < m_lstEvents.Count; i++)
        {
          if (m_lstEvents[i] >= lEventIndex)
          {
            dataGridView1.Rows[i].Cells[0].Selected = true;
            lRowScrolled = i - lDelta;
            if (lRowScrolled < 0)
            {
              lRowScrolled = 0;
            }
            if (lRowScrolled >= m_lstEvents.Count && m_lstEvents.Count > 0)
            {
              lRowScrolled = m_lstEvents.Count - 1;
            }
            dataGridView1.FirstDisplayedCell = dataGridView1.Rows[lRowScrolled].Cells[0];
            break;
          }
        }
      }
      if (m_dwAutoSelection > 0)
        m_dwAutoSelection--;
    }



    /// <summary>
    /// An event passes only if both its address and its event number pass the filter.
    /// </summary>
    private bool CheckForFilter(int lIndex)
    {
      bool bShow = false;
      bShow = CheckForAddress(lIndex);
      if (bShow)
      {
        bShow = CheckForEvent(lIndex);
      }
      return bShow;
    }



    private bool CheckForAddress(int lIndex)
    {
      // Addresses beyond the end of the filter's address array always pass. Otherwise the
      // address's flag decides.
      if (m_eventLog.m_lstEvents[lIndex].m_byAddress >= m_eventFilterData.m_bFilterAddress.Length)
      {
        return true;
      }
      if (!m_eventFilterData.m_bFilterAddress[m_eventLog.m_lstEvents[lIndex].m_byAddress])
      {
        return false;
      }
      return true;
    }



    /// <summary>
    /// Classifies the event as a status event when any fault or warning status function of the
    /// current layer lists its number. Status events and ordinary events each have a per-layer
    /// "all" flag, which lets everything through, and otherwise a per-layer dictionary of allowed
    /// event numbers.
    /// </summary>
    private bool CheckForEvent(int lIndex)
    {
      bool bStatusEvent = false;

      // check fault events
      foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> pair in m_mainDialog.m_lstStatusFaultFunction[m_lLayer])
      {
        if (pair.Value.m_dicEvents.ContainsKey(m_eventLog.m_lstEvents[lIndex].m_wEventNumber))
        {
          bStatusEvent = true;
          break;
        }
      }

      bool bStatusWarning = false;

      // check warning events
      if (!bStatusEvent)
      {
        // Warning functions are searched only if no fault function matched. Both outcomes lead to
        // the same status branch below.
        foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> pair in m_mainDialog.m_lstStatusWarningFunction[m_lLayer])
        {
          if (pair.Value.m_dicEvents.ContainsKey(m_eventLog.m_lstEvents[lIndex].m_wEventNumber))
          {
            bStatusWarning = true;
            break;
          }
        }
      }

      if (bStatusEvent || bStatusWarning)
      {
        if (m_eventFilterData.m_bAllStatusEvents[m_lLayer])
        {
          return true;
        }
        if (!m_eventFilterData.m_dicStatusEvents[m_lLayer].ContainsKey(m_eventLog.m_lstEvents[lIndex].m_wEventNumber))
        {
          return false;
        }
      }
      else
      {
        if (m_eventFilterData.m_bAllEvents[m_lLayer])
        {
          return true;
        }
        if (!m_eventFilterData.m_dicEvents[m_lLayer].ContainsKey(m_eventLog.m_lstEvents[lIndex].m_wEventNumber))
        {
          return false;
        }
      }
      return true;
    }



    // event record dialog
    private void ShowRecordData()
    {
      // Loads a recorded file into a fresh log. The header is read first; a failure there is only
      // logged, and reading continues. Events are then read until the stream reports its end. The
      // rows set here are replaced when EventLog_Shown calls ShowEventData right afterwards.
      System.IO.FileStream s = new System.IO.FileStream(m_sRecordFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
      m_streamRecord = new System.IO.BinaryReader(s, Encoding.ASCII);
      if (m_streamRecord == null)
      {
        return;
      }
      m_eventLog = new EventDefinitions.EventLog();

      try
      {
        m_eventLog.m_eventLogHeader.FromStream(m_streamRecord);
      }
      catch (Exception e)
      {
        if (MainDialog.m_bLogging)
        {
          System.Diagnostics.Trace.WriteLine(String.Format("isFieldDiag:    Error when loading event log: {0}", e.Message));
        }
      }

      while (m_streamRecord.PeekChar() != -1)
      {
        EventDefinitions.EventObjectInstance obj = new EventDefinitions.EventObjectInstance();
        long lStreamPos = m_streamRecord.BaseStream.Position;

        try
        {
          obj.FromStream(m_streamRecord);
        }
        catch (Exception e)
        {
          if (MainDialog.m_bLogging)
          {
            System.Diagnostics.Trace.WriteLine(String.Format("isFieldDiag:    Error when loading event log: {0}", e.Message));
          }
          obj = null;
          // If a failed read did not advance the stream, loading stops to avoid looping forever.
          // Otherwise the bad object is dropped and reading resumes at the new position.
          if (m_streamRecord.BaseStream.Position == lStreamPos)
          {
            break;
          }
        }

        if (obj != null)
        {
          m_eventLog.m_lstEvents.Add(obj);
        }
      }
      m_streamRecord.Close();

      dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      int lColumnWidth = dataGridView1.Columns[2].Width;
      dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      dataGridView1.Columns[2].Width = lColumnWidth;

      dataGridView1.RowCount = m_eventLog.m_lstEvents.Count;
      m_tRefresh_Tick(null, null);
    }



    /// <summary>
    /// Releases designer components along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }



    /// <summary>
    /// Designer layout, with the event handlers wired here. EventLog_Shown moves the grid relative
    /// to the record-file box, which sits at top 114 above the grid at 140.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventLog));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.axisFdtStatusBar2Ctrl1 = new AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.trackBar1 = new System.Windows.Forms.TrackBar();
      this.trackLabel0 = new System.Windows.Forms.Label();
      this.trackLabel1 = new System.Windows.Forms.Label();
      this.trackLabel2 = new System.Windows.Forms.Label();
      this.trackLabel3 = new System.Windows.Forms.Label();
      this.trackLabel4 = new System.Windows.Forms.Label();
      this.textRecordFile = new System.Windows.Forms.TextBox();
      this.labelIdent2 = new System.Windows.Forms.Label();
      this.labelIdent1 = new System.Windows.Forms.Label();
      this.pictureRight = new System.Windows.Forms.PictureBox();
      this.pictureLeft = new System.Windows.Forms.PictureBox();
      this.identControl = new System.Windows.Forms.PictureBox();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.buttonAutoScroll = new System.Windows.Forms.Button();
      this.buttonFilter = new System.Windows.Forms.Button();
      this.buttonStopSave = new System.Windows.Forms.Button();
      this.buttonSave = new System.Windows.Forms.Button();
      this.checkFilterMode = new System.Windows.Forms.CheckBox();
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
      this.axisFdtStatusBar2Ctrl1.Location = new System.Drawing.Point(0, 334);
      this.axisFdtStatusBar2Ctrl1.Name = "axisFdtStatusBar2Ctrl1";
      this.axisFdtStatusBar2Ctrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axisFdtStatusBar2Ctrl1.OcxState")));
      this.axisFdtStatusBar2Ctrl1.Size = new System.Drawing.Size(635, 24);
      this.axisFdtStatusBar2Ctrl1.TabIndex = 12;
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
      this.dataGridView1.Location = new System.Drawing.Point(-1, 140);
      this.dataGridView1.Name = "dataGridView1";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dataGridView1.Size = new System.Drawing.Size(637, 192);
      this.dataGridView1.TabIndex = 11;
      this.dataGridView1.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dataGridView1_CellValueNeeded);
      this.dataGridView1.MouseHover += new System.EventHandler(this.dataGridView1_MouseHover);
      this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
      this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
      //
      // trackBar1
      //
      this.trackBar1.AutoSize = false;
      this.trackBar1.LargeChange = 0;
      this.trackBar1.Location = new System.Drawing.Point(12, 59);
      this.trackBar1.Name = "trackBar1";
      this.trackBar1.Size = new System.Drawing.Size(181, 32);
      this.trackBar1.SmallChange = 0;
      this.trackBar1.TabIndex = 3;
      this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
      this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
      this.trackBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar1_KeyDown);
      //
      // trackLabel0
      //
      this.trackLabel0.AutoSize = true;
      this.trackLabel0.Location = new System.Drawing.Point(0, 1);
      this.trackLabel0.Name = "trackLabel0";
      this.trackLabel0.Size = new System.Drawing.Size(0, 13);
      this.trackLabel0.TabIndex = 0;
      //
      // trackLabel1
      //
      this.trackLabel1.AutoSize = true;
      this.trackLabel1.Location = new System.Drawing.Point(0, 1);
      this.trackLabel1.Name = "trackLabel1";
      this.trackLabel1.Size = new System.Drawing.Size(0, 13);
      this.trackLabel1.TabIndex = 20;
      //
      // trackLabel2
      //
      this.trackLabel2.AutoSize = true;
      this.trackLabel2.Location = new System.Drawing.Point(0, 1);
      this.trackLabel2.Name = "trackLabel2";
      this.trackLabel2.Size = new System.Drawing.Size(0, 13);
      this.trackLabel2.TabIndex = 22;
      //
      // trackLabel3
      //
      this.trackLabel3.AutoSize = true;
      this.trackLabel3.Location = new System.Drawing.Point(0, 1);
      this.trackLabel3.Name = "trackLabel3";
      this.trackLabel3.Size = new System.Drawing.Size(0, 13);
      this.trackLabel3.TabIndex = 24;
      //
      // trackLabel4
      //
      this.trackLabel4.AutoSize = true;
      this.trackLabel4.Location = new System.Drawing.Point(0, 1);
      this.trackLabel4.Name = "trackLabel4";
      this.trackLabel4.Size = new System.Drawing.Size(0, 13);
      this.trackLabel4.TabIndex = 25;
      //
      // textRecordFile
      //
      this.textRecordFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.textRecordFile.Location = new System.Drawing.Point(12, 114);
      this.textRecordFile.Name = "textRecordFile";
      this.textRecordFile.ReadOnly = true;
      this.textRecordFile.Size = new System.Drawing.Size(611, 20);
      this.textRecordFile.TabIndex = 10;
      //
      // labelIdent2
      //
      this.labelIdent2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.labelIdent2.BackColor = System.Drawing.SystemColors.Window;
      this.labelIdent2.Location = new System.Drawing.Point(146, 0);
      this.labelIdent2.Name = "labelIdent2";
      this.labelIdent2.Size = new System.Drawing.Size(394, 45);
      this.labelIdent2.TabIndex = 2;
      this.labelIdent2.Text = "label1";
      this.labelIdent2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // labelIdent1
      //
      this.labelIdent1.BackColor = System.Drawing.SystemColors.Window;
      this.labelIdent1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelIdent1.Location = new System.Drawing.Point(65, 0);
      this.labelIdent1.Name = "labelIdent1";
      this.labelIdent1.Size = new System.Drawing.Size(75, 45);
      this.labelIdent1.TabIndex = 1;
      this.labelIdent1.Text = "label1";
      this.labelIdent1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // pictureRight
      //
      this.pictureRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureRight.Image")));
      this.pictureRight.Location = new System.Drawing.Point(546, 0);
      this.pictureRight.Name = "pictureRight";
      this.pictureRight.Size = new System.Drawing.Size(90, 45);
      this.pictureRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureRight.TabIndex = 35;
      this.pictureRight.TabStop = false;
      //
      // pictureLeft
      //
      this.pictureLeft.Image = global::velvaRix.Properties.Resources.isNet_DPMon;
      this.pictureLeft.InitialImage = null;
      this.pictureLeft.Location = new System.Drawing.Point(-1, 0);
      this.pictureLeft.Name = "pictureLeft";
      this.pictureLeft.Size = new System.Drawing.Size(60, 45);
      this.pictureLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureLeft.TabIndex = 34;
      this.pictureLeft.TabStop = false;
      //
      // identControl
      //
      this.identControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.identControl.BackColor = System.Drawing.SystemColors.Window;
      this.identControl.Location = new System.Drawing.Point(-2, 0);
      this.identControl.Name = "identControl";
      this.identControl.Size = new System.Drawing.Size(638, 45);
      this.identControl.TabIndex = 33;
      this.identControl.TabStop = false;
      //
      // buttonDelete
      //
      this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
      this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.buttonDelete.Location = new System.Drawing.Point(199, 59);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(39, 39);
      this.buttonDelete.TabIndex = 4;
      this.buttonDelete.UseVisualStyleBackColor = true;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      //
      // buttonAutoScroll
      //
      this.buttonAutoScroll.Image = ((System.Drawing.Image)(resources.GetObject("buttonAutoScroll.Image")));
      this.buttonAutoScroll.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.buttonAutoScroll.Location = new System.Drawing.Point(244, 59);
      this.buttonAutoScroll.Name = "buttonAutoScroll";
      this.buttonAutoScroll.Size = new System.Drawing.Size(39, 39);
      this.buttonAutoScroll.TabIndex = 5;
      this.buttonAutoScroll.UseVisualStyleBackColor = true;
      this.buttonAutoScroll.Click += new System.EventHandler(this.buttonAutoScroll_Click);
      //
      // buttonFilter
      //
      this.buttonFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonFilter.Image = ((System.Drawing.Image)(resources.GetObject("buttonFilter.Image")));
      this.buttonFilter.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.buttonFilter.Location = new System.Drawing.Point(496, 59);
      this.buttonFilter.Name = "buttonFilter";
      this.buttonFilter.Size = new System.Drawing.Size(39, 39);
      this.buttonFilter.TabIndex = 7;
      this.buttonFilter.UseVisualStyleBackColor = true;
      this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
      //
      // buttonStopSave
      //
      this.buttonStopSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonStopSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonStopSave.Image")));
      this.buttonStopSave.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.buttonStopSave.Location = new System.Drawing.Point(586, 59);
      this.buttonStopSave.Name = "buttonStopSave";
      this.buttonStopSave.Size = new System.Drawing.Size(39, 39);
      this.buttonStopSave.TabIndex = 9;
      this.buttonStopSave.UseVisualStyleBackColor = true;
      this.buttonStopSave.Click += new System.EventHandler(this.buttonStopSave_Click);
      //
      // buttonSave
      //
      this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
      this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.buttonSave.Location = new System.Drawing.Point(541, 59);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(39, 39);
      this.buttonSave.TabIndex = 8;
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      //
      // checkFilterMode
      //
      this.checkFilterMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.checkFilterMode.Appearance = System.Windows.Forms.Appearance.Button;
      this.checkFilterMode.Image = ((System.Drawing.Image)(resources.GetObject("checkFilterMode.Image")));
      this.checkFilterMode.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.checkFilterMode.Location = new System.Drawing.Point(451, 59);
      this.checkFilterMode.Name = "checkFilterMode";
      this.checkFilterMode.Size = new System.Drawing.Size(39, 39);
      this.checkFilterMode.TabIndex = 6;
      this.checkFilterMode.UseVisualStyleBackColor = true;
      this.checkFilterMode.CheckedChanged += new System.EventHandler(this.checkFilterMode_CheckedChanged);
      //
      // EventLog
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(635, 358);
      this.Controls.Add(this.checkFilterMode);
      this.Controls.Add(this.labelIdent2);
      this.Controls.Add(this.labelIdent1);
      this.Controls.Add(this.pictureRight);
      this.Controls.Add(this.pictureLeft);
      this.Controls.Add(this.identControl);
      this.Controls.Add(this.textRecordFile);
      this.Controls.Add(this.axisFdtStatusBar2Ctrl1);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.buttonAutoScroll);
      this.Controls.Add(this.buttonFilter);
      this.Controls.Add(this.buttonStopSave);
      this.Controls.Add(this.buttonSave);
      this.Controls.Add(this.dataGridView1);
      this.Controls.Add(this.trackBar1);
      this.Controls.Add(this.trackLabel0);
      this.Controls.Add(this.trackLabel1);
      this.Controls.Add(this.trackLabel2);
      this.Controls.Add(this.trackLabel3);
      this.Controls.Add(this.trackLabel4);
      this.MinimumSize = new System.Drawing.Size(480, 160);
      this.Name = "EventLog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "EventLog";
      this.Deactivate += new System.EventHandler(this.EventLog_Deactivate);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.EventLog_Paint);
      this.Shown += new System.EventHandler(this.EventLog_Shown);
      this.Activated += new System.EventHandler(this.EventLog_Activated);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EventLog_FormClosed);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventLog_FormClosing);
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
