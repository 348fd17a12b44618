/*
 * Provides the dialog that lists event types per layer and maps the selected type to slave
 * addresses 0 to 126 or to a group address, writing each change into the main dialog's event log
 * header. The track bar picks the layer, and RefreshMappingList fills listEvents together with the
 * index-aligned m_lstTypeListNumbers. Selecting an entry loads its mappings into the 127 address
 * check boxes. Changes to those boxes, the group box or the in-sum box lead to
 * ChangeMappedAddresses, which settles clashes with other event types of the same parameter kind
 * and then adds, deletes or collapses mappings. Guard flags keep programmatic check box changes
 * from re-entering these handlers, and new or edited types are committed from the modal EventType
 * dialog's FormClosing handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace velvaRix
{
    public partial class EventMapping : DialogTranslationBase
    {

        #region Properties

        /// <summary>
        /// Owner that supplies the fieldbus and API type, the event log header and the status
        /// functions; most handlers below read it without a null check, so it has to be set before
        /// the form is shown.
        /// </summary>
        public MainDialog m_mainDialog;

        /// <summary>
        /// Child dialog for adding or editing one event type; the Add and Edit buttons create it
        /// when needed and its FormClosed handler sets it back to null, so each opening after a
        /// close starts with a fresh instance.
        /// </summary>
        private EventType m_dlgEventType;

        /// <summary>
        /// While true, checkAddr_CheckedChanged and ChangeMappedAddresses return at once, so code
        /// can set check boxes to show or reset state without writing mappings back.
        /// </summary>
        private bool m_bInitAddressBoxes;
        /// <summary>
        /// Set while the group box handler checks or unchecks all 127 boxes, and while
        /// checkAddr_CheckedChanged sets the group state; it blocks the per-box handler, the group
        /// handler itself and ChangeMappedAddresses during these bulk changes.
        /// </summary>
        private bool m_bAddressGroupIsChecked;
        /// <summary>
        /// Set while checkAddr_CheckedChanged adjusts the in-sum box, so that change does not run
        /// checkInSum_CheckedChanged.
        /// </summary>
        private bool m_bInSumIsChecked;
        /// <summary>
        /// Re-entrancy guard for ChangeMappedAddresses, which unchecks boxes itself and could
        /// otherwise be called again through the per-box handler.
        /// </summary>
        private bool m_bChangingMappedAddresses;
        /// <summary>
        /// True while the address group box has focus; only then does ProcessDialogKey steer the
        /// highlighted address with the arrow keys.
        /// </summary>
        private bool m_bAddressFocus;
        /// <summary>
        /// Index of the highlighted address box, 0 to 126, starting at 0; every move repaints the
        /// old box with the control colour and the new one with the highlight colour.
        /// </summary>
        private byte m_byLastFocusedAddress;

        /// <summary>
        /// Track bar position 0 to 4, also the layer id that RefreshMappingList compares each event
        /// type against; with the FF API active, Shown and an ApiTypeChanged message reset values
        /// above 1 to 0.
        /// </summary>
        public int m_lLayer = 2; //Devicelevel

        // Contains the parameter type numbers from listBox
        private List<UInt16> m_lstTypeListNumbers = new List<ushort>();

        // Contains the checkbox objects of the mapping
        private CheckBox[] m_checkAddress = new CheckBox[127];

        #endregion


        #region Construction
        /// <summary>
        /// Builds the form, sets the track bar range, registers the form and its captioned controls
        /// in the base class list m_lstDlgObjects, and fills m_checkAddress from the designer check
        /// boxes.
        /// </summary>
        public EventMapping()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it configures trackBar1 and takes the
            // initial m_lLayer of 2 as its value.
            SetUpTrackBar();
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(groupEventMapping);
            m_lstDlgObjects.Add(trackLabel0);
            m_lstDlgObjects.Add(trackLabel1);
            m_lstDlgObjects.Add(trackLabel2);
            m_lstDlgObjects.Add(trackLabel3);
            m_lstDlgObjects.Add(trackLabel4);
            m_lstDlgObjects.Add(buttonClearAll);
            m_lstDlgObjects.Add(buttonTransfer);
            m_lstDlgObjects.Add(groupAddress);
            m_lstDlgObjects.Add(checkGroupAddress);
            m_lstDlgObjects.Add(checkInSum);
            // Setup mapping check boxes:
            m_checkAddress[0] = checkAddr0;     m_checkAddress[1] = checkAddr1;     m_checkAddress[2] = checkAddr2;
            m_checkAddress[3] = checkAddr3;     m_checkAddress[4] = checkAddr4;     m_checkAddress[5] = checkAddr5;
            m_checkAddress[6] = checkAddr6;     m_checkAddress[7] = checkAddr7;     m_checkAddress[8] = checkAddr8;
            m_checkAddress[9] = checkAddr9;     m_checkAddress[10] = checkAddr10;   m_checkAddress[11] = checkAddr11;
            m_checkAddress[12] = checkAddr12;   m_checkAddress[13] = checkAddr13;   m_checkAddress[14] = checkAddr14;
            m_checkAddress[15] = checkAddr15;   m_checkAddress[16] = checkAddr16;   m_checkAddress[17] = checkAddr17;
            m_checkAddress[18] = checkAddr18;   m_checkAddress[19] = checkAddr19;   m_checkAddress[20] = checkAddr20;
            m_checkAddress[21] = checkAddr21;   m_checkAddress[22] = checkAddr22;   m_checkAddress[23] = checkAddr23;
            m_checkAddress[24] = checkAddr24;   m_checkAddress[25] = checkAddr25;   m_checkAddress[26] = checkAddr26;
            m_checkAddress[27] = checkAddr27;   m_checkAddress[28] = checkAddr28;   m_checkAddress[29] = checkAddr29;
            m_checkAddress[30] = checkAddr30;   m_checkAddress[31] = checkAddr31;   m_checkAddress[32] = checkAddr32;
            m_checkAddress[33] = checkAddr33;   m_checkAddress[34] = checkAddr34;   m_checkAddress[35] = checkAddr35;
            m_checkAddress[36] = checkAddr36;   m_checkAddress[37] = checkAddr37;   m_checkAddress[38] = checkAddr38;
            m_checkAddress[39] = checkAddr39;   m_checkAddress[40] = checkAddr40;   m_checkAddress[41] = checkAddr41;
            m_checkAddress[42] = checkAddr42;   m_checkAddress[43] = checkAddr43;   m_checkAddress[44] = checkAddr44;
            m_checkAddress[45] = checkAddr45;   m_checkAddress[46] = checkAddr46;   m_checkAddress[47] = checkAddr47;
            m_checkAddress[48] = checkAddr48;   m_checkAddress[49] = checkAddr49;   m_checkAddress[50] = checkAddr50;
            m_checkAddress[51] = checkAddr51;   m_checkAddress[52] = checkAddr52;   m_checkAddress[53] = checkAddr53;
            m_checkAddress[54] = checkAddr54;   m_checkAddress[55] = checkAddr55;   m_checkAddress[56] = checkAddr56;
            m_checkAddress[57] = checkAddr57;   m_checkAddress[58] = checkAddr58;   m_checkAddress[59] = checkAddr59;
            m_checkAddress[60] = checkAddr60;   m_checkAddress[61] = checkAddr61;   m_checkAddress[62] = checkAddr62;
            m_checkAddress[63] = checkAddr63;   m_checkAddress[64] = checkAddr64;   m_checkAddress[65] = checkAddr65;
            m_checkAddress[66] = checkAddr66;   m_checkAddress[67] = checkAddr67;   m_checkAddress[68] = checkAddr68;
            m_checkAddress[69] = checkAddr69;   m_checkAddress[70] = checkAddr70;   m_checkAddress[71] = checkAddr71;
            m_checkAddress[72] = checkAddr72;   m_checkAddress[73] = checkAddr73;   m_checkAddress[74] = checkAddr74;
            m_checkAddress[75] = checkAddr75;   m_checkAddress[76] = checkAddr76;   m_checkAddress[77] = checkAddr77;
            m_checkAddress[78] = checkAddr78;   m_checkAddress[79] = checkAddr79;   m_checkAddress[80] = checkAddr80;
            m_checkAddress[81] = checkAddr81;   m_checkAddress[82] = checkAddr82;   m_checkAddress[83] = checkAddr83;
            m_checkAddress[84] = checkAddr84;   m_checkAddress[85] = checkAddr85;   m_checkAddress[86] = checkAddr86;
            m_checkAddress[87] = checkAddr87;   m_checkAddress[88] = checkAddr88;   m_checkAddress[89] = checkAddr89;
            m_checkAddress[90] = checkAddr90;   m_checkAddress[91] = checkAddr91;   m_checkAddress[92] = checkAddr92;
            m_checkAddress[93] = checkAddr93;   m_checkAddress[94] = checkAddr94;   m_checkAddress[95] = checkAddr95;
            m_checkAddress[96] = checkAddr96;   m_checkAddress[97] = checkAddr97;   m_checkAddress[98] = checkAddr98;
            m_checkAddress[99] = checkAddr99;   m_checkAddress[100] = checkAddr100; m_checkAddress[101] = checkAddr101;
            m_checkAddress[102] = checkAddr102; m_checkAddress[103] = checkAddr103; m_checkAddress[104] = checkAddr104;
            m_checkAddress[105] = checkAddr105; m_checkAddress[106] = checkAddr106; m_checkAddress[107] = checkAddr107;
            m_checkAddress[108] = checkAddr108; m_checkAddress[109] = checkAddr109; m_checkAddress[110] = checkAddr110;
            m_checkAddress[111] = checkAddr111; m_checkAddress[112] = checkAddr112; m_checkAddress[113] = checkAddr113;
            m_checkAddress[114] = checkAddr114; m_checkAddress[115] = checkAddr115; m_checkAddress[116] = checkAddr116;
            m_checkAddress[117] = checkAddr117; m_checkAddress[118] = checkAddr118; m_checkAddress[119] = checkAddr119;
            m_checkAddress[120] = checkAddr120; m_checkAddress[121] = checkAddr121; m_checkAddress[122] = checkAddr122;
            m_checkAddress[123] = checkAddr123; m_checkAddress[124] = checkAddr124; m_checkAddress[125] = checkAddr125;
            // The array now holds 127 boxes, slot i being the box for slave address i; addresses
            // 127 and above have no box and appear only in group mappings.
            m_checkAddress[126] = checkAddr126;
        }

        #endregion

        #region Events

        /// <summary>
        /// On showing, disables Edit and Delete, rebuilds the list for the current layer, picks the
        /// window icon from the fieldbus type and applies the API-specific address box state;
        /// fieldbus types not named here keep the current icon.
        /// </summary>
        private void EventMapping_Shown(object sender, EventArgs e)
        {
            buttonEdit.Enabled = false;
            buttonDelete.Enabled = false;
            RefreshMappingList();

            if (m_mainDialog != null)
            {
                if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP) { Icon = MainDialog.m_icoDPMon; }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater) { Icon = MainDialog.m_icoDPMonRep; }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master) { Icon = MainDialog.m_icoPbMaster; }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
                        m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus) { Icon = MainDialog.m_icoPA1Mon; }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
                        m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                        m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                        m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                    m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA) { Icon = MainDialog.m_icoPA2Mon; }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet) { Icon = MainDialog.m_icoPNMon; }
                
                // The init guard stops the per-box handler from writing these changes back; with
                // the FF API every address and the group and in-sum boxes are shown checked and
                // disabled, while other API types leave the boxes untouched here.
                m_bInitAddressBoxes = true;
                switch (m_mainDialog.m_eApiType)
                {
                    case MainDialog.eApiType.FF:
                        checkGroupAddress.Enabled = false;
                        checkGroupAddress.Checked = true;
                        checkInSum.Enabled = false;
                        checkInSum.Checked = true;
                        foreach (CheckBox i in m_checkAddress)
                        {
                            i.Enabled = false;
                            i.Checked = true;
                        }
                        break;
                }
                m_bInitAddressBoxes = false;
            }
            // After translation, SetUpLabels centres each track label under its tick using the
            // label's current width.
            OnLanguageChanged();
            SetUpLabels();
            // The FF API uses only layers 0 and 1; a stored layer above 1 is reset to 0, and
            // trackBar1_Scroll is called by hand because setting Value in code does not raise
            // Scroll, so the list is rebuilt for layer 0.
            if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF)
            {
                if(m_lLayer > 1)
                {
                    m_lLayer = 0;
                    trackBar1.Value = m_lLayer;
                    trackBar1_Scroll(null, null);
                }
            }
        }

        private void EventMapping_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Takes the new layer from the track bar and rebuilds the list; Edit and Delete are
        /// disabled because clearing the list during the rebuild leaves no entry selected.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            m_lLayer = trackBar1.Value;
            buttonEdit.Enabled = false;
            buttonDelete.Enabled = false;
            RefreshMappingList();
        }

        /// <summary>
        /// With nothing selected, disables Edit and Delete and, for the PB API, clears and disables
        /// every address box under the init guard so no mappings are written. With a selection,
        /// loads the mappings of the matching type through m_lstTypeListNumbers; the count check
        /// skips the load when the two lists are out of step.
        /// </summary>
        private void listEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listEvents.SelectedIndex < 0)
            {
                buttonEdit.Enabled = false;
                buttonDelete.Enabled = false;

                m_bInitAddressBoxes = true;
                switch (m_mainDialog.m_eApiType)
                {
                    case MainDialog.eApiType.PB:
                        checkGroupAddress.Checked = false;
                        checkGroupAddress.Enabled = false;
                        checkInSum.Checked = false;
                        checkInSum.Enabled = false;
                        foreach (CheckBox i in m_checkAddress)
                        {
                            i.Checked = false;
                            i.Enabled = false;
                        }
                        break;
                }
                m_bInitAddressBoxes = false;
                return;
            }
            buttonEdit.Enabled = true;
            buttonDelete.Enabled = true;
            if (m_lstTypeListNumbers.Count > listEvents.SelectedIndex)
            {
                ShowEventTypeMappings(m_lstTypeListNumbers[listEvents.SelectedIndex]);
            }
        }

        /// <summary>
        /// Opens the event type dialog for a new entry; passing the item count as m_lParentListPos,
        /// one past the last index, together with a null event type makes the FormClosing handler
        /// treat the result as new.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The close handlers are attached only when a new instance is made, so each instance
            // gets them once.
            if (m_dlgEventType == null)
            {
                m_dlgEventType = new EventType();
                m_dlgEventType.FormClosed += new FormClosedEventHandler(m_dlgEventType_FormClosed);
                m_dlgEventType.FormClosing += new FormClosingEventHandler(m_dlgEventType_FormClosing);
            }
            m_dlgEventType.m_mainDialog = m_mainDialog;
            m_dlgEventType.m_lLayer = m_lLayer;
            m_dlgEventType.m_lParentListPos = listEvents.Items.Count;
            m_dlgEventType.m_eventType = null;
            // ShowDialog blocks until the child closes; by then m_dlgEventType_FormClosing has
            // already stored or dropped the result.
            m_dlgEventType.ShowDialog();
        }

        /// <summary>
        /// Opens the same dialog on the selected entry; an existing index as list position marks it
        /// as an edit on closing, and the event type object is fetched from the header dictionary
        /// by the number stored at that index.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (listEvents.SelectedIndex < 0)
            {
                return;
            }
            if (m_dlgEventType == null)
            {
                m_dlgEventType = new EventType();
                m_dlgEventType.FormClosed += new FormClosedEventHandler(m_dlgEventType_FormClosed);
                m_dlgEventType.FormClosing += new FormClosingEventHandler(m_dlgEventType_FormClosing);
            }
            m_dlgEventType.m_mainDialog = m_mainDialog;
            m_dlgEventType.m_lLayer = m_lLayer;
            m_dlgEventType.m_lParentListPos = listEvents.SelectedIndex;
            m_dlgEventType.m_eventType = m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[m_lstTypeListNumbers[listEvents.SelectedIndex]];
            m_dlgEventType.ShowDialog();
        }

        /// <summary>
        /// Deletes the selected event type after confirmation; if any fault or warning status
        /// function of the five slots or the event log already holds events, a second warning about
        /// changing the event mapping must also be confirmed.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {

            if (listEvents.SelectedIndex < 0)
            {
                return;
            }
            if (listEvents.SelectedIndex >= m_lstTypeListNumbers.Count)
            {
                return;
            }
            DialogResult askResult = MessageBox.Show(MainDialog.Translate("Id_ReallyDeleteEvent"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (askResult == DialogResult.No)
            {
                return;
            }

            // Delete now from EventLogHeader and parentlist
            bool bTypeFree = true;
            // Scans the five slots of fault and warning functions and stops at the first function
            // whose event dictionary is not empty; the event log check after the loop can only add
            // to that result.
            for (int i = 0; i < 5; i++)
            {
                //Fault
                foreach (var item in m_mainDialog.m_lstStatusFaultFunction[i])
                {
                    if (item.Value.m_dicEvents.Count > 0)
                    {
                        bTypeFree = false;
                        break;
                    }
                }
                if (!bTypeFree)
                {
                    break;
                }
                //Warning
                foreach (var item in m_mainDialog.m_lstStatusWarningFunction[i])
                {
                    if (item.Value.m_dicEvents.Count > 0)
                    {
                        bTypeFree = false;
                        break;
                    }
                }
                if (!bTypeFree)
                {
                    break;
                }
            }
            // Events
            if (m_mainDialog.m_eventLog.m_lstEvents.Count > 0)
            {
                bTypeFree = false;
            }

            if (!bTypeFree)
            {
                askResult = MessageBox.Show(MainDialog.Translate("Id_AskToChangeEventMapping"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (askResult == DialogResult.No)
                {
                    return;
                }
            }
            // The number is read before the entry leaves m_lstTypeListNumbers, because RemoveAt
            // shifts all later numbers down by one.
            UInt16 wNumber = m_lstTypeListNumbers[listEvents.SelectedIndex];
            m_lstTypeListNumbers.RemoveAt(listEvents.SelectedIndex);
            bool bRet = m_mainDialog.m_eventLog.m_eventLogHeader.DeleteEventType(wNumber);
            if (!bRet)
            {
                return;
            }
            // After the header accepted the deletion, the entry is removed, the list is rebuilt
            // from the header and the change is announced to the main dialog with
            // EventMappingIdChanged.
            listEvents.Items.RemoveAt(listEvents.SelectedIndex);
            RefreshMappingList();
            m_mainDialog.SendMessage(new GeneralMessage(eGeneralMessageType.EventMappingIdChanged));

        }

        /// <summary>
        /// Commits the child dialog's result while it closes, and only when its m_bApplyEventType
        /// flag is set; returning early does not cancel the close, the change is then just not
        /// stored. A list position at or beyond the current item count means a new event type, any
        /// other position an edit of that entry.
        /// </summary>
        void m_dlgEventType_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_dlgEventType.m_bApplyEventType)
            {
                if (m_dlgEventType.m_lParentListPos >= listEvents.Items.Count)
                {
                    //New
                    //List all possible addresses > 127 may never be mapped
                    List<byte> lstMapThis = new List<byte>();
                    // Starts with every single address 0 to 126 as a candidate for the new type;
                    // the loop stops before 127, so group addresses are never candidates.
                    for(byte i = 0; i < 127; i++)
                    {
                        lstMapThis.Add(i);
                    }
                    // Other event types with the same parameter kind claim addresses: each of
                    // their single mappings removes that address, and any mapping above 126 claims
                    // all of them. Example: if one such type maps 3 and 5, the new type gets 125
                    // single mappings; if it has a mapping at 127, the candidates are cleared and
                    // both loops stop.
                    foreach (var eventEventType in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes)
                    {
                        if (eventEventType.Value.m_parameter.m_eParameter == m_dlgEventType.m_eventType.m_parameter.m_eParameter)
                        {
                            //Look for groupaddresses and 'allstation' (address 255)
                            foreach (var existingMapping in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings)
                            {
                                if (existingMapping.Value.m_wEventType == eventEventType.Value.m_wNumber)
                                {
                                    if (existingMapping.Value.m_bySlaveAddress > 126)
                                    {
                                        lstMapThis.Clear();
                                        break;
                                    }
                                    else
                                    {
                                        if (lstMapThis.Contains(existingMapping.Value.m_bySlaveAddress))
                                        {
                                            lstMapThis.Remove(existingMapping.Value.m_bySlaveAddress);
                                        }
                                    }
                                }
                            }
                            if(lstMapThis.Count == 0)
                            {
                                break;
                            }
                        }
                    }

                    UInt16 wEventTypeNumber = 0;
                    // The type is added to the header only when at least one address is left; a
                    // zero number, because nothing was left or because AddEventType returned 0,
                    // ends the handler without touching the list.
                    if (lstMapThis.Count > 0)
                    {
                        wEventTypeNumber = m_mainDialog.m_eventLog.m_eventLogHeader.AddEventType(m_dlgEventType.m_eventType);
                    }
                    if (wEventTypeNumber == 0)
                    {
                        return;
                    }
                    // Appends to listEvents and m_lstTypeListNumbers in the same step so the two
                    // lists stay aligned index by index.
                    listEvents.Items.Add(m_dlgEventType.m_eventType.m_sName);
                    m_lstTypeListNumbers.Add(m_dlgEventType.m_eventType.m_wNumber);
                    EventDefinitions.EventMapping eventMapping;
                    bool bRet;
                    // If no other type claimed any address, one group mapping replaces 127 single
                    // ones: address 127 for the PB API and 255 for the FF API; for other API types
                    // the address keeps the value a new mapping starts with.
                    if (lstMapThis.Count == 127)
                    {
                        //Add mapping for all in one (No.127)
                        eventMapping = new EventDefinitions.EventMapping();
                        eventMapping.m_wEventType = wEventTypeNumber;
                        switch (m_mainDialog.m_eApiType)
                        {   
                            case MainDialog.eApiType.PB:
                                    eventMapping.m_bySlaveAddress = 127;
                                break;
                            case MainDialog.eApiType.FF:
                                eventMapping.m_bySlaveAddress = 255;
                                break;
                        }
                        bRet = m_mainDialog.m_eventLog.m_eventLogHeader.AddEventMapping(eventMapping);
                        if (!bRet)
                        {
                            NoMoreMappingsPossible();
                        }
                    }
                    else
                    {
                        // Otherwise one mapping per free address is added; a refused addition
                        // shows the limit message but the loop goes on, so the message can appear
                        // several times.
                        foreach (byte byAddress in lstMapThis)
                        {
                            eventMapping = new EventDefinitions.EventMapping();
                            eventMapping.m_wEventType = wEventTypeNumber;
                            eventMapping.m_bySlaveAddress = byAddress;
                            bRet = m_mainDialog.m_eventLog.m_eventLogHeader.AddEventMapping(eventMapping);
                            if (!bRet)
                            {
                                NoMoreMappingsPossible();
                            }
                        }
                    }
                    //Test if possible to add any more, disable Add Button
                    if (m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings.Count < 65535)
                    {
                        // The Add button stays enabled only while the header holds fewer than
                        // 65535 mappings.
                        buttonAdd.Enabled = true;
                    }
                    else
                    {
                        buttonAdd.Enabled = false;
                    }

                }
                else
                {
                    // Edited
                    bool bTypeFree = true;
                    // Same check as in buttonDelete_Click: existing events in any fault or warning
                    // function or in the event log require confirming the change, and answering No
                    // leaves the header unchanged.
                    for (int i = 0; i < 5; i++)
                    {
                        //Fault
                        foreach (var item in m_mainDialog.m_lstStatusFaultFunction[i])
                        {
                            if (item.Value.m_dicEvents.Count > 0)
                            {
                                bTypeFree = false;
                                break;
                            }
                        }
                        if (!bTypeFree)
                        {
                            break;
                        }
                        //Warning
                        foreach (var item in m_mainDialog.m_lstStatusWarningFunction[i])
                        {
                            if (item.Value.m_dicEvents.Count > 0)
                            {
                                bTypeFree = false;
                                break;
                            }
                        }
                        if (!bTypeFree)
                        {
                            break;
                        }
                    }
                    // Events
                    if (m_mainDialog.m_eventLog.m_lstEvents.Count > 0)
                    {
                        bTypeFree = false;
                    }

                    if (!bTypeFree)
                    {
                        DialogResult askResult = MessageBox.Show(MainDialog.Translate("Id_AskToChangeEventMapping"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (askResult == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // Only when ChangeEventType succeeds is the name at the edited position
                    // replaced and the change announced; the type number at that position in
                    // m_lstTypeListNumbers stays as it was.
                    bool bRet = m_mainDialog.m_eventLog.m_eventLogHeader.ChangeEventType(m_dlgEventType.m_eventType);
                    if (!bRet)
                    {
                        return;
                    }
                    listEvents.Items[m_dlgEventType.m_lParentListPos] = m_dlgEventType.m_eventType.m_sName;
                    m_mainDialog.SendMessage(new GeneralMessage(eGeneralMessageType.EventMappingIdChanged));
                }
            }

        }

        /// <summary>
        /// Dropping the reference makes the next Add or Edit create a new dialog with fresh
        /// handlers.
        /// </summary>
        void m_dlgEventType_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_dlgEventType = null;
        }

        /// <summary>
        /// Jumps the track bar straight to the clicked position. The 13 pixels on each side are
        /// treated as margin, so x is scaled over Width minus 26 into the 0 to 4 range; example:
        /// Width 226 and a click at x 113 give 100 / 200 * 4 = 2. Convert.ToInt32 rounds to the
        /// nearest position, and Scroll is called by hand only when the layer really changed.
        /// </summary>
        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            double value = (double)(e.X - 13) / (double)(trackBar1.Width - 26) * (trackBar1.Maximum - trackBar1.Minimum);
            trackBar1.Value = Convert.ToInt32(value);
            if (m_lLayer != trackBar1.Value)
            {
                trackBar1_Scroll(null, null);
            }
        }


        /// <summary>
        /// Moves the track bar one step per Left or Right key within Minimum and Maximum, and
        /// rebuilds the list only when the value now differs from the stored layer.
        /// </summary>
        private void trackBar1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (trackBar1.Value > trackBar1.Minimum)
                {
                    trackBar1.Value -= 1;
                }
            }
            if (e.KeyCode == Keys.Right)
            {
                if (trackBar1.Value < trackBar1.Maximum)
                {
                    trackBar1.Value += 1;
                }
            }
            if (m_lLayer != trackBar1.Value)
            {
                trackBar1_Scroll(null, null);
            }
        }

        /// <summary>
        /// Doubleclick => Edit
        /// </summary>
        private void listEvents_DoubleClick(object sender, EventArgs e)
        {
            buttonEdit_Click(null, null);
        }

        /// <summary>
        /// After confirmation, removes every event type and then every mapping from the header,
        /// rebuilds the list and announces the change.
        /// </summary>
        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            DialogResult askResult = MessageBox.Show(MainDialog.Translate("Id_ReallyClearAllEvents"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (askResult == DialogResult.No)
            {
                return;
            }
            // The loops run over copies, so the delete calls can change the header's dictionaries
            // without breaking the enumeration.
            Dictionary<UInt16, EventDefinitions.EventType> dicEventType = new Dictionary<ushort, EventDefinitions.EventType>(m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes);
            foreach (var item in dicEventType)
            {
                m_mainDialog.m_eventLog.m_eventLogHeader.DeleteEventType(item.Value.m_wNumber);
            }
            // The copy of the mappings is taken only after all types are deleted, and each mapping
            // is deleted by its dictionary key.
            Dictionary<UInt16, EventDefinitions.EventMapping> dicEventMapping = new Dictionary<ushort, EventDefinitions.EventMapping>(m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings);
            foreach (var item in dicEventMapping)
            {
                m_mainDialog.m_eventLog.m_eventLogHeader.DeleteEventMapping(item.Key);
            }
            RefreshMappingList();
            m_mainDialog.SendMessage(new GeneralMessage(eGeneralMessageType.EventMappingIdChanged));

        }

        /// <summary>
        /// Sends the event mappings through the main dialog with the button disabled until the call
        /// returns. While event logging runs the user has to agree first, and in stand-alone mode
        /// the transfer is enclosed by CountOnlineAppl(true) and CountOnlineAppl(false).
        /// </summary>
        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            if (m_mainDialog != null)
            {
                buttonTransfer.Enabled = false;
                bool bProceed = true;
                if (m_mainDialog.m_bEventLogging)
                {
                    DialogResult askResult = MessageBox.Show(MainDialog.Translate("Id_EventTransferNeedsStop"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (askResult == DialogResult.No)
                    {
                        bProceed = false;
                    }
                }
                if (bProceed)
                {
                    if (m_mainDialog.m_bStandAlone)
                    {
                        m_mainDialog.CountOnlineAppl(true);
                    }
                    m_mainDialog.TransferEventMappings();
                    if (m_mainDialog.m_bStandAlone)
                    {
                        m_mainDialog.CountOnlineAppl(false);
                    }
                }
                buttonTransfer.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the tri-state group box to all address boxes: Checked checks all 127, Unchecked
        /// clears all, Indeterminate changes nothing. The flag makes the per-box handler return for
        /// each of these changes and stops this handler from running again, so the selection is
        /// written once, by the single ChangeMappedAddresses call after the flag is cleared.
        /// </summary>
        private void checkGroupAddress_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bAddressGroupIsChecked)
            {
                return;
            }
            m_bAddressGroupIsChecked = true;
            if (checkGroupAddress.CheckState == CheckState.Checked)
            {
                foreach (CheckBox i in m_checkAddress)
                {
                    i.Checked = true;
                }
            }
            else if (checkGroupAddress.CheckState == CheckState.Unchecked)
            {
                foreach (CheckBox i in m_checkAddress)
                {
                    i.Checked = false;
                }
            }
            //else 'indeterminate', do not change anything
            m_bAddressGroupIsChecked = false;
            ChangeMappedAddresses();
        }

        /// <summary>
        /// Ticking in-sum forces the group box to Checked, since in-sum only matters for a group
        /// mapping, then runs the group handler directly so ChangeMappedAddresses stores the group
        /// mapping as 128 instead of 127; unticking reruns it too, so a full selection is stored
        /// again as 127.
        /// </summary>
        private void checkInSum_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bInSumIsChecked)
            {
                return;
            }
            if (checkInSum.Checked)
            {
                checkGroupAddress.CheckState = CheckState.Checked;
            }
            checkGroupAddress_CheckedChanged(null, null);
        }

        /// <summary>
        /// Handles a change of one address box: moves the highlight to it, derives the group box
        /// state from the number of checked boxes and writes the selection through
        /// ChangeMappedAddresses; it returns at once during initialisation and group bulk changes.
        /// </summary>
        private void checkAddr_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bInitAddressBoxes || m_bAddressGroupIsChecked)
            {
                return;
            }

            // Remember last focused address
            for (byte ui = 0; ui < m_checkAddress.Length; ui++)
            {
                // The sender is found by comparing window handles, which yields its index, and so
                // its slave address, for the keyboard highlight.
                if(m_checkAddress[ui].Handle == ((CheckBox)sender).Handle)
                {
                    // Draw back to control
                    m_checkAddress[m_byLastFocusedAddress].BackColor = SystemColors.Control;
                    m_byLastFocusedAddress = ui;
                    // Draw focused
                    m_checkAddress[m_byLastFocusedAddress].BackColor = SystemColors.Highlight;
                    break;
                }
            }

            // Count checked boxes
            int lChecks = 0;
            foreach (CheckBox i in m_checkAddress)
            {
                if (i.Checked)
                {
                    lChecks++;
                }
            }
            // Both guard flags are set so that the group and in-sum state changes below do not run
            // their handlers. Example: 127 checked boxes give Checked and leave in-sum as chosen;
            // 40 give Indeterminate and clear in-sum; none clear both.
            m_bAddressGroupIsChecked = true;
            m_bInSumIsChecked = true;
            if (lChecks == 0)
            {
                checkGroupAddress.CheckState = CheckState.Unchecked;
                checkInSum.CheckState = CheckState.Unchecked;
            }
            else if (lChecks == 127)
            {
                checkGroupAddress.CheckState = CheckState.Checked;
                //'inSum' is on your own choice
            }
            else
            {
                checkGroupAddress.CheckState = CheckState.Indeterminate;
                checkInSum.CheckState = CheckState.Unchecked;
            }
            m_bAddressGroupIsChecked = false;
            m_bInSumIsChecked = false;
            ChangeMappedAddresses();
        }

        /// <summary>
        /// Entering the address group turns on arrow key navigation and highlights the last focused
        /// box; leaving turns it off and restores the normal colour.
        /// </summary>
        private void groupAddress_Enter(object sender, EventArgs e)
        {
            m_bAddressFocus = true;
            m_checkAddress[m_byLastFocusedAddress].BackColor = SystemColors.Highlight;
        }

        private void groupAddress_Leave(object sender, EventArgs e)
        {
            m_checkAddress[m_byLastFocusedAddress].BackColor = SystemColors.Control;
            m_bAddressFocus = false;
        }

        /// <summary>
        /// While the address group has focus, arrow keys move the highlight over the 127 boxes
        /// treated as a grid of rows of ten, index = row * 10 + column, whose last row holds only
        /// 120 to 126. Space toggles the highlighted box, Tab and Shift+Tab move focus to the track
        /// bar or the group box; handled keys return true so the form does no focus navigation of
        /// its own, other keys go to the base.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (m_bAddressFocus)
            {
                byte byLastFocused = m_byLastFocusedAddress;
                bool bPaintColorBack = false;
                switch (keyData)
                {
                    case Keys.Up:
                        // Up from the top row wraps to the bottom of the same column: columns 0 to
                        // 6 add 120, while columns 7 to 9, which have no box in the short last
                        // row, add 110 and land in row 11. Example: 5 becomes 125, 8 becomes 118.
                        if (m_byLastFocusedAddress <= 6)
                        {
                            m_byLastFocusedAddress += 120;
                        }
                        else if (m_byLastFocusedAddress <= 9)
                        {
                            m_byLastFocusedAddress += 110;
                        }
                        else
                        {
                            m_byLastFocusedAddress -= 10;
                        }
                        bPaintColorBack = true;
                        break;
                    case Keys.Down:
                        // Down mirrors Up: 120 to 126 go back to 0 to 6, and 117 to 119, the
                        // bottom of columns 7 to 9, go to 7 to 9. Example: 118 becomes 8.
                        if (m_byLastFocusedAddress >= 120)
                        {
                            m_byLastFocusedAddress -= 120;
                        }
                        else if (m_byLastFocusedAddress >= 117)
                        {
                            m_byLastFocusedAddress -= 110;
                        }
                        else
                        {
                            m_byLastFocusedAddress += 10;
                        }
                        bPaintColorBack = true;
                        break;
                    case Keys.Right:
                        // Right wraps within the row: column 9 returns to column 0, and 126, the
                        // end of the short last row, returns to 120.
                        if (m_byLastFocusedAddress == 126)
                        {
                            m_byLastFocusedAddress = 120;
                        }
                        else if (m_byLastFocusedAddress % 10 == 9)
                        {
                            m_byLastFocusedAddress -= 9;
                        }
                        else
                        {
                            m_byLastFocusedAddress++;
                        }
                        bPaintColorBack = true;
                        break;
                    case Keys.Left:
                        // Left is the reverse: column 0 wraps to column 9 of the same row, and 120
                        // wraps to 126.
                        if (m_byLastFocusedAddress == 120)
                        {
                            m_byLastFocusedAddress = 126;
                        }
                        else if (m_byLastFocusedAddress % 10 == 0)
                        {
                            m_byLastFocusedAddress +=9;
                        }
                        else
                        {
                            m_byLastFocusedAddress--;
                        }
                        bPaintColorBack = true;
                        break;
                    case Keys.Space:
                        // Toggles the highlighted box; its CheckedChanged event then takes the
                        // same path as a mouse click on that box.
                        if (m_checkAddress[m_byLastFocusedAddress].Checked)
                        {
                            m_checkAddress[m_byLastFocusedAddress].Checked = false;
                        }
                        else
                        {
                            m_checkAddress[m_byLastFocusedAddress].Checked = true;
                        }
                        break;
                    case Keys.Tab:
                        trackBar1.Focus();
                        break;
                    case Keys.Shift | Keys.Tab:
                        checkGroupAddress.Focus();
                        break;
                    default:
                        return base.ProcessDialogKey(keyData);
                }
                // Only arrow moves repaint: the box left behind gets the control colour back and
                // the new one the highlight colour.
                if (bPaintColorBack)
                {
                    m_checkAddress[byLastFocused].BackColor = SystemColors.Control;
                    m_checkAddress[m_byLastFocusedAddress].BackColor = SystemColors.Highlight;
                }

                return true;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Re-applies translations through the base class, passes the change on to an open event
        /// type dialog and repaints; for the two Foundation Fieldbus types the five track labels
        /// get FF-specific texts, other fieldbus types keep their current label texts.
        /// </summary>
        public void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            if (m_dlgEventType != null)
            {
                m_dlgEventType.OnLanguageChanged();
            }
            this.Refresh();

            if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                trackLabel0.Text = MainDialog.Translate("Id_FF_TrackbarLabel0");
                trackLabel1.Text = MainDialog.Translate("Id_FF_TrackbarLabel1");
                trackLabel2.Text = MainDialog.Translate("Id_FF_TrackbarLabel2");
                trackLabel3.Text = MainDialog.Translate("Id_FF_TrackbarLabel3");
                trackLabel4.Text = MainDialog.Translate("Id_FF_TrackbarLabel4");
            }
        }

        /// <summary>
        /// Only EventLoggingChanged and ApiTypeChanged are looked at, every other message type
        /// returns at once; on ApiTypeChanged the layer is limited to 0 or 1 for the FF API and the
        /// list is rebuilt for the new API type.
        /// </summary>
        public void SendMessage(GeneralMessage message)
        {
            switch (message.type)
            {
                default:
                    return;
                case eGeneralMessageType.EventLoggingChanged:
                    if (m_mainDialog.m_bEventLogging)
                    {
                        return;
                    }
                    break;
                case eGeneralMessageType.ApiTypeChanged:
                    if (m_mainDialog.m_eApiType == MainDialog.eApiType.FF)
                    {
                        // The track bar is set to match; RefreshMappingList follows directly, so
                        // trackBar1_Scroll is not needed here.
                        if(m_lLayer > 1)
                        {
                            m_lLayer = 0;
                            trackBar1.Value = m_lLayer;
                        }
                    }
                    RefreshMappingList();
                    break;
            }
        }

        public void SetOnline(bool bOnline)
        {
        }

        /// <summary>
        /// Five positions, 0 to 4, one tick each, matching trackLabel0 to trackLabel4; the start
        /// value is the current m_lLayer.
        /// </summary>
        private void SetUpTrackBar()
        {
            trackBar1.Minimum = 0;
            trackBar1.Maximum = 4;
            trackBar1.Value = m_lLayer;
            trackBar1.TickFrequency = 1;
        }

        /// <summary>
        /// Places the five labels just below the track bar, each centred on its tick: the first
        /// tick is taken 13 pixels in from the left edge and ticks are spaced by (Width - 27) / 4.
        /// Example: X 10 and Width 227 give spacing 50 and centres 23, 73, 123, 173 and 223, each
        /// label shifted left by half its width.
        /// </summary>
        private void SetUpLabels()
        {
            int lY;
            double dX, dSeek;
            lY = trackBar1.Location.Y + trackBar1.Size.Height;
            dSeek = Convert.ToDouble(trackBar1.Width - 27) / 4.0;
            dX = Convert.ToDouble(trackBar1.Location.X + 13);
            trackLabel0.Location = new Point(Convert.ToInt32(dX) - trackLabel0.Size.Width / 2, lY);
            dX += dSeek;
            trackLabel1.Location = new Point(Convert.ToInt32(dX) - trackLabel1.Size.Width / 2, lY);
            dX += dSeek;
            trackLabel2.Location = new Point(Convert.ToInt32(dX) - trackLabel2.Size.Width / 2, lY);
            dX += dSeek;
            trackLabel3.Location = new Point(Convert.ToInt32(dX) - trackLabel3.Size.Width / 2, lY);
            dX += dSeek;
            trackLabel4.Location = new Point(Convert.ToInt32(dX) - trackLabel4.Size.Width / 2, lY);
        }

        /// <summary>
        /// Rebuilds listEvents and m_lstTypeListNumbers from the header for the current layer. A
        /// type is listed when its parameter type layer id equals m_lLayer and its module type
        /// flags suit the API: eDP or ePA for PB, eFF for FF; other API types list nothing. Both
        /// lists are filled in the same step, so index i in the list box names the type number at
        /// index i.
        /// </summary>
        private void RefreshMappingList()
        {
            // For PB the address boxes are cleared and disabled because nothing is selected after
            // the rebuild; the guard keeps these changes away from ChangeMappedAddresses.
            m_bInitAddressBoxes = true;
            switch (m_mainDialog.m_eApiType)
            {
                case MainDialog.eApiType.PB:
                    checkGroupAddress.Checked = false;
                    checkGroupAddress.Enabled = false;
                    checkInSum.Checked = false;
                    checkInSum.Enabled = false;
                    foreach (CheckBox i in m_checkAddress)
                    {
                        i.Checked = false;
                        i.Enabled = false;
                    }
                    break;
            }
            m_bInitAddressBoxes = false;

            listEvents.Items.Clear();
            m_lstTypeListNumbers.Clear();

            foreach (var item in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes)
            {
                if ((int)item.Value.m_parameter.m_parameterNumber.m_parameterType.m_eLayerId == m_lLayer)
                {
                    switch (m_mainDialog.m_eApiType)
                    {
                        case MainDialog.eApiType.PB:
                            if ((item.Value.m_parameter.m_eModuleType & EventDefinitions.eModuleType.eDP) == EventDefinitions.eModuleType.eDP ||
                                (item.Value.m_parameter.m_eModuleType & EventDefinitions.eModuleType.ePA) == EventDefinitions.eModuleType.ePA)
                            {
                                m_lstTypeListNumbers.Add(item.Value.m_wNumber);
                                listEvents.Items.Add(item.Value.m_sName);
                            }
                            break;
                        case MainDialog.eApiType.FF:
                            if ((item.Value.m_parameter.m_eModuleType & EventDefinitions.eModuleType.eFF) == EventDefinitions.eModuleType.eFF)
                            {
                                m_lstTypeListNumbers.Add(item.Value.m_wNumber);
                                listEvents.Items.Add(item.Value.m_sName);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the stored mappings of one event type into the address, group and in-sum boxes
        /// under the init guard, so ChangeMappedAddresses returns without writing anything. With
        /// the FF API it returns at once, leaving the boxes checked and disabled as set on showing.
        /// </summary>
        private void ShowEventTypeMappings(UInt16 wEventType)
        {
            switch (m_mainDialog.m_eApiType)
            {
                case MainDialog.eApiType.FF:
                    //Everything is forbidden
                    return;
            }

            m_bInitAddressBoxes = true;
            checkGroupAddress.Checked = false;
            checkGroupAddress.Enabled = true;
            checkInSum.Checked = false;
            checkInSum.Enabled = true;
            // An unknown type number leaves the group and in-sum boxes reset and enabled and the
            // address boxes as they were.
            if (!m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wEventType))
            {
                m_bInitAddressBoxes = false;
                return;
            }
            // Address boxes are usable only when the type's parameter address is station
            // sensitive; otherwise they are cleared and shown disabled.
            bool bEnableAddress = m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventType].m_parameter.m_parameterNumber.m_parameterAddress.m_bStationSensitive;
            foreach (CheckBox i in m_checkAddress)
            {
                i.Checked = false;
                if (bEnableAddress)
                {
                    i.Enabled = true;
                }
                else
                {
                    i.Enabled = false;
                }
            }
            foreach (var item in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings)
            {
                if (item.Value.m_wEventType == wEventType)
                {
                    // A mapping at 127 or above checks the group box, 128 also checks in-sum, and
                    // the loop stops because such a mapping covers all stations. A single mapping
                    // checks its own box and marks the group Indeterminate; example: mappings for
                    // 3 and 5 show boxes 3 and 5 checked with the group Indeterminate.
                    if (item.Value.m_bySlaveAddress >= 127)
                    {
                        checkGroupAddress.CheckState = CheckState.Checked;
                        //This will lead to correct checks by using 'ChangeMappedAddresses'
                        if (item.Value.m_bySlaveAddress == 128)
                        {
                            checkInSum.CheckState = CheckState.Checked;
                        }
                        break;
                    }
                    else
                    {
                        checkGroupAddress.CheckState = CheckState.Indeterminate;
                        m_checkAddress[item.Value.m_bySlaveAddress].Checked = true;
                    }
                }
            }
            m_bInitAddressBoxes = false;
        }

        /// <summary>
        /// Add or remove entry from selected event Type
        /// </summary>
        private void ChangeMappedAddresses()
        {
            // Writes the address box selection of the selected event type into the header; it
            // returns early during initialisation, group bulk changes and its own run, or when
            // there is no valid selection.
            if (m_bInitAddressBoxes || m_bAddressGroupIsChecked || m_bChangingMappedAddresses)
            {
                return;
            }
            if (listEvents.SelectedIndex < 0)
            {
                return;
            }
            UInt16 wEventTypeNumber = 0;
            if (m_lstTypeListNumbers.Count > listEvents.SelectedIndex)
            {
                wEventTypeNumber = m_lstTypeListNumbers[listEvents.SelectedIndex];
            }
            else
            {
                return;
            }

            // The re-entrancy flag is held from here to the end, because unchecking boxes below
            // can call this method again through the per-box handler.
            m_bChangingMappedAddresses = true;
            List<byte> lstAddressMapped = new List<byte>();
            for (byte i = 0; i < m_checkAddress.Length; i++)
            {
                if (m_checkAddress[i].Checked)
                {
                    lstAddressMapped.Add(i);
                }
            }
            // Mappings of other types with the same parameter kind that collide with the selection
            // are settled first, after one question: Yes deletes each of them, No takes the
            // colliding single addresses out of this selection and unchecks their boxes.
            List<EventDefinitions.EventMapping> lstDoubleUsedMappings = GetDoubleUsedMappings(wEventTypeNumber, lstAddressMapped);
            if (lstDoubleUsedMappings.Count > 0)
            {
                //List has entries
                DialogResult askResult = MessageBox.Show(MainDialog.Translate("Id_EventAddressConflict"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                foreach (EventDefinitions.EventMapping item in lstDoubleUsedMappings)
                {
                    if (askResult == DialogResult.Yes)
                    {
                        //Overwrite
                        m_mainDialog.m_eventLog.m_eventLogHeader.DeleteEventMapping(item.m_wNumber);
                        // When the deleted clash was a group mapping, the other type gets single
                        // mappings, copied from it, for every address not selected here, so it
                        // keeps the stations this type does not take. Example: selecting 0 to 9
                        // against another type's group mapping 127 deletes it and adds 117 single
                        // mappings for 10 to 126.
                        if (item.m_bySlaveAddress > 126)
                        {
                            //Restore group adress by single mappings
                            for (byte lIndRest = 0; lIndRest < m_checkAddress.Length; lIndRest++)
                            {
                                if (!lstAddressMapped.Contains(lIndRest))
                                {
                                    EventDefinitions.EventMapping restEventMapping = new EventDefinitions.EventMapping(item);
                                    restEventMapping.m_bySlaveAddress = lIndRest;
                                    bool bRestoreOk = m_mainDialog.m_eventLog.m_eventLogHeader.AddEventMapping(restEventMapping);
                                    if (!bRestoreOk)
                                    {
                                        NoMoreMappingsPossible();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //Ignore
                        if (lstAddressMapped.Contains(item.m_bySlaveAddress))
                        {
                            //Leave these mapped (maybe even group address), delete other ones
                            lstAddressMapped.Remove(item.m_bySlaveAddress);
                            // Unchecking can re-enter this method through the per-box handler, and
                            // the re-entrancy flag makes that call return at once; a colliding
                            // group mapping has no box, so on No it leaves the selection as it is.
                            m_checkAddress[item.m_bySlaveAddress].Checked = false;
                        }
                        //else already done
                    }
                }
            }
            //Delete any other mapping
            Dictionary<UInt16, EventDefinitions.EventMapping> tempDicMapping = new Dictionary<ushort, EventDefinitions.EventMapping>(m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings);
            // Walks a copy of the mappings because entries are deleted or changed inside the loop.
            // For this type, a stored mapping outside the selection is deleted and a selected one
            // is taken off the list, so only new addresses remain to add. Example: selection 0 to
            // 4 with stored 2 and 7 deletes 7, keeps 2 and leaves 0, 1, 3 and 4.
            foreach (var item in tempDicMapping)
            {
                if (item.Value.m_wEventType == wEventTypeNumber)
                {
                    // A full selection of 127 turns the first stored mapping into the group
                    // mapping, 128 with in-sum and 127 without, and empties the list; every
                    // further stored mapping of this type then fails the Contains test and is
                    // deleted.
                    if (lstAddressMapped.Count == 127)
                    {
                        //No single mappings required
                        EventDefinitions.EventMapping groupMapping1 = item.Value;
                        groupMapping1.m_bySlaveAddress = 127;
                        if (checkInSum.Checked)
                        {
                            groupMapping1.m_bySlaveAddress = 128;
                        }
                        m_mainDialog.m_eventLog.m_eventLogHeader.ChangeEventMapping(groupMapping1);
                        lstAddressMapped.Clear();
                    }
                    else if (!lstAddressMapped.Contains(item.Value.m_bySlaveAddress))
                    {
                        m_mainDialog.m_eventLog.m_eventLogHeader.DeleteEventMapping(item.Key);
                    }
                    else
                    {
                        lstAddressMapped.Remove(item.Value.m_bySlaveAddress);
                    }
                }
            }
            //Add new mappings
            if (lstAddressMapped.Count == 127)
            {
                //No single mappings required
                EventDefinitions.EventMapping groupMapping = new EventDefinitions.EventMapping();
                // Still 127 here means the type had no stored mapping to convert, so a new group
                // mapping is added with the same 127 or 128 choice.
                groupMapping.m_wEventType = wEventTypeNumber;
                groupMapping.m_bySlaveAddress = 127;
                if (checkInSum.Checked)
                {
                    groupMapping.m_bySlaveAddress = 128;
                }
                bool tempRet = m_mainDialog.m_eventLog.m_eventLogHeader.AddEventMapping(groupMapping);
                if (!tempRet)
                {
                    NoMoreMappingsPossible();
                }
                lstAddressMapped.Clear();
            }
            // Remaining addresses get single mappings; after the first refusal no more additions
            // are tried, and the refused address and all later ones are collected so their boxes
            // can be unchecked again.
            bool bRet = true;
            List<byte> lstCheckBoxCorrect = new List<byte>();
            foreach (byte byAddress in lstAddressMapped)
            {
                EventDefinitions.EventMapping addMapping = new EventDefinitions.EventMapping();
                addMapping.m_wEventType = wEventTypeNumber;
                addMapping.m_bySlaveAddress = byAddress;
                if (bRet)
                {
                    bRet = m_mainDialog.m_eventLog.m_eventLogHeader.AddEventMapping(addMapping);
                    if (!bRet)
                    {
                        NoMoreMappingsPossible();
                    }
                }
                //else: May occur by time delay. Adjust repaint mode off
                if (!bRet)
                {
                    lstCheckBoxCorrect.Add(byAddress);
                }
            }
            //Correct checked Boxes
            m_bInitAddressBoxes = true;
            // The init guard keeps these corrections from being written back, so the boxes end up
            // showing only the mappings actually stored.
            foreach (byte byAddress in lstCheckBoxCorrect)
            {
                m_checkAddress[byAddress].Checked = false;
            }
            m_bInitAddressBoxes = false;
            m_bChangingMappedAddresses = false;
        }

        /// <summary>
        /// Shows the translated limit message; the caller keeps running afterwards.
        /// </summary>
        private void NoMoreMappingsPossible()
        {
            //Max mappings dynamically reached
            MessageBox.Show(MainDialog.Translate("Id_NoMoreMappingsPossible"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Test if any mapping is already used for another event type
        /// </summary>
        private List<EventDefinitions.EventMapping> GetDoubleUsedMappings(UInt16 wEventNumber, List<byte> lstAddresses)
        {
            // Collects copies of colliding mappings from every other event type whose parameter
            // kind equals that of wEventNumber; an unknown number yields an empty list and the
            // type itself is skipped. Example: another type of the same kind mapped to 4 and 127
            // against a selection of 3 and 4 yields both mappings.
            List<EventDefinitions.EventMapping> retList = new List<EventDefinitions.EventMapping>();
            if (!m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes.ContainsKey(wEventNumber))
            {
                return retList;
            }
            EventDefinitions.eParameter eParameter = m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes[wEventNumber].m_parameter.m_eParameter;
            foreach (var item in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventTypes)
            {
                if (item.Value.m_wNumber == wEventNumber)
                {
                    continue;
                }
                if (item.Value.m_parameter.m_eParameter == eParameter)
                {
                    //Same kind of parameter (device, diagnosis alarm...)
                    foreach (var mapping in m_mainDialog.m_eventLog.m_eventLogHeader.m_dicEventMappings)
                    {
                        if (mapping.Value.m_wEventType == item.Value.m_wNumber)
                        {
                            // A group mapping (127, 128 or 255) covers every station, so it collides
                            // with any selection. A single mapping collides only when its address is
                            // selected here.
                            if (mapping.Value.m_bySlaveAddress > 126 || lstAddresses.Contains(mapping.Value.m_bySlaveAddress))
                            {
                                // The caller works with these copies after deleting the header
                                // entries they were made from, reading their address and building
                                // restore mappings from them.
                                EventDefinitions.EventMapping temp = new EventDefinitions.EventMapping(mapping.Value);
                                retList.Add(temp);
                            }
                            //ELse mapping will not collide
                        }
                    }
                }
                //else different kind... not interesting
            }
            return retList;
        }
        #endregion
    }
}
