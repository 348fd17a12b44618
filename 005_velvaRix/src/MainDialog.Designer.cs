namespace velvaRix
{
    partial class MainDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.buttonStatus = new System.Windows.Forms.Button();
            this.buttonLongTimeRecord = new System.Windows.Forms.Button();
            this.buttonDataRecords = new System.Windows.Forms.Button();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.labelOnline = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureLogo
            // 
            this.pictureLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(530, 50);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureLogo.TabIndex = 0;
            this.pictureLogo.TabStop = false;
            // 
            // buttonStatus
            // 
            this.buttonStatus.Image = global::velvaRix.Properties.Resources.Btn_status;
            this.buttonStatus.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonStatus.Location = new System.Drawing.Point(10, 60);
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size(95, 95);
            this.buttonStatus.TabIndex = 1;
            this.buttonStatus.Text = "Status";
            this.buttonStatus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonStatus.Click += new System.EventHandler(this.buttonStatus_Click);
            // 
            // buttonLongTimeRecord
            // 
            this.buttonLongTimeRecord.Image = global::velvaRix.Properties.Resources.Btn_LongTimeRecord;
            this.buttonLongTimeRecord.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonLongTimeRecord.Location = new System.Drawing.Point(113, 60);
            this.buttonLongTimeRecord.Name = "buttonLongTimeRecord";
            this.buttonLongTimeRecord.Size = new System.Drawing.Size(95, 95);
            this.buttonLongTimeRecord.TabIndex = 2;
            this.buttonLongTimeRecord.Text = "Long time record";
            this.buttonLongTimeRecord.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonLongTimeRecord.Click += new System.EventHandler(this.buttonLongTimeRecord_Click);
            // 
            // buttonDataRecords
            // 
            this.buttonDataRecords.Image = global::velvaRix.Properties.Resources.Btn_play;
            this.buttonDataRecords.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonDataRecords.Location = new System.Drawing.Point(216, 60);
            this.buttonDataRecords.Name = "buttonDataRecords";
            this.buttonDataRecords.Size = new System.Drawing.Size(95, 95);
            this.buttonDataRecords.TabIndex = 3;
            this.buttonDataRecords.Text = "Records";
            this.buttonDataRecords.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonDataRecords.Click += new System.EventHandler(this.buttonDataRecords_Click);
            // 
            // buttonOptions
            // 
            this.buttonOptions.Image = global::velvaRix.Properties.Resources.Btn_option;
            this.buttonOptions.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonOptions.Location = new System.Drawing.Point(319, 60);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(95, 95);
            this.buttonOptions.TabIndex = 4;
            this.buttonOptions.Text = "Options";
            this.buttonOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Image = global::velvaRix.Properties.Resources.Btn_exit;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonExit.Location = new System.Drawing.Point(425, 60);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(95, 95);
            this.buttonExit.TabIndex = 5;
            this.buttonExit.Text = "Exit";
            this.buttonExit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelOnline
            // 
            this.labelOnline.Location = new System.Drawing.Point(10, 163);
            this.labelOnline.Name = "labelOnline";
            this.labelOnline.Size = new System.Drawing.Size(510, 18);
            this.labelOnline.TabIndex = 6;
            this.labelOnline.Text = "Offline";
            // 
            // MainDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 188);
            this.Controls.Add(this.labelOnline);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonOptions);
            this.Controls.Add(this.buttonDataRecords);
            this.Controls.Add(this.buttonLongTimeRecord);
            this.Controls.Add(this.buttonStatus);
            this.Controls.Add(this.pictureLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "velvaRix";
            this.Shown += new System.EventHandler(this.MainDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.Button buttonStatus;
        private System.Windows.Forms.Button buttonLongTimeRecord;
        private System.Windows.Forms.Button buttonDataRecords;
        private System.Windows.Forms.Button buttonOptions;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label labelOnline;
    }
}
