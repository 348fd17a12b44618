namespace velvaRix
{
    partial class LongTimeRecord
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongTimeRecord));
            this.axisFdtStatusBar2Ctrl1 = new AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl();
            this.groupRecordFile = new System.Windows.Forms.GroupBox();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.groupSettings = new System.Windows.Forms.GroupBox();
            this.buttonStopFilter = new System.Windows.Forms.Button();
            this.buttonStartFilter = new System.Windows.Forms.Button();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonStopTrigger = new System.Windows.Forms.Button();
            this.buttonStartTrigger = new System.Windows.Forms.Button();
            this.checkFilterMode = new System.Windows.Forms.CheckBox();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.groupMemoryCard = new System.Windows.Forms.GroupBox();
            this.labelError2 = new System.Windows.Forms.Label();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.labelFreeSize = new System.Windows.Forms.Label();
            this.labelFreeSizeValue = new System.Windows.Forms.Label();
            this.labelTotalSizeValue = new System.Windows.Forms.Label();
            this.labelTotalSize = new System.Windows.Forms.Label();
            this.labelIdent2 = new System.Windows.Forms.Label();
            this.labelIdent1 = new System.Windows.Forms.Label();
            this.pictureRight = new System.Windows.Forms.PictureBox();
            this.pictureLeft = new System.Windows.Forms.PictureBox();
            this.identControl = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).BeginInit();
            this.groupRecordFile.SuspendLayout();
            this.groupSettings.SuspendLayout();
            this.groupMemoryCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).BeginInit();
            this.SuspendLayout();
            // 
            // axisFdtStatusBar2Ctrl1
            // 
            this.axisFdtStatusBar2Ctrl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.axisFdtStatusBar2Ctrl1.Enabled = true;
            this.axisFdtStatusBar2Ctrl1.Location = new System.Drawing.Point(0, 375);
            this.axisFdtStatusBar2Ctrl1.Name = "axisFdtStatusBar2Ctrl1";
            this.axisFdtStatusBar2Ctrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axisFdtStatusBar2Ctrl1.OcxState")));
            this.axisFdtStatusBar2Ctrl1.Size = new System.Drawing.Size(610, 24);
            this.axisFdtStatusBar2Ctrl1.TabIndex = 28;
            // 
            // groupRecordFile
            // 
            this.groupRecordFile.Controls.Add(this.buttonStop);
            this.groupRecordFile.Controls.Add(this.buttonStart);
            this.groupRecordFile.Location = new System.Drawing.Point(12, 54);
            this.groupRecordFile.Name = "groupRecordFile";
            this.groupRecordFile.Size = new System.Drawing.Size(289, 136);
            this.groupRecordFile.TabIndex = 29;
            this.groupRecordFile.TabStop = false;
            this.groupRecordFile.Text = "Start/Stop Recording";
            // 
            // buttonStop
            // 
            this.buttonStop.Image = ((System.Drawing.Image)(resources.GetObject("buttonStop.Image")));
            this.buttonStop.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonStop.Location = new System.Drawing.Point(152, 35);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(71, 71);
            this.buttonStop.TabIndex = 5;
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Image = ((System.Drawing.Image)(resources.GetObject("buttonStart.Image")));
            this.buttonStart.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonStart.Location = new System.Drawing.Point(75, 35);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(71, 71);
            this.buttonStart.TabIndex = 5;
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // groupSettings
            // 
            this.groupSettings.Controls.Add(this.buttonStopFilter);
            this.groupSettings.Controls.Add(this.buttonStartFilter);
            this.groupSettings.Controls.Add(this.labelError);
            this.groupSettings.Controls.Add(this.buttonStopTrigger);
            this.groupSettings.Controls.Add(this.buttonStartTrigger);
            this.groupSettings.Controls.Add(this.checkFilterMode);
            this.groupSettings.Controls.Add(this.buttonFilter);
            this.groupSettings.Location = new System.Drawing.Point(307, 54);
            this.groupSettings.Name = "groupSettings";
            this.groupSettings.Size = new System.Drawing.Size(289, 136);
            this.groupSettings.TabIndex = 30;
            this.groupSettings.TabStop = false;
            this.groupSettings.Text = "Settings";
            // 
            // buttonStopFilter
            // 
            this.buttonStopFilter.Image = ((System.Drawing.Image)(resources.GetObject("buttonStopFilter.Image")));
            this.buttonStopFilter.Location = new System.Drawing.Point(214, 75);
            this.buttonStopFilter.Name = "buttonStopFilter";
            this.buttonStopFilter.Size = new System.Drawing.Size(39, 39);
            this.buttonStopFilter.TabIndex = 31;
            this.buttonStopFilter.UseVisualStyleBackColor = true;
            this.buttonStopFilter.Click += new System.EventHandler(this.buttonStopFilter_Click);
            // 
            // buttonStartFilter
            // 
            this.buttonStartFilter.Image = ((System.Drawing.Image)(resources.GetObject("buttonStartFilter.Image")));
            this.buttonStartFilter.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonStartFilter.Location = new System.Drawing.Point(157, 75);
            this.buttonStartFilter.Name = "buttonStartFilter";
            this.buttonStartFilter.Size = new System.Drawing.Size(39, 39);
            this.buttonStartFilter.TabIndex = 30;
            this.buttonStartFilter.UseVisualStyleBackColor = true;
            this.buttonStartFilter.Click += new System.EventHandler(this.buttonStartFilter_Click);
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelError.ForeColor = System.Drawing.Color.DarkRed;
            this.labelError.Location = new System.Drawing.Point(6, 115);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(277, 16);
            this.labelError.TabIndex = 29;
            // 
            // buttonStopTrigger
            // 
            this.buttonStopTrigger.Image = ((System.Drawing.Image)(resources.GetObject("buttonStopTrigger.Image")));
            this.buttonStopTrigger.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonStopTrigger.Location = new System.Drawing.Point(214, 30);
            this.buttonStopTrigger.Name = "buttonStopTrigger";
            this.buttonStopTrigger.Size = new System.Drawing.Size(39, 39);
            this.buttonStopTrigger.TabIndex = 5;
            this.buttonStopTrigger.UseVisualStyleBackColor = true;
            this.buttonStopTrigger.Click += new System.EventHandler(this.buttonStopTrigger_Click);
            // 
            // buttonStartTrigger
            // 
            this.buttonStartTrigger.Image = ((System.Drawing.Image)(resources.GetObject("buttonStartTrigger.Image")));
            this.buttonStartTrigger.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonStartTrigger.Location = new System.Drawing.Point(157, 30);
            this.buttonStartTrigger.Name = "buttonStartTrigger";
            this.buttonStartTrigger.Size = new System.Drawing.Size(39, 39);
            this.buttonStartTrigger.TabIndex = 5;
            this.buttonStartTrigger.UseVisualStyleBackColor = true;
            this.buttonStartTrigger.Click += new System.EventHandler(this.buttonStartTrigger_Click);
            // 
            // checkFilterMode
            // 
            this.checkFilterMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkFilterMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkFilterMode.Image = ((System.Drawing.Image)(resources.GetObject("checkFilterMode.Image")));
            this.checkFilterMode.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.checkFilterMode.Location = new System.Drawing.Point(29, 51);
            this.checkFilterMode.Name = "checkFilterMode";
            this.checkFilterMode.Size = new System.Drawing.Size(39, 39);
            this.checkFilterMode.TabIndex = 5;
            this.checkFilterMode.UseVisualStyleBackColor = true;
            this.checkFilterMode.CheckedChanged += new System.EventHandler(this.checkFilterMode_CheckedChanged);
            // 
            // buttonFilter
            // 
            this.buttonFilter.Image = ((System.Drawing.Image)(resources.GetObject("buttonFilter.Image")));
            this.buttonFilter.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.buttonFilter.Location = new System.Drawing.Point(74, 51);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(39, 39);
            this.buttonFilter.TabIndex = 5;
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // groupMemoryCard
            // 
            this.groupMemoryCard.Controls.Add(this.labelError2);
            this.groupMemoryCard.Controls.Add(this.listViewFiles);
            this.groupMemoryCard.Controls.Add(this.labelFreeSize);
            this.groupMemoryCard.Controls.Add(this.labelFreeSizeValue);
            this.groupMemoryCard.Controls.Add(this.labelTotalSizeValue);
            this.groupMemoryCard.Controls.Add(this.labelTotalSize);
            this.groupMemoryCard.Location = new System.Drawing.Point(12, 196);
            this.groupMemoryCard.Name = "groupMemoryCard";
            this.groupMemoryCard.Size = new System.Drawing.Size(584, 168);
            this.groupMemoryCard.TabIndex = 31;
            this.groupMemoryCard.TabStop = false;
            this.groupMemoryCard.Text = "Memory Card";
            // 
            // labelError2
            // 
            this.labelError2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelError2.ForeColor = System.Drawing.Color.DarkRed;
            this.labelError2.Location = new System.Drawing.Point(6, 67);
            this.labelError2.Name = "labelError2";
            this.labelError2.Size = new System.Drawing.Size(245, 90);
            this.labelError2.TabIndex = 29;
            // 
            // listViewFiles
            // 
            this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFiles.Location = new System.Drawing.Point(257, 19);
            this.listViewFiles.MaximumSize = new System.Drawing.Size(315, 138);
            this.listViewFiles.MinimumSize = new System.Drawing.Size(315, 138);
            this.listViewFiles.MultiSelect = false;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(315, 138);
            this.listViewFiles.TabIndex = 6;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // labelFreeSize
            // 
            this.labelFreeSize.Location = new System.Drawing.Point(25, 37);
            this.labelFreeSize.Name = "labelFreeSize";
            this.labelFreeSize.Size = new System.Drawing.Size(121, 18);
            this.labelFreeSize.TabIndex = 5;
            this.labelFreeSize.Text = "Free Memory Size:";
            // 
            // labelFreeSizeValue
            // 
            this.labelFreeSizeValue.Location = new System.Drawing.Point(152, 37);
            this.labelFreeSizeValue.Name = "labelFreeSizeValue";
            this.labelFreeSizeValue.Size = new System.Drawing.Size(99, 18);
            this.labelFreeSizeValue.TabIndex = 5;
            this.labelFreeSizeValue.Text = "0 KB";
            this.labelFreeSizeValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTotalSizeValue
            // 
            this.labelTotalSizeValue.Location = new System.Drawing.Point(152, 19);
            this.labelTotalSizeValue.Name = "labelTotalSizeValue";
            this.labelTotalSizeValue.Size = new System.Drawing.Size(99, 18);
            this.labelTotalSizeValue.TabIndex = 5;
            this.labelTotalSizeValue.Text = "0 KB";
            this.labelTotalSizeValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelTotalSize
            // 
            this.labelTotalSize.Location = new System.Drawing.Point(25, 19);
            this.labelTotalSize.Name = "labelTotalSize";
            this.labelTotalSize.Size = new System.Drawing.Size(121, 18);
            this.labelTotalSize.TabIndex = 5;
            this.labelTotalSize.Text = "Total Memory Size:";
            // 
            // labelIdent2
            // 
            this.labelIdent2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelIdent2.BackColor = System.Drawing.SystemColors.Window;
            this.labelIdent2.Location = new System.Drawing.Point(147, 3);
            this.labelIdent2.Name = "labelIdent2";
            this.labelIdent2.Size = new System.Drawing.Size(368, 45);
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
            this.pictureRight.Location = new System.Drawing.Point(521, 3);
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
            this.identControl.Size = new System.Drawing.Size(611, 45);
            this.identControl.TabIndex = 32;
            this.identControl.TabStop = false;
            // 
            // LongTimeRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 399);
            this.Controls.Add(this.labelIdent2);
            this.Controls.Add(this.labelIdent1);
            this.Controls.Add(this.pictureRight);
            this.Controls.Add(this.pictureLeft);
            this.Controls.Add(this.identControl);
            this.Controls.Add(this.groupMemoryCard);
            this.Controls.Add(this.groupSettings);
            this.Controls.Add(this.groupRecordFile);
            this.Controls.Add(this.axisFdtStatusBar2Ctrl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(618, 426);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(618, 426);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "LongTimeRecord";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LongTimeRecord";
            this.Shown += new System.EventHandler(this.LongTimeRecord_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LongTimeRecord_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.axisFdtStatusBar2Ctrl1)).EndInit();
            this.groupRecordFile.ResumeLayout(false);
            this.groupSettings.ResumeLayout(false);
            this.groupMemoryCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private AxisFdtStatusBar4lib.AxisFdtStatusBar2Ctrl axisFdtStatusBar2Ctrl1;
        private System.Windows.Forms.GroupBox groupRecordFile;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.GroupBox groupSettings;
        private System.Windows.Forms.Button buttonStopTrigger;
        private System.Windows.Forms.Button buttonStartTrigger;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.GroupBox groupMemoryCard;
        private System.Windows.Forms.Label labelTotalSize;
        private System.Windows.Forms.Label labelFreeSize;
        private System.Windows.Forms.Label labelFreeSizeValue;
        private System.Windows.Forms.Label labelTotalSizeValue;
        private System.Windows.Forms.ListView listViewFiles;
        private System.Windows.Forms.Label labelIdent2;
        private System.Windows.Forms.Label labelIdent1;
        private System.Windows.Forms.PictureBox pictureRight;
        private System.Windows.Forms.PictureBox pictureLeft;
        private System.Windows.Forms.PictureBox identControl;
        private System.Windows.Forms.CheckBox checkFilterMode;
        private System.Windows.Forms.Label labelError2;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button buttonStopFilter;
        private System.Windows.Forms.Button buttonStartFilter;
    }
}
