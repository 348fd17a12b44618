namespace velvaRix
{
    partial class AddConnectionInfo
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
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelParameter = new System.Windows.Forms.Label();
            this.comboParameter = new System.Windows.Forms.ComboBox();
            this.labelTimeStamp = new System.Windows.Forms.Label();
            this.comboTimeStamp = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelAddress
            // 
            this.labelAddress.Location = new System.Drawing.Point(13, 13);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(414, 39);
            this.labelAddress.TabIndex = 0;
            this.labelAddress.Text = "Define connection information for address <xxx>";
            // 
            // labelParameter
            // 
            this.labelParameter.Location = new System.Drawing.Point(13, 65);
            this.labelParameter.Name = "labelParameter";
            this.labelParameter.Size = new System.Drawing.Size(100, 18);
            this.labelParameter.TabIndex = 1;
            this.labelParameter.Text = "ParameterFormat";
            // 
            // comboParameter
            // 
            this.comboParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboParameter.FormattingEnabled = true;
            this.comboParameter.Location = new System.Drawing.Point(119, 62);
            this.comboParameter.Name = "comboParameter";
            this.comboParameter.Size = new System.Drawing.Size(300, 21);
            this.comboParameter.TabIndex = 2;
            // 
            // labelTimeStamp
            // 
            this.labelTimeStamp.Location = new System.Drawing.Point(13, 98);
            this.labelTimeStamp.Name = "labelTimeStamp";
            this.labelTimeStamp.Size = new System.Drawing.Size(100, 18);
            this.labelTimeStamp.TabIndex = 3;
            this.labelTimeStamp.Text = "TimeStampFormat";
            // 
            // comboTimeStamp
            // 
            this.comboTimeStamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTimeStamp.FormattingEnabled = true;
            this.comboTimeStamp.Location = new System.Drawing.Point(119, 95);
            this.comboTimeStamp.Name = "comboTimeStamp";
            this.comboTimeStamp.Size = new System.Drawing.Size(300, 21);
            this.comboTimeStamp.TabIndex = 4;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(141, 135);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(222, 135);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // AddConnectionInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 174);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.comboTimeStamp);
            this.Controls.Add(this.labelTimeStamp);
            this.Controls.Add(this.comboParameter);
            this.Controls.Add(this.labelParameter);
            this.Controls.Add(this.labelAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddConnectionInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AddConnectionInfo";
            this.Shown += new System.EventHandler(this.AddConnectionInfo_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.Label labelParameter;
        private System.Windows.Forms.ComboBox comboParameter;
        private System.Windows.Forms.Label labelTimeStamp;
        private System.Windows.Forms.ComboBox comboTimeStamp;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
    }
}
