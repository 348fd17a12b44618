/*
 * Shows the GSD entries stored in the main dialog's m_dicGsdDatabase as a two-level tree of vendor
 * and device type, and lets the user add an entry by parsing a GSD file or delete the selected
 * one. The caller must set m_mainDialog before showing the form, since every handler returns early
 * without it. buttonAdd_Click reads a handful of parameters from the parser's object model and
 * stores them under the ident number. RefreshGsdTree builds the tree with that ident number in
 * each device node's Tag, and treeGsd_AfterSelect reads the Tag back to fill the read-only boxes.
 * Defining TRACE keeps the Trace.WriteLine logging calls compiled in.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using isFdtTemplate4lib;

namespace velvaRix
{
    /// <summary>
    /// dialog for Online GSD selection
    /// </summary>
    public class GsdSelection : global::velvaRix.DialogTranslationBase
    {
        #region controls and Common components

        private System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.TreeView treeGsd;
        private global::System.Windows.Forms.GroupBox groupGsd;
        private global::System.Windows.Forms.Button buttonAdd;
        private global::System.Windows.Forms.Button buttonDelete;
        private global::System.Windows.Forms.Label labelVendor;
        private global::System.Windows.Forms.TextBox textSWRevision;
        private global::System.Windows.Forms.Label labelSWRevision;
        private global::System.Windows.Forms.TextBox textRevision;
        private global::System.Windows.Forms.Label labelRevision;
        private global::System.Windows.Forms.TextBox textHWRevision;
        private global::System.Windows.Forms.TextBox textDeviceType;
        private global::System.Windows.Forms.TextBox textIdent;
        private global::System.Windows.Forms.Label labelHWRevision;
        private global::System.Windows.Forms.Label labelDeviceType;
        private global::System.Windows.Forms.Label labelIdent;
        private global::System.Windows.Forms.TextBox textVendor;
        /// <summary>
        /// Owner that supplies the fieldbus type used for the icon and the GSD dictionary keyed by
        /// ident number; while it is null the dialog shows an empty tree and ignores clicks.
        /// </summary>
        public MainDialog m_mainDialog = null;
        /// <summary>
        /// Ident number of the entry added last; RefreshGsdTree selects the device node tagged with
        /// this value, so a new entry is selected right after it is added.
        /// </summary>
        private ushort m_wCurrentIdentNo = 0;
        #endregion

        #region initialization

        /// <summary>
        /// release resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// initialize controls
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GsdSelection));
            this.treeGsd = new global::System.Windows.Forms.TreeView();
            this.groupGsd = new global::System.Windows.Forms.GroupBox();
            this.textSWRevision = new global::System.Windows.Forms.TextBox();
            this.labelSWRevision = new global::System.Windows.Forms.Label();
            this.textRevision = new global::System.Windows.Forms.TextBox();
            this.labelRevision = new global::System.Windows.Forms.Label();
            this.textHWRevision = new global::System.Windows.Forms.TextBox();
            this.textDeviceType = new global::System.Windows.Forms.TextBox();
            this.textIdent = new global::System.Windows.Forms.TextBox();
            this.labelHWRevision = new global::System.Windows.Forms.Label();
            this.labelDeviceType = new global::System.Windows.Forms.Label();
            this.labelIdent = new global::System.Windows.Forms.Label();
            this.textVendor = new global::System.Windows.Forms.TextBox();
            this.labelVendor = new global::System.Windows.Forms.Label();
            this.buttonDelete = new global::System.Windows.Forms.Button();
            this.buttonAdd = new global::System.Windows.Forms.Button();
            this.groupGsd.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeGsd
            // 
            this.treeGsd.HideSelection = false;
            this.treeGsd.Location = new System.Drawing.Point(11, 12);
            this.treeGsd.Name = "treeGsd";
            this.treeGsd.Size = new System.Drawing.Size(158, 301);
            this.treeGsd.TabIndex = 2;
            this.treeGsd.AfterSelect += new global::System.Windows.Forms.TreeViewEventHandler(this.treeGsd_AfterSelect);
            // 
            // groupGsd
            // 
            this.groupGsd.Controls.Add(this.textSWRevision);
            this.groupGsd.Controls.Add(this.labelSWRevision);
            this.groupGsd.Controls.Add(this.textRevision);
            this.groupGsd.Controls.Add(this.labelRevision);
            this.groupGsd.Controls.Add(this.textHWRevision);
            this.groupGsd.Controls.Add(this.textDeviceType);
            this.groupGsd.Controls.Add(this.textIdent);
            this.groupGsd.Controls.Add(this.labelHWRevision);
            this.groupGsd.Controls.Add(this.labelDeviceType);
            this.groupGsd.Controls.Add(this.labelIdent);
            this.groupGsd.Controls.Add(this.textVendor);
            this.groupGsd.Controls.Add(this.labelVendor);
            this.groupGsd.Controls.Add(this.buttonDelete);
            this.groupGsd.Controls.Add(this.buttonAdd);
            this.groupGsd.Location = new System.Drawing.Point(175, 12);
            this.groupGsd.Name = "groupGsd";
            this.groupGsd.Size = new System.Drawing.Size(386, 301);
            this.groupGsd.TabIndex = 3;
            this.groupGsd.TabStop = false;
            this.groupGsd.Text = "GSD Information";
            // 
            // textSWRevision
            // 
            this.textSWRevision.Location = new System.Drawing.Point(277, 84);
            this.textSWRevision.Name = "textSWRevision";
            this.textSWRevision.ReadOnly = true;
            this.textSWRevision.Size = new System.Drawing.Size(80, 20);
            this.textSWRevision.TabIndex = 11;
            // 
            // labelSWRevision
            // 
            this.labelSWRevision.Location = new System.Drawing.Point(191, 87);
            this.labelSWRevision.Name = "labelSWRevision";
            this.labelSWRevision.Size = new System.Drawing.Size(80, 18);
            this.labelSWRevision.TabIndex = 10;
            this.labelSWRevision.Text = "SW Revision";
            // 
            // textRevision
            // 
            this.textRevision.Location = new System.Drawing.Point(277, 58);
            this.textRevision.Name = "textRevision";
            this.textRevision.ReadOnly = true;
            this.textRevision.Size = new System.Drawing.Size(80, 20);
            this.textRevision.TabIndex = 7;
            // 
            // labelRevision
            // 
            this.labelRevision.Location = new System.Drawing.Point(191, 61);
            this.labelRevision.Name = "labelRevision";
            this.labelRevision.Size = new System.Drawing.Size(80, 18);
            this.labelRevision.TabIndex = 6;
            this.labelRevision.Text = "Revision";
            // 
            // textHWRevision
            // 
            this.textHWRevision.Location = new System.Drawing.Point(93, 84);
            this.textHWRevision.Name = "textHWRevision";
            this.textHWRevision.ReadOnly = true;
            this.textHWRevision.Size = new System.Drawing.Size(80, 20);
            this.textHWRevision.TabIndex = 9;
            // 
            // textDeviceType
            // 
            this.textDeviceType.Location = new System.Drawing.Point(277, 32);
            this.textDeviceType.Name = "textDeviceType";
            this.textDeviceType.ReadOnly = true;
            this.textDeviceType.Size = new System.Drawing.Size(80, 20);
            this.textDeviceType.TabIndex = 3;
            // 
            // textIdent
            // 
            this.textIdent.Location = new System.Drawing.Point(93, 58);
            this.textIdent.Name = "textIdent";
            this.textIdent.ReadOnly = true;
            this.textIdent.Size = new System.Drawing.Size(80, 20);
            this.textIdent.TabIndex = 5;
            // 
            // labelHWRevision
            // 
            this.labelHWRevision.Location = new System.Drawing.Point(7, 87);
            this.labelHWRevision.Name = "labelHWRevision";
            this.labelHWRevision.Size = new System.Drawing.Size(80, 18);
            this.labelHWRevision.TabIndex = 8;
            this.labelHWRevision.Text = "HW Revision";
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.Location = new System.Drawing.Point(191, 35);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(80, 18);
            this.labelDeviceType.TabIndex = 2;
            this.labelDeviceType.Text = "Device Type";
            // 
            // labelIdent
            // 
            this.labelIdent.Location = new System.Drawing.Point(7, 61);
            this.labelIdent.Name = "labelIdent";
            this.labelIdent.Size = new System.Drawing.Size(80, 18);
            this.labelIdent.TabIndex = 4;
            this.labelIdent.Text = "Ident No";
            // 
            // textVendor
            // 
            this.textVendor.Location = new System.Drawing.Point(93, 32);
            this.textVendor.Name = "textVendor";
            this.textVendor.ReadOnly = true;
            this.textVendor.Size = new System.Drawing.Size(80, 20);
            this.textVendor.TabIndex = 1;
            // 
            // labelVendor
            // 
            this.labelVendor.Location = new System.Drawing.Point(7, 35);
            this.labelVendor.Name = "labelVendor";
            this.labelVendor.Size = new System.Drawing.Size(80, 18);
            this.labelVendor.TabIndex = 0;
            this.labelVendor.Text = "Vendor";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = ((global::System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageAlign = global::System.Drawing.ContentAlignment.BottomRight;
            this.buttonDelete.Location = new System.Drawing.Point(51, 256);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(39, 39);
            this.buttonDelete.TabIndex = 13;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new global::System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = ((global::System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImageAlign = global::System.Drawing.ContentAlignment.BottomRight;
            this.buttonAdd.Location = new System.Drawing.Point(6, 256);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(39, 39);
            this.buttonAdd.TabIndex = 12;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new global::System.EventHandler(this.buttonAdd_Click);
            // 
            // GsdSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 327);
            this.Controls.Add(this.groupGsd);
            this.Controls.Add(this.treeGsd);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GsdSelection";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GsdSelection";
            this.Shown += new global::System.EventHandler(this.GsdSelection_Shown);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.GsdSelection_FormClosing);
            this.groupGsd.ResumeLayout(false);
            this.groupGsd.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// constructor of the GsdSelection class
        /// </summary>
        public GsdSelection()
        {
            // Registers the form, the group box and the six labels in m_lstDlgObjects, the list
            // held by DialogTranslationBase; the text boxes and buttons are left out of that list.
            InitializeComponent();
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(groupGsd);
            m_lstDlgObjects.Add(labelVendor);
            m_lstDlgObjects.Add(labelDeviceType);
            m_lstDlgObjects.Add(labelIdent);
            m_lstDlgObjects.Add(labelRevision);
            m_lstDlgObjects.Add(labelHWRevision);
            m_lstDlgObjects.Add(labelSWRevision);
        }
        #endregion

        #region events

        /// <summary>
        /// Picks the window icon from the owner's fieldbus type, with several PA and Foundation
        /// Fieldbus variants sharing an icon; a type matched by no branch keeps the form's current
        /// icon.
        /// </summary>
        private void GsdSelection_Shown(object sender, global::System.EventArgs e)
        {
            if (m_mainDialog != null)
            {
                if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
                {
                    this.Icon = MainDialog.m_icoDPMon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
                {
                    this.Icon = MainDialog.m_icoDPMonRep;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
                {
                    this.Icon = MainDialog.m_icoPbMaster;
                }
                else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus))
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                }
                else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA))
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    this.Icon = MainDialog.m_icoPNMon;
                }
            }

            // Runs after the icon is chosen, so the texts of the registered controls are set
            // before the tree is filled.
            this.OnLanguageChanged();

            // Delete stays disabled until a device node that maps to a stored entry is selected.
            buttonDelete.Enabled = false;
            RefreshGsdTree(true);
        }

        #endregion

        #region event handling

        private void GsdSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Reused as the out-parameter for the model call and for every Parameter lookup below.
            object obj = null;
            if (m_mainDialog == null)
            {
                return;
            }
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.Title = MainDialog.Translate("Id_GsdFileText");
            dlgOpenFile.Filter = MainDialog.Translate("Id_GsdFiles");
            if (dlgOpenFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            GSD_PARSERLib.GSD2OMClass om30 = new GSD_PARSERLib.GSD2OMClass();
            try
            {
                om30.ParseFile(dlgOpenFile.FileName);
            }
            catch (Exception ex)
            {
                // Parse failures are only written to the trace log when logging is on; the user
                // gets no message and nothing is added.
                if (MainDialog.m_bLogging)
                    Trace.WriteLine(string.Format("isFieldDiag:    error when parsing GSD file {0}: {1}", dlgOpenFile.FileName, ex.Message));
                return;
            }

            ISOBJECTMODELLib.ISModelObject omObj = null;
            try
            {
                om30.GetModel(ref obj);
                // A model object of another type makes this cast throw, which is caught below and
                // ends the add.
                omObj = (ISOBJECTMODELLib.ISModelObject)obj;
            }
            catch (Exception ex)
            {
                if (MainDialog.m_bLogging)
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting GSD model: {0}", ex.Message));
                return;
            }

            if (omObj == null)
            {
                return;
            }

            ushort wIdentNo = 0;
            string sVendor = "";
            string sModelName = "";
            string sRevision = "";
            string sHWRevision = "";
            string sSWRevision = "";

            ISOBJECTMODELLib.ISParameter isParam;

            try
            {
                // vendor
                isParam = null;
                // A failed lookup or a value of an unexpected type throws, and the catch below
                // abandons the whole add, so no entry is stored with partial data.
                omObj.Parameter("Vendor_Name", ref obj);
                isParam = (ISOBJECTMODELLib.ISParameter)obj;
                if (isParam != null)
                {
                    sVendor = (string)isParam.Value;
                }

                // device type
                omObj.Parameter("Model_Name", ref obj);
                isParam = (ISOBJECTMODELLib.ISParameter)obj;
                if (isParam != null)
                {
                    sModelName = (string)isParam.Value;
                }

                // revision
                omObj.Parameter("Revision", ref obj);
                isParam = (ISOBJECTMODELLib.ISParameter)obj;
                if (isParam != null)
                {
                    sRevision = (string)isParam.Value;
                }

                // ident no
                omObj.Parameter("Ident_Number", ref obj);
                isParam = (ISOBJECTMODELLib.ISParameter)obj;
                if (isParam != null)
                {
                    // Unboxes the value as ushort, so a value boxed as any other numeric type
                    // throws and aborts the add; a parameter that yields null leaves the ident
                    // number at 0.
                    wIdentNo = (ushort)isParam.Value;
                }

                // HW revision
                omObj.Parameter("Hardware_Release", ref obj);
                isParam = (ISOBJECTMODELLib.ISParameter)obj;
                if (isParam != null)
                {
                    sHWRevision = (string)isParam.Value;
                }

                // SW revision
                omObj.Parameter("Software_Release", ref obj);
                isParam = (ISOBJECTMODELLib.ISParameter)obj;
                if (isParam != null)
                {
                    sSWRevision = (string)isParam.Value;
                }
            }
            catch (Exception ex)
            {
                if (MainDialog.m_bLogging)
                    Trace.WriteLine(string.Format("isFieldDiag:    error when getting GSD info: {0}", ex.Message));
                return;
            }

            // add GSD file entry to database
            if (m_mainDialog.m_dicGsdDatabase.ContainsKey(wIdentNo) == true)
            {
                string sCaption = MainDialog.Translate("Id_GsdDatabase");
                // The format text receives the ident number, then the stored vendor, device type
                // and revision, then the new file's vendor, model name and revision.
                string sMessage = string.Format(MainDialog.Translate("Id_GsdEntryAlreadExists"), wIdentNo, m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sVendor,
                                                                                                   m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sDeviceType,
                                                                                                   m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sRevision, sVendor, sModelName, sRevision);
                // No is the default button, so pressing Enter keeps the stored entry.
                DialogResult result = MessageBox.Show(sMessage, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if( result == DialogResult.Yes )
                {
                    // Yes overwrites the existing entry's fields in place, including its file
                    // path; either answer returns here, before the tree refresh below.
                    m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sVendor = sVendor;
                    m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sDeviceType = sModelName;
                    m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sRevision = sRevision;
                    m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sHWRevision = sHWRevision;
                    m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sSWRevision = sSWRevision;
                    m_mainDialog.m_dicGsdDatabase[wIdentNo].m_sFilePath = dlgOpenFile.FileName;
                }
                return;
            }

            // Builds the new entry from the values read above; fields whose parameter was missing
            // stay as empty strings.
            jalreLin.GsdDataEntry entry = new jalreLin.GsdDataEntry(wIdentNo, sVendor, sModelName, sRevision, sHWRevision, sSWRevision,
                                                                                          dlgOpenFile.FileName);
            m_mainDialog.m_dicGsdDatabase.Add(wIdentNo, entry);

            // Marks the new ident as current and refreshes without clearing, so existing nodes
            // stay and only missing vendor or device nodes are added; the loop then selects the
            // new device node.
            m_wCurrentIdentNo = wIdentNo;
            RefreshGsdTree(false);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if ((m_mainDialog == null) || (treeGsd.SelectedNode == null))
            {
                return;
            }

            // Vendor nodes carry 0 in Tag and device nodes carry the entry's ident number, so this
            // unboxing works for every node the tree builder creates.
            ushort wIdent = (ushort)treeGsd.SelectedNode.Tag;
            if (m_mainDialog.m_dicGsdDatabase.ContainsKey(wIdent) == false)
            {
                // An ident that is not in the dictionary becomes 0, so Remove below only changes
                // the dictionary when an entry is stored under that key.
                wIdent = 0;
            }
            string sCaption = MainDialog.Translate("Id_GsdDatabase");
            string sMessage = MainDialog.Translate("Id_DeleteGsdEntry");
            DialogResult result = MessageBox.Show(sMessage, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                // remove entry from database
                m_mainDialog.m_dicGsdDatabase.Remove(wIdent);

                // A full rebuild is needed because the deleted entry's device node, and a vendor
                // node left without devices, must disappear from the tree.
                RefreshGsdTree(true);
            }
        }

        private void treeGsd_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if ((m_mainDialog == null) || (treeGsd.SelectedNode == null))
            {
                return;
            }

            // Selecting a vendor node yields 0 here, which clears the boxes below.
            ushort wIdent = (ushort)treeGsd.SelectedNode.Tag;
            if (m_mainDialog.m_dicGsdDatabase.ContainsKey(wIdent) == false)
            {
                wIdent = 0;
            }

            if (wIdent == 0)
            {
                // no GSD file for this ident no available
                textVendor.Text = "";
                textDeviceType.Text = "";
                textIdent.Text = "";
                textRevision.Text = "";
                textHWRevision.Text = "";
                textSWRevision.Text = "";
                buttonDelete.Enabled = false;
            }
            else
            {
                // GSD file available for this ident no
                textVendor.Text = m_mainDialog.m_dicGsdDatabase[wIdent].m_sVendor;
                textDeviceType.Text = m_mainDialog.m_dicGsdDatabase[wIdent].m_sDeviceType;
                // Shows the ident number as four upper-case hex digits, for example 2652 becomes
                // "0A5C".
                textIdent.Text = string.Format("{0:X4}", wIdent);
                textRevision.Text = m_mainDialog.m_dicGsdDatabase[wIdent].m_sRevision;
                textHWRevision.Text = m_mainDialog.m_dicGsdDatabase[wIdent].m_sHWRevision;
                textSWRevision.Text = m_mainDialog.m_dicGsdDatabase[wIdent].m_sSWRevision;
                buttonDelete.Enabled = true;
            }
        }

        #endregion

        #region Public functions

        /// <param name="message">message to send</param>
        public void SendMessage(GeneralMessage message)
        {
        }

        /// <param name="bOnline">true for online</param>
        public void SetOnline(bool bOnline)
        {
        }

        /// <summary>
        /// set language specific text info
        /// </summary>
        public void OnLanguageChanged()
        {
            // Lets the base class set the texts of the registered controls, then repaints the
            // form.
            base.OnLanguageChanged();

            Refresh();
        }

        /// <summary>
        /// With bReCreate true the tree and boxes are cleared first; with false the existing nodes
        /// are kept and found again by key. Vendor nodes are keyed by vendor name and device nodes
        /// by device type under their vendor, so two entries with the same vendor and device type
        /// share one device node whose Tag ends as the ident of the one enumerated last.
        /// </summary>
        private void RefreshGsdTree(bool bReCreate)
        {
            if (m_mainDialog == null)
            {
                return;
            }

            if (bReCreate == true)
            {
                treeGsd.Nodes.Clear();
                textVendor.Text = "";
                textDeviceType.Text = "";
                textIdent.Text = "";
                textRevision.Text = "";
                textHWRevision.Text = "";
                textSWRevision.Text = "";
                buttonDelete.Enabled = false;
            }

            foreach (KeyValuePair<ushort, jalreLin.GsdDataEntry> idEntry in m_mainDialog.m_dicGsdDatabase)
            {
                TreeNode treeVendorNode;
                // IndexOfKey matches the node Name, which Nodes.Add sets to the vendor name given
                // as key.
                int indexVendor = treeGsd.Nodes.IndexOfKey(idEntry.Value.m_sVendor);
                if (indexVendor >= 0)
                {
                    treeVendorNode = treeGsd.Nodes[indexVendor];
                }
                else
                {
                    // node doesn't exist --> create new node for vendor
                    treeVendorNode = treeGsd.Nodes.Add(idEntry.Value.m_sVendor, idEntry.Value.m_sVendor);
                }
                // Tag 0 marks the vendor node as holding no entry, so selecting it clears the
                // detail boxes.
                treeVendorNode.Tag = (ushort)0;

                TreeNode treeDeviceNode;
                int indexDevice = treeVendorNode.Nodes.IndexOfKey(idEntry.Value.m_sDeviceType);
                if (indexDevice >= 0)
                {
                    treeDeviceNode = treeVendorNode.Nodes[indexDevice];
                }
                else
                {
                    // node doesn't exist --> create new node for device
                    treeDeviceNode = treeVendorNode.Nodes.Add(idEntry.Value.m_sDeviceType, idEntry.Value.m_sDeviceType);
                }
                // The ident number stored here is what the select and delete handlers use to find
                // the entry in the dictionary.
                treeDeviceNode.Tag = idEntry.Value.m_wIdentNo;
                if (m_wCurrentIdentNo == idEntry.Value.m_wIdentNo)
                {
                    // Setting SelectedNode raises AfterSelect, which fills the detail boxes and
                    // enables Delete for the matched entry.
                    treeGsd.SelectedNode = treeDeviceNode;
                }
            }
        }

        #endregion
    }
}
