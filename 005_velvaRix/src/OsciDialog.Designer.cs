namespace velvaRix
{
    partial class OsciDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl axisFdtStatusBar2Ctrl1;
        private System.Windows.Forms.TextBox textRecordFile;
        private isOsziControl.OsziControl osziControl1;
        private System.Windows.Forms.Label labelIdent2;
        private System.Windows.Forms.Label labelIdent1;
        private System.Windows.Forms.PictureBox pictureRight;
        private System.Windows.Forms.PictureBox pictureLeft;
        private System.Windows.Forms.PictureBox identControl;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OsciDialog));
            this.axisFdtStatusBar2Ctrl1 = new AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl();
            this.textRecordFile = new System.Windows.Forms.TextBox();
            this.osziControl1 = new isOsziControl.OsziControl();
            this.labelIdent2 = new System.Windows.Forms.Label();
            this.labelIdent1 = new System.Windows.Forms.Label();
            this.pictureRight = new System.Windows.Forms.PictureBox();
            this.pictureLeft = new System.Windows.Forms.PictureBox();
            this.identControl = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).BeginInit();
            this.SuspendLayout();
            // 
            // axisFdtStatusBar2Ctrl1
            // 
            this.axisFdtStatusBar2Ctrl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.axisFdtStatusBar2Ctrl1.Enabled = true;
            this.axisFdtStatusBar2Ctrl1.Location = new System.Drawing.Point(0, 637);
            this.axisFdtStatusBar2Ctrl1.Name = "axisFdtStatusBar2Ctrl1";
            this.axisFdtStatusBar2Ctrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axisFdtStatusBar2Ctrl1.OcxState")));
            this.axisFdtStatusBar2Ctrl1.Size = new System.Drawing.Size(726, 24);
            this.axisFdtStatusBar2Ctrl1.TabIndex = 29;
            // 
            // textRecordFile
            // 
            this.textRecordFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textRecordFile.Location = new System.Drawing.Point(0, 54);
            this.textRecordFile.Name = "textRecordFile";
            this.textRecordFile.ReadOnly = true;
            this.textRecordFile.Size = new System.Drawing.Size(721, 20);
            this.textRecordFile.TabIndex = 30;
            // 
            // osziControl1
            // 
            this.osziControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.osziControl1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.osziControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("osziControl1.BackgroundImage")));
            this.osziControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.osziControl1.Baudrate = isOsziControl.eBaudRate.Baud_93_75k;
            this.osziControl1.Edge = isOsziControl.eEdge.Disable;
            this.osziControl1.Location = new System.Drawing.Point(0, 80);
            this.osziControl1.Name = "osziControl1";
            this.osziControl1.SettingsChanged = true;
            this.osziControl1.Size = new System.Drawing.Size(721, 548);
            this.osziControl1.TabIndex = 31;
            this.osziControl1.OsziStopRecord += new System.EventHandler(this.osziControl1_OsziStopRecord);
            this.osziControl1.OsziFilterSettingsChanged += new System.EventHandler<isOsziControl.SettingsChangedEventArgs>(this.osziControl1_OsziFilterSettingsChanged);
            this.osziControl1.OsziDecodeData += new isOsziControl.DecodeEvent(this.osziControl1_OsziDecodeData);
            this.osziControl1.OsziShowErrorTriggerDialog += new System.EventHandler(this.osziControl1_OsziShowErrorTriggerDialog);
            this.osziControl1.OsziShowFilterDialog += new System.EventHandler(this.osziControl1_OsziShowFilterDialog);
            this.osziControl1.OsziFieldbusTypeChanged += new isOsziControl.FieldbusTypeChangedDelegate(this.osziControl1_OsziFieldbusTypeChanged);
            this.osziControl1.OsziGetGraphData += new System.EventHandler(this.osziControl1_OsziGetGraphData);
            // 
            // labelIdent2
            // 
            this.labelIdent2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelIdent2.BackColor = System.Drawing.SystemColors.Window;
            this.labelIdent2.Location = new System.Drawing.Point(147, 3);
            this.labelIdent2.Name = "labelIdent2";
            this.labelIdent2.Size = new System.Drawing.Size(484, 45);
            this.labelIdent2.TabIndex = 35;
            this.labelIdent2.Text = "label1";
            this.labelIdent2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelIdent1
            // 
            this.labelIdent1.BackColor = System.Drawing.SystemColors.Window;
            this.labelIdent1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIdent1.Location = new System.Drawing.Point(66, 3);
            this.labelIdent1.Name = "labelIdent1";
            this.labelIdent1.Size = new System.Drawing.Size(75, 45);
            this.labelIdent1.TabIndex = 36;
            this.labelIdent1.Text = "label1";
            this.labelIdent1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureRight
            // 
            this.pictureRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureRight.Image")));
            this.pictureRight.Location = new System.Drawing.Point(637, 3);
            this.pictureRight.Name = "pictureRight";
            this.pictureRight.Size = new System.Drawing.Size(90, 45);
            this.pictureRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureRight.TabIndex = 34;
            this.pictureRight.TabStop = false;
            // 
            // pictureLeft
            // 
            this.pictureLeft.Image = global::velvaRix.Properties.Resources.isNet_DPMon;
            this.pictureLeft.InitialImage = null;
            this.pictureLeft.Location = new System.Drawing.Point(0, 3);
            this.pictureLeft.Name = "pictureLeft";
            this.pictureLeft.Size = new System.Drawing.Size(60, 45);
            this.pictureLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureLeft.TabIndex = 33;
            this.pictureLeft.TabStop = false;
            //
            // identControl
            //
            this.identControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.identControl.BackColor = System.Drawing.SystemColors.Window;
            this.identControl.Location = new System.Drawing.Point(0, 3);
            this.identControl.Name = "identControl";
            this.identControl.Size = new System.Drawing.Size(727, 45);
            this.identControl.TabIndex = 32;
            this.identControl.TabStop = false;
            // 
            // OsciDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(726, 661);
            this.Controls.Add(this.labelIdent2);
            this.Controls.Add(this.labelIdent1);
            this.Controls.Add(this.pictureRight);
            this.Controls.Add(this.pictureLeft);
            this.Controls.Add(this.identControl);
            this.Controls.Add(this.osziControl1);
            this.Controls.Add(this.axisFdtStatusBar2Ctrl1);
            this.Controls.Add(this.textRecordFile);
            this.MinimumSize = new System.Drawing.Size(500, 590);
            this.Name = "OsciDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OsciDialog";
            this.Shown += new System.EventHandler(this.OsciDialog_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OsciDialog_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OsciDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
