/*
 * Dialog for creating or editing one event type of a layer. The caller sets m_mainDialog, m_lLayer
 * and, for an edit, m_eventType. Shown fills the parameter list with the layer's parameters that
 * the current module type supports. Choosing a parameter refills the trigger list from that
 * parameter's allowed triggers. UpdateDefaultName keeps a generated name in the name box until the
 * user types a different one. OK builds a fresh EventDefinitions.EventType, rejects a value that
 * does not parse or a duplicate of another type in the event log header, and only then hands the
 * result back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace velvaRix
{
    /// <summary>
    /// Editor for one event type: the parameter of the layer, its trigger, the trigger value and
    /// the name. On OK m_eventType holds a new object (keeping the number of the edited type) and
    /// m_bApplyEventType is set; EventMapping reads both when this form closes.
    /// </summary>
    public class EventType : DialogTranslationBase
    {
        public MainDialog m_mainDialog;
        /// <summary>
        /// Compared as an int with the layer id of each parameter when Shown builds the parameter
        /// list.
        /// </summary>
        public int m_lLayer = 2;
        /// <summary>
        /// Position of the edited type in the caller's list; at or past its end for a new type.
        /// </summary>
        public int m_lParentListPos = 0;
        /// <summary>
        /// Null for a new type.
        /// </summary>
        public EventDefinitions.EventType m_eventType = null;
        public bool m_bApplyEventType = false;

        /// <summary>
        /// m_lstParameters and m_lstTriggers run parallel to the items of comboParameter and
        /// comboTrigger, so a combo index is also an index into the matching list.
        /// </summary>
        private List<EventDefinitions.eParameter> m_lstParameters = new List<EventDefinitions.eParameter>();
        private List<EventDefinitions.eEventTrigger> m_lstTriggers = new List<EventDefinitions.eEventTrigger>();
        /// <summary>
        /// Used through CreateParameter to look up a parameter's layer, module types, allowed
        /// triggers and symbol.
        /// </summary>
        private EventDefinitions m_eventDefinitions = new EventDefinitions();
        /// <summary>
        /// The name last filled in automatically; while the name box still shows it, it follows
        /// the parameter, trigger and value.
        /// </summary>
        private string m_sDefaultName = "";

        private System.ComponentModel.IContainer components = null;
        private Label labelParameter;
        private ComboBox comboParameter;
        private Label labelTrigger;
        private ComboBox comboTrigger;
        private Label labelValue;
        private TextBox textValue;
        private Label labelName;
        private TextBox textName;
        private Button buttonOk;
        private Button buttonCancel;

        public EventType()
        {
            InitializeComponent();
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(labelParameter);
            m_lstDlgObjects.Add(labelTrigger);
            m_lstDlgObjects.Add(labelValue);
            m_lstDlgObjects.Add(labelName);
            m_lstDlgObjects.Add(buttonOk);
            m_lstDlgObjects.Add(buttonCancel);
        }

        private void EventType_Shown(object sender, EventArgs e)
        {
            // Reset on every show, so a form shown again does not report an earlier OK.
            m_bApplyEventType = false;
            OnLanguageChanged();

            // Offer the parameters of this layer that the current module type supports.
            EventDefinitions.eModuleType eModule = EventDefinitions.eModuleType.eDP | EventDefinitions.eModuleType.ePA;
            if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF)
            {
                eModule = EventDefinitions.eModuleType.eFF;
            }
            m_lstParameters.Clear();
            comboParameter.Items.Clear();
            foreach (EventDefinitions.eParameter eParam in Enum.GetValues(typeof(EventDefinitions.eParameter)))
            {
                EventDefinitions.Parameter param = m_eventDefinitions.CreateParameter(eParam);
                if ((int)param.m_parameterNumber.m_parameterType.m_eLayerId == m_lLayer && (param.m_eModuleType & eModule) != 0)
                {
                    m_lstParameters.Add(eParam);
                    comboParameter.Items.Add(MainDialog.Translate(EnumDescrConverter.GetEnumDescr(eParam)));
                }
            }

            if (m_eventType != null)
            {
                // The name is set before the selections, so the UpdateDefaultName calls those
                // selections trigger keep it unless it equals the last generated name.
                textName.Text = m_eventType.m_sName;
                // Selecting the parameter fires comboParameter_SelectedIndexChanged, which refills
                // m_lstTriggers; the trigger lookup on the next line needs that list. A stored
                // parameter that is not offered gives -1, which leaves both lists unselected.
                comboParameter.SelectedIndex = m_lstParameters.IndexOf(m_eventType.m_parameter.m_eParameter);
                comboTrigger.SelectedIndex = m_lstTriggers.IndexOf(m_eventType.m_eventTrigger.m_eTriggerType);
                textValue.Text = m_eventType.m_eventTrigger.m_eventTriggerValue.ToString(false);
                // A name stored as generated is regenerated: setting m_sDefaultName to the shown
                // text makes UpdateDefaultName treat the box as untouched and replace it with the
                // name built from the current selection and language.
                if (m_eventType.m_bDefaultName)
                {
                    m_sDefaultName = textName.Text;
                    UpdateDefaultName();
                }
            }
            else if (comboParameter.Items.Count > 0)
            {
                // The value is set before the selection, so the first generated name already ends
                // in 0.
                textValue.Text = "0";
                comboParameter.SelectedIndex = 0;
            }
        }

        private void comboParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_lstTriggers.Clear();
            comboTrigger.Items.Clear();
            // -1 arrives when Shown selects a stored parameter that is not in the list; the
            // trigger list stays empty and OK then does nothing.
            if (comboParameter.SelectedIndex < 0)
            {
                return;
            }
            foreach (EventDefinitions.eEventTrigger eTrigger in m_eventDefinitions.CreateParameter(m_lstParameters[comboParameter.SelectedIndex]).m_lstAllowedTriggers)
            {
                m_lstTriggers.Add(eTrigger);
                comboTrigger.Items.Add(MainDialog.Translate(EnumDescrConverter.GetEnumDescr(eTrigger)));
            }
            if (comboTrigger.Items.Count > 0)
            {
                comboTrigger.SelectedIndex = 0;
            }
            UpdateDefaultName();
        }

        private void comboTrigger_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDefaultName();
        }

        private void textValue_TextChanged(object sender, EventArgs e)
        {
            UpdateDefaultName();
        }

        /// <summary>
        /// The default name is the parameter symbol, the trigger symbol and the value, e.g. "CEC&gt;10".
        /// </summary>
        private void UpdateDefaultName()
        {
            if (comboParameter.SelectedIndex < 0 || comboTrigger.SelectedIndex < 0)
            {
                return;
            }
            // The trigger value is cast to eEventTriggerSymbol by its number to get its symbol
            // text, which is translated like the descriptions.
            string sName = m_eventDefinitions.CreateParameter(m_lstParameters[comboParameter.SelectedIndex]).m_sSymbol
                + MainDialog.Translate(EnumDescrConverter.GetEnumDescr((EventDefinitions.eEventTriggerSymbol)m_lstTriggers[comboTrigger.SelectedIndex]))
                + textValue.Text;
            // The box follows the generated name only while it is empty or still shows the last
            // generated name. m_sDefaultName is updated in every case, so later edits are compared
            // with the newest generated name.
            if (textName.Text.Length == 0 || textName.Text == m_sDefaultName)
            {
                textName.Text = sName;
            }
            m_sDefaultName = sName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With no parameter or no trigger selected, OK does nothing and the form stays open.
            if (comboParameter.SelectedIndex < 0 || comboTrigger.SelectedIndex < 0)
            {
                return;
            }
            EventDefinitions.EventType eventType = new EventDefinitions.EventType();
            if (m_eventType != null)
            {
                // For a new type m_wNumber keeps whatever the EventType constructor sets.
                eventType.m_wNumber = m_eventType.m_wNumber;
            }
            eventType.m_parameter = m_eventDefinitions.CreateParameter(m_lstParameters[comboParameter.SelectedIndex]);
            eventType.m_eventTrigger.m_eTriggerType = m_lstTriggers[comboTrigger.SelectedIndex];
            // The trigger value and the last triggered value both take the data type of the
            // parameter's value before FromString parses the text.
            eventType.m_eventTrigger.m_eventTriggerValue.m_eParameterDataType = eventType.m_parameter.m_parameterValue.m_eParameterDataType;
            eventType.m_eventTrigger.m_lastTriggeredValue.m_eParameterDataType = eventType.m_parameter.m_parameterValue.m_eParameterDataType;
            if (!eventType.m_eventTrigger.m_eventTriggerValue.FromString(textValue.Text, false))
            {
                MessageBox.Show(MainDialog.Translate("Id_EventTypeInvalidValue"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textValue.Focus();
                return;
            }
            // Another type with the same parameter, trigger and value would log the same events.
            foreach (KeyValuePair<ushort, EventDefinitions.EventType> pair in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes)
            {
                if (pair.Key != eventType.m_wNumber && pair.Value.IsParameterTriggerEqual(eventType))
                {
                    MessageBox.Show(MainDialog.Translate("Id_EventTypeAlreadyExists"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // Brings m_sDefaultName up to the final selection before the comparison below, so
            // m_bDefaultName is true only when the saved name is the generated one.
            UpdateDefaultName();
            eventType.m_sName = textName.Text;
            eventType.m_bDefaultName = (textName.Text == m_sDefaultName);
            m_eventType = eventType;
            // Set last, after every check has passed; any other way of closing leaves it false
            // from Shown.
            m_bApplyEventType = true;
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
            this.labelParameter = new System.Windows.Forms.Label();
            this.comboParameter = new System.Windows.Forms.ComboBox();
            this.labelTrigger = new System.Windows.Forms.Label();
            this.comboTrigger = new System.Windows.Forms.ComboBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.textValue = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelParameter
            //
            this.labelParameter.Location = new System.Drawing.Point(12, 15);
            this.labelParameter.Name = "labelParameter";
            this.labelParameter.Size = new System.Drawing.Size(100, 18);
            this.labelParameter.TabIndex = 6;
            //
            // comboParameter
            //
            this.comboParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboParameter.Location = new System.Drawing.Point(118, 12);
            this.comboParameter.Name = "comboParameter";
            this.comboParameter.Size = new System.Drawing.Size(260, 21);
            this.comboParameter.TabIndex = 0;
            this.comboParameter.SelectedIndexChanged += new System.EventHandler(this.comboParameter_SelectedIndexChanged);
            //
            // labelTrigger
            //
            this.labelTrigger.Location = new System.Drawing.Point(12, 42);
            this.labelTrigger.Name = "labelTrigger";
            this.labelTrigger.Size = new System.Drawing.Size(100, 18);
            this.labelTrigger.TabIndex = 7;
            //
            // comboTrigger
            //
            this.comboTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTrigger.Location = new System.Drawing.Point(118, 39);
            this.comboTrigger.Name = "comboTrigger";
            this.comboTrigger.Size = new System.Drawing.Size(260, 21);
            this.comboTrigger.TabIndex = 1;
            this.comboTrigger.SelectedIndexChanged += new System.EventHandler(this.comboTrigger_SelectedIndexChanged);
            //
            // labelValue
            //
            this.labelValue.Location = new System.Drawing.Point(12, 69);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(100, 18);
            this.labelValue.TabIndex = 8;
            //
            // textValue
            //
            this.textValue.Location = new System.Drawing.Point(118, 66);
            this.textValue.Name = "textValue";
            this.textValue.Size = new System.Drawing.Size(100, 20);
            this.textValue.TabIndex = 2;
            this.textValue.TextChanged += new System.EventHandler(this.textValue_TextChanged);
            //
            // labelName
            //
            this.labelName.Location = new System.Drawing.Point(12, 96);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(100, 18);
            this.labelName.TabIndex = 9;
            //
            // textName
            //
            this.textName.Location = new System.Drawing.Point(118, 93);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(260, 20);
            this.textName.TabIndex = 3;
            //
            // buttonOk
            //
            this.buttonOk.Location = new System.Drawing.Point(222, 128);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(303, 128);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // EventType
            //
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(390, 163);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textValue);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.comboTrigger);
            this.Controls.Add(this.labelTrigger);
            this.Controls.Add(this.comboParameter);
            this.Controls.Add(this.labelParameter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EventType";
            this.Shown += new System.EventHandler(this.EventType_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
