/*
 * Runs a modal dialog that edits an event filter: which of the 127 addresses 0 to 126 pass, and
 * which event types of one layer pass, split into status events and basic events. The dialog reads
 * m_filterData, m_mainDialog, m_lAddress and m_lLayer, which are public and are not set in this
 * class. On Shown it sets the address boxes, builds both checked lists from the main dialog's
 * event log header, and restores the last selected tab. OK and Apply copy the controls back into
 * m_filterData through ApplyFilterSettings. The flags m_bAutomatedCheckAll and m_bSingleCheck stop
 * the "alle" box and the single address boxes from setting each other off through their
 * CheckedChanged handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace velvaRix
{
    /// <summary>
    /// The base class supplies m_lstDlgObjects and OnLanguageChanged, which the constructor uses
    /// for translation.
    /// </summary>
    public class EventFilter : DialogTranslationBase
    {
        /// <summary>
        /// Builds the controls, then keeps the window handle of each address box in
        /// m_hCheckAddress, indexed by address. This lets the loops below reach box i with
        /// CheckBox.FromHandle instead of naming 127 fields.
        /// </summary>
        public EventFilter()
        {
            // Must run first, because the check boxes whose Handle is read below are created here.
            // Reading Handle also creates a box's window handle if it does not exist yet.
            InitializeComponent();

            // Handles to check boxes
            m_hCheckAddress[0] = checkAddr0.Handle;
            // The array index is the address. ApplyFilterSettings writes the state of box i to
            // m_bFilterAddress[i], so swapping two entries here would swap those two addresses in
            // the saved filter.
            m_hCheckAddress[1] = checkAddr1.Handle;
            m_hCheckAddress[2] = checkAddr2.Handle;
            m_hCheckAddress[3] = checkAddr3.Handle;
            m_hCheckAddress[4] = checkAddr4.Handle;
            m_hCheckAddress[5] = checkAddr5.Handle;
            m_hCheckAddress[6] = checkAddr6.Handle;
            m_hCheckAddress[7] = checkAddr7.Handle;
            m_hCheckAddress[8] = checkAddr8.Handle;
            m_hCheckAddress[9] = checkAddr9.Handle;
            m_hCheckAddress[10] = checkAddr10.Handle;
            m_hCheckAddress[11] = checkAddr11.Handle;
            m_hCheckAddress[12] = checkAddr12.Handle;
            m_hCheckAddress[13] = checkAddr13.Handle;
            m_hCheckAddress[14] = checkAddr14.Handle;
            m_hCheckAddress[15] = checkAddr15.Handle;
            m_hCheckAddress[16] = checkAddr16.Handle;
            m_hCheckAddress[17] = checkAddr17.Handle;
            m_hCheckAddress[18] = checkAddr18.Handle;
            m_hCheckAddress[19] = checkAddr19.Handle;
            m_hCheckAddress[20] = checkAddr20.Handle;
            m_hCheckAddress[21] = checkAddr21.Handle;
            m_hCheckAddress[22] = checkAddr22.Handle;
            m_hCheckAddress[23] = checkAddr23.Handle;
            m_hCheckAddress[24] = checkAddr24.Handle;
            m_hCheckAddress[25] = checkAddr25.Handle;
            m_hCheckAddress[26] = checkAddr26.Handle;
            m_hCheckAddress[27] = checkAddr27.Handle;
            m_hCheckAddress[28] = checkAddr28.Handle;
            m_hCheckAddress[29] = checkAddr29.Handle;
            m_hCheckAddress[30] = checkAddr30.Handle;
            m_hCheckAddress[31] = checkAddr31.Handle;
            m_hCheckAddress[32] = checkAddr32.Handle;
            m_hCheckAddress[33] = checkAddr33.Handle;
            m_hCheckAddress[34] = checkAddr34.Handle;
            m_hCheckAddress[35] = checkAddr35.Handle;
            m_hCheckAddress[36] = checkAddr36.Handle;
            m_hCheckAddress[37] = checkAddr37.Handle;
            m_hCheckAddress[38] = checkAddr38.Handle;
            m_hCheckAddress[39] = checkAddr39.Handle;
            m_hCheckAddress[40] = checkAddr40.Handle;
            m_hCheckAddress[41] = checkAddr41.Handle;
            m_hCheckAddress[42] = checkAddr42.Handle;
            m_hCheckAddress[43] = checkAddr43.Handle;
            m_hCheckAddress[44] = checkAddr44.Handle;
            m_hCheckAddress[45] = checkAddr45.Handle;
            m_hCheckAddress[46] = checkAddr46.Handle;
            m_hCheckAddress[47] = checkAddr47.Handle;
            m_hCheckAddress[48] = checkAddr48.Handle;
            m_hCheckAddress[49] = checkAddr49.Handle;
            m_hCheckAddress[50] = checkAddr50.Handle;
            m_hCheckAddress[51] = checkAddr51.Handle;
            m_hCheckAddress[52] = checkAddr52.Handle;
            m_hCheckAddress[53] = checkAddr53.Handle;
            m_hCheckAddress[54] = checkAddr54.Handle;
            m_hCheckAddress[55] = checkAddr55.Handle;
            m_hCheckAddress[56] = checkAddr56.Handle;
            m_hCheckAddress[57] = checkAddr57.Handle;
            m_hCheckAddress[58] = checkAddr58.Handle;
            m_hCheckAddress[59] = checkAddr59.Handle;
            m_hCheckAddress[60] = checkAddr60.Handle;
            m_hCheckAddress[61] = checkAddr61.Handle;
            m_hCheckAddress[62] = checkAddr62.Handle;
            m_hCheckAddress[63] = checkAddr63.Handle;
            m_hCheckAddress[64] = checkAddr64.Handle;
            m_hCheckAddress[65] = checkAddr65.Handle;
            m_hCheckAddress[66] = checkAddr66.Handle;
            m_hCheckAddress[67] = checkAddr67.Handle;
            m_hCheckAddress[68] = checkAddr68.Handle;
            m_hCheckAddress[69] = checkAddr69.Handle;
            m_hCheckAddress[70] = checkAddr70.Handle;
            m_hCheckAddress[71] = checkAddr71.Handle;
            m_hCheckAddress[72] = checkAddr72.Handle;
            m_hCheckAddress[73] = checkAddr73.Handle;
            m_hCheckAddress[74] = checkAddr74.Handle;
            m_hCheckAddress[75] = checkAddr75.Handle;
            m_hCheckAddress[76] = checkAddr76.Handle;
            m_hCheckAddress[77] = checkAddr77.Handle;
            m_hCheckAddress[78] = checkAddr78.Handle;
            m_hCheckAddress[79] = checkAddr79.Handle;
            m_hCheckAddress[80] = checkAddr80.Handle;
            m_hCheckAddress[81] = checkAddr81.Handle;
            m_hCheckAddress[82] = checkAddr82.Handle;
            m_hCheckAddress[83] = checkAddr83.Handle;
            m_hCheckAddress[84] = checkAddr84.Handle;
            m_hCheckAddress[85] = checkAddr85.Handle;
            m_hCheckAddress[86] = checkAddr86.Handle;
            m_hCheckAddress[87] = checkAddr87.Handle;
            m_hCheckAddress[88] = checkAddr88.Handle;
            m_hCheckAddress[89] = checkAddr89.Handle;
            m_hCheckAddress[90] = checkAddr90.Handle;
            m_hCheckAddress[91] = checkAddr91.Handle;
            m_hCheckAddress[92] = checkAddr92.Handle;
            m_hCheckAddress[93] = checkAddr93.Handle;
            m_hCheckAddress[94] = checkAddr94.Handle;
            m_hCheckAddress[95] = checkAddr95.Handle;
            m_hCheckAddress[96] = checkAddr96.Handle;
            m_hCheckAddress[97] = checkAddr97.Handle;
            m_hCheckAddress[98] = checkAddr98.Handle;
            m_hCheckAddress[99] = checkAddr99.Handle;
            m_hCheckAddress[100] = checkAddr100.Handle;
            m_hCheckAddress[101] = checkAddr101.Handle;
            m_hCheckAddress[102] = checkAddr102.Handle;
            m_hCheckAddress[103] = checkAddr103.Handle;
            m_hCheckAddress[104] = checkAddr104.Handle;
            m_hCheckAddress[105] = checkAddr105.Handle;
            m_hCheckAddress[106] = checkAddr106.Handle;
            m_hCheckAddress[107] = checkAddr107.Handle;
            m_hCheckAddress[108] = checkAddr108.Handle;
            m_hCheckAddress[109] = checkAddr109.Handle;
            m_hCheckAddress[110] = checkAddr110.Handle;
            m_hCheckAddress[111] = checkAddr111.Handle;
            m_hCheckAddress[112] = checkAddr112.Handle;
            m_hCheckAddress[113] = checkAddr113.Handle;
            m_hCheckAddress[114] = checkAddr114.Handle;
            m_hCheckAddress[115] = checkAddr115.Handle;
            m_hCheckAddress[116] = checkAddr116.Handle;
            m_hCheckAddress[117] = checkAddr117.Handle;
            m_hCheckAddress[118] = checkAddr118.Handle;
            m_hCheckAddress[119] = checkAddr119.Handle;
            m_hCheckAddress[120] = checkAddr120.Handle;
            m_hCheckAddress[121] = checkAddr121.Handle;
            m_hCheckAddress[122] = checkAddr122.Handle;
            m_hCheckAddress[123] = checkAddr123.Handle;
            m_hCheckAddress[124] = checkAddr124.Handle;
            m_hCheckAddress[125] = checkAddr125.Handle;
            m_hCheckAddress[126] = checkAddr126.Handle;

            // Add objects for translation
            m_lstDlgObjects.Add(this);
            // The address boxes and the two checked lists are not registered, so their texts are
            // left as they are.
            m_lstDlgObjects.Add(tabAddress);
            m_lstDlgObjects.Add(tabEventType);
            m_lstDlgObjects.Add(buttonApply);
            m_lstDlgObjects.Add(buttonCancel);
            m_lstDlgObjects.Add(buttonOk);
            m_lstDlgObjects.Add(groupAddress);
            m_lstDlgObjects.Add(checkGroupAddress);
            m_lstDlgObjects.Add(groupStatusEvent);
            m_lstDlgObjects.Add(groupEvent);

            // Called after the list is filled, so every registration made above is in place when
            // it runs.
            OnLanguageChanged();
        }

        /// <summary>
        /// Runs once, when the form is first shown. A valid own address (0 to 126) forces the
        /// address filter to that address alone. This writes into m_filterData.m_bFilterAddress
        /// directly, before OK or Apply. Otherwise the saved address choices are copied to the
        /// boxes and the "alle" box is set from how many are checked. After that, the event lists
        /// are built and the tab is chosen.
        /// </summary>
        private void EventFilter_Shown(object sender, EventArgs e)
        {
            // Any address outside 0 to 126 means no own address, and all saved address choices are shown.
            if (-1 < m_lAddress && 127 > m_lAddress)
            {
                // Temporarily show only filter for own address
                m_bAutomatedCheckAll = true;
                // Runs over all 127 addresses, with m_bAutomatedCheckAll set, so
                // checkAddr_CheckedChanged ignores each change.
                for (int i = 0; i < 127; ++i)
                {
                    CheckBox check = (CheckBox)CheckBox.FromHandle(m_hCheckAddress[i]);

                    // Example: with m_lAddress = 5, box 5 is checked and disabled and every other
                    // box is cleared. The saved array ends up true only at index 5.
                    if (i == m_lAddress)
                    {
                        m_filterData.m_bFilterAddress[i] = true;
                        check.CheckState = CheckState.Checked;
                        check.Enabled = false;
                    }
                    else
                    {
                        m_filterData.m_bFilterAddress[i] = false;
                        check.CheckState = CheckState.Unchecked;
                    }
                }
                m_bAutomatedCheckAll = false;

                // Check for all address
                m_bSingleCheck = true;
                // With m_bSingleCheck set, checkGroupAddress_CheckedChanged returns at once, so
                // setting Checked does not check all other boxes. Indeterminate shows that only
                // part of the addresses are chosen.
                checkGroupAddress.Checked = true;
                checkGroupAddress.CheckState = CheckState.Indeterminate;
                m_bSingleCheck = false;
            }
            else // Show all addresses
            {
                m_bAutomatedCheckAll = true;
                // Counts the saved addresses, so the "alle" box can show none, all or some.
                UInt32 lNumOfAllAddresses = 0;
                for (int i = 0; i < 127; ++i)
                {
                    CheckBox check = (CheckBox)CheckBox.FromHandle(m_hCheckAddress[i]);

                    if (m_filterData.m_bFilterAddress[i])
                    {
                        check.CheckState = CheckState.Checked;
                        ++lNumOfAllAddresses;
                    }
                    else
                    {
                        check.CheckState = CheckState.Unchecked;
                    }
                }
                m_bAutomatedCheckAll = false;

                m_bSingleCheck = true;
                // Example: 0 saved addresses gives Unchecked, all 127 gives Checked, and 3 gives
                // Indeterminate. In WinForms, Indeterminate still reads as Checked == true.
                if (0 == lNumOfAllAddresses)
                {
                    checkGroupAddress.Checked = false;
                    checkGroupAddress.CheckState = CheckState.Unchecked;
                }
                else if (127 == lNumOfAllAddresses)
                {
                    checkGroupAddress.Checked = true;
                    checkGroupAddress.CheckState = CheckState.Checked;
                }
                else
                {
                    checkGroupAddress.Checked = true;
                    checkGroupAddress.CheckState = CheckState.Indeterminate;
                }
                m_bSingleCheck = false;
            }

            // Show last page
            ShowFilterSettings();
            // Any stored value other than the two enum values, including -1, opens the event type
            // tab. Choosing a tab raises tabControl1_SelectedIndexChanged when the index changes,
            // which writes the same page value back.
            switch ((eFilterTabs)m_filterData.m_lLastFilterPage)
            {
                case eFilterTabs.eTabEventType:
                    tabControl1.SelectedTab = tabEventType;
                    break;
                case eFilterTabs.eTabAddress:
                    tabControl1.SelectedTab = tabAddress;
                    break;
                default:
                    tabControl1.SelectedTab = tabEventType;
                    break;
            }

            // For the FF API type, the address tab is taken out of the tab control after the
            // selection above, leaving the event type tab as the only one.
            if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF)
            {
                tabControl1.Controls.Remove(tabAddress);
            }
        }

        /// <summary>
        /// Values stored as Int32 in m_filterData.m_lLastFilterPage.
        /// tabControl1_SelectedIndexChanged stores -1 when neither tab is selected.
        /// </summary>
        public enum eFilterTabs : uint
        {
            eTabEventType = 1,
            eTabAddress = 2
        }

        /// <summary>
        /// Saves first and then closes, so the filter data is up to date before the caller sees the
        /// dialog end.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            ApplyFilterSettings();
            Close();
        }

        /// <summary>
        /// Only closes, so nothing is copied from the controls on this path. Changes saved by an
        /// earlier Apply, and the address change made in EventFilter_Shown, stay in m_filterData.
        /// The designer also makes this the CancelButton.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves without closing. It can be pressed more than once, because each call rebuilds the
        /// address array and this layer's event dictionaries from scratch.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            ApplyFilterSettings();
        }

        /// <summary>
        /// Copies the "alle" box state to every address box except the own address. The call is
        /// skipped when m_bSingleCheck shows the change came from code in this class.
        /// </summary>
        private void checkGroupAddress_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bSingleCheck)
            {
                return;
            }

            // Set during the loop so checkAddr_CheckedChanged does not switch the "alle" box to
            // Indeterminate while every box is being set. Example: clearing "alle" with m_lAddress
            // = 5 clears all boxes except box 5, which stays checked.
            m_bAutomatedCheckAll = true;
            for (int i = 0; i < m_hCheckAddress.Length; ++i)
            {
                if (i != m_lAddress)
                {
                    CheckBox check = (CheckBox)CheckBox.FromHandle(m_hCheckAddress[i]);
                    check.Checked = checkGroupAddress.Checked;
                }
            }
            m_bAutomatedCheckAll = false;
        }
               
        /// <summary>
        /// A box the user changes marks the "alle" box as partial. It does not count the boxes, so
        /// "alle" shows Indeterminate after any single change, even one that leaves all boxes or
        /// none checked.
        /// </summary>
        private void checkAddr_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made by the loops in EventFilter_Shown and checkGroupAddress_CheckedChanged
            // land here and are ignored.
            if (m_bAutomatedCheckAll)
            {
                return;
            }

            // Guards checkGroupAddress_CheckedChanged. Without this flag, setting Checked to false
            // would clear every address box.
            m_bSingleCheck = true;
            checkGroupAddress.Checked = false;
            checkGroupAddress.CheckState = CheckState.Indeterminate;
            m_bSingleCheck = false;
        }

        /// <summary>
        /// Remembers the selected tab in the filter data so the next opening of the dialog can
        /// restore it in EventFilter_Shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            if (tabControl1.SelectedTab == tabEventType)
            {
                m_filterData.m_lLastFilterPage = (Int32)eFilterTabs.eTabEventType;
            }
            else if (tabControl1.SelectedTab == tabAddress)
            {
                m_filterData.m_lLastFilterPage = (Int32)eFilterTabs.eTabAddress;
            }
            else
            {
                m_filterData.m_lLastFilterPage = -1;
            }
        }

        /// <summary>
        /// Fills the address boxes from the saved array, then fills the status and basic event
        /// lists for layer m_lLayer. It keeps m_lstStatusEvents and m_lstEvents index-aligned with
        /// the list items.
        /// </summary>
        private void ShowFilterSettings()
        {
            // Addresses
            bool[] bFilterAddress = new bool[127];
            // The new array is replaced by a reference to the saved array, so the loop length
            // follows the saved data.
            bFilterAddress = m_filterData.m_bFilterAddress;
            for (int i = 0; i < bFilterAddress.Length; ++i)
            {
                // Stops at 127 boxes if the saved array is longer than m_hCheckAddress.
                if (i >= m_hCheckAddress.Length)
                {
                    break;
                }

                CheckBox check = (CheckBox)CheckBox.FromHandle(m_hCheckAddress[i]);
                if (bFilterAddress[i])
                {
                    // Setting Checked raises CheckedChanged only when the value changes. Called
                    // from EventFilter_Shown, the boxes already match the array, so the "alle"
                    // state set there is kept.
                    check.Checked = true;
                }
                else if (i != m_lAddress)
                {
                    check.Checked = false;
                }
            }

            // Without a main dialog or an event log, both event lists stay empty and
            // ApplyFilterSettings then clears this layer's event dictionaries.
            if (null == m_mainDialog || null == m_mainDialog.m_eventLog)
            {
                return;
            }

            // The mapping key is the event id kept in the lists and filter dictionaries. Its
            // m_wEventType selects the definition in m_dicEventTypes, and a mapping whose type is
            // not defined is skipped.
            foreach (var entry in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings)
            {
                ushort wEventType = entry.Value.m_wEventType;
                if (!m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wEventType))
                {
                    continue;
                }

                // PB keeps types whose module flags contain DP or PA, and FF keeps types with the
                // FF flag. Any other API type keeps every type.
                switch (m_mainDialog.m_eApiType)
                {
                    case MainDialog.eApiType.PB:
                        if (0 == (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_eModuleType & EventDefinitions.eModuleType.eDP) &&
                            0 == (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_eModuleType & EventDefinitions.eModuleType.ePA))
                        {
                            continue;
                        }
                        break;
                    case MainDialog.eApiType.FF:
                        if (0 == (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_eModuleType & EventDefinitions.eModuleType.eFF))
                        {
                            continue;
                        }
                        break;
                }
                
                // Only event types whose parameter layer id equals m_lLayer are listed.
                if ((Int32)m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_parameterNumber.m_parameterType.m_eLayerId == m_lLayer)
                {
                    // Test if event type is of status types
                    bool bIsStatusEvent = false;
                    // An event counts as a status event when any status fault function of this
                    // layer lists its key.
                    foreach (var entryFunction in m_mainDialog.m_lstStatusFaultFunction[m_lLayer])
                    {
                        if (entryFunction.Value.m_dicEvents.ContainsKey(entry.Key))
                        {
                            bIsStatusEvent = true;
                            break;
                        }
                    }

                    bool bIsStatusWarning = false;
                    if (!bIsStatusEvent)
                    {
                        // Warning functions are searched only when no fault function matched. Both
                        // kinds end up in the status list.
                        foreach (var entryFunction in m_mainDialog.m_lstStatusWarningFunction[m_lLayer])
                        {
                            if (entryFunction.Value.m_dicEvents.ContainsKey(entry.Key))
                            {
                                bIsStatusWarning = true;
                                break;
                            }
                        }
                    }
                    if (bIsStatusEvent || bIsStatusWarning)
                    {
                        // Status event
                        checkedListStatusEvents.Items.Add(m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_sName);
                        // Item i of checkedListStatusEvents belongs to key m_lstStatusEvents[i].
                        // Neither the list box nor this list is cleared in this method, so each
                        // call appends.
                        m_lstStatusEvents.Add(entry.Key);
                        // Checked when the key is saved for this layer or the layer's "all status
                        // events" flag is set.
                        if (m_filterData.m_dicStatusEvents[m_lLayer].ContainsKey(entry.Key) || m_filterData.m_bAllStatusEvents[m_lLayer])
                        {
                            // Items.Count - 1 is the index of the item just added.
                            checkedListStatusEvents.SetItemChecked(checkedListStatusEvents.Items.Count - 1, true);
                        }
                    }
                    else
                    {
                        // Basic event
                        checkedListEvents.Items.Add(m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_sName);
                        // Same pairing as for status events: item i of checkedListEvents belongs
                        // to m_lstEvents[i].
                        m_lstEvents.Add(entry.Key);
                        if (m_filterData.m_dicEvents[m_lLayer].ContainsKey(entry.Key) || m_filterData.m_bAllEvents[m_lLayer])
                        {
                            checkedListEvents.SetItemChecked(checkedListEvents.Items.Count - 1, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the controls back into m_filterData: a new address array, then this layer's
        /// status and basic event dictionaries, and finally m_bSettingsAccepted.
        /// </summary>
        private void ApplyFilterSettings()
        {
            // Addresses
            bool[] bFilterAddress = new bool[127];
            for (int i = 0; i < bFilterAddress.Length; ++i)
            {
                if (i >= m_hCheckAddress.Length)
                {
                    break;
                }

                // The disabled own-address box still reads as checked, so its address stays in the
                // filter.
                CheckBox check = (CheckBox)CheckBox.FromHandle(m_hCheckAddress[i]);
                if (check.Checked)
                {
                    bFilterAddress[i] = true;
                }
                else
                {
                    bFilterAddress[i] = false;
                }
            }
            // Assigns a new array, so a reference taken earlier from m_bFilterAddress does not see
            // these values.
            m_filterData.m_bFilterAddress = bFilterAddress;

            // Layer settings in case of check all is set
            m_filterData.m_bAllStatusEvents[m_lLayer] = false;
            m_filterData.m_bAllEvents[m_lLayer] = false;

            // Only the entries of m_lLayer are cleared, so the other layers keep their settings.
            m_filterData.m_dicStatusEvents[m_lLayer].Clear();
            m_filterData.m_dicEvents[m_lLayer].Clear();
            // Event types
            for (int i = 0; i < checkedListStatusEvents.Items.Count; ++i)
            {
                // Example: three status items with the first and third checked add keys
                // m_lstStatusEvents[0] and m_lstStatusEvents[2]. Keys come from dictionary keys in
                // one ShowFilterSettings pass, and the dictionary was just cleared, so Add meets
                // no duplicate.
                if (checkedListStatusEvents.GetItemChecked(i))
                {
                    m_filterData.m_dicStatusEvents[m_lLayer].Add(m_lstStatusEvents[i], "");
                }
            }

            for (int i = 0; i < checkedListEvents.Items.Count; ++i)
            {
                if (checkedListEvents.GetItemChecked(i))
                {
                    m_filterData.m_dicEvents[m_lLayer].Add(m_lstEvents[i], "");
                }
            }

            // Stays true once any Apply or OK has run, even if Cancel closes the dialog later.
            m_bSettingsAccepted = true;
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// class release the form.
        /// </summary>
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
        /// Places 10 address boxes per row at x = 7 + 50 * (i % 10) and y = 20 + 20 * (i / 10), and
        /// wires each box to checkAddr_CheckedChanged. Example: box 57 sits at 357, 120.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.tabEventType = new System.Windows.Forms.TabPage();
            this.groupStatusEvent = new System.Windows.Forms.GroupBox();
            this.checkedListStatusEvents = new System.Windows.Forms.CheckedListBox();
            this.groupEvent = new System.Windows.Forms.GroupBox();
            this.checkedListEvents = new System.Windows.Forms.CheckedListBox();
            this.tabAddress = new System.Windows.Forms.TabPage();
            this.checkGroupAddress = new System.Windows.Forms.CheckBox();
            this.groupAddress = new System.Windows.Forms.GroupBox();
            this.checkAddr0 = new System.Windows.Forms.CheckBox();
            this.checkAddr1 = new System.Windows.Forms.CheckBox();
            this.checkAddr2 = new System.Windows.Forms.CheckBox();
            this.checkAddr3 = new System.Windows.Forms.CheckBox();
            this.checkAddr4 = new System.Windows.Forms.CheckBox();
            this.checkAddr5 = new System.Windows.Forms.CheckBox();
            this.checkAddr6 = new System.Windows.Forms.CheckBox();
            this.checkAddr7 = new System.Windows.Forms.CheckBox();
            this.checkAddr8 = new System.Windows.Forms.CheckBox();
            this.checkAddr9 = new System.Windows.Forms.CheckBox();
            this.checkAddr10 = new System.Windows.Forms.CheckBox();
            this.checkAddr11 = new System.Windows.Forms.CheckBox();
            this.checkAddr12 = new System.Windows.Forms.CheckBox();
            this.checkAddr13 = new System.Windows.Forms.CheckBox();
            this.checkAddr14 = new System.Windows.Forms.CheckBox();
            this.checkAddr15 = new System.Windows.Forms.CheckBox();
            this.checkAddr16 = new System.Windows.Forms.CheckBox();
            this.checkAddr17 = new System.Windows.Forms.CheckBox();
            this.checkAddr18 = new System.Windows.Forms.CheckBox();
            this.checkAddr19 = new System.Windows.Forms.CheckBox();
            this.checkAddr20 = new System.Windows.Forms.CheckBox();
            this.checkAddr21 = new System.Windows.Forms.CheckBox();
            this.checkAddr22 = new System.Windows.Forms.CheckBox();
            this.checkAddr23 = new System.Windows.Forms.CheckBox();
            this.checkAddr24 = new System.Windows.Forms.CheckBox();
            this.checkAddr25 = new System.Windows.Forms.CheckBox();
            this.checkAddr26 = new System.Windows.Forms.CheckBox();
            this.checkAddr27 = new System.Windows.Forms.CheckBox();
            this.checkAddr28 = new System.Windows.Forms.CheckBox();
            this.checkAddr29 = new System.Windows.Forms.CheckBox();
            this.checkAddr30 = new System.Windows.Forms.CheckBox();
            this.checkAddr31 = new System.Windows.Forms.CheckBox();
            this.checkAddr32 = new System.Windows.Forms.CheckBox();
            this.checkAddr33 = new System.Windows.Forms.CheckBox();
            this.checkAddr34 = new System.Windows.Forms.CheckBox();
            this.checkAddr35 = new System.Windows.Forms.CheckBox();
            this.checkAddr36 = new System.Windows.Forms.CheckBox();
            this.checkAddr37 = new System.Windows.Forms.CheckBox();
            this.checkAddr38 = new System.Windows.Forms.CheckBox();
            this.checkAddr39 = new System.Windows.Forms.CheckBox();
            this.checkAddr40 = new System.Windows.Forms.CheckBox();
            this.checkAddr41 = new System.Windows.Forms.CheckBox();
            this.checkAddr42 = new System.Windows.Forms.CheckBox();
            this.checkAddr43 = new System.Windows.Forms.CheckBox();
            this.checkAddr44 = new System.Windows.Forms.CheckBox();
            this.checkAddr45 = new System.Windows.Forms.CheckBox();
            this.checkAddr46 = new System.Windows.Forms.CheckBox();
            this.checkAddr47 = new System.Windows.Forms.CheckBox();
            this.checkAddr48 = new System.Windows.Forms.CheckBox();
            this.checkAddr49 = new System.Windows.Forms.CheckBox();
            this.checkAddr50 = new System.Windows.Forms.CheckBox();
            this.checkAddr51 = new System.Windows.Forms.CheckBox();
            this.checkAddr52 = new System.Windows.Forms.CheckBox();
            this.checkAddr53 = new System.Windows.Forms.CheckBox();
            this.checkAddr54 = new System.Windows.Forms.CheckBox();
            this.checkAddr55 = new System.Windows.Forms.CheckBox();
            this.checkAddr56 = new System.Windows.Forms.CheckBox();
            this.checkAddr57 = new System.Windows.Forms.CheckBox();
            this.checkAddr58 = new System.Windows.Forms.CheckBox();
            this.checkAddr59 = new System.Windows.Forms.CheckBox();
            this.checkAddr60 = new System.Windows.Forms.CheckBox();
            this.checkAddr61 = new System.Windows.Forms.CheckBox();
            this.checkAddr62 = new System.Windows.Forms.CheckBox();
            this.checkAddr63 = new System.Windows.Forms.CheckBox();
            this.checkAddr64 = new System.Windows.Forms.CheckBox();
            this.checkAddr65 = new System.Windows.Forms.CheckBox();
            this.checkAddr66 = new System.Windows.Forms.CheckBox();
            this.checkAddr67 = new System.Windows.Forms.CheckBox();
            this.checkAddr68 = new System.Windows.Forms.CheckBox();
            this.checkAddr69 = new System.Windows.Forms.CheckBox();
            this.checkAddr70 = new System.Windows.Forms.CheckBox();
            this.checkAddr71 = new System.Windows.Forms.CheckBox();
            this.checkAddr72 = new System.Windows.Forms.CheckBox();
            this.checkAddr73 = new System.Windows.Forms.CheckBox();
            this.checkAddr74 = new System.Windows.Forms.CheckBox();
            this.checkAddr75 = new System.Windows.Forms.CheckBox();
            this.checkAddr76 = new System.Windows.Forms.CheckBox();
            this.checkAddr77 = new System.Windows.Forms.CheckBox();
            this.checkAddr78 = new System.Windows.Forms.CheckBox();
            this.checkAddr79 = new System.Windows.Forms.CheckBox();
            this.checkAddr80 = new System.Windows.Forms.CheckBox();
            this.checkAddr81 = new System.Windows.Forms.CheckBox();
            this.checkAddr82 = new System.Windows.Forms.CheckBox();
            this.checkAddr83 = new System.Windows.Forms.CheckBox();
            this.checkAddr84 = new System.Windows.Forms.CheckBox();
            this.checkAddr85 = new System.Windows.Forms.CheckBox();
            this.checkAddr86 = new System.Windows.Forms.CheckBox();
            this.checkAddr87 = new System.Windows.Forms.CheckBox();
            this.checkAddr88 = new System.Windows.Forms.CheckBox();
            this.checkAddr89 = new System.Windows.Forms.CheckBox();
            this.checkAddr90 = new System.Windows.Forms.CheckBox();
            this.checkAddr91 = new System.Windows.Forms.CheckBox();
            this.checkAddr92 = new System.Windows.Forms.CheckBox();
            this.checkAddr93 = new System.Windows.Forms.CheckBox();
            this.checkAddr94 = new System.Windows.Forms.CheckBox();
            this.checkAddr95 = new System.Windows.Forms.CheckBox();
            this.checkAddr96 = new System.Windows.Forms.CheckBox();
            this.checkAddr97 = new System.Windows.Forms.CheckBox();
            this.checkAddr98 = new System.Windows.Forms.CheckBox();
            this.checkAddr99 = new System.Windows.Forms.CheckBox();
            this.checkAddr100 = new System.Windows.Forms.CheckBox();
            this.checkAddr101 = new System.Windows.Forms.CheckBox();
            this.checkAddr102 = new System.Windows.Forms.CheckBox();
            this.checkAddr103 = new System.Windows.Forms.CheckBox();
            this.checkAddr104 = new System.Windows.Forms.CheckBox();
            this.checkAddr105 = new System.Windows.Forms.CheckBox();
            this.checkAddr106 = new System.Windows.Forms.CheckBox();
            this.checkAddr107 = new System.Windows.Forms.CheckBox();
            this.checkAddr108 = new System.Windows.Forms.CheckBox();
            this.checkAddr109 = new System.Windows.Forms.CheckBox();
            this.checkAddr110 = new System.Windows.Forms.CheckBox();
            this.checkAddr111 = new System.Windows.Forms.CheckBox();
            this.checkAddr112 = new System.Windows.Forms.CheckBox();
            this.checkAddr113 = new System.Windows.Forms.CheckBox();
            this.checkAddr114 = new System.Windows.Forms.CheckBox();
            this.checkAddr115 = new System.Windows.Forms.CheckBox();
            this.checkAddr116 = new System.Windows.Forms.CheckBox();
            this.checkAddr117 = new System.Windows.Forms.CheckBox();
            this.checkAddr118 = new System.Windows.Forms.CheckBox();
            this.checkAddr119 = new System.Windows.Forms.CheckBox();
            this.checkAddr120 = new System.Windows.Forms.CheckBox();
            this.checkAddr121 = new System.Windows.Forms.CheckBox();
            this.checkAddr122 = new System.Windows.Forms.CheckBox();
            this.checkAddr123 = new System.Windows.Forms.CheckBox();
            this.checkAddr124 = new System.Windows.Forms.CheckBox();
            this.checkAddr125 = new System.Windows.Forms.CheckBox();
            this.checkAddr126 = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabEventType.SuspendLayout();
            this.groupStatusEvent.SuspendLayout();
            this.groupEvent.SuspendLayout();
            this.tabAddress.SuspendLayout();
            this.groupAddress.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(352, 413);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(433, 413);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(514, 413);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 7;
            this.buttonApply.Text = "Übernehmen";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // tabEventType
            // 
            this.tabEventType.Controls.Add(this.groupStatusEvent);
            this.tabEventType.Controls.Add(this.groupEvent);
            this.tabEventType.Location = new System.Drawing.Point(4, 22);
            this.tabEventType.Name = "tabEventType";
            this.tabEventType.Padding = new System.Windows.Forms.Padding(3);
            this.tabEventType.Size = new System.Drawing.Size(571, 344);
            this.tabEventType.TabIndex = 3;
            this.tabEventType.Text = "Event Type";
            this.tabEventType.UseVisualStyleBackColor = true;
            // 
            // groupStatusEvent
            // 
            this.groupStatusEvent.Controls.Add(this.checkedListStatusEvents);
            this.groupStatusEvent.Location = new System.Drawing.Point(6, 6);
            this.groupStatusEvent.Name = "groupStatusEvent";
            this.groupStatusEvent.Size = new System.Drawing.Size(270, 332);
            this.groupStatusEvent.TabIndex = 4;
            this.groupStatusEvent.TabStop = false;
            this.groupStatusEvent.Text = "Status Event";
            // 
            // checkedListStatusEvents
            // 
            this.checkedListStatusEvents.CheckOnClick = true;
            this.checkedListStatusEvents.FormattingEnabled = true;
            this.checkedListStatusEvents.Location = new System.Drawing.Point(7, 19);
            this.checkedListStatusEvents.Name = "checkedListStatusEvents";
            this.checkedListStatusEvents.Size = new System.Drawing.Size(257, 304);
            this.checkedListStatusEvents.TabIndex = 0;
            // 
            // groupEvent
            // 
            this.groupEvent.Controls.Add(this.checkedListEvents);
            this.groupEvent.Location = new System.Drawing.Point(282, 6);
            this.groupEvent.Name = "groupEvent";
            this.groupEvent.Size = new System.Drawing.Size(270, 332);
            this.groupEvent.TabIndex = 3;
            this.groupEvent.TabStop = false;
            this.groupEvent.Text = "Event";
            // 
            // checkedListEvents
            // 
            this.checkedListEvents.CheckOnClick = true;
            this.checkedListEvents.FormattingEnabled = true;
            this.checkedListEvents.Location = new System.Drawing.Point(7, 19);
            this.checkedListEvents.Name = "checkedListEvents";
            this.checkedListEvents.Size = new System.Drawing.Size(257, 304);
            this.checkedListEvents.TabIndex = 0;
            // 
            // tabAddress
            // 
            this.tabAddress.Controls.Add(this.checkGroupAddress);
            this.tabAddress.Controls.Add(this.groupAddress);
            this.tabAddress.Location = new System.Drawing.Point(4, 22);
            this.tabAddress.Name = "tabAddress";
            this.tabAddress.Padding = new System.Windows.Forms.Padding(3);
            this.tabAddress.Size = new System.Drawing.Size(571, 344);
            this.tabAddress.TabIndex = 0;
            this.tabAddress.Text = "Adresse";
            this.tabAddress.UseVisualStyleBackColor = true;
            // 
            // checkGroupAddress
            // 
            this.checkGroupAddress.AutoSize = true;
            this.checkGroupAddress.Location = new System.Drawing.Point(130, 6);
            this.checkGroupAddress.Name = "checkGroupAddress";
            this.checkGroupAddress.Size = new System.Drawing.Size(42, 17);
            this.checkGroupAddress.TabIndex = 127;
            this.checkGroupAddress.Text = "alle";
            this.checkGroupAddress.UseVisualStyleBackColor = true;
            this.checkGroupAddress.CheckedChanged += new System.EventHandler(this.checkGroupAddress_CheckedChanged);
            // 
            // groupAddress
            // 
            this.groupAddress.Controls.Add(this.checkAddr0);
            this.groupAddress.Controls.Add(this.checkAddr1);
            this.groupAddress.Controls.Add(this.checkAddr2);
            this.groupAddress.Controls.Add(this.checkAddr3);
            this.groupAddress.Controls.Add(this.checkAddr4);
            this.groupAddress.Controls.Add(this.checkAddr5);
            this.groupAddress.Controls.Add(this.checkAddr6);
            this.groupAddress.Controls.Add(this.checkAddr7);
            this.groupAddress.Controls.Add(this.checkAddr8);
            this.groupAddress.Controls.Add(this.checkAddr9);
            this.groupAddress.Controls.Add(this.checkAddr10);
            this.groupAddress.Controls.Add(this.checkAddr11);
            this.groupAddress.Controls.Add(this.checkAddr12);
            this.groupAddress.Controls.Add(this.checkAddr13);
            this.groupAddress.Controls.Add(this.checkAddr14);
            this.groupAddress.Controls.Add(this.checkAddr15);
            this.groupAddress.Controls.Add(this.checkAddr16);
            this.groupAddress.Controls.Add(this.checkAddr17);
            this.groupAddress.Controls.Add(this.checkAddr18);
            this.groupAddress.Controls.Add(this.checkAddr19);
            this.groupAddress.Controls.Add(this.checkAddr20);
            this.groupAddress.Controls.Add(this.checkAddr21);
            this.groupAddress.Controls.Add(this.checkAddr22);
            this.groupAddress.Controls.Add(this.checkAddr23);
            this.groupAddress.Controls.Add(this.checkAddr24);
            this.groupAddress.Controls.Add(this.checkAddr25);
            this.groupAddress.Controls.Add(this.checkAddr26);
            this.groupAddress.Controls.Add(this.checkAddr27);
            this.groupAddress.Controls.Add(this.checkAddr28);
            this.groupAddress.Controls.Add(this.checkAddr29);
            this.groupAddress.Controls.Add(this.checkAddr30);
            this.groupAddress.Controls.Add(this.checkAddr31);
            this.groupAddress.Controls.Add(this.checkAddr32);
            this.groupAddress.Controls.Add(this.checkAddr33);
            this.groupAddress.Controls.Add(this.checkAddr34);
            this.groupAddress.Controls.Add(this.checkAddr35);
            this.groupAddress.Controls.Add(this.checkAddr36);
            this.groupAddress.Controls.Add(this.checkAddr37);
            this.groupAddress.Controls.Add(this.checkAddr38);
            this.groupAddress.Controls.Add(this.checkAddr39);
            this.groupAddress.Controls.Add(this.checkAddr40);
            this.groupAddress.Controls.Add(this.checkAddr41);
            this.groupAddress.Controls.Add(this.checkAddr42);
            this.groupAddress.Controls.Add(this.checkAddr43);
            this.groupAddress.Controls.Add(this.checkAddr44);
            this.groupAddress.Controls.Add(this.checkAddr45);
            this.groupAddress.Controls.Add(this.checkAddr46);
            this.groupAddress.Controls.Add(this.checkAddr47);
            this.groupAddress.Controls.Add(this.checkAddr48);
            this.groupAddress.Controls.Add(this.checkAddr49);
            this.groupAddress.Controls.Add(this.checkAddr50);
            this.groupAddress.Controls.Add(this.checkAddr51);
            this.groupAddress.Controls.Add(this.checkAddr52);
            this.groupAddress.Controls.Add(this.checkAddr53);
            this.groupAddress.Controls.Add(this.checkAddr54);
            this.groupAddress.Controls.Add(this.checkAddr55);
            this.groupAddress.Controls.Add(this.checkAddr56);
            this.groupAddress.Controls.Add(this.checkAddr57);
            this.groupAddress.Controls.Add(this.checkAddr58);
            this.groupAddress.Controls.Add(this.checkAddr59);
            this.groupAddress.Controls.Add(this.checkAddr60);
            this.groupAddress.Controls.Add(this.checkAddr61);
            this.groupAddress.Controls.Add(this.checkAddr62);
            this.groupAddress.Controls.Add(this.checkAddr63);
            this.groupAddress.Controls.Add(this.checkAddr64);
            this.groupAddress.Controls.Add(this.checkAddr65);
            this.groupAddress.Controls.Add(this.checkAddr66);
            this.groupAddress.Controls.Add(this.checkAddr67);
            this.groupAddress.Controls.Add(this.checkAddr68);
            this.groupAddress.Controls.Add(this.checkAddr69);
            this.groupAddress.Controls.Add(this.checkAddr70);
            this.groupAddress.Controls.Add(this.checkAddr71);
            this.groupAddress.Controls.Add(this.checkAddr72);
            this.groupAddress.Controls.Add(this.checkAddr73);
            this.groupAddress.Controls.Add(this.checkAddr74);
            this.groupAddress.Controls.Add(this.checkAddr75);
            this.groupAddress.Controls.Add(this.checkAddr76);
            this.groupAddress.Controls.Add(this.checkAddr77);
            this.groupAddress.Controls.Add(this.checkAddr78);
            this.groupAddress.Controls.Add(this.checkAddr79);
            this.groupAddress.Controls.Add(this.checkAddr80);
            this.groupAddress.Controls.Add(this.checkAddr81);
            this.groupAddress.Controls.Add(this.checkAddr82);
            this.groupAddress.Controls.Add(this.checkAddr83);
            this.groupAddress.Controls.Add(this.checkAddr84);
            this.groupAddress.Controls.Add(this.checkAddr85);
            this.groupAddress.Controls.Add(this.checkAddr86);
            this.groupAddress.Controls.Add(this.checkAddr87);
            this.groupAddress.Controls.Add(this.checkAddr88);
            this.groupAddress.Controls.Add(this.checkAddr89);
            this.groupAddress.Controls.Add(this.checkAddr90);
            this.groupAddress.Controls.Add(this.checkAddr91);
            this.groupAddress.Controls.Add(this.checkAddr92);
            this.groupAddress.Controls.Add(this.checkAddr93);
            this.groupAddress.Controls.Add(this.checkAddr94);
            this.groupAddress.Controls.Add(this.checkAddr95);
            this.groupAddress.Controls.Add(this.checkAddr96);
            this.groupAddress.Controls.Add(this.checkAddr97);
            this.groupAddress.Controls.Add(this.checkAddr98);
            this.groupAddress.Controls.Add(this.checkAddr99);
            this.groupAddress.Controls.Add(this.checkAddr100);
            this.groupAddress.Controls.Add(this.checkAddr101);
            this.groupAddress.Controls.Add(this.checkAddr102);
            this.groupAddress.Controls.Add(this.checkAddr103);
            this.groupAddress.Controls.Add(this.checkAddr104);
            this.groupAddress.Controls.Add(this.checkAddr105);
            this.groupAddress.Controls.Add(this.checkAddr106);
            this.groupAddress.Controls.Add(this.checkAddr107);
            this.groupAddress.Controls.Add(this.checkAddr108);
            this.groupAddress.Controls.Add(this.checkAddr109);
            this.groupAddress.Controls.Add(this.checkAddr110);
            this.groupAddress.Controls.Add(this.checkAddr111);
            this.groupAddress.Controls.Add(this.checkAddr112);
            this.groupAddress.Controls.Add(this.checkAddr113);
            this.groupAddress.Controls.Add(this.checkAddr114);
            this.groupAddress.Controls.Add(this.checkAddr115);
            this.groupAddress.Controls.Add(this.checkAddr116);
            this.groupAddress.Controls.Add(this.checkAddr117);
            this.groupAddress.Controls.Add(this.checkAddr118);
            this.groupAddress.Controls.Add(this.checkAddr119);
            this.groupAddress.Controls.Add(this.checkAddr120);
            this.groupAddress.Controls.Add(this.checkAddr121);
            this.groupAddress.Controls.Add(this.checkAddr122);
            this.groupAddress.Controls.Add(this.checkAddr123);
            this.groupAddress.Controls.Add(this.checkAddr124);
            this.groupAddress.Controls.Add(this.checkAddr125);
            this.groupAddress.Controls.Add(this.checkAddr126);
            this.groupAddress.Location = new System.Drawing.Point(7, 7);
            this.groupAddress.Name = "groupAddress";
            this.groupAddress.Size = new System.Drawing.Size(510, 288);
            this.groupAddress.TabIndex = 0;
            this.groupAddress.TabStop = false;
            this.groupAddress.Text = "Quell-/ Zieladresse";
            // 
            // checkAddr0
            // 
            this.checkAddr0.AutoSize = true;
            this.checkAddr0.Location = new System.Drawing.Point(7, 20);
            this.checkAddr0.Name = "checkAddr0";
            this.checkAddr0.Size = new System.Drawing.Size(32, 17);
            this.checkAddr0.TabIndex = 0;
            this.checkAddr0.Text = "0";
            this.checkAddr0.UseVisualStyleBackColor = true;
            this.checkAddr0.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr1
            // 
            this.checkAddr1.AutoSize = true;
            this.checkAddr1.Location = new System.Drawing.Point(57, 20);
            this.checkAddr1.Name = "checkAddr1";
            this.checkAddr1.Size = new System.Drawing.Size(32, 17);
            this.checkAddr1.TabIndex = 1;
            this.checkAddr1.Text = "1";
            this.checkAddr1.UseVisualStyleBackColor = true;
            this.checkAddr1.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr2
            // 
            this.checkAddr2.AutoSize = true;
            this.checkAddr2.Location = new System.Drawing.Point(107, 20);
            this.checkAddr2.Name = "checkAddr2";
            this.checkAddr2.Size = new System.Drawing.Size(32, 17);
            this.checkAddr2.TabIndex = 2;
            this.checkAddr2.Text = "2";
            this.checkAddr2.UseVisualStyleBackColor = true;
            this.checkAddr2.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr3
            // 
            this.checkAddr3.AutoSize = true;
            this.checkAddr3.Location = new System.Drawing.Point(157, 20);
            this.checkAddr3.Name = "checkAddr3";
            this.checkAddr3.Size = new System.Drawing.Size(32, 17);
            this.checkAddr3.TabIndex = 3;
            this.checkAddr3.Text = "3";
            this.checkAddr3.UseVisualStyleBackColor = true;
            this.checkAddr3.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr4
            // 
            this.checkAddr4.AutoSize = true;
            this.checkAddr4.Location = new System.Drawing.Point(207, 20);
            this.checkAddr4.Name = "checkAddr4";
            this.checkAddr4.Size = new System.Drawing.Size(32, 17);
            this.checkAddr4.TabIndex = 4;
            this.checkAddr4.Text = "4";
            this.checkAddr4.UseVisualStyleBackColor = true;
            this.checkAddr4.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr5
            // 
            this.checkAddr5.AutoSize = true;
            this.checkAddr5.Location = new System.Drawing.Point(257, 20);
            this.checkAddr5.Name = "checkAddr5";
            this.checkAddr5.Size = new System.Drawing.Size(32, 17);
            this.checkAddr5.TabIndex = 5;
            this.checkAddr5.Text = "5";
            this.checkAddr5.UseVisualStyleBackColor = true;
            this.checkAddr5.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr6
            // 
            this.checkAddr6.AutoSize = true;
            this.checkAddr6.Location = new System.Drawing.Point(307, 20);
            this.checkAddr6.Name = "checkAddr6";
            this.checkAddr6.Size = new System.Drawing.Size(32, 17);
            this.checkAddr6.TabIndex = 6;
            this.checkAddr6.Text = "6";
            this.checkAddr6.UseVisualStyleBackColor = true;
            this.checkAddr6.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr7
            // 
            this.checkAddr7.AutoSize = true;
            this.checkAddr7.Location = new System.Drawing.Point(357, 20);
            this.checkAddr7.Name = "checkAddr7";
            this.checkAddr7.Size = new System.Drawing.Size(32, 17);
            this.checkAddr7.TabIndex = 7;
            this.checkAddr7.Text = "7";
            this.checkAddr7.UseVisualStyleBackColor = true;
            this.checkAddr7.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr8
            // 
            this.checkAddr8.AutoSize = true;
            this.checkAddr8.Location = new System.Drawing.Point(407, 20);
            this.checkAddr8.Name = "checkAddr8";
            this.checkAddr8.Size = new System.Drawing.Size(32, 17);
            this.checkAddr8.TabIndex = 8;
            this.checkAddr8.Text = "8";
            this.checkAddr8.UseVisualStyleBackColor = true;
            this.checkAddr8.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr9
            // 
            this.checkAddr9.AutoSize = true;
            this.checkAddr9.Location = new System.Drawing.Point(457, 20);
            this.checkAddr9.Name = "checkAddr9";
            this.checkAddr9.Size = new System.Drawing.Size(32, 17);
            this.checkAddr9.TabIndex = 9;
            this.checkAddr9.Text = "9";
            this.checkAddr9.UseVisualStyleBackColor = true;
            this.checkAddr9.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr10
            // 
            this.checkAddr10.AutoSize = true;
            this.checkAddr10.Location = new System.Drawing.Point(7, 40);
            this.checkAddr10.Name = "checkAddr10";
            this.checkAddr10.Size = new System.Drawing.Size(38, 17);
            this.checkAddr10.TabIndex = 10;
            this.checkAddr10.Text = "10";
            this.checkAddr10.UseVisualStyleBackColor = true;
            this.checkAddr10.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr11
            // 
            this.checkAddr11.AutoSize = true;
            this.checkAddr11.Location = new System.Drawing.Point(57, 40);
            this.checkAddr11.Name = "checkAddr11";
            this.checkAddr11.Size = new System.Drawing.Size(38, 17);
            this.checkAddr11.TabIndex = 11;
            this.checkAddr11.Text = "11";
            this.checkAddr11.UseVisualStyleBackColor = true;
            this.checkAddr11.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr12
            // 
            this.checkAddr12.AutoSize = true;
            this.checkAddr12.Location = new System.Drawing.Point(107, 40);
            this.checkAddr12.Name = "checkAddr12";
            this.checkAddr12.Size = new System.Drawing.Size(38, 17);
            this.checkAddr12.TabIndex = 12;
            this.checkAddr12.Text = "12";
            this.checkAddr12.UseVisualStyleBackColor = true;
            this.checkAddr12.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr13
            // 
            this.checkAddr13.AutoSize = true;
            this.checkAddr13.Location = new System.Drawing.Point(157, 40);
            this.checkAddr13.Name = "checkAddr13";
            this.checkAddr13.Size = new System.Drawing.Size(38, 17);
            this.checkAddr13.TabIndex = 13;
            this.checkAddr13.Text = "13";
            this.checkAddr13.UseVisualStyleBackColor = true;
            this.checkAddr13.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr14
            // 
            this.checkAddr14.AutoSize = true;
            this.checkAddr14.Location = new System.Drawing.Point(207, 40);
            this.checkAddr14.Name = "checkAddr14";
            this.checkAddr14.Size = new System.Drawing.Size(38, 17);
            this.checkAddr14.TabIndex = 14;
            this.checkAddr14.Text = "14";
            this.checkAddr14.UseVisualStyleBackColor = true;
            this.checkAddr14.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr15
            // 
            this.checkAddr15.AutoSize = true;
            this.checkAddr15.Location = new System.Drawing.Point(257, 40);
            this.checkAddr15.Name = "checkAddr15";
            this.checkAddr15.Size = new System.Drawing.Size(38, 17);
            this.checkAddr15.TabIndex = 15;
            this.checkAddr15.Text = "15";
            this.checkAddr15.UseVisualStyleBackColor = true;
            this.checkAddr15.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr16
            // 
            this.checkAddr16.AutoSize = true;
            this.checkAddr16.Location = new System.Drawing.Point(307, 40);
            this.checkAddr16.Name = "checkAddr16";
            this.checkAddr16.Size = new System.Drawing.Size(38, 17);
            this.checkAddr16.TabIndex = 16;
            this.checkAddr16.Text = "16";
            this.checkAddr16.UseVisualStyleBackColor = true;
            this.checkAddr16.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr17
            // 
            this.checkAddr17.AutoSize = true;
            this.checkAddr17.Location = new System.Drawing.Point(357, 40);
            this.checkAddr17.Name = "checkAddr17";
            this.checkAddr17.Size = new System.Drawing.Size(38, 17);
            this.checkAddr17.TabIndex = 17;
            this.checkAddr17.Text = "17";
            this.checkAddr17.UseVisualStyleBackColor = true;
            this.checkAddr17.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr18
            // 
            this.checkAddr18.AutoSize = true;
            this.checkAddr18.Location = new System.Drawing.Point(407, 40);
            this.checkAddr18.Name = "checkAddr18";
            this.checkAddr18.Size = new System.Drawing.Size(38, 17);
            this.checkAddr18.TabIndex = 18;
            this.checkAddr18.Text = "18";
            this.checkAddr18.UseVisualStyleBackColor = true;
            this.checkAddr18.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr19
            // 
            this.checkAddr19.AutoSize = true;
            this.checkAddr19.Location = new System.Drawing.Point(457, 40);
            this.checkAddr19.Name = "checkAddr19";
            this.checkAddr19.Size = new System.Drawing.Size(38, 17);
            this.checkAddr19.TabIndex = 19;
            this.checkAddr19.Text = "19";
            this.checkAddr19.UseVisualStyleBackColor = true;
            this.checkAddr19.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr20
            // 
            this.checkAddr20.AutoSize = true;
            this.checkAddr20.Location = new System.Drawing.Point(7, 60);
            this.checkAddr20.Name = "checkAddr20";
            this.checkAddr20.Size = new System.Drawing.Size(38, 17);
            this.checkAddr20.TabIndex = 20;
            this.checkAddr20.Text = "20";
            this.checkAddr20.UseVisualStyleBackColor = true;
            this.checkAddr20.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr21
            // 
            this.checkAddr21.AutoSize = true;
            this.checkAddr21.Location = new System.Drawing.Point(57, 60);
            this.checkAddr21.Name = "checkAddr21";
            this.checkAddr21.Size = new System.Drawing.Size(38, 17);
            this.checkAddr21.TabIndex = 21;
            this.checkAddr21.Text = "21";
            this.checkAddr21.UseVisualStyleBackColor = true;
            this.checkAddr21.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr22
            // 
            this.checkAddr22.AutoSize = true;
            this.checkAddr22.Location = new System.Drawing.Point(107, 60);
            this.checkAddr22.Name = "checkAddr22";
            this.checkAddr22.Size = new System.Drawing.Size(38, 17);
            this.checkAddr22.TabIndex = 22;
            this.checkAddr22.Text = "22";
            this.checkAddr22.UseVisualStyleBackColor = true;
            this.checkAddr22.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr23
            // 
            this.checkAddr23.AutoSize = true;
            this.checkAddr23.Location = new System.Drawing.Point(157, 60);
            this.checkAddr23.Name = "checkAddr23";
            this.checkAddr23.Size = new System.Drawing.Size(38, 17);
            this.checkAddr23.TabIndex = 23;
            this.checkAddr23.Text = "23";
            this.checkAddr23.UseVisualStyleBackColor = true;
            this.checkAddr23.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr24
            // 
            this.checkAddr24.AutoSize = true;
            this.checkAddr24.Location = new System.Drawing.Point(207, 60);
            this.checkAddr24.Name = "checkAddr24";
            this.checkAddr24.Size = new System.Drawing.Size(38, 17);
            this.checkAddr24.TabIndex = 24;
            this.checkAddr24.Text = "24";
            this.checkAddr24.UseVisualStyleBackColor = true;
            this.checkAddr24.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr25
            // 
            this.checkAddr25.AutoSize = true;
            this.checkAddr25.Location = new System.Drawing.Point(257, 60);
            this.checkAddr25.Name = "checkAddr25";
            this.checkAddr25.Size = new System.Drawing.Size(38, 17);
            this.checkAddr25.TabIndex = 25;
            this.checkAddr25.Text = "25";
            this.checkAddr25.UseVisualStyleBackColor = true;
            this.checkAddr25.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr26
            // 
            this.checkAddr26.AutoSize = true;
            this.checkAddr26.Location = new System.Drawing.Point(307, 60);
            this.checkAddr26.Name = "checkAddr26";
            this.checkAddr26.Size = new System.Drawing.Size(38, 17);
            this.checkAddr26.TabIndex = 26;
            this.checkAddr26.Text = "26";
            this.checkAddr26.UseVisualStyleBackColor = true;
            this.checkAddr26.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr27
            // 
            this.checkAddr27.AutoSize = true;
            this.checkAddr27.Location = new System.Drawing.Point(357, 60);
            this.checkAddr27.Name = "checkAddr27";
            this.checkAddr27.Size = new System.Drawing.Size(38, 17);
            this.checkAddr27.TabIndex = 27;
            this.checkAddr27.Text = "27";
            this.checkAddr27.UseVisualStyleBackColor = true;
            this.checkAddr27.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr28
            // 
            this.checkAddr28.AutoSize = true;
            this.checkAddr28.Location = new System.Drawing.Point(407, 60);
            this.checkAddr28.Name = "checkAddr28";
            this.checkAddr28.Size = new System.Drawing.Size(38, 17);
            this.checkAddr28.TabIndex = 28;
            this.checkAddr28.Text = "28";
            this.checkAddr28.UseVisualStyleBackColor = true;
            this.checkAddr28.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr29
            // 
            this.checkAddr29.AutoSize = true;
            this.checkAddr29.Location = new System.Drawing.Point(457, 60);
            this.checkAddr29.Name = "checkAddr29";
            this.checkAddr29.Size = new System.Drawing.Size(38, 17);
            this.checkAddr29.TabIndex = 29;
            this.checkAddr29.Text = "29";
            this.checkAddr29.UseVisualStyleBackColor = true;
            this.checkAddr29.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr30
            // 
            this.checkAddr30.AutoSize = true;
            this.checkAddr30.Location = new System.Drawing.Point(7, 80);
            this.checkAddr30.Name = "checkAddr30";
            this.checkAddr30.Size = new System.Drawing.Size(38, 17);
            this.checkAddr30.TabIndex = 30;
            this.checkAddr30.Text = "30";
            this.checkAddr30.UseVisualStyleBackColor = true;
            this.checkAddr30.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr31
            // 
            this.checkAddr31.AutoSize = true;
            this.checkAddr31.Location = new System.Drawing.Point(57, 80);
            this.checkAddr31.Name = "checkAddr31";
            this.checkAddr31.Size = new System.Drawing.Size(38, 17);
            this.checkAddr31.TabIndex = 31;
            this.checkAddr31.Text = "31";
            this.checkAddr31.UseVisualStyleBackColor = true;
            this.checkAddr31.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr32
            // 
            this.checkAddr32.AutoSize = true;
            this.checkAddr32.Location = new System.Drawing.Point(107, 80);
            this.checkAddr32.Name = "checkAddr32";
            this.checkAddr32.Size = new System.Drawing.Size(38, 17);
            this.checkAddr32.TabIndex = 32;
            this.checkAddr32.Text = "32";
            this.checkAddr32.UseVisualStyleBackColor = true;
            this.checkAddr32.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr33
            // 
            this.checkAddr33.AutoSize = true;
            this.checkAddr33.Location = new System.Drawing.Point(157, 80);
            this.checkAddr33.Name = "checkAddr33";
            this.checkAddr33.Size = new System.Drawing.Size(38, 17);
            this.checkAddr33.TabIndex = 33;
            this.checkAddr33.Text = "33";
            this.checkAddr33.UseVisualStyleBackColor = true;
            this.checkAddr33.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr34
            // 
            this.checkAddr34.AutoSize = true;
            this.checkAddr34.Location = new System.Drawing.Point(207, 80);
            this.checkAddr34.Name = "checkAddr34";
            this.checkAddr34.Size = new System.Drawing.Size(38, 17);
            this.checkAddr34.TabIndex = 34;
            this.checkAddr34.Text = "34";
            this.checkAddr34.UseVisualStyleBackColor = true;
            this.checkAddr34.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr35
            // 
            this.checkAddr35.AutoSize = true;
            this.checkAddr35.Location = new System.Drawing.Point(257, 80);
            this.checkAddr35.Name = "checkAddr35";
            this.checkAddr35.Size = new System.Drawing.Size(38, 17);
            this.checkAddr35.TabIndex = 35;
            this.checkAddr35.Text = "35";
            this.checkAddr35.UseVisualStyleBackColor = true;
            this.checkAddr35.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr36
            // 
            this.checkAddr36.AutoSize = true;
            this.checkAddr36.Location = new System.Drawing.Point(307, 80);
            this.checkAddr36.Name = "checkAddr36";
            this.checkAddr36.Size = new System.Drawing.Size(38, 17);
            this.checkAddr36.TabIndex = 36;
            this.checkAddr36.Text = "36";
            this.checkAddr36.UseVisualStyleBackColor = true;
            this.checkAddr36.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr37
            // 
            this.checkAddr37.AutoSize = true;
            this.checkAddr37.Location = new System.Drawing.Point(357, 80);
            this.checkAddr37.Name = "checkAddr37";
            this.checkAddr37.Size = new System.Drawing.Size(38, 17);
            this.checkAddr37.TabIndex = 37;
            this.checkAddr37.Text = "37";
            this.checkAddr37.UseVisualStyleBackColor = true;
            this.checkAddr37.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr38
            // 
            this.checkAddr38.AutoSize = true;
            this.checkAddr38.Location = new System.Drawing.Point(407, 80);
            this.checkAddr38.Name = "checkAddr38";
            this.checkAddr38.Size = new System.Drawing.Size(38, 17);
            this.checkAddr38.TabIndex = 38;
            this.checkAddr38.Text = "38";
            this.checkAddr38.UseVisualStyleBackColor = true;
            this.checkAddr38.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr39
            // 
            this.checkAddr39.AutoSize = true;
            this.checkAddr39.Location = new System.Drawing.Point(457, 80);
            this.checkAddr39.Name = "checkAddr39";
            this.checkAddr39.Size = new System.Drawing.Size(38, 17);
            this.checkAddr39.TabIndex = 39;
            this.checkAddr39.Text = "39";
            this.checkAddr39.UseVisualStyleBackColor = true;
            this.checkAddr39.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr40
            // 
            this.checkAddr40.AutoSize = true;
            this.checkAddr40.Location = new System.Drawing.Point(7, 100);
            this.checkAddr40.Name = "checkAddr40";
            this.checkAddr40.Size = new System.Drawing.Size(38, 17);
            this.checkAddr40.TabIndex = 40;
            this.checkAddr40.Text = "40";
            this.checkAddr40.UseVisualStyleBackColor = true;
            this.checkAddr40.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr41
            // 
            this.checkAddr41.AutoSize = true;
            this.checkAddr41.Location = new System.Drawing.Point(57, 100);
            this.checkAddr41.Name = "checkAddr41";
            this.checkAddr41.Size = new System.Drawing.Size(38, 17);
            this.checkAddr41.TabIndex = 41;
            this.checkAddr41.Text = "41";
            this.checkAddr41.UseVisualStyleBackColor = true;
            this.checkAddr41.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr42
            // 
            this.checkAddr42.AutoSize = true;
            this.checkAddr42.Location = new System.Drawing.Point(107, 100);
            this.checkAddr42.Name = "checkAddr42";
            this.checkAddr42.Size = new System.Drawing.Size(38, 17);
            this.checkAddr42.TabIndex = 42;
            this.checkAddr42.Text = "42";
            this.checkAddr42.UseVisualStyleBackColor = true;
            this.checkAddr42.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr43
            // 
            this.checkAddr43.AutoSize = true;
            this.checkAddr43.Location = new System.Drawing.Point(157, 100);
            this.checkAddr43.Name = "checkAddr43";
            this.checkAddr43.Size = new System.Drawing.Size(38, 17);
            this.checkAddr43.TabIndex = 43;
            this.checkAddr43.Text = "43";
            this.checkAddr43.UseVisualStyleBackColor = true;
            this.checkAddr43.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr44
            // 
            this.checkAddr44.AutoSize = true;
            this.checkAddr44.Location = new System.Drawing.Point(207, 100);
            this.checkAddr44.Name = "checkAddr44";
            this.checkAddr44.Size = new System.Drawing.Size(38, 17);
            this.checkAddr44.TabIndex = 44;
            this.checkAddr44.Text = "44";
            this.checkAddr44.UseVisualStyleBackColor = true;
            this.checkAddr44.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr45
            // 
            this.checkAddr45.AutoSize = true;
            this.checkAddr45.Location = new System.Drawing.Point(257, 100);
            this.checkAddr45.Name = "checkAddr45";
            this.checkAddr45.Size = new System.Drawing.Size(38, 17);
            this.checkAddr45.TabIndex = 45;
            this.checkAddr45.Text = "45";
            this.checkAddr45.UseVisualStyleBackColor = true;
            this.checkAddr45.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr46
            // 
            this.checkAddr46.AutoSize = true;
            this.checkAddr46.Location = new System.Drawing.Point(307, 100);
            this.checkAddr46.Name = "checkAddr46";
            this.checkAddr46.Size = new System.Drawing.Size(38, 17);
            this.checkAddr46.TabIndex = 46;
            this.checkAddr46.Text = "46";
            this.checkAddr46.UseVisualStyleBackColor = true;
            this.checkAddr46.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr47
            // 
            this.checkAddr47.AutoSize = true;
            this.checkAddr47.Location = new System.Drawing.Point(357, 100);
            this.checkAddr47.Name = "checkAddr47";
            this.checkAddr47.Size = new System.Drawing.Size(38, 17);
            this.checkAddr47.TabIndex = 47;
            this.checkAddr47.Text = "47";
            this.checkAddr47.UseVisualStyleBackColor = true;
            this.checkAddr47.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr48
            // 
            this.checkAddr48.AutoSize = true;
            this.checkAddr48.Location = new System.Drawing.Point(407, 100);
            this.checkAddr48.Name = "checkAddr48";
            this.checkAddr48.Size = new System.Drawing.Size(38, 17);
            this.checkAddr48.TabIndex = 48;
            this.checkAddr48.Text = "48";
            this.checkAddr48.UseVisualStyleBackColor = true;
            this.checkAddr48.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr49
            // 
            this.checkAddr49.AutoSize = true;
            this.checkAddr49.Location = new System.Drawing.Point(457, 100);
            this.checkAddr49.Name = "checkAddr49";
            this.checkAddr49.Size = new System.Drawing.Size(38, 17);
            this.checkAddr49.TabIndex = 49;
            this.checkAddr49.Text = "49";
            this.checkAddr49.UseVisualStyleBackColor = true;
            this.checkAddr49.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr50
            // 
            this.checkAddr50.AutoSize = true;
            this.checkAddr50.Location = new System.Drawing.Point(7, 120);
            this.checkAddr50.Name = "checkAddr50";
            this.checkAddr50.Size = new System.Drawing.Size(38, 17);
            this.checkAddr50.TabIndex = 50;
            this.checkAddr50.Text = "50";
            this.checkAddr50.UseVisualStyleBackColor = true;
            this.checkAddr50.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr51
            // 
            this.checkAddr51.AutoSize = true;
            this.checkAddr51.Location = new System.Drawing.Point(57, 120);
            this.checkAddr51.Name = "checkAddr51";
            this.checkAddr51.Size = new System.Drawing.Size(38, 17);
            this.checkAddr51.TabIndex = 51;
            this.checkAddr51.Text = "51";
            this.checkAddr51.UseVisualStyleBackColor = true;
            this.checkAddr51.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr52
            // 
            this.checkAddr52.AutoSize = true;
            this.checkAddr52.Location = new System.Drawing.Point(107, 120);
            this.checkAddr52.Name = "checkAddr52";
            this.checkAddr52.Size = new System.Drawing.Size(38, 17);
            this.checkAddr52.TabIndex = 52;
            this.checkAddr52.Text = "52";
            this.checkAddr52.UseVisualStyleBackColor = true;
            this.checkAddr52.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr53
            // 
            this.checkAddr53.AutoSize = true;
            this.checkAddr53.Location = new System.Drawing.Point(157, 120);
            this.checkAddr53.Name = "checkAddr53";
            this.checkAddr53.Size = new System.Drawing.Size(38, 17);
            this.checkAddr53.TabIndex = 53;
            this.checkAddr53.Text = "53";
            this.checkAddr53.UseVisualStyleBackColor = true;
            this.checkAddr53.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr54
            // 
            this.checkAddr54.AutoSize = true;
            this.checkAddr54.Location = new System.Drawing.Point(207, 120);
            this.checkAddr54.Name = "checkAddr54";
            this.checkAddr54.Size = new System.Drawing.Size(38, 17);
            this.checkAddr54.TabIndex = 54;
            this.checkAddr54.Text = "54";
            this.checkAddr54.UseVisualStyleBackColor = true;
            this.checkAddr54.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr55
            // 
            this.checkAddr55.AutoSize = true;
            this.checkAddr55.Location = new System.Drawing.Point(257, 120);
            this.checkAddr55.Name = "checkAddr55";
            this.checkAddr55.Size = new System.Drawing.Size(38, 17);
            this.checkAddr55.TabIndex = 55;
            this.checkAddr55.Text = "55";
            this.checkAddr55.UseVisualStyleBackColor = true;
            this.checkAddr55.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr56
            // 
            this.checkAddr56.AutoSize = true;
            this.checkAddr56.Location = new System.Drawing.Point(307, 120);
            this.checkAddr56.Name = "checkAddr56";
            this.checkAddr56.Size = new System.Drawing.Size(38, 17);
            this.checkAddr56.TabIndex = 56;
            this.checkAddr56.Text = "56";
            this.checkAddr56.UseVisualStyleBackColor = true;
            this.checkAddr56.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr57
            // 
            this.checkAddr57.AutoSize = true;
            this.checkAddr57.Location = new System.Drawing.Point(357, 120);
            this.checkAddr57.Name = "checkAddr57";
            this.checkAddr57.Size = new System.Drawing.Size(38, 17);
            this.checkAddr57.TabIndex = 57;
            this.checkAddr57.Text = "57";
            this.checkAddr57.UseVisualStyleBackColor = true;
            this.checkAddr57.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr58
            // 
            this.checkAddr58.AutoSize = true;
            this.checkAddr58.Location = new System.Drawing.Point(407, 120);
            this.checkAddr58.Name = "checkAddr58";
            this.checkAddr58.Size = new System.Drawing.Size(38, 17);
            this.checkAddr58.TabIndex = 58;
            this.checkAddr58.Text = "58";
            this.checkAddr58.UseVisualStyleBackColor = true;
            this.checkAddr58.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr59
            // 
            this.checkAddr59.AutoSize = true;
            this.checkAddr59.Location = new System.Drawing.Point(457, 120);
            this.checkAddr59.Name = "checkAddr59";
            this.checkAddr59.Size = new System.Drawing.Size(38, 17);
            this.checkAddr59.TabIndex = 59;
            this.checkAddr59.Text = "59";
            this.checkAddr59.UseVisualStyleBackColor = true;
            this.checkAddr59.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr60
            // 
            this.checkAddr60.AutoSize = true;
            this.checkAddr60.Location = new System.Drawing.Point(7, 140);
            this.checkAddr60.Name = "checkAddr60";
            this.checkAddr60.Size = new System.Drawing.Size(38, 17);
            this.checkAddr60.TabIndex = 60;
            this.checkAddr60.Text = "60";
            this.checkAddr60.UseVisualStyleBackColor = true;
            this.checkAddr60.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr61
            // 
            this.checkAddr61.AutoSize = true;
            this.checkAddr61.Location = new System.Drawing.Point(57, 140);
            this.checkAddr61.Name = "checkAddr61";
            this.checkAddr61.Size = new System.Drawing.Size(38, 17);
            this.checkAddr61.TabIndex = 61;
            this.checkAddr61.Text = "61";
            this.checkAddr61.UseVisualStyleBackColor = true;
            this.checkAddr61.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr62
            // 
            this.checkAddr62.AutoSize = true;
            this.checkAddr62.Location = new System.Drawing.Point(107, 140);
            this.checkAddr62.Name = "checkAddr62";
            this.checkAddr62.Size = new System.Drawing.Size(38, 17);
            this.checkAddr62.TabIndex = 62;
            this.checkAddr62.Text = "62";
            this.checkAddr62.UseVisualStyleBackColor = true;
            this.checkAddr62.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr63
            // 
            this.checkAddr63.AutoSize = true;
            this.checkAddr63.Location = new System.Drawing.Point(157, 140);
            this.checkAddr63.Name = "checkAddr63";
            this.checkAddr63.Size = new System.Drawing.Size(38, 17);
            this.checkAddr63.TabIndex = 63;
            this.checkAddr63.Text = "63";
            this.checkAddr63.UseVisualStyleBackColor = true;
            this.checkAddr63.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr64
            // 
            this.checkAddr64.AutoSize = true;
            this.checkAddr64.Location = new System.Drawing.Point(207, 140);
            this.checkAddr64.Name = "checkAddr64";
            this.checkAddr64.Size = new System.Drawing.Size(38, 17);
            this.checkAddr64.TabIndex = 64;
            this.checkAddr64.Text = "64";
            this.checkAddr64.UseVisualStyleBackColor = true;
            this.checkAddr64.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr65
            // 
            this.checkAddr65.AutoSize = true;
            this.checkAddr65.Location = new System.Drawing.Point(257, 140);
            this.checkAddr65.Name = "checkAddr65";
            this.checkAddr65.Size = new System.Drawing.Size(38, 17);
            this.checkAddr65.TabIndex = 65;
            this.checkAddr65.Text = "65";
            this.checkAddr65.UseVisualStyleBackColor = true;
            this.checkAddr65.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr66
            // 
            this.checkAddr66.AutoSize = true;
            this.checkAddr66.Location = new System.Drawing.Point(307, 140);
            this.checkAddr66.Name = "checkAddr66";
            this.checkAddr66.Size = new System.Drawing.Size(38, 17);
            this.checkAddr66.TabIndex = 66;
            this.checkAddr66.Text = "66";
            this.checkAddr66.UseVisualStyleBackColor = true;
            this.checkAddr66.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr67
            // 
            this.checkAddr67.AutoSize = true;
            this.checkAddr67.Location = new System.Drawing.Point(357, 140);
            this.checkAddr67.Name = "checkAddr67";
            this.checkAddr67.Size = new System.Drawing.Size(38, 17);
            this.checkAddr67.TabIndex = 67;
            this.checkAddr67.Text = "67";
            this.checkAddr67.UseVisualStyleBackColor = true;
            this.checkAddr67.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr68
            // 
            this.checkAddr68.AutoSize = true;
            this.checkAddr68.Location = new System.Drawing.Point(407, 140);
            this.checkAddr68.Name = "checkAddr68";
            this.checkAddr68.Size = new System.Drawing.Size(38, 17);
            this.checkAddr68.TabIndex = 68;
            this.checkAddr68.Text = "68";
            this.checkAddr68.UseVisualStyleBackColor = true;
            this.checkAddr68.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr69
            // 
            this.checkAddr69.AutoSize = true;
            this.checkAddr69.Location = new System.Drawing.Point(457, 140);
            this.checkAddr69.Name = "checkAddr69";
            this.checkAddr69.Size = new System.Drawing.Size(38, 17);
            this.checkAddr69.TabIndex = 69;
            this.checkAddr69.Text = "69";
            this.checkAddr69.UseVisualStyleBackColor = true;
            this.checkAddr69.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr70
            // 
            this.checkAddr70.AutoSize = true;
            this.checkAddr70.Location = new System.Drawing.Point(7, 160);
            this.checkAddr70.Name = "checkAddr70";
            this.checkAddr70.Size = new System.Drawing.Size(38, 17);
            this.checkAddr70.TabIndex = 70;
            this.checkAddr70.Text = "70";
            this.checkAddr70.UseVisualStyleBackColor = true;
            this.checkAddr70.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr71
            // 
            this.checkAddr71.AutoSize = true;
            this.checkAddr71.Location = new System.Drawing.Point(57, 160);
            this.checkAddr71.Name = "checkAddr71";
            this.checkAddr71.Size = new System.Drawing.Size(38, 17);
            this.checkAddr71.TabIndex = 71;
            this.checkAddr71.Text = "71";
            this.checkAddr71.UseVisualStyleBackColor = true;
            this.checkAddr71.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr72
            // 
            this.checkAddr72.AutoSize = true;
            this.checkAddr72.Location = new System.Drawing.Point(107, 160);
            this.checkAddr72.Name = "checkAddr72";
            this.checkAddr72.Size = new System.Drawing.Size(38, 17);
            this.checkAddr72.TabIndex = 72;
            this.checkAddr72.Text = "72";
            this.checkAddr72.UseVisualStyleBackColor = true;
            this.checkAddr72.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr73
            // 
            this.checkAddr73.AutoSize = true;
            this.checkAddr73.Location = new System.Drawing.Point(157, 160);
            this.checkAddr73.Name = "checkAddr73";
            this.checkAddr73.Size = new System.Drawing.Size(38, 17);
            this.checkAddr73.TabIndex = 73;
            this.checkAddr73.Text = "73";
            this.checkAddr73.UseVisualStyleBackColor = true;
            this.checkAddr73.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr74
            // 
            this.checkAddr74.AutoSize = true;
            this.checkAddr74.Location = new System.Drawing.Point(207, 160);
            this.checkAddr74.Name = "checkAddr74";
            this.checkAddr74.Size = new System.Drawing.Size(38, 17);
            this.checkAddr74.TabIndex = 74;
            this.checkAddr74.Text = "74";
            this.checkAddr74.UseVisualStyleBackColor = true;
            this.checkAddr74.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr75
            // 
            this.checkAddr75.AutoSize = true;
            this.checkAddr75.Location = new System.Drawing.Point(257, 160);
            this.checkAddr75.Name = "checkAddr75";
            this.checkAddr75.Size = new System.Drawing.Size(38, 17);
            this.checkAddr75.TabIndex = 75;
            this.checkAddr75.Text = "75";
            this.checkAddr75.UseVisualStyleBackColor = true;
            this.checkAddr75.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr76
            // 
            this.checkAddr76.AutoSize = true;
            this.checkAddr76.Location = new System.Drawing.Point(307, 160);
            this.checkAddr76.Name = "checkAddr76";
            this.checkAddr76.Size = new System.Drawing.Size(38, 17);
            this.checkAddr76.TabIndex = 76;
            this.checkAddr76.Text = "76";
            this.checkAddr76.UseVisualStyleBackColor = true;
            this.checkAddr76.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr77
            // 
            this.checkAddr77.AutoSize = true;
            this.checkAddr77.Location = new System.Drawing.Point(357, 160);
            this.checkAddr77.Name = "checkAddr77";
            this.checkAddr77.Size = new System.Drawing.Size(38, 17);
            this.checkAddr77.TabIndex = 77;
            this.checkAddr77.Text = "77";
            this.checkAddr77.UseVisualStyleBackColor = true;
            this.checkAddr77.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr78
            // 
            this.checkAddr78.AutoSize = true;
            this.checkAddr78.Location = new System.Drawing.Point(407, 160);
            this.checkAddr78.Name = "checkAddr78";
            this.checkAddr78.Size = new System.Drawing.Size(38, 17);
            this.checkAddr78.TabIndex = 78;
            this.checkAddr78.Text = "78";
            this.checkAddr78.UseVisualStyleBackColor = true;
            this.checkAddr78.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr79
            // 
            this.checkAddr79.AutoSize = true;
            this.checkAddr79.Location = new System.Drawing.Point(457, 160);
            this.checkAddr79.Name = "checkAddr79";
            this.checkAddr79.Size = new System.Drawing.Size(38, 17);
            this.checkAddr79.TabIndex = 79;
            this.checkAddr79.Text = "79";
            this.checkAddr79.UseVisualStyleBackColor = true;
            this.checkAddr79.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr80
            // 
            this.checkAddr80.AutoSize = true;
            this.checkAddr80.Location = new System.Drawing.Point(7, 180);
            this.checkAddr80.Name = "checkAddr80";
            this.checkAddr80.Size = new System.Drawing.Size(38, 17);
            this.checkAddr80.TabIndex = 80;
            this.checkAddr80.Text = "80";
            this.checkAddr80.UseVisualStyleBackColor = true;
            this.checkAddr80.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr81
            // 
            this.checkAddr81.AutoSize = true;
            this.checkAddr81.Location = new System.Drawing.Point(57, 180);
            this.checkAddr81.Name = "checkAddr81";
            this.checkAddr81.Size = new System.Drawing.Size(38, 17);
            this.checkAddr81.TabIndex = 81;
            this.checkAddr81.Text = "81";
            this.checkAddr81.UseVisualStyleBackColor = true;
            this.checkAddr81.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr82
            // 
            this.checkAddr82.AutoSize = true;
            this.checkAddr82.Location = new System.Drawing.Point(107, 180);
            this.checkAddr82.Name = "checkAddr82";
            this.checkAddr82.Size = new System.Drawing.Size(38, 17);
            this.checkAddr82.TabIndex = 82;
            this.checkAddr82.Text = "82";
            this.checkAddr82.UseVisualStyleBackColor = true;
            this.checkAddr82.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr83
            // 
            this.checkAddr83.AutoSize = true;
            this.checkAddr83.Location = new System.Drawing.Point(157, 180);
            this.checkAddr83.Name = "checkAddr83";
            this.checkAddr83.Size = new System.Drawing.Size(38, 17);
            this.checkAddr83.TabIndex = 83;
            this.checkAddr83.Text = "83";
            this.checkAddr83.UseVisualStyleBackColor = true;
            this.checkAddr83.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr84
            // 
            this.checkAddr84.AutoSize = true;
            this.checkAddr84.Location = new System.Drawing.Point(207, 180);
            this.checkAddr84.Name = "checkAddr84";
            this.checkAddr84.Size = new System.Drawing.Size(38, 17);
            this.checkAddr84.TabIndex = 84;
            this.checkAddr84.Text = "84";
            this.checkAddr84.UseVisualStyleBackColor = true;
            this.checkAddr84.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr85
            // 
            this.checkAddr85.AutoSize = true;
            this.checkAddr85.Location = new System.Drawing.Point(257, 180);
            this.checkAddr85.Name = "checkAddr85";
            this.checkAddr85.Size = new System.Drawing.Size(38, 17);
            this.checkAddr85.TabIndex = 85;
            this.checkAddr85.Text = "85";
            this.checkAddr85.UseVisualStyleBackColor = true;
            this.checkAddr85.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr86
            // 
            this.checkAddr86.AutoSize = true;
            this.checkAddr86.Location = new System.Drawing.Point(307, 180);
            this.checkAddr86.Name = "checkAddr86";
            this.checkAddr86.Size = new System.Drawing.Size(38, 17);
            this.checkAddr86.TabIndex = 86;
            this.checkAddr86.Text = "86";
            this.checkAddr86.UseVisualStyleBackColor = true;
            this.checkAddr86.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr87
            // 
            this.checkAddr87.AutoSize = true;
            this.checkAddr87.Location = new System.Drawing.Point(357, 180);
            this.checkAddr87.Name = "checkAddr87";
            this.checkAddr87.Size = new System.Drawing.Size(38, 17);
            this.checkAddr87.TabIndex = 87;
            this.checkAddr87.Text = "87";
            this.checkAddr87.UseVisualStyleBackColor = true;
            this.checkAddr87.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr88
            // 
            this.checkAddr88.AutoSize = true;
            this.checkAddr88.Location = new System.Drawing.Point(407, 180);
            this.checkAddr88.Name = "checkAddr88";
            this.checkAddr88.Size = new System.Drawing.Size(38, 17);
            this.checkAddr88.TabIndex = 88;
            this.checkAddr88.Text = "88";
            this.checkAddr88.UseVisualStyleBackColor = true;
            this.checkAddr88.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr89
            // 
            this.checkAddr89.AutoSize = true;
            this.checkAddr89.Location = new System.Drawing.Point(457, 180);
            this.checkAddr89.Name = "checkAddr89";
            this.checkAddr89.Size = new System.Drawing.Size(38, 17);
            this.checkAddr89.TabIndex = 89;
            this.checkAddr89.Text = "89";
            this.checkAddr89.UseVisualStyleBackColor = true;
            this.checkAddr89.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr90
            // 
            this.checkAddr90.AutoSize = true;
            this.checkAddr90.Location = new System.Drawing.Point(7, 200);
            this.checkAddr90.Name = "checkAddr90";
            this.checkAddr90.Size = new System.Drawing.Size(38, 17);
            this.checkAddr90.TabIndex = 90;
            this.checkAddr90.Text = "90";
            this.checkAddr90.UseVisualStyleBackColor = true;
            this.checkAddr90.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr91
            // 
            this.checkAddr91.AutoSize = true;
            this.checkAddr91.Location = new System.Drawing.Point(57, 200);
            this.checkAddr91.Name = "checkAddr91";
            this.checkAddr91.Size = new System.Drawing.Size(38, 17);
            this.checkAddr91.TabIndex = 91;
            this.checkAddr91.Text = "91";
            this.checkAddr91.UseVisualStyleBackColor = true;
            this.checkAddr91.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr92
            // 
            this.checkAddr92.AutoSize = true;
            this.checkAddr92.Location = new System.Drawing.Point(107, 200);
            this.checkAddr92.Name = "checkAddr92";
            this.checkAddr92.Size = new System.Drawing.Size(38, 17);
            this.checkAddr92.TabIndex = 92;
            this.checkAddr92.Text = "92";
            this.checkAddr92.UseVisualStyleBackColor = true;
            this.checkAddr92.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr93
            // 
            this.checkAddr93.AutoSize = true;
            this.checkAddr93.Location = new System.Drawing.Point(157, 200);
            this.checkAddr93.Name = "checkAddr93";
            this.checkAddr93.Size = new System.Drawing.Size(38, 17);
            this.checkAddr93.TabIndex = 93;
            this.checkAddr93.Text = "93";
            this.checkAddr93.UseVisualStyleBackColor = true;
            this.checkAddr93.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr94
            // 
            this.checkAddr94.AutoSize = true;
            this.checkAddr94.Location = new System.Drawing.Point(207, 200);
            this.checkAddr94.Name = "checkAddr94";
            this.checkAddr94.Size = new System.Drawing.Size(38, 17);
            this.checkAddr94.TabIndex = 94;
            this.checkAddr94.Text = "94";
            this.checkAddr94.UseVisualStyleBackColor = true;
            this.checkAddr94.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr95
            // 
            this.checkAddr95.AutoSize = true;
            this.checkAddr95.Location = new System.Drawing.Point(257, 200);
            this.checkAddr95.Name = "checkAddr95";
            this.checkAddr95.Size = new System.Drawing.Size(38, 17);
            this.checkAddr95.TabIndex = 95;
            this.checkAddr95.Text = "95";
            this.checkAddr95.UseVisualStyleBackColor = true;
            this.checkAddr95.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr96
            // 
            this.checkAddr96.AutoSize = true;
            this.checkAddr96.Location = new System.Drawing.Point(307, 200);
            this.checkAddr96.Name = "checkAddr96";
            this.checkAddr96.Size = new System.Drawing.Size(38, 17);
            this.checkAddr96.TabIndex = 96;
            this.checkAddr96.Text = "96";
            this.checkAddr96.UseVisualStyleBackColor = true;
            this.checkAddr96.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr97
            // 
            this.checkAddr97.AutoSize = true;
            this.checkAddr97.Location = new System.Drawing.Point(357, 200);
            this.checkAddr97.Name = "checkAddr97";
            this.checkAddr97.Size = new System.Drawing.Size(38, 17);
            this.checkAddr97.TabIndex = 97;
            this.checkAddr97.Text = "97";
            this.checkAddr97.UseVisualStyleBackColor = true;
            this.checkAddr97.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr98
            // 
            this.checkAddr98.AutoSize = true;
            this.checkAddr98.Location = new System.Drawing.Point(407, 200);
            this.checkAddr98.Name = "checkAddr98";
            this.checkAddr98.Size = new System.Drawing.Size(38, 17);
            this.checkAddr98.TabIndex = 98;
            this.checkAddr98.Text = "98";
            this.checkAddr98.UseVisualStyleBackColor = true;
            this.checkAddr98.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr99
            // 
            this.checkAddr99.AutoSize = true;
            this.checkAddr99.Location = new System.Drawing.Point(457, 200);
            this.checkAddr99.Name = "checkAddr99";
            this.checkAddr99.Size = new System.Drawing.Size(38, 17);
            this.checkAddr99.TabIndex = 99;
            this.checkAddr99.Text = "99";
            this.checkAddr99.UseVisualStyleBackColor = true;
            this.checkAddr99.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr100
            // 
            this.checkAddr100.AutoSize = true;
            this.checkAddr100.Location = new System.Drawing.Point(7, 220);
            this.checkAddr100.Name = "checkAddr100";
            this.checkAddr100.Size = new System.Drawing.Size(44, 17);
            this.checkAddr100.TabIndex = 100;
            this.checkAddr100.Text = "100";
            this.checkAddr100.UseVisualStyleBackColor = true;
            this.checkAddr100.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr101
            // 
            this.checkAddr101.AutoSize = true;
            this.checkAddr101.Location = new System.Drawing.Point(57, 220);
            this.checkAddr101.Name = "checkAddr101";
            this.checkAddr101.Size = new System.Drawing.Size(44, 17);
            this.checkAddr101.TabIndex = 101;
            this.checkAddr101.Text = "101";
            this.checkAddr101.UseVisualStyleBackColor = true;
            this.checkAddr101.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr102
            // 
            this.checkAddr102.AutoSize = true;
            this.checkAddr102.Location = new System.Drawing.Point(107, 220);
            this.checkAddr102.Name = "checkAddr102";
            this.checkAddr102.Size = new System.Drawing.Size(44, 17);
            this.checkAddr102.TabIndex = 102;
            this.checkAddr102.Text = "102";
            this.checkAddr102.UseVisualStyleBackColor = true;
            this.checkAddr102.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr103
            // 
            this.checkAddr103.AutoSize = true;
            this.checkAddr103.Location = new System.Drawing.Point(157, 220);
            this.checkAddr103.Name = "checkAddr103";
            this.checkAddr103.Size = new System.Drawing.Size(44, 17);
            this.checkAddr103.TabIndex = 103;
            this.checkAddr103.Text = "103";
            this.checkAddr103.UseVisualStyleBackColor = true;
            this.checkAddr103.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr104
            // 
            this.checkAddr104.AutoSize = true;
            this.checkAddr104.Location = new System.Drawing.Point(207, 220);
            this.checkAddr104.Name = "checkAddr104";
            this.checkAddr104.Size = new System.Drawing.Size(44, 17);
            this.checkAddr104.TabIndex = 104;
            this.checkAddr104.Text = "104";
            this.checkAddr104.UseVisualStyleBackColor = true;
            this.checkAddr104.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr105
            // 
            this.checkAddr105.AutoSize = true;
            this.checkAddr105.Location = new System.Drawing.Point(257, 220);
            this.checkAddr105.Name = "checkAddr105";
            this.checkAddr105.Size = new System.Drawing.Size(44, 17);
            this.checkAddr105.TabIndex = 105;
            this.checkAddr105.Text = "105";
            this.checkAddr105.UseVisualStyleBackColor = true;
            this.checkAddr105.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr106
            // 
            this.checkAddr106.AutoSize = true;
            this.checkAddr106.Location = new System.Drawing.Point(307, 220);
            this.checkAddr106.Name = "checkAddr106";
            this.checkAddr106.Size = new System.Drawing.Size(44, 17);
            this.checkAddr106.TabIndex = 106;
            this.checkAddr106.Text = "106";
            this.checkAddr106.UseVisualStyleBackColor = true;
            this.checkAddr106.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr107
            // 
            this.checkAddr107.AutoSize = true;
            this.checkAddr107.Location = new System.Drawing.Point(357, 220);
            this.checkAddr107.Name = "checkAddr107";
            this.checkAddr107.Size = new System.Drawing.Size(44, 17);
            this.checkAddr107.TabIndex = 107;
            this.checkAddr107.Text = "107";
            this.checkAddr107.UseVisualStyleBackColor = true;
            this.checkAddr107.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr108
            // 
            this.checkAddr108.AutoSize = true;
            this.checkAddr108.Location = new System.Drawing.Point(407, 220);
            this.checkAddr108.Name = "checkAddr108";
            this.checkAddr108.Size = new System.Drawing.Size(44, 17);
            this.checkAddr108.TabIndex = 108;
            this.checkAddr108.Text = "108";
            this.checkAddr108.UseVisualStyleBackColor = true;
            this.checkAddr108.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr109
            // 
            this.checkAddr109.AutoSize = true;
            this.checkAddr109.Location = new System.Drawing.Point(457, 220);
            this.checkAddr109.Name = "checkAddr109";
            this.checkAddr109.Size = new System.Drawing.Size(44, 17);
            this.checkAddr109.TabIndex = 109;
            this.checkAddr109.Text = "109";
            this.checkAddr109.UseVisualStyleBackColor = true;
            this.checkAddr109.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr110
            // 
            this.checkAddr110.AutoSize = true;
            this.checkAddr110.Location = new System.Drawing.Point(7, 240);
            this.checkAddr110.Name = "checkAddr110";
            this.checkAddr110.Size = new System.Drawing.Size(44, 17);
            this.checkAddr110.TabIndex = 110;
            this.checkAddr110.Text = "110";
            this.checkAddr110.UseVisualStyleBackColor = true;
            this.checkAddr110.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr111
            // 
            this.checkAddr111.AutoSize = true;
            this.checkAddr111.Location = new System.Drawing.Point(57, 240);
            this.checkAddr111.Name = "checkAddr111";
            this.checkAddr111.Size = new System.Drawing.Size(44, 17);
            this.checkAddr111.TabIndex = 111;
            this.checkAddr111.Text = "111";
            this.checkAddr111.UseVisualStyleBackColor = true;
            this.checkAddr111.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr112
            // 
            this.checkAddr112.AutoSize = true;
            this.checkAddr112.Location = new System.Drawing.Point(107, 240);
            this.checkAddr112.Name = "checkAddr112";
            this.checkAddr112.Size = new System.Drawing.Size(44, 17);
            this.checkAddr112.TabIndex = 112;
            this.checkAddr112.Text = "112";
            this.checkAddr112.UseVisualStyleBackColor = true;
            this.checkAddr112.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr113
            // 
            this.checkAddr113.AutoSize = true;
            this.checkAddr113.Location = new System.Drawing.Point(157, 240);
            this.checkAddr113.Name = "checkAddr113";
            this.checkAddr113.Size = new System.Drawing.Size(44, 17);
            this.checkAddr113.TabIndex = 113;
            this.checkAddr113.Text = "113";
            this.checkAddr113.UseVisualStyleBackColor = true;
            this.checkAddr113.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr114
            // 
            this.checkAddr114.AutoSize = true;
            this.checkAddr114.Location = new System.Drawing.Point(207, 240);
            this.checkAddr114.Name = "checkAddr114";
            this.checkAddr114.Size = new System.Drawing.Size(44, 17);
            this.checkAddr114.TabIndex = 114;
            this.checkAddr114.Text = "114";
            this.checkAddr114.UseVisualStyleBackColor = true;
            this.checkAddr114.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr115
            // 
            this.checkAddr115.AutoSize = true;
            this.checkAddr115.Location = new System.Drawing.Point(257, 240);
            this.checkAddr115.Name = "checkAddr115";
            this.checkAddr115.Size = new System.Drawing.Size(44, 17);
            this.checkAddr115.TabIndex = 115;
            this.checkAddr115.Text = "115";
            this.checkAddr115.UseVisualStyleBackColor = true;
            this.checkAddr115.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr116
            // 
            this.checkAddr116.AutoSize = true;
            this.checkAddr116.Location = new System.Drawing.Point(307, 240);
            this.checkAddr116.Name = "checkAddr116";
            this.checkAddr116.Size = new System.Drawing.Size(44, 17);
            this.checkAddr116.TabIndex = 116;
            this.checkAddr116.Text = "116";
            this.checkAddr116.UseVisualStyleBackColor = true;
            this.checkAddr116.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr117
            // 
            this.checkAddr117.AutoSize = true;
            this.checkAddr117.Location = new System.Drawing.Point(357, 240);
            this.checkAddr117.Name = "checkAddr117";
            this.checkAddr117.Size = new System.Drawing.Size(44, 17);
            this.checkAddr117.TabIndex = 117;
            this.checkAddr117.Text = "117";
            this.checkAddr117.UseVisualStyleBackColor = true;
            this.checkAddr117.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr118
            // 
            this.checkAddr118.AutoSize = true;
            this.checkAddr118.Location = new System.Drawing.Point(407, 240);
            this.checkAddr118.Name = "checkAddr118";
            this.checkAddr118.Size = new System.Drawing.Size(44, 17);
            this.checkAddr118.TabIndex = 118;
            this.checkAddr118.Text = "118";
            this.checkAddr118.UseVisualStyleBackColor = true;
            this.checkAddr118.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr119
            // 
            this.checkAddr119.AutoSize = true;
            this.checkAddr119.Location = new System.Drawing.Point(457, 240);
            this.checkAddr119.Name = "checkAddr119";
            this.checkAddr119.Size = new System.Drawing.Size(44, 17);
            this.checkAddr119.TabIndex = 119;
            this.checkAddr119.Text = "119";
            this.checkAddr119.UseVisualStyleBackColor = true;
            this.checkAddr119.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr120
            // 
            this.checkAddr120.AutoSize = true;
            this.checkAddr120.Location = new System.Drawing.Point(7, 260);
            this.checkAddr120.Name = "checkAddr120";
            this.checkAddr120.Size = new System.Drawing.Size(44, 17);
            this.checkAddr120.TabIndex = 120;
            this.checkAddr120.Text = "120";
            this.checkAddr120.UseVisualStyleBackColor = true;
            this.checkAddr120.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr121
            // 
            this.checkAddr121.AutoSize = true;
            this.checkAddr121.Location = new System.Drawing.Point(57, 260);
            this.checkAddr121.Name = "checkAddr121";
            this.checkAddr121.Size = new System.Drawing.Size(44, 17);
            this.checkAddr121.TabIndex = 121;
            this.checkAddr121.Text = "121";
            this.checkAddr121.UseVisualStyleBackColor = true;
            this.checkAddr121.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr122
            // 
            this.checkAddr122.AutoSize = true;
            this.checkAddr122.Location = new System.Drawing.Point(107, 260);
            this.checkAddr122.Name = "checkAddr122";
            this.checkAddr122.Size = new System.Drawing.Size(44, 17);
            this.checkAddr122.TabIndex = 122;
            this.checkAddr122.Text = "122";
            this.checkAddr122.UseVisualStyleBackColor = true;
            this.checkAddr122.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr123
            // 
            this.checkAddr123.AutoSize = true;
            this.checkAddr123.Location = new System.Drawing.Point(157, 260);
            this.checkAddr123.Name = "checkAddr123";
            this.checkAddr123.Size = new System.Drawing.Size(44, 17);
            this.checkAddr123.TabIndex = 123;
            this.checkAddr123.Text = "123";
            this.checkAddr123.UseVisualStyleBackColor = true;
            this.checkAddr123.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr124
            // 
            this.checkAddr124.AutoSize = true;
            this.checkAddr124.Location = new System.Drawing.Point(207, 260);
            this.checkAddr124.Name = "checkAddr124";
            this.checkAddr124.Size = new System.Drawing.Size(44, 17);
            this.checkAddr124.TabIndex = 124;
            this.checkAddr124.Text = "124";
            this.checkAddr124.UseVisualStyleBackColor = true;
            this.checkAddr124.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr125
            // 
            this.checkAddr125.AutoSize = true;
            this.checkAddr125.Location = new System.Drawing.Point(257, 260);
            this.checkAddr125.Name = "checkAddr125";
            this.checkAddr125.Size = new System.Drawing.Size(44, 17);
            this.checkAddr125.TabIndex = 125;
            this.checkAddr125.Text = "125";
            this.checkAddr125.UseVisualStyleBackColor = true;
            this.checkAddr125.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // checkAddr126
            // 
            this.checkAddr126.AutoSize = true;
            this.checkAddr126.Location = new System.Drawing.Point(307, 260);
            this.checkAddr126.Name = "checkAddr126";
            this.checkAddr126.Size = new System.Drawing.Size(44, 17);
            this.checkAddr126.TabIndex = 126;
            this.checkAddr126.Text = "126";
            this.checkAddr126.UseVisualStyleBackColor = true;
            this.checkAddr126.CheckedChanged += new System.EventHandler(this.checkAddr_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabEventType);
            this.tabControl1.Controls.Add(this.tabAddress);
            this.tabControl1.Location = new System.Drawing.Point(10, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(579, 370);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // EventFilter
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(599, 448);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "EventFilter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EventFilter";
            this.Shown += new System.EventHandler(this.EventFilter_Shown);
            this.tabEventType.ResumeLayout(false);
            this.groupStatusEvent.ResumeLayout(false);
            this.groupEvent.ResumeLayout(false);
            this.tabAddress.ResumeLayout(false);
            this.tabAddress.PerformLayout();
            this.groupAddress.ResumeLayout(false);
            this.groupAddress.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.TabPage tabEventType;
        private System.Windows.Forms.GroupBox groupStatusEvent;
        private System.Windows.Forms.GroupBox groupEvent;
        private System.Windows.Forms.TabPage tabAddress;
        private System.Windows.Forms.CheckBox checkGroupAddress;
        private System.Windows.Forms.GroupBox groupAddress;
        private System.Windows.Forms.CheckBox checkAddr0;
        private System.Windows.Forms.CheckBox checkAddr1;
        private System.Windows.Forms.CheckBox checkAddr2;
        private System.Windows.Forms.CheckBox checkAddr3;
        private System.Windows.Forms.CheckBox checkAddr4;
        private System.Windows.Forms.CheckBox checkAddr5;
        private System.Windows.Forms.CheckBox checkAddr6;
        private System.Windows.Forms.CheckBox checkAddr7;
        private System.Windows.Forms.CheckBox checkAddr8;
        private System.Windows.Forms.CheckBox checkAddr9;
        private System.Windows.Forms.CheckBox checkAddr10;
        private System.Windows.Forms.CheckBox checkAddr11;
        private System.Windows.Forms.CheckBox checkAddr12;
        private System.Windows.Forms.CheckBox checkAddr13;
        private System.Windows.Forms.CheckBox checkAddr14;
        private System.Windows.Forms.CheckBox checkAddr15;
        private System.Windows.Forms.CheckBox checkAddr16;
        private System.Windows.Forms.CheckBox checkAddr17;
        private System.Windows.Forms.CheckBox checkAddr18;
        private System.Windows.Forms.CheckBox checkAddr19;
        private System.Windows.Forms.CheckBox checkAddr20;
        private System.Windows.Forms.CheckBox checkAddr21;
        private System.Windows.Forms.CheckBox checkAddr22;
        private System.Windows.Forms.CheckBox checkAddr23;
        private System.Windows.Forms.CheckBox checkAddr24;
        private System.Windows.Forms.CheckBox checkAddr25;
        private System.Windows.Forms.CheckBox checkAddr26;
        private System.Windows.Forms.CheckBox checkAddr27;
        private System.Windows.Forms.CheckBox checkAddr28;
        private System.Windows.Forms.CheckBox checkAddr29;
        private System.Windows.Forms.CheckBox checkAddr30;
        private System.Windows.Forms.CheckBox checkAddr31;
        private System.Windows.Forms.CheckBox checkAddr32;
        private System.Windows.Forms.CheckBox checkAddr33;
        private System.Windows.Forms.CheckBox checkAddr34;
        private System.Windows.Forms.CheckBox checkAddr35;
        private System.Windows.Forms.CheckBox checkAddr36;
        private System.Windows.Forms.CheckBox checkAddr37;
        private System.Windows.Forms.CheckBox checkAddr38;
        private System.Windows.Forms.CheckBox checkAddr39;
        private System.Windows.Forms.CheckBox checkAddr40;
        private System.Windows.Forms.CheckBox checkAddr41;
        private System.Windows.Forms.CheckBox checkAddr42;
        private System.Windows.Forms.CheckBox checkAddr43;
        private System.Windows.Forms.CheckBox checkAddr44;
        private System.Windows.Forms.CheckBox checkAddr45;
        private System.Windows.Forms.CheckBox checkAddr46;
        private System.Windows.Forms.CheckBox checkAddr47;
        private System.Windows.Forms.CheckBox checkAddr48;
        private System.Windows.Forms.CheckBox checkAddr49;
        private System.Windows.Forms.CheckBox checkAddr50;
        private System.Windows.Forms.CheckBox checkAddr51;
        private System.Windows.Forms.CheckBox checkAddr52;
        private System.Windows.Forms.CheckBox checkAddr53;
        private System.Windows.Forms.CheckBox checkAddr54;
        private System.Windows.Forms.CheckBox checkAddr55;
        private System.Windows.Forms.CheckBox checkAddr56;
        private System.Windows.Forms.CheckBox checkAddr57;
        private System.Windows.Forms.CheckBox checkAddr58;
        private System.Windows.Forms.CheckBox checkAddr59;
        private System.Windows.Forms.CheckBox checkAddr60;
        private System.Windows.Forms.CheckBox checkAddr61;
        private System.Windows.Forms.CheckBox checkAddr62;
        private System.Windows.Forms.CheckBox checkAddr63;
        private System.Windows.Forms.CheckBox checkAddr64;
        private System.Windows.Forms.CheckBox checkAddr65;
        private System.Windows.Forms.CheckBox checkAddr66;
        private System.Windows.Forms.CheckBox checkAddr67;
        private System.Windows.Forms.CheckBox checkAddr68;
        private System.Windows.Forms.CheckBox checkAddr69;
        private System.Windows.Forms.CheckBox checkAddr70;
        private System.Windows.Forms.CheckBox checkAddr71;
        private System.Windows.Forms.CheckBox checkAddr72;
        private System.Windows.Forms.CheckBox checkAddr73;
        private System.Windows.Forms.CheckBox checkAddr74;
        private System.Windows.Forms.CheckBox checkAddr75;
        private System.Windows.Forms.CheckBox checkAddr76;
        private System.Windows.Forms.CheckBox checkAddr77;
        private System.Windows.Forms.CheckBox checkAddr78;
        private System.Windows.Forms.CheckBox checkAddr79;
        private System.Windows.Forms.CheckBox checkAddr80;
        private System.Windows.Forms.CheckBox checkAddr81;
        private System.Windows.Forms.CheckBox checkAddr82;
        private System.Windows.Forms.CheckBox checkAddr83;
        private System.Windows.Forms.CheckBox checkAddr84;
        private System.Windows.Forms.CheckBox checkAddr85;
        private System.Windows.Forms.CheckBox checkAddr86;
        private System.Windows.Forms.CheckBox checkAddr87;
        private System.Windows.Forms.CheckBox checkAddr88;
        private System.Windows.Forms.CheckBox checkAddr89;
        private System.Windows.Forms.CheckBox checkAddr90;
        private System.Windows.Forms.CheckBox checkAddr91;
        private System.Windows.Forms.CheckBox checkAddr92;
        private System.Windows.Forms.CheckBox checkAddr93;
        private System.Windows.Forms.CheckBox checkAddr94;
        private System.Windows.Forms.CheckBox checkAddr95;
        private System.Windows.Forms.CheckBox checkAddr96;
        private System.Windows.Forms.CheckBox checkAddr97;
        private System.Windows.Forms.CheckBox checkAddr98;
        private System.Windows.Forms.CheckBox checkAddr99;
        private System.Windows.Forms.CheckBox checkAddr100;
        private System.Windows.Forms.CheckBox checkAddr101;
        private System.Windows.Forms.CheckBox checkAddr102;
        private System.Windows.Forms.CheckBox checkAddr103;
        private System.Windows.Forms.CheckBox checkAddr104;
        private System.Windows.Forms.CheckBox checkAddr105;
        private System.Windows.Forms.CheckBox checkAddr106;
        private System.Windows.Forms.CheckBox checkAddr107;
        private System.Windows.Forms.CheckBox checkAddr108;
        private System.Windows.Forms.CheckBox checkAddr109;
        private System.Windows.Forms.CheckBox checkAddr110;
        private System.Windows.Forms.CheckBox checkAddr111;
        private System.Windows.Forms.CheckBox checkAddr112;
        private System.Windows.Forms.CheckBox checkAddr113;
        private System.Windows.Forms.CheckBox checkAddr114;
        private System.Windows.Forms.CheckBox checkAddr115;
        private System.Windows.Forms.CheckBox checkAddr116;
        private System.Windows.Forms.CheckBox checkAddr117;
        private System.Windows.Forms.CheckBox checkAddr118;
        private System.Windows.Forms.CheckBox checkAddr119;
        private System.Windows.Forms.CheckBox checkAddr120;
        private System.Windows.Forms.CheckBox checkAddr121;
        private System.Windows.Forms.CheckBox checkAddr122;
        private System.Windows.Forms.CheckBox checkAddr123;
        private System.Windows.Forms.CheckBox checkAddr124;
        private System.Windows.Forms.CheckBox checkAddr125;
        private System.Windows.Forms.CheckBox checkAddr126;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.CheckedListBox checkedListStatusEvents;
        private System.Windows.Forms.CheckedListBox checkedListEvents;

        /// <summary>
        /// The filter being edited, holding address choices, per-layer event dictionaries, "all"
        /// flags and the last tab.
        /// </summary>
        public EventFilterData m_filterData = new EventFilterData(true);
        public MainDialog m_mainDialog;
        /// <summary>
        /// Own address. A value from 0 to 126 locks the filter to that address, and any other value
        /// shows the saved choices.
        /// </summary>
        public Int32 m_lAddress;
        /// <summary>
        /// Index into the per-layer collections of m_filterData and the main dialog's status
        /// function lists.
        /// </summary>
        public Int32 m_lLayer;
        public bool m_bSettingsAccepted;
        public Int32 m_lLastFilterPage = -1;
        /// <summary>
        /// Window handles of checkAddr0 to checkAddr126, filled in the constructor. The index
        /// equals the address.
        /// </summary>
        private IntPtr[] m_hCheckAddress = new IntPtr[127]; 
        /// <summary>
        /// Event keys in the same order as the items of checkedListStatusEvents.
        /// </summary>
        public List<ushort> m_lstStatusEvents = new List<ushort>();
        /// <summary>
        /// Event keys in the same order as the items of checkedListEvents.
        /// </summary>
        public List<ushort> m_lstEvents = new List<ushort>();
        /// <summary>
        /// True while code sets many address boxes at once, so checkAddr_CheckedChanged leaves the
        /// "alle" box alone.
        /// </summary>
        private bool m_bAutomatedCheckAll;
        /// <summary>
        /// True while code sets the "alle" box, so checkGroupAddress_CheckedChanged does not push
        /// its state to every address box.
        /// </summary>
        private bool m_bSingleCheck;
    }
}
