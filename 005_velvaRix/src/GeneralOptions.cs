/*
 * Borderless options form that switches the UI language and chooses the diagnosis channel the main
 * dialog uses: a cube address, a module on that cube, a channel and a baud rate. The module,
 * channel and baud controls are backed by parallel lists (m_lstModules, m_lstBaud), so a list
 * index maps straight to an enum value, and Apply copies the chosen values into public fields of
 * m_mainDialog and posts NetCubeInfoChanged. Device data arrives asynchronously: Refresh sends
 * SearchNetCubes, the reply comes back through SendMessage as NetCubeList, selecting a cube sends
 * SearchNetCubeModules, and the NetCubeModuleList reply fills the modules. While
 * m_bInitNetCubeInfo is set, each reply also reselects the previously applied cube, module,
 * channel and baud, and the cycle ends in listModules_SelectedIndexChanged or as soon as a match
 * is missing. In fixed-info mode the user types the address and picks a slot instead, and the
 * module list shows a fixed catalogue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;

using System.ComponentModel;
using System.Windows.Forms;


namespace velvaRix
{
    /// <summary>
    /// Derives from DialogTranslationBase, which supplies m_lstDlgObjects and the base
    /// OnLanguageChanged. The public m_mainDialog field must be assigned by the owner before the
    /// form is shown, because several handlers use it directly.
    /// </summary>
    public class GeneralOptions : DialogTranslationBase
    {

        /// <summary>
        /// Builds the controls, then registers the form and its captioned controls in
        /// m_lstDlgObjects for the base class. comboIP, textIP, comboPos, the two list boxes and
        /// comboBaudrate are not registered.
        /// </summary>
        public GeneralOptions()
        {
            InitializeComponent();
			
			m_lstDlgObjects.Add(this);
			m_lstDlgObjects.Add(groupLanguage);
			m_lstDlgObjects.Add(radioGerman);
			m_lstDlgObjects.Add(radioEnglish);
			m_lstDlgObjects.Add(groupCommunication);
			m_lstDlgObjects.Add(labelIP);
			m_lstDlgObjects.Add(checkFixedInfo);
			m_lstDlgObjects.Add(labelModules);
			m_lstDlgObjects.Add(labelChannels);
            m_lstDlgObjects.Add(labelBaudrate);
			m_lstDlgObjects.Add(buttonRefresh);
			m_lstDlgObjects.Add(buttonChange);
			
            // Runs after InitializeComponent because it sets the radio buttons. If the UI culture
            // is German, checking radioGerman fires language_CheckedChanged while m_mainDialog is
            // still null, so only the culture is re-applied and no one is notified.
            InitLanguage();
            // textIP and comboPos sit where comboIP and the top of listModules are; they start
            // hidden, and only checkFixedInfo_CheckedChanged swaps them in.
            textIP.Visible = false;
            comboPos.Visible = false;
            // Eight slot entries. A chosen index i is stored as position i + 1, so "3." at index 2
            // gives m_byNcModulePos 3.
            comboPos.Items.Add("1.");
            comboPos.Items.Add("2.");
            comboPos.Items.Add("3.");
            comboPos.Items.Add("4.");
            comboPos.Items.Add("5.");
            comboPos.Items.Add("6.");
            comboPos.Items.Add("7.");
            comboPos.Items.Add("8.");
            // Gives comboPos a selection before fixed mode is ever entered.
            comboPos.SelectedIndex = 0;
		}

		/// <summary>
		/// Releases the designer components only on explicit disposal, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioGerman;
        private System.Windows.Forms.RadioButton radioEnglish;
        private System.Windows.Forms.GroupBox groupLanguage;
        private System.Windows.Forms.GroupBox groupCommunication;
        private System.Windows.Forms.Label labelIP;
        private System.Windows.Forms.ComboBox comboIP;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Label labelModules;
        private System.Windows.Forms.ListBox listModules;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.ListBox listChannels;
        private System.Windows.Forms.Label labelChannels;
        private System.Windows.Forms.ComboBox comboBaudrate;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.CheckBox checkFixedInfo;
        /// <summary>
        /// Typed address for fixed mode. It also receives the dotted form of the selected or
        /// applied cube, so switching modes keeps the current address.
        /// </summary>
        private System.Windows.Forms.TextBox textIP;
        /// <summary>
        /// Slot selector shown only in fixed mode; its index + 1 becomes the module position on
        /// Apply.
        /// </summary>
        private System.Windows.Forms.ComboBox comboPos;

        /// <summary>
        /// Only radioGerman has a CheckedChanged handler. Both radios share groupLanguage, so
        /// moving the check between them always flips radioGerman too, and that one handler sees
        /// every user language change. textIP and comboIP share one location, as do comboPos and
        /// the left end of listModules.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioGerman = new System.Windows.Forms.RadioButton();
            this.radioEnglish = new System.Windows.Forms.RadioButton();
            this.groupLanguage = new System.Windows.Forms.GroupBox();
            this.groupCommunication = new System.Windows.Forms.GroupBox();
            this.comboPos = new System.Windows.Forms.ComboBox();
            this.textIP = new System.Windows.Forms.TextBox();
            this.checkFixedInfo = new System.Windows.Forms.CheckBox();
            this.comboBaudrate = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.buttonChange = new System.Windows.Forms.Button();
            this.listChannels = new System.Windows.Forms.ListBox();
            this.labelChannels = new System.Windows.Forms.Label();
            this.listModules = new System.Windows.Forms.ListBox();
            this.labelModules = new System.Windows.Forms.Label();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.comboIP = new System.Windows.Forms.ComboBox();
            this.labelIP = new System.Windows.Forms.Label();
            this.groupLanguage.SuspendLayout();
            this.groupCommunication.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGerman
            // 
            this.radioGerman.Location = new System.Drawing.Point(15, 49);
            this.radioGerman.Name = "radioGerman";
            this.radioGerman.Size = new System.Drawing.Size(123, 24);
            this.radioGerman.TabIndex = 1;
            this.radioGerman.TabStop = true;
            this.radioGerman.Text = "German";
            this.radioGerman.UseVisualStyleBackColor = true;
            this.radioGerman.CheckedChanged += new System.EventHandler(this.language_CheckedChanged);
            // 
            // radioEnglish
            // 
            this.radioEnglish.Location = new System.Drawing.Point(15, 19);
            this.radioEnglish.Name = "radioEnglish";
            this.radioEnglish.Size = new System.Drawing.Size(123, 24);
            this.radioEnglish.TabIndex = 0;
            this.radioEnglish.TabStop = true;
            this.radioEnglish.Text = "English";
            this.radioEnglish.UseVisualStyleBackColor = true;
            // 
            // groupLanguage
            // 
            this.groupLanguage.Controls.Add(this.radioGerman);
            this.groupLanguage.Controls.Add(this.radioEnglish);
            this.groupLanguage.Location = new System.Drawing.Point(12, 12);
            this.groupLanguage.Name = "groupLanguage";
            this.groupLanguage.Size = new System.Drawing.Size(146, 278);
            this.groupLanguage.TabIndex = 0;
            this.groupLanguage.TabStop = false;
            this.groupLanguage.Text = "Language";
            // 
            // groupCommunication
            // 
            this.groupCommunication.Controls.Add(this.comboPos);
            this.groupCommunication.Controls.Add(this.textIP);
            this.groupCommunication.Controls.Add(this.checkFixedInfo);
            this.groupCommunication.Controls.Add(this.comboBaudrate);
            this.groupCommunication.Controls.Add(this.labelBaudrate);
            this.groupCommunication.Controls.Add(this.buttonChange);
            this.groupCommunication.Controls.Add(this.listChannels);
            this.groupCommunication.Controls.Add(this.labelChannels);
            this.groupCommunication.Controls.Add(this.listModules);
            this.groupCommunication.Controls.Add(this.labelModules);
            this.groupCommunication.Controls.Add(this.buttonRefresh);
            this.groupCommunication.Controls.Add(this.comboIP);
            this.groupCommunication.Controls.Add(this.labelIP);
            this.groupCommunication.Location = new System.Drawing.Point(164, 12);
            this.groupCommunication.Name = "groupCommunication";
            this.groupCommunication.Size = new System.Drawing.Size(423, 278);
            this.groupCommunication.TabIndex = 1;
            this.groupCommunication.TabStop = false;
            this.groupCommunication.Text = "Diagnosis Channel";
            // 
            // comboPos
            // 
            this.comboPos.FormattingEnabled = true;
            this.comboPos.Location = new System.Drawing.Point(84, 49);
            this.comboPos.Name = "comboPos";
            this.comboPos.Size = new System.Drawing.Size(37, 21);
            this.comboPos.TabIndex = 3;
            // 
            // textIP
            // 
            this.textIP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textIP.Location = new System.Drawing.Point(84, 22);
            this.textIP.Multiline = true;
            this.textIP.Name = "textIP";
            this.textIP.Size = new System.Drawing.Size(160, 21);
            this.textIP.TabIndex = 0;
            this.textIP.TextChanged += new System.EventHandler(this.textIP_TextChanged);
            // 
            // checkFixedInfo
            // 
            this.checkFixedInfo.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkFixedInfo.Location = new System.Drawing.Point(251, 49);
            this.checkFixedInfo.Name = "checkFixedInfo";
            this.checkFixedInfo.Size = new System.Drawing.Size(166, 17);
            this.checkFixedInfo.TabIndex = 4;
            this.checkFixedInfo.Text = "Use fix NexCube information";
            this.checkFixedInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkFixedInfo.UseVisualStyleBackColor = true;
            this.checkFixedInfo.CheckedChanged += new System.EventHandler(this.checkFixedInfo_CheckedChanged);
            // 
            // comboBaudrate
            // 
            this.comboBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaudrate.FormattingEnabled = true;
            this.comboBaudrate.Location = new System.Drawing.Point(84, 186);
            this.comboBaudrate.Name = "comboBaudrate";
            this.comboBaudrate.Size = new System.Drawing.Size(160, 21);
            this.comboBaudrate.TabIndex = 7;
            this.comboBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBaudrate_SelectedIndexChanged);
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.Location = new System.Drawing.Point(6, 189);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Size = new System.Drawing.Size(72, 18);
            this.labelBaudrate.TabIndex = 6;
            this.labelBaudrate.Text = "Baudrate";
            this.labelBaudrate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(320, 235);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(85, 23);
            this.buttonChange.TabIndex = 8;
            this.buttonChange.Text = "Apply";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // listChannels
            // 
            this.listChannels.FormattingEnabled = true;
            this.listChannels.Location = new System.Drawing.Point(84, 137);
            this.listChannels.Name = "listChannels";
            this.listChannels.Size = new System.Drawing.Size(160, 43);
            this.listChannels.TabIndex = 6;
            this.listChannels.SelectedIndexChanged += new System.EventHandler(this.listChannels_SelectedIndexChanged);
            // 
            // labelChannels
            // 
            this.labelChannels.Location = new System.Drawing.Point(6, 137);
            this.labelChannels.Name = "labelChannels";
            this.labelChannels.Size = new System.Drawing.Size(72, 18);
            this.labelChannels.TabIndex = 4;
            this.labelChannels.Text = "Channels";
            this.labelChannels.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // listModules
            // 
            this.listModules.FormattingEnabled = true;
            this.listModules.Location = new System.Drawing.Point(84, 49);
            this.listModules.Name = "listModules";
            this.listModules.Size = new System.Drawing.Size(160, 82);
            this.listModules.TabIndex = 3;
            this.listModules.SelectedIndexChanged += new System.EventHandler(this.listModules_SelectedIndexChanged);
            // 
            // labelModules
            // 
            this.labelModules.Location = new System.Drawing.Point(6, 49);
            this.labelModules.Name = "labelModules";
            this.labelModules.Size = new System.Drawing.Size(72, 18);
            this.labelModules.TabIndex = 2;
            this.labelModules.Text = "Modules";
            this.labelModules.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(250, 20);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this.buttonRefresh.TabIndex = 1;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // comboIP
            // 
            this.comboIP.BackColor = System.Drawing.SystemColors.Window;
            this.comboIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIP.FormattingEnabled = true;
            this.comboIP.Location = new System.Drawing.Point(84, 22);
            this.comboIP.Name = "comboIP";
            this.comboIP.Size = new System.Drawing.Size(160, 21);
            this.comboIP.TabIndex = 1;
            this.comboIP.SelectedIndexChanged += new System.EventHandler(this.comboIP_SelectedIndexChanged);
            // 
            // labelIP
            // 
            this.labelIP.Location = new System.Drawing.Point(6, 25);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(72, 18);
            this.labelIP.TabIndex = 0;
            this.labelIP.Text = "IP";
            this.labelIP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GeneralOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 306);
            this.Controls.Add(this.groupCommunication);
            this.Controls.Add(this.groupLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GeneralOptions";
            this.Shown += new System.EventHandler(this.GeneralOptions_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GeneralOptions_FormClosing);
            this.groupLanguage.ResumeLayout(false);
            this.groupCommunication.ResumeLayout(false);
            this.groupCommunication.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Members

        /// <summary>
        /// Owner of the applied configuration. It supplies the cube list, the fields that Apply
        /// writes, and the request and message channel used by the search steps.
        /// </summary>
        public MainDialog m_mainDialog = null;
        /// <summary>
        /// Module enum values in the same order as the listModules items, so
        /// listModules.SelectedIndex indexes it directly. In fixed mode it holds the fixed
        /// catalogue instead of the detected modules.
        /// </summary>
        private List<MainDialog.NCModule> m_lstModules = new List<MainDialog.NCModule>();
        /// <summary>
        /// Modules reported by the selected cube. They are kept apart from m_lstModules so that
        /// leaving fixed mode can restore them and Apply can hand them to the main dialog.
        /// </summary>
        private List<MainDialog.NCModule> m_lstDetectedModules = new List<MainDialog.NCModule>();
        /// <summary>
        /// Baud enum values parallel to the comboBaudrate items.
        /// </summary>
        private List<MainDialog.NCBaud> m_lstBaud = new List<MainDialog.NCBaud>();
        /// <summary>
        /// Mirrors whether Apply is allowed, so SetOnline re-enables buttonChange after going
        /// offline only when a full selection exists.
        /// </summary>
        private bool m_bChangeEnabled = false;
        /// <summary>
        /// True during a Refresh cycle. It makes SendMessage and listModules_SelectedIndexChanged
        /// reselect the applied configuration as replies arrive, and it is cleared when the cycle
        /// ends.
        /// </summary>
        private bool m_bInitNetCubeInfo = false;
        /// <summary>
        /// False while a Refresh cycle runs, which keeps SetOnline from re-enabling Refresh and the
        /// fixed-info box mid-cycle.
        /// </summary>
        private bool m_bRefreshEnabled = true;
        private bool m_bRefreshAllInfos = false;
        /// <summary>
        /// Set while code changes comboIP, so comboIP_SelectedIndexChanged does not treat the
        /// change as a user pick and start a module search.
        /// </summary>
        private bool m_bPleaseWait = false;
        /// <summary>
        /// Fieldbus type derived from the module last mapped by ShowNetCubeChannels or
        /// ShowCurrentNetCubeInfo; Apply copies it to the main dialog.
        /// </summary>
        private MainDialog.eFieldbusType m_moduleType;
        /// <summary>
        /// Last textIP text that passed ValidateIpString; an invalid edit reverts to it. The
        /// starting value parses as valid, so a revert never loops.
        /// </summary>
        private string m_sOldIpString = "0.0.0.0";
        #endregion


        #region Windows.Forms implementation

        /// <summary>
        /// Runs at display time rather than in the constructor because it reads m_mainDialog, which
        /// is still null during construction.
        /// </summary>
        private void GeneralOptions_Shown(object sender, EventArgs e)
        {
            if (m_mainDialog == null)
                return;
            // The icon follows the current fieldbus type. One-channel PA, FF and PA-diag types
            // share the PA1 icon, and two- and four-channel types share the PA2 icon; any other
            // type keeps the form's existing icon.
            if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
                this.Icon = MainDialog.m_icoDPMon;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
                this.Icon = MainDialog.m_icoDPMonRep;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
                this.Icon = MainDialog.m_icoPbMaster;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1
                || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1
                || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA
                || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                this.Icon = MainDialog.m_icoPA1Mon;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2
                || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2
                || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA
                || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA
                || m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                this.Icon = MainDialog.m_icoPA2Mon;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                this.Icon = MainDialog.m_icoPNMon;
            // The children are also hidden one by one, so they stay hidden even if the group is
            // made visible later.
            if ((!m_mainDialog.m_bStandAlone) || (m_mainDialog.m_bNotLicensed))
            {
                // !!! without NetCube there is no communication and no info !!!
                groupCommunication.Visible = false;
                labelIP.Visible = false;
                comboIP.Visible = false;
                checkFixedInfo.Visible = false;
                buttonRefresh.Visible = false;
                labelModules.Visible = false;
                listModules.Visible = false;
                buttonChange.Visible = false;
                listChannels.Visible = false;
                labelChannels.Visible = false;
                labelBaudrate.Visible = false;
            }
            else
            {
                // Fills the controls from the configuration the main dialog already holds, without
                // sending a request to the device.
                ShowCurrentNetCubeInfo();
            }
            // Re-applies the language after the visibility changes, then repaints.
            OnLanguageChanged();
        }

        private void GeneralOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Stores the new culture in the static MainDialog.m_currentCulture and sets it as the
        /// application culture and this thread's UI culture. If neither radio is checked, the
        /// culture is left as it is, but the main dialog is still told.
        /// </summary>
        private void language_CheckedChanged(object sender, EventArgs e)
        {
            if (radioEnglish.Checked)
            {
                MainDialog.m_currentCulture = new CultureInfo(MainDialog.m_sEnglishCulture);
                Application.CurrentCulture = MainDialog.m_currentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = MainDialog.m_currentCulture;
            }
            if (radioGerman.Checked)
            {
                MainDialog.m_currentCulture = new CultureInfo(MainDialog.m_sGermanCulture);
                Application.CurrentCulture = MainDialog.m_currentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = MainDialog.m_currentCulture;
            }
            // This is null during construction (see InitLanguage), so the main dialog is only
            // notified of changes made after the owner wires the form up.
            if (m_mainDialog != null)
                m_mainDialog.OnLanguageChanged();
        }

        /// <summary>
        /// Starts a full re-scan. Apply stays off until the scan ends and a complete selection
        /// passes the selection handlers again.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            buttonChange.Enabled = false;
            m_bChangeEnabled = false;
            InitNetCubeInfo();
        }

        /// <summary>
        /// Fires both for user picks and for the selections that SendMessage and
        /// ShowCurrentNetCubeInfo make. The please-wait placeholder and cached reselections are
        /// skipped through m_bPleaseWait.
        /// </summary>
        private void comboIP_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bPleaseWait)
                return;
            // The combo index is used as an index into m_mainDialog.m_lstNetCubes, so the combo
            // items must list the same cubes in the same order. An out-of-range index skips the
            // address update.
            if ((comboIP.SelectedIndex >= 0) && (comboIP.SelectedIndex < m_mainDialog.m_lstNetCubes.Count))
            {
                // The address is formatted with MainDialog's LoByte/HiByte/LoWord/HiWord helpers
                // in the same low-to-high order in which ValidateIpString packs the octets, so the
                // text and dwIP round-trip.
                int ip = (int)m_mainDialog.m_lstNetCubes[comboIP.SelectedIndex].dwIP;
                textIP.Text = string.Format("{0}.{1}.{2}.{3}",
                    MainDialog.LoByte(MainDialog.LoWord(ip)), MainDialog.HiByte(MainDialog.LoWord(ip)),
                    MainDialog.LoByte(MainDialog.HiWord(ip)), MainDialog.HiByte(MainDialog.HiWord(ip)));
            }
            // Everything below the cube depends on it, so modules, channels and baud rates are
            // dropped and Apply is disabled before the new module search.
            listModules.Items.Clear();
            listModules.Refresh();
            m_lstModules.Clear();
            m_lstDetectedModules.Clear();
            listChannels.Items.Clear();
            listChannels.Refresh();
            comboBaudrate.Items.Clear();
            comboBaudrate.Refresh();
            m_lstBaud.Clear();
            buttonChange.Enabled = false;
            m_bChangeEnabled = false;
            // An index of -1, or one past the cube list, only leaves the module controls cleared.
            // Otherwise a SearchNetCubeModules request is sent, and its answer comes back through
            // SendMessage.
            ShowNetCubeModules(comboIP.SelectedIndex);
        }

        /// <summary>
        /// Called for user clicks and for selections set by SendMessage,
        /// checkFixedInfo_CheckedChanged and ShowCurrentNetCubeInfo.
        /// </summary>
        private void listModules_SelectedIndexChanged(object sender, EventArgs e)
        {
            listChannels.Items.Clear();
            listChannels.Refresh();
            comboBaudrate.Items.Clear();
            comboBaudrate.Refresh();
            m_lstBaud.Clear();
            buttonChange.Enabled = false;
            m_bChangeEnabled = false;
            // Rebuilds the channels and baud rates for the module at the new index; an index of -1
            // leaves them empty.
            ShowNetCubeChannels(listModules.SelectedIndex);
            // Last step of a Refresh cycle: the module reply matched the applied module, so the
            // applied channel and baud are reselected and the locked controls are released.
            if (m_bInitNetCubeInfo)
            {
                m_bInitNetCubeInfo = false;
                buttonRefresh.Enabled = true;
                checkFixedInfo.Enabled = true;
                m_bRefreshEnabled = true;
                // The stored channel is 1-based, so channel 2 selects index 1 ("... 1"). A value
                // of 0, or a channel past the list, leaves the selection that ShowNetCubeChannels
                // made.
                if ((m_mainDialog.m_byNcModuleChannel > 0) && (m_mainDialog.m_byNcModuleChannel - 1 < listChannels.Items.Count))
                    listChannels.SelectedIndex = m_mainDialog.m_byNcModuleChannel - 1;
                // Linear search for the stored baud. If it is not offered, the default chosen by
                // ShowNetCubeChannels stays.
                for (int i = 0; i < m_lstBaud.Count; i++)
                {
                    if (m_mainDialog.m_NcBaudRate == m_lstBaud[i])
                    {
                        comboBaudrate.SelectedIndex = i;
                        break;
                    }
                }
                comboIP.Enabled = true;
                listModules.Enabled = true;
                listChannels.Enabled = true;
                comboBaudrate.Enabled = true;
                comboIP.BackColor = SystemColors.Window;
                listModules.BackColor = SystemColors.Window;
                listChannels.BackColor = SystemColors.Window;
                comboBaudrate.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Apply needs a module, a channel and a baud. In fixed mode the typed address must also
        /// parse; otherwise a cube must be selected in comboIP. Any failed check turns Apply off.
        /// </summary>
        private void listChannels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((m_mainDialog == null) || (listModules.SelectedIndex < 0) || (listChannels.SelectedIndex < 0) ||
                (comboBaudrate.SelectedIndex < 0))
            {
                buttonChange.Enabled = false;
                m_bChangeEnabled = false;
                return;
            }
            if (checkFixedInfo.Checked)
            {
                uint dwIP = 0;
                if (!ValidateIpString(textIP.Text, ref dwIP))
                {
                    buttonChange.Enabled = false;
                    m_bChangeEnabled = false;
                    return;
                }
            }
            else if (comboIP.SelectedIndex < 0)
            {
                buttonChange.Enabled = false;
                m_bChangeEnabled = false;
                return;
            }
            RefreshControl();
        }

        /// <summary>
        /// Same gate as listChannels_SelectedIndexChanged. ShowNetCubeChannels sets the default
        /// baud before the channel, so this first call turns Apply off, and the later channel
        /// selection turns it on.
        /// </summary>
        private void comboBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((m_mainDialog == null) || (listModules.SelectedIndex < 0) || (listChannels.SelectedIndex < 0) ||
                (comboBaudrate.SelectedIndex < 0))
            {
                buttonChange.Enabled = false;
                m_bChangeEnabled = false;
                return;
            }
            if (checkFixedInfo.Checked)
            {
                uint dwIP = 0;
                if (!ValidateIpString(textIP.Text, ref dwIP))
                {
                    buttonChange.Enabled = false;
                    m_bChangeEnabled = false;
                    return;
                }
            }
            else if (comboIP.SelectedIndex < 0)
            {
                buttonChange.Enabled = false;
                m_bChangeEnabled = false;
                return;
            }
            RefreshControl();
        }

        /// <summary>
        /// Repeats only the selection checks, not the address checks, so callers must check the
        /// address first.
        /// </summary>
        private void RefreshControl()
        {
            if ((m_mainDialog == null) || (listModules.SelectedIndex < 0) || (listChannels.SelectedIndex < 0) ||
                (comboBaudrate.SelectedIndex < 0))
            {
                buttonChange.Enabled = false;
                m_bChangeEnabled = false;
                return;
            }
            // The flag is kept in step with the button for SetOnline.
            buttonChange.Enabled = true;
            m_bChangeEnabled = true;
        }

        /// <summary>
        /// Apply is disabled first and stays off even after success. It comes back only when a
        /// selection handler passes its checks again.
        /// </summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            buttonChange.Enabled = false;
            m_bChangeEnabled = false;
            // Indices are also checked against m_lstModules and m_lstBaud, the lists they are read
            // from below.
            if ((m_mainDialog == null) || (listModules.SelectedIndex < 0) || (listChannels.SelectedIndex < 0) ||
                (comboBaudrate.SelectedIndex < 0) || (listModules.SelectedIndex >= m_lstModules.Count)
                || (comboBaudrate.SelectedIndex >= m_lstBaud.Count))
                return;
            // Any failed check returns silently and leaves Apply disabled.
            if (checkFixedInfo.Checked)
            {
                uint dwIP = 0;
                if (!ValidateIpString(textIP.Text, ref dwIP))
                    return;
            }
            else if ((comboIP.SelectedIndex < 0) || (comboIP.SelectedIndex >= m_mainDialog.m_lstNetCubes.Count))
                return;
            // apply changes to main dialog
            if (checkFixedInfo.Checked)
            {
                // The address is parsed again and stored only if it is valid. The cube gets the
                // name "unknown", since no detected entry is involved. The slot comes from
                // comboPos, so index 0 is stored as position 1.
                uint dwIp = 0;
                // NetCube Id
                if (ValidateIpString(textIP.Text, ref dwIp))
                    m_mainDialog.m_NetCube = new MainDialog.NetCubeId(dwIp, "unknown");
                // module position
                if (comboPos.SelectedIndex >= 0)
                    m_mainDialog.m_byNcModulePos = (byte)(comboPos.SelectedIndex + 1);
            }
            else
            {
                // NetCube Id
                m_mainDialog.m_NetCube = m_mainDialog.m_lstNetCubes[comboIP.SelectedIndex];
                // module position
                m_mainDialog.m_byNcModulePos = Convert.ToByte(listModules.SelectedIndex + 1);
                // Detected mode takes the slot as list index + 1, so the detected module list
                // stands for slot order. The applied address is also copied into textIP, so fixed
                // mode starts from it.
                int ip = (int)m_mainDialog.m_NetCube.dwIP;
                textIP.Text = string.Format("{0}.{1}.{2}.{3}",
                    MainDialog.LoByte(MainDialog.LoWord(ip)), MainDialog.HiByte(MainDialog.LoWord(ip)),
                    MainDialog.LoByte(MainDialog.HiWord(ip)), MainDialog.HiByte(MainDialog.HiWord(ip)));
            }
            // module type
            m_mainDialog.m_NcModuleId = m_lstModules[listModules.SelectedIndex];
            // module channel
            m_mainDialog.m_byNcModuleChannel = Convert.ToByte(listChannels.SelectedIndex + 1);
            // module baudrate
            m_mainDialog.m_NcBaudRate = m_lstBaud[comboBaudrate.SelectedIndex];
            // fieldbus type
            m_mainDialog.m_eFieldbusType = m_moduleType;
            // list of detected modules
            m_mainDialog.m_lstNcModules.Clear();
            // Replaces the main dialog's module list with the modules detected by the last cube
            // search. In fixed mode this can be empty when no search has run.
            foreach (MainDialog.NCModule module in m_lstDetectedModules)
                m_mainDialog.m_lstNcModules.Add(module);
            // Posted only after every field is written, so the receiver sees a complete set of
            // values.
            m_mainDialog.SendMessage(new GeneralMessage(eGeneralMessageType.NetCubeInfoChanged));
        }

        /// <summary>
        /// Switches between typed address plus slot, and the detected cube and module lists.
        /// </summary>
        private void checkFixedInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkFixedInfo.Checked)
            {
                comboIP.Visible = false;
                buttonRefresh.Visible = false;
                textIP.Visible = true;
                comboPos.Visible = true;
                // The module list moves to the right of comboPos and keeps its right edge. With
                // the designer sizes, Left = 84 + 37 + 3 = 124 and Width = 244 - 124 = 120.
                listModules.Left = comboPos.Right + 3;
                listModules.Width = comboIP.Right - listModules.Left;
                listModules.Enabled = true;
                listModules.BackColor = SystemColors.Window;
                // Fixed mode offers 13 module types. The two Add sequences below must stay in the
                // same order so an index means the same module in both lists. ePbMonMaster1 and
                // eDPRep4ChanIO are not offered here.
                m_lstModules.Clear();
                m_lstModules.Add(MainDialog.NCModule.ePbMonDP);
                m_lstModules.Add(MainDialog.NCModule.ePbMonPA1Chan);
                m_lstModules.Add(MainDialog.NCModule.ePbMonPA2Chan);
                m_lstModules.Add(MainDialog.NCModule.ePbMonFF1Chan);
                m_lstModules.Add(MainDialog.NCModule.ePbMonFF2Chan);
                m_lstModules.Add(MainDialog.NCModule.eDPRep4Chan);
                m_lstModules.Add(MainDialog.NCModule.ePbMonMaster2);
                m_lstModules.Add(MainDialog.NCModule.ePbMonProfinet);
                m_lstModules.Add(MainDialog.NCModule.ePADiag1Chan320mA);
                m_lstModules.Add(MainDialog.NCModule.ePADiag2Chan100mA);
                m_lstModules.Add(MainDialog.NCModule.ePADiag2Chan320mA);
                m_lstModules.Add(MainDialog.NCModule.ePADiag4Chan100mA);
                m_lstModules.Add(MainDialog.NCModule.ePADiag1Chan320mAplus);
                listModules.Items.Clear();
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePbMonDP));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePbMonPA1Chan));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePbMonPA2Chan));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePbMonFF1Chan));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePbMonFF2Chan));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.eDPRep4Chan));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePbMonMaster2));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePbMonProfinet));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePADiag1Chan320mA));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePADiag2Chan100mA));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePADiag2Chan320mA));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePADiag4Chan100mA));
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCModule.ePADiag1Chan320mAplus));
                // Reselects the applied module if it is in the catalogue. Setting SelectedIndex
                // fires listModules_SelectedIndexChanged, which rebuilds the channels and baud
                // rates.
                for (int i = 0; i < m_lstModules.Count; i++)
                {
                    if (m_lstModules[i] == m_mainDialog.m_NcModuleId)
                    {
                        listModules.SelectedIndex = i;
                        break;
                    }
                }
                // A stored slot of 1 to 8 maps to index 0 to 7; any other value falls back to slot
                // 1.
                if ((m_mainDialog.m_byNcModulePos > 0) && (m_mainDialog.m_byNcModulePos <= comboPos.Items.Count))
                    comboPos.SelectedIndex = m_mainDialog.m_byNcModulePos - 1;
                else
                    comboPos.SelectedIndex = 0;
            }
            else
            {
                comboIP.Visible = true;
                buttonRefresh.Visible = true;
                textIP.Visible = false;
                comboPos.Visible = false;
                // Restores the designer layout: Left 84 and Width 160.
                listModules.Left = comboPos.Left;
                listModules.Width = comboIP.Right - comboIP.Left;
                m_lstModules.Clear();
                listModules.Items.Clear();
                // The detected modules come back from m_lstDetectedModules, so switching modes
                // does not need a new search.
                foreach (MainDialog.NCModule module in m_lstDetectedModules)
                {
                    m_lstModules.Add(module);
                    listModules.Items.Add(EnumDescrConverter.GetEnumDescr(module));
                }
                // The stored position picks the list entry, matching how Apply stores index + 1.
                if ((m_mainDialog.m_byNcModulePos > 0) && (m_mainDialog.m_byNcModulePos <= listModules.Items.Count))
                    listModules.SelectedIndex = m_mainDialog.m_byNcModulePos - 1;
                else if (listModules.Items.Count > 0)
                    listModules.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Validates on every change. Partial input such as "192.16" parses and is accepted, so
        /// typing works. A character other than a digit, a letter a-f or a dot, a segment over 255,
        /// a letter inside a segment, or a fourth dot reverts the text.
        /// </summary>
        private void textIP_TextChanged(object sender, EventArgs e)
        {
            uint ipAddress = 0;
            bool bValid = ValidateIpString(textIP.Text, ref ipAddress);
            if (!bValid)
            {
                // The caret position is saved and restored so the reverted text does not move the
                // cursor. Setting Text re-enters this handler with the old, valid string, which
                // ends the recursion.
                int iSelectionStart = textIP.SelectionStart;
                textIP.Text = m_sOldIpString;
                textIP.SelectionStart = iSelectionStart;
            }
            else
                m_sOldIpString = textIP.Text;
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Runs the base class language update, then repaints the form.
        /// </summary>
        public void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            this.Refresh();
        }

        /// <summary>
        /// Receives the asynchronous replies to the requests sent by ShowNetCubes and
        /// ShowNetCubeModules. The first switch always refreshes the lists. The second runs only
        /// during a Refresh cycle and reselects the applied cube or module, which chains into the
        /// next step.
        /// </summary>
        public void SendMessage(GeneralMessage message)
        {
            switch ((eGeneralMessageType)message.type)
            {
                // The combo is rebuilt from the message parameters, while its indices are later
                // resolved against m_mainDialog.m_lstNetCubes.
                case eGeneralMessageType.NetCubeList:
                    comboIP.Items.Clear();
                    comboIP.Refresh();
                    // An empty cube list still re-enables the controls. A refresh with no cubes
                    // goes on to the second phase, which ends it and unlocks Refresh and fixed info.
                    if (message.parameters.Count > 0)
                    {
                        foreach (object param in message.parameters)
                        {
                            MainDialog.NetCubeId cube = new MainDialog.NetCubeId(0, "");
                            // Parameters that are not a NetCubeId are skipped.
                            try { cube = (MainDialog.NetCubeId)param; }
                            catch { continue; }
                            int ip = (int)cube.dwIP;
                            comboIP.Items.Add(string.Format("{0}.{1}.{2}.{3}",
                                MainDialog.LoByte(MainDialog.LoWord(ip)), MainDialog.HiByte(MainDialog.LoWord(ip)),
                                MainDialog.LoByte(MainDialog.HiWord(ip)), MainDialog.HiByte(MainDialog.HiWord(ip))));
                        }
                        comboIP.Enabled = true;
                        listModules.Enabled = true;
                        listChannels.Enabled = true;
                        comboBaudrate.Enabled = true;
                        comboIP.BackColor = SystemColors.Window;
                        listModules.BackColor = SystemColors.Window;
                        listChannels.BackColor = SystemColors.Window;
                        comboBaudrate.BackColor = SystemColors.Window;
                    }
                    else
                    {
                        comboIP.Enabled = true;
                        listModules.Enabled = true;
                        listChannels.Enabled = true;
                        comboBaudrate.Enabled = true;
                        comboIP.BackColor = SystemColors.Window;
                        listModules.BackColor = SystemColors.Window;
                        listChannels.BackColor = SystemColors.Window;
                        comboBaudrate.BackColor = SystemColors.Window;
                    }
                    break;
                // Appends to m_lstModules and m_lstDetectedModules without clearing them.
                // ShowNetCubeModules clears both before it sends the request, so each reply starts
                // from empty.
                case eGeneralMessageType.NetCubeModuleList:
                    if (message.parameters.Count > 0)
                    {
                        listModules.Items.Clear();
                        foreach (object param in message.parameters)
                        {
                            MainDialog.NCModule module = MainDialog.NCModule.eModIdNone;
                            // Parameters of another type are skipped.
                            try { module = (MainDialog.NCModule)param; }
                            catch { continue; }
                            m_lstModules.Add(module);
                            m_lstDetectedModules.Add(module);
                            listModules.Items.Add(EnumDescrConverter.GetEnumDescr(module));
                        }
                        listModules.Enabled = true;
                        listChannels.Enabled = true;
                        comboBaudrate.Enabled = true;
                        listModules.BackColor = SystemColors.Window;
                        listChannels.BackColor = SystemColors.Window;
                        comboBaudrate.BackColor = SystemColors.Window;
                    }
                    else
                    {
                        // An empty reply leaves listModules as ShowNetCubeModules cleared it and
                        // only releases the controls.
                        listModules.Enabled = true;
                        listChannels.Enabled = true;
                        comboBaudrate.Enabled = true;
                        listModules.BackColor = SystemColors.Window;
                        listChannels.BackColor = SystemColors.Window;
                        comboBaudrate.BackColor = SystemColors.Window;
                    }
                    break;
            }
            // Outside a Refresh cycle, a reply only fills the lists.
            if (!m_bInitNetCubeInfo)
                return;
            switch ((eGeneralMessageType)message.type)
            {
                case eGeneralMessageType.NetCubeList:
                    {
                        int i = 0;
                        bool bIpFound = false;
                        // Finds the index of the applied cube in the main dialog's list by
                        // address; for example, an applied cube third in the list gives i = 2.
                        foreach (MainDialog.NetCubeId cube in m_mainDialog.m_lstNetCubes)
                        {
                            if (cube.dwIP == m_mainDialog.m_NetCube.dwIP)
                            {
                                bIpFound = true;
                                break;
                            }
                            i++;
                        }
                        // If the applied cube is not found, the first cube is used. An empty list
                        // ends the cycle here and releases Refresh and fixed info.
                        if (!bIpFound)
                        {
                            i = 0;
                            if (m_mainDialog.m_lstNetCubes.Count <= 0)
                            {
                                m_bInitNetCubeInfo = false;
                                buttonRefresh.Enabled = true;
                                checkFixedInfo.Enabled = true;
                                m_bRefreshEnabled = true;
                                return;
                            }
                        }
                        else
                        {
                            // The applied cube was found, so its address also goes into textIP.
                            int ip = (int)m_mainDialog.m_NetCube.dwIP;
                            textIP.Text = string.Format("{0}.{1}.{2}.{3}",
                                MainDialog.LoByte(MainDialog.LoWord(ip)), MainDialog.HiByte(MainDialog.LoWord(ip)),
                                MainDialog.LoByte(MainDialog.HiWord(ip)), MainDialog.HiByte(MainDialog.HiWord(ip)));
                        }
                        // comboIP stays greyed while the module search runs. After the Clear above
                        // its index was -1, so setting i is a change: it fires
                        // comboIP_SelectedIndexChanged, which sends SearchNetCubeModules.
                        comboIP.Enabled = false;
                        comboIP.BackColor = SystemColors.ButtonFace;
                        comboIP.SelectedIndex = i;
                    }
                    break;
                case eGeneralMessageType.NetCubeModuleList:
                    {
                        // The applied module must match in both type and slot. With m_NcModuleId =
                        // ePbMonPA2Chan and position 3, only a PA2 module at index 2 counts.
                        int i = 0;
                        bool bModuleFound = false;
                        foreach (MainDialog.NCModule module in m_lstModules)
                        {
                            if ((module == m_mainDialog.m_NcModuleId) && (i == (m_mainDialog.m_byNcModulePos - 1)))
                            {
                                bModuleFound = true;
                                break;
                            }
                            i++;
                        }
                        // No match ends the cycle and releases everything, with channels left
                        // empty until the user picks a module.
                        if (!bModuleFound)
                        {
                            m_bInitNetCubeInfo = false;
                            buttonRefresh.Enabled = true;
                            checkFixedInfo.Enabled = true;
                            m_bRefreshEnabled = true;
                            comboIP.Enabled = true;
                            listModules.Enabled = true;
                            listChannels.Enabled = true;
                            comboBaudrate.Enabled = true;
                            comboIP.BackColor = SystemColors.Window;
                            listModules.BackColor = SystemColors.Window;
                            listChannels.BackColor = SystemColors.Window;
                            comboBaudrate.BackColor = SystemColors.Window;
                            return;
                        }
                        // Selecting the module fires listModules_SelectedIndexChanged, which
                        // finishes the cycle because m_bInitNetCubeInfo is still set.
                        if (i < listModules.Items.Count)
                            listModules.SelectedIndex = i;
                    }
                    break;
            }
        }

        /// <summary>
        /// Locks the communication settings while online. When going offline, Apply, Refresh and
        /// the fixed-info box come back only if their flags allow it in the current state.
        /// </summary>
        public void SetOnline(bool bOnline)
        {
            groupCommunication.Enabled = !bOnline;
            if (m_bChangeEnabled)
                buttonChange.Enabled = !bOnline;
            else
                buttonChange.Enabled = false;
            if (m_bRefreshEnabled)
            {
                buttonRefresh.Enabled = !bOnline;
                checkFixedInfo.Enabled = !bOnline;
            }
            else
            {
                buttonRefresh.Enabled = false;
                checkFixedInfo.Enabled = false;
            }
        }
        #endregion


        #region Private methods

        /// <summary>
        /// The radios follow the current UI culture name; a culture that matches neither constant
        /// leaves both unchecked.
        /// </summary>
        private void InitLanguage()
        {
            if (Thread.CurrentThread.CurrentUICulture.Name == MainDialog.m_sEnglishCulture)
                radioEnglish.Checked = true;
            else
                radioEnglish.Checked = false;
            if (Thread.CurrentThread.CurrentUICulture.Name == MainDialog.m_sGermanCulture)
                radioGerman.Checked = true;
            else
                radioGerman.Checked = false;
        }

        /// <summary>
        /// First step of a Refresh. It shows a translated please-wait item in comboIP, clears
        /// everything below it, greys the controls and asks for a cube search; the reply arrives as
        /// NetCubeList in SendMessage.
        /// </summary>
        private void ShowNetCubes()
        {
            if (m_mainDialog == null)
                return;
            comboIP.Items.Clear();
            comboIP.Refresh();
            // m_bPleaseWait makes comboIP_SelectedIndexChanged ignore the selection of the
            // placeholder.
            m_bPleaseWait = true;
            comboIP.Items.Add(MainDialog.Translate("Id_PleaseWait"));
            comboIP.SelectedIndex = 0;
            m_bPleaseWait = false;
            listModules.Items.Clear();
            listModules.Refresh();
            m_lstModules.Clear();
            m_lstDetectedModules.Clear();
            listChannels.Items.Clear();
            listChannels.Refresh();
            comboBaudrate.Items.Clear();
            comboBaudrate.Refresh();
            m_lstBaud.Clear();
            buttonChange.Enabled = false;
            m_bChangeEnabled = false;
            comboIP.Enabled = false;
            listModules.Enabled = false;
            listChannels.Enabled = false;
            comboBaudrate.Enabled = false;
            comboIP.BackColor = SystemColors.ButtonFace;
            listModules.BackColor = SystemColors.ButtonFace;
            listChannels.BackColor = SystemColors.ButtonFace;
            comboBaudrate.BackColor = SystemColors.ButtonFace;
            // send comm request
            CommRequest request = new CommRequest(eCommRequestType.SearchNetCubes);
            m_mainDialog.SendCommRequest(request);
        }

        /// <summary>
        /// Asks the main dialog for the modules of the cube at iPos in m_mainDialog.m_lstNetCubes;
        /// the reply arrives as NetCubeModuleList in SendMessage.
        /// </summary>
        private void ShowNetCubeModules(int iPos)
        {
            listModules.Items.Clear();
            listModules.Refresh();
            m_lstModules.Clear();
            m_lstDetectedModules.Clear();
            // With an invalid index or no owner, the lists stay cleared and no request is sent.
            if ((m_mainDialog == null) || (iPos < 0) || (iPos >= m_mainDialog.m_lstNetCubes.Count))
                return;
            // These stay greyed until the reply re-enables them.
            listModules.Enabled = false;
            listChannels.Enabled = false;
            comboBaudrate.Enabled = false;
            listModules.BackColor = SystemColors.ButtonFace;
            listChannels.BackColor = SystemColors.ButtonFace;
            comboBaudrate.BackColor = SystemColors.ButtonFace;
            m_lstModules.Clear();
            m_lstDetectedModules.Clear();
            // send comm request
            CommRequest request = new CommRequest(eCommRequestType.SearchNetCubeModules);
            request.parameters.Add(m_mainDialog.m_lstNetCubes[iPos]);
            m_mainDialog.SendCommRequest(request);
        }
		
		/// <summary>
		/// Maps the module at iPos to its channel entries, the fieldbus type that Apply will store,
		/// and the baud choices. Channel labels count from 0 while the stored channel counts from
		/// 1, so "... 0" is stored as channel 1.
		/// </summary>
		private void ShowNetCubeChannels(int iPos)
		{
		    listChannels.Items.Clear();
		    listChannels.Refresh();
		    comboBaudrate.Items.Clear();
		    comboBaudrate.Refresh();
		    m_lstBaud.Clear();
		    if ((m_mainDialog == null) || (iPos < 0) || (iPos >= m_lstModules.Count))
		        return;
		    string sChannelId = MainDialog.Translate("Id_ChannelId");
		    sChannelId += " ";
		    // Only the DP monitor gets a list of fixed baud rates; every other mapped module gets
		    // the single automatic entry.
		    bool bAutodetect = true;
		    switch (m_lstModules[iPos])
		    {
		        case MainDialog.NCModule.ePbMonDP:
		            listChannels.Items.Add(sChannelId + "0");
		            bAutodetect = false;
		            m_moduleType = MainDialog.eFieldbusType.Profibus_DP;
		            break;
		        case MainDialog.NCModule.ePbMonPA1Chan:
		            listChannels.Items.Add(sChannelId + "0");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_PA_1;
		            break;
		        case MainDialog.NCModule.ePbMonPA2Chan:
		            listChannels.Items.Add(sChannelId + "0");
		            listChannels.Items.Add(sChannelId + "1");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_PA_2;
		            break;
		        case MainDialog.NCModule.ePbMonFF1Chan:
		            listChannels.Items.Add(sChannelId + "0");
		            m_moduleType = MainDialog.eFieldbusType.FoundationFieldbus_1;
		            break;
		        case MainDialog.NCModule.ePbMonFF2Chan:
		            listChannels.Items.Add(sChannelId + "0");
		            listChannels.Items.Add(sChannelId + "1");
		            m_moduleType = MainDialog.eFieldbusType.FoundationFieldbus_2;
		            break;
		        case MainDialog.NCModule.ePbMonProfinet:
		            listChannels.Items.Add(sChannelId + "0");
		            m_moduleType = MainDialog.eFieldbusType.Profinet;
		            break;
		        case MainDialog.NCModule.ePADiag1Chan320mA:
		            listChannels.Items.Add(sChannelId + "0");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA;
		            break;
		        case MainDialog.NCModule.ePADiag2Chan100mA:
		            listChannels.Items.Add(sChannelId + "0");
		            listChannels.Items.Add(sChannelId + "1");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA;
		            break;
		        case MainDialog.NCModule.ePADiag2Chan320mA:
		            listChannels.Items.Add(sChannelId + "0");
		            listChannels.Items.Add(sChannelId + "1");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA;
		            break;
		        case MainDialog.NCModule.ePADiag4Chan100mA:
		            listChannels.Items.Add(sChannelId + "0");
		            listChannels.Items.Add(sChannelId + "1");
		            listChannels.Items.Add(sChannelId + "2");
		            listChannels.Items.Add(sChannelId + "3");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA;
		            break;
		        case MainDialog.NCModule.ePADiag1Chan320mAplus:
		            listChannels.Items.Add(sChannelId + "0");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus;
		            break;
		        case MainDialog.NCModule.eDPRep4Chan:
		            listChannels.Items.Add(sChannelId + "0");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_DP_Repeater;
		            break;
		        case MainDialog.NCModule.eDPRep4ChanIO:
		            listChannels.Items.Add(sChannelId + "0");
                    m_moduleType = MainDialog.eFieldbusType.Profibus_DP_Repeater;
		            break;
		        case MainDialog.NCModule.ePbMonMaster1:
		            listChannels.Items.Add(sChannelId + "0");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_Master;
		            break;
		        case MainDialog.NCModule.ePbMonMaster2:
		            listChannels.Items.Add(sChannelId + "0");
		            listChannels.Items.Add(sChannelId + "1");
		            m_moduleType = MainDialog.eFieldbusType.Profibus_Master;
		            break;
		        // For an unmapped module, channels and baud stay empty and m_moduleType keeps its
		        // previous value.
		        default:
		            return;
		    }
		    // baudrate
		    if (bAutodetect)
		    {
		        comboBaudrate.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCBaud.eAuto));
		        m_lstBaud.Add(MainDialog.NCBaud.eAuto);
		        comboBaudrate.SelectedIndex = 0;
		    }
		    else
		    {
		        // Enum.GetValues returns the values sorted by unsigned magnitude, so the rates
		        // appear in ascending order of their underlying values. Values of 255 or below are
		        // left out.
		        for (int i = 0; i < Enum.GetValues(typeof(MainDialog.NCBaud)).Length; i++)
		        {
		            MainDialog.NCBaud baudrate = (MainDialog.NCBaud)Enum.GetValues(typeof(MainDialog.NCBaud)).GetValue(i);
		            if ((uint)baudrate > 255u)
		            {
		                comboBaudrate.Items.Add(EnumDescrConverter.GetEnumDescr(baudrate));
		                m_lstBaud.Add(baudrate);
						// e93750 is preselected. It is set before the channel below, so when the
						// channel selection fires its handler, both selections exist and Apply can
						// be enabled.
						if (baudrate == MainDialog.NCBaud.e93750)
							comboBaudrate.SelectedIndex = comboBaudrate.Items.Count - 1;
		            }
		        }
		    }
		    // A stored channel of 2 selects index 1; 0 or an out-of-range value picks the first
		    // channel.
		    if (listChannels.Items.Count > 0)
		    {
		        if ((m_mainDialog.m_byNcModuleChannel > 0) && (m_mainDialog.m_byNcModuleChannel - 1 < listChannels.Items.Count))
		            listChannels.SelectedIndex = m_mainDialog.m_byNcModuleChannel - 1;
		        else
		            listChannels.SelectedIndex = 0;
		    }
        }

        /// <summary>
        /// Marks a Refresh cycle and locks Refresh, fixed info and Apply until SendMessage or
        /// listModules_SelectedIndexChanged ends it.
        /// </summary>
        private void InitNetCubeInfo()
        {
            if (m_mainDialog == null)
                return;
            m_bInitNetCubeInfo = true;
            m_bRefreshAllInfos = true;
            buttonRefresh.Enabled = false;
            checkFixedInfo.Enabled = false;
            buttonChange.Enabled = false;
            m_bRefreshEnabled = false;
            ShowNetCubes();
        }

        /// <summary>
        /// Shows the configuration the main dialog already holds: the cube list, the applied cube,
        /// the recorded modules, and the module, channel and baud. It sends no requests.
        /// </summary>
        private void ShowCurrentNetCubeInfo()
        {
            if (m_mainDialog == null)
                return;
            m_bRefreshAllInfos = true;
            buttonChange.Enabled = false;
            comboIP.Items.Clear();
            comboIP.Enabled = true;
            comboIP.BackColor = SystemColors.Window;
            listModules.Items.Clear();
            listModules.Enabled = true;
            listModules.BackColor = SystemColors.Window;
            m_lstModules.Clear();
            m_lstDetectedModules.Clear();
            listChannels.Items.Clear();
            listChannels.Enabled = true;
            listChannels.BackColor = SystemColors.Window;
            comboBaudrate.Items.Clear();
            comboBaudrate.Enabled = true;
            comboBaudrate.BackColor = SystemColors.Window;
            // The combo follows the order of m_mainDialog.m_lstNetCubes, so combo index and list
            // index stay aligned.
            foreach (MainDialog.NetCubeId cube in m_mainDialog.m_lstNetCubes)
            {
                int ip = (int)cube.dwIP;
                comboIP.Items.Add(string.Format("{0}.{1}.{2}.{3}",
                    MainDialog.LoByte(MainDialog.LoWord(ip)), MainDialog.HiByte(MainDialog.LoWord(ip)),
                    MainDialog.LoByte(MainDialog.HiWord(ip)), MainDialog.HiByte(MainDialog.HiWord(ip))));
            }
            // An address of 0 means no applied cube, so the method stops after filling the cube
            // list.
            if (m_mainDialog.m_NetCube.dwIP > 0)
            {
                int ip = (int)m_mainDialog.m_NetCube.dwIP;
                string sIp = string.Format("{0}.{1}.{2}.{3}",
                    MainDialog.LoByte(MainDialog.LoWord(ip)), MainDialog.HiByte(MainDialog.LoWord(ip)),
                    MainDialog.LoByte(MainDialog.HiWord(ip)), MainDialog.HiByte(MainDialog.HiWord(ip)));
                // With no known cubes, the applied cube is added to both the combo and the list.
                // SelectedIndex is set before the list Add, so the fired comboIP handler sees an
                // empty list and sends no module search.
                if (comboIP.Items.Count == 0)
                {
                    comboIP.Items.Add(sIp);
                    comboIP.SelectedIndex = 0;
                    m_mainDialog.m_lstNetCubes.Add(m_mainDialog.m_NetCube);
                }
                // m_bPleaseWait keeps this selection from starting a module search.
                if (comboIP.Items.Contains(sIp))
                {
                    m_bPleaseWait = true;
                    comboIP.SelectedIndex = comboIP.Items.IndexOf(sIp);
                    m_bPleaseWait = false;
                }
				textIP.Text = string.Format("{0}.{1}.{2}.{3}",
					MainDialog.LoByte(MainDialog.LoWord(ip)), MainDialog.HiByte(MainDialog.LoWord(ip)),
					MainDialog.LoByte(MainDialog.HiWord(ip)), MainDialog.HiByte(MainDialog.HiWord(ip)));
            }
            else
            {
                return;
            }
            // The module list comes from m_mainDialog.m_lstNcModules, which Apply fills from the
            // detected modules.
            foreach (MainDialog.NCModule module in m_mainDialog.m_lstNcModules)
            {
                m_lstDetectedModules.Add(module);
                m_lstModules.Add(module);
                listModules.Items.Add(EnumDescrConverter.GetEnumDescr(module));
            }
            // A module id of 0 skips the channel and baud restore. Selecting the stored position
            // fires listModules_SelectedIndexChanged; the channels are then rebuilt here from the
            // applied module id rather than from the list entry.
            if ((uint)m_mainDialog.m_NcModuleId != 0)
            {
                if ((m_mainDialog.m_byNcModulePos > 0) && (m_mainDialog.m_byNcModulePos <= listModules.Items.Count))
                    listModules.SelectedIndex = m_mainDialog.m_byNcModulePos - 1;
                else if (listModules.Items.Count > 0)
                    listModules.SelectedIndex = 0;
                listChannels.Items.Clear();
                string sChannelId = MainDialog.Translate("Id_ChannelId");
                sChannelId += " ";
                bool bAutodetect = true;
                // bCancel marks a module id with no channel mapping; channel and baud then stay as
                // the selection handler left them.
                bool bCancel = false;
                switch (m_mainDialog.m_NcModuleId)
                {
                    case MainDialog.NCModule.ePbMonDP:
                        listChannels.Items.Add(sChannelId + "0");
                        bAutodetect = false;
                        m_moduleType = MainDialog.eFieldbusType.Profibus_DP;
                        break;
                    case MainDialog.NCModule.ePbMonPA1Chan:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_PA_1;
                        break;
                    case MainDialog.NCModule.ePbMonPA2Chan:
                        listChannels.Items.Add(sChannelId + "0");
                        listChannels.Items.Add(sChannelId + "1");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_PA_2;
                        break;
                    case MainDialog.NCModule.ePbMonFF1Chan:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.FoundationFieldbus_1;
                        break;
                    case MainDialog.NCModule.ePbMonFF2Chan:
                        listChannels.Items.Add(sChannelId + "0");
                        listChannels.Items.Add(sChannelId + "1");
                        m_moduleType = MainDialog.eFieldbusType.FoundationFieldbus_2;
                        break;
                    case MainDialog.NCModule.ePbMonProfinet:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.Profinet;
                        break;
                    case MainDialog.NCModule.ePADiag1Chan320mA:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA;
                        break;
                    case MainDialog.NCModule.ePADiag2Chan100mA:
                        listChannels.Items.Add(sChannelId + "0");
                        listChannels.Items.Add(sChannelId + "1");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA;
                        break;
                    case MainDialog.NCModule.ePADiag2Chan320mA:
                        listChannels.Items.Add(sChannelId + "0");
                        listChannels.Items.Add(sChannelId + "1");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA;
                        break;
                    case MainDialog.NCModule.ePADiag4Chan100mA:
                        listChannels.Items.Add(sChannelId + "0");
                        listChannels.Items.Add(sChannelId + "1");
                        listChannels.Items.Add(sChannelId + "2");
                        listChannels.Items.Add(sChannelId + "3");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA;
                        break;
                    case MainDialog.NCModule.ePADiag1Chan320mAplus:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus;
                        break;
                    case MainDialog.NCModule.eDPRep4Chan:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_DP_Repeater;
                        break;
                    case MainDialog.NCModule.eDPRep4ChanIO:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_DP_Repeater;
                        break;
                    case MainDialog.NCModule.ePbMonMaster1:
                        listChannels.Items.Add(sChannelId + "0");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_Master;
                        break;
                    case MainDialog.NCModule.ePbMonMaster2:
                        listChannels.Items.Add(sChannelId + "0");
                        listChannels.Items.Add(sChannelId + "1");
                        m_moduleType = MainDialog.eFieldbusType.Profibus_Master;
                        break;
                    default:
                        bCancel = true;
                        break;
                }
                if (!bCancel)
                {
                    listChannels.Enabled = true;
                    listChannels.BackColor = SystemColors.Window;
                    // A stored channel of 2 selects index 1; a stored 0 gives -1, which clears the
                    // selection.
                    if (m_mainDialog.m_byNcModuleChannel - 1 < listChannels.Items.Count)
                        listChannels.SelectedIndex = m_mainDialog.m_byNcModuleChannel - 1;
                    comboBaudrate.Items.Clear();
                    comboBaudrate.Enabled = true;
                    comboBaudrate.BackColor = SystemColors.Window;
                    m_lstBaud.Clear();
                    // baudrate
                    if (bAutodetect)
                    {
                        comboBaudrate.Items.Add(EnumDescrConverter.GetEnumDescr(MainDialog.NCBaud.eAuto));
                        m_lstBaud.Add(MainDialog.NCBaud.eAuto);
                        comboBaudrate.SelectedIndex = 0;
                    }
                    else
                    {
                        // Same filter as in ShowNetCubeChannels, but without preselecting e93750;
                        // the stored baud is matched below instead.
                        for (int i = 0; i < Enum.GetValues(typeof(MainDialog.NCBaud)).Length; i++)
                        {
                            MainDialog.NCBaud baudrate = (MainDialog.NCBaud)Enum.GetValues(typeof(MainDialog.NCBaud)).GetValue(i);
                            if ((uint)baudrate > 255u)
                            {
                                comboBaudrate.Items.Add(EnumDescrConverter.GetEnumDescr(baudrate));
                                m_lstBaud.Add(baudrate);
                            }
                        }
                    }
                    // If the stored baud is not offered, Auto stays selected in the automatic
                    // case, or nothing is selected in the DP case.
                    for (int i = 0; i < m_lstBaud.Count; i++)
                    {
                        if (m_mainDialog.m_NcBaudRate == m_lstBaud[i])
                        {
                            comboBaudrate.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            m_bRefreshAllInfos = false;
        }
		
		private bool ValidateIpString(string sText, ref uint dwIP)
		{
		    bool bValid = true;
		    byte byValue = 0;
		    int iPos = 0;
		    string sValue = "";
		    byte[] byIp = new byte[4];
		    for (int i = 0; i < 4; i++)
		        byIp[i] = 0;
		    // The character filter allows hex letters, but Convert.ToByte parses decimal only, so
		    // "1a" fails at conversion rather than at this check.
		    Regex re = new Regex("^[0-9a-fA-F]*$");
		    for (int i = 0; i < textIP.Text.Length; i++)
		    {
		        if (textIP.Text[i] == '.')
		        {
		            byValue = 0;
		            if (sValue.Length > 0)
		            {
		                // A segment above 255 throws in Convert.ToByte and makes the whole string
		                // invalid, e.g. "300.1".
		                try { byValue = Convert.ToByte(sValue); }
		                catch { bValid = false; break; }
		            }
		            // The fourth dot pushes iPos to 4, so more than three dots fails.
		            byIp[iPos] = byValue;
		            iPos++;
		            if (iPos > 3)
		            {
		                bValid = false;
		                break;
		            }
		            sValue = "";
		        }
		        else if (re.IsMatch(Convert.ToString(textIP.Text[i])))
		            sValue += textIP.Text[i];
		        else
		        {
		            bValid = false;
		            break;
		        }
		    }
		    if (!bValid)
		        return false;
		    // The last segment has no trailing dot, so it is converted here. If it overflows, the
		    // result is false and its octet stays 0.
		    byValue = 0;
		    if (sValue.Length > 0)
		    {
		        try { byValue = Convert.ToByte(sValue); }
		        catch { bValid = false; }
		    }
		    byIp[iPos] = byValue;
		    // The shifts place byIp[0] in bits 0-7 and byIp[3] in bits 24-31.
		    dwIP = ((uint)Convert.ToUInt32(byIp[3]) << 24) + ((uint)Convert.ToUInt32(byIp[2]) << 16) + ((uint)Convert.ToUInt32(byIp[1]) << 8) + byIp[0];
		    return bValid;
		}
		#endregion
    }
}
