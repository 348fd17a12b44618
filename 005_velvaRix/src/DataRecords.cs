/*
 * Offers two ways to open recorded data: a local file chosen in an OpenFileDialog and passed to
 * MainDialog according to its extension, or a remote file picked through a FileSelection dialog.
 * The Shown handler tolerates a null m_mainDialog, but SetOnline and opening a recognized local
 * file need it to be set. While FileSelection is open, its instance is held in m_dlgFile so that
 * SendMessage can forward messages to it. Whether the remote button is enabled follows the
 * denied-feature flags and, through SetOnline, the online state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace velvaRix
{
    public class DataRecords : DialogTranslationBase
    {
        /*******************************************************************/
        /// <summary>Default constructor</summary>
        public DataRecords()
        {
            InitializeComponent();

            // add some objects to the translation list
            m_lstDlgObjects.Add(this);

            // These objects are registered for translation together with the form itself;
            // OnLanguageChanged is called later, in the Shown handler.
            m_lstDlgObjects.Add(groupLocalFile);
            m_lstDlgObjects.Add(groupLongTimeRecord);
            m_lstDlgObjects.Add(buttonClose);
        }
        /*******************************************************************/
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       /*******************************************************************/
        /// <summary>Handle the Windows Forms designer support.</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRecords));
            this.groupLocalFile = new System.Windows.Forms.GroupBox();
            this.buttonOpenLocal = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupLongTimeRecord = new System.Windows.Forms.GroupBox();
            this.buttonOpenRemote = new System.Windows.Forms.Button();
            this.groupLocalFile.SuspendLayout();
            this.groupLongTimeRecord.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupLocalFile
            // 
            this.groupLocalFile.Controls.Add(this.buttonOpenLocal);
            this.groupLocalFile.Location = new System.Drawing.Point(12, 12);
            this.groupLocalFile.Name = "groupLocalFile";
            this.groupLocalFile.Size = new System.Drawing.Size(150, 108);
            this.groupLocalFile.TabIndex = 1;
            this.groupLocalFile.TabStop = false;
            this.groupLocalFile.Text = "Local File";
            // 
            // buttonOpenLocal
            // 
            this.buttonOpenLocal.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpenLocal.Image")));
            this.buttonOpenLocal.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonOpenLocal.Location = new System.Drawing.Point(38, 22);
            this.buttonOpenLocal.Name = "buttonOpenLocal";
            this.buttonOpenLocal.Size = new System.Drawing.Size(71, 71);
            this.buttonOpenLocal.TabIndex = 0;
            this.buttonOpenLocal.UseVisualStyleBackColor = true;
            this.buttonOpenLocal.Click += new System.EventHandler(this.buttonOpenLocal_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(243, 137);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupLongTimeRecord
            // 
            this.groupLongTimeRecord.Controls.Add(this.buttonOpenRemote);
            this.groupLongTimeRecord.Location = new System.Drawing.Point(168, 12);
            this.groupLongTimeRecord.Name = "groupLongTimeRecord";
            this.groupLongTimeRecord.Size = new System.Drawing.Size(150, 108);
            this.groupLongTimeRecord.TabIndex = 2;
            this.groupLongTimeRecord.TabStop = false;
            this.groupLongTimeRecord.Text = "Remote File";
            // 
            // buttonOpenRemote
            // 
            this.buttonOpenRemote.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpenRemote.Image")));
            this.buttonOpenRemote.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonOpenRemote.Location = new System.Drawing.Point(43, 22);
            this.buttonOpenRemote.Name = "buttonOpenRemote";
            this.buttonOpenRemote.Size = new System.Drawing.Size(71, 71);
            this.buttonOpenRemote.TabIndex = 2;
            this.buttonOpenRemote.UseVisualStyleBackColor = true;
            this.buttonOpenRemote.Click += new System.EventHandler(this.buttonOpenRemote_Click);
            // 
            // DataRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(332, 172);
            this.Controls.Add(this.groupLongTimeRecord);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupLocalFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DataRecords";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DataRecords";
            this.Shown += new System.EventHandler(this.DataRecords_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataRecords_FormClosing);
            this.groupLocalFile.ResumeLayout(false);
            this.groupLongTimeRecord.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupLocalFile;
        private System.Windows.Forms.GroupBox groupLongTimeRecord;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonOpenLocal;
        private System.Windows.Forms.Button buttonOpenRemote;
        /*******************************************************************/
        public MainDialog m_mainDialog = null;
        /*******************************************************************/
        private FileSelection m_dlgFile = null;
        /*******************************************************************/
        private void DataRecords_Shown(object sender, EventArgs e)
        {
            // Without a main dialog, the icon and the remote button keep their designer state.
            if(m_mainDialog != null)
            {
                // Picks the window icon from the main dialog's fieldbus type. The PA and
                // Foundation Fieldbus variants are grouped onto m_icoPA1Mon or m_icoPA2Mon, and
                // any type not listed keeps the current icon.
                if(m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
                     Icon = MainDialog.m_icoDPMon;
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
                     Icon = MainDialog.m_icoDPMonRep;
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
                    Icon = MainDialog.m_icoPbMaster;
                else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1) ||
                    (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1)||
                    (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA)||
                    (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus))
                    Icon = MainDialog.m_icoPA1Mon;
                else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2)||
                    (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)||
                    (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA)||
                    (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA)||
                    (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA))
                    Icon = MainDialog.m_icoPA2Mon;
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                    Icon = MainDialog.m_icoPNMon;

                // eDeniedFeatures is tested as a bit mask. If the long-time recording bit is set,
                // the remote button is disabled.
                if((m_mainDialog.m_eDeniedFeatures & MainDialog.eDeniedFeatures.LongTimeRecording)!=0)
                {
                    buttonOpenRemote.Enabled = false;
                }
            }
            
            // Runs each time the form is shown, after the registration done in the constructor.
            OnLanguageChanged();
        }
        /*******************************************************************/
        private void DataRecords_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }
        /*******************************************************************/
        private void buttonOpenLocal_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Title = MainDialog.Translate("Id_LocalFilesTitle");
            openFile.Filter = MainDialog.Translate("Id_LocalFiles");

            if(openFile.ShowDialog() == DialogResult.OK)
            {
                // The extension is upper-cased, so "data.tlg" and "DATA.TLG" both match ".TLG".
                string sFileExt = System.IO.Path.GetExtension(openFile.FileName);
                sFileExt=sFileExt.ToUpper();
                if(sFileExt==".TLG")
                {
                    m_mainDialog.ShowLocalFileTelegrams(openFile.FileName);
                }
                else if(sFileExt==".EVN")
                {
                    m_mainDialog.ShowLocalFileEventLog(openFile.FileName);
                }
                else if(sFileExt==".SCOPE")
                {
                    m_mainDialog.ShowLocalFileOsciData(openFile.FileName);
                }
                // The dialog closes after any confirmed file choice, even one whose extension
                // matches none of the three; Cancel leaves it open.
                Close();
                
            }
        }

        private void buttonOpenRemote_Click(object sender, EventArgs e)
        {
            // The instance is kept in a field while it is shown modally, so SendMessage can reach
            // it during that time.
            m_dlgFile = new FileSelection();
            m_dlgFile.m_mainDialog = m_mainDialog;

            m_dlgFile.ShowDialog();
            
            // The m_bHandled flag set by FileSelection decides whether this dialog closes too;
            // otherwise it stays open for another choice.
            if(m_dlgFile.m_bHandled)
            {
                Close();
            }

            // Clearing the reference stops SendMessage from forwarding to the closed dialog.
            m_dlgFile = null;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Changes the remote button only when the main dialog is not stand-alone or is unlicensed;
        /// otherwise its state is left as it is. A denied long-time-recording feature keeps the
        /// button disabled whatever bOnline is.
        /// </summary>
        public void SetOnline(bool bOnline)
        {
            if(!m_mainDialog.m_bStandAlone || m_mainDialog.m_bNotLicensed)
            {
                if((m_mainDialog.m_eDeniedFeatures & MainDialog.eDeniedFeatures.LongTimeRecording)!=0)
                {
                    buttonOpenRemote.Enabled= false;
                    return;
                }

                buttonOpenRemote.Enabled = bOnline;
            }
        }

        public void SendMessage(GeneralMessage message)
        {
            // Messages are forwarded only while the FileSelection dialog is open; at other times
            // they are ignored.
            if(m_dlgFile != null)
            {
                m_dlgFile.SendMessage(message);
            }
        }

         
    }
}
