//******************************Begin*Of*Imports**********************************
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
//*******************************End*Of*Imports***********************************

namespace velvaRix
{
    #region class TriggerSelection
    /// <summary>
    /// Generic dialog to select and deselect trigger events.
    /// </summary>
    public partial class TriggerSelection : DialogTranslationBase
    {
        #region class TriggerSelection: public types

        /// <summary>
        /// Each member is a single bit, so a whole selection fits in one uint (m_dwTrigger). LvlL
        /// through Flt use bits 0 to 24 and TlgCnt uses bit 31. The Description text is not shown
        /// to the user as it stands: it is a translation id, passed through
        /// EnumDescrConverter.GetEnumDescr and MainDialog.Translate to build each node's label.
        /// </summary>
        public enum eTrigger : uint
        {
            [Description("Id_eTrigger_LvlL")]
            LvlL = 1,
            [Description("Id_eTrigger_LvlH")]
            LvlH = 2,
            [Description("Id_eTrigger_Peak")]
            Peak = 4,
            [Description("Id_eTrigger_FE")]
            FE = 8,
            [Description("Id_eTrigger_PE")]
            PE = 16,
            [Description("Id_eTrigger_Noise")]
            Noise = 32,
            [Description("Id_eTrigger_BrL")]
            BrL = 64,
            [Description("Id_eTrigger_BrH")]
            BrH = 128,
            [Description("Id_eTrigger_Diag")]
            Diag = 256,
            [Description("Id_eTrigger_PSRR")]
            PSRR = 512,
            [Description("Id_eTrigger_XchgDwn")]
            XchgDwn = 1024,
            [Description("Id_eTrigger_XchgUp")]
            XchgUp = 2048,
            [Description("Id_eTrigger_SetPrm")]
            SetPrm = 4096,
            [Description("Id_eTrigger_PrblErr")]
            PrblErr = 8192,
            [Description("Id_eTrigger_Retry")]
            Retry = 16384,
            [Description("Id_eTrigger_TlgErr")]
            TlgErr = 32768,
            [Description("Id_eTrigger_tSynE")]
            tSynE = 65536,
            [Description("Id_eTrigger_TlgS")]
            TlgS = 131072,
            [Description("Id_eTrigger_TlgL")]
            TlgL = 262144,
            [Description("Id_eTrigger_LErE")]
            LErE = 524288,
            [Description("Id_eTrigger_SDE")]
            SDE = 1048576,
            [Description("Id_eTrigger_SAPE")]
            SAPE = 2097152,
            [Description("Id_eTrigger_CRCE")]
            CRCE = 4194304,
            [Description("Id_eTrigger_EDE")]
            EDE = 8388608,
            [Description("Id_eTrigger_Flt")]
            Flt = 16777216,
            [Description("Id_eTrigger_TlgCnt")]
            TlgCnt = 0x80000000,
        }
        #endregion class TriggerSelection: public types

        #region class TriggerSelection: constructors/dlg-init
        /// <summary>
        /// The trigger tree is not built here but in the Shown handler. This lets the caller set
        /// m_mainDialog, m_eType and m_dwTrigger after construction and before the dialog is
        /// displayed.
        /// </summary>
        public TriggerSelection()
        {
            InitializeComponent();
            m_lstDlgObjects.Add(this);
            m_lstDlgObjects.Add(buttonCancel);
            m_lstDlgObjects.Add(buttonOk);

            // At this point m_dicCheckTrigger is still empty, so only the base-class texts and the
            // select-all button text are set. Because m_bAllSelected starts false, the button
            // shows the "select all" label.
            OnLanguageChanged();
        }
        #endregion class TriggerSelection: constructors/dlg-init

        #region class TriggerSelection: events

        /// <summary>
        /// Runs when the dialog is first displayed. It picks the window icon from the owner's
        /// fieldbus type, then builds the tree and loads the current bitmask into it, in that
        /// order.
        /// </summary>
        private void TriggerSelection_Shown(object sender, EventArgs e)
        {
            // With no owner, and for fieldbus types not listed below, the form keeps its default
            // icon.
            if (m_mainDialog != null)
            {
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
                else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus))
                {
                    this.Icon = MainDialog.m_icoPA1Mon;
                }
                else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA) ||
                        (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA))
                {
                    this.Icon = MainDialog.m_icoPA2Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    this.Icon = MainDialog.m_icoPNMon;
                }
            }

            // The tree must exist before ShowTriggerSettings runs, because that method only walks
            // the node dictionary this call fills.
            InitTriggerTree();
            ShowTriggerSettings();
        }

        /// <summary>
        /// Only this path writes the checked state back into m_dwTrigger and sets
        /// m_bSettingsAccepted. Cancel closes without touching either, so the caller's previous
        /// mask survives.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            ApplyTriggerSettings();
            Close();
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Toggles every visible node, sub-triggers included, to the opposite of the current
        /// all-selected state.
        /// </summary>
        private void buttonAll_Click(object sender, EventArgs e)
        {
            // Suppresses the BeforeCheck and AfterCheck handlers. Without this, BeforeCheck would
            // cancel every programmatic check, because m_bNodeClicked is false here.
            m_bSelecting = true;
            foreach (KeyValuePair<eTrigger, TreeNode> kvp in m_dicCheckTrigger)
            {
                if (kvp.Value != null)
                {
                    if (m_bAllSelected)
                    {
                        kvp.Value.Checked = false;
                    }
                    else
                    {
                        kvp.Value.Checked = true;
                    }
                    // Child nodes of TlgErr are drawn in gray while TlgErr is checked, as a hint
                    // that they are locked. Their own Checked values are left unchanged.
                    if (kvp.Key == eTrigger.TlgErr)
                    {
                        foreach (TreeNode nd in kvp.Value.Nodes)
                        {
                            if (kvp.Value.Checked)
                            {
                                nd.ForeColor = SystemColors.GrayText;
                            }
                            else
                            {
                                nd.ForeColor = SystemColors.WindowText;
                            }
                        }
                    }
                }
            }
            m_bSelecting = false;
            // The flag is flipped only after the loop, so the whole loop works from the state the
            // user saw when clicking.
            m_bAllSelected = !m_bAllSelected;
            if (m_bAllSelected)
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_UnSelectAll");
            }
            else
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_SelectAll");
            }
        }
        /// <summary>
        /// Blocks every user collapse, so the expanded TlgErr branch always stays open. Collapses
        /// made while m_bSelecting is set are allowed.
        /// </summary>
        private void treeTrigger_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (m_bSelecting)
            {
                return;
            }
            e.Cancel = true;
        }
        /// <summary>
        /// Allows a check change from the user only while NodeMouseClick is toggling a node.
        /// Keyboard toggles and native checkbox changes are cancelled.
        /// </summary>
        private void treeTrigger_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (m_bSelecting)
            {
                return;
            }
            if (!m_bNodeClicked)
            {
                //Prevent check by the space button
                e.Cancel = true;
                return;
            }
            // InitTriggerTree adds the TlgErr key for every trigger type, so this indexer finds a
            // key. For eTECLRE the value is null, since TlgErr is hidden there, and the lock check
            // is skipped.
            if (m_dicCheckTrigger[eTrigger.TlgErr] != null)
            {
                if (m_dicCheckTrigger[eTrigger.TlgErr].Checked)
                {
                    foreach (TreeNode nd in m_dicCheckTrigger[eTrigger.TlgErr].Nodes)
                    {
                        if (nd == e.Node)
                        {
                            //Prevent check for sub nodes of Telegram Errors
                            e.Cancel = true;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps m_bAllSelected and the button label in step with a single user change, and regrays
        /// the TlgErr children when TlgErr itself changes.
        /// </summary>
        private void treeTrigger_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (m_bSelecting)
            {
                return;
            }
            // When everything was selected, only an uncheck can change the state, so no scan is
            // needed. Otherwise all visible nodes are rescanned, and one unchecked node is enough
            // to keep the flag false.
            if (m_bAllSelected)
            {
                if (!(e.Node.Checked))
                {
                    m_bAllSelected = false;
                }
            }           
            else
            {
                m_bAllSelected = true;
                foreach (KeyValuePair<eTrigger, TreeNode> kvp in m_dicCheckTrigger)
                {
                    if (kvp.Value != null)
                    {
                        if (!kvp.Value.Checked)
                        {
                            m_bAllSelected = false;
                            break;
                        }
                    }
                }
            }
            if (m_bAllSelected)
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_UnSelectAll");
            }
            else
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_SelectAll");
            }
            // The indexer always finds TlgErr, but for eTECLRE its value is null. That never
            // equals a real node, so the branch is skipped.
            if (e.Node == m_dicCheckTrigger[eTrigger.TlgErr])
            {
                foreach (TreeNode nd in e.Node.Nodes)
                {
                    if (e.Node.Checked)
                    {
                        nd.ForeColor = SystemColors.GrayText;
                    }
                    else
                    {
                        nd.ForeColor = SystemColors.WindowText;
                    }
                }
            }
        }
        /// <summary>
        /// All mouse-driven check changes go through here: a click anywhere on a node flips its
        /// check box.
        /// </summary>
        private void treeTrigger_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (m_bSelecting)
            {
                return;
            }
            // A click on a child of a checked TlgErr returns before anything changes, so locked
            // children cannot be toggled.
            if (m_dicCheckTrigger[eTrigger.TlgErr] != null)
            {
                if (m_dicCheckTrigger[eTrigger.TlgErr].Checked)
                {
                    foreach (TreeNode nd in m_dicCheckTrigger[eTrigger.TlgErr].Nodes)
                    {
                        if (nd == e.Node)
                        {
                            //Prevent check for sub nodes of Telegram Errors
                            return;
                        }
                    }
                }
            }
            // The flag is true only around the Checked assignment below. That assignment raises
            // BeforeCheck and AfterCheck synchronously, so BeforeCheck sees the flag and lets the
            // change through.
            m_bNodeClicked = true;
            e.Node.Checked = !e.Node.Checked;
            treeTrigger.SelectedNode = e.Node;
            m_bNodeClicked = false;
        }

        #endregion class TriggerSelection: events

        #region class TriggerSelection: private methods

        /// <summary>
        /// Builds the tree and fills m_dicCheckTrigger so that every eTrigger member gets a key,
        /// holding either its node or null when hidden. The single exception is eTECLRE, where the
        /// ten sub-triggers get no key at all because their TlgErr parent is hidden.
        /// </summary>
        private void InitTriggerTree()
        {
            // The order of this list sets the display order of the root nodes.
            List<eTrigger> lstTreeRoot = new List<eTrigger>();
            lstTreeRoot.Add(eTrigger.BrH);
            lstTreeRoot.Add(eTrigger.BrL);
            lstTreeRoot.Add(eTrigger.Noise);
            lstTreeRoot.Add(eTrigger.Peak);
            lstTreeRoot.Add(eTrigger.LvlH);
            lstTreeRoot.Add(eTrigger.LvlL);
            lstTreeRoot.Add(eTrigger.TlgErr);
            lstTreeRoot.Add(eTrigger.Retry);
            lstTreeRoot.Add(eTrigger.PrblErr);
            lstTreeRoot.Add(eTrigger.SetPrm);
            lstTreeRoot.Add(eTrigger.XchgUp);
            lstTreeRoot.Add(eTrigger.XchgDwn);
            lstTreeRoot.Add(eTrigger.PSRR);
            lstTreeRoot.Add(eTrigger.Diag);
            lstTreeRoot.Add(eTrigger.Flt);
            lstTreeRoot.Add(eTrigger.TlgCnt);

            // These ten triggers appear only as children of the TlgErr node. Together with the
            // sixteen roots they cover all 26 enum members.
            List<eTrigger> lstTreeSub = new List<eTrigger>();
            lstTreeSub.Add(eTrigger.tSynE);
            lstTreeSub.Add(eTrigger.TlgS);
            lstTreeSub.Add(eTrigger.TlgL);
            lstTreeSub.Add(eTrigger.LErE);
            lstTreeSub.Add(eTrigger.SDE);
            lstTreeSub.Add(eTrigger.SAPE);
            lstTreeSub.Add(eTrigger.CRCE);
            lstTreeSub.Add(eTrigger.EDE);
            lstTreeSub.Add(eTrigger.PE);
            lstTreeSub.Add(eTrigger.FE);
            // Set so that any check or collapse events raised while nodes are created and expanded
            // are ignored.
            m_bSelecting = true;
            foreach (eTrigger trigger in lstTreeRoot)
            {
                // eTECO hides Flt and TlgCnt, and eTECLRS hides TlgCnt. eTECLRE shows only Flt and
                // TlgCnt. Every other type, eTECIRF among them, shows all roots. Hidden triggers
                // are stored with a null node so that later lookups by key still succeed.
                switch (m_eType)
                {
                    case MainDialog.TriggerType.eTECO:
                        if ((trigger == eTrigger.Flt) ||
                            (trigger == eTrigger.TlgCnt))
                        {
                            //ECO does not use those trigger
                            m_dicCheckTrigger.Add(trigger, null);
                            continue;
                        }
                        break;
                    case MainDialog.TriggerType.eTECLRS:
                        if (trigger == eTrigger.TlgCnt)
                        {
                            m_dicCheckTrigger.Add(trigger, null);
                            continue;
                        }
                        break;
                    case MainDialog.TriggerType.eTECLRE:
                        if ((trigger != eTrigger.TlgCnt) &&
                            (trigger != eTrigger.Flt))
                        {
                            m_dicCheckTrigger.Add(trigger, null);
                            continue;
                        }
                        break;
                    default:
                        break;
                }
                // PrblErr is shown only for the seven Profibus PA types listed below. The
                // FoundationFieldbus types are not among them. This check dereferences
                // m_mainDialog, so the owner must be set for any type that reaches it.
                if (trigger == eTrigger.PrblErr)
                {
                    if ((m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profibus_PA_1) &&
                        (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profibus_PA_2) &&
                        (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA) &&
                        (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus) &&
                        (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA) &&
                        (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA) &&
                        (m_mainDialog.m_eFieldbusType != MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA))
                    {
                        m_dicCheckTrigger.Add(trigger, null);
                        continue;
                    }
                }
                // Worked example: eTECLRS on Profibus_DP hides TlgCnt and PrblErr. That gives 14
                // root nodes, plus the 10 TlgErr children.
                TreeNode tn = treeTrigger.Nodes.Add(MainDialog.Translate(EnumDescrConverter.GetEnumDescr(trigger)));
                tn.Checked = false;
                m_dicCheckTrigger.Add(trigger, tn);
                if (trigger == eTrigger.TlgErr)
                {
                    foreach (eTrigger subtrigger in lstTreeSub)
                    {
                        TreeNode tnsub = tn.Nodes.Add(MainDialog.Translate(EnumDescrConverter.GetEnumDescr(subtrigger)));
                        tnsub.Checked = false;
                        m_dicCheckTrigger.Add(subtrigger, tnsub);
                    }
                    // The branch is expanded once here, and BeforeCollapse keeps it open from then
                    // on.
                    tn.Expand();
                }
            }
            m_bSelecting = false;
        }
        /// <summary>
        /// Copies m_dwTrigger onto the visible nodes. Example: a mask of 0x00008001 checks LvlL (1)
        /// and TlgErr (32768), and then grays TlgErr's children.
        /// </summary>
        private void ShowTriggerSettings()
        {
            m_bSelecting = true;
            foreach (KeyValuePair<eTrigger, TreeNode> kvp in m_dicCheckTrigger)
            {
                if (kvp.Value != null)
                {
                    // Flt does not map straight to its own bit. For eTECLRS it uses 0x01000000,
                    // which is the value of eTrigger.Flt. For eTECLRE it uses 0x02000000, a bit
                    // that no eTrigger member defines. For any other type the Flt node is left
                    // unchecked and ignored.
                    if (kvp.Key == eTrigger.Flt)
                    {
                        switch (m_eType)
                        {
                            case MainDialog.TriggerType.eTECO:
                                continue;
                            case MainDialog.TriggerType.eTECIRF:
                                continue;
                            case MainDialog.TriggerType.eTECLRS:
                                if ((m_dwTrigger & 0x01000000) != 0)
                                {
                                    kvp.Value.Checked = true;
                                }
                                else
                                {
                                    kvp.Value.Checked = false;
                                    m_bAllSelected = false;
                                }
                                continue;
                            case MainDialog.TriggerType.eTECLRE:
                                if ((m_dwTrigger & 0x02000000) != 0)
                                {
                                    kvp.Value.Checked = true;
                                }
                                else
                                {
                                    kvp.Value.Checked = false;
                                    m_bAllSelected = false;
                                }
                                continue;
                            default:
                                continue;
                        }
                    }
                    if ((m_dwTrigger & (uint)kvp.Key) != 0)
                    {
                        kvp.Value.Checked = true;
                    }
                    else
                    {
                        kvp.Value.Checked = false;
                        // An unchecked node clears m_bAllSelected, but this method never raises
                        // the flag. The flag therefore keeps whatever value it had before this
                        // call.
                        m_bAllSelected = false;
                    }
                    if (kvp.Key == eTrigger.TlgErr)
                    {
                        foreach (TreeNode nd in kvp.Value.Nodes)
                        {
                            if (kvp.Value.Checked)
                            {
                                nd.ForeColor = SystemColors.GrayText;
                            }
                            else
                            {
                                nd.ForeColor = SystemColors.WindowText;
                            }
                        }
                    }
                }
            }
            m_bSelecting = false;
            if (m_bAllSelected)
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_UnSelectAll");
            }
            else
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_SelectAll");
            }
        }
        /// <summary>
        /// Rebuilds m_dwTrigger from nothing, so bits for hidden triggers, or for bits no node maps
        /// to, are dropped. Example: eTECLRE with Flt and TlgCnt checked gives 0x02000000 |
        /// 0x80000000 = 0x82000000.
        /// </summary>
        private void ApplyTriggerSettings()
        {
            m_dwTrigger = 0;
            foreach (KeyValuePair<eTrigger,TreeNode> kvp in m_dicCheckTrigger)
            {
                if (kvp.Value != null)
                {
                    if (kvp.Key == eTrigger.Flt)
                    {
                        switch (m_eType)
                        {
                            case MainDialog.TriggerType.eTECO:
                                continue;
                            case MainDialog.TriggerType.eTECIRF:
                                continue;
                            case MainDialog.TriggerType.eTECLRS:
                                // This mirrors the Flt mapping in ShowTriggerSettings, so a mask
                                // that is loaded and then applied without changes keeps its Flt
                                // bit for eTECLRS and eTECLRE.
                                if (kvp.Value.Checked)
                                {
                                    m_dwTrigger |= 0x01000000;
                                }
                                continue;
                            case MainDialog.TriggerType.eTECLRE:
                                if (kvp.Value.Checked)
                                {
                                    m_dwTrigger |= 0x02000000;
                                }
                                continue;
                            default:
                                continue;
                        }
                    }
                    if (kvp.Value.Checked)
                    {
                        // Sub-trigger bits are written from their own Checked state even while
                        // TlgErr is checked. The gray color does not clear them.
                        m_dwTrigger |= (uint)kvp.Key;
                    }
                }
            }
            // Callers can read this flag to tell an OK close from a Cancel close, since only the
            // OK path sets it.
            m_bSettingsAccepted = true;
        }
        #endregion class TriggerSelection: private methods

        #region class TriggerSelection: member variables
        public MainDialog m_mainDialog;
        /// <summary>
        /// This field is both the input and the output mask. ShowTriggerSettings reads it on Shown,
        /// and ApplyTriggerSettings overwrites it on OK.
        /// </summary>
        public uint m_dwTrigger;
        public int m_lLayer;
        public bool m_bSettingsAccepted;
        /// <summary>
        /// Selects which root triggers are shown and how the Flt node maps to bits.
        /// </summary>
        public MainDialog.TriggerType m_eType;

        /// <summary>
        /// Maps each trigger to its tree node, or to null when that trigger is hidden for the
        /// current type or fieldbus.
        /// </summary>
        private Dictionary<eTrigger, TreeNode> m_dicCheckTrigger = new Dictionary<eTrigger, TreeNode>();
        /// <summary>
        /// Sets both the direction of the next select-all click and the label on buttonAll.
        /// </summary>
        bool m_bAllSelected;
        bool m_bSelecting; //prevent events if a tree node is changed by the programm
        /// <summary>
        /// True only during the programmatic toggle in NodeMouseClick. BeforeCheck uses it to tell
        /// mouse changes from all others.
        /// </summary>
        bool m_bNodeClicked;
        #endregion class TriggerSelection: member variables

        #region class TriggerSelection: language support
        /// <summary>
        /// Because this method is declared with new rather than override, it runs only when called
        /// through a TriggerSelection reference, as the constructor does.
        /// </summary>
        public new void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Re-translates every visible node from its enum Description id, so the labels follow
            // a language switch. Hidden triggers, with a null node, are skipped.
            foreach (KeyValuePair<eTrigger, TreeNode> kvp in m_dicCheckTrigger)
            {
                if (kvp.Value != null)
                {
                    kvp.Value.Text = MainDialog.Translate(EnumDescrConverter.GetEnumDescr(kvp.Key));
                }
            }

            if (m_bAllSelected)
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_UnSelectAll");
            }
            else
            {
                buttonAll.Text = MainDialog.Translate("Id_TriggerSelection_SelectAll");
            }
        }
        #endregion class TriggerSelection: language support
    }
    #endregion class TriggerSelection
}
