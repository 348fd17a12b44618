/*
 * Handles the filter dialog's events and copies filter settings between m_filterData and the
 * dialog's check boxes and text boxes. When the form is shown it sets the title, icon and address
 * boxes and selects the last used tab, then calls ShowFilterSettings to fill the controls from the
 * data. OK, Apply and Save call ApplyFilterSettings to read the controls back into the data, and
 * Load fills the data from a binary file and then refreshes the controls. The flags
 * m_bAutomatedCheckAll and m_bSingleCheck are raised around code-driven check changes so the
 * single-address and group-address handlers do not set each other off. Address, SD2 and slot/index
 * boxes are found by window handle through Control.FromHandle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jalreLin;
using System.Diagnostics;

namespace velvaRix
{
    public partial class FilterSelection : DialogTranslationBase
    {

        #region Events

        /// <summary>
        /// Sets up the dialog for the current layer and fieldbus type, loads the address boxes from
        /// m_filterData or from the one fixed address, selects the saved tab, and finally shows
        /// every other filter setting.
        /// </summary>
        private void FilterSelection_Shown(object sender, EventArgs e)
        {
            // Layer values 2, 3 and 4 map to the title ids Title2, Title7 and Title8. Any other
            // value leaves the form text as it is. OnLanguageChanged repeats this same mapping.
            switch (m_lLayer)
            {
                case 2:
                    this.Text = MainDialog.Translate("Id_FilterSelectionTitle2");
                    break;
                case 3:
                    this.Text = MainDialog.Translate("Id_FilterSelectionTitle7");
                    break;
                case 4:
                    this.Text = MainDialog.Translate("Id_FilterSelectionTitle8");
                    break;
            }

            bool bEnable = true;
            // Only layer 2 keeps these four layer-2 function-code and start-delimiter boxes
            // usable. Layers 3 and 4 disable them, while their stored values are still shown and
            // read back.
            if (m_lLayer > 2)
            {
                bEnable = false;
            }
            this.checkFC_TOKEN.Enabled = bEnable;
            this.checkFC_FDL_STATUS.Enabled = bEnable;
            this.checkFC_SC.Enabled = bEnable;
            this.checkStartDelimiter_SC.Enabled = bEnable;

            // Icon
            if (m_mainDialog != null)
            {
                // The icon follows the main dialog's fieldbus type. A type with no matching
                // branch, or a null main dialog, leaves the form's current icon.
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
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    this.Icon = MainDialog.m_icoPNMon;
                }
            }

            // A non-negative m_lAddress pins the filter to that one station address. A negative
            // value means the user picks addresses freely.
            if (m_lAddress >= 0)
            {
                // choose single address

                if (m_lAddress > 126)
                {
                    return;
                }

                // While this flag is set, checkAddr_CheckedChanged returns at once. Without it,
                // each of the 127 code-driven changes would force the group box to Indeterminate.
                m_bAutomatedCheckAll = true;

                for (int i = 0; i < 127; i++)
                {
                    System.Windows.Forms.CheckBox c = (System.Windows.Forms.CheckBox)
                        System.Windows.Forms.CheckBox.FromHandle(m_hCheckAddress[i]);
                    if (i == m_lAddress)
                    {
                        // The pinned address is written straight into m_filterData, replacing
                        // whatever address filter was stored before. Its box is disabled so it
                        // cannot be unchecked. Every other address is cleared.
                        m_filterData.m_bFilterL2Address[i] = true;
                        c.CheckState = CheckState.Checked;
                        c.Enabled = false;
                    }
                    else
                    {
                        m_filterData.m_bFilterL2Address[i] = false;
                        c.CheckState = CheckState.Unchecked;
                    }
                }

                m_bAutomatedCheckAll = false;

                // This flag makes checkGroupAddress_CheckedChanged return at once. Without it,
                // setting the group box here would copy its state onto all the address boxes and
                // undo the single selection above.
                m_bSingleCheck = true;
                this.checkGroupAddress.Checked = true;
                // The group box shows a partial selection, because exactly one of the 127
                // addresses is on.
                this.checkGroupAddress.CheckState = CheckState.Indeterminate;
                m_bSingleCheck = false;
            }
            else
            {
                // groupwise

                m_bAutomatedCheckAll = true;

                // The number of checked addresses decides the group box state. For example, 0
                // gives Unchecked, 127 gives Checked, and 5 gives Indeterminate.
                int nChecked = 0;

                for (int i = 0; i < 127; i++)
                {
                    System.Windows.Forms.CheckBox c = (System.Windows.Forms.CheckBox)
                        System.Windows.Forms.CheckBox.FromHandle(m_hCheckAddress[i]);
                    if (m_filterData.m_bFilterL2Address[i])
                    {
                        c.CheckState = CheckState.Checked;
                        nChecked++;
                    }
                    else
                    {
                        c.CheckState = CheckState.Unchecked;
                    }
                }

                m_bAutomatedCheckAll = false;


                // Group checkbox
                m_bSingleCheck = true;
                if (nChecked == 0)
                {
                    this.checkGroupAddress.Checked = false;
                    this.checkGroupAddress.CheckState = CheckState.Unchecked;
                }
                else if (127 == nChecked)
                {
                    this.checkGroupAddress.Checked = true;
                    this.checkGroupAddress.CheckState = CheckState.Checked;
                }
                else
                {
                    this.checkGroupAddress.Checked = true;
                    this.checkGroupAddress.CheckState = CheckState.Indeterminate;
                }
                m_bSingleCheck = false;
            }

            // Pages
            uint dwShowNow = 0x00;
            dwShowNow |= Convert.ToUInt32(eFilterTabs.eTabAddress) | Convert.ToUInt32(eFilterTabs.eTabLayer2) |
                Convert.ToUInt32(eFilterTabs.eTabLayer7) | Convert.ToUInt32(eFilterTabs.eTabLayer8);
            // Restores the tab that was open last time, using the value that
            // tabControl1_SelectedIndexChanged stored in m_filterData.
            switch (m_filterData.m_lLastFilterPage)
            {
                case (int)eFilterTabs.eTabAddress:
                    this.tabControl1.SelectedTab = this.tabAddress;
                    break;
                case (int)eFilterTabs.eTabLayer2:
                    this.tabControl1.SelectedTab = this.tabLayer2;
                    break;
                case (int)eFilterTabs.eTabLayer7:
                    this.tabControl1.SelectedTab = this.tabLayer7;
                    break;
                case (int)eFilterTabs.eTabLayer8:
                    this.tabControl1.SelectedTab = this.tabLayer8;
                    break;
                // Any unknown value, such as the -1 stored when an unlisted tab was selected,
                // falls back to the address tab and stores that choice.
                default:
                    this.tabControl1.SelectedTab = this.tabAddress;
                    m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabAddress;
                    break;
            }

            dwShowNow |= m_dwShownTabs;

            if ((dwShowNow & Convert.ToUInt32(eFilterTabs.eTabAddress)) == 0)
            {
                this.tabControl1.Controls.Remove(this.tabAddress);
            }
            if ((dwShowNow & Convert.ToUInt32(eFilterTabs.eTabLayer2)) == 0)
            {
                this.tabControl1.Controls.Remove(this.tabLayer2);
            }
            if ((dwShowNow & Convert.ToUInt32(eFilterTabs.eTabLayer7)) == 0)
            {
                this.tabControl1.Controls.Remove(this.tabLayer7);
            }
            if ((dwShowNow & Convert.ToUInt32(eFilterTabs.eTabLayer8)) == 0)
            {
                this.tabControl1.Controls.Remove(this.tabLayer8);
            }

            // This runs last so every control matches m_filterData, including the address array
            // that may have been rewritten above.
            ShowFilterSettings();
        }

        private void FilterSelection_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Reads the controls into m_filterData, which also sets m_bSettingsAccepted, before
            // the form closes.
            ApplyFilterSettings();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without calling ApplyFilterSettings, so control edits made since the last
            // apply are not copied into m_filterData.
            this.Close();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Copies the controls into m_filterData and sets m_bSettingsAccepted to true, which
            // the parent's handler below can see.
            ApplyFilterSettings();

            // Apply
            if (m_parent is Telegram)
            {
                Telegram wnd = (Telegram)m_parent;
                // The parent's closing handler is called directly with null sender and args, so
                // that handler must not use either argument.
                wnd.m_dlgFilter_FormClosing(null, null);
            }

            m_bSettingsAccepted = false;    // because m_dlgFilter_FormClosing() may not get called here, because not closed
        }

        private void checkParam_CheckedChanged(object sender, EventArgs e)
        {
            // The slot/index group is usable only while checkParam is checked.
            if (this.checkParam.Checked)
            {
                this.groupSlotIndex.Enabled = true;
            }
            else
            {
                this.groupSlotIndex.Enabled = false;
            }
        }

        private void checkStartDelimiter_SD2_CheckedChanged(object sender, EventArgs e)
        {
            // Both SD2 boxes call the same method, so the SD2 controls end up in the same state
            // whichever box changed.
            CheckForSD2Length();
        }

        private void checkSD2Length_CheckedChanged(object sender, EventArgs e)
        {
            CheckForSD2Length();
        }

        private void checkMSAC2_ReadReq_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_WriteReq_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_DtReq_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_ReadResp_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_WriteResp_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_DtResp_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_ReadErr_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_WriteErr_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkMSAC2_DtErr_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkSlot_CheckedChanged(object sender, EventArgs e)
        {
            // Both the slot box and the index box call the same method, which sets both text boxes
            // each time.
            CheckForSlotIndexSelection();
        }

        private void checkIndex_CheckedChanged(object sender, EventArgs e)
        {
            CheckForSlotIndexSelection();
        }

        /// <summary>
        /// Copies the group box state onto every address box except the pinned one, so the pinned
        /// address stays checked when the group is cleared.
        /// </summary>
        private void checkGroupAddress_CheckedChanged(object sender, EventArgs e)
        {
            // Set while code, not the user, changes the group box. Returning here keeps that
            // change from spreading to all the address boxes.
            if (m_bSingleCheck)
            {
                return;
            }
            // Each c.Checked change below raises checkAddr_CheckedChanged. This flag makes that
            // handler return, so the group box is not switched to Indeterminate halfway through.
            m_bAutomatedCheckAll = true;

            // When m_lAddress is negative, i never equals it, so every box follows the group box.
            for (int i = 0; i < m_hCheckAddress.Length; i++)
            {
                if (i != m_lAddress)
                {
                    CheckBox c = (CheckBox)(CheckBox.FromHandle(m_hCheckAddress[i]));
                    c.Checked = this.checkGroupAddress.Checked;
                }
            }

            m_bAutomatedCheckAll = false;
        }

        /// <summary>
        /// Runs when the user toggles one address box and marks the group box as a partial
        /// selection.
        /// </summary>
        private void checkAddr_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bAutomatedCheckAll)
            {
                return;
            }

            // Changing the group box here would otherwise make checkGroupAddress_CheckedChanged
            // push its state onto all boxes. Setting CheckState to Indeterminate also makes
            // Checked read true again.
            m_bSingleCheck = true;
            this.checkGroupAddress.Checked = false;
            this.checkGroupAddress.CheckState = CheckState.Indeterminate;
            m_bSingleCheck = false;
        }

        /// <summary>
        /// Lets the user pick a filter file, reads it into m_filterData, and refreshes the
        /// controls.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = MainDialog.Translate("Id_FilterFileText");
            dlg.Filter = MainDialog.Translate("Id_FilterFiles");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(dlg.OpenFile());
                if (reader != null)
                {
                    try
                    {
                        // Any exception from LoadFilterData is caught. It is written to the trace
                        // only when logging is on, and is not shown to the user.
                        m_filterData.LoadFilterData(reader);
                    }
                    catch (Exception exc)
                    {
                        if (MainDialog.m_bLogging)
                        {
                            Trace.WriteLine(string.Format("isFieldDiag:    Error when loading filter settings: {0}", exc.Message));
                        }
                    }
                    // The reader is closed and the controls are refreshed whether or not loading
                    // threw, so they show whatever state m_filterData is in afterwards.
                    reader.Close();

                    ShowFilterSettings();
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Applying first makes the saved file match what the dialog currently shows, not the
            // last applied state.
            ApplyFilterSettings();

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = MainDialog.Translate("Id_FilterFileText");
            dlg.Filter = MainDialog.Translate("Id_FilterFiles2");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(dlg.OpenFile());
                if (writer != null)
                {
                    // The writer is closed right after saving. An exception thrown by
                    // SaveFilterData is not caught here.
                    m_filterData.SaveFilterData(writer);
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Records the selected tab in m_filterData so the next FilterSelection_Shown can reopen
        /// it.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedTab == this.tabAddress)
            {
                m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabAddress;
            }
            else if (this.tabControl1.SelectedTab == this.tabLayer2)
            {
                m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabLayer2;
            }
            else if (this.tabControl1.SelectedTab == this.tabLayer7)
            {
                m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabLayer7;
            }
            else if (this.tabControl1.SelectedTab == this.tabLayer8)
            {
                m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabLayer8;
            }
            else
            {
                // -1 marks an unlisted tab. FilterSelection_Shown turns this into the address tab.
                m_filterData.m_lLastFilterPage = -1;
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// The SD2 group is enabled only while the SD2 start delimiter is checked. Inside it, the
        /// length text is editable only while checkSD2Length is checked. When the group is
        /// disabled, the text box's ReadOnly state is left as it was.
        /// </summary>
        private void CheckForSD2Length()
        {
            if (this.checkStartDelimiter_SD2.Checked)
            {
                this.groupSD2.Enabled = true;
                if (this.checkSD2Length.Checked)
                {
                    this.textSD2Length.ReadOnly = false;
                }
                else
                {
                    this.textSD2Length.ReadOnly = true;
                }
            }
            else
            {
                this.groupSD2.Enabled = false;
            }
        }

        /// <summary>
        /// Each text box is editable only while its own check box is checked. The two are set
        /// independently.
        /// </summary>
        private void CheckForSlotIndexSelection()
        {
            if (this.checkSlot.Checked)
            {
                this.textSlot.ReadOnly = false;
            }
            else
            {
                this.textSlot.ReadOnly = true;
            }

            if (this.checkIndex.Checked)
            {
                this.textIndex.ReadOnly = false;
            }
            else
            {
                this.textIndex.ReadOnly = true;
            }
        }

        /// <summary>
        /// Copies m_filterData into the controls. Each array loop stops at the shorter of the data
        /// array and the handle array, so a size mismatch leaves the extra boxes or values
        /// untouched.
        /// </summary>
        private void ShowFilterSettings()
        {
            bool[] items = new bool[127];

            // The fresh array from the line above is replaced at once by the stored array, which
            // is only read here.
            items = m_filterData.m_bFilterL2Address;
            for (int i = 0; i < items.Length; i++)
            {
                if (i >= m_hCheckAddress.Length)
                {
                    break;
                }
                CheckBox c = (CheckBox)(CheckBox.FromHandle(m_hCheckAddress[i]));

                // A false entry unchecks its box, except for the pinned address, which stays
                // checked even if the loaded data has it off.
                if (items[i])
                {
                    c.Checked = true;
                }
                else if (i != m_lAddress)
                {
                    c.Checked = false;
                }
            }

            // Layer 2:
            foreach (KeyValuePair<eStartDelimiter, System.Windows.Forms.Control> kv in m_dicCheckL2StartDelimiter)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;
                    // Each key in the control dictionary must also be in the matching filter
                    // dictionary, or the indexer throws KeyNotFoundException. A null control is
                    // skipped.
                    if (m_filterData.m_dicFilterL2StartDelimiter[kv.Key])
                    {
                        c.Checked = true;
                    }
                    else
                    {
                        c.Checked = false;
                    }
                }
            }

            // The SD2 boxes follow m_bFilterL2SD2 one to one.
            items = m_filterData.m_bFilterL2SD2;
            for (int i = 0; i < items.Length; i++)
            {
                if (i >= m_hCheckL2SD2.Length)
                {
                    break;
                }
                CheckBox c = (CheckBox)(CheckBox.FromHandle(m_hCheckL2SD2[i]));

                if (items[i])
                {
                    c.Checked = true;
                }
                else
                {
                    c.Checked = false;
                }
            }

            // The function-code, source SAP and target SAP boxes follow their filter dictionaries
            // in the same way as the start-delimiter boxes.
            foreach (KeyValuePair<eServiceS2, System.Windows.Forms.Control> kv in m_dicCheckL2FunctionCode)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;
                    if (m_filterData.m_dicFilterL2FunctionCode[kv.Key])
                    {
                        c.Checked = true;
                    }
                    else
                    {
                        c.Checked = false;
                    }
                }
            }

            foreach (KeyValuePair<eSAP, System.Windows.Forms.Control> kv in m_dicCheckL2SourceSAP)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;
                    if (m_filterData.m_dicFilterL2SourceSAP[kv.Key])
                    {
                        c.Checked = true;
                    }
                    else
                    {
                        c.Checked = false;
                    }
                }
            }

            foreach (KeyValuePair<eSAP, System.Windows.Forms.Control> kv in m_dicCheckL2TargetSAP)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;
                    if (m_filterData.m_dicFilterL2TargetSAP[kv.Key])
                    {
                        c.Checked = true;
                    }
                    else
                    {
                        c.Checked = false;
                    }
                }
            }

            // Layer 7:
            foreach (KeyValuePair<eServiceS7, System.Windows.Forms.Control> kv in m_dicCheckL7DPService)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;
                    if (m_filterData.m_dicFilterL7DPService[kv.Key])
                    {
                        c.Checked = true;
                    }
                    else
                    {
                        c.Checked = false;
                    }
                }
            }

            foreach (KeyValuePair<eMSAC2, System.Windows.Forms.Control> kv in m_dicCheckL7Msac2)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;
                    if (m_filterData.m_dicFilterL7Msac2[kv.Key])
                    {
                        c.Checked = true;
                    }
                    else
                    {
                        c.Checked = false;
                    }
                }
            }

            // Layer 8:
            foreach (KeyValuePair<eServiceS8, System.Windows.Forms.Control> kv in m_dicCheckL8Service)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;
                    if (m_filterData.m_dicFilterL8Service[kv.Key])
                    {
                        c.Checked = true;
                    }
                    else
                    {
                        c.Checked = false;
                    }
                }
            }

            // The slot/index option boxes follow m_bFilterL8SlotIndex one to one.
            items = m_filterData.m_bFilterL8SlotIndex;
            for (int i = 0; i < items.Length; i++)
            {
                if (i >= m_hCheckL8SlotIndex.Length)
                {
                    break;
                }
                CheckBox c = (CheckBox)(CheckBox.FromHandle(m_hCheckL8SlotIndex[i]));

                if (items[i])
                {
                    c.Checked = true;
                }
                else
                {
                    c.Checked = false;
                }
            }

            // Builds the slot text as the listed values joined by commas, followed by one
            // "min-max" range if one is stored. For example, slots 1 and 3 with range 5..9 give
            // "1,3,5-9". This is the same format ApplyFilterSettings parses.
            this.textSlot.Text = "";
            for (int i = 0; i < m_filterData.m_lstFilterL8Slot.Count; i++)
            {
                this.textSlot.Text += m_filterData.m_lstFilterL8Slot[i].ToString();
                if (i < m_filterData.m_lstFilterL8Slot.Count - 1)
                {
                    this.textSlot.Text += ",";
                }
            }
            // A range is shown only when min is non-negative and below max. The 0..0 reset written
            // by ApplyFilterSettings therefore means no range.
            if (m_filterData.m_lFilterL8SlotRangeMin >= 0 && m_filterData.m_lFilterL8SlotRangeMin < m_filterData.m_lFilterL8SlotRangeMax)
            {
                if (this.textSlot.Text.Length > 0)
                {
                    this.textSlot.Text += ",";
                }
                this.textSlot.Text += m_filterData.m_lFilterL8SlotRangeMin.ToString();
                this.textSlot.Text += "-";
                this.textSlot.Text += m_filterData.m_lFilterL8SlotRangeMax.ToString();
            }

            // The index text uses the same format and the same range rule as the slot text.
            this.textIndex.Text = "";
            for (int i = 0; i < m_filterData.m_lstFilterL8Index.Count; i++)
            {
                this.textIndex.Text += m_filterData.m_lstFilterL8Index[i].ToString();
                if (i < m_filterData.m_lstFilterL8Index.Count - 1)
                {
                    this.textIndex.Text += ",";
                }
            }
            if (m_filterData.m_lFilterL8IndexRangeMin >= 0 && m_filterData.m_lFilterL8IndexRangeMin < m_filterData.m_lFilterL8IndexRangeMax)
            {
                if (this.textIndex.Text.Length > 0)
                {
                    this.textIndex.Text += ",";
                }
                this.textIndex.Text += m_filterData.m_lFilterL8IndexRangeMin.ToString();
                this.textIndex.Text += "-";
                this.textIndex.Text += m_filterData.m_lFilterL8IndexRangeMax.ToString();
            }

            // The SD2 length is always written as a number, even while its box is unchecked.
            this.textSD2Length.Text = m_filterData.m_lFilterL2SD2FixedLen.ToString();
        }

        /// <summary>
        /// Reads every control back into m_filterData and marks the settings as accepted. It is the
        /// reverse of ShowFilterSettings, and uses the same loop bounds and the same dictionary
        /// keys.
        /// </summary>
        private void ApplyFilterSettings()
        {
            // Address:
            bool[] items = new bool[127];
            // A new 127-entry array is filled and assigned, so the old address array is replaced,
            // not changed in place. Entries beyond the number of handles stay false.
            for (int i = 0; i < items.Length; i++)
            {
                if (i >= m_hCheckAddress.Length)
                {
                    break;
                }
                CheckBox c = (CheckBox)(CheckBox.FromHandle(m_hCheckAddress[i]));

                if (c.Checked)
                {
                    items[i] = true;
                }
                else
                {
                    items[i] = false;
                }
            }
            m_filterData.m_bFilterL2Address = items;

            // Layer 2:
            foreach (KeyValuePair<eStartDelimiter, System.Windows.Forms.Control> kv in m_dicCheckL2StartDelimiter)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;

                    if (c.Checked)
                    {
                        m_filterData.m_dicFilterL2StartDelimiter[kv.Key] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterL2StartDelimiter[kv.Key] = false;
                    }
                }
            }

            // Unlike the address array, the SD2 array is changed in place and then assigned back
            // to itself.
            items = m_filterData.m_bFilterL2SD2;
            for (int i = 0; i < items.Length; i++)
            {
                if (i >= m_hCheckL2SD2.Length)
                {
                    break;
                }
                CheckBox c = (CheckBox)(CheckBox.FromHandle(m_hCheckL2SD2[i]));

                if (c.Checked)
                {
                    items[i] = true;
                }
                else
                {
                    items[i] = false;
                }
            }
            m_filterData.m_bFilterL2SD2 = items;

            foreach (KeyValuePair<eServiceS2, System.Windows.Forms.Control> kv in m_dicCheckL2FunctionCode)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;

                    if (c.Checked)
                    {
                        m_filterData.m_dicFilterL2FunctionCode[kv.Key] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterL2FunctionCode[kv.Key] = false;
                    }
                }
            }

            foreach (KeyValuePair<eSAP, System.Windows.Forms.Control> kv in m_dicCheckL2SourceSAP)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;

                    if (c.Checked)
                    {
                        m_filterData.m_dicFilterL2SourceSAP[kv.Key] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterL2SourceSAP[kv.Key] = false;
                    }
                }
            }

            foreach (KeyValuePair<eSAP, System.Windows.Forms.Control> kv in m_dicCheckL2TargetSAP)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;

                    if (c.Checked)
                    {
                        m_filterData.m_dicFilterL2TargetSAP[kv.Key] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterL2TargetSAP[kv.Key] = false;
                    }
                }
            }

            // Layer 7:
            foreach (KeyValuePair<eServiceS7, System.Windows.Forms.Control> kv in m_dicCheckL7DPService)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;

                    if (c.Checked)
                    {
                        m_filterData.m_dicFilterL7DPService[kv.Key] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterL7DPService[kv.Key] = false;
                    }
                }
            }

            foreach (KeyValuePair<eMSAC2, System.Windows.Forms.Control> kv in m_dicCheckL7Msac2)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;

                    if (c.Checked)
                    {
                        m_filterData.m_dicFilterL7Msac2[kv.Key] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterL7Msac2[kv.Key] = false;
                    }
                }
            }

            // Layer 8:
            foreach (KeyValuePair<eServiceS8, System.Windows.Forms.Control> kv in m_dicCheckL8Service)
            {
                if (kv.Value != null)
                {
                    CheckBox c = (CheckBox)kv.Value;

                    if (c.Checked)
                    {
                        m_filterData.m_dicFilterL8Service[kv.Key] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterL8Service[kv.Key] = false;
                    }
                }
            }

            // The slot/index array is changed in place, like the SD2 array.
            items = m_filterData.m_bFilterL8SlotIndex;
            for (int i = 0; i < items.Length; i++)
            {
                if (i >= m_hCheckL8SlotIndex.Length)
                {
                    break;
                }
                CheckBox c = (CheckBox)(CheckBox.FromHandle(m_hCheckL8SlotIndex[i]));

                if (c.Checked)
                {
                    items[i] = true;
                }
                else
                {
                    items[i] = false;
                }
            }
            m_filterData.m_bFilterL8SlotIndex = items;

            // The list and range are reset before parsing, so an empty or unreadable text clears
            // the slot filter. A range of 0..0 means none.
            m_filterData.m_lstFilterL8Slot.Clear();
            m_filterData.m_lFilterL8SlotRangeMin = 0;
            m_filterData.m_lFilterL8SlotRangeMax = 0;
            string strSlot = this.textSlot.Text;
            bool bSlotRangeFound = false;
            // Items are split on commas or semicolons. Only the first valid range is kept. For
            // "1;3,9-5,7-8" the list is 1 and 3, the range is 5..9 after the swap, and "7-8" is
            // dropped because it fails the single-number parse below.
            foreach (string strItem in strSlot.Split(',', ';'))
            {
                if (!bSlotRangeFound)
                {
                    string[] arrStr = strItem.Split('-');
                    if (arrStr.Length >= 2)
                    {
                        int lVal1 = -1;
                        try { lVal1 = Convert.ToInt32(arrStr[0]); }
                        catch { }
                        int lVal2 = -1;
                        try { lVal2 = Convert.ToInt32(arrStr[1]); }
                        catch { }
                        // A range needs two non-negative and different numbers. "4-4" is not a
                        // range and, failing the plain parse, is dropped. "-3" splits into an
                        // empty string and "3", so it is not a range either. It then parses as -3
                        // and is dropped as negative.
                        if (lVal1 >= 0 && lVal2 >= 0 && lVal1 != lVal2)
                        {
                            if (lVal1 > lVal2)
                            {
                                int lTempItem = lVal1;
                                lVal1 = lVal2;
                                lVal2 = lTempItem;
                            }
                            m_filterData.m_lFilterL8SlotRangeMin = lVal1;
                            m_filterData.m_lFilterL8SlotRangeMax = lVal2;
                            bSlotRangeFound = true;
                            continue;
                        }
                    }
                }

                // Convert.ToInt32 throws on an empty or non-numeric item, which leaves -1. Leading
                // and trailing spaces are accepted, so "1, 3" gives 1 and 3. Duplicate values are
                // added again.
                int lItem = -1;
                try { lItem = Convert.ToInt32(strItem); }
                catch { }
                if (lItem >= 0)
                {
                    m_filterData.m_lstFilterL8Slot.Add(lItem);
                }
            }

            // The index text is parsed by the same rules as the slot text, with its own reset and
            // its own single range.
            m_filterData.m_lstFilterL8Index.Clear();
            m_filterData.m_lFilterL8IndexRangeMin = 0;
            m_filterData.m_lFilterL8IndexRangeMax = 0;
            string strIndex = this.textIndex.Text;
            bool bIndexRangeFound = false;
            foreach (string strItem in strIndex.Split(',', ';'))
            {
                if (!bIndexRangeFound)
                {
                    string[] arrStr = strItem.Split('-');
                    if (arrStr.Length >= 2)
                    {
                        int lVal1 = -1;
                        try { lVal1 = Convert.ToInt32(arrStr[0]); }
                        catch { }
                        int lVal2 = -1;
                        try { lVal2 = Convert.ToInt32(arrStr[1]); }
                        catch { }
                        if (lVal1 >= 0 && lVal2 >= 0 && lVal1 != lVal2)
                        {
                            if (lVal1 > lVal2)
                            {
                                int lTempItem = lVal1;
                                lVal1 = lVal2;
                                lVal2 = lTempItem;
                            }
                            m_filterData.m_lFilterL8IndexRangeMin = lVal1;
                            m_filterData.m_lFilterL8IndexRangeMax = lVal2;
                            bIndexRangeFound = true;
                            continue;
                        }
                    }
                }

                int lItem = -1;
                try { lItem = Convert.ToInt32(strItem); }
                catch { }
                if (lItem >= 0)
                {
                    m_filterData.m_lstFilterL8Index.Add(lItem);
                }
            }

            int lSD2Len;
            // An unreadable SD2 length keeps the previously stored value instead of clearing it.
            if (int.TryParse(this.textSD2Length.Text, out lSD2Len))
            {
                m_filterData.m_lFilterL2SD2FixedLen = lSD2Len;
            }

            // Marks the settings as taken from the dialog. buttonApply_Click clears this again
            // after notifying the parent.
            m_bSettingsAccepted = true;
        }

        /// <summary>
        /// Declared with new rather than override, so it runs only when called through a
        /// FilterSelection reference. It calls the base handler first, then resets the title with
        /// the same layer mapping as FilterSelection_Shown.
        /// </summary>
        public new void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Text
            switch (m_lLayer)
            {
                case 2:
                    this.Text = MainDialog.Translate("Id_FilterSelectionTitle2");
                    break;
                case 3:
                    this.Text = MainDialog.Translate("Id_FilterSelectionTitle7");
                    break;
                case 4:
                    this.Text = MainDialog.Translate("Id_FilterSelectionTitle8");
                    break;
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, when one exists, only on an explicit
            // dispose, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
