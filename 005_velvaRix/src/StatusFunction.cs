/*
 * Lets the user choose which logged events make up a fault or warning status function and set a
 * frequency for each. When the form is first shown, FillEventLists filters the event mappings in
 * the main dialog's event log header by API type and layer. It then splits them between the left
 * grid (available events) and the right grid (events already in m_statusFunction). The move
 * buttons, the Enter key and double-clicks move events or edit frequencies, keeping index-parallel
 * lists in step with the grid rows. OK rebuilds m_statusFunction from those lists and sets
 * m_bApplySettings; Cancel leaves it untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace velvaRix
   {
   public class StatusFunction : DialogTranslationBase
      {
      /// <summary>
      /// Must be set before the form is shown: FillEventLists reads its event log header and API
      /// type without a null check, unlike the icon code.
      /// </summary>
      public MainDialog m_mainDialog;
      /// <summary>
      /// Read when the lists are filled and overwritten by OK; must be non-null before the form is
      /// shown.
      /// </summary>
      public EventDefinitions.StatusFunction m_statusFunction = null;
      /// <summary>
      /// Only picks the title suffix: FAULT gives the fault text, any other value gives the warning
      /// text.
      /// </summary>
      public StatusDefinition.eStatusFunctionType m_eStatusFunctionType = StatusDefinition.eStatusFunctionType.FAULT;
      /// <summary>
      /// Becomes true only in buttonOk_Click, so after the form closes a caller can tell OK from
      /// Cancel or closing the window.
      /// </summary>
      public bool m_bApplySettings = false;
      /// <summary>
      /// An event is listed only when the layer id of its event type, cast to int, equals this
      /// value.
      /// </summary>
      public int m_lLayer = 2;

      private IContainer components = null;
      private Label labelEventTypes;
      private Label labelStatusFunction;
      private Label labelSumEvents;
      private Label label1;
      private TextBox textSumFreq;
      private Button buttonOk;
      private Button buttonCancel;
      private Button buttonRight;
      private Button buttonLeft;
      private DataGridView dataGridView1;
      private DataGridView dataGridView2;

      /// <summary>
      /// Event number to display name for every event that passed the filters; both grids look
      /// names up here by number. Dictionary.Add throws if two mappings share an event number.
      /// </summary>
      private Dictionary<ushort, string> m_dicAllEvents = new Dictionary<ushort, string>();
      /// <summary>
      /// Index-parallel to dataGridView1 rows: entry i is the event number shown in row i.
      /// </summary>
      private List<ushort> m_lstListEventNumber = new List<ushort>();
      /// <summary>
      /// Index-parallel to dataGridView2 rows and to m_lstStatusEventFrequency; every add or remove
      /// must touch all three at the same index.
      /// </summary>
      private List<ushort> m_lstStatusEventNumber = new List<ushort>();
      private List<UInt32> m_lstStatusEventFrequency = new List<UInt32>();

      public StatusFunction()
         {
         InitializeComponent();
         CancelButton = buttonCancel;

         // create one column
         dataGridView1.ColumnCount = 1;
         // create two columns
         dataGridView2.ColumnCount = 2;
         // set width of left column
         dataGridView2.Columns[0].Width = 14;
         // make left column font bold
         DataGridViewCellStyle MyFontBoldStyle = new DataGridViewCellStyle();
         MyFontBoldStyle.Font = new Font(dataGridView2.Font, FontStyle.Bold);
         dataGridView2.Columns[0].DefaultCellStyle = MyFontBoldStyle;

         // make cell height fit to font
         dataGridView1.RowTemplate.Height = Convert.ToInt32(dataGridView2.Font.GetHeight() + 5);
         dataGridView2.RowTemplate.Height = Convert.ToInt32(dataGridView2.Font.GetHeight() + 5);
         // set column width
         dataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
         dataGridView2.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
         // set other properties
         dataGridView1.StandardTab = true;
         dataGridView2.StandardTab = true;
         dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

         // Only these four controls go into m_lstDlgObjects; labelSumEvents and label1 are not
         // added.
         m_lstDlgObjects.Add(labelEventTypes);
         m_lstDlgObjects.Add(labelStatusFunction);
         m_lstDlgObjects.Add(buttonOk);
         m_lstDlgObjects.Add(buttonCancel);
         }

      /// <summary>
      /// The lists are filled here rather than in the constructor because m_mainDialog and
      /// m_statusFunction are still unset during construction.
      /// </summary>
      private void StatusFunction_Shown(object sender, EventArgs e)
         {
         // fill the event lists
         FillEventLists();

         // set initial focus to Cancel button
         buttonCancel.Focus();

         // Title is the translated dialog name, ": ", then the translated fault or warning text.
         Text = MainDialog.Translate("StatusFunction.StatusFunction");
         Text += ": ";
         if (m_eStatusFunctionType == StatusDefinition.eStatusFunctionType.FAULT)
            Text += MainDialog.Translate("Id_StatusFunction_Fault");
         else
            Text += MainDialog.Translate("Id_StatusFunction_Warning");

         // Fieldbus types not matched below keep the icon loaded in InitializeComponent.
         if (m_mainDialog != null)
            {
            if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
               Icon = MainDialog.m_icoDPMon;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
               Icon = MainDialog.m_icoDPMonRep;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
               Icon = MainDialog.m_icoPbMaster;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
               Icon = MainDialog.m_icoPA1Mon;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                     m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
               Icon = MainDialog.m_icoPA2Mon;
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
               Icon = MainDialog.m_icoPNMon;
            }

         OnLanguageChanged();
         }

      private void buttonOk_Click(object sender, EventArgs e)
         {
         // Clearing first means events moved back to the left grid disappear from the status
         // function; entries are re-added in right-grid row order.
         m_statusFunction.m_dicEvents.Clear();
         for (int i = 0; i < m_lstStatusEventNumber.Count; i++)
            {
            // Event numbers cannot repeat here, because each number sits in exactly one of the two
            // grids.
            m_statusFunction.m_dicEvents.Add(m_lstStatusEventNumber[i] , m_lstStatusEventFrequency[i]);
            }
         if (textSumFreq.Text.Length > 0)
            {
            m_statusFunction.m_bSumFreq = true;
            try
               {
               // The KeyPress filter does not stop pasted text or values above UInt32.MaxValue,
               // such as "4294967296"; either makes the conversion throw, and the catch turns the
               // sum condition off.
               m_statusFunction.m_dwSumFreq = Convert.ToUInt32(textSumFreq.Text);
               }
            catch
               {
               m_statusFunction.m_bSumFreq = false;
               m_statusFunction.m_dwSumFreq = 0;
               }
            }
         else
            {
            m_statusFunction.m_bSumFreq = false;
            m_statusFunction.m_dwSumFreq = 0;
            }
         m_bApplySettings = true;

         Close();
         }

      private void buttonCancel_Click(object sender, EventArgs e)
         {
         Close();
         }

      private void buttonRight_Click(object sender, EventArgs e)
         {
         // Returns when nothing is selected or the selected row has no matching list entry.
         if (dataGridView1.SelectedRows == null || dataGridView1.SelectedRows.Count <= 0 || dataGridView1.SelectedRows[0].Index >= m_lstListEventNumber.Count)
            return;
         int index = dataGridView1.SelectedRows[0].Index;
         // call dialog to enter frequency
         EventFrequency eventFrequency = new EventFrequency();
         eventFrequency.m_mainDialog = m_mainDialog;
         eventFrequency.m_sEventName = m_dicAllEvents[m_lstListEventNumber[index]];
         // Modal; the event moves only if the frequency dialog was not cancelled.
         eventFrequency.ShowDialog();
         if (eventFrequency.m_bCanceled)
            return;
         string[] row = new string[2];
         // Only the first row gets a blank marker, and later rows get "v". Adding A then B gives
         // rows ["", A] and ["v", B].
         if (m_lstStatusEventNumber.Count > 0)
            row[0] = "v";  // OR between fields
         else
            row[0] = "";
         string temp = m_dicAllEvents[m_lstListEventNumber[index]];
         // With frequency 5 and name "X" the cell reads "5(X)".
         row[1] = String.Format("{0}({1})", eventFrequency.m_dwFrequency, temp);
         dataGridView2.Rows.Add(row);
         m_lstStatusEventNumber.Add(m_lstListEventNumber[index]);
         m_lstStatusEventFrequency.Add(eventFrequency.m_dwFrequency);
         // The grid row and the list entry are removed at the same index so that dataGridView1 and
         // m_lstListEventNumber stay parallel.
         dataGridView1.Rows.RemoveAt(index);
         m_lstListEventNumber.RemoveAt(index);
         dataGridView2.AutoResizeColumn(1, DataGridViewAutoSizeColumnMode.DisplayedCells);
         }

      private void buttonLeft_Click(object sender, EventArgs e)
         {
         if (dataGridView2.SelectedRows == null ||
             dataGridView2.SelectedRows.Count <= 0 ||
             dataGridView2.SelectedRows[0].Index >= m_lstStatusEventNumber.Count)
            return;

         int index = dataGridView2.SelectedRows[0].Index;
         // copy event name back to list
         string temp = m_dicAllEvents[m_lstStatusEventNumber[index]];
         // A returned event is appended to the end of the left grid, not put back in its earlier
         // position.
         dataGridView1.Rows.Add(temp);
         m_lstListEventNumber.Add(m_lstStatusEventNumber[index]);
         dataGridView1.AutoResizeColumn(0, DataGridViewAutoSizeColumnMode.DisplayedCells);
         // remove event name from list
         dataGridView2.Rows.RemoveAt(index);
         m_lstStatusEventNumber.RemoveAt(index);
         m_lstStatusEventFrequency.RemoveAt(index);
         // OR between fields
         if (dataGridView2.Rows != null && dataGridView2.Rows.Count > 0)
            dataGridView2.Rows[0].Cells[0].Value = "";
         }

      private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
         {
         base.OnKeyPress(e);
         // Digits and control keys such as Backspace pass; any other key is swallowed.
         if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            e.Handled = true;
         }

      private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
         {
         // Checks both parallel lists before indexing them with the selected row.
         if (dataGridView2.SelectedRows == null || dataGridView2.SelectedRows.Count < 1 || dataGridView2.SelectedRows[0].Index >= m_lstStatusEventNumber.Count || dataGridView2.SelectedRows[0].Index >= m_lstStatusEventFrequency.Count)
            return;
         int index = dataGridView2.SelectedRows[0].Index;
         // call dialog to enter frequency
         EventFrequency eventFrequency = new EventFrequency();
         eventFrequency.m_mainDialog = m_mainDialog;
         eventFrequency.m_sEventName = m_dicAllEvents[m_lstStatusEventNumber[index]];
         // Preloads the current frequency so the frequency dialog opens on the existing value.
         eventFrequency.m_dwFrequency = m_lstStatusEventFrequency[index];
         eventFrequency.ShowDialog();
         if (eventFrequency.m_bCanceled)
            return;
         // Only the text cell is rewritten; the OR marker in column 0 stays the same.
         dataGridView2.Rows[index].Cells[1].Value = String.Format("{0}({1})", eventFrequency.m_dwFrequency, m_dicAllEvents[m_lstStatusEventNumber[index]]); ;
         m_lstStatusEventFrequency[index] = eventFrequency.m_dwFrequency;
         dataGridView2.AutoResizeColumn(1, DataGridViewAutoSizeColumnMode.DisplayedCells);
         }

      private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
         {
         // Key code 13 is Keys.Enter; any other key keeps its normal grid handling.
         int i = Convert.ToInt32((int)e.KeyCode);
         if (i != 13)
            return;
         // Null arguments are harmless because the click handler reads only the selection, not
         // sender or e.
         buttonRight_Click(null, null);
         // Marking the key handled keeps the grid from also acting on Enter after the move.
         e.Handled = true;
         }

      private void dataGridView2_KeyDown(object sender, KeyEventArgs e)
         {
         int i = Convert.ToInt32((int)e.KeyCode);
         if (i != 13)
            return;
         // Passes null for e; the double-click handler uses the current selected row, not the cell
         // in e.
         dataGridView2_CellDoubleClick(null, null);
         e.Handled = true;
         }

      private  void FillEventLists()
         {
         // Mappings whose event type is missing from m_dicEventTypes are skipped. Under PB, only
         // types with the DP or PA module flag are kept; under FF, only types with the FF flag;
         // other API types are not filtered.
         foreach (KeyValuePair<ushort, EventDefinitions.EventMapping> var in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings) 
            {
            ushort wEventType = var.Value.m_wEventType;
            if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wEventType))
               {
               switch (m_mainDialog.m_eApiType)
                  {
                  case MainDialog.eApiType.PB:
                     if ((m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_eModuleType & EventDefinitions.eModuleType.eDP) == 0 &&
                         (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_eModuleType & EventDefinitions.eModuleType.ePA) == 0)
                        continue;
                     break;
                  case MainDialog.eApiType.FF:
                     if ((m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_eModuleType & EventDefinitions.eModuleType.eFF) == 0)
                        continue;
                     break;
                  default:
                     break;
                  }
               // Events that already belong to m_statusFunction but fail any filter appear in
               // neither grid, so OK drops them when it rebuilds m_dicEvents.
               if (m_lLayer == (int)m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_parameterNumber.m_parameterType.m_eLayerId)
                  {
                  m_dicAllEvents.Add(var.Value.m_wNumber, m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_sName);
                  // check if event is already part of the statusfunction
                  if (m_statusFunction.m_dicEvents.ContainsKey(var.Value.m_wNumber))
                     {
                     string[] row = new string[2];
                     // Same OR-marker rule as buttonRight_Click. The right grid follows the
                     // enumeration order of m_dicEventMappings, not the stored order of
                     // m_dicEvents.
                     if (m_lstStatusEventNumber.Count > 0)
                        row[0] = "v";  // OR between fields
                     else
                        row[0] = "";
                     row[1] = String.Format("{0}({1})", m_statusFunction.m_dicEvents[var.Value.m_wNumber], m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_sName);
                     dataGridView2.Rows.Add(row);
                     m_lstStatusEventNumber.Add(var.Value.m_wNumber);
                     m_lstStatusEventFrequency.Add(m_statusFunction.m_dicEvents[var.Value.m_wNumber]);
                     }
                  else
                     {
                     dataGridView1.Rows.Add(m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_sName);
                     m_lstListEventNumber.Add(var.Value.m_wNumber);
                     }
                  }
               }
            }
         // copy the flags from the status function
         if (m_statusFunction.m_bSumFreq)
            textSumFreq.Text = m_statusFunction.m_dwSumFreq.ToString();
         // Columns are sized once, after every row has been added.
         dataGridView1.AutoResizeColumn(0, DataGridViewAutoSizeColumnMode.DisplayedCells);
         dataGridView2.AutoResizeColumn(1, DataGridViewAutoSizeColumnMode.DisplayedCells);
         }

      /// <summary>
      /// Disposes the designer component container, then lets the base form release its controls.
      /// </summary>
      protected override void Dispose(bool disposing)
         {
         if (disposing && (components != null))
            {
            components.Dispose();
            }
         base.Dispose(disposing);
         }

      /// <summary>
      /// Creates and lays out the controls and hooks up every handler above, including Shown, the
      /// grids' KeyDown handlers and the sum box's KeyPress filter. The form has a fixed 477x316
      /// size and uses OK as its AcceptButton. label1 shows a bold "v" before the SUM field, like
      /// the OR marker in grid column 0.
      /// </summary>
      private void InitializeComponent()
         {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusFunction));
         labelEventTypes = new Label();
         labelStatusFunction = new Label();
         labelSumEvents = new Label();
         label1 = new Label();
         textSumFreq = new TextBox();
         buttonOk = new Button();
         buttonCancel = new Button();
         buttonRight = new Button();
         buttonLeft = new Button();
         dataGridView1 = new DataGridView();
         dataGridView2 = new DataGridView();
         ((ISupportInitialize)(dataGridView1)).BeginInit();
         ((ISupportInitialize)(dataGridView2)).BeginInit();
         SuspendLayout();
         // 
         // labelEventTypes
         // 
         labelEventTypes.Location = new Point(12, 9);
         labelEventTypes.Name = "labelEventTypes";
         labelEventTypes.Size = new Size(140, 18);
         labelEventTypes.TabIndex = 2;
         labelEventTypes.Text = "Event Types";
         // 
         // labelStatusFunction
         // 
         labelStatusFunction.Location = new Point(290, 9);
         labelStatusFunction.Name = "labelStatusFunction";
         labelStatusFunction.Size = new Size(140, 18);
         labelStatusFunction.TabIndex = 6;
         labelStatusFunction.Text = "Status Function";
         // 
         // labelSumEvents
         // 
         labelSumEvents.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         labelSumEvents.Location = new Point(305, 198);
         labelSumEvents.Name = "labelSumEvents";
         labelSumEvents.Size = new Size(64, 18);
         labelSumEvents.TabIndex = 9;
         labelSumEvents.Text = "SUM(H) >= ";
         // 
         // label1
         // 
         label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         label1.Location = new Point(290, 198);
         label1.Name = "label1";
         label1.Size = new Size(18, 18);
         label1.TabIndex = 8;
         label1.Text = "v";
         // 
         // textSumFreq
         // 
         textSumFreq.Location = new Point(375, 195);
         textSumFreq.Name = "textSumFreq";
         textSumFreq.Size = new Size(66, 20);
         textSumFreq.TabIndex = 10;
         textSumFreq.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
         // 
         // buttonOk
         // 
         buttonOk.Location = new Point(297, 254);
         buttonOk.Name = "buttonOk";
         buttonOk.Size = new Size(75, 23);
         buttonOk.TabIndex = 0;
         buttonOk.Text = "OK";
         buttonOk.UseVisualStyleBackColor = true;
         buttonOk.Click += new EventHandler(buttonOk_Click);
         // 
         // buttonCancel
         // 
         buttonCancel.DialogResult = DialogResult.Cancel;
         buttonCancel.Location = new Point(378, 254);
         buttonCancel.Name = "buttonCancel";
         buttonCancel.Size = new Size(75, 23);
         buttonCancel.TabIndex = 1;
         buttonCancel.Text = "Cancel";
         buttonCancel.UseVisualStyleBackColor = true;
         buttonCancel.Click += new EventHandler(buttonCancel_Click);
         // 
         // buttonRight
         // 
         buttonRight.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
         buttonRight.Image = ((Image)(resources.GetObject("buttonRight.Image")));
         buttonRight.Location = new Point(208, 81);
         buttonRight.Name = "buttonRight";
         buttonRight.Size = new Size(57, 27);
         buttonRight.TabIndex = 4;
         buttonRight.UseVisualStyleBackColor = true;
         buttonRight.Click += new EventHandler(buttonRight_Click);
         // 
         // buttonLeft
         // 
         buttonLeft.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
         buttonLeft.Image = ((Image)(resources.GetObject("buttonLeft.Image")));
         buttonLeft.Location = new Point(208, 114);
         buttonLeft.Name = "buttonLeft";
         buttonLeft.Size = new Size(57, 27);
         buttonLeft.TabIndex = 5;
         buttonLeft.UseVisualStyleBackColor = true;
         buttonLeft.Click += new EventHandler(buttonLeft_Click);
         // 
         // dataGridView1
         // 
         dataGridView1.AllowUserToAddRows = false;
         dataGridView1.AllowUserToDeleteRows = false;
         dataGridView1.AllowUserToOrderColumns = true;
         dataGridView1.AllowUserToResizeColumns = false;
         dataGridView1.AllowUserToResizeRows = false;
         dataGridView1.BackgroundColor = SystemColors.Window;
         dataGridView1.BorderStyle = BorderStyle.Fixed3D;
         dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
         dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         dataGridView1.ColumnHeadersVisible = false;
         dataGridView1.Location = new Point(15, 30);
         dataGridView1.Name = "dataGridView1";
         dataGridView1.ReadOnly = true;
         dataGridView1.RowHeadersVisible = false;
         dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         dataGridView1.Size = new Size(160, 185);
         dataGridView1.TabIndex = 3;
         dataGridView1.KeyDown += new KeyEventHandler(dataGridView1_KeyDown);
         // 
         // dataGridView2
         // 
         dataGridView2.AllowUserToAddRows = false;
         dataGridView2.AllowUserToDeleteRows = false;
         dataGridView2.AllowUserToOrderColumns = true;
         dataGridView2.AllowUserToResizeColumns = false;
         dataGridView2.AllowUserToResizeRows = false;
         dataGridView2.BackgroundColor = SystemColors.Window;
         dataGridView2.BorderStyle = BorderStyle.Fixed3D;
         dataGridView2.CellBorderStyle = DataGridViewCellBorderStyle.None;
         dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         dataGridView2.ColumnHeadersVisible = false;
         dataGridView2.Location = new Point(293, 30);
         dataGridView2.Name = "dataGridView2";
         dataGridView2.ReadOnly = true;
         dataGridView2.RowHeadersVisible = false;
         dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
         dataGridView2.Size = new Size(160, 159);
         dataGridView2.TabIndex = 7;
         dataGridView2.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView2_CellDoubleClick);
         dataGridView2.KeyDown += new KeyEventHandler(dataGridView2_KeyDown);
         // 
         // StatusFunction
         // 
         AcceptButton = buttonOk;
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = buttonCancel;
         ClientSize = new Size(471, 291);
         Controls.Add(dataGridView2);
         Controls.Add(dataGridView1);
         Controls.Add(buttonLeft);
         Controls.Add(buttonRight);
         Controls.Add(buttonCancel);
         Controls.Add(buttonOk);
         Controls.Add(textSumFreq);
         Controls.Add(label1);
         Controls.Add(labelSumEvents);
         Controls.Add(labelStatusFunction);
         Controls.Add(labelEventTypes);
         FormBorderStyle = FormBorderStyle.FixedDialog;
         Icon = ((Icon)(resources.GetObject("$this.Icon")));
         MaximizeBox = false;
         MaximumSize = new Size(477, 316);
         MinimizeBox = false;
         MinimumSize = new Size(477, 316);
         Name = "StatusFunction";
         ShowIcon = false;
         ShowInTaskbar = false;
         SizeGripStyle = SizeGripStyle.Hide;
         StartPosition = FormStartPosition.CenterParent;
         Text = "StatusFunction";
         Shown += new EventHandler(StatusFunction_Shown);
         ((ISupportInitialize)(dataGridView1)).EndInit();
         ((ISupportInitialize)(dataGridView2)).EndInit();
         ResumeLayout(false);
         PerformLayout();
         }
      }
   }
