namespace velvaRix
{
    partial class SlaveDiagnosis
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.tabDiagnosis = new System.Windows.Forms.TabControl();
            this.tabPageStandard = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textIdentNumber = new System.Windows.Forms.TextBox();
            this.labelIdentNumber = new System.Windows.Forms.Label();
            this.textMasterAdd = new System.Windows.Forms.TextBox();
            this.labelMasterAdd = new System.Windows.Forms.Label();
            this.checkExtDiagOverflow = new System.Windows.Forms.CheckBox();
            this.checkPrmReq = new System.Windows.Forms.CheckBox();
            this.checkStatDiag = new System.Windows.Forms.CheckBox();
            this.checkWdOn = new System.Windows.Forms.CheckBox();
            this.checkFreezeMode = new System.Windows.Forms.CheckBox();
            this.checkSyncMode = new System.Windows.Forms.CheckBox();
            this.checkDeactivated = new System.Windows.Forms.CheckBox();
            this.checkStationNonExistent = new System.Windows.Forms.CheckBox();
            this.checkStationNotReady = new System.Windows.Forms.CheckBox();
            this.checkCfgFault = new System.Windows.Forms.CheckBox();
            this.checkExtDiag = new System.Windows.Forms.CheckBox();
            this.checkNotSupported = new System.Windows.Forms.CheckBox();
            this.checkInvalidSlaveResponse = new System.Windows.Forms.CheckBox();
            this.checkPrmFault = new System.Windows.Forms.CheckBox();
            this.checkMasterLock = new System.Windows.Forms.CheckBox();
            this.tabPageExtended = new System.Windows.Forms.TabPage();
            this.labelError = new System.Windows.Forms.Label();
            this.listViewDiag = new System.Windows.Forms.ListView();
            this.tabDiagnosis.SuspendLayout();
            this.tabPageStandard.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageExtended.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(393, 283);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // tabDiagnosis
            // 
            this.tabDiagnosis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabDiagnosis.Controls.Add(this.tabPageStandard);
            this.tabDiagnosis.Controls.Add(this.tabPageExtended);
            this.tabDiagnosis.Location = new System.Drawing.Point(13, 13);
            this.tabDiagnosis.Name = "tabDiagnosis";
            this.tabDiagnosis.SelectedIndex = 0;
            this.tabDiagnosis.Size = new System.Drawing.Size(455, 264);
            this.tabDiagnosis.TabIndex = 1;
            // 
            // tabPageStandard
            // 
            this.tabPageStandard.Controls.Add(this.groupBox1);
            this.tabPageStandard.Location = new System.Drawing.Point(4, 22);
            this.tabPageStandard.Name = "tabPageStandard";
            this.tabPageStandard.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStandard.Size = new System.Drawing.Size(447, 238);
            this.tabPageStandard.TabIndex = 0;
            this.tabPageStandard.Text = "Standard Diagnosis";
            this.tabPageStandard.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textIdentNumber);
            this.groupBox1.Controls.Add(this.labelIdentNumber);
            this.groupBox1.Controls.Add(this.textMasterAdd);
            this.groupBox1.Controls.Add(this.labelMasterAdd);
            this.groupBox1.Controls.Add(this.checkExtDiagOverflow);
            this.groupBox1.Controls.Add(this.checkPrmReq);
            this.groupBox1.Controls.Add(this.checkStatDiag);
            this.groupBox1.Controls.Add(this.checkWdOn);
            this.groupBox1.Controls.Add(this.checkFreezeMode);
            this.groupBox1.Controls.Add(this.checkSyncMode);
            this.groupBox1.Controls.Add(this.checkDeactivated);
            this.groupBox1.Controls.Add(this.checkStationNonExistent);
            this.groupBox1.Controls.Add(this.checkStationNotReady);
            this.groupBox1.Controls.Add(this.checkCfgFault);
            this.groupBox1.Controls.Add(this.checkExtDiag);
            this.groupBox1.Controls.Add(this.checkNotSupported);
            this.groupBox1.Controls.Add(this.checkInvalidSlaveResponse);
            this.groupBox1.Controls.Add(this.checkPrmFault);
            this.groupBox1.Controls.Add(this.checkMasterLock);
            this.groupBox1.Location = new System.Drawing.Point(7, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 224);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // textIdentNumber
            // 
            this.textIdentNumber.Location = new System.Drawing.Point(313, 90);
            this.textIdentNumber.Name = "textIdentNumber";
            this.textIdentNumber.ReadOnly = true;
            this.textIdentNumber.Size = new System.Drawing.Size(100, 20);
            this.textIdentNumber.TabIndex = 4;
            // 
            // labelIdentNumber
            // 
            this.labelIdentNumber.Location = new System.Drawing.Point(312, 70);
            this.labelIdentNumber.Name = "labelIdentNumber";
            this.labelIdentNumber.Size = new System.Drawing.Size(100, 16);
            this.labelIdentNumber.TabIndex = 3;
            this.labelIdentNumber.Text = "Ident_Number";
            // 
            // textMasterAdd
            // 
            this.textMasterAdd.Location = new System.Drawing.Point(313, 42);
            this.textMasterAdd.Name = "textMasterAdd";
            this.textMasterAdd.ReadOnly = true;
            this.textMasterAdd.Size = new System.Drawing.Size(100, 20);
            this.textMasterAdd.TabIndex = 2;
            // 
            // labelMasterAdd
            // 
            this.labelMasterAdd.Location = new System.Drawing.Point(312, 22);
            this.labelMasterAdd.Name = "labelMasterAdd";
            this.labelMasterAdd.Size = new System.Drawing.Size(100, 16);
            this.labelMasterAdd.TabIndex = 1;
            this.labelMasterAdd.Text = "Master_Add";
            // 
            // checkExtDiagOverflow
            // 
            this.checkExtDiagOverflow.AutoCheck = false;
            this.checkExtDiagOverflow.Location = new System.Drawing.Point(166, 164);
            this.checkExtDiagOverflow.Name = "checkExtDiagOverflow";
            this.checkExtDiagOverflow.Size = new System.Drawing.Size(140, 18);
            this.checkExtDiagOverflow.TabIndex = 0;
            this.checkExtDiagOverflow.Text = "Ext_Diag_Overflow";
            this.checkExtDiagOverflow.UseVisualStyleBackColor = true;
            // 
            // checkPrmReq
            // 
            this.checkPrmReq.AutoCheck = false;
            this.checkPrmReq.Location = new System.Drawing.Point(166, 140);
            this.checkPrmReq.Name = "checkPrmReq";
            this.checkPrmReq.Size = new System.Drawing.Size(140, 18);
            this.checkPrmReq.TabIndex = 0;
            this.checkPrmReq.Text = "Prm_Req";
            this.checkPrmReq.UseVisualStyleBackColor = true;
            // 
            // checkStatDiag
            // 
            this.checkStatDiag.AutoCheck = false;
            this.checkStatDiag.Location = new System.Drawing.Point(166, 116);
            this.checkStatDiag.Name = "checkStatDiag";
            this.checkStatDiag.Size = new System.Drawing.Size(140, 18);
            this.checkStatDiag.TabIndex = 0;
            this.checkStatDiag.Text = "Stat_Diag";
            this.checkStatDiag.UseVisualStyleBackColor = true;
            // 
            // checkWdOn
            // 
            this.checkWdOn.AutoCheck = false;
            this.checkWdOn.Location = new System.Drawing.Point(166, 92);
            this.checkWdOn.Name = "checkWdOn";
            this.checkWdOn.Size = new System.Drawing.Size(140, 18);
            this.checkWdOn.TabIndex = 0;
            this.checkWdOn.Text = "WD_On";
            this.checkWdOn.UseVisualStyleBackColor = true;
            // 
            // checkFreezeMode
            // 
            this.checkFreezeMode.AutoCheck = false;
            this.checkFreezeMode.Location = new System.Drawing.Point(166, 68);
            this.checkFreezeMode.Name = "checkFreezeMode";
            this.checkFreezeMode.Size = new System.Drawing.Size(140, 18);
            this.checkFreezeMode.TabIndex = 0;
            this.checkFreezeMode.Text = "Freeze_Mode";
            this.checkFreezeMode.UseVisualStyleBackColor = true;
            // 
            // checkSyncMode
            // 
            this.checkSyncMode.AutoCheck = false;
            this.checkSyncMode.Location = new System.Drawing.Point(166, 44);
            this.checkSyncMode.Name = "checkSyncMode";
            this.checkSyncMode.Size = new System.Drawing.Size(140, 18);
            this.checkSyncMode.TabIndex = 0;
            this.checkSyncMode.Text = "Sync_Mode";
            this.checkSyncMode.UseVisualStyleBackColor = true;
            // 
            // checkDeactivated
            // 
            this.checkDeactivated.AutoCheck = false;
            this.checkDeactivated.Location = new System.Drawing.Point(166, 20);
            this.checkDeactivated.Name = "checkDeactivated";
            this.checkDeactivated.Size = new System.Drawing.Size(140, 18);
            this.checkDeactivated.TabIndex = 0;
            this.checkDeactivated.Text = "Deactivated";
            this.checkDeactivated.UseVisualStyleBackColor = true;
            // 
            // checkStationNonExistent
            // 
            this.checkStationNonExistent.AutoCheck = false;
            this.checkStationNonExistent.Location = new System.Drawing.Point(20, 188);
            this.checkStationNonExistent.Name = "checkStationNonExistent";
            this.checkStationNonExistent.Size = new System.Drawing.Size(140, 18);
            this.checkStationNonExistent.TabIndex = 0;
            this.checkStationNonExistent.Text = "Station_Non_Existent";
            this.checkStationNonExistent.UseVisualStyleBackColor = true;
            // 
            // checkStationNotReady
            // 
            this.checkStationNotReady.AutoCheck = false;
            this.checkStationNotReady.Location = new System.Drawing.Point(20, 164);
            this.checkStationNotReady.Name = "checkStationNotReady";
            this.checkStationNotReady.Size = new System.Drawing.Size(140, 18);
            this.checkStationNotReady.TabIndex = 0;
            this.checkStationNotReady.Text = "Station_Not_Ready";
            this.checkStationNotReady.UseVisualStyleBackColor = true;
            // 
            // checkCfgFault
            // 
            this.checkCfgFault.AutoCheck = false;
            this.checkCfgFault.Location = new System.Drawing.Point(20, 140);
            this.checkCfgFault.Name = "checkCfgFault";
            this.checkCfgFault.Size = new System.Drawing.Size(140, 18);
            this.checkCfgFault.TabIndex = 0;
            this.checkCfgFault.Text = "Cfg_Fault";
            this.checkCfgFault.UseVisualStyleBackColor = true;
            // 
            // checkExtDiag
            // 
            this.checkExtDiag.AutoCheck = false;
            this.checkExtDiag.Location = new System.Drawing.Point(20, 116);
            this.checkExtDiag.Name = "checkExtDiag";
            this.checkExtDiag.Size = new System.Drawing.Size(140, 18);
            this.checkExtDiag.TabIndex = 0;
            this.checkExtDiag.Text = "Ext_Diag";
            this.checkExtDiag.UseVisualStyleBackColor = true;
            // 
            // checkNotSupported
            // 
            this.checkNotSupported.AutoCheck = false;
            this.checkNotSupported.Location = new System.Drawing.Point(20, 92);
            this.checkNotSupported.Name = "checkNotSupported";
            this.checkNotSupported.Size = new System.Drawing.Size(140, 18);
            this.checkNotSupported.TabIndex = 0;
            this.checkNotSupported.Text = "Not_Supported";
            this.checkNotSupported.UseVisualStyleBackColor = true;
            // 
            // checkInvalidSlaveResponse
            // 
            this.checkInvalidSlaveResponse.AutoCheck = false;
            this.checkInvalidSlaveResponse.Location = new System.Drawing.Point(20, 68);
            this.checkInvalidSlaveResponse.Name = "checkInvalidSlaveResponse";
            this.checkInvalidSlaveResponse.Size = new System.Drawing.Size(140, 18);
            this.checkInvalidSlaveResponse.TabIndex = 0;
            this.checkInvalidSlaveResponse.Text = "Invalid_Slave_Response";
            this.checkInvalidSlaveResponse.UseVisualStyleBackColor = true;
            // 
            // checkPrmFault
            // 
            this.checkPrmFault.AutoCheck = false;
            this.checkPrmFault.Location = new System.Drawing.Point(20, 44);
            this.checkPrmFault.Name = "checkPrmFault";
            this.checkPrmFault.Size = new System.Drawing.Size(140, 18);
            this.checkPrmFault.TabIndex = 0;
            this.checkPrmFault.Text = "Prm_Fault";
            this.checkPrmFault.UseVisualStyleBackColor = true;
            // 
            // checkMasterLock
            // 
            this.checkMasterLock.AutoCheck = false;
            this.checkMasterLock.Location = new System.Drawing.Point(20, 20);
            this.checkMasterLock.Name = "checkMasterLock";
            this.checkMasterLock.Size = new System.Drawing.Size(140, 18);
            this.checkMasterLock.TabIndex = 0;
            this.checkMasterLock.Text = "Master_Lock";
            this.checkMasterLock.UseVisualStyleBackColor = true;
            // 
            // tabPageExtended
            // 
            this.tabPageExtended.Controls.Add(this.labelError);
            this.tabPageExtended.Controls.Add(this.listViewDiag);
            this.tabPageExtended.Location = new System.Drawing.Point(4, 22);
            this.tabPageExtended.Name = "tabPageExtended";
            this.tabPageExtended.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExtended.Size = new System.Drawing.Size(447, 238);
            this.tabPageExtended.TabIndex = 1;
            this.tabPageExtended.Text = "Extended Diagnosis";
            this.tabPageExtended.UseVisualStyleBackColor = true;
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelError.ForeColor = System.Drawing.Color.DarkRed;
            this.labelError.Location = new System.Drawing.Point(15, 35);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(417, 186);
            this.labelError.TabIndex = 14;
            this.labelError.Text = "label1";
            this.labelError.Visible = false;
            // 
            // listViewDiag
            // 
            this.listViewDiag.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDiag.FullRowSelect = true;
            this.listViewDiag.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewDiag.Location = new System.Drawing.Point(6, 6);
            this.listViewDiag.MultiSelect = false;
            this.listViewDiag.Name = "listViewDiag";
            this.listViewDiag.Size = new System.Drawing.Size(435, 226);
            this.listViewDiag.TabIndex = 8;
            this.listViewDiag.UseCompatibleStateImageBehavior = false;
            this.listViewDiag.View = System.Windows.Forms.View.Details;
            // 
            // SlaveDiagnosis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 318);
            this.Controls.Add(this.tabDiagnosis);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SlaveDiagnosis";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SlaveDiagnosis";
            this.Shown += new System.EventHandler(this.SlaveDiagnosis_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SlaveDiagnosis_FormClosing);
            this.tabDiagnosis.ResumeLayout(false);
            this.tabPageStandard.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageExtended.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TabControl tabDiagnosis;
        private System.Windows.Forms.TabPage tabPageStandard;
        private System.Windows.Forms.TabPage tabPageExtended;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkMasterLock;
        private System.Windows.Forms.CheckBox checkExtDiagOverflow;
        private System.Windows.Forms.CheckBox checkPrmReq;
        private System.Windows.Forms.CheckBox checkStatDiag;
        private System.Windows.Forms.CheckBox checkWdOn;
        private System.Windows.Forms.CheckBox checkFreezeMode;
        private System.Windows.Forms.CheckBox checkSyncMode;
        private System.Windows.Forms.CheckBox checkDeactivated;
        private System.Windows.Forms.CheckBox checkStationNonExistent;
        private System.Windows.Forms.CheckBox checkStationNotReady;
        private System.Windows.Forms.CheckBox checkCfgFault;
        private System.Windows.Forms.CheckBox checkExtDiag;
        private System.Windows.Forms.CheckBox checkNotSupported;
        private System.Windows.Forms.CheckBox checkInvalidSlaveResponse;
        private System.Windows.Forms.CheckBox checkPrmFault;
        private System.Windows.Forms.TextBox textMasterAdd;
        private System.Windows.Forms.Label labelMasterAdd;
        private System.Windows.Forms.TextBox textIdentNumber;
        private System.Windows.Forms.Label labelIdentNumber;
        private System.Windows.Forms.ListView listViewDiag;
        private System.Windows.Forms.Label labelError;
    }
}
