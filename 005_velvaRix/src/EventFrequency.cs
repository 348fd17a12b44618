/*
 * Dialog that shows an event name and asks for an occurrence count. The caller sets m_sEventName
 * and m_dwFrequency before showing it and reads m_dwFrequency and m_bCanceled after it closes. The
 * Shown handler translates the form and fills the controls. The key filter limits typed input to
 * digits. OK parses the text as UInt32 before it accepts the count.
 */
using System;
using System.Windows.Forms;

namespace velvaRix
{
    /// <summary>
    /// Asks how often an event must occur for a status function. m_dwFrequency is shown on entry
    /// and holds the entered count on OK; m_bCanceled stays true unless OK is pressed.
    /// </summary>
    public class EventFrequency : DialogTranslationBase
    {
        public MainDialog m_mainDialog;
        public string m_sEventName = "";
        public UInt32 m_dwFrequency = 1;
        public bool m_bCanceled = true;

        private System.ComponentModel.IContainer components = null;
        private Label labelEventName;
        private Label labelFrequency;
        private TextBox textFrequency;
        private Button buttonOk;
        private Button buttonCancel;

        public EventFrequency()
        {
            InitializeComponent();
            // labelEventName and textFrequency are not added here because Shown fills them from
            // m_sEventName and m_dwFrequency.
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(labelFrequency);
            m_lstDlgObjects.Add(buttonOk);
            m_lstDlgObjects.Add(buttonCancel);
        }

        private void EventFrequency_Shown(object sender, EventArgs e)
        {
            OnLanguageChanged();
            labelEventName.Text = m_sEventName;
            textFrequency.Text = m_dwFrequency.ToString();
            // Selecting the whole count lets a typed digit replace it, so typing 5 over the
            // default 1 gives 5 rather than 15.
            textFrequency.SelectAll();
            textFrequency.Focus();
        }

        private void textFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through; every other non-digit key is
            // dropped by setting Handled.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Empty or too large input (also pasted text) keeps the dialog open.
            UInt32 dwFrequency;
            if (!UInt32.TryParse(textFrequency.Text, out dwFrequency))
            {
                textFrequency.Focus();
                return;
            }
            m_dwFrequency = dwFrequency;
            // Only this line sets m_bCanceled to false, and only after a successful parse, so
            // closing by Cancel, Esc or the window box leaves it true.
            m_bCanceled = false;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.labelEventName = new System.Windows.Forms.Label();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.textFrequency = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelEventName
            //
            this.labelEventName.Location = new System.Drawing.Point(12, 12);
            this.labelEventName.Name = "labelEventName";
            this.labelEventName.Size = new System.Drawing.Size(246, 18);
            this.labelEventName.TabIndex = 3;
            //
            // labelFrequency
            //
            this.labelFrequency.Location = new System.Drawing.Point(12, 39);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(140, 18);
            this.labelFrequency.TabIndex = 4;
            //
            // textFrequency
            //
            this.textFrequency.Location = new System.Drawing.Point(158, 36);
            this.textFrequency.Name = "textFrequency";
            this.textFrequency.Size = new System.Drawing.Size(100, 20);
            this.textFrequency.TabIndex = 0;
            this.textFrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFrequency_KeyPress);
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(102, 70);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(183, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // EventFrequency
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(270, 105);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textFrequency);
            this.Controls.Add(this.labelFrequency);
            this.Controls.Add(this.labelEventName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventFrequency";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EventFrequency";
            this.Shown += new System.EventHandler(this.EventFrequency_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
