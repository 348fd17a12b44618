/*
 * Shows a fixed options dialog that hosts four child forms as switchable pages inside one panel:
 * general options, event mapping, status definitions and GSD selection. Four button-style check
 * boxes act as a tab strip: the handler of the one just checked unchecks the others and calls
 * SelectPage, which shows that page in panel1 and hides the rest. The pages are created only in
 * the Shown handler, so SelectPage, SendMessage, OnLanguageChanged and SetOnline skip them until
 * then, and an online state set earlier is kept in m_bOnline and handed to each page when it is
 * created. m_mainDialog supplies the fieldbus type, API type and identification text, and must be
 * assigned before the form is shown or SetOnline is called.
 */
namespace velvaRix
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using isFdtStatusBar4lib;
    using isFdtTemplate4lib;
    using velvaRix.Properties;
    using System.Drawing;
    using System.Reflection;


    /// <summary>
    /// Each call to SetOnline, OnLanguageChanged or SendMessage is passed on to every page that
    /// already exists, and the form also updates its own header, buttons and status bar.
    /// </summary>
    public class Options : DialogTranslationBase
    {
        public int m_lLayer = 2;
        /// <summary>
        /// Read without a null check in OnLanguageChanged and SetOnline, so it must be set before
        /// Show or SetOnline; it is also copied into every page in Options_Shown.
        /// </summary>
        public MainDialog m_mainDialog;
        /// <summary>
        /// The four page forms stay null until Options_Shown runs, which is why every method that
        /// uses them checks each one for null first.
        /// </summary>
        private GeneralOptions m_dlgGeneralOptions;
        private EventMapping m_dlgEventMapping;
        private StatusDefinition m_dlgStatusDefinition;
        private GsdSelection m_dlgGsdSelection;
        /// <summary>
        /// Re-entrancy guard for the check box handlers; while it is true, a CheckedChanged caused
        /// by a handler's own assignment returns at once instead of switching pages again.
        /// </summary>
        private bool m_bAutoCheck;
        /// <summary>
        /// Last value given to SetOnline, kept so that pages created later in Options_Shown start
        /// in the same state.
        /// </summary>
        private bool m_bOnline;
        private IContainer components = null;
        private AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl axisFdtStatusBar2Ctrl1;
        private CheckBox checkStandardOptions;
        private CheckBox checkEventOptions;
        private CheckBox checkStatusDefinitions;
        private Label labelIdent2;
        private Label labelIdent1;
        private PictureBox pictureRight;
        private PictureBox pictureLeft;
        private Panel panel1;
        private Button buttonClose;
        private CheckBox checkGsdSelection;
        private PictureBox identControl;
        private PictureBox pictureBox1;
        private ListView listView1;

        /// <summary>
        /// Only builds the fixed parts here: status bar items, the page icon list and three list
        /// items; the pages themselves wait for Options_Shown.
        /// </summary>
        public Options()
        {
            InitializeComponent();
            // GetStatusbar returns null when the ActiveX control cannot be reached, so all status
            // bar setup is skipped in that case.
            IisFdtStatusBar2Ctrl axStatusbar = GetStatusbar();
            if (axStatusbar != null)
            {
                axStatusbar.bIsDiagnosisActivated = false;
                axStatusbar.bIsProgressActivated = false;
                axStatusbar.bIsUserRoleActivated = false;
                SetStatusbarFlag(tagEnumStatusBarItems.staAlarmSummary, 4);
            }

            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(buttonClose);

            // One empty item per icon; item i gets image i below, and its index is passed straight
            // to SelectPage, so only pages 0 to 2 can be reached through the list.
            listView1.Items.Add("");
            listView1.Items.Add("");
            listView1.Items.Add("");

            // 32-bit depth keeps the alpha channel of the PNG icons, and 64x64 matches the icon
            // size in the resource names.
            listView1.SmallImageList = new ImageList();
            listView1.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            listView1.SmallImageList.ImageSize = new Size(64, 64);

            // Manifest resource names must match the embedded file names exactly, including the
            // namespace and folder prefix, or no stream is found for the Bitmap.
            listView1.SmallImageList.Images.Add(new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary._64x64.plain_settings.png")));
            listView1.SmallImageList.Images.Add(new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary._64x64.event_settings.png")));
            listView1.SmallImageList.Images.Add(new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary._64x64.status_settings.png")));

            // ImageIndex values follow the order the images were added above.
            listView1.Items[0].ImageIndex = 0;
            listView1.Items[1].ImageIndex = 1;
            listView1.Items[2].ImageIndex = 2;

            listView1.BringToFront();
        }

        /// <summary>
        /// Runs when the form is first shown: sets the header images, decides which page buttons
        /// are visible, translates the texts, creates the four pages and opens page 0.
        /// </summary>
        private void Options_Shown(object sender, EventArgs e)
        {
            if (m_mainDialog != null && m_mainDialog != null)
            {
                // Maps the fieldbus type to the form icon and header bitmap; a type not listed
                // keeps the designer image and the current icon. SendMessage repeats this chain
                // for NetCubeInfoChanged, so both must be changed together.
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
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                {
                    Icon = MainDialog.m_icoPA1Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA1Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    Icon = MainDialog.m_icoPA2Mon;
                    pictureLeft.Image = MainDialog.m_bmpPA2Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    Icon = MainDialog.m_icoPNMon;
                    pictureLeft.Image = MainDialog.m_bmpPNMon;
                }

                MainDialog.eApiType eApiType;
                eApiType = m_mainDialog.m_eApiType;
                // With the FF API or a Profinet fieldbus only the general options button stays
                // visible; every other case shows all four buttons.
                if (eApiType == MainDialog.eApiType.FF)
                {
                    //Hide the buttons
                    checkEventOptions.Visible = false;
                    checkStatusDefinitions.Visible = false;
                    checkGsdSelection.Visible = false;
                }
                else
                {
                    if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                    {
                        checkEventOptions.Visible = false;
                        checkStatusDefinitions.Visible = false;
                        checkGsdSelection.Visible = false;
                    }
                    else
                    {
                        checkEventOptions.Visible = true;
                        checkStatusDefinitions.Visible = true;
                        checkGsdSelection.Visible = true;
                    }
                }
            }

            pictureRight.Image = MainDialog.m_bmpLogo;

            identControl.BackColor = MainDialog.m_clrBackground;
            labelIdent1.BackColor = MainDialog.m_clrBackground;
            labelIdent2.BackColor = MainDialog.m_clrBackground;

            // Shrinks the right label so it ends 6 px before the logo. Example: labelIdent2.Left
            // 146 and a logo at Left 600 give Width 600 - 6 - 146 = 448; with the designer values
            // (Right 623, logo Left 629) nothing changes.
            if (pictureRight.Left < labelIdent2.Right)
            {
                labelIdent2.Width = pictureRight.Left - 6 - labelIdent2.Left;
            }

            // Called while all pages are still null, so only the form's own labels and status bar
            // are translated here.
            OnLanguageChanged();

            // TopLevel must be false before a Form can be added to panel1.Controls; Windows Forms
            // rejects adding a top-level control as a child.
            m_dlgGeneralOptions = new GeneralOptions();
            m_dlgGeneralOptions.m_mainDialog = this.m_mainDialog;
            m_dlgGeneralOptions.TopLevel = false;
            // Passes on any online state set before the form was shown.
            m_dlgGeneralOptions.SetOnline(m_bOnline);

            m_dlgEventMapping = new EventMapping();
            m_dlgEventMapping.m_mainDialog = this.m_mainDialog;
            // Only the event mapping and status definition pages get m_lLayer set; the other two
            // pages are created without it.
            m_dlgEventMapping.m_lLayer = 2;
            m_dlgEventMapping.TopLevel = false;
            m_dlgEventMapping.SetOnline(m_bOnline);

            m_dlgStatusDefinition = new StatusDefinition();
            m_dlgStatusDefinition.m_mainDialog = this.m_mainDialog;
            m_dlgStatusDefinition.m_lLayer = 2;
            m_dlgStatusDefinition.TopLevel = false;
            m_dlgStatusDefinition.SetOnline(m_bOnline);

            m_dlgGsdSelection = new GsdSelection();
            m_dlgGsdSelection.m_mainDialog = this.m_mainDialog;
            m_dlgGsdSelection.TopLevel = false;
            m_dlgGsdSelection.SetOnline(m_bOnline);

            // The designer leaves this unchecked, so setting it here raises its CheckedChanged
            // handler, which now finds all pages created and calls SelectPage(0).
            checkStandardOptions.Checked = true;

            // Also selects the matching list item; its SelectedIndexChanged handler calls
            // SelectPage(0) again, which simply re-shows the same page.
            listView1.Items[0].Selected = true;
        }

        /// <summary>
        /// Closes each hosted page together with the dialog; the null checks cover a dialog closed
        /// before Options_Shown created the pages.
        /// </summary>
        private void Options_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_dlgGeneralOptions != null)
            {
                m_dlgGeneralOptions.Close();
            }

            if (m_dlgEventMapping != null)
            {
                m_dlgEventMapping.Close();
            }

            if (m_dlgStatusDefinition != null)
            {
                m_dlgStatusDefinition.Close();
            }

            if (m_dlgGsdSelection != null)
            {
                m_dlgGsdSelection.Close();
            }
        }

        /// <summary>
        /// SelectedIndexChanged also fires when the old item is deselected and nothing is selected
        /// yet, so an empty selection is ignored.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems == null || listView1.SelectedItems.Count < 1)
            {
                return;
            }

            this.SelectPage(this.listView1.SelectedItems[0].Index);
        }

        /// <summary>
        /// The four handlers make the check boxes behave like radio buttons that cannot be cleared
        /// by a click. Clicking the checked box: Checked becomes false, the handler sets the guard,
        /// re-checks it (the nested event returns on the guard) and leaves without a page change.
        /// Clicking another box: its handler unchecks the rest under the guard, then selects its
        /// page.
        /// </summary>
        private void checkStandardOptions_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bAutoCheck)
            {
                return;
            }

            m_bAutoCheck = true;
            if (!checkStandardOptions.Checked)
            {
                checkStandardOptions.Checked = true;
                m_bAutoCheck = false;
                return;
            }
            checkEventOptions.Checked = false;
            checkStatusDefinitions.Checked = false;
            checkGsdSelection.Checked = false;
            m_bAutoCheck = false;

            // Called after the guard is cleared so that anything SelectPage raises is handled
            // normally.
            this.SelectPage(0);
        }

        /// <summary>
        /// Same pattern as the standard options handler, for page 1.
        /// </summary>
        private void checkEventOptions_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bAutoCheck)
            {
                return;
            }

            m_bAutoCheck = true;
            if (!checkEventOptions.Checked)
            {
                checkEventOptions.Checked = true;
                m_bAutoCheck = false;
                return;
            }
            checkStandardOptions.Checked = false;
            checkStatusDefinitions.Checked = false;
            checkGsdSelection.Checked = false;
            m_bAutoCheck = false;

            this.SelectPage(1);
        }

        /// <summary>
        /// Same pattern as the standard options handler, for page 2.
        /// </summary>
        private void checkStatusDefinitions_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bAutoCheck)
            {
                return;
            }

            m_bAutoCheck = true;
            if (!checkStatusDefinitions.Checked)
            {
                checkStatusDefinitions.Checked = true;
                m_bAutoCheck = false;
                return;
            }

            checkStandardOptions.Checked = false;
            checkEventOptions.Checked = false;
            checkGsdSelection.Checked = false;
            m_bAutoCheck = false;

            this.SelectPage(2);
        }


        /// <summary>
        /// Same pattern as the standard options handler, for page 3.
        /// </summary>
        private void checkGsdSelection_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bAutoCheck)
            {
                return;
            }

            m_bAutoCheck = true;
            if (!checkGsdSelection.Checked)
            {
                checkGsdSelection.Checked = true;
                m_bAutoCheck = false;
                return;
            }

            checkStandardOptions.Checked = false;
            checkEventOptions.Checked = false;
            checkStatusDefinitions.Checked = false;
            m_bAutoCheck = false;

            this.SelectPage(3);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ctrl+Tab cycles the pages forward 0, 1, 2, 3, 0 and Ctrl+Shift+Tab backward. Unchecking
        /// the current box is undone by its own handler, since it refuses to be cleared; the switch
        /// happens when the next box is checked and its handler unchecks the others and calls
        /// SelectPage.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.Tab:
                    if (checkStandardOptions.Checked)
                    {
                        checkStandardOptions.Checked = false;
                        checkEventOptions.Checked = true;
                    }
                    else if (checkEventOptions.Checked)
                    {
                        checkEventOptions.Checked = false;
                        checkStatusDefinitions.Checked = true;
                    }
                    else if (checkStatusDefinitions.Checked)
                    {
                        checkStatusDefinitions.Checked = false;
                        checkGsdSelection.Checked = true;
                    }
                    else if (checkGsdSelection.Checked)
                    {
                        checkGsdSelection.Checked = false;
                        checkStandardOptions.Checked = true;
                    }
                    break;

                case Keys.Control | Keys.Shift | Keys.Tab:
                    if (checkStandardOptions.Checked)
                    {
                        checkStandardOptions.Checked = false;
                        checkGsdSelection.Checked = true;
                    }
                    else if (checkEventOptions.Checked)
                    {
                        checkEventOptions.Checked = false;
                        checkStandardOptions.Checked = true;
                    }
                    else if (checkStatusDefinitions.Checked)
                    {
                        checkStatusDefinitions.Checked = false;
                        checkEventOptions.Checked = true;
                    }
                    else if (checkGsdSelection.Checked)
                    {
                        checkGsdSelection.Checked = false;
                        checkStatusDefinitions.Checked = true;
                    }
                    break;

                // Escape closes the dialog through the same path as the Close button.
                case Keys.Escape:
                    buttonClose_Click(null, null);
                    break;

                default:
                    return base.ProcessDialogKey(keyData);
            }

            // Keys handled above are still passed on to the base processing afterwards.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Rebuilds the header labels from translation keys, then retranslates the status bar and
        /// every page that exists, and finally repaints the form.
        /// </summary>
        public void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            labelIdent1.Text = MainDialog.Translate("Id_Ident_Name_Tag");
            // Both labels get a second line only when an application ID is set, so the name column
            // and the value column stay aligned line by line.
            if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
            {
                labelIdent1.Text += "\r\n";
                labelIdent1.Text += MainDialog.Translate("Id_Ident_Name_Channel");
            }

            labelIdent2.Text = MainDialog.Translate("Id_Ident_Tag");
            // In simulation mode the simulation text is appended directly to the tag text, on the
            // same line.
            if (m_mainDialog.m_bSimulationMode)
            {
                labelIdent2.Text += MainDialog.Translate("Id_Ident_Tag_Simulation");
            }

            if (m_mainDialog.m_sAppID != null && m_mainDialog.m_sAppID.Length > 0)
            {
                labelIdent2.Text += "\r\n";
                // The translated pattern receives m_lModule as {0} and m_lChannel as {1}; a
                // pattern with other placeholders would make string.Format throw.
                labelIdent2.Text += string.Format(MainDialog.Translate("Id_Ident_ModuleChannel"), m_mainDialog.m_lModule, m_mainDialog.m_lChannel);
            }
            IisFdtStatusBar2Ctrl axStatusbar = GetStatusbar();
            if (axStatusbar != null)
            {
                axStatusbar.TranslateControl(m_mainDialog);
            }


            if (m_dlgGeneralOptions != null)
            {
                m_dlgGeneralOptions.OnLanguageChanged();
            }

            if (m_dlgEventMapping != null)
            {
                m_dlgEventMapping.OnLanguageChanged();
            }

            if (m_dlgStatusDefinition != null)
            {
                m_dlgStatusDefinition.OnLanguageChanged();
            }

            if (m_dlgGsdSelection != null)
            {
                m_dlgGsdSelection.OnLanguageChanged();
            }

            this.Refresh();
        }

        /// <summary>
        /// Forwards the message to every page that exists, then reacts itself to two message types:
        /// NetCubeInfoChanged re-runs the fieldbus icon mapping and ApiTypeChanged re-applies the
        /// button visibility rules from Options_Shown. Any other type is only forwarded.
        /// </summary>
        public void SendMessage(GeneralMessage message)
        {
            if (m_dlgGeneralOptions != null)
            {
                m_dlgGeneralOptions.SendMessage(message);
            }

            if (m_dlgEventMapping != null)
            {
                m_dlgEventMapping.SendMessage(message);
            }

            if (m_dlgStatusDefinition != null)
            {
                m_dlgStatusDefinition.SendMessage(message);
            }

            if (m_dlgGsdSelection != null)
            {
                m_dlgGsdSelection.SendMessage(message);
            }

            switch (message.type)
            {
                case eGeneralMessageType.NetCubeInfoChanged:
                    if (m_mainDialog != null)
                    {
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
                        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                        {
                            Icon = MainDialog.m_icoPA1Mon;
                            pictureLeft.Image = MainDialog.m_bmpPA1Mon;
                        }
                        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                        {
                            Icon = MainDialog.m_icoPA2Mon;
                            pictureLeft.Image = MainDialog.m_bmpPA2Mon;
                        }
                        else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                        {
                            Icon = MainDialog.m_icoPNMon;
                            pictureLeft.Image = MainDialog.m_bmpPNMon;
                        }
                    }
                    break;
                case eGeneralMessageType.ApiTypeChanged:
                    MainDialog.eApiType eApiType;
                    // Unlike the NetCubeInfoChanged branch, this one reads m_mainDialog without a
                    // null check.
                    eApiType = m_mainDialog.m_eApiType;
                    if (eApiType == MainDialog.eApiType.FF)
                    {
                        //Hide the buttons
                        checkEventOptions.Visible = false;
                        checkStatusDefinitions.Visible = false;
                        checkGsdSelection.Visible = false;
                    }
                    else
                    {
                        if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                        {
                            checkEventOptions.Visible = false;
                            checkStatusDefinitions.Visible = false;
                            checkGsdSelection.Visible = false;
                        }
                        else
                        {
                            checkEventOptions.Visible = true;
                            checkStatusDefinitions.Visible = true;
                            checkGsdSelection.Visible = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Any exception from GetOcx or from the cast is swallowed and null is returned, so every
        /// caller must test for null.
        /// </summary>
        private isFdtStatusBar4lib.IisFdtStatusBar2Ctrl GetStatusbar()
        {
            try
            {
                return (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl)axisFdtStatusBar2Ctrl1.GetOcx();
            }
            catch (Exception )
            {
            }
            return null;
        }

        /// <summary>
        /// Converts the enum item to its numeric value for SetItemState; does nothing when there is
        /// no status bar.
        /// </summary>
        private void SetStatusbarFlag(tagEnumStatusBarItems dwFlag, uint dwNewState)
        {
            IisFdtStatusBar2Ctrl axStatusbar = GetStatusbar();
            if (axStatusbar != null)
            {
                axStatusbar.SetItemState(System.Convert.ToUInt32(dwFlag), dwNewState);
            }
        }

        /// <summary>
        /// Stores the state for pages created later, updates the button enablement and the status
        /// bar, then forwards the state to every page that exists.
        /// </summary>
        public void SetOnline(bool bOnline)
        {
            m_bOnline = bOnline;
            // Only outside stand-alone mode, or when unlicensed, do the event and status buttons
            // follow the online state; otherwise their Enabled value is left as it was.
            if (!m_mainDialog.m_bStandAlone || m_mainDialog.m_bNotLicensed)
            {
                checkEventOptions.Enabled = bOnline;
                checkStatusDefinitions.Enabled = bOnline;
            }

            // The status bar's online item gets state 2 when online and 4 when offline; the online
            // alarm summary item is set to 2 in both branches.
            if (bOnline)
            {
                SetStatusbarFlag(tagEnumStatusBarItems.staOnline, 2);
                SetStatusbarFlag(tagEnumStatusBarItems.staAlarmSummaryOnline, 2);
            }
            else
            {
                SetStatusbarFlag(tagEnumStatusBarItems.staOnline, 4);
                SetStatusbarFlag(tagEnumStatusBarItems.staAlarmSummaryOnline, 2);
            }

            if (m_dlgGeneralOptions != null)
            {
                m_dlgGeneralOptions.SetOnline(bOnline);
            }

            if (m_dlgEventMapping != null)
            {
                m_dlgEventMapping.SetOnline(bOnline);
            }

            if (m_dlgStatusDefinition != null)
            {
                m_dlgStatusDefinition.SetOnline(bOnline);
            }

            if (m_dlgGsdSelection != null)
            {
                m_dlgGsdSelection.SetOnline(bOnline);
            }
        }

        /// <summary>
        /// Does nothing until Options_Shown has created all four pages, and nothing for an index
        /// outside 0 to 3. Otherwise it shows the chosen page, hides the other three and makes the
        /// chosen one the only control in panel1.
        /// </summary>
        private void SelectPage(int iIndex)
        {
            if (m_dlgGeneralOptions == null || m_dlgEventMapping == null || m_dlgStatusDefinition == null || m_dlgGsdSelection == null)
            {
                return;
            }

            switch (iIndex)
            {
                case 0:  // General Options
                    m_dlgGeneralOptions.Show();
                    m_dlgEventMapping.Hide();
                    m_dlgStatusDefinition.Hide();
                    m_dlgGsdSelection.Hide();

                    // Controls.Clear only detaches the previous page from the panel without
                    // disposing it, so the page form stays alive and can be added again later.
                    panel1.Controls.Clear();
                    panel1.Controls.Add(m_dlgGeneralOptions);
                    m_dlgGeneralOptions.Focus();
                    break;

                case 1:  // Event Mapping
                    m_dlgGeneralOptions.Hide();
                    m_dlgEventMapping.Show();
                    m_dlgStatusDefinition.Hide();
                    m_dlgGsdSelection.Hide();

                    panel1.Controls.Clear();
                    panel1.Controls.Add(m_dlgEventMapping);
                    m_dlgEventMapping.Focus();
                    break;

                case 2:  // Status Definition
                    m_dlgGeneralOptions.Hide();
                    m_dlgEventMapping.Hide();
                    m_dlgStatusDefinition.Show();
                    m_dlgGsdSelection.Hide();

                    panel1.Controls.Clear();
                    panel1.Controls.Add(m_dlgStatusDefinition);
                    m_dlgStatusDefinition.Focus();
                    break;

                case 3:  // GSD selection
                    m_dlgGeneralOptions.Hide();
                    m_dlgEventMapping.Hide();
                    m_dlgStatusDefinition.Hide();
                    m_dlgGsdSelection.Show();

                    panel1.Controls.Clear();
                    panel1.Controls.Add(m_dlgGsdSelection);
                    m_dlgGsdSelection.Focus();
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer component container when called from Dispose(), then lets the base
        /// form release its own resources.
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
        /// Designer layout: the status bar is docked at the bottom, a 45 px header strip sits
        /// behind the left picture, both labels and the logo, the four 71x71 page buttons are
        /// stacked at x = 6 in 73 px steps from y = 53, and panel1 at (83, 53) hosts the pages. The
        /// list view and pictureBox1 start hidden. All event handlers of the form are wired up
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(velvaRix.Options));
            this.axisFdtStatusBar2Ctrl1 = new AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl();
            this.labelIdent2 = new System.Windows.Forms.Label();
            this.labelIdent1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.checkStatusDefinitions = new System.Windows.Forms.CheckBox();
            this.checkEventOptions = new System.Windows.Forms.CheckBox();
            this.checkStandardOptions = new System.Windows.Forms.CheckBox();
            this.pictureRight = new System.Windows.Forms.PictureBox();
            this.pictureLeft = new System.Windows.Forms.PictureBox();
            this.identControl = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.checkGsdSelection = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // axisFdtStatusBar2Ctrl1
            // 
            this.axisFdtStatusBar2Ctrl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.axisFdtStatusBar2Ctrl1.Enabled = true;
            this.axisFdtStatusBar2Ctrl1.Location = new System.Drawing.Point(0, 448);
            this.axisFdtStatusBar2Ctrl1.Name = "axisFdtStatusBar2Ctrl1";
            this.axisFdtStatusBar2Ctrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axisFdtStatusBar2Ctrl1.OcxState")));
            this.axisFdtStatusBar2Ctrl1.Size = new System.Drawing.Size(718, 24);
            this.axisFdtStatusBar2Ctrl1.TabIndex = 4;
            // 
            // labelIdent2
            // 
            this.labelIdent2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelIdent2.BackColor = System.Drawing.SystemColors.Window;
            this.labelIdent2.Location = new System.Drawing.Point(146, 2);
            this.labelIdent2.Name = "labelIdent2";
            this.labelIdent2.Size = new System.Drawing.Size(477, 45);
            this.labelIdent2.TabIndex = 1;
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
            this.labelIdent1.TabIndex = 0;
            this.labelIdent1.Text = "label1";
            this.labelIdent1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(83, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 357);
            this.panel1.TabIndex = 9;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(638, 416);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 31;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // checkStatusDefinitions
            // 
            this.checkStatusDefinitions.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkStatusDefinitions.Image = ((System.Drawing.Image)(resources.GetObject("checkStatusDefinitions.Image")));
            this.checkStatusDefinitions.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkStatusDefinitions.Location = new System.Drawing.Point(6, 199);
            this.checkStatusDefinitions.Name = "checkStatusDefinitions";
            this.checkStatusDefinitions.Size = new System.Drawing.Size(71, 71);
            this.checkStatusDefinitions.TabIndex = 4;
            this.checkStatusDefinitions.UseVisualStyleBackColor = true;
            this.checkStatusDefinitions.CheckedChanged += new System.EventHandler(this.checkStatusDefinitions_CheckedChanged);
            // 
            // checkEventOptions
            // 
            this.checkEventOptions.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkEventOptions.Image = ((System.Drawing.Image)(resources.GetObject("checkEventOptions.Image")));
            this.checkEventOptions.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkEventOptions.Location = new System.Drawing.Point(6, 126);
            this.checkEventOptions.Name = "checkEventOptions";
            this.checkEventOptions.Size = new System.Drawing.Size(71, 71);
            this.checkEventOptions.TabIndex = 3;
            this.checkEventOptions.UseVisualStyleBackColor = true;
            this.checkEventOptions.CheckedChanged += new System.EventHandler(this.checkEventOptions_CheckedChanged);
            // 
            // checkStandardOptions
            // 
            this.checkStandardOptions.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkStandardOptions.Image = ((System.Drawing.Image)(resources.GetObject("checkStandardOptions.Image")));
            this.checkStandardOptions.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkStandardOptions.Location = new System.Drawing.Point(6, 53);
            this.checkStandardOptions.Name = "checkStandardOptions";
            this.checkStandardOptions.Size = new System.Drawing.Size(71, 71);
            this.checkStandardOptions.TabIndex = 2;
            this.checkStandardOptions.UseVisualStyleBackColor = true;
            this.checkStandardOptions.CheckedChanged += new System.EventHandler(this.checkStandardOptions_CheckedChanged);
            // 
            // pictureRight
            // 
            this.pictureRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureRight.Image")));
            this.pictureRight.Location = new System.Drawing.Point(629, 2);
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
            this.pictureLeft.Location = new System.Drawing.Point(-1, 2);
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
            this.identControl.Size = new System.Drawing.Size(757, 45);
            this.identControl.TabIndex = 23;
            this.identControl.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(84, 53);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(84, 357);
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // listView1
            // 
            this.listView1.AutoArrange = false;
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.Location = new System.Drawing.Point(94, 64);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Scrollable = false;
            this.listView1.ShowGroups = false;
            this.listView1.Size = new System.Drawing.Size(64, 291);
            this.listView1.TabIndex = 33;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.SmallIcon;
            this.listView1.Visible = false;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // checkGsdSelection
            // 
            this.checkGsdSelection.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkGsdSelection.Image = ((System.Drawing.Image)(resources.GetObject("checkGsdSelection.Image")));
            this.checkGsdSelection.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkGsdSelection.Location = new System.Drawing.Point(6, 272);
            this.checkGsdSelection.Name = "checkGsdSelection";
            this.checkGsdSelection.Size = new System.Drawing.Size(71, 71);
            this.checkGsdSelection.TabIndex = 5;
            this.checkGsdSelection.UseVisualStyleBackColor = true;
            this.checkGsdSelection.CheckedChanged += new System.EventHandler(this.checkGsdSelection_CheckedChanged);
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 472);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.checkGsdSelection);
            this.Controls.Add(this.checkStatusDefinitions);
            this.Controls.Add(this.checkEventOptions);
            this.Controls.Add(this.checkStandardOptions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelIdent2);
            this.Controls.Add(this.labelIdent1);
            this.Controls.Add(this.pictureRight);
            this.Controls.Add(this.pictureLeft);
            this.Controls.Add(this.identControl);
            this.Controls.Add(this.axisFdtStatusBar2Ctrl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Shown += new System.EventHandler(this.Options_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Options_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
