/*
 * Hosts an oscilloscope control that shows analog signal samples from a fieldbus interface, either
 * live or played back from a recorded file. When the form is shown it restores the saved control
 * configuration for the bus family, sets the control's bus type and baud rate from the main
 * dialog, and lays out the form for live or record mode. Changes the user makes to triggers or
 * filters in the control become CommRequest messages sent through the main dialog: setup pages 1
 * to 6, then a scope control command. Live data flows in a loop. The control asks for graph data,
 * which starts an analog transfer. Chunks then arrive through AddOsciData until an empty chunk or
 * the sample limit stops the transfer and schedules a redraw. That redraw runs on a pool thread
 * and is marshalled back to the UI thread. The flags m_bIsShown, m_bGettingAnalogData and
 * m_bIsClosing carry state between these handlers, and closing the form saves the control
 * configuration back to the main dialog.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AxisFdtStatusBar4lib;
using isFdtStatusBar4lib;
using isFdtTemplate4lib;
using isOsziControl;
using jalreLin;

namespace velvaRix
{
    public partial class OsciDialog : DialogTranslationBase
    {
        #region public data members

        /// <summary>
        /// Owning main dialog. It supplies the saved configuration, filter data, trigger value and
        /// baud rate, and it receives every CommRequest. Several handlers return early when it is
        /// null, but OsciDialog_Shown, OnLanguageChanged, OsciDialog_FormClosed and the
        /// dialog-opening handlers use it without a check, so it must be set before the form is
        /// shown.
        /// </summary>
        public MainDialog m_mainDialog;
        /// <summary>
        /// True when the form plays back the file named in m_sRecordFile instead of live data. In
        /// that mode the file path box stays visible, the title comes from Id_OsciTitle2, and the
        /// configuration is not saved on close.
        /// </summary>
        public bool m_bRecordMode;
        public string m_sRecordFile;
        /// <summary>
        /// Bus type of this window. If it is still None when the form is shown, it is taken from
        /// the main dialog. Later it can be changed from the control through
        /// OsziFieldbusTypeChanged. It selects the configuration slot, the filter set, the icon and
        /// the decode protocol.
        /// </summary>
        public MainDialog.eFieldbusType m_eFieldbusType;

        #endregion

        #region private data members

        /// <summary>
        /// Child dialogs are created when first needed. Their FormClosed handlers set these fields
        /// back to null.
        /// </summary>
        private FilterSelection m_filter;
        private FilterSelectionFF m_filterFF;
        private TriggerSelection m_trigger;

        /// <summary>
        /// Set in FormClosing so that a late OsziGetGraphData event cannot start a new analog
        /// transfer.
        /// </summary>
        private bool m_bIsClosing = false;
        /// <summary>
        /// Stays false until OsciDialog_Shown has finished configuring the control. Until then,
        /// settings-change events are stored instead of acted on.
        /// </summary>
        private bool m_bIsShown = false;
        private bool m_bUnhandledEvent = false;
        /// <summary>
        /// True from StartAnalogDataTransfer until one of the stop paths clears it. While it is
        /// set, a repeated OsziGetGraphData sends no second start request.
        /// </summary>
        private bool m_bGettingAnalogData = false;
        /// <summary>
        /// Array elements received by AddOsciData since the last draw. It is reset to zero when the
        /// data ends or when the limit is reached.
        /// </summary>
        private UInt32 m_dwSignalCount = 0;
        /// <summary>
        /// Element limit that triggers a draw in AddOsciData. It starts at 100000 and is replaced
        /// by the control's TimeSpan each time SendScopeSetup runs.
        /// </summary>
        private UInt32 m_dwLastTimeSpan = 100000;

        /// <summary>
        /// Only the most recent deferred event is kept; an earlier one is overwritten.
        /// </summary>
        private SettingsChangedEventArgs m_argsUnhandledEvent;

        #endregion

        /// <summary>
        /// Trigger source byte sent as setup page 6 by SendScopeSetup. Values are cast to byte, and
        /// 3 has no member here.
        /// </summary>
        public enum eTriggerSource : uint
        {
            eRisingEdge = 0,
            eFallingEdge = 1,
            ePeakDetect = 2,
            eFilter = 4,
            eErrorTrigger = 5
        }

        #region Delegates

        /// <summary>
        /// Started with BeginInvoke on a thread-pool thread. When AsyncDrawGraph completes,
        /// DrawGraphCallback runs there and moves the drawing to the UI thread.
        /// </summary>
        private delegate void AsyncDrawGraphDelegate();
        /// <summary>
        /// Lets CallDrawGraph call itself again on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void CallDrawGraphDelegate();

        #endregion


        /// <summary>
        /// Builds the designer controls and turns off the diagnosis, progress and user-role areas
        /// of the status bar. It marks simulation as not active and adds the form to
        /// m_lstDlgObjects.
        /// </summary>
        public OsciDialog()
        {
            InitializeComponent();

            // GetStatusbar returns null when the ActiveX object cannot be obtained, and the status
            // bar setup is then skipped.
            IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
            if (statusbar != null)
            {
                statusbar.bIsDiagnosisActivated = false;
                statusbar.bIsProgressActivated = false;
                statusbar.bIsUserRoleActivated = false;

                // SetStatusbarFlag fetches the status bar again and does nothing if it is
                // unavailable.
                SetStatusbarFlag(tagEnumStatusBarItems.EnumStatusBar_Simulation, (UInt32)tagEnumSimulation_States.EnumSimulation_NotActive);
            }

            m_lstDlgObjects.Add(this);
        }

        /// <summary>
        /// Order matters. The saved configuration is loaded first, then SetFieldBus and Baudrate
        /// are applied, so the main dialog's bus and baud values are written last. Only after that
        /// is m_bIsShown set and any deferred settings event replayed, so SendScopeSetup reads the
        /// fully configured control.
        /// </summary>
        private void OsciDialog_Shown(object sender, EventArgs e)
        {
            // None means the creator did not choose a type, so the main dialog's current type is
            // used.
            if (m_eFieldbusType == MainDialog.eFieldbusType.None)
            {
                m_eFieldbusType = m_mainDialog.m_eFieldbusType;
            }

            // Taking saved configuration
            string sConfig = "";
            // DP, DP repeater and Profibus master share the DP configuration string. Every other
            // type, including PA, FF and Profinet, uses the PA string. FormClosing saves to the
            // same two slots with the same split.
            if (MainDialog.eFieldbusType.Profibus_DP == m_eFieldbusType ||
                MainDialog.eFieldbusType.Profibus_DP_Repeater == m_eFieldbusType ||
                MainDialog.eFieldbusType.Profibus_Master == m_eFieldbusType)
                sConfig = m_mainDialog.m_sOsciConfigDP;
            else
                sConfig = m_mainDialog.m_sOsciConfigPA;

            // An empty string means nothing has been saved yet, and the control keeps its designer
            // defaults.
            if (sConfig.Length > 0)
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while the string is
                // parsed.
                xmldoc.XmlResolver = null;
                bool bIsLoaded = true;

                // A parse failure is only logged. bIsLoaded becomes false, so LoadConfigFrom is
                // not called with an empty document.
                try
                {
                    xmldoc.LoadXml(sConfig);
                }
                catch (Exception exc)
                {
                    bIsLoaded = false;
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    Error loading osci config string into XML: {0}", exc.Message));
                        Trace.WriteLine(exc.StackTrace);
                    }
                }

                if (bIsLoaded)
                {
                    // Separate try for XML that parses but that the control rejects. That failure
                    // is also just logged, and the form continues with whatever the control holds.
                    try
                    {
                        osziControl1.LoadConfigFrom(xmldoc);
                    }
                    catch (Exception exc)
                    {
                        bIsLoaded = false;
                        if (MainDialog.m_bLogging)
                        {
                            Trace.WriteLine(string.Format("isFieldDiag:    Error loading osci config XML: {0}", exc.Message));
                            Trace.WriteLine(exc.StackTrace);
                        }
                    }
                }
            }



            // Reduces the main dialog's many types to the control's three. The DP family maps to
            // Profibus_DP and FF 1 or 2 to Profibus_FF. All others, including every PA diagnostic
            // variant and Profinet, map to Profibus_PA.
            if (MainDialog.eFieldbusType.Profibus_DP == m_eFieldbusType ||
                MainDialog.eFieldbusType.Profibus_DP_Repeater == m_eFieldbusType ||
                MainDialog.eFieldbusType.Profibus_Master == m_eFieldbusType)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    call osziControl.SetFieldBus(Profibus_DP)");
                }

                osziControl1.SetFieldBus(eFieldbusType.Profibus_DP);
            }
            else if (MainDialog.eFieldbusType.FoundationFieldbus_1 == m_eFieldbusType || MainDialog.eFieldbusType.FoundationFieldbus_2 == m_eFieldbusType)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    call osziControl.SetFieldBus(Profibus_FF)");
                }

                osziControl1.SetFieldBus(eFieldbusType.Profibus_FF);
            }
            else
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    call osziControl.SetFieldBus(Profibus_PA)");
                }

                osziControl1.SetFieldBus(eFieldbusType.Profibus_PA);
            }

            // Maps the main dialog's rate in bits per second to the control enum. A value not
            // listed, such as 0 or 115200, falls to the default case and gets 93.75k, the same
            // value the designer sets.
            switch (m_mainDialog.m_iBaudRate)
            {
                case 9600:
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_9_6k");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_9_6k;
                    break;

                case 19200:    
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_18_2k");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_18_2k;
                    break;

                case 93750:     
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_93_75k");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_93_75k;
                    break;

                case 187500:  
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_187_5k");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_187_5k;
                    break;

                case 500000:   
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_500k");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_500k;
                    break;

                case 1500000:   
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_1500k");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_1500k;
                    break;

                case 3000000:  
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_3M");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_3M;
                    break;

                case 6000000:  
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_6M");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_6M;
                    break;

                case 12000000: 
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_12M");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_12M;
                    break;

                case 31250:    
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_31_25");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_31_25;
                    break;

                case 45450:    
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_45_45");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_45_45;
                    break;

                case 57600:    
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_57_60");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_57_60;
                    break;

                default:        
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    set osziControl.eBaudRate.Baud_93_75k");
                    }

                    osziControl1.Baudrate = eBaudRate.Baud_93_75k;
                    break;
            }





            // Set before the replay below, so the replayed call is not deferred a second time.
            m_bIsShown = true;

            // a settings change arrived while osci was not visible
            if (m_bUnhandledEvent)
            {
                // The flag is cleared first. The stored arguments are then passed with a null
                // sender; the handler does not read the sender.
                m_bUnhandledEvent = false;
                this.osziControl1_OsziFilterSettingsChanged(null, m_argsUnhandledEvent);
            }

            // Live mode hides the path box and moves the oscilloscope up into its place. With the
            // designer values (box Top 54, control Top 80, Height 548), iDif is 26, so the control
            // moves to 54 with height 574 and its bottom stays at 628.
            if (!m_bRecordMode)
            {
                textRecordFile.Visible = false;
                int iDif = osziControl1.Top - textRecordFile.Top;
                osziControl1.Top = textRecordFile.Top;
                osziControl1.Height = osziControl1.Height + iDif;
            }
            else
            {
                // Record mode loads the file. An exception is treated the same as LoadFromFile
                // returning false.
                bool bLoadFromFile = false;

                try
                {
                    bLoadFromFile = osziControl1.LoadFromFile(m_sRecordFile);
                }
                catch (Exception exc)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    Error when loading data file: {0}", exc.Message));
                        Trace.WriteLine(exc.StackTrace);
                    }
                }

                // Close is requested, but the rest of this handler still runs. The following
                // FormClosing sees m_bRecordMode and does not save the configuration.
                if (!bLoadFromFile)
                {
                    this.Close();
                }

                textRecordFile.Text = m_sRecordFile;
                // Leaves a 4-pixel gap under the path box while keeping the bottom edge fixed.
                // With box Top 54 and Height 20, the new top is 78, iDif is 2 and the height grows
                // from 548 to 550.
                int iDif = osziControl1.Top - (textRecordFile.Top + textRecordFile.Height + 4);
                osziControl1.Top = textRecordFile.Top + textRecordFile.Height + 4;
                osziControl1.Height = osziControl1.Height + iDif;
                this.BringToFront();
            }

            // Chooses the window icon and left banner image from static images on MainDialog. A
            // type matching none of the branches, such as None, keeps the designer's banner image.
            if (m_mainDialog != null)
            {
                if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
                {
                    this.Icon = MainDialog.m_icoDPMon;
                    pictureLeft.Image = MainDialog.m_bmpDPMon;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
                {
                    this.Icon = MainDialog.m_icoDPMonRep;
                    pictureLeft.Image = MainDialog.m_bmpDPMonRep;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
                {
                    this.Icon = MainDialog.m_icoPbMaster;
                    pictureLeft.Image = MainDialog.m_bmpPbMaster;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                    m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA1Mon;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                    m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA
                    || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA2Mon;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    this.Icon = MainDialog.m_icoPNMon;
                    pictureLeft.Image = MainDialog.m_bmpPNMon;
                }
            }
            // The logo and background colour are static MainDialog values, applied the same way in
            // both modes.
            pictureRight.Image = MainDialog.m_bmpLogo;
            identControl.BackColor = MainDialog.m_clrBackground;
            labelIdent1.BackColor = MainDialog.m_clrBackground;
            labelIdent2.BackColor = MainDialog.m_clrBackground;
            // Shrinks the second label if it runs into the logo, leaving a 6-pixel gap. For
            // example, with the logo at Left 600 and the label at Left 147, the width becomes 600
            // − 6 − 147 = 447.
            if (pictureRight.Left < labelIdent2.Right)
            {
                labelIdent2.Width = pictureRight.Left - 6 - labelIdent2.Left;
            }

            // Fills the identification labels, translates the status bar and, in record mode, sets
            // the title. It needs m_mainDialog to be set.
            OnLanguageChanged();
        }

        /// <summary>
        /// Turns the control's trigger choice into device commands. Events that arrive before the
        /// form is shown are stored and replayed by OsciDialog_Shown. Any source other than
        /// NoFilter first stops a running transfer and schedules a draw of the data received so
        /// far.
        /// </summary>
        private void osziControl1_OsziFilterSettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            if (m_mainDialog == null)
            {
                return;
            }

            // osci dialog is not visible
            if (!m_bIsShown)
            {
                m_bUnhandledEvent = true;
                m_argsUnhandledEvent = e;
                return;
            }

            // The stop request is sent before the new trigger setup below. m_bGettingAnalogData is
            // cleared, so the next OsziGetGraphData sends a fresh start.
            if (e.FilterSource != eFilterSource.NoFilter)
            {
                if (m_bGettingAnalogData)
                {
                    m_bGettingAnalogData = false;
                    CommRequest crStopAnalogDataTransfer = new CommRequest(eCommRequestType.StopAnalogDataTransfer);
                    m_mainDialog.SendCommRequest(crStopAnalogDataTransfer);

                    AsyncDrawGraphDelegate asyncDrawGraph = new AsyncDrawGraphDelegate(this.AsyncDrawGraph);
                    asyncDrawGraph.BeginInvoke(new AsyncCallback(this.DrawGraphCallback), null);
                }

            }

            // The page 6 byte depends on the control's current Edge value. Disable sends
            // eRisingEdge (0) and RisingEdge sends eFallingEdge (1). Any other Edge value sends no
            // setup at all.
            if (e.FilterSource == eFilterSource.Edge)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:  osci event OsziFilterSettingsChanged(Edge)");
                }

                if (osziControl1.Edge == eEdge.Disable)
                {
                    SendScopeSetup((byte)eTriggerSource.eRisingEdge);
                }

                if (osziControl1.Edge == eEdge.RisingEdge)
                {
                    SendScopeSetup((byte)eTriggerSource.eFallingEdge);
                }
            }
            else if (e.FilterSource == eFilterSource.Telegram)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:  osci event OsziFilterSettingsChanged(Telegram)");
                }

                // If the type matches none of the three branches, for example Profinet, the empty
                // string is still sent as the filter.
                string sFilterString = "";

                if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP ||
                    MainDialog.eFieldbusType.Profibus_DP_Repeater == m_eFieldbusType ||
                    MainDialog.eFieldbusType.Profibus_Master == m_eFieldbusType)
                {
                    sFilterString = m_mainDialog.m_filterOsciDP.GetFilterString();
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
                    m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus ||
                    m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA
                    || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    sFilterString = m_mainDialog.m_filterOsciPA.GetFilterString();
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                {
                    sFilterString = m_mainDialog.m_filterOsciFF.GetFilterString();
                }

                // The filter goes out as the osci-trigger filter type, and it is queued before the
                // scope setup whose page 6 selects eFilter (4) as the trigger source.
                CommRequest comSetFilter = new CommRequest(eCommRequestType.PBMonSetFilter);
                comSetFilter.parameters.Add(MainDialog.eFilterType.eOsciTrigger);
                comSetFilter.parameters.Add(sFilterString);
                m_mainDialog.SendCommRequest(comSetFilter);

                SendScopeSetup((byte)eTriggerSource.eFilter);
            }
            else if (e.FilterSource == eFilterSource.ErrorTrigger)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:  osci event OsziFilterSettingsChanged(ErrorTrigger)");
                }

                // Sends a zero byte followed by the main dialog's current osci trigger value. That
                // value is edited through TriggerSelection and written back in
                // m_trigger_FormClosing.
                CommRequest comSelectTrigger = new CommRequest(eCommRequestType.PBMonSelectTrigger);
                comSelectTrigger.parameters.Add((byte)0);
                comSelectTrigger.parameters.Add(m_mainDialog.m_dwOsciTrigger);
                m_mainDialog.SendCommRequest(comSelectTrigger);

                SendScopeSetup((byte)eTriggerSource.eErrorTrigger);
            }
            else if (e.FilterSource == eFilterSource.NoFilter)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:  osci event OsziFilterSettingsChanged(NoFilter)");
                }

                // NoFilter sends only a scope control command with the byte 1 and no setup pages.
                // SendScopeSetup ends with the same command carrying 0.
                byte reset = 1;

                CommRequest comScopeControl = new CommRequest(eCommRequestType.PBMonScopeControl);
               
                comScopeControl.parameters.Add(reset);
                this.m_mainDialog.SendCommRequest(comScopeControl);
            }
        }

        private void HandleSetFilterResult(UInt32 dwErrorCode, UInt32 dwErrorPos)
        {
        }

        /// <summary>
        /// Asked by the control when it wants new samples. It does nothing without a main dialog,
        /// in simulation mode, or while the form is closing. Otherwise it starts an analog transfer
        /// unless one is already running. The data then arrives through AddOsciData.
        /// </summary>
        private void osziControl1_OsziGetGraphData(object sender, EventArgs e)
        {
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine("isFieldDiag:  osci event OsziGetGraphData");
            }

            // Dialog is not initialized
            if (m_mainDialog == null)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    dialog is not initialized!");
                }

                return;
            }

            // simulation mode
            if (m_mainDialog.m_bSimulationMode)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    no action in simulation mode!");
                }
                return;
            }

            if (m_bIsClosing)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    osci dialog is closing!");
                }

                return;
            }

			// Blocks the thread that raised the event for 100 ms before the start request is sent.
			Thread.Sleep(100);

			// start data transfer
            if (!m_bGettingAnalogData)
			{
				m_bGettingAnalogData = true;
				CommRequest crStartAnalogDataTransfer = new CommRequest(eCommRequestType.StartAnalogDataTransfer);
				m_mainDialog.SendCommRequest(crStartAnalogDataTransfer);
			}
			else
			{
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    AnalogDataTransfer is still running");
                }
			}

            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine("isFieldDiag:    end of osci event OsziGetGraphData");
            }
        }

        /// <summary>
        /// Opens the filter editor that matches the main dialog's API type. PB opens
        /// FilterSelection with a copy of the DP or PA osci filter; FF opens FilterSelectionFF with
        /// the FF filter. Any other API type opens nothing. ShowDialog is modal, and accepted
        /// changes are copied back in m_filter_FormClosing.
        /// </summary>
        private void osziControl1_OsziShowFilterDialog(object sender, EventArgs e)
        {
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine("isFieldDiag:  osci event OsziShowFilterDialog");
            }

            switch (m_mainDialog.m_eApiType)
            {
                case MainDialog.eApiType.PB:
                {
                    // m_filter_FormClosed sets this field to null when the modal dialog closes.
                    // Each call after a closed dialog therefore builds a new form and attaches
                    // both handlers again.
                    if (m_filter == null)
                    {
                        m_filter = new FilterSelection();

                        m_filter.FormClosing += new FormClosingEventHandler(m_filter_FormClosing);
                        m_filter.FormClosed += new FormClosedEventHandler(m_filter_FormClosed);
                    }

                    m_filter.m_mainDialog = m_mainDialog;
                    if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP ||
                        MainDialog.eFieldbusType.Profibus_DP_Repeater == m_eFieldbusType ||
                        MainDialog.eFieldbusType.Profibus_Master == m_eFieldbusType)
                    {
                        // The dialog edits its own copy of the filter. The main dialog's filter
                        // changes only when the user accepts, in m_filter_FormClosing.
                        m_filter.m_filterData.SetFilterData(m_mainDialog.m_filterOsciDP);
                    }
                    else
                    {
                        m_filter.m_filterData.SetFilterData(m_mainDialog.m_filterOsciPA);
                    }

                    m_filter.m_lAddress = -1;

                    m_filter.m_dwShownTabs = Convert.ToUInt32(FilterSelection.eFilterTabs.eFilterTabs_DeviceMaster);

                    m_filter.ShowDialog();
                    break;
                }

                case MainDialog.eApiType.FF:
                {
                    if (m_filterFF == null)
                    {
                        m_filterFF = new FilterSelectionFF();

                        m_filterFF.FormClosing += new FormClosingEventHandler(m_filter_FormClosing);
                        m_filterFF.FormClosed += new FormClosedEventHandler(m_filter_FormClosed);
                    }

                    m_filterFF.m_mainDialog = m_mainDialog;
                    m_filterFF.m_filterData.SetFilterData(m_mainDialog.m_filterOsciFF);
                    // The FF editor is opened with m_bOnlineFilter set, as its only extra setting
                    // here.
                    m_filterFF.m_bOnlineFilter = true;

                    m_filterFF.ShowDialog();
                    break;
                }

                default:
                {
                    break;
                }
            }
            
        }

        /// <summary>
        /// Opens TriggerSelection with the current osci trigger value and type eTECO.
        /// m_trigger_FormClosing copies the edited value back only when the dialog was accepted and
        /// its type is still eTECO.
        /// </summary>
        private void osziControl1_OsziShowErrorTriggerDialog(object sender, EventArgs e)
        {
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine("isFieldDiag:  osci event OsziShowErrorTriggerDialog");
            }

            if (m_trigger == null)
            {
                m_trigger = new TriggerSelection();
                m_trigger.FormClosing += new FormClosingEventHandler(m_trigger_FormClosing);
                m_trigger.FormClosed += new FormClosedEventHandler(m_trigger_FormClosed);
            }

            m_trigger.m_mainDialog = m_mainDialog;
            m_trigger.m_dwTrigger = m_mainDialog.m_dwOsciTrigger;

            m_trigger.m_eType = MainDialog.TriggerType.eTECO;

            m_trigger.ShowDialog();
        }

        /// <summary>
        /// Stops a running transfer when the control ends recording. Unlike the stop in FormClosing
        /// and in the settings handler, no draw is scheduled here.
        /// </summary>
        private void osziControl1_OsziStopRecord(object sender, EventArgs e)
        {
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine("isFieldDiag:  osci event OsziStopRecord");
            }

            if (m_mainDialog == null)
            {
                return;
            }

            if (m_bGettingAnalogData)
            {
                m_bGettingAnalogData = false;
                CommRequest crStopAnalogDataTransfer = new CommRequest(eCommRequestType.StopAnalogDataTransfer);
                m_mainDialog.SendCommRequest(crStopAnalogDataTransfer);
            }
        }

        /// <summary>
        /// Turns raw bytes from the control into display text. The bytes are wrapped in a
        /// TelegramData_S1 with zero numbers and a default DateTime; the protocol is eFF for FF
        /// types and ePB for all others. Layer-2 fields are then extracted.
        /// </summary>
        private object osziControl1_OsziDecodeData(object sender, DecodeEventArgs e)
        {
            DateTime dtNow = new DateTime();

            TelegramData_S1 telData;
            if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                telData = new TelegramData_S1(0, dtNow, 0, e.PhysicalData, eDataProtocol.eFF);
            }
            else
            {
                telData = new TelegramData_S1(0, dtNow, 0, e.PhysicalData, eDataProtocol.ePB);
            }

            // A new handler is made for each decode and given the main dialog reference.
            TelegramHandler th = new TelegramHandler();
            th.m_mainDialog = m_mainDialog;
            try
            {
                // An extraction error is only logged. Whatever telData holds afterwards is still
                // returned.
                th.ExtractLayerData(ref telData, (byte)eLayerNumber.eLayer2, m_eFieldbusType, false);
            }
            catch(Exception exc)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine(string.Format("isFieldDiag:    Error decoding telegram data: {0}", exc.Message));
                    Trace.WriteLine(exc.StackTrace);
                }
            }

            // FF returns the m_sDataDLL text and all other types return m_sDataS2, matching the
            // protocol chosen above.
            if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                return telData.m_sDataDLL;
            }
            else
            {
                return telData.m_sDataS2;
            }
        }

        /// <summary>
        /// Maps the control's bus choice back to the first variant of each family. DP becomes
        /// Profibus_DP, PA becomes Profibus_PA_1 and FF becomes FoundationFieldbus_1, so an earlier
        /// DP repeater, master or PA diagnostic type is replaced. Other values leave the type as it
        /// was. The icon and banner are then refreshed with the same rules as OsciDialog_Shown.
        /// </summary>
        private void osziControl1_OsziFieldbusTypeChanged(object sender, eFieldbusType fieldbus)
        {
            switch (fieldbus)
            {
                case eFieldbusType.Profibus_DP:
                {
                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;

                    break;
                }

                case eFieldbusType.Profibus_PA:
                {
                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_1;
                }
                break;

                case eFieldbusType.Profibus_FF:
                {
                    m_eFieldbusType = MainDialog.eFieldbusType.FoundationFieldbus_1;
                }
                break;
            }

            if (m_mainDialog != null)
            {
                if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
                {
                    this.Icon = MainDialog.m_icoDPMon;
                    pictureLeft.Image = MainDialog.m_bmpDPMon;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
                {
                    this.Icon = MainDialog.m_icoDPMonRep;
                    pictureLeft.Image = MainDialog.m_bmpDPMonRep;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
                {
                    this.Icon = MainDialog.m_icoPbMaster;
                    pictureLeft.Image = MainDialog.m_bmpPbMaster;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                    m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA1Mon;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                    m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA
                    || m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA2Mon;
                }
                else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    this.Icon = MainDialog.m_icoPNMon;
                    pictureLeft.Image = MainDialog.m_bmpPNMon;
                }
            }
        }

// Methods

        private void OsciDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a main dialog nothing is saved or stopped, and m_bIsClosing stays false.
            if (m_mainDialog == null)
            {
                return;
            }

            // In live mode the control's configuration is stored in the main dialog's DP or PA
            // slot, which OsciDialog_Shown reads the next time. Record-mode settings are never
            // stored.
            if (!m_bRecordMode)
            {
                if (MainDialog.eFieldbusType.Profibus_DP == m_eFieldbusType ||
                    MainDialog.eFieldbusType.Profibus_DP_Repeater == m_eFieldbusType ||
                    MainDialog.eFieldbusType.Profibus_Master == m_eFieldbusType)
                {
                    m_mainDialog.m_sOsciConfigDP = osziControl1.SaveConfigTo();
                }
                else
                {
                    m_mainDialog.m_sOsciConfigPA = osziControl1.SaveConfigTo();
                }
            }

            // Set before the transfer is stopped, so an OsziGetGraphData that arrives afterwards
            // cannot start a new transfer.
            m_bIsClosing = true;

			if (m_bGettingAnalogData)
            {
                m_bGettingAnalogData = false;
                CommRequest crStopAnalogDataTransfer = new CommRequest(eCommRequestType.StopAnalogDataTransfer);
                m_mainDialog.SendCommRequest(crStopAnalogDataTransfer);

                // Schedules a final draw of the data already received. CallDrawGraph skips it if
                // the control has been disposed by then.
                AsyncDrawGraphDelegate asyncDrawGraph = new AsyncDrawGraphDelegate(this.AsyncDrawGraph);
                asyncDrawGraph.BeginInvoke(new AsyncCallback(this.DrawGraphCallback), null);
            }
        }

        /// <summary>
        /// Hides the form and asks the main dialog to rebuild its list of record and osci dialogs.
        /// m_mainDialog is used here without a null check.
        /// </summary>
        private void OsciDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Visible = false;
            m_mainDialog.RefreshRecordOsciDialogsList();
        }


        private void m_filter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The branch is chosen by the main dialog's API type at the moment of closing. Nothing
            // is copied if the matching dialog field is null or the user did not accept.
            switch (m_mainDialog.m_eApiType)
            {
                case MainDialog.eApiType.PB:
                {
                    if (m_filter == null)
                    {
                        return;
                    }

                    if (!m_filter.m_bSettingsAccepted)
                    {
                        return;
                    }

                    if (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP ||
                        MainDialog.eFieldbusType.Profibus_DP_Repeater == m_eFieldbusType ||
                        MainDialog.eFieldbusType.Profibus_Master == m_eFieldbusType)
                    {
                        m_mainDialog.m_filterOsciDP.SetFilterData(m_filter.m_filterData);
                    }
                    else
                    {
                        m_mainDialog.m_filterOsciPA.SetFilterData(m_filter.m_filterData);
                    }
                    break;
                }

                case MainDialog.eApiType.FF:
                {
                    if (m_filterFF == null)
                    {
                        return;
                    }

                    if (!m_filterFF.m_bSettingsAccepted)
                    {
                        return;
                    }

                    m_mainDialog.m_filterOsciFF.SetFilterData(m_filterFF.m_filterData);
                    break;
                }
                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Both references are cleared whichever dialog closed. With modal ShowDialog only one of
        /// them is open at a time.
        /// </summary>
        private void m_filter_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_filter != null)
            {
                m_filter = null;
            }

            if (m_filterFF != null)
            {
                m_filterFF = null;
            }
        }

        private void m_trigger_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A cancelled dialog leaves m_dwOsciTrigger unchanged.
            if (!m_trigger.m_bSettingsAccepted)
            {
                return;
            }

            if (m_trigger.m_eType == MainDialog.TriggerType.eTECO)
            {
                m_mainDialog.m_dwOsciTrigger = m_trigger.m_dwTrigger;
            }
        }

        private void m_trigger_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_trigger != null)
            {
                m_trigger = null;
            }
        }

// Public methods

        public void OnLanguageChanged()
        {
            // The base translation runs first, then the texts that belong to this form.
            base.OnLanguageChanged();

            // labelIdent1 holds the captions and labelIdent2 the values. The channel line is added
            // to both only when m_sAppID is non-empty, so both labels keep the same number of
            // lines.
            labelIdent1.Text = MainDialog.Translate("Id_Ident_Name_Tag");
            if ((m_mainDialog.m_sAppID != null) && (m_mainDialog.m_sAppID.Length > 0))
            {
                labelIdent1.Text += "\r\n";
                labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Channel");
            }

            labelIdent2.Text = MainDialog.Translate("Id_Ident_Tag");
            if (m_mainDialog.m_bSimulationMode)
                labelIdent2.Text += MainDialog.Translate("Id_Ident_Tag_Simulation");

            if ((m_mainDialog.m_sAppID != null) && (m_mainDialog.m_sAppID.Length > 0))
            {
                labelIdent2.Text += "\r\n";
                // The translated format receives the module as {0} and the channel as {1}.
                labelIdent2.Text += string.Format(MainDialog.Translate("Id_Ident_ModuleChannel"), m_mainDialog.m_lModule, m_mainDialog.m_lChannel);
            }

            IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
            if (statusbar != null)
            {
                statusbar.TranslateControl(m_mainDialog);
            }

            // Errors from the control's culture update are ignored so the rest of the translation
            // still completes.
            if (osziControl1 != null)
            {
                try
                {
                    osziControl1.CultureChanged();
                }
                catch
                {
                }
            }

            // Only record mode sets a title; in live mode the current title is kept.
            if (m_bRecordMode)
            {
                this.Text = MainDialog.Translate("Id_OsciTitle2");
            }

            this.Refresh();
        }

        public void SendMessage(GeneralMessage message)
        {
        }

        /// <summary>
        /// Online sets diagnosis active and the communication message; offline sets diagnosis not
        /// active and the OK message.
        /// </summary>
        public void SetOnline(bool bOnline)
        {
            if (bOnline)
            {
                SetStatusbarFlag(tagEnumStatusBarItems.EnumStatusBar_Diagnosis, (UInt32)tagEnumDiagnosis_States.EnumDiagnosis_Active);
                SetStatusbarFlag(tagEnumStatusBarItems.EnumStatusBar_Message, (UInt32)tagEnumMessage_States.EnumMessage_Commmunication);
            }
            else
            {
                SetStatusbarFlag(tagEnumStatusBarItems.EnumStatusBar_Diagnosis, (UInt32)tagEnumDiagnosis_States.EnumDiagnosis_NotActive);
                SetStatusbarFlag(tagEnumStatusBarItems.EnumStatusBar_Message, (UInt32)tagEnumMessage_States.EnumMessage_OK);
            }
        }

        /// <summary>
        /// Receives sample chunks from the main dialog. A null or empty array marks the end of the
        /// data. Otherwise the chunk goes to the control, and the draw fires once the element count
        /// reaches m_dwLastTimeSpan. Drawing also needs m_bGettingAnalogData to be true; when no
        /// transfer is running, the end of data or the limit schedules nothing.
        /// </summary>
        public void AddOsciData(Array pData)
        {
            if (m_mainDialog == null)
            {
                return;
            }

            if (osziControl1 == null)
            {
                return;
            }

            bool bDrawData = false;

            if (pData == null || pData.Length == 0)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine(string.Format("isFieldDiag:  no more data, number of signals {0}", m_dwSignalCount));
                }
                // The count is logged before it is reset.
                m_dwSignalCount = 0;
                bDrawData = true;
            }
            else
            {
                // Counts array elements. With the default limit of 100000 and chunks of 4096, 24
                // chunks make 98304 elements and the 25th makes 102400, which triggers a draw and
                // resets the count.
                m_dwSignalCount += Convert.ToUInt32(pData.Length);

                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine(string.Format("isFieldDiag:  number of signals {0}", m_dwSignalCount));
                }

                // pData must hold bytes. Array.Copy does not narrow wider element types and throws
                // for them.
                Byte[] arrData = new Byte[pData.Length];

                Array.Copy(pData, arrData, pData.Length);

    
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    call osziControl.AddPoints");
                }
                try
                {
                    // A failure inside the control is logged, and the count and limit check below
                    // still run.
                    osziControl1.AddPoints(arrData);
                }
                catch (Exception exc)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:  Error when giving data to osci control {0}", exc.Message));
                        Trace.WriteLine(exc.StackTrace);
                    }
                }

                if (m_dwSignalCount >= m_dwLastTimeSpan)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:  max number of signals ({0}) reached", m_dwLastTimeSpan));
                    }
                    m_dwSignalCount = 0;
                    bDrawData = true;
                }
            }

            if (bDrawData)
            {
                // The stop request is sent while the flag is still set. The flag is then cleared
                // and the draw is scheduled.
                if (m_bGettingAnalogData)
                {
                    CommRequest crStopAnalogDataTransfer = new CommRequest(eCommRequestType.StopAnalogDataTransfer);
                    m_mainDialog.SendCommRequest(crStopAnalogDataTransfer);
                }

                if (m_bGettingAnalogData)
                {
                    m_bGettingAnalogData = false;

                    AsyncDrawGraphDelegate asyncDrawGraph = new AsyncDrawGraphDelegate(this.AsyncDrawGraph);
                    asyncDrawGraph.BeginInvoke(new AsyncCallback(this.DrawGraphCallback), null);
                }
            }
        }

        public void AsyncDrawGraph()
        {
        }

        /// <summary>
        /// Runs on a pool thread once AsyncDrawGraph has finished. EndInvoke completes the
        /// BeginInvoke call and rethrows any exception from it. Only then does the draw begin.
        /// </summary>
        public void DrawGraphCallback(IAsyncResult ar)
        {
            AsyncResult asyncResult = (AsyncResult)ar;
            
            AsyncDrawGraphDelegate asyncDrawGraph = (AsyncDrawGraphDelegate)asyncResult.AsyncDelegate;

            asyncDrawGraph.EndInvoke(ar);

            CallDrawGraph();
        }

        public void CallDrawGraph()
        {
            // When called from the pool thread, this method runs itself again on the UI thread
            // through Invoke and waits. Invoke throws if the form's handle is gone, for example
            // after closing; that is logged and the draw is skipped.
            if (osziControl1.InvokeRequired)
            {
                try
                {
                    CallDrawGraphDelegate cbcDelegate = new CallDrawGraphDelegate(this.CallDrawGraph);
                    this.Invoke(cbcDelegate);
                }
                catch (Exception exc)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(string.Format("isFieldDiag:    Error during async. excecution: {0}", exc.Message));
                        Trace.WriteLine(exc.StackTrace);
                    }
                }

                return;
            }

            // The lock keeps one draw at a time. The IsDisposed check covers draws scheduled from
            // FormClosing that run after the control has been disposed.
            lock (this)
            {
                if (!osziControl1.IsDisposed)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    call osziControl.DrawGraph");
                    }

                    osziControl1.DrawGraph();

                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    osziControl.DrawGraph returns");
                    }
                }
                else
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine("isFieldDiag:    do not call osziControl.DrawGraph (osziControl is disposed)");
                    }
                }
            }
        }

// Private methods

        private isFdtStatusBar4lib.IisFdtStatusBar2Ctrl GetStatusbar()
        {
            // Any failure getting or casting the ActiveX object yields null, and every caller
            // checks for it.
            try
            {
                return (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl)axisFdtStatusBar2Ctrl1.GetOcx();
            }
            catch (Exception)
            {
            }
            return null;
        }

        private void SetStatusbarFlag(tagEnumStatusBarItems dwFlag, UInt32 dwNewState)
        {
            IisFdtStatusBar2Ctrl statusbar = GetStatusbar();
            if (statusbar != null)
            {
                // The enum item is converted to its numeric id for SetItemState.
                statusbar.SetItemState(Convert.ToUInt32(dwFlag), dwNewState);
            }
        }

        /// <summary>
        /// Reads the control's current settings and sends them as PBMonScopeSetup pages 1 to 6.
        /// Each page is a page-id byte followed by a byte array. A PBMonScopeControl with 0 comes
        /// last, after all six pages.
        /// </summary>
        private void SendScopeSetup(byte byTriggerSource)
        {
            if (m_mainDialog == null)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine("isFieldDiag:    dialog is not initialized!");
                }
                return;
            }


            // Page 1 carries the sample rate divider as one byte.
            byte byDiv = osziControl1.SampleRateDivider;
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine(String.Format("isFieldDiag:    SampleRateDivider = {0}", byDiv));
            }
            byte[] arrayDIV = new byte[1];
            arrayDIV[0] = byDiv;

            byte pageID = 1;
            CommRequest aCommRequest = new CommRequest(eCommRequestType.PBMonScopeSetup);
            aCommRequest.parameters.Add(pageID);
            aCommRequest.parameters.Add(arrayDIV);
            m_mainDialog.SendCommRequest(aCommRequest);



            // Page 2 carries the memory depth as one byte.
            byte byMemDepth = osziControl1.MemoryDepth;
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine(String.Format("isFieldDiag:    MemoryDepth = {0}", byMemDepth));
            }
            byte[] arrayMemDepth = new byte[1];
            arrayMemDepth[0] = byMemDepth;

            pageID = 2;
            aCommRequest = new CommRequest(eCommRequestType.PBMonScopeSetup);
            aCommRequest.parameters.Add(pageID);
            aCommRequest.parameters.Add(arrayMemDepth);
            m_mainDialog.SendCommRequest(aCommRequest);



            // TimeSpan is not sent. It becomes the element limit that AddOsciData checks.
            m_dwLastTimeSpan = osziControl1.TimeSpan;
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine(String.Format("isFieldDiag:    TimeSpan = {0}", m_dwLastTimeSpan));
            }



            UInt32 dwSa = osziControl1.SampleIndex;
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine(String.Format("isFieldDiag:    SampleIndex = {0}", dwSa));
            }
            // Page 3 carries the 32-bit sample index as four bytes built with MainDialog's word
            // and byte helpers. The low word comes first, and the low byte comes before the high
            // byte in each word.
            byte[] arraySamInd = new byte[4];
            arraySamInd[0] = MainDialog.LoByte(MainDialog.LoWord((int)dwSa));
            arraySamInd[1] = MainDialog.HiByte(MainDialog.LoWord((int)dwSa));
            arraySamInd[2] = MainDialog.LoByte(MainDialog.HiWord((int)dwSa));
            arraySamInd[3] = MainDialog.HiByte(MainDialog.HiWord((int)dwSa));

            pageID = 3;
            aCommRequest = new CommRequest(eCommRequestType.PBMonScopeSetup);
            aCommRequest.parameters.Add(pageID);
            aCommRequest.parameters.Add(arraySamInd);
            m_mainDialog.SendCommRequest(aCommRequest);



            // Page 4 carries the trigger level as one byte.
            byte byTriggerPegel = osziControl1.TriggerPegel;
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine(String.Format("isFieldDiag:    TriggerPegel = {0}", byTriggerPegel));
            }
            byte[] arrayTriggerPegel = new byte[1];
            arrayTriggerPegel[0] = byTriggerPegel;

            pageID = 4;
            aCommRequest = new CommRequest(eCommRequestType.PBMonScopeSetup);
            aCommRequest.parameters.Add(pageID);
            aCommRequest.parameters.Add(arrayTriggerPegel);
            m_mainDialog.SendCommRequest(aCommRequest);



            UInt32 dwTriggerPos = osziControl1.TriggerPosition;
            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine(String.Format("isFieldDiag:    TriggerPosition = {0}", dwTriggerPos));
            }
            // Page 5 carries the trigger position with the same four-byte layout as the sample
            // index.
            byte[] arrayTriggerPos = new byte[4];
            arrayTriggerPos[0] = MainDialog.LoByte(MainDialog.LoWord((int)dwTriggerPos));
            arrayTriggerPos[1] = MainDialog.HiByte(MainDialog.LoWord((int)dwTriggerPos));
            arrayTriggerPos[2] = MainDialog.LoByte(MainDialog.HiWord((int)dwTriggerPos));
            arrayTriggerPos[3] = MainDialog.HiByte(MainDialog.HiWord((int)dwTriggerPos));

            pageID = 5;
            aCommRequest = new CommRequest(eCommRequestType.PBMonScopeSetup);
            aCommRequest.parameters.Add(pageID);
            aCommRequest.parameters.Add(arrayTriggerPos);
            m_mainDialog.SendCommRequest(aCommRequest);

            // Page 6 carries the trigger source chosen by the caller from eTriggerSource.
            byte[] arraySource = new byte[1];
            arraySource[0] = byTriggerSource;

            pageID = 6;
            aCommRequest = new CommRequest(eCommRequestType.PBMonScopeSetup);
            aCommRequest.parameters.Add(pageID);
            aCommRequest.parameters.Add(arraySource);
            m_mainDialog.SendCommRequest(aCommRequest);

            // The control command with 0 follows the setup pages. The NoFilter branch sends the
            // same command with 1 instead.
            byte control = 0;
            aCommRequest = new CommRequest(eCommRequestType.PBMonScopeControl);
            aCommRequest.parameters.Add(control);
            m_mainDialog.SendCommRequest(aCommRequest);
        }
    }
}
