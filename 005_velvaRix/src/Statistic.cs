/*
 * Shows bus statistics counters for one station address, or for the whole segment when the address
 * is negative, as a two-column table with one table per protocol layer. The constructor creates
 * empty per-layer maps and Statistic_Shown fills them: each parameter that applies to the current
 * API and fieldbus type gets a row index and a zero counter, and then the AddStatisticThread
 * worker starts. RefreshGrid copies the counters that the main dialog holds for this address into
 * the maps and writes them to the grid, marshalling onto the UI thread when needed. The track bar
 * picks the layer that is shown, which is stored in Status.m_lLayerStatistics. Closing is first
 * cancelled until the worker has been joined on a background thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;

namespace velvaRix
{
  /// <summary>
  /// Layer indices 0 to 4 are used throughout: 0 for eAN, 1 for ePHY, 2 for eFDL, 3 for eDP and 4
  /// for eAPP. They are also the track bar positions.
  /// </summary>
  public class Statistic : DialogTranslationBase
  {

    #region members

    /// <summary>
    /// A negative address stands for the whole segment: the label then shows the "Id_Segment2"
    /// text, and RefreshGrid reads statistics slot 127.
    /// </summary>
    public int m_lAddress;
    /// <summary>
    /// One dictionary per layer index, mapping each listed parameter to the counter value that is
    /// currently displayed.
    /// </summary>
    public List<Dictionary<EventDefinitions.eParameter, uint>> m_Statistics;
    /// <summary>
    /// Staging copy per layer that RefreshGrid fills from the main dialog before copying its values
    /// into m_Statistics.
    /// </summary>
    public List<Dictionary<EventDefinitions.eParameter, uint>> m_newStatistics; 
    public int m_lLayer;
    private DateTime m_dtLastReset;
    private AddStatisticThread adt = new AddStatisticThread();
    /// <summary>
    /// Per layer, maps each listed parameter to its grid row index; rows are numbered in enum order
    /// starting at 0.
    /// </summary>
    private List<Dictionary<EventDefinitions.eParameter, int>> m_lstParameters;

    public Thread t;
    public MainDialog m_mainDialog;
    /// <summary>
    /// FormClosing lets the form close only when this is true.
    /// </summary>
    public bool m_bThreadFinished;

    /// <summary>
    /// Set at the end of Statistic_Shown; until then RefreshGrid does nothing, because the
    /// per-layer maps are still empty.
    /// </summary>
    private bool m_bInitialized;

    #endregion

    public Statistic()
    {
      // The controls must exist before SetUpTrackBar and SetUpDataGridView configure them.
      InitializeComponent();
      SetUpTrackBar();
      SetUpDataGridView();
      Invalidate();
      m_dtLastReset = DateTime.Now;
      textReset.Text = string.Format(MainDialog.Translate("Id_LastReset"),
        m_dtLastReset.ToShortDateString(), m_dtLastReset.ToLongTimeString());
      // Puts the label's right edge 15 px from the form's right edge; the label auto-sizes, so its
      // width follows the text.
      textReset.Left = Width - textReset.Width - 15;

      isFdtStatusBar4lib.IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
      if (statusbar != null)
      {
        statusbar.bIsDiagnosisActivated = false;
        statusbar.bIsProgressActivated = false;
        statusbar.bIsUserRoleActivated = false;
        
        // These status bar calls do nothing when GetStatusbar returns null.
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.emphasizeCommunication, 4);
        SetOnline(Status.m_bOnline);
      }

      // Registers the form and the five track labels in m_lstDlgObjects of the translation base
      // class.
      m_lstDlgObjects.Add(this);
      m_lstDlgObjects.Add(trackLabel0);
      m_lstDlgObjects.Add(trackLabel1);
      m_lstDlgObjects.Add(trackLabel2);
      m_lstDlgObjects.Add(trackLabel3);
      m_lstDlgObjects.Add(trackLabel4);

      m_lstParameters = new List<Dictionary<EventDefinitions.eParameter, int>>();
      m_Statistics = new List<Dictionary<EventDefinitions.eParameter, uint>>();
      m_newStatistics = new List<Dictionary<EventDefinitions.eParameter, uint>>();
      // Five layer slots are created up front, so index 0 to 4 is always valid in all three lists.
      for (int i = 0; i < 5; i++)
      {
        var lst1 = new Dictionary<EventDefinitions.eParameter, int>();
        m_lstParameters.Add(lst1);
        var lst2 = new Dictionary<EventDefinitions.eParameter, uint>();
        m_Statistics.Add(lst2);
        var lst3 = new Dictionary<EventDefinitions.eParameter, uint>();
        m_newStatistics.Add(lst3);
      }
    }

    private void Statistic_Paint(object sender, PaintEventArgs e)
    {
    }

    private void Statistic_SizeChanged(object sender, EventArgs e)
    {
      // Recomputed because the width of the auto-sized label changes with its text, so anchoring
      // alone would not keep its right edge 15 px from the border.
      textReset.Left = Width - textReset.Width - 15;
    }

    #region eventhandling

    private void Statistic_Shown(object sender, EventArgs e)
    {
      // Without the main dialog there is no fieldbus type to pick from, so nothing is set up and
      // no worker starts.
      if(m_mainDialog == null) return;
      if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
      {
        Icon = MainDialog.m_icoDPMon;
        pictureLeft.Image = MainDialog.m_bmpDPMon;
      }
      else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
      {
        Icon = MainDialog.m_icoDPMonRep;
        pictureLeft.Image = MainDialog.m_bmpDPMonRep;
      }
      else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
      {
        Icon = MainDialog.m_icoPbMaster;
        pictureLeft.Image = MainDialog.m_bmpPbMaster;
      }
      else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
               m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
      {
        Icon = MainDialog.m_icoPA1Mon;
        pictureLeft.Image = MainDialog.m_bmpPA1Mon;
      }
      else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
               m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
               m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
      {
        Icon = MainDialog.m_icoPA2Mon;
        pictureLeft.Image = MainDialog.m_bmpPA2Mon;
      }
      else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
      {
        Icon = MainDialog.m_icoPNMon;
        pictureLeft.Image = MainDialog.m_bmpPNMon;
      }
      pictureRight.Image = MainDialog.m_bmpLogo;

      identControl.BackColor = MainDialog.m_clrBackground;
      labelIdent1.BackColor = MainDialog.m_clrBackground;
      labelIdent2.BackColor = MainDialog.m_clrBackground;
      // If the logo overlaps the identity text, the label is narrowed so that it ends 6 px left of
      // the logo.
      if (pictureRight.Left < labelIdent2.Right)
      {
        labelIdent2.Width = pictureRight.Left - 6 - labelIdent2.Left;
      }

      // Labels must have their translated text before SetUpLabels centres them by width, since
      // they auto-size to their text.
      OnLanguageChanged();
      SetUpLabels();

      //Anpassung Textfeld für letzter Diagnosedurchlauf, da OnLanguageChanged
      //die Breite des Zeitstempels verändert.
      Statistic_SizeChanged(sender, e);

      trackBar1.Value = Status.m_lLayerStatistics;

      var currentInt = new int[5];
      var lst = currentInt;
      var acd = new EventDefinitions();
      // Walks every eParameter value, builds its definition and decides whether it gets a row in
      // one of the five layer tables.
      for (int i = 0; i < Enum.GetValues(typeof(EventDefinitions.eParameter)).Length; i++)
      {
        var currentParam =
          (EventDefinitions.eParameter)Enum.GetValues(typeof(EventDefinitions.eParameter)).GetValue(i);
        var currentParamSetting =
          (EventDefinitions.eParameter)Enum.GetValues(typeof(EventDefinitions.eParameter)).GetValue(i);
        var pAct = acd.CreateParameter(currentParam);

        // Stays -1 for a layer id that is not matched below, and that parameter is then skipped.
        var lLayer = -1;
        switch (pAct.m_parameterNumber.m_parameterType.m_eLayerId)
        {
          case EventDefinitions.eLayerId.eAN:
            lLayer = 0;
            break;
          case EventDefinitions.eLayerId.ePHY:
            lLayer = 1;
            break;
          case EventDefinitions.eLayerId.eFDL:
            lLayer = 2;
            break;
          case EventDefinitions.eLayerId.eDP:
            lLayer = 3;
            // Per-slave cycle time registers are left out when the dialog shows the whole segment.
            if (currentParam == EventDefinitions.eParameter.eSlaveCycleTimeRegisters && m_lAddress < 0)
              continue;
            break;
          case EventDefinitions.eLayerId.eAPP:
            lLayer = 4;
            break;
        }
        if (lLayer >= 0)
        {
          // Keeps only parameters whose module-type flags include the current bus: eDP for DP,
          // repeater and master devices, ePA for other Profibus types, and eFF for Foundation
          // Fieldbus. For any other API type, every parameter is skipped.
          switch (m_mainDialog.m_eApiType)
          {
            case MainDialog.eApiType.PB:
              if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater ||
                  m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
              {
                if ((pAct.m_eModuleType & EventDefinitions.eModuleType.eDP) != EventDefinitions.eModuleType.eDP) continue;
              }
              else
              {
                if ((pAct.m_eModuleType & EventDefinitions.eModuleType.ePA) != EventDefinitions.eModuleType.ePA) continue;
              }
              break;
            case MainDialog.eApiType.FF:
              if ((pAct.m_eModuleType & EventDefinitions.eModuleType.eFF) != EventDefinitions.eModuleType.eFF) continue;
              break;
            default:
              continue;
          }

          // These four parameters are never listed in the table, even when they pass the checks
          // above.
          if (currentParam != EventDefinitions.eParameter.eSignalLevelSmallestValues && currentParam != EventDefinitions.eParameter.eSignalLevelLargestValues &&
              currentParam != EventDefinitions.eParameter.eFrequDeviationLargestValues &&
              currentParam != EventDefinitions.eParameter.eSlaveCycleTimeRegisters)
          {
            // The row index is this layer's running count. For example, the first parameter
            // accepted for layer 2 gets row 0 and the next one row 1.
            m_lstParameters[lLayer].Add(currentParam, lst[lLayer]);
            lst[lLayer]++;

            m_Statistics[lLayer].Add(currentParam, 0);
            m_newStatistics[lLayer].Add(currentParamSetting, 0);
          }
        }
      }
      // Must come before ShowStatisticData, whose call to RefreshGrid returns early while this
      // flag is false.
      m_bInitialized = true;
      ShowStatisticData(Status.m_lLayerStatistics);

      // Resets the stop flag and hands the worker this form before the thread starts.
      adt.bStop = false;
      adt.parent = this;
      t = new Thread(adt.ThreadProc);
      t.Start();
    }

    private void trackBar1_Scroll(object sender, EventArgs e)
    {
      // The chosen layer is stored in Status, so the next dialog that is shown starts on the same
      // layer.
      Status.m_lLayerStatistics = trackBar1.Value;
      ShowStatisticData(Status.m_lLayerStatistics);
    }

    private void buttonReset_Click(object sender, EventArgs e)
    {
      if(m_mainDialog == null) return;
      // Asks the device to reset its counters and also zeroes the local copy at once, so the table
      // shows zeros without waiting for new data.
      var cr = new CommRequest(eCommRequestType.PBMonResetStatistics);
      m_mainDialog.SendCommRequest(cr);

      for (int i = 0; i < m_mainDialog.m_Statistics.Count; i++)
      {
        for (int j = 0; j < m_mainDialog.m_Statistics[i].Count; j++)
        {
          // The loop enumerates a copy, so that the values of the original dictionary can be
          // overwritten while it runs.
          var dic = new Dictionary<EventDefinitions.eParameter, uint>(m_mainDialog.m_Statistics[i][j]);
          foreach (var o in dic)
          {
            m_mainDialog.m_Statistics[i][j][o.Key] = 0;
          }
        }
      }
      ShowStatisticData(Status.m_lLayerStatistics);
      m_dtLastReset = DateTime.Now;
      textReset.Text = string.Format(MainDialog.Translate("Id_LastReset"),
        m_dtLastReset.ToShortDateString(), m_dtLastReset.ToLongTimeString());
      textReset.Left = Width - textReset.Width - 15;
    }

    delegate void AsyncCloseDelegate();

    /// <summary>
    /// Runs on a thread-pool thread through BeginInvoke and blocks there until the worker thread
    /// has ended.
    /// </summary>
    public void AsyncClose()
    {
      adt.bStop = true;
      t.Join();
    }

    /// <summary>
    /// Finishes the BeginInvoke call begun in Statistic_FormClosing and then closes the form on the
    /// UI thread.
    /// </summary>
    public void CloseCallback(IAsyncResult ar)
    {
      var result = (AsyncResult)ar;
      var caller = (AsyncCloseDelegate)result.AsyncDelegate;
      caller.EndInvoke(ar);

      CloseMe();
    }

    private void Statistic_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The first close request is cancelled and the join moves off the UI thread, which stays
      // free to handle Invoke calls such as RefreshGrid's while the worker stops.
      if (!m_bThreadFinished)
      {
        adt.bStop = true;
        var dlg = new AsyncCloseDelegate(AsyncClose);
        dlg.BeginInvoke(CloseCallback, null);
        e.Cancel = true;
      }
    }

    delegate void CloseMeDelegate();
    /// <summary>
    /// Close must run on the UI thread; from any other thread it is marshalled with Invoke, and a
    /// failure there is only traced when logging is on.
    /// </summary>
    public void CloseMe()
    {
      if (InvokeRequired)
      {
        try
        {
          var actDelegate = new CloseMeDelegate(CloseMe);
          Invoke(actDelegate);
        }
        catch (Exception ex)
        {
          if (MainDialog.m_bLogging)
          {
            Trace.WriteLine(string.Format("isFieldDiag:    Error during async. excecution: {0}", ex.Message));
          }
        }
        return;
      }
      Close();
    }

    void trackBar1_MouseDown(object sender, MouseEventArgs e)
    {
      // Maps the click position to a tick: the usable track begins 13 px in and is 26 px narrower
      // than the control. With a width of 200 and a click at X = 100, the result is 87 / 174 * 4 =
      // 2.0, which selects layer 2.
      var dummy1 = ((double)e.X - 13) / (trackBar1.Width - 26) * (trackBar1.Maximum - trackBar1.Minimum);
      trackBar1.Value = Convert.ToInt32(dummy1);
      // The table is rebuilt only when the layer has really changed.
      if (Status.m_lLayerStatistics != trackBar1.Value)
      {
        trackBar1_Scroll(null, null);
      }
    }

    private void trackBar1_KeyDown(object sender, KeyEventArgs e)
    {
      // The designer sets SmallChange and LargeChange to 0, so the arrow keys are stepped here and
      // kept within 0 to 4.
      if (e.KeyCode == Keys.Left && trackBar1.Value > 0)
      {
        trackBar1.Value--;
      }
      if (e.KeyCode == Keys.Right && trackBar1.Value < 4)
      {
        trackBar1.Value++;
      }
      if (Status.m_lLayerStatistics != trackBar1.Value)
      {
        trackBar1_Scroll(null, null);
      }
    }
    #endregion

    #region design

    private void SetUpDataGridView()
    {
      Controls.Add(dataGridView1);

      // Column 0 holds the translated parameter name and column 1 holds the counter value.
      dataGridView1.ColumnCount = 2;

      var cs = dataGridView1.ColumnHeadersDefaultCellStyle;
      cs.BackColor = Color.Navy;
      cs.ForeColor = Color.White;
      cs.Font = new Font(dataGridView1.Font, FontStyle.Bold);

      dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
      dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
      dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
      dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
      dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
      dataGridView1.GridColor = SystemColors.WindowText;
      dataGridView1.RowHeadersVisible = false;
      dataGridView1.ColumnHeadersVisible = true;
      dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      dataGridView1.MultiSelect = false;
      dataGridView1.ReadOnly = true;
      dataGridView1.AllowUserToAddRows = false;
      dataGridView1.BackgroundColor = SystemColors.ButtonFace;
      // Header height is the bold header font height plus 5, rounded. For example, 13.6 gives
      // 18.6, which rounds to 19; ShowStatisticData uses the same height for each row.
      var size = cs.Font.GetHeight();
      var convertedSize = Convert.ToInt32(size + 5);
      dataGridView1.ColumnHeadersHeight = convertedSize;
    }

    private void SetUpTrackBar()
    {
      trackBar1.Minimum = 0;
      // The five positions match the five layer indices.
      trackBar1.Maximum = 4;
      trackBar1.TickFrequency = 1;
    }

    private void SetUpLabels()
    {
      int yCoord;
      double dist;
      double xCoord;

      yCoord = trackBar1.Location.Y + trackBar1.Size.Height;
      // Spaces the five labels evenly under the ticks, starting 13 px into the bar. With X = 12
      // and a width of 200, the spacing is 173 / 4 = 43.25 and the ticks sit at 25, 68.25, 111.5,
      // 154.75 and 198; each label is centred on its tick.
      dist = Convert.ToDouble(trackBar1.Width - 27) / 4;
      xCoord = Convert.ToDouble(trackBar1.Location.X + 13);

      trackLabel0.Location = new Point(Convert.ToInt32(xCoord) - (trackLabel0.Size.Width / 2), yCoord);
      xCoord = xCoord + dist;
      trackLabel1.Location = new Point(Convert.ToInt32(xCoord) - (trackLabel1.Size.Width / 2), yCoord);
      xCoord = xCoord + dist;
      trackLabel2.Location = new Point(Convert.ToInt32(xCoord) - (trackLabel2.Size.Width / 2), yCoord);
      xCoord = xCoord + dist;
      trackLabel3.Location = new Point(Convert.ToInt32(xCoord) - (trackLabel3.Size.Width / 2), yCoord);
      xCoord = xCoord + dist;
      trackLabel4.Location = new Point(Convert.ToInt32(xCoord) - (trackLabel4.Size.Width / 2), yCoord);
    }
    #endregion 

    #region variable stuff

    /// <summary>
    /// Displays Statistics from the given Layer.
    /// </summary>
    /// <param name="lLayer"></param>
    private void ShowStatisticData(int lLayer)
    {

      // Columns are renamed and the table refilled on each call, so a language change also reaches
      // the headers and row names.
      if (lLayer < 0 || lLayer > 4) return;
      dataGridView1.Rows.Clear();

      dataGridView1.Columns[0].Name = MainDialog.Translate("Id_StatisticTableName");
      dataGridView1.Columns[1].Name = MainDialog.Translate("Id_StatisticTableValue");

      dataGridView1.Columns[0].Width = 450;
      dataGridView1.Columns[1].Width = 50;
      // For a DP repeater the layer 0 table stays empty.
      if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater && lLayer == 0) return;
      
      var rows = dataGridView1.Rows;
      var cs = dataGridView1.ColumnHeadersDefaultCellStyle;
      var size = cs.Font.GetHeight();
      var convertedSize = Convert.ToInt32(size + 5);

      // All rows are added first, because rows are filled by index from m_lstParameters, not in
      // the order of the dictionary.
      for (int i = 0; i < m_lstParameters[lLayer].Count; i++)
        rows.Add();

      foreach (var pair in m_lstParameters[lLayer])
      {
        var index = m_lstParameters[lLayer][pair.Key];
        rows[index].Resizable = DataGridViewTriState.False;
        rows[index].Height = convertedSize;
        
        var cells = rows[index].Cells;
        cells[0].Value = MainDialog.Translate(EnumDescrConverter.GetEnumDescr(pair.Key));
      }

      foreach (var pair in m_Statistics[lLayer])
      {
        if (m_lstParameters[lLayer].ContainsKey(pair.Key))
        {
          dataGridView1.Rows[m_lstParameters[lLayer][pair.Key]].Cells[1].Value = pair.Value;
        }
      }
      // Loads the latest values from the main dialog on top of the values just shown.
      RefreshGrid();
    }


    delegate void RefreshGridDelegate();
    public void RefreshGrid()
    {
      // Can be called from the worker thread, so it re-enters itself on the UI thread with Invoke
      // and returns; any exception there is only traced.
      if (dataGridView1.InvokeRequired)
      {
        try
        {
          var actDelegate = new RefreshGridDelegate(RefreshGrid);
          Invoke(actDelegate);
        }
        catch (Exception ex)
        {
          if (MainDialog.m_bLogging)
          {
            Trace.WriteLine(string.Format("isFieldDiag:    Error during async. excecution: {0}", ex.Message));
          }
        }
        return;
      }
      if (!m_bInitialized) return;

      var lAddress = (byte)m_lAddress;
      // Slot 127 of the main dialog's statistics holds the segment-wide values.
      if (m_lAddress < 0) lAddress = 127;
      // Always uses the layer stored in Status.m_lLayerStatistics, not a layer passed in by the
      // caller.
      foreach (var pair in m_mainDialog.m_Statistics[lAddress][Status.m_lLayerStatistics])
      {
        m_newStatistics[Status.m_lLayerStatistics][pair.Key] = pair.Value;
      }

      {
        // Only keys that m_Statistics already has are updated, so parameters that Shown left out
        // never get into the table. A copy is enumerated so that m_Statistics can be written
        // during the loop.
        var dic = new Dictionary<EventDefinitions.eParameter, uint>(m_Statistics[Status.m_lLayerStatistics]);
        foreach (var pair in dic)
        {
          m_Statistics[Status.m_lLayerStatistics][pair.Key] = m_newStatistics[Status.m_lLayerStatistics][pair.Key];
        }
        if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater ||
            m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater) &&
            Status.m_lLayerStatistics == 0) return;
        foreach (var pair in m_Statistics[Status.m_lLayerStatistics])
        {
          if (m_lstParameters[Status.m_lLayerStatistics].ContainsKey(pair.Key))
          {
            dataGridView1.Rows[m_lstParameters[Status.m_lLayerStatistics][pair.Key]].Cells[1].Value = pair.Value;
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Declared with new, so it hides the base method instead of overriding it: a call made through
    /// a DialogTranslationBase reference runs only the base version.
    /// </summary>
    public new void OnLanguageChanged()
    {
      base.OnLanguageChanged();

      string m_sAddress;
      if (m_lAddress < 0)
      {
        m_sAddress = MainDialog.Translate("Id_Segment2");
      }
      else
      {
        m_sAddress = m_lAddress.ToString();
      }

      labelIdent1.Text = MainDialog.Translate("Id_Ident_Name_Tag");
      labelIdent1.Text += "\r\n";
      labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Address");
      // A channel line is added to both identity labels only when the main dialog has a non-empty
      // application id.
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
      labelIdent2.Text += m_sAddress;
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

      // The five layer labels get Foundation Fieldbus wording only for the FF types.
      if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
      {
        trackLabel0.Text = MainDialog.Translate("Id_FF_TrackbarLabel0");
        trackLabel1.Text = MainDialog.Translate("Id_FF_TrackbarLabel1");
        trackLabel2.Text = MainDialog.Translate("Id_FF_TrackbarLabel2");
        trackLabel3.Text = MainDialog.Translate("Id_FF_TrackbarLabel3");
        trackLabel4.Text = MainDialog.Translate("Id_FF_TrackbarLabel4");
      }

      // Rebuilt so that column names and row names appear in the new language.
      ShowStatisticData(Status.m_lLayerStatistics);
      
      textReset.Text = string.Format(MainDialog.Translate("Id_LastReset"),
        m_dtLastReset.ToShortDateString(), m_dtLastReset.ToLongTimeString());
      textReset.Left = Width - textReset.Width - 15;


      Refresh();
    }

    /// <summary>
    /// Sets the Items of the Statusbar
    /// </summary>
    /// <param name="dwFlag">Which Item to change</param>
    /// <param name="dwNewState">New state of Item</param>
    private void SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems dwFlag, uint dwNewState)
    {
      isFdtStatusBar4lib.IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
      if (statusbar != null)
      {
        // Does nothing when the status bar control cannot be reached.
        statusbar.SetItemState(Convert.ToUInt32(dwFlag), dwNewState);
      }
    }

    /// <summary>
    /// Sets current Online/Offline-State.
    /// </summary>
    /// <param name="bOnline"></param>
    public void SetOnline(bool bOnline)
    {
      // Online sets OnlineState to 2 and OfflineState to 1, offline sets them to 4 and 2. Reset is
      // possible only while online, and the worker is paused while offline.
      if (bOnline)
      {
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.OnlineState, 2);
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.OfflineState, 1);
      }
      else
      {
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.OnlineState, 4);
        SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.OfflineState, 2);
      }
      buttonReset.Enabled = bOnline;
      adt.bPause = !bOnline;
    }

    /// <summary>
    /// Any exception from reaching the ActiveX control gives null, and every caller checks for
    /// null.
    /// </summary>
    private isFdtStatusBar4lib.IisFdtStatusBar2Ctrl GetStatusbar()
    {
      try
      {
        return (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl)(axisFdtStatusBar2Ctrl1.GetOcx());
      }
      catch (System.Exception)
      {
      }
      return null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private IContainer components = null;
    private TrackBar trackBar1;
    private Label trackLabel0;
    private Label trackLabel1;
    private Label trackLabel2;
    private Label trackLabel3;
    private Label trackLabel4;
    private DataGridView dataGridView1;
    private Button buttonReset;
    private Label textReset;
    private AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl axisFdtStatusBar2Ctrl1;
    private Label labelIdent2;
    private Label labelIdent1;
    private PictureBox pictureRight;
    private PictureBox pictureLeft;
    private PictureBox identControl;


    /// <summary>
    /// Designer layout. The track bar's SmallChange and LargeChange of 0 are why the key and mouse
    /// handlers move it themselves.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Statistic));
      this.trackBar1 = new System.Windows.Forms.TrackBar();
      this.trackLabel0 = new System.Windows.Forms.Label();
      this.trackLabel1 = new System.Windows.Forms.Label();
      this.trackLabel2 = new System.Windows.Forms.Label();
      this.trackLabel3 = new System.Windows.Forms.Label();
      this.trackLabel4 = new System.Windows.Forms.Label();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.buttonReset = new System.Windows.Forms.Button();
      this.textReset = new System.Windows.Forms.Label();
      this.axisFdtStatusBar2Ctrl1 = new AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl();
      this.labelIdent2 = new System.Windows.Forms.Label();
      this.labelIdent1 = new System.Windows.Forms.Label();
      this.pictureRight = new System.Windows.Forms.PictureBox();
      this.pictureLeft = new System.Windows.Forms.PictureBox();
      this.identControl = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.identControl)).BeginInit();
      this.SuspendLayout();
      // 
      // trackBar1
      // 
      this.trackBar1.AutoSize = false;
      this.trackBar1.LargeChange = 0;
      this.trackBar1.Location = new System.Drawing.Point(12, 58);
      this.trackBar1.Name = "trackBar1";
      this.trackBar1.Size = new System.Drawing.Size(200, 32);
      this.trackBar1.SmallChange = 0;
      this.trackBar1.TabIndex = 18;
      this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
      this.trackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar1_MouseDown);
      this.trackBar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar1_KeyDown);
      // 
      // trackLabel0
      // 
      this.trackLabel0.AutoSize = true;
      this.trackLabel0.Location = new System.Drawing.Point(0, 0);
      this.trackLabel0.Name = "trackLabel0";
      this.trackLabel0.Size = new System.Drawing.Size(0, 13);
      this.trackLabel0.TabIndex = 1;
      // 
      // trackLabel1
      // 
      this.trackLabel1.AutoSize = true;
      this.trackLabel1.Location = new System.Drawing.Point(0, 0);
      this.trackLabel1.Name = "trackLabel1";
      this.trackLabel1.Size = new System.Drawing.Size(0, 13);
      this.trackLabel1.TabIndex = 2;
      // 
      // trackLabel2
      // 
      this.trackLabel2.AutoSize = true;
      this.trackLabel2.Location = new System.Drawing.Point(0, 0);
      this.trackLabel2.Name = "trackLabel2";
      this.trackLabel2.Size = new System.Drawing.Size(0, 13);
      this.trackLabel2.TabIndex = 3;
      // 
      // trackLabel3
      // 
      this.trackLabel3.AutoSize = true;
      this.trackLabel3.Location = new System.Drawing.Point(0, 0);
      this.trackLabel3.Name = "trackLabel3";
      this.trackLabel3.Size = new System.Drawing.Size(0, 13);
      this.trackLabel3.TabIndex = 4;
      // 
      // trackLabel4
      // 
      this.trackLabel4.AutoSize = true;
      this.trackLabel4.Location = new System.Drawing.Point(0, 0);
      this.trackLabel4.Name = "trackLabel4";
      this.trackLabel4.Size = new System.Drawing.Size(0, 13);
      this.trackLabel4.TabIndex = 5;
      // 
      // dataGridView1
      // 
      this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
      this.dataGridView1.Location = new System.Drawing.Point(-1, 132);
      this.dataGridView1.Name = "dataGridView1";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dataGridView1.Size = new System.Drawing.Size(521, 240);
      this.dataGridView1.TabIndex = 19;
      // 
      // buttonReset
      // 
      this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonReset.Image = ((System.Drawing.Image)(resources.GetObject("buttonReset.Image")));
      this.buttonReset.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.buttonReset.Location = new System.Drawing.Point(468, 58);
      this.buttonReset.Name = "buttonReset";
      this.buttonReset.Size = new System.Drawing.Size(39, 39);
      this.buttonReset.TabIndex = 23;
      this.buttonReset.UseVisualStyleBackColor = true;
      this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
      // 
      // textReset
      // 
      this.textReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.textReset.AutoSize = true;
      this.textReset.Location = new System.Drawing.Point(431, 106);
      this.textReset.Name = "textReset";
      this.textReset.Size = new System.Drawing.Size(76, 13);
      this.textReset.TabIndex = 24;
      this.textReset.Text = "Letzter Reset: ";
      // 
      // axisFdtStatusBar2Ctrl1
      // 
      this.axisFdtStatusBar2Ctrl1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.axisFdtStatusBar2Ctrl1.Enabled = true;
      this.axisFdtStatusBar2Ctrl1.Location = new System.Drawing.Point(0, 379);
      this.axisFdtStatusBar2Ctrl1.Name = "axisFdtStatusBar2Ctrl1";
      this.axisFdtStatusBar2Ctrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axisFdtStatusBar2Ctrl1.OcxState")));
      this.axisFdtStatusBar2Ctrl1.Size = new System.Drawing.Size(519, 24);
      this.axisFdtStatusBar2Ctrl1.TabIndex = 25;
      // 
      // labelIdent2
      // 
      this.labelIdent2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.labelIdent2.BackColor = System.Drawing.SystemColors.Window;
      this.labelIdent2.Location = new System.Drawing.Point(146, 2);
      this.labelIdent2.Name = "labelIdent2";
      this.labelIdent2.Size = new System.Drawing.Size(278, 45);
      this.labelIdent2.TabIndex = 29;
      this.labelIdent2.Text = "label1";
      this.labelIdent2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelIdent1
      // 
      this.labelIdent1.BackColor = System.Drawing.SystemColors.Window;
      this.labelIdent1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelIdent1.Location = new System.Drawing.Point(65, 2);
      this.labelIdent1.Name = "labelIdent1";
      this.labelIdent1.Size = new System.Drawing.Size(75, 45);
      this.labelIdent1.TabIndex = 30;
      this.labelIdent1.Text = "label1";
      this.labelIdent1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureRight
      // 
      this.pictureRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureRight.Image")));
      this.pictureRight.Location = new System.Drawing.Point(430, 2);
      this.pictureRight.Name = "pictureRight";
      this.pictureRight.Size = new System.Drawing.Size(90, 45);
      this.pictureRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureRight.TabIndex = 28;
      this.pictureRight.TabStop = false;
      // 
      // pictureLeft
      // 
      this.pictureLeft.Image = global::velvaRix.Properties.Resources.isNet_DPMon;
      this.pictureLeft.InitialImage = null;
      this.pictureLeft.Location = new System.Drawing.Point(-1, 2);
      this.pictureLeft.Name = "pictureLeft";
      this.pictureLeft.Size = new System.Drawing.Size(60, 45);
      this.pictureLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureLeft.TabIndex = 27;
      this.pictureLeft.TabStop = false;
      // 
      // identControl
      // 
      this.identControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.identControl.BackColor = System.Drawing.SystemColors.Window;
      this.identControl.Location = new System.Drawing.Point(0, 2);
      this.identControl.Name = "identControl";
      this.identControl.Size = new System.Drawing.Size(520, 45);
      this.identControl.TabIndex = 26;
      this.identControl.TabStop = false;
      // 
      // Statistic
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(519, 403);
      this.Controls.Add(this.labelIdent2);
      this.Controls.Add(this.labelIdent1);
      this.Controls.Add(this.pictureRight);
      this.Controls.Add(this.pictureLeft);
      this.Controls.Add(this.identControl);
      this.Controls.Add(this.axisFdtStatusBar2Ctrl1);
      this.Controls.Add(this.textReset);
      this.Controls.Add(this.buttonReset);
      this.Controls.Add(this.dataGridView1);
      this.Controls.Add(this.trackBar1);
      this.Controls.Add(this.trackLabel0);
      this.Controls.Add(this.trackLabel1);
      this.Controls.Add(this.trackLabel2);
      this.Controls.Add(this.trackLabel3);
      this.Controls.Add(this.trackLabel4);
      this.MinimumSize = new System.Drawing.Size(375, 270);
      this.Name = "Statistic";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Statistic";
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.Statistic_Paint);
      this.SizeChanged += new System.EventHandler(this.Statistic_SizeChanged);
      this.Shown += new System.EventHandler(this.Statistic_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Statistic_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.identControl)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
