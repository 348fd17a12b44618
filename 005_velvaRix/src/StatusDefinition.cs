/*
 * Shows the fault and warning status functions that the main dialog keeps for each layer, for the
 * layer picked on a five-step trackbar, and lets each one be edited in a StatusFunction dialog.
 * RefreshLists rebuilds both list boxes from m_mainDialog's dictionaries. An applied edit is
 * written back into the same dictionary and the lists are refreshed again. With the FF API type
 * only layers 0 and 1 are used, which is enforced when the page is shown and when the API type
 * changes. m_mainDialog must be set before the page is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace velvaRix
{
    /// <summary>
    /// Options page listing the fault and warning status functions of one layer. Each is keyed by
    /// station address in MainDialog.m_lstStatusFaultFunction / m_lstStatusWarningFunction, 127
    /// standing for every address, and is edited in the StatusFunction dialog.
    /// </summary>
    public class StatusDefinition : DialogTranslationBase
    {
        /// <summary>
        /// Chooses the fault or warning dictionary in EditStatusFunction and is handed to the
        /// StatusFunction dialog.
        /// </summary>
        public enum eStatusFunctionType
        {
            FAULT,
            WARNING
        }

        /// <summary>
        /// Read without null checks by Shown, OnLanguageChanged, SendMessage and the list methods.
        /// </summary>
        public MainDialog m_mainDialog;
        /// <summary>
        /// Trackbar position 0..4, the layer whose status functions are shown.
        /// </summary>
        public int m_lLayer = 2;

        private System.ComponentModel.IContainer components = null;
        private TrackBar trackBar1;
        private Label trackLabel0;
        private Label trackLabel1;
        private Label trackLabel2;
        private Label trackLabel3;
        private Label trackLabel4;
        private GroupBox groupFault;
        private ListBox listFault;
        private Button buttonEditFault;
        private GroupBox groupWarning;
        private ListBox listWarning;
        private Button buttonEditWarning;

        public StatusDefinition()
        {
            InitializeComponent();
            trackBar1.Minimum = 0;
            trackBar1.Maximum = 4;
            // Minimum and Maximum are set first so that the start layer 2 lies inside the range.
            trackBar1.Value = m_lLayer;
            trackBar1.TickFrequency = 1;
            // The list boxes are not added here; their entries come from RefreshLists.
            m_lstDlgObjects.Add(trackLabel0);
            m_lstDlgObjects.Add(trackLabel1);
            m_lstDlgObjects.Add(trackLabel2);
            m_lstDlgObjects.Add(trackLabel3);
            m_lstDlgObjects.Add(trackLabel4);
            m_lstDlgObjects.Add(groupFault);
            m_lstDlgObjects.Add(groupWarning);
            m_lstDlgObjects.Add(buttonEditFault);
            m_lstDlgObjects.Add(buttonEditWarning);
        }

        private void StatusDefinition_Shown(object sender, EventArgs e)
        {
            // FF only offers layers 0 and 1.
            if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF && m_lLayer > 1)
            {
                m_lLayer = 0;
            }
            trackBar1.Value = m_lLayer;
            // Also refreshes the lists, so they match the layer that may have been reset above.
            OnLanguageChanged();

            // The labels sit under the five track positions, 13 px in from each end.
            double dSeek = Convert.ToDouble(trackBar1.Width - 27) / 4.0;
            Label[] labels = new Label[] { trackLabel0, trackLabel1, trackLabel2, trackLabel3, trackLabel4 };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(trackBar1.Left + 13 + Convert.ToInt32(i * dSeek) - labels[i].Width / 2, trackBar1.Bottom);
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // The value is used directly as the layer index into both per-layer dictionary lists.
            m_lLayer = trackBar1.Value;
            RefreshLists();
        }

        private void buttonEditFault_Click(object sender, EventArgs e)
        {
            EditStatusFunction(eStatusFunctionType.FAULT, listFault);
        }

        private void buttonEditWarning_Click(object sender, EventArgs e)
        {
            EditStatusFunction(eStatusFunctionType.WARNING, listWarning);
        }

        public void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // Only the FF fieldbus types get trackbar label texts in this method.
            if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                trackLabel0.Text = MainDialog.Translate("Id_FF_TrackbarLabel0");
                trackLabel1.Text = MainDialog.Translate("Id_FF_TrackbarLabel1");
                trackLabel2.Text = MainDialog.Translate("Id_FF_TrackbarLabel2");
                trackLabel3.Text = MainDialog.Translate("Id_FF_TrackbarLabel3");
                trackLabel4.Text = MainDialog.Translate("Id_FF_TrackbarLabel4");
            }
            RefreshLists();
        }

        public void SendMessage(GeneralMessage message)
        {
            switch (message.type)
            {
                case eGeneralMessageType.ApiTypeChanged:
                    if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF && m_lLayer > 1)
                    {
                        m_lLayer = 0;
                        // The trackbar is moved as well, since Shown does not run again.
                        trackBar1.Value = m_lLayer;
                    }
                    RefreshLists();
                    break;
                case eGeneralMessageType.EventMappingIdChanged:
                    // The text of each entry is built from the event log header, so the lists are
                    // rebuilt.
                    RefreshLists();
                    break;
            }
        }

        public void SetOnline(bool bOnline)
        {
        }

        /// <summary>
        /// Lists each status function of the layer as "address: events", in dictionary order, so
        /// a list index picks the same entry in EditStatusFunction.
        /// </summary>
        private void RefreshLists()
        {
            // DP and PA events are combined as flags unless the API type is FF.
            EventDefinitions.eModuleType eModule = EventDefinitions.eModuleType.eDP | EventDefinitions.eModuleType.ePA;
            if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF)
            {
                eModule = EventDefinitions.eModuleType.eFF;
            }
            listFault.Items.Clear();
            foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> pair in m_mainDialog.m_lstStatusFaultFunction[m_lLayer])
            {
                // Address 127 is shown as the translated segment label instead of its number.
                listFault.Items.Add(string.Format("{0}: {1}", pair.Key == 127 ? MainDialog.Translate("Id_Segment2") : pair.Key.ToString(), pair.Value.ToString(m_mainDialog.m_eventLog.m_eventLogHeader, eModule)));
            }
            listWarning.Items.Clear();
            foreach (KeyValuePair<byte, EventDefinitions.StatusFunction> pair in m_mainDialog.m_lstStatusWarningFunction[m_lLayer])
            {
                listWarning.Items.Add(string.Format("{0}: {1}", pair.Key == 127 ? MainDialog.Translate("Id_Segment2") : pair.Key.ToString(), pair.Value.ToString(m_mainDialog.m_eventLog.m_eventLogHeader, eModule)));
            }
        }

        /// <summary>
        /// Edits the selected status function, or without a selection the one for every address
        /// (127), which is created when the layer has none yet.
        /// </summary>
        private void EditStatusFunction(eStatusFunctionType eType, ListBox list)
        {
            // Works on the live dictionary of the current layer, so the store below changes the
            // main dialog's data directly.
            Dictionary<byte, EventDefinitions.StatusFunction> dicFunctions = (eType == eStatusFunctionType.FAULT) ? m_mainDialog.m_lstStatusFaultFunction[m_lLayer] : m_mainDialog.m_lstStatusWarningFunction[m_lLayer];
            // The keys come in the dictionary's enumeration order, the same order RefreshLists
            // listed them in, so a list index maps to its key.
            List<byte> lstKeys = new List<byte>(dicFunctions.Keys);
            EventDefinitions.StatusFunction statusFunction;
            // An index beyond the key count falls back to entry 127, the same as no selection.
            if (list.SelectedIndex >= 0 && list.SelectedIndex < lstKeys.Count)
            {
                statusFunction = dicFunctions[lstKeys[list.SelectedIndex]];
            }
            else if (dicFunctions.ContainsKey(127))
            {
                statusFunction = dicFunctions[127];
            }
            else
            {
                statusFunction = new EventDefinitions.StatusFunction();
            }

            StatusFunction dlg = new StatusFunction();
            dlg.m_mainDialog = m_mainDialog;
            dlg.m_statusFunction = statusFunction;
            dlg.m_eStatusFunctionType = eType;
            dlg.m_lLayer = m_lLayer;
            dlg.ShowDialog();
            // A cancelled dialog stores nothing, so a newly created function is dropped.
            if (!dlg.m_bApplySettings)
            {
                return;
            }
            // Stamps the function with the current event mapping id.
            statusFunction.m_guidEventMappingsId = m_mainDialog.m_eventLog.m_eventLogHeader.m_guidEventMappingsId;
            // Stored under its own address, replacing any function already kept for that address.
            dicFunctions[statusFunction.m_byAddress] = statusFunction;
            RefreshLists();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The trackbar labels get no location here; Shown places them under the ticks.
        /// Double-clicking a list runs the same handler as its edit button.
        /// </summary>
        private void InitializeComponent()
        {
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.trackLabel0 = new System.Windows.Forms.Label();
            this.trackLabel1 = new System.Windows.Forms.Label();
            this.trackLabel2 = new System.Windows.Forms.Label();
            this.trackLabel3 = new System.Windows.Forms.Label();
            this.trackLabel4 = new System.Windows.Forms.Label();
            this.groupFault = new System.Windows.Forms.GroupBox();
            this.listFault = new System.Windows.Forms.ListBox();
            this.buttonEditFault = new System.Windows.Forms.Button();
            this.groupWarning = new System.Windows.Forms.GroupBox();
            this.listWarning = new System.Windows.Forms.ListBox();
            this.buttonEditWarning = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.groupFault.SuspendLayout();
            this.groupWarning.SuspendLayout();
            this.SuspendLayout();
            //
            // trackBar1
            //
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new System.Drawing.Point(70, 19);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(440, 32);
            this.trackBar1.TabIndex = 0;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            //
            // trackLabel0
            //
            this.trackLabel0.AutoSize = true;
            this.trackLabel0.Name = "trackLabel0";
            this.trackLabel0.TabIndex = 5;
            //
            // trackLabel1
            //
            this.trackLabel1.AutoSize = true;
            this.trackLabel1.Name = "trackLabel1";
            this.trackLabel1.TabIndex = 6;
            //
            // trackLabel2
            //
            this.trackLabel2.AutoSize = true;
            this.trackLabel2.Name = "trackLabel2";
            this.trackLabel2.TabIndex = 7;
            //
            // trackLabel3
            //
            this.trackLabel3.AutoSize = true;
            this.trackLabel3.Name = "trackLabel3";
            this.trackLabel3.TabIndex = 8;
            //
            // trackLabel4
            //
            this.trackLabel4.AutoSize = true;
            this.trackLabel4.Name = "trackLabel4";
            this.trackLabel4.TabIndex = 9;
            //
            // groupFault
            //
            this.groupFault.Controls.Add(this.listFault);
            this.groupFault.Controls.Add(this.buttonEditFault);
            this.groupFault.Location = new System.Drawing.Point(12, 75);
            this.groupFault.Name = "groupFault";
            this.groupFault.Size = new System.Drawing.Size(600, 130);
            this.groupFault.TabIndex = 1;
            this.groupFault.TabStop = false;
            //
            // listFault
            //
            this.listFault.Location = new System.Drawing.Point(8, 19);
            this.listFault.Name = "listFault";
            this.listFault.Size = new System.Drawing.Size(480, 95);
            this.listFault.TabIndex = 0;
            this.listFault.DoubleClick += new System.EventHandler(this.buttonEditFault_Click);
            //
            // buttonEditFault
            //
            this.buttonEditFault.Location = new System.Drawing.Point(500, 19);
            this.buttonEditFault.Name = "buttonEditFault";
            this.buttonEditFault.Size = new System.Drawing.Size(90, 23);
            this.buttonEditFault.TabIndex = 1;
            this.buttonEditFault.UseVisualStyleBackColor = true;
            this.buttonEditFault.Click += new System.EventHandler(this.buttonEditFault_Click);
            //
            // groupWarning
            //
            this.groupWarning.Controls.Add(this.listWarning);
            this.groupWarning.Controls.Add(this.buttonEditWarning);
            this.groupWarning.Location = new System.Drawing.Point(12, 213);
            this.groupWarning.Name = "groupWarning";
            this.groupWarning.Size = new System.Drawing.Size(600, 130);
            this.groupWarning.TabIndex = 2;
            this.groupWarning.TabStop = false;
            //
            // listWarning
            //
            this.listWarning.Location = new System.Drawing.Point(8, 19);
            this.listWarning.Name = "listWarning";
            this.listWarning.Size = new System.Drawing.Size(480, 95);
            this.listWarning.TabIndex = 0;
            this.listWarning.DoubleClick += new System.EventHandler(this.buttonEditWarning_Click);
            //
            // buttonEditWarning
            //
            this.buttonEditWarning.Location = new System.Drawing.Point(500, 19);
            this.buttonEditWarning.Name = "buttonEditWarning";
            this.buttonEditWarning.Size = new System.Drawing.Size(90, 23);
            this.buttonEditWarning.TabIndex = 1;
            this.buttonEditWarning.UseVisualStyleBackColor = true;
            this.buttonEditWarning.Click += new System.EventHandler(this.buttonEditWarning_Click);
            //
            // StatusDefinition
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 353);
            this.Controls.Add(this.groupWarning);
            this.Controls.Add(this.groupFault);
            this.Controls.Add(this.trackLabel4);
            this.Controls.Add(this.trackLabel3);
            this.Controls.Add(this.trackLabel2);
            this.Controls.Add(this.trackLabel1);
            this.Controls.Add(this.trackLabel0);
            this.Controls.Add(this.trackBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StatusDefinition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "StatusDefinition";
            this.Shown += new System.EventHandler(this.StatusDefinition_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.groupFault.ResumeLayout(false);
            this.groupWarning.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
