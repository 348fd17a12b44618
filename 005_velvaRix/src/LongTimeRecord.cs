/*
 * Drives a dialog for long-term recording to a device memory card. It shows total and free card
 * space, lists the card's files, starts and stops recording, and edits the record filter and the
 * start and stop triggers with their filters. Every action becomes a CommRequest sent through
 * m_mainDialog, and results come back asynchronously through SendMessage, which updates labels,
 * buttons and the file list. A card query chains into a file enumeration whose per-file replies
 * pile up in two lists until an end or error reply rebuilds the list view. m_mainDialog must be
 * assigned before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using AxisFdtStatusBar4lib;
using isFdtStatusBar4lib;


namespace velvaRix
{
    public partial class LongTimeRecord : DialogTranslationBase
    {
        /// <summary>
        /// Owner through which every request is sent; Shown, FormClosing and most handlers
        /// dereference it without a null check, so it must be set before Show.
        /// </summary>
        public MainDialog m_mainDialog = null;
        /// <summary>
        /// One ToolTip reused by OnLanguageChanged, so each language change replaces the texts on
        /// the same controls instead of adding new ones.
        /// </summary>
        private ToolTip m_toolTip = new ToolTip();
 
        /// <summary>
        /// Created lazily by ShowFilterDialog and reset to null by m_dlgFilter_FormClosed, so every
        /// opening works on a new dialog instance.
        /// </summary>
        private FilterSelection m_dlgFilter;
        private FilterSelectionFF m_dlgFilterFF;

        /// <summary>
        /// Which filter the open dialog edits: record, start trigger or stop trigger. The button
        /// handlers set it before ShowFilterDialog, and m_dlgFilter_FormClosing reads it again to
        /// decide where the result is stored and which type is sent.
        /// </summary>
        private MainDialog.eFilterType m_filterType;
        /// <summary>
        /// One-shot refresh timer; it stays idle until a successful stop reply arms it.
        /// </summary>
        private System.Threading.Timer m_tFileRefresh;
        private TriggerSelection m_dlgTrigger;
        /// <summary>
        /// File names from the last finished enumeration, handed to the FileName dialog on Start;
        /// null until an enumeration has ended.
        /// </summary>
        private string[] m_sFileArray = null;
        /// <summary>
        /// True from a successful start reply until a successful stop reply; SetOnline reads it to
        /// keep Start disabled while recording.
        /// </summary>
        private bool m_bRecordIsRunning = false;
        private bool m_bFilterMode = false;
        /// <summary>
        /// Set when the connection guard fails or a card or file query reports an error; while
        /// true, SetOnline(true) leaves the recording controls disabled.
        /// </summary>
        private bool m_bFlashFileError = false;
        /// <summary>
        /// Remember whether the start and stop filter buttons may be enabled, derived from the
        /// trigger word bits, so the buttons can be restored after they have been disabled.
        /// </summary>
        private bool m_bStartFilterEnabled = false;
        private bool m_bStopFilterEnabled = false;
        /// <summary>
        /// False while the controls are disabled because the dialog is offline or a card error
        /// occurred; the filter buttons are only enabled while this is true.
        /// </summary>
        private bool m_bTriggerEnabled = true;
        /// <summary>
        /// Already-sent flags: Start sends a trigger or trigger filter only while its flag is
        /// false, and the trigger and filter dialogs set the flag when they send the same data
        /// themselves. SetOnline(false) resets all four.
        /// </summary>
        private bool m_bStartTriggerAlreadySent = false;
        private bool m_bStopTriggerAlreadySent = false;
        private bool m_bStartFilterAlreadySent = false;
        private bool m_bStopFilterAlreadySent = false;
        /// <summary>
        /// Tab page last shown in the PB filter dialog, carried from one opening to the next.
        /// </summary>
        private int m_lLastFilterPage = 0;

        /// <summary>
        /// Sizes and names collected from FlashFileInfo replies; the same index refers to the same
        /// file, and both lists are emptied once the list view has been rebuilt.
        /// </summary>
        List<string> m_lstFileSizes = new List<string>();
        List<string> m_lstFileNames = new List<string>();

        public LongTimeRecord()
        {
            // Must run first, because the status bar and the controls used below are created here.
            InitializeComponent();

            // Diagnosis, progress and user role items are switched off and the connection item
            // gets state 4; if the ActiveX control cannot be obtained, all of this is skipped.
            isFdtStatusBar4lib.IisFdtStatusBar2Ctrl pIStatusBar = GetStatusbar();
            if (pIStatusBar != null)
            {
                pIStatusBar.bIsDiagnosisActivated = false;
                pIStatusBar.bIsProgressActivated = false;
                pIStatusBar.bIsUserRoleActivated = false;
                SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumConnectionStatus, 4);
            }

            // Registers the form, its three group boxes and the two size caption labels in the
            // base class list m_lstDlgObjects.
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(groupRecordFile);
            m_lstDlgObjects.Add(groupSettings);
            m_lstDlgObjects.Add(groupMemoryCard);
            m_lstDlgObjects.Add(labelTotalSize);
            m_lstDlgObjects.Add(labelFreeSize);
           
        }

        private void LongTimeRecord_Shown(object sender, EventArgs e)
        {

            // Created with infinite due time and period, so no callback fires until a stop reply
            // calls Change.
            m_tFileRefresh = new System.Threading.Timer(FileRefresh, null, Timeout.Infinite, Timeout.Infinite);

            if (m_mainDialog != null)
            {

                // Chooses window icon and left logo by fieldbus type; several PA and Foundation
                // Fieldbus variants share one picture set, and a type not listed keeps the image
                // set in the designer code.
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
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1
                    || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1
                    || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA
                    || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA1Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2
                    || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2
                    || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA
                    || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA
                    || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA2Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    this.Icon = MainDialog.m_icoPNMon;
                    pictureLeft.Image = MainDialog.m_bmpPNMon;
                }            

                // In stand-alone mode the owner counts this dialog as an open online application;
                // FormClosing passes false to undo the count.
                if (m_mainDialog.m_bStandAlone)
                {
                    m_mainDialog.CountOnlineAppl(true);
                }

            }

            pictureRight.Image = MainDialog.m_bmpLogo;
            identControl.BackColor = MainDialog.m_clrBackground;
            labelIdent1.BackColor = MainDialog.m_clrBackground;
            labelIdent2.BackColor = MainDialog.m_clrBackground;

            // Shrinks the identification text so it ends 6 pixels before the right logo; with the
            // logo at x 521 and the label starting at 147 the width becomes 521 - 6 - 147 = 368.
            if (pictureRight.Left < labelIdent2.Right)
            {
                labelIdent2.Width = pictureRight.Left - 6 - labelIdent2.Left;
            }

            // Profinet hides the trigger and filter group; the ApiTypeChanged message later
            // re-evaluates this rule.
            if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                groupSettings.Visible = false;
            }

            // Both columns are created here; OnLanguageChanged rewrites their headers by index, so
            // it depends on this having run.
            listViewFiles.Columns.Add(MainDialog.Translate("Id_FileList_Name"));
            listViewFiles.Columns.Add(MainDialog.Translate("Id_FileList_Size"));
            listViewFiles.Columns[0].Width = 175;
            listViewFiles.Columns[1].Width = 115;

            listViewFiles.Columns[1].TextAlign = HorizontalAlignment.Right;

            // The start filter button is available only while bit 0x01000000 of the start trigger
            // word is set; the stop filter button below follows bit 0x02000000 of the stop trigger
            // word. As m_bTriggerEnabled starts true, on first show the buttons simply follow the
            // bits.
            if ((m_mainDialog.m_dwStartTrigger & 0x01000000u) != 0)
            {
                m_bStartFilterEnabled = true;

                if (m_bTriggerEnabled)
                {
                    buttonStartFilter.Enabled = true;
                }
                else
                {
                    buttonStartFilter.Enabled = false;
                }

            }
            else
            {
                m_bStartFilterEnabled = false;
                buttonStartFilter.Enabled = false;
            }

            if ((m_mainDialog.m_dwStopTrigger & 0x02000000u) != 0)
            {
                m_bStopFilterEnabled = true;

                if (m_bTriggerEnabled)
                {
                    buttonStopFilter.Enabled = true;
                }
                else
                {
                    buttonStopFilter.Enabled = false;
                }
            }
            else
            {
                m_bStopFilterEnabled = false;
                buttonStopFilter.Enabled = false;
            }

            // On success the card-info reply chains into the file enumeration.
            RequestMemoryCardInfo();

            // Fills the language-dependent texts and the identity labels from the owner's fields.
            OnLanguageChanged();

        }

        private void LongTimeRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Matches the increment done in Shown for stand-alone mode.
            if (m_mainDialog.m_bStandAlone)
            {
                m_mainDialog.CountOnlineAppl(false);
            }

            // The timer only exists once Shown has run; disposing it prevents further refresh
            // callbacks after the form closes.
            if (m_tFileRefresh != null)
            {
                m_tFileRefresh.Dispose();
            }

        }

        /// <summary>
        /// Asks for a recording file name, then sends, before the start request, the start and stop
        /// triggers, each preceded by its filter when the trigger word enables it and the item was
        /// not sent yet in this online period. Request order: start filter, start trigger, stop
        /// filter, stop trigger, start recording.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Clears the previous card or recording error.
            labelError2.Text = "";

            FileName dlg = new FileName();
            dlg.m_mainDialog = this.m_mainDialog;
            // May be null if no file enumeration has finished yet.
            dlg.m_sFileArray = this.m_sFileArray;
            dlg.ShowDialog();

            if (!dlg.m_bAcceptFileName)
            {
                return;
            }

            // Connection guard used in several methods: without an owner, or outside stand-alone
            // mode without a pump, nothing is sent.
            if ((m_mainDialog == null) || ((!m_mainDialog.m_bStandAlone) && ((m_mainDialog.m_pPump == null))))
            {
                return;
            }

            CommRequest request; 
            // Send Triggers at first time only TECONumber(0) not relevant to LongtimeRecord!!
            if (!m_bStartTriggerAlreadySent)
            {
                // Set before sending, so a second Start in the same online period skips both the
                // trigger and its filter.
                m_bStartTriggerAlreadySent = true;

                if ((m_mainDialog.m_dwStartTrigger & 0x01000000u) != 0)
                {
                    // Send start trigger filter 
                    if (!m_bStartFilterAlreadySent)
                    {
                        m_bStartFilterAlreadySent = true;
                        
                        string sFilter = "";

                        // Filter text comes from the PB or FF store matching the API type; any
                        // other type leaves an empty string.
                        switch (m_mainDialog.m_eApiType)
                        {
                            case MainDialog.eApiType.PB:
                                sFilter = m_mainDialog.m_filter_StartTriger.GetFilterString();
                                break;
                            case MainDialog.eApiType.FF:
                                sFilter = m_mainDialog.m_filterFF_StartTriger.GetFilterString();
                                break;
                        }

                        labelError.Text = "";
                        request = new CommRequest(eCommRequestType.PBMonSetFilter);
                        request.parameters.Add(MainDialog.eFilterType.eStartTrigger);
                        request.parameters.Add(sFilter);

                        m_mainDialog.SendCommRequest(request);
                    }
                }
                // Send start trigger
                labelError.Text = "";
                request = new CommRequest(eCommRequestType.PBMonSelectTrigger);
                // The start trigger is selected with type byte 2 followed by the 32-bit trigger
                // word; the stop trigger below uses 3.
                request.parameters.Add((byte)2);
                request.parameters.Add(m_mainDialog.m_dwStartTrigger);

                m_mainDialog.SendCommRequest(request);
            }

            if (!m_bStopTriggerAlreadySent)
            {
                m_bStopTriggerAlreadySent = true;

                if ((m_mainDialog.m_dwStopTrigger & 0x02000000u) != 0)
                {
                    if (!m_bStopFilterAlreadySent)
                    {
                        m_bStopFilterAlreadySent = true;
                        
                        string sFilter = "";
                        switch (m_mainDialog.m_eApiType)
                        {
                            case MainDialog.eApiType.PB:
                                sFilter = m_mainDialog.m_filter_StopTriger.GetFilterString();
                                break;
                            case MainDialog.eApiType.FF:
                                sFilter = m_mainDialog.m_filterFF_StopTriger.GetFilterString();
                                break;
                        }

                        labelError.Text = "";
                        request = new CommRequest(eCommRequestType.PBMonSetFilter);
                        request.parameters.Add(MainDialog.eFilterType.eStopTrigger);
                        request.parameters.Add(sFilter);

                        m_mainDialog.SendCommRequest(request);
                    }
                }

                labelError.Text = "";
                request = new CommRequest(eCommRequestType.PBMonSelectTrigger);
                request.parameters.Add((byte)3);
                request.parameters.Add(m_mainDialog.m_dwStopTrigger);

                m_mainDialog.SendCommRequest(request);
            }

            // Carries the chosen file name and a null second parameter; the outcome arrives later
            // as StartRecordingResult.
            request = new CommRequest(eCommRequestType.PBMonStartRecording);
            request.parameters.Add(dlg.m_sFileName);
            request.parameters.Add(null);

            m_mainDialog.SendCommRequest(request);
        }


        /// <summary>
        /// Sends the stop request without the connection guard; button states change only when
        /// StopRecordingResult arrives.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            labelError2.Text = "";
            CommRequest request = new CommRequest(eCommRequestType.PBMonStopRecording);
            m_mainDialog.SendCommRequest(request);
        }

        /// <summary>
        /// Opens the filter dialog for the record filter.
        /// </summary>
        private void buttonFilter_Click(object sender, EventArgs e)
        {
            m_filterType = MainDialog.eFilterType.eLongTimeRecord;
            ShowFilterDialog();
        }



        /// <summary>
        /// Toggles use of the record filter: the checkbox image and the filter button colour follow
        /// the state, and the stored filter string, or an empty one when off, is sent to the
        /// device.
        /// </summary>
        private void checkFilterMode_CheckedChanged(object sender, EventArgs e)
        {
          
            // When the guard fails, the checkbox keeps its new check state but image, colour,
            // m_bFilterMode and the device filter stay unchanged.
            if ((m_mainDialog == null) || ((!m_mainDialog.m_bStandAlone) && ((m_mainDialog.m_pPump == null))))
            {
                return;
            }

            if (checkFilterMode.CheckState == CheckState.Checked)
            {
                m_bFilterMode = true;
            }
            else
            {
                m_bFilterMode = false;
            }


            if (m_bFilterMode == false)
            {
                // Images are read from embedded resources on every toggle; while the mode is on
                // the filter button is shown in green.
                checkFilterMode.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_off.png"));
                buttonFilter.BackColor = SystemColors.ButtonFace;
            }
            else
            {
                checkFilterMode.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_on.png"));
                buttonFilter.BackColor = Color.FromArgb(201, 245, 118);
            }

            string sFilter = "";

            if (m_bFilterMode)
            {
                switch (m_mainDialog.m_eApiType)
                {
                    case MainDialog.eApiType.PB:
                        sFilter = m_mainDialog.m_filter_LTR.GetFilterString();
                        break;
                    case MainDialog.eApiType.FF:
                        sFilter = m_mainDialog.m_filterFF_LTR.GetFilterString();
                        break;
                }
            }

            labelError.Text = "";
            CommRequest request = new CommRequest(eCommRequestType.PBMonSetFilter);
            request.parameters.Add(MainDialog.eFilterType.eLongTimeRecord);
            request.parameters.Add(sFilter);

            m_mainDialog.SendCommRequest(request);

        }
   
        /// <summary>
        /// Opens the PB or FF filter dialog modally, loaded from the stored filter that
        /// m_filterType selects. Because ShowDialog blocks, by the time it returns the FormClosing
        /// handler has stored and sent the result and FormClosed has reset the dialog field.
        /// </summary>
        private void ShowFilterDialog()
        {

            labelError.Text = "";

            switch (m_mainDialog.m_eApiType)
            {
                case MainDialog.eApiType.PB:

                    if (m_dlgFilter == null)
                    {
                        m_dlgFilter = new FilterSelection();
                        m_dlgFilter.FormClosed += new FormClosedEventHandler(m_dlgFilter_FormClosed);
                        m_dlgFilter.FormClosing += new FormClosingEventHandler(m_dlgFilter_FormClosing);
                    }

                    m_dlgFilter.m_mainDialog = m_mainDialog;
                    // The PB dialog gets address -1, a mask of four tabs and the last page shown;
                    // the FF dialog below gets none of these.
                    m_dlgFilter.m_lAddress = -1;

                    switch (m_filterType)
                    {
                        case MainDialog.eFilterType.eLongTimeRecord:
                            m_dlgFilter.m_filterData.SetFilterData(m_mainDialog.m_filter_LTR);
                            m_dlgFilter.Text = MainDialog.Translate("Id_FilterTitle_LongTimeRecord");
                            break;
                        case MainDialog.eFilterType.eStartTrigger:
                            m_dlgFilter.m_filterData.SetFilterData(m_mainDialog.m_filter_StartTriger);
                            m_dlgFilter.Text = MainDialog.Translate("Id_FilterTitle_StartTrigger");
                            break;
                        case MainDialog.eFilterType.eStopTrigger:
                            m_dlgFilter.m_filterData.SetFilterData(m_mainDialog.m_filter_StopTriger);
                            m_dlgFilter.Text = MainDialog.Translate("Id_FilterTitle_StopTrigger");
                            break;
                    }

                    m_dlgFilter.m_dwShownTabs = Convert.ToUInt32(
                        FilterSelection.eFilterTabs.enumDeviceIndependent 
                        | FilterSelection.eFilterTabs.enumDeviceDepend 
                        | FilterSelection.eFilterTabs.enumValues 
                        | FilterSelection.eFilterTabs.enumTelegram);

                    m_dlgFilter.m_filterData.m_lLastFilterPage = m_lLastFilterPage;

                    m_dlgFilter.ShowDialog();

                    break;


                case MainDialog.eApiType.FF:

                    if (m_dlgFilterFF == null)
                    {
                        m_dlgFilterFF = new FilterSelectionFF();
                        m_dlgFilterFF.FormClosed += new FormClosedEventHandler(m_dlgFilter_FormClosed);
                        m_dlgFilterFF.FormClosing += new FormClosingEventHandler(m_dlgFilter_FormClosing);
                    }

                    m_dlgFilterFF.m_mainDialog = m_mainDialog;

                    switch (m_filterType)
                    {
                        case MainDialog.eFilterType.eLongTimeRecord:

                            m_dlgFilterFF.m_filterData.SetFilterData(m_mainDialog.m_filterFF_LTR);
                            m_dlgFilterFF.Text = MainDialog.Translate("Id_FilterTitle_LongTimeRecord");
                            break;
                        case MainDialog.eFilterType.eStartTrigger:
                            m_dlgFilterFF.m_filterData.SetFilterData(m_mainDialog.m_filterFF_StartTriger);
                            m_dlgFilterFF.Text = MainDialog.Translate("Id_FilterTitle_StartTrigger");
                            break;
                        case MainDialog.eFilterType.eStopTrigger:
                            m_dlgFilterFF.m_filterData.SetFilterData(m_mainDialog.m_filterFF_StopTriger);
                            m_dlgFilterFF.Text = MainDialog.Translate("Id_FilterTitle_StopTrigger");
                            break;
                    }

                    
                    // The FF dialog is instead opened with m_bOnlineFilter set.
                    m_dlgFilterFF.m_bOnlineFilter = true;
                    m_dlgFilterFF.ShowDialog();

                    break;
            }

            return;
        }

        /// <summary>
        /// Takes over the edited filter when a filter dialog closes. The last tab page is saved
        /// even on cancel; on accept the data is copied into the owner's store for the current
        /// m_filterType and then sent, subject to the checks below.
        /// </summary>
        private void m_dlgFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            string sFilter = "";
            CommRequest request;

            switch (m_mainDialog.m_eApiType)
            {
                case MainDialog.eApiType.PB:

                    m_lLastFilterPage = m_dlgFilter.m_filterData.m_lLastFilterPage;

                    if (!m_dlgFilter.m_bSettingsAccepted)
                    {
                        return;
                    }

                    switch (m_filterType)
                    {
                        case MainDialog.eFilterType.eLongTimeRecord:
                            m_mainDialog.m_filter_LTR.SetFilterData(m_dlgFilter.m_filterData);
                            break;
                        case MainDialog.eFilterType.eStartTrigger:
                            // Marked as sent because this handler sends it below when the guard
                            // passes, so a later Start does not send it again.
                            m_bStartFilterAlreadySent = true;
                            m_mainDialog.m_filter_StartTriger.SetFilterData(m_dlgFilter.m_filterData);
                            break;
                        case MainDialog.eFilterType.eStopTrigger:
                            m_bStopFilterAlreadySent = true;
                            m_mainDialog.m_filter_StopTriger.SetFilterData(m_dlgFilter.m_filterData);
                            break;
                    }

                    sFilter = m_dlgFilter.m_filterData.GetFilterString();

                    break;


                case MainDialog.eApiType.FF:

                    m_lLastFilterPage = m_dlgFilterFF.m_filterData.m_lLastFilterPage;

                    if (!m_dlgFilterFF.m_bSettingsAccepted)
                    {
                        return;
                    }

                    switch (m_filterType)
                    {
                        case MainDialog.eFilterType.eLongTimeRecord:
                            m_mainDialog.m_filterFF_LTR.SetFilterData(m_dlgFilterFF.m_filterData);
                            break;
                        case MainDialog.eFilterType.eStartTrigger:
                            m_bStartFilterAlreadySent = true;
                            m_mainDialog.m_filterFF_StartTriger.SetFilterData(m_dlgFilterFF.m_filterData);
                            break;
                        case MainDialog.eFilterType.eStopTrigger:
                            m_bStopFilterAlreadySent = true;
                            m_mainDialog.m_filterFF_StopTriger.SetFilterData(m_dlgFilterFF.m_filterData);
                            break;
                    }

                    sFilter = m_dlgFilterFF.m_filterData.GetFilterString();

                    break;
            }

            // The record filter is only sent while filter mode is on; switching the mode on
            // through the checkbox sends the stored filter then.
            if ((m_filterType == MainDialog.eFilterType.eLongTimeRecord) && (m_bFilterMode == false))
            {
                return;
            }

            if ((m_mainDialog == null) || ((!m_mainDialog.m_bStandAlone) && ((m_mainDialog.m_pPump == null))))
            {
                return;
            }

            labelError.Text = "";
            request = new CommRequest(eCommRequestType.PBMonSetFilter);
            request.parameters.Add(m_filterType);
            request.parameters.Add(sFilter);

            m_mainDialog.SendCommRequest(request);
        }

        
        /// <summary>
        /// Both references are dropped on any filter dialog close, so the next ShowFilterDialog
        /// builds a new instance and attaches the handlers again.
        /// </summary>
        private void m_dlgFilter_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_dlgFilter = null;
            m_dlgFilterFF = null;
        }

        /// <summary>
        /// On accept, stores the trigger word in the owner field for its type, marks it sent and
        /// sends it with the type as a byte. Then, for start and stop each, the filter is sent if
        /// its enabling bit is set, this dialog edited that trigger and the filter was not sent
        /// yet, and the filter button availability is recomputed from the bit.
        /// </summary>
        public void m_dlgTrigger_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_dlgTrigger.m_bSettingsAccepted)
            {
                return;
            }

            switch ((MainDialog.TriggerType)m_dlgTrigger.m_eType)
            {
                case MainDialog.TriggerType.eTECO:
                    // eTECO stores the oscilloscope trigger and sets no sent flag.
                    m_mainDialog.m_dwOsciTrigger = m_dlgTrigger.m_dwTrigger;
                    break;
                case MainDialog.TriggerType.eTECLRS:
                    m_bStartTriggerAlreadySent = true;
                    m_mainDialog.m_dwStartTrigger = m_dlgTrigger.m_dwTrigger;
                    break;
                case MainDialog.TriggerType.eTECLRE:
                    m_bStopTriggerAlreadySent = true;
                    m_mainDialog.m_dwStopTrigger = m_dlgTrigger.m_dwTrigger;
                    break;
            }

            labelError.Text = "";
            CommRequest request = new CommRequest(eCommRequestType.PBMonSelectTrigger);
            request.parameters.Add((byte)m_dlgTrigger.m_eType);
            request.parameters.Add(m_dlgTrigger.m_dwTrigger);

            m_mainDialog.SendCommRequest(request);

            // E.g. a start word of 0x01000005 has the bit set, so after editing the start trigger
            // its filter is sent once and the button is enabled; 0x00000005 disables the button.
            if ((m_mainDialog.m_dwStartTrigger & 0x01000000u) != 0)
            {
                if ((m_dlgTrigger.m_eType == MainDialog.TriggerType.eTECLRS) && (!m_bStartFilterAlreadySent))
                {
                    // Send start trigger filter 
                    m_bStartFilterAlreadySent = true;
                    
                    string sFilter = "";

                    switch (m_mainDialog.m_eApiType)
                    {
                        case MainDialog.eApiType.PB:
                            sFilter = m_mainDialog.m_filter_StartTriger.GetFilterString();
                            break;
                        case MainDialog.eApiType.FF:
                            sFilter = m_mainDialog.m_filterFF_StartTriger.GetFilterString();
                            break;
                    }

                    labelError.Text = "";
                    request = new CommRequest(eCommRequestType.PBMonSetFilter);
                    request.parameters.Add(MainDialog.eFilterType.eStartTrigger);
                    request.parameters.Add(sFilter);

                    m_mainDialog.SendCommRequest(request);
                }

                m_bStartFilterEnabled = true;

                if (m_bTriggerEnabled)
                {
                    buttonStartFilter.Enabled = true;
                }
                else
                {
                    buttonStartFilter.Enabled = false;
                }


            }
            else
            {
                m_bStartFilterEnabled = false;
                buttonStartFilter.Enabled = false;
            }

            // Same rule for the stop word: e.g. 0x02000010 enables the stop filter button,
            // 0x00000010 disables it.
            if ((m_mainDialog.m_dwStopTrigger & 0x02000000u) != 0)
            {
                if ((m_dlgTrigger.m_eType == MainDialog.TriggerType.eTECLRE) && (!m_bStopFilterAlreadySent))
                {
                    // Send stop trigger filter 
                    m_bStopFilterAlreadySent = true;
                    
                    string sFilter = "";

                    switch (m_mainDialog.m_eApiType)
                    {
                        case MainDialog.eApiType.PB:
                            sFilter = m_mainDialog.m_filter_StopTriger.GetFilterString();
                            break;
                        case MainDialog.eApiType.FF:
                            sFilter = m_mainDialog.m_filterFF_StopTriger.GetFilterString();
                            break;
                    }

                    labelError.Text = "";
                    request = new CommRequest(eCommRequestType.PBMonSetFilter);
                    request.parameters.Add(MainDialog.eFilterType.eStopTrigger);
                    request.parameters.Add(sFilter);

                    m_mainDialog.SendCommRequest(request);
                }

                m_bStopFilterEnabled = true;

                if (m_bTriggerEnabled)
                {
                    buttonStopFilter.Enabled = true;
                }
                else
                {
                    buttonStopFilter.Enabled = false;
                }

            }
            else
            {
                m_bStopFilterEnabled = false;
                buttonStopFilter.Enabled = false;
            }


        }

        /// <summary>
        /// Dropping the reference makes the next trigger button click create a fresh dialog with
        /// fresh handlers.
        /// </summary>
        private void m_dlgTrigger_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_dlgTrigger = null;
        }

        /// <summary>
        /// Opens the trigger dialog preloaded with the current start word; type eTECLRS tells the
        /// closing handler to store the result as start trigger.
        /// </summary>
        private void buttonStartTrigger_Click(object sender, EventArgs e)
        {

            if (m_dlgTrigger == null)
            {
                m_dlgTrigger = new TriggerSelection();
                m_dlgTrigger.FormClosed += new FormClosedEventHandler(m_dlgTrigger_FormClosed);
                m_dlgTrigger.FormClosing += new FormClosingEventHandler(m_dlgTrigger_FormClosing);
            }

            m_dlgTrigger.m_mainDialog = this.m_mainDialog;
            m_dlgTrigger.m_dwTrigger = m_mainDialog.m_dwStartTrigger;

            m_dlgTrigger.m_eType = MainDialog.TriggerType.eTECLRS;
            m_dlgTrigger.ShowDialog();
        }

        /// <summary>
        /// Same as the start button, but for the stop word and type eTECLRE.
        /// </summary>
        private void buttonStopTrigger_Click(object sender, EventArgs e)
        {

            if (m_dlgTrigger == null)
            {
                m_dlgTrigger = new TriggerSelection();
                m_dlgTrigger.FormClosed += new FormClosedEventHandler(m_dlgTrigger_FormClosed);
                m_dlgTrigger.FormClosing += new FormClosingEventHandler(m_dlgTrigger_FormClosing);
            }

            m_dlgTrigger.m_mainDialog = this.m_mainDialog;
            m_dlgTrigger.m_dwTrigger = m_mainDialog.m_dwStopTrigger;

            m_dlgTrigger.m_eType = MainDialog.TriggerType.eTECLRE;
            m_dlgTrigger.ShowDialog();
        }

        /// <summary>
        /// Both filter buttons reuse ShowFilterDialog and differ only in m_filterType.
        /// </summary>
        private void buttonStartFilter_Click(object sender, EventArgs e)
        {
            m_filterType = MainDialog.eFilterType.eStartTrigger;
            ShowFilterDialog();
        }

        private void buttonStopFilter_Click(object sender, EventArgs e)
        {
            m_filterType = MainDialog.eFilterType.eStopTrigger;
            ShowFilterDialog();
        }

        /// <summary>
        /// Rebuilds every translated text: identity labels, status bar, column headers and
        /// tooltips. The channel lines are appended only when the owner has a non-empty m_sAppID,
        /// and the simulation suffix only in simulation mode.
        /// </summary>
        public void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            labelIdent1.Text = MainDialog.Translate("Id_Ident_Name_Tag");
            if ((m_mainDialog.m_sAppID != null) && (m_mainDialog.m_sAppID.Length > 0))
            {
                labelIdent1.Text += "\r\n";
                labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Channel");
            }

            labelIdent2.Text = MainDialog.Translate("Id_Ident_Tag");

            if (m_mainDialog.m_bSimulationMode)
            {
                labelIdent2.Text += MainDialog.Translate("Id_Ident_Tag_Simulation");
            }

            if ((m_mainDialog.m_sAppID != null) && (m_mainDialog.m_sAppID.Length > 0))
            {
                labelIdent2.Text += "\r\n";
                // m_lModule and m_lChannel are passed to the translated format string in that
                // order.
                labelIdent2.Text += string.Format(MainDialog.Translate("Id_Ident_ModuleChannel"), m_mainDialog.m_lModule, m_mainDialog.m_lChannel);
            }

            isFdtStatusBar4lib.IisFdtStatusBar2Ctrl pIStatusBar = GetStatusbar();
            if (pIStatusBar != null)
            {
                pIStatusBar.TranslateControl(this.m_mainDialog);
            }

            listViewFiles.Columns[0].Text = MainDialog.Translate("Id_FileList_Name");
            listViewFiles.Columns[1].Text = MainDialog.Translate("Id_FileList_Size");

            m_toolTip.SetToolTip(buttonStart, MainDialog.Translate("Id_TT_LTR_buttonStart"));
            m_toolTip.SetToolTip(buttonStop, MainDialog.Translate("Id_TT_LTR_buttonStop"));
            m_toolTip.SetToolTip(checkFilterMode, MainDialog.Translate("Id_TT_LTR_checkFilterMode"));
            m_toolTip.SetToolTip(buttonFilter, MainDialog.Translate("Id_TT_LTR_buttonFilter"));
            m_toolTip.SetToolTip(buttonStartTrigger, MainDialog.Translate("Id_TT_LTR_buttonStartTrigger"));
            m_toolTip.SetToolTip(buttonStartFilter, MainDialog.Translate("Id_TT_LTR_buttonStartFilter"));
            m_toolTip.SetToolTip(buttonStopTrigger, MainDialog.Translate("Id_TT_LTR_buttonStopTrigger"));
            m_toolTip.SetToolTip(buttonStopFilter, MainDialog.Translate("Id_TT_LTR_buttonStopFilter"));

            // Repaints at once so the new texts appear.
            this.Refresh();
        }

        /// <summary>
        /// Dispatch point for asynchronous replies. Each case checks the parameter count and
        /// unboxes each parameter to its exact type inside a try; a wrong count or a differently
        /// boxed type, which makes the unboxing cast throw, drops the message silently.
        /// </summary>
        public void SendMessage(GeneralMessage message)
        {

            switch (message.type)
            {
                case eGeneralMessageType.FlashCardInfo:
                    {
                        // Card info needs exactly five parameters.
                        if (message.parameters.Count != 5)
                        {
                            return;
                        }

                        uint dwCardErrorDetail = 0;
                        byte bResult = 0;
                        uint dwCardSize = 0;
                        uint dwVolumeSize = 0;
                        uint dwFreeSpace = 0;

                        try
                        {
                            dwCardErrorDetail = (uint)message.parameters[0];
                            bResult = (byte)message.parameters[1];
                            dwCardSize = (uint)message.parameters[2];
                            dwVolumeSize = (uint)message.parameters[3];
                            dwFreeSpace = (uint)message.parameters[4];
                        }
                        catch
                        {
                            return;
                        }

                        
                        
                        // result of query FlashCardInfo
                        ShowMemoryCardInfo(bResult, dwCardSize, dwVolumeSize, dwFreeSpace, dwCardErrorDetail);

                        // The file enumeration follows only when parameter 0 is zero;
                        // ShowMemoryCardInfo tests its last argument, which is this same parameter
                        // 0, before showing sizes.
                        if (dwCardErrorDetail == 0)
                        {
                            ShowFileEnumeration();
                        }


                        return;
                    }

                case eGeneralMessageType.FlashFileInfo:
                    {
                        if (message.parameters.Count != 3)
                        {
                            return;
                        }

                        uint dwResult = 0;
                        uint dwFileSize = 0;
                        string sFileName = "";
                        try
                        {
                            dwResult = (uint)message.parameters[0];
                            dwFileSize = (uint)message.parameters[1];
                            sFileName = (string)message.parameters[2];
                        }
                        catch
                        {
                            return;
                        }

                        // AddFileInformation returns false on the end marker or on an error; only
                        // then is the list view rebuilt from what has been collected.
                        bool bResult = AddFileInformation(dwFileSize, sFileName, dwResult);
                        if (bResult == false)
                        {
                            listViewFiles.Items.Clear();
                            // Re-enables the list that ShowFileEnumeration disabled while showing
                            // its placeholder row.
                            listViewFiles.Enabled = true;

                            for (int i = 0; i < m_lstFileNames.Count; i++)
                            {
                                listViewFiles.Items.Add(new ListViewItem(new string[] { m_lstFileNames[i], m_lstFileSizes[i] }));
                            }

                            // The names are copied into an array for the FileName dialog before
                            // both lists are emptied for the next enumeration.
                            m_sFileArray = m_lstFileNames.ToArray();
                            m_lstFileNames.Clear();
                            m_lstFileSizes.Clear();

                            // Size column is resized to fit its header text.
                            listViewFiles.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

                            // Sorting uses the item text, which is the file name column.
                            listViewFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
                            listViewFiles.Sort();
                        }

                        return;
                    }

                case eGeneralMessageType.StartRecordingResult:
                    {
                        if (message.parameters.Count != 1)
                        {
                            return;
                        }


                        uint dwResults = 0;
                        try
                        {
                            dwResults = (uint)message.parameters[0];
                        }
                        catch
                        {
                            return;
                        }

                        // receive result of StartRecording
                        if (dwResults != 0)
                        {
                            string sError;
                            // A non-zero result is shown with its translated enum description.
                            sError = string.Format(
                                        MainDialog.Translate("Id_MethodCallError"), 
                                        "StartRecording", 
                                        EnumDescrConverter.GetEnumDescr((isPBmonAPI.Result)dwResults));
                            
                            labelError2.Text = string.Format("{0}", sError);

                            // Recording stoppen
                            CommRequest stopRequest = new CommRequest(eCommRequestType.PBMonStopRecording);
                            // A failed start is followed by a stop request, whose reply re-enables
                            // the controls if it succeeds.
                            m_mainDialog.SendCommRequest(stopRequest);
                        }
                        else
                        {
                            // Success locks Start and unlocks Stop until the stop reply arrives.
                            m_bRecordIsRunning = true;

                            buttonStart.Enabled = false;
                            buttonStop.Enabled = true;
                            
                        }

                        break;
                    }

                case eGeneralMessageType.StopRecordingResult:
                    {
                        if (message.parameters.Count != 1)
                        {
                            return;
                        }

                        // Auswertung des Results
                        uint dwResults = 0;
                        try
                        {
                            dwResults = (uint)message.parameters[0];
                        }
                        catch
                        {
                            return;
                        }

                        // receive result of StopRecording
                        if (dwResults != 0)
                        {
                            string sError;
                            // A failed stop only shows the error; the buttons and
                            // m_bRecordIsRunning stay as they were.
                            sError = string.Format(
                                        MainDialog.Translate("Id_MethodCallError"), 
                                        "StopRecording", 
                                        EnumDescrConverter.GetEnumDescr((isPBmonAPI.Result)dwResults));
                            
                            labelError2.Text = string.Format("{0}", sError);
                        }
                        else
                        {
                            // Successful stop re-enables Start and the settings controls and
                            // restores the filter buttons from their remembered flags.
                            m_bRecordIsRunning = false;

                            buttonStart.Enabled = true;

                            // Due time 1000 ms with infinite period: one card and file refresh,
                            // one second after each successful stop.
                            m_tFileRefresh.Change(1000, Timeout.Infinite);

                            checkFilterMode.Enabled = true;
                            buttonFilter.Enabled = true;

                            buttonStartTrigger.Enabled = true;
                            buttonStopTrigger.Enabled = true;
                            m_bTriggerEnabled = true;

                            if (m_bStartFilterEnabled)
                            {
                                buttonStartFilter.Enabled = true;
                            }
                            if (m_bStopFilterEnabled)
                            {
                                buttonStopFilter.Enabled = true;
                            }
                        }

                        break;
                    }

                case eGeneralMessageType.SetFilterResult:
                    {
                        if (message.parameters.Count != 3)
                        {
                            return;
                        }

                        // eOsciTrigger is only a default for the case that unboxing fails, which
                        // returns anyway.
                        MainDialog.eFilterType eType = MainDialog.eFilterType.eOsciTrigger;
                        uint dwResult = 0;
                        uint lParameter = 0;
                        try
                        {
                            eType = (MainDialog.eFilterType)message.parameters[0];
                            dwResult = (uint)message.parameters[1];
                            lParameter = (uint)message.parameters[2];
                        }
                        catch
                        {
                            return;
                        }

                        // Only results for the record filter, the stop trigger filter or enum
                        // value zero are shown; results for other filter types are ignored here.
                        if (
                            (eType != MainDialog.eFilterType.eLongTimeRecord)
                            && (eType != 0)
                            && (eType != MainDialog.eFilterType.eStopTrigger)
                            )
                        {
                            return;
                        }

                        if (dwResult != 0) // deviation of OK
                        {
                            string sError = "";
                            // Codes 2 and 3 get fixed names in the message, 9 reports lParameter
                            // in the syntax error text, and any other code is shown as a number.
                            switch (dwResult)
                            {

                                case 2:
                                    sError = string.Format(MainDialog.Translate("Id_MethodCallReturns"), "SetFilter", "PARSE_INVALID_PARAMETER");
                                    break;

                                case 3:
                                    sError = string.Format(MainDialog.Translate("Id_MethodCallReturns"), "SetFilter", "PARSE_RESOURCE_OVERFLOW");
                                    break;

                                case 9: 
                                    sError = string.Format(MainDialog.Translate("Id_FilterSyntaxError"), lParameter);
                                    break;

                                default:
                                    sError = string.Format(MainDialog.Translate("Id_FilterErrorCode"), dwResult);
                                    break;
                            }
                            
                            labelError.Text = string.Format("{0}", sError);
                        }
                        break;
                    }

                // Re-applies the Profinet rule from Shown, and also makes the settings group
                // visible again for other fieldbus types.
                case eGeneralMessageType.ApiTypeChanged:
                    {

                        if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                        {
                            groupSettings.Visible = false;
                        }
                        else
                        {
                            groupSettings.Visible = true;
                        }


                        break;
                    }
                // Flash file data messages are accepted and ignored; the default case drops
                // unknown types.
                case eGeneralMessageType.StartFlashFileDataResult:
                    {
                        break;
                    }

                case eGeneralMessageType.ReceiveFlashFileData:
                    {
                        break;
                    }

                case eGeneralMessageType.FlashFileDataStopped:
                    {
                        break;
                    }


                default:
                    return;
            }
        }

        /// <summary>
        /// Returns the interface of the ActiveX status bar, or null when GetOcx or the cast throws;
        /// callers check for null.
        /// </summary>
        private IisFdtStatusBar2Ctrl GetStatusbar()
        {
            try
            {
                return (IisFdtStatusBar2Ctrl)axisFdtStatusBar2Ctrl1.GetOcx();
            }
            catch (Exception)
            {}

            return null;
        }

        /// <summary>
        /// Sets one status bar item to a state value; silently skipped without a status bar.
        /// </summary>
        private void SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems dwFlag, uint dwNewState)
        {
            IisFdtStatusBar2Ctrl pIStatusBar = GetStatusbar();

            if (pIStatusBar != null)
            {
                pIStatusBar.SetItemState(Convert.ToUInt32(dwFlag), dwNewState);
            }
        }

        // set dialog on/offline
        public void SetOnline(bool bOnline)
        {
            // Online sets the real-time item to state 2 and offline to 4; the master mode item
            // gets 2 in both cases.
            if (bOnline)
            {
                SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumRealTime, 2);
                SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumMasterMode, 2);
            }
            else
            {
                SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumRealTime, 4);
                SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.enumMasterMode, 2);
            }



            // Buttons are managed here only outside stand-alone mode. Going offline disables
            // everything; going online re-enables the controls only when no card error is
            // recorded, keeps Start off while recording and restores the filter buttons from their
            // flags.
            if (!m_mainDialog.m_bStandAlone)
            {

                buttonStop.Enabled = bOnline;

                if ((!bOnline) || !m_bFlashFileError)
                {

                    if ((!bOnline) || !m_bRecordIsRunning)
                    {
                        buttonStart.Enabled = bOnline;
                    }

                    buttonStopTrigger.Enabled = bOnline;
                    buttonStartTrigger.Enabled = bOnline;
                    checkFilterMode.Enabled = bOnline;
                    buttonFilter.Enabled = bOnline;

                    m_bTriggerEnabled = bOnline;

                    buttonStartFilter.Enabled = false;
                    buttonStopFilter.Enabled = false;

                    if (bOnline)
                    {
                        if (m_bStartFilterEnabled)
                        {
                            buttonStartFilter.Enabled = true;
                        }
                        if (m_bStopFilterEnabled)
                        {
                            buttonStopFilter.Enabled = true;
                        }
                    }
                }
            }

            // Offline clears the sent flags, so the first Start after reconnecting sends triggers
            // and trigger filters again.
            if (!bOnline)
            {
                m_bStartTriggerAlreadySent = false;
                m_bStopTriggerAlreadySent = false;
                m_bStartFilterAlreadySent = false;
                m_bStopFilterAlreadySent = false;
            }

        }

        /// <summary>
        /// Signature used to marshal FileRefresh onto the UI thread.
        /// </summary>
        private delegate void FileRefreshDelegate(object state);

        /// <summary>
        /// Clears the error flag, then either disables all recording controls when the connection
        /// guard fails or sends the card-info request, which FlashCardInfo answers.
        /// </summary>
        private void RequestMemoryCardInfo()
        {
            m_bFlashFileError = false;

            if ((m_mainDialog == null) || ((!m_mainDialog.m_bStandAlone) && ((m_mainDialog.m_pPump == null))))
            {
                m_bFlashFileError = true;
                buttonStart.Enabled = false;
                checkFilterMode.Enabled = false;
                buttonFilter.Enabled = false;

                buttonStartTrigger.Enabled = false;
                buttonStopTrigger.Enabled = false;
                buttonStartFilter.Enabled = false;
                buttonStopFilter.Enabled = false;

                m_bTriggerEnabled = false;

                return;
            }

            CommRequest request = new CommRequest(eCommRequestType.PBMonGetFlashCardInfo);
            m_mainDialog.SendCommRequest(request);
        }

        /// <summary>
        /// Shows a card error or the total and free sizes in KB. Only the last parameter decides
        /// error handling: busy and missing card give a warning box, other codes go to labelError2,
        /// and every error sets m_bFlashFileError and disables the recording controls.
        /// </summary>
        private void ShowMemoryCardInfo(uint dwCardErrorDetail,
                                        uint dwCardSize,  
                                        uint dwVolumeSize,
                                        uint dwFreeSpace,
                                        uint dwResult)
        {
            if (dwResult != 0)  // bResult not O.K.
            {
                string sError;
                switch ((isPBmonAPI.Result)dwResult)
                {

                    case isPBmonAPI.Result.PBMON_MEMORYCARD_BUSY:
                        MessageBox.Show(MainDialog.Translate("Id_MemoryCardBusy"), "",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case isPBmonAPI.Result.PBMON_NO_MEMORYCARD:
                        MessageBox.Show(MainDialog.Translate("Id_NoMemoryCard"), "",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;

                    default:
                        sError = string.Format(MainDialog.Translate("Id_MethodCallReturns"), "GetFlashcardInfo",
                            EnumDescrConverter.GetEnumDescr((isPBmonAPI.Result)dwResult));
                        labelError2.Text = string.Format("{0}", sError);
                        break;

                }
                m_bFlashFileError = true;
                buttonStart.Enabled = false;
                checkFilterMode.Enabled = false;
                buttonFilter.Enabled = false;

                buttonStartTrigger.Enabled = false;
                buttonStopTrigger.Enabled = false;
                buttonStartFilter.Enabled = false;
                buttonStopFilter.Enabled = false;

                m_bTriggerEnabled = false;
                return;

            }

            // Bytes become KB by integer division, except that any non-zero value under 1024 shows
            // as 1 KB: 500 gives 1, 2047 gives 1, 5000000 gives 4882, and 0 stays 0.
            if ((0 < dwCardSize) && (dwCardSize < 1024))
            {
                dwCardSize = 1;
            }
            else
            {
                dwCardSize = dwCardSize/ 1024;
            }

            if (dwCardSize == 0)
            {
                labelTotalSizeValue.Text = "0 KB";
            }
            else
            {
                // Format {0:#,#,#} adds the culture's group separator, so 4882 shows as 4,882 with
                // a comma separator; zero is handled above because this format prints an empty
                // string for 0.
                labelTotalSizeValue.Text = string.Format(System.Windows.Forms.Application.CurrentCulture, "{0:#,#,#}", dwCardSize);
                labelTotalSizeValue.Text += " KB";
            }

            if ((0 < dwFreeSpace) && (dwFreeSpace < 1024))
            {
                dwFreeSpace = 1;
            }
            else
            {
                dwFreeSpace = dwFreeSpace / 1024;
            }

            if (dwFreeSpace == 0)
            {
                labelFreeSizeValue.Text = "0 KB";
            }
            else
            {
                labelFreeSizeValue.Text = string.Format(System.Windows.Forms.Application.CurrentCulture, "{0:#,#,#}", dwFreeSpace);
                labelFreeSizeValue.Text += " KB";
            }

            return;
        }


        /// <summary>
        /// Shows a collecting placeholder row, disables the list and requests the file enumeration
        /// with a residual of 0; the replies arrive one file per FlashFileInfo message.
        /// </summary>
        private void ShowFileEnumeration()
        {
            m_bFlashFileError = false;

            if ((m_mainDialog == null) || ((!m_mainDialog.m_bStandAlone) && ((m_mainDialog.m_pPump == null))))
            {
                m_bFlashFileError = true;
                buttonStart.Enabled = false;
                checkFilterMode.Enabled = false;
                buttonFilter.Enabled = false;

                buttonStartTrigger.Enabled = false;
                buttonStopTrigger.Enabled = false;
                buttonStartFilter.Enabled = false;
                buttonStopFilter.Enabled = false;

                m_bTriggerEnabled = false;

                return;
            }
            // The list stays disabled until SendMessage rebuilds it after the last reply.
            listViewFiles.Enabled = false;
            listViewFiles.Items.Clear();

            listViewFiles.Items.Add(new ListViewItem(new string[] { MainDialog.Translate("Id_CollectingFiles"), "" }));

            uint dwResidual = 0;
            CommRequest request = new CommRequest(eCommRequestType.PBMonEnumFlashFiles);
            request.parameters.Add(dwResidual);
            m_mainDialog.SendCommRequest(request);
        }

        /// <summary>
        /// Handles one enumeration reply: returns true after appending a file, and false on the end
        /// marker or an error. An error shows a warning box or labelError2 text and disables the
        /// recording controls.
        /// </summary>
        private bool AddFileInformation(
                        uint dwFileSize,    // Filesize in Byte
                        string sFileName,   // Filename
                        uint dwResult      // Result of parameter
                        )
        {

            isPBmonAPI.Result eResult = isPBmonAPI.Result.PBMON_UNKNOWN;
            // The cast sits in a try with an empty catch; if it fails, eResult stays PBMON_UNKNOWN
            // and the numeric fallback text is used below.
            try
            {
                eResult = (isPBmonAPI.Result)dwResult;
            }
            catch
            {
            }

            string sEnumDescr = null;
            if (eResult != isPBmonAPI.Result.PBMON_UNKNOWN)
            {
                sEnumDescr = EnumDescrConverter.GetEnumDescr(eResult);
            }
            else
            {
                sEnumDescr = string.Format("unkown code {0}", dwResult);
            }

            // Each reply is traced while logging is on.
            if (MainDialog.m_bLogging == true)
            {
                Trace.WriteLine(string.Format("isFieldDiag:  IDiagPump::EnumFlashFiles returns ({0}, {1}, {2})",
                    sEnumDescr, dwFileSize, sFileName));
            }

            if (eResult == isPBmonAPI.Result.PBMON_DATA_END)
            {
                return false;
            }

            // Every code other than the enum's zero value counts as an error.
            if (eResult != 0)
            {
                string sError;
                switch ((isPBmonAPI.Result)dwResult)
                {

                    case isPBmonAPI.Result.PBMON_MEMORYCARD_BUSY:
                        MessageBox.Show(MainDialog.Translate("Id_MemoryCardBusy"), "",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case isPBmonAPI.Result.PBMON_NO_MEMORYCARD:
                        MessageBox.Show(MainDialog.Translate("Id_NoMemoryCard"), "",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;

                    default:
                        sError = string.Format(MainDialog.Translate("Id_MethodCallReturns"), "EnumFlashFiles", sEnumDescr);
                        labelError2.Text = string.Format("{0}", sError);
                        break;

                }
                // Anzeige, zur Aktualisierung der beiden Buttons
                m_bFlashFileError = true;
                buttonStart.Enabled = false;
                checkFilterMode.Enabled = false;
                buttonFilter.Enabled = false;

                buttonStartTrigger.Enabled = false;
                buttonStopTrigger.Enabled = false;
                buttonStartFilter.Enabled = false;
                buttonStopFilter.Enabled = false;

                m_bTriggerEnabled = false;
                return false;
            }


            // 0 bytes gives 0 KB, 1 to 1023 bytes give 1 KB, and larger sizes are divided down,
            // e.g. 3500 bytes gives 3 KB.
            uint dwDataKB = 1;
            if (dwFileSize == 0)
            {
                dwDataKB = 0;
            }
            else
            {
                if (dwFileSize >= 1024)
                {
                    dwDataKB = dwFileSize / 1024;
                }
            }

            string sDataString = "";
            if (dwDataKB == 0)
            {
                sDataString = "0 KB";
            }
            else
            {
                
                sDataString = string.Format(Application.CurrentCulture, "{0:#,#,#}", dwDataKB) + " KB";
            }

            m_lstFileNames.Add(sFileName);
            m_lstFileSizes.Add(sDataString);

            return true;
        }

        /// <summary>
        /// Timer callback on a thread-pool thread: it re-invokes itself synchronously on the UI
        /// thread, where it requests the card info. Exceptions from Invoke, such as after the
        /// form's handle is gone, are only traced when logging is on.
        /// </summary>
        public void FileRefresh(object state)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    FileRefreshDelegate runTest = new FileRefreshDelegate(FileRefresh);
                    this.Invoke(runTest, new object[] { state });
                }
                catch (Exception ex)
                {
                    if (MainDialog.m_bLogging == true)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:  Error during async. excecution: {0}", ex.Message));
                    }
                }
                return;
            }

            RequestMemoryCardInfo();

        }

    }
}
