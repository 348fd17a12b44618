/*
 * Shows the files on a device's flash memory card and lets the user open one in the main dialog or
 * download it to a local file. When the form is shown, it sets its icon for the fieldbus type,
 * adds the list columns and sends an enumeration request through m_mainDialog. The replies come
 * back one at a time through SendMessage. AddFileInformation buffers each name and size until a
 * non-OK result ends the run, and then the list is filled and sorted. Open and Download both go
 * through HandleFileButton, and a download reports progress back through ShowProgressValue, which
 * also ends it. m_mainDialog has to be set before the form is shown.
 */
#pragma warning disable 618

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics;

namespace velvaRix
{
    public class FileSelection : DialogTranslationBase
    {
        #region Data members

        /// <summary>
        /// Names and their formatted sizes collect here while enumeration replies arrive, and they
        /// are cleared once they have been moved into m_lstFiles and the list view.
        /// </summary>
        private List<string> m_lstFileNames = new List<string>();
        private List<string> m_lstFileSizes = new List<string>();
        /// <summary>
        /// File names as they appear in the list view; the selected row's text is matched against
        /// these to find the size.
        /// </summary>
        private List<string> m_lstFiles = new List<string>();
        /// <summary>
        /// Raw sizes in bytes, appended in the same order as the names, so the name at index i in
        /// m_lstFiles has its size at index i here.
        /// </summary>
        private List<uint> m_lstSizeValues = new List<uint>();
        /// <summary>
        /// Row index of the last file opened or downloaded, or -1 before that; used to reselect the
        /// row after a download ends.
        /// </summary>
        private int m_iLastSelection = -1;
        /// <summary>
        /// Must be assigned before the form is shown; if it is null, Shown returns early and no
        /// enumeration is sent.
        /// </summary>
        public MainDialog m_mainDialog;
        public bool m_bHandled = false;
        /// <summary>
        /// True from a Download click until ShowProgressValue(_, false); it makes Cancel and
        /// closing stop the transfer.
        /// </summary>
        private bool m_bDownloadActive = false;
        /// <summary>
        /// Marks an enumeration in progress so that its end is handled once, which includes
        /// balancing the stand-alone CountOnlineAppl(true) call.
        /// </summary>
        private bool m_bConnected = false;

        private IContainer components = null;
        private ListView listViewFiles;
        private Button buttonDownload;
        private Button buttonOpen;
        private Button buttonCancel;
        private ProgressBar progressBar;
        private Label labelError;

        #endregion //Data members

        #region Construction



        /// <summary>
        /// Registers the form and its three buttons in the base class's m_lstDlgObjects; Open and
        /// Download stay disabled until a row is selected.
        /// </summary>
        public FileSelection()
        {
            InitializeComponent();
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(buttonDownload);
            m_lstDlgObjects.Add(buttonOpen);
            m_lstDlgObjects.Add(buttonCancel);

            labelError.Visible = false;

            buttonOpen.Enabled = false;
            buttonDownload.Enabled = false;
        }

        #endregion //Construction

        #region Event handler



        /// <summary>
        /// Picks the window icon by fieldbus type, and a type matched by none of the branches keeps
        /// the default icon. The columns are added here with translated headers before enumeration
        /// starts.
        /// </summary>
        private void FileSelection_Shown(object sender, EventArgs e)
        {
            if (m_mainDialog == null)
            {
                return;
            }

            if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
            {
                Icon = MainDialog.m_icoDPMon;
            }
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
            {
                Icon = MainDialog.m_icoDPMonRep;
            }
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
            {
                Icon = MainDialog.m_icoPbMaster;
            }
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
            {
                Icon = MainDialog.m_icoPA1Mon;
            }
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
            {
                Icon = MainDialog.m_icoPA2Mon;
            }
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                Icon = MainDialog.m_icoPNMon;
            }
            listViewFiles.Columns.Add(MainDialog.Translate("Id_FileList_Name"));
            listViewFiles.Columns.Add(MainDialog.Translate("Id_FileList_Size"));
            listViewFiles.Columns[0].Width = 175;
            listViewFiles.Columns[1].Width = 115;
            listViewFiles.Columns[1].TextAlign = HorizontalAlignment.Right;

            // Enumeration is started first; OnLanguageChanged then applies the current language
            // texts.
            ShowFileEnumeration();
            OnLanguageChanged();
        }

        private void FileSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops a running flash transfer so it does not go on after the dialog closes.
            if (m_bDownloadActive && m_mainDialog != null)
            {
                m_mainDialog.StopFlashFileTransfer();
            }
        }

        /// <summary>
        /// With bVisible false this ends a download: it unlocks the list and buttons, reselects the
        /// last row and clears the active flag. Otherwise it only sets the bar, and iProgress must
        /// lie within the bar's Minimum..Maximum (0..100 by default) or ProgressBar throws.
        /// </summary>
        public void ShowProgressValue(int iProgress, bool bVisible)
        {
            if (!bVisible)
            {
                progressBar.Visible = false;
                listViewFiles.Enabled = true;
                buttonOpen.Enabled = true;
                buttonDownload.Enabled = true;
                if (m_iLastSelection >= 0)
                {
                    listViewFiles.Items[m_iLastSelection].Selected = true;
                    listViewFiles.Focus();
                }
                m_bDownloadActive = false;

                return;
            }

            progressBar.Value = iProgress;
        }

        /// <summary>
        /// The UI is locked before HandleFileButton runs, so a second click can't start another
        /// transfer. If it returns false (empty file or canceled save dialog), the UI is unlocked
        /// again at once.
        /// </summary>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            if (listViewFiles.SelectedIndices == null || listViewFiles.SelectedIndices.Count < 1)
            {
                return;
            }
            m_bDownloadActive = true;

            listViewFiles.Enabled = false;
            buttonOpen.Enabled = false;
            buttonDownload.Enabled = false;

            progressBar.Visible = true;
            progressBar.BringToFront();
            ShowProgressValue(0, true);

            bool bStartProgress = HandleFileButton(false);
            if (!bStartProgress)
            {
                ShowProgressValue(0, false);
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (listViewFiles.SelectedIndices == null || listViewFiles.SelectedIndices.Count < 1)
            {
                return;
            }

            HandleFileButton(true);
        }

        /// <summary>
        /// Both actions need a selected row, so they are enabled only while one exists.
        /// </summary>
        private void listViewFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewFiles.SelectedItems.Count <= 0)
            {
                buttonDownload.Enabled = false;
                buttonOpen.Enabled = false;
                return;
            }

            buttonDownload.Enabled = true;
            buttonOpen.Enabled = true;
        }

        /// <summary>
        /// Looks up the selected file's size by name and either opens it or starts a download. It
        /// returns true only when the file has been handed to the main dialog, and a size of zero
        /// stops it with a warning.
        /// </summary>
        private bool HandleFileButton(bool bOpenFile)
        {
            if (m_lstFiles.Count <= 0)
            {
                return false;
            }

            // Remembered so that ShowProgressValue can reselect this row when the download
            // finishes.
            m_iLastSelection = listViewFiles.SelectedIndices[0];
            uint dwFileSize = 0;

            int i = 0;
            for (i = 0; i < m_lstFiles.Count; i++)
            {
                // The match uses the first column's text rather than the row index, because
                // sorting reorders the list view but not m_lstFiles.
                if (m_lstFiles[i] == listViewFiles.Items[listViewFiles.SelectedIndices[0]].SubItems[0].Text)
                {
                    dwFileSize = m_lstSizeValues[i];
                    break;
                }
            }

            if (dwFileSize <= 0)
            {
                string sError = string.Format("File {0} is empty!", m_lstFiles[i]);
                MessageBox.Show(sError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (bOpenFile)
            {
                // Opening hands the name and size to the main dialog and closes this form.
                m_mainDialog.ShowFlashFileTelegrams(m_lstFiles[i], dwFileSize);
                m_bHandled = true;

                Close();
            }
            else
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = MainDialog.Translate("Id_OnlineRecordFileTitle");
                dlg.Filter = MainDialog.Translate("Id_TelegramFiles2");

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The main dialog receives this form, the device file name, the chosen local
                    // path and the size.
                    m_mainDialog.DownloadFlashFileTelegrams(this, m_lstFiles[i], dlg.FileName, dwFileSize);
                    m_bHandled = true;
                }
                else
                {
                    // Canceling the save dialog returns false, so buttonDownload_Click restores
                    // the UI.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// During a download this stops the transfer and restores the UI; otherwise it closes the
        /// form.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (m_bDownloadActive)
            {
                if (m_mainDialog != null)
                {
                    m_mainDialog.StopFlashFileTransfer();
                }
                ShowProgressValue(0, false);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// A double-click behaves like the Open button, including the selection check.
        /// </summary>
        private void listViewFiles_DoubleClick(object sender, EventArgs e)
        {
            buttonOpen_Click(null, null);
        }

        #endregion //Event handler

        #region Other methods

        /// <summary>
        /// Replaces the list with a single "collecting" row and disables it until the results are
        /// in. It then sends a PBMonEnumFlashFiles request with one dummy uint parameter, and the
        /// replies arrive through SendMessage.
        /// </summary>
        private void ShowFileEnumeration()
        {
            if (m_mainDialog == null)
            {
                return;
            }

            m_bConnected = true;
            listViewFiles.Enabled = false;
            // In stand-alone mode the enumeration counts as an online application until
            // SendMessage releases it.
            if (m_mainDialog.m_bStandAlone)
                m_mainDialog.CountOnlineAppl(true);
            listViewFiles.Items.Clear();
            listViewFiles.Items.Add(new ListViewItem(new string[] { MainDialog.Translate("Id_CollectingFiles"), "" }));

            uint dwDummy = 0;
            CommRequest request = new CommRequest(eCommRequestType.PBMonEnumFlashFiles);
            request.parameters.Add(dwDummy);
            m_mainDialog.SendCommRequest(request);
        }

        /// <summary>
        /// Returns true to keep collecting entries and false when the enumeration ends, either with
        /// PBMON_DATA_END or with an error. Codes that are not PBMON_UNKNOWN get their enum
        /// description for the log and for error text.
        /// </summary>
        private bool AddFileInformation(uint dwFileSize, string sFileName, uint dwResult)
        {
            isPBmonAPI.Result result = isPBmonAPI.Result.PBMON_UNKNOWN;
            try
            {
                result = (isPBmonAPI.Result)dwResult;
            }
            catch { }

            string sResult = null;
            if (result != isPBmonAPI.Result.PBMON_UNKNOWN)
            {
                sResult = EnumDescrConverter.GetEnumDescr(result);
            }
            else
            {
                sResult = string.Format("unkown code {0}", dwResult);
            }

            if (MainDialog.m_bLogging)
            {
                Trace.WriteLine(string.Format("isFieldDiag:  IDiagPump::EnumFlashFiles returns ({0}, {1}, {2})",
                    sResult, dwFileSize, sFileName));
            }

            // PBMON_DATA_END is the normal end of the list and raises no error.
            if (result == isPBmonAPI.Result.PBMON_DATA_END)
            {
                return false;
            }
            else if (result != isPBmonAPI.Result.PBMON_OK)
            {
                // Busy and missing memory cards get a message box. Any other code shows its text
                // in labelError, and while that label is visible SendMessage leaves the list
                // disabled.
                switch (result)
                {
                    case isPBmonAPI.Result.PBMON_MEMORYCARD_BUSY:
                        MessageBox.Show(MainDialog.Translate("Id_MemoryCardBusy"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;

                    case isPBmonAPI.Result.PBMON_NO_MEMORYCARD:
                        MessageBox.Show(MainDialog.Translate("Id_NoMemoryCard"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    default:
                        string sError = string.Format(MainDialog.Translate("Id_MethodCallReturns"), "EnumFlashFiles", sResult);
                        labelError.Text = string.Format("{0}", sError);
                        listViewFiles.Enabled = false;
                        labelError.Visible = true;
                        labelError.BringToFront();
                        break;
                }

                buttonDownload.Enabled = false;
                buttonOpen.Enabled = false;

                return false;
            }

            // Converts bytes to KB rounding down, but shows any non-zero size under 1024 as 1 KB.
            // For example, 0 gives 0 KB, 500 gives 1 KB and 1,500,000 gives 1464, shown as "1,464
            // KB" in an en-US culture.
            ulong ulValue = 1;
            if (dwFileSize == 0)
            {
                ulValue = 0;
            }
            else if (dwFileSize >= 1024)
            {
                ulValue = dwFileSize / 1024;
            }

            string sSize = "";
            // Zero is handled on its own because the "#,#,#" format turns 0 into an empty string.
            if (Convert.ToInt64(ulValue) == 0)
            {
                sSize = "0 KB";
            }
            else
            {
                sSize = string.Format(System.Windows.Forms.Application.CurrentCulture, "{0:#,#,#}", (long)ulValue) + " KB";
            }
            m_lstFileNames.Add(sFileName);
            m_lstFileSizes.Add(sSize);
            m_lstSizeValues.Add(dwFileSize);
            return true;
        }

        /// <summary>
        /// Only FlashFileInfo messages with exactly three parameters (result, size, name) are used.
        /// A parameter of the wrong type throws on unboxing and the message is ignored.
        /// </summary>
        public void SendMessage(GeneralMessage message)
        {
            switch (message.type)
            {
                case eGeneralMessageType.FlashFileInfo:
                    {
                        if (message.parameters.Count != 3)
                        {
                            return;
                        }
                        uint dwResult = 0, dwSize = 0;
                        string sFileName = "";
                        try
                        {
                            dwResult = (uint)message.parameters[0];
                            dwSize = (uint)message.parameters[1];
                            sFileName = (string)message.parameters[2];
                        }
                        catch
                        {
                            return;
                        }

                        bool bOk = AddFileInformation(dwSize, sFileName, dwResult);
                        // A false result means the enumeration is over, so the buffered entries
                        // are moved into m_lstFiles and the list view.
                        if (!bOk)
                        {
                            // Guarded so that CountOnlineAppl(false) balances the earlier
                            // CountOnlineAppl(true) only once.
                            if (m_bConnected)
                            {
                                m_bConnected = false;
                                if (m_mainDialog != null)
                                {
                                    if (m_mainDialog.m_bStandAlone)
                                        m_mainDialog.CountOnlineAppl(false);
                                }                                
                            }

                            listViewFiles.Items.Clear();
                            // The list stays disabled when an error is shown, so no stale rows can
                            // be chosen.
                            if (!labelError.Visible)
                            {
                                listViewFiles.Enabled = true;
                            }
                            m_lstFiles.Clear();
                            for (int i = 0; i < m_lstFileNames.Count; i++)
                            {
                                m_lstFiles.Add(m_lstFileNames[i]);
                                listViewFiles.Items.Add(new ListViewItem(new string[] { m_lstFileNames[i], m_lstFileSizes[i] }));
                            }
                            m_lstFileNames.Clear();
                            m_lstFileSizes.Clear();
                            // Fits the size column to at least its header width.
                            listViewFiles.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

                            // Sorts rows ascending by the name column; m_lstFiles keeps arrival
                            // order, which is why HandleFileButton looks files up by name.
                            listViewFiles.Sorting = SortOrder.Ascending;
                            listViewFiles.Sort();
                        }
                        break;
                    }
            }
        }

        #endregion //Other methods

        #region Designer

        /// <summary>
        /// Disposes the designer component container along with the form.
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
        /// Builds the controls. The progress bar and error label sit over the list view and are
        /// raised with BringToFront when needed. Enter triggers Open through AcceptButton and Esc
        /// triggers Cancel through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewFiles = new ListView();
            this.buttonDownload = new Button();
            this.buttonOpen = new Button();
            this.buttonCancel = new Button();
            this.progressBar = new ProgressBar();
            this.labelError = new Label();
            this.SuspendLayout();
            // 
            // listViewFiles
            // 
            this.listViewFiles.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewFiles.Location = new Point(0, 2);
            this.listViewFiles.MultiSelect = false;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new Size(315, 138);
            this.listViewFiles.TabIndex = 7;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = View.Details;
            this.listViewFiles.SelectedIndexChanged += new EventHandler(this.listViewFiles_SelectedIndexChanged);
            this.listViewFiles.DoubleClick += new EventHandler(this.listViewFiles_DoubleClick);
            // 
            // buttonDownload
            // 
            this.buttonDownload.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonDownload.Location = new Point(12, 155);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new Size(75, 23);
            this.buttonDownload.TabIndex = 8;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Click += new EventHandler(this.buttonDownload_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = AnchorStyles.Bottom;
            this.buttonOpen.Location = new Point(121, 155);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(75, 23);
            this.buttonOpen.TabIndex = 9;
            this.buttonOpen.Text = "Open";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(229, 155);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.progressBar.Location = new Point(13, 59);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(291, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 11;
            this.progressBar.Visible = false;
            // 
            // labelError
            // 
            this.labelError.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.labelError.ForeColor = Color.DarkRed;
            this.labelError.Location = new Point(12, 85);
            this.labelError.Name = "labelError";
            this.labelError.Size = new Size(292, 46);
            this.labelError.TabIndex = 13;
            this.labelError.Text = "label1";
            // 
            // FileSelection
            // 
            this.AcceptButton = this.buttonOpen;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(316, 190);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.listViewFiles);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(324, 217);
            this.Name = "FileSelection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FileSelection";
            this.Shown += new EventHandler(this.FileSelection_Shown);
            this.FormClosing += new FormClosingEventHandler(this.FileSelection_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion //Designer
    }
}
