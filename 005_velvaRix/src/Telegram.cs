/*
 * Shows bus telegrams in a virtual-mode grid whose cells are filled on demand through
 * GetCellValue, for a live view, a flash-card file or a record file. The Shown handler picks the
 * mode, loads filter settings from the main dialog, chooses the column set for the fieldbus type,
 * builds the controls and then starts live transfer or a one-shot refresh of the record data. The
 * track bar selects a layer. Above layer 2 a filter is switched on automatically, and for Profibus
 * types some L2 filter entries are saved, overridden and later restored. Pause and Clear keep the
 * transfer state and the telegram handler's lists in step with the grid.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using jalreLin;


namespace velvaRix
{
    public partial class Telegram : DialogTranslationBase
    {
        //###########################################################################################
        private void Telegram_Shown(object sender, EventArgs e)
        {
            // The telegram handler gets the same main dialog reference that this form uses for
            // translations, filters and comm requests.
            m_TelHandler.m_mainDialog = m_mainDialog;

            // Record and flash-file data are stored rather than live, so the handler's online-view
            // flag is cleared for both.
            if (m_bRecordMode || m_bFlashFileMode)
            {
                m_TelHandler.m_bOnlineView = false;
            }
            // A fieldbus type set before the form is shown takes precedence; only Unknown falls
            // back to the main dialog's current type.
            if (m_eFieldbusType == MainDialog.eFieldbusType.Unknown)
            {
                m_eFieldbusType = m_mainDialog.m_eFieldbusType;
            }
            // Profinet has no telegram filter here; trackBar1_Scroll applies the same disabling
            // again on every layer change.
            if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                buttonFilter.Enabled = false;
                checkFilterMode.Enabled = false;
            }
            if (m_bRecordMode || m_bFlashFileMode)
            {
                m_bAutoScroll = false;
            }
            if (m_bFlashFileMode)
            {
                // A flash file is read as a whole, so the buffer is sized to the maximum telegram
                // count.
                m_lBufferSize = m_lMaxTelegrams;
            }
            m_lLayer = Status.m_lLayer;
            // A stored layer of 0 is treated as layer 1, so the track bar never gets 0 from here.
            if (0 == m_lLayer)
            {
                m_lLayer = 1;
            }
            trackBar1.Value = m_lLayer;
            // Layer 1 hides the filter controls; trackBar1_Scroll shows them again once a higher
            // layer is chosen.
            if (1 == m_lLayer)
            {
                buttonFilter.Visible = false;
                checkFilterMode.Visible = false;
            }
            // This branch covers both the live view and the flash-file view; record files are
            // handled in the else branch.
            if (!m_bRecordMode)
            {
                // Set Text
                string sText = MainDialog.Translate("Id_TelegramTitle1");
                if (m_mainDialog.m_bSimulationMode)
                {
                    sText += " (";
                    sText += MainDialog.Translate("Id_SimulationMode");
                    sText += ")";
                }
                this.Text = sText;

                // The refresh timer is created only once, even if the form is shown again. It is a
                // WinForms timer, so m_tRefresh_Tick runs on the UI thread once per second.
                if (null == m_tRefresh)
                {
                    m_tRefresh = new System.Windows.Forms.Timer();
                    m_tRefresh.Interval = 1000;
                    
                    m_tRefresh.Enabled = true;
                    m_tRefresh.Tick += new EventHandler(m_tRefresh_Tick);
                }
                if (m_bFlashFileMode)
                {
                    textRecordFile.Text = MainDialog.Translate("Id_FlashCard");
                    textRecordFile.Text += ": ";
                    textRecordFile.Text += m_sRecordFile;
                    // Moves the grid to 4 pixels below the file name box and grows it by the same
                    // amount, so its bottom edge stays put. Example: grid top 140, box top 100,
                    // height 20 gives new top 124 and lDelta 16.
                    int lDelta = dataGridView1.Top - (textRecordFile.Top + textRecordFile.Height+4);
                    dataGridView1.Top = textRecordFile.Top + textRecordFile.Height+4;
                    dataGridView1.Height += lDelta;

                    // Live-capture controls are hidden and the remaining controls take over their
                    // slots; hiding a control does not change its Left, so those positions stay
                    // valid.
                    checkPause.Visible = false;
                    buttonClear.Visible = false;
                    buttonSave.Visible = false;
                    buttonStopSave.Visible = false;
                    buttonAutoScroll.Visible = false;
                    buttonExport.Left = buttonClear.Left;
                    checkFilterMode.Left = buttonSave.Left;
                    buttonFilter.Left = buttonStopSave.Left;
                    labelTimeStamp.Left = buttonAutoScroll.Left;
                    comboTimeStamp.Left = buttonAutoScroll.Left;
                }
                else
                {
                    // In the live view the file name box is hidden, and the grid moves up into its
                    // place and grows by the freed height.
                    textRecordFile.Visible = false;
                    int lDelta = dataGridView1.Top - textRecordFile.Top;
                    dataGridView1.Top = textRecordFile.Top;
                    dataGridView1.Height += lDelta;
                }
            }
            else
            {
                // Set Text
                this.Text = MainDialog.Translate("Id_TelegramTitle2");
                // The status bar is marked as showing archived, offline data only when a status
                // bar is available.
                isFdtStatusBar4lib.IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
                if (null != statusbar)
                {
                    SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.isFdtSBItemArchiveMode, (uint)isFdtTemplate4lib.tagEnumStatusBarIcons.isFdtSBIconArchivedData);
                    SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.isFdtSBItemHost, (uint)isFdtTemplate4lib.tagEnumStatusBarIcons.isFdtSBIconOffline);
                }
                // A failure while loading the record data is only traced, and only when logging is
                // on. The rest of the setup still runs, leaving an empty or partial grid.
                try
                {
                    ShowRecordData();
                }
                catch (Exception ex)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    Error when showing record data: {0}", ex.Message));
                    }
                }
                if (m_bRecordBlockMode)
                {
                    // Created with Infinite due time and period, so CheckDataBlocks does not run
                    // until the timer is changed elsewhere.
                    m_tCheckDataBlocks = new System.Threading.Timer(CheckDataBlocks, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                }
                textRecordFile.Text = m_sRecordFile;
                checkPause.Visible = false;
                buttonClear.Visible = false;
                buttonSave.Visible = false;
                buttonStopSave.Visible = false;
                buttonAutoScroll.Visible = false;
                buttonExport.Left = buttonClear.Left;
                checkFilterMode.Left = buttonSave.Left;
                buttonFilter.Left = buttonStopSave.Left;
                labelTimeStamp.Left = buttonAutoScroll.Left;
                comboTimeStamp.Left = buttonAutoScroll.Left;
                // Same layout as in flash-file mode: the grid starts 4 pixels below the file name
                // box and keeps its bottom edge.
                int lDelta = dataGridView1.Top - (textRecordFile.Top + textRecordFile.Height+4);
                dataGridView1.Top = textRecordFile.Top + textRecordFile.Height+4;
                dataGridView1.Height += lDelta;
            }

            // Both filter objects are loaded from the main dialog's views. Only the one matching
            // the fieldbus type is used by the filter dialog below.
            m_filterTelegram.SetFilterData(m_mainDialog.m_filterView);
            m_filterTelegramFF.SetFilterData(m_mainDialog.m_filterViewFF);

            dataGridView1.Invalidate();

            // Each layer lists the column indices it shows. The last column, index 11 of 12, is
            // the wide data column and appears in every layer. For example, the Info layer shows
            // only columns 0, 1 and 11.
            if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                m_lColumnWidth = new int[12] {60,100,40,40,80,80,80,120,80,80,200,400};
                m_sColumnHead = new string[12] { "Id_TelegramGridHeader0", "Id_TelegramGridHeader1", "Id_TelegramGridHeaderFF2", "Id_TelegramGridHeaderFF3", "Id_TelegramGridHeaderFF4", "Id_TelegramGridHeaderFF5", "Id_TelegramGridHeaderFF6", "Id_TelegramGridHeaderFF7", "Id_TelegramGridHeaderFF8", "Id_TelegramGridHeaderFF9", "Id_TelegramGridHeaderFF10", "Id_TelegramGridHeaderFF11" };
                m_lColumnSel[(int)eDataLayer.Layer_Info] = new List<int>(new int[] { 0, 1, 11 });
                m_lColumnSel[(int)eDataLayer.Layer_AL] = new List<int>(new int[] { 0, 1, 2, 3, 8, 9, 10, 11 });
                m_lColumnSel[(int)eDataLayer.Layer_FMS1] = new List<int>(new int[] { 0, 1, 4, 5, 6, 7, 8, 9, 11 });
                m_lColumnSel[(int)eDataLayer.Layer_PHY1] = new List<int>(new int[] { 0, 1, 11 });
            }
            else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                // Profinet also uses 12 columns with the data column last at index 11, but each
                // layer shows different protocol columns.
                m_lColumnWidth = new int[12] { 60, 100, 80, 80, 80, 80, 120, 120, 80, 200, 120, 400 };
                m_sColumnHead = new string[12] { "Id_TelegramGridHeader0", "Id_TelegramGridHeader1", "Id_TelegramGridHeaderPN2", "Id_TelegramGridHeaderPN3", "Id_TelegramGridHeaderPN4", "Id_TelegramGridHeaderPN5", "Id_TelegramGridHeaderPN6", "Id_TelegramGridHeaderPN7", "Id_TelegramGridHeaderPN8", "Id_TelegramGridHeaderPN9", "Id_TelegramGridHeaderPN10", "Id_TelegramGridHeaderPN11" };
                m_lColumnSel[(int)eDataLayer.Layer_Info] = new List<int>(new int[] { 0, 1, 11 });
                m_lColumnSel[(int)eDataLayer.Layer_AL] = new List<int>(new int[] { 0, 1, 2, 3, 4, 5, 11 });
                m_lColumnSel[(int)eDataLayer.Layer_FMS1] = new List<int>(new int[] { 0, 1, 2, 3, 6, 7, 11 });
                m_lColumnSel[(int)eDataLayer.Layer_PHY1] = new List<int>(new int[] { 0, 1, 2, 3, 11 });
            }
            else
            {
                // For the remaining bus types, a given station address is preselected in the L2
                // address filter. A negative address means no preselection. This layout has 10
                // columns, with the data column at index 9.
                if (m_lAddress >= 0)
                {
                    m_filterTelegram.m_bFilterL2Address[m_lAddress] = true;
                }
                m_lColumnWidth = new int[10] { 60, 100, 40, 40, 80, 80, 80, 100, 40, 400 };
                m_sColumnHead = new string[10] { "Id_TelegramGridHeader0", "Id_TelegramGridHeader1", "Id_TelegramGridHeader2", "Id_TelegramGridHeader3", "Id_TelegramGridHeader4", "Id_TelegramGridHeader5", "Id_TelegramGridHeader6", "Id_TelegramGridHeader7", "Id_TelegramGridHeader8", "Id_TelegramGridHeader9" };
                m_lColumnSel[(int)eDataLayer.Layer_Info] = new List<int>(new int[] { 0, 1, 9 });
                m_lColumnSel[(int)eDataLayer.Layer_AL] = new List<int>(new int[] { 0, 1, 2, 3, 4, 5, 6, 8, 9 });
                m_lColumnSel[(int)eDataLayer.Layer_FMS1] = new List<int>(new int[] { 0, 1, 2, 3, 6, 8, 9 });
                m_lColumnSel[(int)eDataLayer.Layer_PHY1] = new List<int>(new int[] { 0, 1, 2, 3, 6, 7, 8, 9 });
            }
            

            // These run after the column arrays are set, because the grid setup and
            // trackBar1_Scroll index the last column through m_sColumnHead.Length - 1.
            SetUpTrackBar();
            SetUpButtons();
            SetUpComboBox();
            SetUpDataGridView();
            ShowTelegramData(m_lLayer);
            ShowModuleIcon();
            OnLanguageChanged();
            SetUpLabels();
            // Called directly so the layer-dependent filter, visibility and column width logic
            // runs once for the initial layer, just as if the user had moved the slider.
            trackBar1_Scroll(null, null);

            if (!m_bRecordMode)
            {
                // Transfer is started only in the live view and only if not already running. The
                // flag is shared with checkPause_CheckedChanged, so start and stop requests
                // alternate.
                if (!m_bFlashFileMode && !m_bDataTransferIsRunning)
                {
                    CommRequest pRequest = new CommRequest(eCommRequestType.StartTelegramDataTransfer);
                    m_mainDialog.SendCommRequest(pRequest);
                    m_bDataTransferIsRunning = true;
                }
            }
            else
            {
                // One-shot timer: it fires once after 1 ms on a thread-pool thread and has no
                // period, so RefreshDataGridView runs a single time.
                m_tRefreshDataGridView = new System.Threading.Timer(RefreshDataGridView, null, 1, System.Threading.Timeout.Infinite);
            }

            if (pictureRight.Left < labelIdent2.Right)
            {
                // Shrinks the label so it ends 6 pixels before the picture. Example: picture Left
                // 400 and label Left 300 give width 94 and Right 394.
                labelIdent2.Width = pictureRight.Left - 6 - labelIdent2.Left;
            }
        }

        //###########################################################################################
        private void Telegram_SizeChanged(object sender, EventArgs e)
        {


        }

        //###########################################################################################
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // Marks the layer change as in progress until the grid refresh at the end. Auto-scroll
            // and filter mode are saved first because the steps below can change them.
            m_bScrollLayer = true;
            bool bAutoScroll = m_bAutoScroll;
            bool bFilterMode = m_bFilterMode;
            // Reset so the data column width is worked out again from the new layer's cells below.
            m_lMaxDataWidth = 0;

            // Change Layer
            int lOldLayer = m_lLayer;
            m_lLayer = trackBar1.Value;
            ShowTelegramData(m_lLayer);
            if (1 == m_lLayer)
            {
                buttonFilter.Visible = false;
                checkFilterMode.Visible = false;
            }
            else
            {
                buttonFilter.Visible = true;
                checkFilterMode.Visible = true;
            }
            if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                buttonFilter.Enabled = false;
                checkFilterMode.Enabled = false;
            }
            else
            {
                buttonFilter.Enabled = true;
                checkFilterMode.Enabled = true;
            }

            // For Profibus types, the first move above layer 2 saves a copy of the function-code
            // filter and the SC delimiter flag, then clears SDALow, SRDLow, SDNLow and SC and
            // forces filter mode. m_bAutomaticFilterOn ensures the save happens only once, so
            // moving between layers 3 and 4 cannot overwrite the saved user settings with the
            // forced ones.
            if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP ||
                m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
                m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
                m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus ||
                m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA
                )
            {
                if ((m_lLayer > 2) && (m_bAutomaticFilterOn == false))
                {
                    // Enter automatic filter mode
                    m_bAutomaticFilterOn = true;
                    // Save old filter settings
                    m_dicOldFilterL2FunctionCode = new Dictionary<eServiceS2, bool>(m_filterTelegram.m_dicFilterL2FunctionCode);
                    // Only the SC delimiter entry is saved; the function-code dictionary is copied
                    // as a whole into a new dictionary, so later writes to the filter do not alter
                    // the saved values.
                    m_bOldFilterL2StartDelimiterSC = m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSC];
                    m_filterTelegram.m_dicFilterL2FunctionCode[eServiceS2.eSDALow] = false;
                    m_filterTelegram.m_dicFilterL2FunctionCode[eServiceS2.eSRDLow] = false;
                    m_filterTelegram.m_dicFilterL2FunctionCode[eServiceS2.eSDNLow] = false;
                    m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSC] = false;
                    m_bFilterMode = true;
                }
                // Going back to layer 2 or below restores only the four overridden entries. Filter
                // mode is set back to the user's own checkbox choice held in m_bFilterActivated.
                if ((m_lLayer <= 2) && (m_bAutomaticFilterOn == true))
                {
                    m_bAutomaticFilterOn = false;
                    // Restore old filter settings
                    m_bFilterMode = m_bFilterActivated;

                    m_filterTelegram.m_dicFilterL2FunctionCode[eServiceS2.eSDALow] = m_dicOldFilterL2FunctionCode[eServiceS2.eSDALow];
                    m_filterTelegram.m_dicFilterL2FunctionCode[eServiceS2.eSRDLow] = m_dicOldFilterL2FunctionCode[eServiceS2.eSRDLow];
                    m_filterTelegram.m_dicFilterL2FunctionCode[eServiceS2.eSDNLow] = m_dicOldFilterL2FunctionCode[eServiceS2.eSDNLow];
                    m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSC] = m_bOldFilterL2StartDelimiterSC;

                }
            }
            else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                // nothing to do
            }
            else
            {
                // Other non-Profinet types force filter mode above layer 2 without changing any
                // filter entries, and drop back to the user's choice at layer 2 or below.
                if ((m_lLayer > 2) && (m_bAutomaticFilterOn == false))
                {
                    // Enter automatic filter mode
                    m_bAutomaticFilterOn = true;
                    m_bFilterMode = true;
                }
                if ((m_lLayer <= 2) && (m_bAutomaticFilterOn == true))
                {
                    m_bAutomaticFilterOn = false;
                    // Restore old filter settings
                    m_bFilterMode = m_bFilterActivated;
                }
            }
            // Filter on both before and after rebuilds the filtered data. A change between on and
            // off refreshes the filter mode, passing true only when the slider crosses from layer
            // 2 or below to layer 3 or above. Example: old layer 2, new layer 3, filter previously
            // off gives RefreshFilterMode(true). Off before and after does nothing.
            if (m_bFilterMode == true)
            {
                if (bFilterMode == true)
                {
                    CreateFilteredData(false);
                }
                else
                {
                    if ((lOldLayer <= 2) && (m_lLayer >= 3))
                    {
                        RefreshFilterMode(true);
                    }
                    else
                    {
                        RefreshFilterMode(false);
                    }
                }
            }
            else
            {
                if (bFilterMode == true)
                {
                    if ((lOldLayer <= 2) && (m_lLayer >= 3))
                    {
                        RefreshFilterMode(true);
                    }
                    else
                    {
                        RefreshFilterMode(false);
                    }
                }
            }
            // Auto-scroll is restored only if it was on before; a layer change never switches it
            // on by itself.
            if (bAutoScroll == true)
            {
                m_bAutoScroll = true;
            }

            //focus to dataGridView deselect and select actual row
            if (false == dataGridView1.Focused)
            {
                int curr = -1;
                if (dataGridView1.CurrentRow != null)
                {
                    curr = dataGridView1.CurrentRow.Index;
                }
                List<int> sel = new List<int>();
                foreach(DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    sel.Add(row.Index);
                }
                dataGridView1.Focus();
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    row.Selected = false;
                }
                if (curr >= 0 && curr < dataGridView1.RowCount)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[curr].Cells[0];
                }
                foreach (int curSel in sel)
                {
                    if (curSel < dataGridView1.RowCount)
                    {
                        dataGridView1.Rows[curSel].Cells[dataGridView1.FirstDisplayedScrollingColumnIndex].Selected = true;
                    }
                }
            }
            {
                // The data column is widened to its preferred width over the displayed cells, but
                // never below its minimum width. Since m_lMaxDataWidth was reset to 0 at the top,
                // any positive width found here is applied.
                int lCalcWidth = dataGridView1.Columns[m_sColumnHead.Length-1].GetPreferredWidth(DataGridViewAutoSizeColumnMode.DisplayedCells, true);
                if (lCalcWidth < dataGridView1.Columns[m_sColumnHead.Length - 1].MinimumWidth)
                {
                    lCalcWidth = dataGridView1.Columns[m_sColumnHead.Length - 1].MinimumWidth;
                }
                if (m_lMaxDataWidth < lCalcWidth)
                {
                    m_lMaxDataWidth = lCalcWidth;
                    dataGridView1.Columns[m_sColumnHead.Length - 1].Width = lCalcWidth;
                }

                // Cleared before Refresh, so the repaint runs as normal painting and not as part
                // of the layer change.
                m_bScrollLayer = false;
                dataGridView1.Refresh();
            }
        }

        //###########################################################################################
        private void checkHex_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckState.Checked == checkHex.CheckState)
            {
                // The icon is loaded from an embedded resource on every toggle. m_bHexData is the
                // flag read when cell values are produced.
                checkHex.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.hex_display_on.png"));
                m_bHexData = true;
            }
            else
            {
                checkHex.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.hex_display_off.png"));
                m_bHexData = false;
            }
            // Invalidate makes the virtual grid ask for its cell values again, so the display
            // switches between hex and normal format.
            dataGridView1.Invalidate();
            if (false == dataGridView1.Focused)
            {
                dataGridView1.Focus();
            }
        }
        
        //###########################################################################################
        private void checkPause_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means paused. A stop request is sent only in the live view and only while
            // transfer is running, and the flag is cleared first. Record and flash-file views
            // never send requests.
            if (checkPause.Checked)
            {
                checkPause.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.step_run.png"));
                if (!m_bRecordMode && !m_bFlashFileMode && m_bDataTransferIsRunning)
                {
                    m_bDataTransferIsRunning = false;
                    CommRequest pRequest = new CommRequest(eCommRequestType.StopTelegramDataTransfer);
                    m_mainDialog.SendCommRequest(pRequest);
                }
            }
            else
            {
                checkPause.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.step_pause.png"));
                // Resuming sends a start request only if transfer is not already running, so
                // repeated toggles cannot start it twice.
                if (!m_bRecordMode && !m_bFlashFileMode && !m_bDataTransferIsRunning)
                {
                    CommRequest pRequest = new CommRequest(eCommRequestType.StartTelegramDataTransfer);
                    m_mainDialog.SendCommRequest(pRequest);
                    m_bDataTransferIsRunning = true;
                }
            }
            if (false == dataGridView1.Focused)
            {
                dataGridView1.Focus();
            }
        }

        //###########################################################################################
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Runs the refresh tick handler once, directly, before the lock is taken and the lists
            // are cleared.
            m_tRefresh_Tick(null, null);

            bool bAutoScroll;
            // The clear runs under lock(this), so it is serialized with any other code that locks
            // this form object.
            lock (this)
            {
                bAutoScroll = m_bAutoScroll;
                if (m_TelHandler.m_lstData_S1.Count > 0)
                {
                    // Keeps the bit time of the last telegram before the clear. With an empty list
                    // the previous value is kept.
                    m_ulLastTelBitTimeBeforeClear = m_TelHandler.m_lstData_S1[m_TelHandler.m_lstData_S1.Count - 1].m_ulBitTime;
                }
                m_TelHandler.m_lstData_S1.Clear();
                m_TelHandler.m_lstFilterData_S1.Clear();
                m_lTelCount = 0;
                m_lFilteredRow = 0;
                m_lStoredTelegram = 0;
                // -1 marks that no telegram is selected for the context menu.
                m_lContextMenuTelNo = -1;
                m_lMaxDataWidth = 0;
                m_lSearchRow = 0;
                m_lSearchCol = 0;
                m_lstInsertData.Clear();
                // Rows.Clear and RowCount = 0 together reset the virtual grid, so no rows request
                // values from the emptied lists.
                dataGridView1.Rows.Clear();
                dataGridView1.RowCount = 0;
                dataGridView1.Invalidate();
                // If auto-scroll was on, it stays on, and its button is disabled because there is
                // nothing to turn on.
                if (bAutoScroll)
                {
                    m_bAutoScroll = true;
                    buttonAutoScroll.Enabled = false;
                }
            }
        }

        //###########################################################################################
        private void checkFilterMode_CheckedChanged(object sender, EventArgs e)
        {
            // While m_bChangeFilterModeCheck is set, changes to the checkbox are ignored. This
            // lets the check state change without rebuilding the grid.
            if (m_bChangeFilterModeCheck)
            {
                return;
            }
            bool bOldAutoScroll = m_bAutoScroll;
            if (CheckState.Checked == checkFilterMode.CheckState)
            {
                m_bFilterMode = true;
                m_bFilterActivated = true;
            }
            else
            {
                // Unchecking records the user's choice, but filter mode stays on while the
                // automatic filter for layers above 2 is active.
                m_bFilterActivated = false;
                if (false == m_bAutomaticFilterOn)
                {
                    m_bFilterMode = false;
                }
            }
            RefreshFilterMode(false);
            if (false == dataGridView1.Focused)
            {
                dataGridView1.Focus();
            }
            // Rebuilding the filtered rows may turn auto-scroll off, so it is turned back on here
            // if it was on before.
            if (bOldAutoScroll == true)
            {
                m_bAutoScroll = true;
                buttonAutoScroll.Enabled = false;
            }
        }

        //###########################################################################################
        private void comboTimeStamp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index changes during a translation of the combo items are ignored, so m_lTimeStamp
            // keeps the user's choice.
            if (m_bTranslateCombo)
            {
                return;
            }
            m_lTimeStamp = comboTimeStamp.SelectedIndex;
            // Repaints the grid so every cell is read again with the new time stamp format index.
            dataGridView1.Invalidate();
            if (false == dataGridView1.Focused)
            {
                dataGridView1.Focus();
            }
        }

        //###########################################################################################
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            // Reset before the modal dialog opens, so the close handlers can record whether the
            // filter was changed.
            m_bFilterChanged = false;
            if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                // Each filter dialog is created once and reused. Its close handlers are attached
                // only at creation, so reopening it does not add duplicates.
                if (null == m_dlgFilterFF)
                {
                    m_dlgFilterFF = new FilterSelectionFF();
                    m_dlgFilterFF.FormClosed += new FormClosedEventHandler(m_dlgFilter_FormClosed);
                    m_dlgFilterFF.FormClosing += new FormClosingEventHandler(m_dlgFilter_FormClosing);
                }
                m_dlgFilterFF.m_mainDialog = m_mainDialog;
                m_dlgFilterFF.m_parent = this;
                m_dlgFilterFF.m_lLayer = m_lLayer;
                // The FF dialog gets the FF filter settings and the last filter page. ShowDialog
                // blocks until the dialog is closed.
                m_dlgFilterFF.m_filterData.SetFilterData(m_filterTelegramFF);
                m_dlgFilterFF.m_filterData.m_lLastFilterPage = m_lLastFilterPage;
                m_dlgFilterFF.Text = MainDialog.Translate("Id_FilterTitle_OnlineView");
                m_dlgFilterFF.ShowDialog();
            }
            else if (m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
            {
                if (null == m_dlgFilter)
                {
                    m_dlgFilter = new FilterSelection();
                    m_dlgFilter.FormClosed += new FormClosedEventHandler(m_dlgFilter_FormClosed);
                    m_dlgFilter.FormClosing += new FormClosingEventHandler(m_dlgFilter_FormClosing);
                }
                m_dlgFilter.m_mainDialog = m_mainDialog;
                m_dlgFilter.m_parent = this;
                m_dlgFilter.m_lLayer = m_lLayer;
                m_dlgFilter.m_lAddress = m_lAddress;
                m_dlgFilter.m_filterData.SetFilterData(m_filterTelegram);
                m_dlgFilter.m_filterData.m_lLastFilterPage = m_lLastFilterPage;
                m_dlgFilter.Text = MainDialog.Translate("Id_FilterTitle_OnlineView");
                m_dlgFilter.ShowDialog();
            }
            if (false == dataGridView1.Focused)
            {
                dataGridView1.Focus();
            }
        }

        //###########################################################################################
        private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid is in virtual mode: each cell's value comes from GetCellValue, and the
            // current filter mode tells it whether to resolve the row in filtered or unfiltered
            // data.
            if (m_bFilterMode)
            {
                e.Value = GetCellValue(e.RowIndex, e.ColumnIndex, true);
            }
            else
            {
                e.Value = GetCellValue(e.RowIndex, e.ColumnIndex, false);
            }
        }

        //###########################################################################################
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left press in record block mode clears the delayed data-block check flag and
            // marks that a cell mouse press is in progress; both flags are read by other code.
            if (m_bRecordBlockMode && e.Button == MouseButtons.Left)
            {
                m_bDataBlockCheckDelayed = false;
                m_bCellMouseDown = true;
            }
        }
    }
}
