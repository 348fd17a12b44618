/*
 * Provides a Windows Forms dialog for editing the filter settings held in a FilterDataFF object.
 * These settings cover address filters, DLL classes and priorities, DLL services, FAS services,
 * FMS classes and FMS services. The constructor maps each filter enum key to its control. The
 * Shown handler builds the two service trees from enum order, picks the icon and the visible tabs,
 * and then calls ShowFilterSettings to copy the data into the controls. ApplyFilterSettings copies
 * the controls back and sets the summary flags; OK, Apply and Save call it, and Load reads a file
 * and then calls ShowFilterSettings. Paired guard flags stop the cascading check events of the
 * check boxes, tree nodes and radio buttons from undoing one another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using jalreLin;

namespace velvaRix
{
    /// <summary>
    /// Works directly on m_filterData. A caller can replace that object, and set m_mainDialog,
    /// m_parent, m_dwShownTabs and m_bOnlineFilter, before the form is shown, because the Shown
    /// handler reads them all.
    /// </summary>
    public class FilterSelectionFF : DialogTranslationBase
    {
        /// <summary>
        /// Defines tabs that can be made invisible
        /// </summary>
        public enum eFilterTabs : uint
        {
            /// <summary>
            /// The three values are separate bits, so they can be combined in m_dwShownTabs. They
            /// are also the page codes kept in m_lLastFilterPage: 1 for address, 2 for DLL and 4
            /// for FMS.
            /// </summary>
            eTabAddress      = 0x00000001,
            eTabDLL          = 0x00000002,
            eTabFMS          = 0x00000004,
        }

        /// <summary>
        /// ShowFilterSettings reads this object and ApplyFilterSettings writes it. Load replaces
        /// its contents from a file, and Save writes it out.
        /// </summary>
        public FilterDataFF              m_filterData = new FilterDataFF(true);
        /// <summary>
        /// Used only to choose the window icon from the fieldbus type. When it is null, the default
        /// icon stays.
        /// </summary>
        public MainDialog                m_mainDialog = null;
        /// <summary>
        /// Apply passes the settings on only when this is a Telegram form. For any other form,
        /// Apply just updates m_filterData.
        /// </summary>
        public Form                      m_parent = null;
        public int                       m_lLayer = 1;
        /// <summary>
        /// Set to true at the end of ApplyFilterSettings, so OK and Save leave it true. The Apply
        /// button sets it back to false after handing the data over.
        /// </summary>
        public bool                      m_bSettingsAccepted = false;
        /// <summary>
        /// relates to the tabs that are shown
        /// this enables other service selection dialogs based on tabControl1
        /// </summary>
        public UInt32                    m_dwShownTabs = Convert.ToUInt32(eFilterTabs.eTabAddress);
        /// <summary>
        /// Maps each of the nine address fields to its "all" radio button. The two dictionaries
        /// below map the same keys to the "filter" radio and the text box, so one key finds all
        /// three controls of a row.
        /// </summary>
        private Dictionary<FilterDataFF.eFF_Address, RadioButton> m_dicRadioAddrAll = new Dictionary<FilterDataFF.eFF_Address, RadioButton>();
        private Dictionary<FilterDataFF.eFF_Address, RadioButton> m_dicRadioAddrFilter = new Dictionary<FilterDataFF.eFF_Address, RadioButton>();
        private Dictionary<FilterDataFF.eFF_Address, TextBox> m_dicTextAddrFilter = new Dictionary<FilterDataFF.eFF_Address, TextBox>();
        /// <summary>
        /// A null value marks an enum key that has no control. Every loop over these dictionaries
        /// skips nulls, so the stored value for such a key is neither shown nor overwritten.
        /// </summary>
        private Dictionary<eFF_DllClass, CheckBox> m_dicCheckDllClass = new Dictionary<eFF_DllClass, CheckBox>();
        private Dictionary<eFF_Priority, CheckBox> m_dicCheckPrio = new Dictionary<eFF_Priority, CheckBox>();
        /// <summary>
        /// Filled in the Shown handler rather than the constructor, because the tree nodes are
        /// created there. Each key gets a leaf node or null.
        /// </summary>
        private Dictionary<eFF_DllService, TreeNode> m_dicCheckDllService = new Dictionary<eFF_DllService, TreeNode>();
        private Dictionary<eFF_FASService, CheckBox> m_dicCheckFasService = new Dictionary<eFF_FASService, CheckBox>();
        private Dictionary<eFF_FMSClass, CheckBox> m_dicCheckFmsClass = new Dictionary<eFF_FMSClass, CheckBox>();
        /// <summary>
        /// Filled in the Shown handler like the DLL service map. Root nodes are not in it, only
        /// leaves.
        /// </summary>
        private Dictionary<eFF_FMSService, TreeNode> m_dicCheckFmsService = new Dictionary<eFF_FMSService, TreeNode>();
        /// <summary>
        /// Guard pair for the class boxes. The "all" flag is set while checkAllClasses writes every
        /// box, and the "single" flag is set while one box resets checkAllClasses. Each handler
        /// returns when the other's flag is set.
        /// </summary>
        private bool m_bAllClassesCheck = false;
        private bool m_bSingleClassCheck = false;
        /// <summary>
        /// Same guard pair for the DLL service tree: root writes to leaves against a leaf write to
        /// its root. ShowFilterSettings also sets the single flag while it recomputes the root
        /// states.
        /// </summary>
        private bool m_bAllDllCheck = false;
        private bool m_bSingleDllCheck = false;
        /// <summary>
        /// Same guard pair for the FMS service tree, which is used in the same way as the DLL pair.
        /// </summary>
        private bool m_bAllFmsCheck = false;
        private bool m_bSingleFmsCheck = false;
        /// <summary>
        /// Set while one address radio handler unchecks the partner radio, so the partner's
        /// CheckedChanged handler returns at once.
        /// </summary>
        private bool m_bChangingAddrRadio = false;
        /// <summary>
        /// Stays false until the Shown handler has filled both trees and shown the settings. Both
        /// AfterCheck handlers return while it is false, so node writes made during setup do not
        /// cascade.
        /// </summary>
        private bool m_bInitialized = false;
        /// <summary>
        /// When true, the Shown handler reduces the dialog to the DLL tab and hides the DLL service
        /// and priority groups.
        /// </summary>
        public bool m_bOnlineFilter = false;

        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        public FilterSelectionFF()
        {
            // Must run first, because every dictionary below stores references to controls that
            // this call creates.
            InitializeComponent();

            /* fill class dictionaries */
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eDestLink,      radioDestAddrLinkAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eDestNode,      radioDestAddrNodeAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eDestSelector,  radioDestAddrSelectorAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eSourceLink,    radioSourceAddrLinkAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eSourceNode,    radioSourceAddrNodeAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eSourceSelector, radioSourceAddrSelectorAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eSource2Link,   radioSourceAddr2LinkAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eSource2Node,   radioSourceAddr2NodeAll);
            m_dicRadioAddrAll.Add(FilterDataFF.eFF_Address.eSource2Selector, radioSourceAddr2SelectorAll);

            /* fill class dictionaries */
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eDestLink,      radioDestAddrLinkFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eDestNode,      radioDestAddrNodeFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eDestSelector,  radioDestAddrSelectorFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eSourceLink,    radioSourceAddrLinkFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eSourceNode,    radioSourceAddrNodeFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eSourceSelector,radioSourceAddrSelectorFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eSource2Link,   radioSourceAddr2LinkFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eSource2Node,   radioSourceAddr2NodeFilter);
            m_dicRadioAddrFilter.Add(FilterDataFF.eFF_Address.eSource2Selector, radioSourceAddr2SelectorFilter);

            /* fill class dictionaries */
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eDestLink,    textDestAddrLink);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eDestNode,    textDestAddrNode);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eDestSelector, textDestAddrSelector);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eSourceLink,  textSourceAddrLink);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eSourceNode,  textSourceAddrNode);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eSourceSelector, textSourceAddrSelector);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eSource2Link, textSourceAddr2Link);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eSource2Node, textSourceAddr2Node);
            m_dicTextAddrFilter.Add(FilterDataFF.eFF_Address.eSource2Selector, textSourceAddr2Selector);

            /* fill other class dictionaries */
            m_dicCheckDllClass.Add(eFF_DllClass.eEC1,   checkEC1);
            m_dicCheckDllClass.Add(eFF_DllClass.eEC2,   checkEC2);
            m_dicCheckDllClass.Add(eFF_DllClass.eDC1,   checkDC1);
            m_dicCheckDllClass.Add(eFF_DllClass.eDC2,   checkDC2);
            m_dicCheckDllClass.Add(eFF_DllClass.eRC1,   checkRC1);
            m_dicCheckDllClass.Add(eFF_DllClass.eRC2,   checkRC2);
            m_dicCheckDllClass.Add(eFF_DllClass.eCA1,   checkCA1);
            m_dicCheckDllClass.Add(eFF_DllClass.eCA2,   checkCA2);
            m_dicCheckDllClass.Add(eFF_DllClass.eCD1,   checkCD1);
            m_dicCheckDllClass.Add(eFF_DllClass.eCD2,   checkCD2);
            m_dicCheckDllClass.Add(eFF_DllClass.eED1,   checkED1);
            m_dicCheckDllClass.Add(eFF_DllClass.eED2,   checkED2);
            m_dicCheckDllClass.Add(eFF_DllClass.eDT1,   checkDT1);
            m_dicCheckDllClass.Add(eFF_DllClass.eDT2,   checkDT2);
            m_dicCheckDllClass.Add(eFF_DllClass.eDT3,   checkDT3);
            m_dicCheckDllClass.Add(eFF_DllClass.eDT4,   checkDT4);
            m_dicCheckDllClass.Add(eFF_DllClass.eDT5,   checkDT5);
            m_dicCheckDllClass.Add(eFF_DllClass.eSR,    checkSR);
            m_dicCheckDllClass.Add(eFF_DllClass.eCT,    checkCT);
            m_dicCheckDllClass.Add(eFF_DllClass.eTD,    checkTD);
            m_dicCheckDllClass.Add(eFF_DllClass.eRQ,    checkRQ);
            m_dicCheckDllClass.Add(eFF_DllClass.eRR,    checkRR);
            m_dicCheckDllClass.Add(eFF_DllClass.ePN,    checkPN);
            m_dicCheckDllClass.Add(eFF_DllClass.ePR,    checkPR);
            m_dicCheckDllClass.Add(eFF_DllClass.ePT,    checkPT);
            m_dicCheckDllClass.Add(eFF_DllClass.eES,    checkES);
            m_dicCheckDllClass.Add(eFF_DllClass.eRT,    checkRT);
            m_dicCheckDllClass.Add(eFF_DllClass.eRI,    checkRI);
            m_dicCheckDllClass.Add(eFF_DllClass.eCL,    checkCL);
            m_dicCheckDllClass.Add(eFF_DllClass.eTL,    checkTL);
            m_dicCheckDllClass.Add(eFF_DllClass.eWK,    checkWK);
            m_dicCheckDllClass.Add(eFF_DllClass.eIDLE,  checkIDLE);
            // eUnknown has no check box. The null value keeps it out of ShowFilterSettings,
            // ApplyFilterSettings and the all-classes loop.
            m_dicCheckDllClass.Add(eFF_DllClass.eUnknown, null);

            /* fill priority dictionary */
            m_dicCheckPrio.Add(eFF_Priority.eUR,    checkPrioUR);
            m_dicCheckPrio.Add(eFF_Priority.eNL,    checkPrioNL);
            m_dicCheckPrio.Add(eFF_Priority.eTA,     checkPrioTA);
            // eNone and eUnknown have no check box, so ApplyFilterSettings never changes their
            // stored priority values.
            m_dicCheckPrio.Add(eFF_Priority.eNone,    null);
            m_dicCheckPrio.Add(eFF_Priority.eUnknown,   null);

            /* fill FAS service dictionary */
            m_dicCheckFasService.Add(eFF_FASService.eUnknown,    null);
            m_dicCheckFasService.Add(eFF_FASService.eASC_REQ,     checkFasService1);
            m_dicCheckFasService.Add(eFF_FASService.eASC_RES,     checkFasService2);
            m_dicCheckFasService.Add(eFF_FASService.eASC_ERR,     checkFasService3);
            m_dicCheckFasService.Add(eFF_FASService.eABT,     checkFasService4);
            m_dicCheckFasService.Add(eFF_FASService.eDTC_REQ,     checkFasService5);
            m_dicCheckFasService.Add(eFF_FASService.eDTC_RES,     checkFasService6);
            m_dicCheckFasService.Add(eFF_FASService.eDTU,     checkFasService7);
            m_dicCheckFasService.Add(eFF_FASService.eSMK,     checkFasService8);

            /* fill FMS class dictionary */
            m_dicCheckFmsClass.Add(eFF_FMSClass.eUnknown,        null);
            m_dicCheckFmsClass.Add(eFF_FMSClass.eCRQ,        checkFmsClass1);
            m_dicCheckFmsClass.Add(eFF_FMSClass.eCRS,        checkFmsClass2);
            m_dicCheckFmsClass.Add(eFF_FMSClass.eCER,        checkFmsClass3);
            m_dicCheckFmsClass.Add(eFF_FMSClass.eUCF,        checkFmsClass4);
            m_dicCheckFmsClass.Add(eFF_FMSClass.eINI,        checkFmsClass5);
            m_dicCheckFmsClass.Add(eFF_FMSClass.eRJT,        checkFmsClass6);
            // eSMK has no check box here, although the SMK root in the FMS tree uses it as
            // its Tag.
            m_dicCheckFmsClass.Add(eFF_FMSClass.eSMK,      null);
 

            /* fill dialog controls' dictionary */
            m_lstDlgObjects.Add(tabAddress);
            m_lstDlgObjects.Add(tabDLL);

            m_lstDlgObjects.Add(buttonApply);
            m_lstDlgObjects.Add(buttonCancel);
            m_lstDlgObjects.Add(buttonOk);
            m_lstDlgObjects.Add(buttonLoad);
            m_lstDlgObjects.Add(buttonSave);
            // Tabpage DLL Services
            m_lstDlgObjects.Add(groupClasses);
            m_lstDlgObjects.Add(checkAllClasses);
            m_lstDlgObjects.Add(groupClassConnection);
            m_lstDlgObjects.Add(groupClassData);
            m_lstDlgObjects.Add(groupClassOthers);
            m_lstDlgObjects.Add(groupPriority);
            m_lstDlgObjects.Add(groupDllService);

            m_lstDlgObjects.Add(groupDestAddr);
            m_lstDlgObjects.Add(labelDestAddrLink);
            m_lstDlgObjects.Add(labelDestAddrNode);
            m_lstDlgObjects.Add(labelDestAddrSelector);
            m_lstDlgObjects.Add(radioDestAddrLinkAll);
            m_lstDlgObjects.Add(radioDestAddrNodeAll);
            m_lstDlgObjects.Add(radioDestAddrSelectorAll);
            m_lstDlgObjects.Add(groupSourceAddr);
            m_lstDlgObjects.Add(labelSourceAddrLink);
            m_lstDlgObjects.Add(labelSourceAddrNode);
            m_lstDlgObjects.Add(labelSourceAddrSelector);
            m_lstDlgObjects.Add(radioSourceAddrLinkAll);
            m_lstDlgObjects.Add(radioSourceAddrNodeAll);
            m_lstDlgObjects.Add(radioSourceAddrSelectorAll);
            m_lstDlgObjects.Add(groupSourceAddr2);
            m_lstDlgObjects.Add(labelSourceAddr2Link);
            m_lstDlgObjects.Add(labelSourceAddr2Node);
            m_lstDlgObjects.Add(labelSourceAddr2Selector);
            m_lstDlgObjects.Add(radioSourceAddr2LinkAll);
            m_lstDlgObjects.Add(radioSourceAddr2NodeAll);
            m_lstDlgObjects.Add(radioSourceAddr2SelectorAll);

            m_lstDlgObjects.Add(groupFasService);
            m_lstDlgObjects.Add(groupFmsClass);
            m_lstDlgObjects.Add(groupFmsService);
            m_lstDlgObjects.Add(labelAddrHint);

            // Runs the base translation and sets the window title once, before the form is shown.
            OnLanguageChanged();
        }


        /// <summary>
        /// when dialog is shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterSelectionFF_Shown(object sender, EventArgs e)
        {
            // Bit mask of the tabs to keep. It is built below and then tested bit by bit to remove
            // tabs.
            UInt32                      dwFilterTabs = 0;
            Array                       arrItems;


            // Shown is raised only the first time a form is displayed, so the tree and dictionary
            // setup below runs once for each instance.
            this.Text = MainDialog.Translate("Id_FilterSelectionFF");

            // A fieldbus type that matches no branch, or a null m_mainDialog, leaves the icon as
            // it was.
            if (m_mainDialog != null)
            {
                if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP)
                {
                    Icon = MainDialog.m_icoDPMon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_DP_Repeater)
                {
                    Icon = MainDialog.m_icoDPMonRep;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
                {
                    Icon = MainDialog.m_icoPbMaster;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1    ||
                         m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                         m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
                         m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                {
                    Icon = MainDialog.m_icoPA1Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2  ||
                         m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2 ||
                         m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
                         m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
                         m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                {
                    Icon = MainDialog.m_icoPA2Mon;
                }
                else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    Icon = MainDialog.m_icoPNMon;
                }
            }

            /* start with all tabs */
            dwFilterTabs = Convert.ToUInt32(eFilterTabs.eTabAddress
                                          | eFilterTabs.eTabDLL | eFilterTabs.eTabFMS);

            /* select the last used filter page */
            switch (m_filterData.m_lLastFilterPage)
            {
                case 1:        // address tab
                    tabDllServices.SelectedTab = tabAddress;
                    break;
                case 2:        // dll tab
                    tabDllServices.SelectedTab = tabDLL;
                    break;
                case 4:        // fms tab
                    tabDllServices.SelectedTab = tabFMS;
                    break;
                default:
                    tabDllServices.SelectedTab = tabAddress;
                    m_filterData.m_lLastFilterPage = (int)(eFilterTabs.eTabAddress);
                    break;
            }

            /* add the tabs that should be shown */
            dwFilterTabs |= m_dwShownTabs;
            if (m_bOnlineFilter)
            {
                // Replaces the whole mask with the DLL bit (2), so the address and FMS tabs are
                // removed below. The DLL tab is selected first.
                dwFilterTabs = Convert.ToUInt32(eFilterTabs.eTabDLL);
                tabDllServices.SelectedTab = tabDLL;
                groupDllService.Visible = false;
                groupPriority.Visible = false;
            }

            /* remove all the tabs that should */
            if ((dwFilterTabs & Convert.ToUInt32(eFilterTabs.eTabAddress)) == 0)
            {
                // Removing the page from the tab control's Controls collection takes the tab out
                // of the dialog for the rest of this instance.
                tabDllServices.Controls.Remove(tabAddress);
            }
            if ((dwFilterTabs & Convert.ToUInt32(eFilterTabs.eTabDLL)) == 0)
            {
                tabDllServices.Controls.Remove(tabDLL);
            }
            if ((dwFilterTabs & Convert.ToUInt32(eFilterTabs.eTabFMS)) == 0)
            {
                tabDllServices.Controls.Remove(tabFMS);
            }

            /* translate the FAS service checkboxes */
            checkFasService1.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eASC_REQ);
            checkFasService2.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eASC_RES);
            checkFasService3.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eASC_ERR);
            checkFasService4.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eABT);
            checkFasService5.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eDTC_REQ);
            checkFasService6.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eDTC_RES);
            checkFasService7.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eDTU);
            checkFasService8.Text   = EnumDescrConverter.GetEnumDescr(eFF_FASService.eSMK);

            /* translate the fms class checkboxes */
            checkFmsClass1.Text   = EnumDescrConverter.GetEnumDescr(eFF_FMSClass.eCRQ);
            checkFmsClass2.Text   = EnumDescrConverter.GetEnumDescr(eFF_FMSClass.eCRS);
            checkFmsClass3.Text   = EnumDescrConverter.GetEnumDescr(eFF_FMSClass.eCER);
            checkFmsClass4.Text   = EnumDescrConverter.GetEnumDescr(eFF_FMSClass.eUCF);
            checkFmsClass5.Text   = EnumDescrConverter.GetEnumDescr(eFF_FMSClass.eINI);
            checkFmsClass6.Text   = EnumDescrConverter.GetEnumDescr(eFF_FMSClass.eRJT);


            /* init dll service treeview */
            TreeNode            itmServices = null;
            // Enum.GetValues returns the members sorted by value, and the tree layout depends on
            // that order. Members sorted before eProbeResponse get a null entry and no node. Every
            // member from eProbeResponse on becomes a child of the one root. The eProbeResponse
            // member itself is also added as the first child, because the root already exists when
            // it is inserted.
            arrItems = Enum.GetValues(typeof(eFF_DllService));
            foreach (eFF_DllService iterSrv  in arrItems)
            {
                // Neither member gets a node. eAddressReport is carried by the
                // eAddressReportAdditional node instead. ShowFilterSettings shows that node
                // checked when either member is set, and ApplyFilterSettings writes the same value
                // to both.
                if ((iterSrv == eFF_DllService.eUnknown) || (iterSrv == eFF_DllService.eAddressReport))
                {
                    m_dicCheckDllService.Add(iterSrv, null);
                }
                else
                {
                    switch (iterSrv)
                    {
                        case eFF_DllService.eProbeResponse:
                            /* add a root item "DLL Support Services" */
                            itmServices = treeDllServices.Nodes.Add("DLL Support Services");
                            // treeDllServices_AfterCheck compares Tag.ToString() with "branch" to
                            // tell the root from a leaf. Leaves carry their enum value as Tag
                            // instead.
                            itmServices.Tag = "branch";
                            break;
                    }

                    if (itmServices != null)
                    {
                        // The node text comes from the enum description, and the Tag stores the
                        // enum value for identification.
                        TreeNode itmNew = itmServices.Nodes.Add(EnumDescrConverter.GetEnumDescr(iterSrv));
                        itmNew.Checked = false;
                        itmNew.Tag = iterSrv;
                        m_dicCheckDllService.Add(iterSrv, itmNew);
                    }
                    else
                    {
                        m_dicCheckDllService.Add(iterSrv, null);
                    }
                }
            }
            // Together with the AfterCollapse handler, which expands any collapsed node again,
            // this keeps the tree fully open. The designer also hides the plus and minus signs.
            treeDllServices.ExpandAll();
            // Nodes[0] throws ArgumentOutOfRangeException if no root was created, so
            // eFF_DllService needs its eProbeResponse member.
            treeDllServices.SelectedNode = treeDllServices.Nodes[0];

            /* init fms service treeview */
            TreeNode            itmFmsServices = null;
            {
                // Same ordering rule as the DLL tree. Each root marker (eStatus,
                // eInformationReport, eReject, eInitiateRequest, eClockMessage) opens a
                // new root and is itself added as that root's first child. The members that follow
                // belong to that root until the next marker. Members sorted before the first
                // marker get a null entry and no node.
                arrItems = Enum.GetValues(typeof(eFF_FMSService));
                foreach (eFF_FMSService iterSrv in arrItems)
                {
                    if (iterSrv == eFF_FMSService.eUnknown)
                    {
                        m_dicCheckFmsService.Add(iterSrv, null);
                    }
                    else
                    {
                        switch (iterSrv)
                        {
                            case eFF_FMSService.eStatus:
                                /* add a root item "Confirmed Services" */
                                itmFmsServices = treeFmsServices.Nodes.Add("Confirmed Services");
                                // Each FMS root is tagged with an eFF_FMSClass value, and
                                // treeFmsServices_AfterCheck treats any node whose Tag has that
                                // type as a root. Leaves are tagged with eFF_FMSService.
                                itmFmsServices.Tag = eFF_FMSClass.eCRQ;
                                break;

                            case eFF_FMSService.eInformationReport:
                                /* add a root item "Unconfirmed Services" */
                                itmFmsServices = treeFmsServices.Nodes.Add("Unconfirmed Services");
                                itmFmsServices.Tag = eFF_FMSClass.eUCF;
                                break;

                            case eFF_FMSService.eReject:
                                /* add a root item "Reject Services" */
                                itmFmsServices = treeFmsServices.Nodes.Add("Reject Services");
                                itmFmsServices.Tag = eFF_FMSClass.eRJT;
                                break;

                            case eFF_FMSService.eInitiateRequest:
                                /* add a root item "Initiate Services" */
                                itmFmsServices = treeFmsServices.Nodes.Add("Initiate Services");
                                itmFmsServices.Tag = eFF_FMSClass.eINI;
                                break;

                            case eFF_FMSService.eClockMessage:
                                /* add a root item "SMK Services" */
                                itmFmsServices = treeFmsServices.Nodes.Add("SMK Services");
                                itmFmsServices.Tag = eFF_FMSClass.eSMK;
                                break;
                            default:
                                /* dont insert any root item */
                                break;
                        }

                        if (itmFmsServices != null)
                        {
                            // Adds the leaf under the most recently created root, so the members
                            // that follow a marker in value order share its branch.
                            TreeNode itmNew = itmFmsServices.Nodes.Add(EnumDescrConverter.GetEnumDescr(iterSrv));
                            itmNew.Checked = false;
                            itmNew.Tag = iterSrv;
                            m_dicCheckFmsService.Add(iterSrv, itmNew);
                        }
                        else
                        {
                            m_dicCheckFmsService.Add(iterSrv, null);
                        }
                    }
                }
            }
            treeFmsServices.ExpandAll();
            // Like the DLL tree, this needs at least one root. At least one of the five marker
            // members must come after a non-eUnknown member, or be present at all.
            treeFmsServices.SelectedNode = treeFmsServices.Nodes[0];

            // Runs before m_bInitialized is set, so the node writes inside it do not trigger the
            // tree cascade handlers.
            ShowFilterSettings();

            m_bInitialized = true;
        }


        /// <summary>
        /// load filter settings from a file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            // The file filter string and the title come from the translation table.
            OpenFileDialog          dlgFile = new OpenFileDialog();


            dlgFile.Title = MainDialog.Translate("Id_FilterFileText");
            dlgFile.Filter = MainDialog.Translate("Id_FilterFiles");

            if (dlgFile.ShowDialog() == DialogResult.OK)
            {
                /* open filename for read access */
                BinaryReader            binReader = new BinaryReader(dlgFile.OpenFile());
                if (binReader != null)
                {
                    /* load filter settings */
                    try
                    {
                        // Exceptions from loading are caught and only traced when logging is on.
                        // The user sees no message.
                        m_filterData.LoadFilterData(binReader, true);
                    }
                    catch (Exception ex)
                    {
                        if (MainDialog.m_bLogging == true)
                        {
                            Trace.WriteLine(String.Format("isFieldDiag:    Error when loading filter settings: {0}", ex.Message));
                        }
                    }

                    /* close file again */
                    binReader.Close();

                    /* show filter settings */
                    ShowFilterSettings();
                }
            }
        }

        
        /// <summary>
        /// save filter settings to a file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            /* get the enabled checkbox settings to the filter data object */
            ApplyFilterSettings();

            SaveFileDialog          dlgFile = new SaveFileDialog();


            dlgFile.Title = MainDialog.Translate("Id_FilterFileText");
            dlgFile.Filter = MainDialog.Translate("Id_FilterFiles2");

            if (dlgFile.ShowDialog() == DialogResult.OK)
            {
                /* open filename for write access */
                BinaryWriter            binWriter = new BinaryWriter(dlgFile.OpenFile());
                if (binWriter != null)
                {
                    /* save filter settings */
                    m_filterData.SaveFilterData(binWriter);

                    /* close file again */
                    binWriter.Close();
                }
            }
        }

        
        /// <summary>
        /// closes this dialog and stores filter settings in telegram dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Copies the controls into m_filterData and leaves m_bSettingsAccepted true for
            // whoever reads it after the form closes.
            ApplyFilterSettings();
            this.Close();
        }

        
        /// <summary>
        /// closes this dialog without storing filter settings in telegram dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Does not call ApplyFilterSettings and does not touch m_bSettingsAccepted, so the
            // flag keeps the value left by an earlier Save, Apply or OK.
            this.Close();
        }

        
        /// <summary>
        /// stores filter settings in telegram dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Updates m_filterData before the Telegram form is asked to take it over.
            ApplyFilterSettings();
            if (m_parent is Telegram)
            {
                Telegram            dlgTele = (Telegram)m_parent;
                /* get filter data from dialog */
                dlgTele.m_dlgFilter_FormClosing(null, null);
            }
            // After Apply the flag is false until OK or Save sets it again.
            m_bSettingsAccepted = false;
        }

        
        /// <summary>
        /// enables saving the last tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the page code of the selected tab (1, 2 or 4), so the next Shown call can
            // reopen it. Any other tab, including none, stores -1.
            if (tabDllServices.SelectedTab == tabAddress)
            {
                m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabAddress;
            }
            else if (tabDllServices.SelectedTab == tabDLL)
            {
                m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabDLL;
            }
            else if (tabDllServices.SelectedTab == tabFMS)
            {
                m_filterData.m_lLastFilterPage = (int)eFilterTabs.eTabFMS;
            }
            else
            {
                m_filterData.m_lLastFilterPage = -1;
            }
        }

        
        /// <summary>
        /// uncheck "all" when a single box is unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkClass_CheckedChanged(object sender, System.EventArgs e)
        {
            /* if a check all is running, don't change the value */
            if (m_bAllClassesCheck)
            {
                // Returns while checkAllClasses_CheckedChanged is writing every class box, so that
                // loop does not turn the "all" box indeterminate.
                return;
            }

            /* don't care about other check box events */
            m_bSingleClassCheck = true;
            // Any CheckedChanged raised on checkAllClasses by these two writes is ignored, because
            // m_bSingleClassCheck is set. That keeps the other class boxes unchanged. The net
            // effect is that changing any single class box leaves the "all" box indeterminate.
            checkAllClasses.Checked = false;
            checkAllClasses.CheckState = CheckState.Indeterminate;
            m_bSingleClassCheck = false;
        }

        
        /// <summary>
        /// no action on priority change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkPrio_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        
        /// <summary>
        /// check/uncheck all items of the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkAllClasses_CheckedChanged(object sender, System.EventArgs e)
        {
            /* if a check all is running, don't change the value */
            if (m_bSingleClassCheck)
            {
                // Returns while checkClass_CheckedChanged is resetting this box, so that reset
                // does not overwrite every class box.
                return;
            }

            // Set while every class box is written, so checkClass_CheckedChanged returns for each
            // one and checkAllClasses does not turn Indeterminate partway through the loop. The
            // null entry for eUnknown is skipped.
            m_bAllClassesCheck = true;
            foreach (KeyValuePair<eFF_DllClass, CheckBox> iterChkBox in m_dicCheckDllClass)
            {
                if (iterChkBox.Value != null)
                {
                    // For example, checking the "all" box sets all thirty-two class boxes to
                    // checked, and unchecking it clears them all.
                    iterChkBox.Value.Checked = checkAllClasses.Checked;
                }
            }
            m_bAllClassesCheck = false;
        }


        /// <summary>
        /// enable/disable text edit control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioAll_Click(object sender, System.EventArgs e)
        {
            // These radios have AutoCheck set to false, so a click does not change them by itself.
            // This handler finds the clicked button's row by reference and sets the row's pair by
            // hand.
            foreach (KeyValuePair<FilterDataFF.eFF_Address, RadioButton> iterRadio in m_dicRadioAddrAll)
            {
                if ((RadioButton)sender == iterRadio.Value)
                {
                    // Unchecking the filter radio first raises its CheckedChanged, which returns
                    // because that radio is now unchecked. Checking the "all" radio then runs
                    // radioAll_CheckedChanged, which makes the text box read-only.
                    m_dicRadioAddrFilter[iterRadio.Key].Checked = false;
                    m_dicRadioAddrAll[iterRadio.Key].Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// enable/disable text edit control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioFilter_Click(object sender, System.EventArgs e)
        {
            // Mirror of radioAll_Click. It finds the row of the clicked filter radio and moves the
            // pair to the filter state.
            foreach (KeyValuePair<FilterDataFF.eFF_Address, RadioButton> iterRadio in m_dicRadioAddrFilter)
            {
                if ((RadioButton)sender == iterRadio.Value)
                {
                    // Checking the filter radio runs radioFilter_CheckedChanged, which makes the
                    // row's text box editable.
                    m_dicRadioAddrAll[iterRadio.Key].Checked = false;
                    m_dicRadioAddrFilter[iterRadio.Key].Checked = true;
                    break;
                }
            }
        }

        
        /// <summary>
        /// enable/disable text edit control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bChangingAddrRadio == true)
            {
                return;
            }

            foreach (KeyValuePair<FilterDataFF.eFF_Address, RadioButton> iterRadio in m_dicRadioAddrAll)
            {
                if ((RadioButton)sender == iterRadio.Value)
                {
                    // Only the button that becomes checked acts. The event raised when a radio is
                    // unchecked does nothing.
                    if (iterRadio.Value.Checked == false) return;

                    /* uncheck on change event */
                    m_bChangingAddrRadio = true;
                    // Keeps the pair exclusive when the "all" radio is checked from code, for
                    // example by ShowFilterSettings. The guard flag stops the partner's handler
                    // from reacting.
                    m_dicRadioAddrFilter[iterRadio.Key].Checked = false;
                    m_bChangingAddrRadio = false;

                    /* remove text for all or disable text */
                    m_dicTextAddrFilter[iterRadio.Key].ReadOnly = true;
                    break;
                }
            }
        }

        
        /// <summary>
        /// enable/disable text edit control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioFilter_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_bChangingAddrRadio == true)
            {
                return;
            }

            foreach (KeyValuePair<FilterDataFF.eFF_Address, RadioButton> iterRadio in m_dicRadioAddrFilter)
            {
                if ((RadioButton)sender == iterRadio.Value)
                {
                    // Same rule as radioAll_CheckedChanged: the event from the button being
                    // unchecked is ignored.
                    if (iterRadio.Value.Checked == false) return;

                    /* uncheck on change event */
                    m_bChangingAddrRadio = true;
                    m_dicRadioAddrAll[iterRadio.Key].Checked = false;
                    m_bChangingAddrRadio = false;

                    /* remove text for all or disable text */
                    m_dicTextAddrFilter[iterRadio.Key].ReadOnly = false;
                    break;
                }
            }
        }


        /// <summary>
        /// prevent from collapsing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeFmsServices_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            /* expand when collapsing */
            e.Node.Expand();
        }

        
        /// <summary>
        /// prevent from collapsing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeDllServices_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            /* expand when collapsing */
            e.Node.Expand();
        }

        
        /// <summary>
        /// synchronize states
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeFmsServices_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Ignores node writes made while the Shown handler builds the tree and shows the first
            // settings.
            if (!m_bInitialized)
            {
                return;
            }

            // A root was toggled. This pushes its state to every child unless the write came from
            // a leaf resetting this root.
            if (e.Node.Tag is eFF_FMSClass)
            {
                /* if a check all is running, don't change the value */
                if (m_bSingleFmsCheck == true)
                {
                    return;
                }

                // While the flag is set, each child's AfterCheck returns early, so a child cannot
                // reset the root partway through the loop.
                m_bAllFmsCheck = true;
                foreach (TreeNode iterNode in e.Node.Nodes)
                {
                    iterNode.Checked = e.Node.Checked;
                }
                m_bAllFmsCheck = false;
            }
            else
            {
                /* if a check all is running, don't change the value */
                if (m_bAllFmsCheck == true)
                {
                    return;
                }

                m_bSingleFmsCheck = true;
                // Any leaf change, whether it checks or unchecks, clears its root's check. The
                // root's own handler returns under the single-check flag, so the sibling leaves
                // keep their states. For example, if a root with four checked children loses one
                // child, the root ends unchecked and three children stay checked.
                e.Node.Parent.Checked = false;
                m_bSingleFmsCheck = false;
            }
        }

        
        /// <summary>
        /// synchronize states
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeDllServices_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!m_bInitialized)
            {
                return;
            }

            // Every node has a non-null Tag: the root has the string "branch" and each leaf has
            // its enum value. So ToString always has a value to compare.
            if (e.Node.Tag.ToString() == "branch")
            {
                /* if a check all is running, don't change the value */
                if ((m_bSingleDllCheck == true))
                {
                    return;
                }

                // Same cascade as in the FMS tree: each child takes the root's state, and the
                // children's handlers return early.
                m_bAllDllCheck = true;
                foreach (TreeNode iterNode in e.Node.Nodes)
                {
                   iterNode.Checked = e.Node.Checked;
                }
                m_bAllDllCheck = false;
            }
            else
            {
                /* if a check all is running, don't change the value */
                if (m_bAllDllCheck == true)
                {
                    return;
                }

                m_bSingleDllCheck = true;
                // Clears the root whenever any leaf changes. The root is shown checked again only
                // by a root click or by the recompute in ShowFilterSettings.
                e.Node.Parent.Checked = false;
                m_bSingleDllCheck = false;
            }
        }


        /// <summary>
        /// shows the settings read from telegram form in dialog controls
        /// </summary>
        private void ShowFilterSettings()
        {
            /* copy from containers into visible dialog controls based on selected states */
            foreach (KeyValuePair<FilterDataFF.eFF_Address, bool> iterAddress in m_filterData.m_dicFilterAddress)
            {
                // Value true means the address is filtered, so the filter radio is checked. That
                // runs radioFilter_CheckedChanged, which makes the text box editable; for false,
                // the "all" radio is checked and the text box becomes read-only.
                if (iterAddress.Value == true)
                {
                    m_dicRadioAddrAll[iterAddress.Key].Checked = false;
                    m_dicRadioAddrFilter[iterAddress.Key].Checked = true;
                }
                else
                {
                    m_dicRadioAddrAll[iterAddress.Key].Checked = true;
                    m_dicRadioAddrFilter[iterAddress.Key].Checked = false;
                }

                // The stored string is shown in both modes. The lookup throws a
                // KeyNotFoundException if the string map lacks a key that the address map has.
                m_dicTextAddrFilter[iterAddress.Key].Text = m_filterData.m_dicFilterAddressString[iterAddress.Key];
            }

            foreach (KeyValuePair<eFF_DllClass, CheckBox> iterDllClass in m_dicCheckDllClass)
            {
                // Setting a class box raises checkClass_CheckedChanged whenever the value changes,
                // which leaves checkAllClasses indeterminate. This method never sets
                // checkAllClasses itself.
                if (iterDllClass.Value != null)
                {
                    // The indexer throws a KeyNotFoundException unless the filter data has an
                    // entry for every class that has a box.
                    if (m_filterData.m_dicFilterDllClass[iterDllClass.Key] == true)
                    {
                        iterDllClass.Value.Checked = true;
                    }
                    else
                    {
                        iterDllClass.Value.Checked = false;
                    }
                }
            }

            foreach (KeyValuePair<eFF_Priority, CheckBox> iterPriority in m_dicCheckPrio)
            {
                if (iterPriority.Value != null)
                {
                    if (m_filterData.m_dicFilterPriority[iterPriority.Key] == true)
                    {
                        iterPriority.Value.Checked = true;
                    }
                    else
                    {
                        iterPriority.Value.Checked = false;
                    }
                }
            }

            foreach (KeyValuePair<eFF_DllService, TreeNode> iterDllService in m_dicCheckDllService)
            {
                // After setup, each leaf write here runs treeDllServices_AfterCheck, which clears
                // the leaf's root. The loop further down then recomputes every root.
                if (iterDllService.Value != null)
                {
                    if (m_filterData.m_dicFilterDllService[iterDllService.Key] == true)
                    {
                        iterDllService.Value.Checked = true;
                    }
                    else
                    {
                        iterDllService.Value.Checked = false;

                        /* special checkbox for coupled dll services 30 and 31 */
                        if ((iterDllService.Key == eFF_DllService.eAddressReportAdditional) && (m_filterData.m_dicFilterDllService[eFF_DllService.eAddressReport] == true))
                            iterDllService.Value.Checked = true;
                    }
                }
            }

            /* set the root item of the dll treeview */
            foreach (TreeNode iterService in treeDllServices.Nodes)
            {
                // A root is shown checked only if all of its children are checked. For example,
                // three children with one unchecked give false. A root with no children stays
                // true, because the inner loop never runs.
                Boolean     fAllChecked = true;
                foreach (TreeNode iterChildNode in iterService.Nodes)
                {
                    if (iterChildNode.Checked == false)
                    {
                        fAllChecked = false;
                        break;
                    }
                }
                // With the single-check flag set, the root's AfterCheck returns, so this recompute
                // does not push the root state back onto its children.
                m_bSingleDllCheck = true;
                iterService.Checked = fAllChecked;
                m_bSingleDllCheck = false;
            }


            foreach (KeyValuePair<eFF_FASService, CheckBox> iterFasService in m_dicCheckFasService)
            {
                // eUnknown has no box. The other eight boxes each show one stored FAS flag.
                if (iterFasService.Value != null)
                {
                    if (m_filterData.m_dicFilterFasService[iterFasService.Key] == true)
                    {
                        iterFasService.Value.Checked = true;
                    }
                    else
                    {
                        iterFasService.Value.Checked = false;
                    }
                }
            }

            foreach (KeyValuePair<eFF_FMSClass, CheckBox> iterFmsClass in m_dicCheckFmsClass)
            {
                // The FMS class flags are read only for the six classes with a box. eUnknown and
                // eSMK are left out.
                if (iterFmsClass.Value != null)
                {
                    if (m_filterData.m_dicFilterFmsClass[iterFmsClass.Key] == true)
                    {
                        iterFmsClass.Value.Checked = true;
                    }
                    else
                    {
                        iterFmsClass.Value.Checked = false;
                    }
                }
            }

            foreach (KeyValuePair<eFF_FMSService, TreeNode> iterFmsService in m_dicCheckFmsService)
            {
                // As in the DLL tree, each leaf write after setup clears its root through the
                // AfterCheck handler. Roots are recomputed after this loop.
                if (iterFmsService.Value != null)
                {
                    if (m_filterData.m_dicFilterFmsService[iterFmsService.Key] == true)
                    {
                        iterFmsService.Value.Checked = true;
                    }
                    else
                    {
                        iterFmsService.Value.Checked = false;
                    }
                }
            }

            /* set the root items of the fms treeview */
            foreach (TreeNode iterService in treeFmsServices.Nodes)
            {
                Boolean fAllChecked = true;
                foreach (TreeNode iterChildNode in iterService.Nodes)
                {
                    if (iterChildNode.Checked == false)
                    {
                        fAllChecked = false;
                        break;
                    }
                }
                // Same recompute as for the DLL tree. The guard flag keeps the FMS root handler
                // from rewriting the children.
                m_bSingleFmsCheck = true;
                iterService.Checked = fAllChecked;
                m_bSingleFmsCheck = false;
            }
        }

        
        /// <summary>
        /// stores the settings set in dialog in telegram form
        /// </summary>
        private void ApplyFilterSettings()
        {
            /* copy from visible dialog controls into containers based on selected states */
            FilterDataFF.eFF_Address[]  arrAddrItems = (FilterDataFF.eFF_Address[])Enum.GetValues(typeof(FilterDataFF.eFF_Address));
            foreach (FilterDataFF.eFF_Address iterAddress in arrAddrItems)
            {
                // The typed text is stored even when the row is set to "all". A later
                // ShowFilterSettings call shows it again.
                m_filterData.m_dicFilterAddressString[iterAddress] = m_dicTextAddrFilter[iterAddress].Text;
                if (m_dicRadioAddrAll[iterAddress].Checked == true)
                {
                    /* enter as not filtered */
                    m_filterData.m_dicFilterAddress[iterAddress] = false;
                }
                else
                {
                    /* enter as filtered and parse to address filter container */
                    m_filterData.m_dicFilterAddress[iterAddress] = true;
                    // Only filtered rows have their text passed on for decoding. The hint label
                    // asks for entries separated by ',' or ';', with ranges written using '-', for
                    // example "3;5-7".
                    m_filterData.DecodeAddressFilterString(m_dicTextAddrFilter[iterAddress].Text, iterAddress);
                }
            }

            // Summary flag: true only if at least one class box is checked. Entries without a
            // control, such as eUnknown, keep their stored value and do not count. The
            // priority, service and FMS class flags below follow the same pattern.
            m_filterData.m_bClassIsSelected = false;
            
            foreach (KeyValuePair<eFF_DllClass, CheckBox> iterDllClass in m_dicCheckDllClass)
            {
                if (iterDllClass.Value != null)
                {
                    if (iterDllClass.Value.Checked == true)
                    {
                        // Example: if only EC1 and DT2 are checked, those two entries become true,
                        // the other thirty become false and m_bClassIsSelected ends true. If no
                        // box is checked, the flag stays false.
                        m_filterData.m_dicFilterDllClass[iterDllClass.Key] = true;
                        m_filterData.m_bClassIsSelected = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterDllClass[iterDllClass.Key] = false;
                    }
                }
            }

            
            // eNone and eUnknown have no check box, so their stored values are
            // left as they were.
            m_filterData.m_bPrioIsSelected = false;
            foreach (KeyValuePair<eFF_Priority, CheckBox> iterPriority in m_dicCheckPrio)
            {
                if (iterPriority.Value != null)
                {
                    if (iterPriority.Value.Checked == true)
                    {
                        // Example: with only NL checked, eNL becomes true, eUR and eTA become
                        // false, and m_bPrioIsSelected is true.
                        m_filterData.m_dicFilterPriority[iterPriority.Key] = true;
                        m_filterData.m_bPrioIsSelected = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterPriority[iterPriority.Key] = false;
                    }
                }
            }

            
            // Only leaf nodes are in m_dicCheckDllService, so root checks do not count; the
            // eProbeResponse marker is a leaf and does count. The tree is read even when
            // groupDllService is hidden for the online filter.
            m_filterData.m_bDllServiceIsSelected = false;
            foreach (KeyValuePair<eFF_DllService, TreeNode> iterDllService in m_dicCheckDllService)
            {
                if (iterDllService.Value != null)
                {
                    if (iterDllService.Value.Checked == true)
                    {
                        m_filterData.m_dicFilterDllService[iterDllService.Key] = true;
                        m_filterData.m_bDllServiceIsSelected = true;

                        /* special checkbox for coupled dll services 30 and 31 */
                        if (iterDllService.Key == eFF_DllService.eAddressReportAdditional)
                            m_filterData.m_dicFilterDllService[eFF_DllService.eAddressReport] = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterDllService[iterDllService.Key] = false;

                        /* special checkbox for coupled dll services 30 and 31 */
                        if (iterDllService.Key == eFF_DllService.eAddressReportAdditional)
                            m_filterData.m_dicFilterDllService[eFF_DllService.eAddressReport] = false;
                   }
                }
            }


            // eUnknown has no box, so its stored value is kept. The flag is true only if at least
            // one of the eight FAS boxes is checked.
            m_filterData.m_bFasServiceIsSelected = false;
            foreach (KeyValuePair<eFF_FASService, CheckBox> iterFasService in m_dicCheckFasService)
            {
                if (iterFasService.Value != null)
                {
                    if (iterFasService.Value.Checked == true)
                    {
                        m_filterData.m_dicFilterFasService[iterFasService.Key] = true;
                        m_filterData.m_bFasServiceIsSelected = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterFasService[iterFasService.Key] = false;
                    }
                }
            }


            // Counts only the six FMS class boxes. The eUnknown and eSMK entries keep their stored
            // values.
            m_filterData.m_bFmsClassIsSelected = false;
            foreach (KeyValuePair<eFF_FMSClass, CheckBox> iterFmsClass in m_dicCheckFmsClass)
            {
                if (iterFmsClass.Value != null)
                {
                    if (iterFmsClass.Value.Checked == true)
                    {
                        m_filterData.m_dicFilterFmsClass[iterFmsClass.Key] = true;
                        m_filterData.m_bFmsClassIsSelected = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterFmsClass[iterFmsClass.Key] = false;
                    }
                }
            }


            // Only leaves are in m_dicCheckFmsService. The marker members that open each root are
            // leaves and count, but the root nodes themselves do not.
            m_filterData.m_bFmsServiceIsSelected = false;
            foreach (KeyValuePair<eFF_FMSService, TreeNode> iterFmsService in m_dicCheckFmsService)
            {
                if (iterFmsService.Value != null)
                {
                    if (iterFmsService.Value.Checked == true)
                    {
                        m_filterData.m_dicFilterFmsService[iterFmsService.Key] = true;
                        m_filterData.m_bFmsServiceIsSelected = true;
                    }
                    else
                    {
                        m_filterData.m_dicFilterFmsService[iterFmsService.Key] = false;
                    }
                }
            }

            // Marks that the controls were copied into m_filterData. Every path through this
            // method ends here, because no step returns early.
            m_bSettingsAccepted = true;
        }

        /// <summary>
        /// the language has changed -> update all controls
        /// </summary>
        public void OnLanguageChanged()
        {
            // Runs the base class translation, then sets the window title from the same key that
            // the Shown handler uses.
            base.OnLanguageChanged();
            this.Text = MainDialog.Translate("Id_FilterSelectionFF");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit dispose, not when
            // called from a finalizer, and then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container for non-visual components. Dispose releases it if it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The tab control holding the address, DLL and FMS pages. The Shown handler selects a page
        /// and may remove pages from it.
        /// </summary>
        private System.Windows.Forms.TabControl tabDllServices;
        private System.Windows.Forms.TabPage tabAddress;
        private System.Windows.Forms.TabPage tabDLL;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupClassConnection;
        private System.Windows.Forms.CheckBox checkDC1;
        private System.Windows.Forms.CheckBox checkEC2;
        private System.Windows.Forms.CheckBox checkEC1;
        private System.Windows.Forms.CheckBox checkDC2;
        private System.Windows.Forms.CheckBox checkCA2;
        private System.Windows.Forms.CheckBox checkCA1;
        private System.Windows.Forms.CheckBox checkRC2;
        private System.Windows.Forms.CheckBox checkRC1;
        private System.Windows.Forms.GroupBox groupClassData;
        private System.Windows.Forms.CheckBox checkDT5;
        private System.Windows.Forms.CheckBox checkDT4;
        private System.Windows.Forms.CheckBox checkCD1;
        private System.Windows.Forms.CheckBox checkDT3;
        private System.Windows.Forms.CheckBox checkCD2;
        private System.Windows.Forms.CheckBox checkDT2;
        private System.Windows.Forms.CheckBox checkED1;
        private System.Windows.Forms.CheckBox checkDT1;
        private System.Windows.Forms.CheckBox checkED2;
        private System.Windows.Forms.GroupBox groupClassOthers;
        private System.Windows.Forms.CheckBox checkPT;
        private System.Windows.Forms.CheckBox checkPR;
        private System.Windows.Forms.CheckBox checkPN;
        private System.Windows.Forms.CheckBox checkRR;
        private System.Windows.Forms.CheckBox checkRQ;
        private System.Windows.Forms.CheckBox checkTD;
        private System.Windows.Forms.CheckBox checkCT;
        private System.Windows.Forms.CheckBox checkSR;
        private System.Windows.Forms.CheckBox checkIDLE;
        private System.Windows.Forms.CheckBox checkWK;
        private System.Windows.Forms.CheckBox checkTL;
        private System.Windows.Forms.CheckBox checkCL;
        private System.Windows.Forms.CheckBox checkRI;
        private System.Windows.Forms.CheckBox checkRT;
        private System.Windows.Forms.CheckBox checkES;
        private System.Windows.Forms.GroupBox groupClasses;
        private System.Windows.Forms.GroupBox groupPriority;
        /// <summary>
        /// The "all classes" box. Its handler writes every class box, and any single class change
        /// resets it to indeterminate.
        /// </summary>
        private System.Windows.Forms.CheckBox checkAllClasses;
        private System.Windows.Forms.CheckBox checkPrioTA;
        private System.Windows.Forms.CheckBox checkPrioNL;
        private System.Windows.Forms.CheckBox checkPrioUR;
        private System.Windows.Forms.GroupBox groupDestAddr;
        /// <summary>
        /// Each address row has an "all" radio, a filter radio and a text box. All radios in these
        /// rows have AutoCheck set to false and are driven only by the click and change handlers.
        /// </summary>
        private System.Windows.Forms.RadioButton radioDestAddrLinkFilter;
        private System.Windows.Forms.RadioButton radioDestAddrLinkAll;
        private System.Windows.Forms.Label labelDestAddrLink;
        private System.Windows.Forms.TextBox textDestAddrLink;
        private System.Windows.Forms.TextBox textDestAddrSelector;
        private System.Windows.Forms.RadioButton radioDestAddrSelectorFilter;
        private System.Windows.Forms.TextBox textDestAddrNode;
        private System.Windows.Forms.RadioButton radioDestAddrNodeFilter;
        private System.Windows.Forms.RadioButton radioDestAddrSelectorAll;
        private System.Windows.Forms.RadioButton radioDestAddrNodeAll;
        private System.Windows.Forms.Label labelDestAddrSelector;
        private System.Windows.Forms.Label labelDestAddrNode;
        private System.Windows.Forms.GroupBox groupSourceAddr2;
        private System.Windows.Forms.TextBox textSourceAddr2Selector;
        private System.Windows.Forms.RadioButton radioSourceAddr2SelectorFilter;
        private System.Windows.Forms.TextBox textSourceAddr2Node;
        private System.Windows.Forms.RadioButton radioSourceAddr2NodeFilter;
        private System.Windows.Forms.RadioButton radioSourceAddr2SelectorAll;
        private System.Windows.Forms.TextBox textSourceAddr2Link;
        private System.Windows.Forms.RadioButton radioSourceAddr2NodeAll;
        private System.Windows.Forms.Label labelSourceAddr2Selector;
        private System.Windows.Forms.RadioButton radioSourceAddr2LinkFilter;
        private System.Windows.Forms.Label labelSourceAddr2Node;
        private System.Windows.Forms.RadioButton radioSourceAddr2LinkAll;
        private System.Windows.Forms.Label labelSourceAddr2Link;
        private System.Windows.Forms.GroupBox groupSourceAddr;
        private System.Windows.Forms.TextBox textSourceAddrSelector;
        private System.Windows.Forms.RadioButton radioSourceAddrSelectorFilter;
        private System.Windows.Forms.TextBox textSourceAddrNode;
        private System.Windows.Forms.RadioButton radioSourceAddrNodeFilter;
        private System.Windows.Forms.RadioButton radioSourceAddrSelectorAll;
        private System.Windows.Forms.TextBox textSourceAddrLink;
        private System.Windows.Forms.RadioButton radioSourceAddrNodeAll;
        private System.Windows.Forms.Label labelSourceAddrSelector;
        private System.Windows.Forms.RadioButton radioSourceAddrLinkFilter;
        private System.Windows.Forms.Label labelSourceAddrNode;
        private System.Windows.Forms.RadioButton radioSourceAddrLinkAll;
        private System.Windows.Forms.Label labelSourceAddrLink;
        /// <summary>
        /// Tells the user how to write address lists: entries separated by ',' or ';', with ranges
        /// given by '-'.
        /// </summary>
        private System.Windows.Forms.Label labelAddrHint;
        private System.Windows.Forms.TabPage tabFMS;
        private System.Windows.Forms.GroupBox groupFasService;
        private System.Windows.Forms.CheckBox checkFasService8;
        private System.Windows.Forms.CheckBox checkFasService7;
        private System.Windows.Forms.CheckBox checkFasService6;
        private System.Windows.Forms.CheckBox checkFasService5;
        private System.Windows.Forms.CheckBox checkFasService4;
        private System.Windows.Forms.CheckBox checkFasService3;
        private System.Windows.Forms.CheckBox checkFasService2;
        private System.Windows.Forms.CheckBox checkFasService1;
        private System.Windows.Forms.GroupBox groupFmsClass;
        private System.Windows.Forms.CheckBox checkFmsClass6;
        private System.Windows.Forms.CheckBox checkFmsClass5;
        private System.Windows.Forms.CheckBox checkFmsClass4;
        private System.Windows.Forms.CheckBox checkFmsClass3;
        private System.Windows.Forms.CheckBox checkFmsClass2;
        private System.Windows.Forms.CheckBox checkFmsClass1;
        private System.Windows.Forms.GroupBox groupFmsService;
        /// <summary>
        /// Check box tree whose roots and leaves are built from eFF_FMSService in the Shown
        /// handler. Its AfterCheck and AfterCollapse handlers keep roots and leaves in step and the
        /// tree expanded.
        /// </summary>
        private System.Windows.Forms.TreeView treeFmsServices;
        private System.Windows.Forms.GroupBox groupDllService;
        /// <summary>
        /// Check box tree with one root, "DLL Support Services", built from eFF_DllService. Its
        /// group is hidden in the online filter mode.
        /// </summary>
        private System.Windows.Forms.TreeView treeDllServices;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabDllServices = new System.Windows.Forms.TabControl();
            this.tabAddress = new System.Windows.Forms.TabPage();
            this.labelAddrHint = new System.Windows.Forms.Label();
            this.groupSourceAddr2 = new System.Windows.Forms.GroupBox();
            this.textSourceAddr2Selector = new System.Windows.Forms.TextBox();
            this.radioSourceAddr2SelectorFilter = new System.Windows.Forms.RadioButton();
            this.textSourceAddr2Node = new System.Windows.Forms.TextBox();
            this.radioSourceAddr2NodeFilter = new System.Windows.Forms.RadioButton();
            this.radioSourceAddr2SelectorAll = new System.Windows.Forms.RadioButton();
            this.textSourceAddr2Link = new System.Windows.Forms.TextBox();
            this.radioSourceAddr2NodeAll = new System.Windows.Forms.RadioButton();
            this.labelSourceAddr2Selector = new System.Windows.Forms.Label();
            this.radioSourceAddr2LinkFilter = new System.Windows.Forms.RadioButton();
            this.labelSourceAddr2Node = new System.Windows.Forms.Label();
            this.radioSourceAddr2LinkAll = new System.Windows.Forms.RadioButton();
            this.labelSourceAddr2Link = new System.Windows.Forms.Label();
            this.groupSourceAddr = new System.Windows.Forms.GroupBox();
            this.textSourceAddrSelector = new System.Windows.Forms.TextBox();
            this.radioSourceAddrSelectorFilter = new System.Windows.Forms.RadioButton();
            this.textSourceAddrNode = new System.Windows.Forms.TextBox();
            this.radioSourceAddrNodeFilter = new System.Windows.Forms.RadioButton();
            this.radioSourceAddrSelectorAll = new System.Windows.Forms.RadioButton();
            this.textSourceAddrLink = new System.Windows.Forms.TextBox();
            this.radioSourceAddrNodeAll = new System.Windows.Forms.RadioButton();
            this.labelSourceAddrSelector = new System.Windows.Forms.Label();
            this.radioSourceAddrLinkFilter = new System.Windows.Forms.RadioButton();
            this.labelSourceAddrNode = new System.Windows.Forms.Label();
            this.radioSourceAddrLinkAll = new System.Windows.Forms.RadioButton();
            this.labelSourceAddrLink = new System.Windows.Forms.Label();
            this.groupDestAddr = new System.Windows.Forms.GroupBox();
            this.radioDestAddrLinkFilter = new System.Windows.Forms.RadioButton();
            this.radioDestAddrLinkAll = new System.Windows.Forms.RadioButton();
            this.textDestAddrSelector = new System.Windows.Forms.TextBox();
            this.radioDestAddrSelectorFilter = new System.Windows.Forms.RadioButton();
            this.textDestAddrNode = new System.Windows.Forms.TextBox();
            this.radioDestAddrNodeFilter = new System.Windows.Forms.RadioButton();
            this.radioDestAddrSelectorAll = new System.Windows.Forms.RadioButton();
            this.textDestAddrLink = new System.Windows.Forms.TextBox();
            this.radioDestAddrNodeAll = new System.Windows.Forms.RadioButton();
            this.labelDestAddrSelector = new System.Windows.Forms.Label();
            this.labelDestAddrNode = new System.Windows.Forms.Label();
            this.labelDestAddrLink = new System.Windows.Forms.Label();
            this.tabDLL = new System.Windows.Forms.TabPage();
            this.groupDllService = new System.Windows.Forms.GroupBox();
            this.treeDllServices = new System.Windows.Forms.TreeView();
            this.groupPriority = new System.Windows.Forms.GroupBox();
            this.checkPrioTA = new System.Windows.Forms.CheckBox();
            this.checkPrioNL = new System.Windows.Forms.CheckBox();
            this.checkPrioUR = new System.Windows.Forms.CheckBox();
            this.groupClasses = new System.Windows.Forms.GroupBox();
            this.checkAllClasses = new System.Windows.Forms.CheckBox();
            this.groupClassConnection = new System.Windows.Forms.GroupBox();
            this.checkCA2 = new System.Windows.Forms.CheckBox();
            this.checkCA1 = new System.Windows.Forms.CheckBox();
            this.checkRC2 = new System.Windows.Forms.CheckBox();
            this.checkRC1 = new System.Windows.Forms.CheckBox();
            this.checkDC2 = new System.Windows.Forms.CheckBox();
            this.checkDC1 = new System.Windows.Forms.CheckBox();
            this.checkEC2 = new System.Windows.Forms.CheckBox();
            this.checkEC1 = new System.Windows.Forms.CheckBox();
            this.groupClassData = new System.Windows.Forms.GroupBox();
            this.checkDT5 = new System.Windows.Forms.CheckBox();
            this.checkDT4 = new System.Windows.Forms.CheckBox();
            this.checkCD1 = new System.Windows.Forms.CheckBox();
            this.checkDT3 = new System.Windows.Forms.CheckBox();
            this.checkCD2 = new System.Windows.Forms.CheckBox();
            this.checkDT2 = new System.Windows.Forms.CheckBox();
            this.checkED1 = new System.Windows.Forms.CheckBox();
            this.checkDT1 = new System.Windows.Forms.CheckBox();
            this.checkED2 = new System.Windows.Forms.CheckBox();
            this.groupClassOthers = new System.Windows.Forms.GroupBox();
            this.checkPT = new System.Windows.Forms.CheckBox();
            this.checkIDLE = new System.Windows.Forms.CheckBox();
            this.checkPR = new System.Windows.Forms.CheckBox();
            this.checkWK = new System.Windows.Forms.CheckBox();
            this.checkPN = new System.Windows.Forms.CheckBox();
            this.checkTL = new System.Windows.Forms.CheckBox();
            this.checkRR = new System.Windows.Forms.CheckBox();
            this.checkCL = new System.Windows.Forms.CheckBox();
            this.checkRQ = new System.Windows.Forms.CheckBox();
            this.checkRI = new System.Windows.Forms.CheckBox();
            this.checkTD = new System.Windows.Forms.CheckBox();
            this.checkRT = new System.Windows.Forms.CheckBox();
            this.checkCT = new System.Windows.Forms.CheckBox();
            this.checkES = new System.Windows.Forms.CheckBox();
            this.checkSR = new System.Windows.Forms.CheckBox();
            this.tabFMS = new System.Windows.Forms.TabPage();
            this.groupFmsClass = new System.Windows.Forms.GroupBox();
            this.checkFmsClass6 = new System.Windows.Forms.CheckBox();
            this.checkFmsClass5 = new System.Windows.Forms.CheckBox();
            this.checkFmsClass4 = new System.Windows.Forms.CheckBox();
            this.checkFmsClass3 = new System.Windows.Forms.CheckBox();
            this.checkFmsClass2 = new System.Windows.Forms.CheckBox();
            this.checkFmsClass1 = new System.Windows.Forms.CheckBox();
            this.groupFasService = new System.Windows.Forms.GroupBox();
            this.checkFasService8 = new System.Windows.Forms.CheckBox();
            this.checkFasService7 = new System.Windows.Forms.CheckBox();
            this.checkFasService6 = new System.Windows.Forms.CheckBox();
            this.checkFasService5 = new System.Windows.Forms.CheckBox();
            this.checkFasService4 = new System.Windows.Forms.CheckBox();
            this.checkFasService3 = new System.Windows.Forms.CheckBox();
            this.checkFasService2 = new System.Windows.Forms.CheckBox();
            this.checkFasService1 = new System.Windows.Forms.CheckBox();
            this.groupFmsService = new System.Windows.Forms.GroupBox();
            this.treeFmsServices = new System.Windows.Forms.TreeView();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.tabDllServices.SuspendLayout();
            this.tabAddress.SuspendLayout();
            this.groupSourceAddr2.SuspendLayout();
            this.groupSourceAddr.SuspendLayout();
            this.groupDestAddr.SuspendLayout();
            this.tabDLL.SuspendLayout();
            this.groupDllService.SuspendLayout();
            this.groupPriority.SuspendLayout();
            this.groupClasses.SuspendLayout();
            this.groupClassConnection.SuspendLayout();
            this.groupClassData.SuspendLayout();
            this.groupClassOthers.SuspendLayout();
            this.tabFMS.SuspendLayout();
            this.groupFmsClass.SuspendLayout();
            this.groupFasService.SuspendLayout();
            this.groupFmsService.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDllServices
            // 
            this.tabDllServices.Controls.Add(this.tabAddress);
            this.tabDllServices.Controls.Add(this.tabDLL);
            this.tabDllServices.Controls.Add(this.tabFMS);
            this.tabDllServices.Location = new System.Drawing.Point(12, 13);
            this.tabDllServices.Name = "tabDllServices";
            this.tabDllServices.SelectedIndex = 0;
            this.tabDllServices.Size = new System.Drawing.Size(577, 376);
            this.tabDllServices.TabIndex = 0;
            this.tabDllServices.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabAddress
            // 
            this.tabAddress.Controls.Add(this.labelAddrHint);
            this.tabAddress.Controls.Add(this.groupSourceAddr2);
            this.tabAddress.Controls.Add(this.groupSourceAddr);
            this.tabAddress.Controls.Add(this.groupDestAddr);
            this.tabAddress.Location = new System.Drawing.Point(4, 22);
            this.tabAddress.Name = "tabAddress";
            this.tabAddress.Padding = new System.Windows.Forms.Padding(3);
            this.tabAddress.Size = new System.Drawing.Size(569, 350);
            this.tabAddress.TabIndex = 0;
            this.tabAddress.Text = "Address";
            this.tabAddress.UseVisualStyleBackColor = true;
            // 
            // labelAddrHint
            // 
            this.labelAddrHint.Location = new System.Drawing.Point(177, 331);
            this.labelAddrHint.Name = "labelAddrHint";
            this.labelAddrHint.Size = new System.Drawing.Size(389, 16);
            this.labelAddrHint.TabIndex = 3;
            this.labelAddrHint.Text = "Address definitions separated by ',' or ';'       address ranges specified by '-'";
            // 
            // groupSourceAddr2
            // 
            this.groupSourceAddr2.Controls.Add(this.textSourceAddr2Selector);
            this.groupSourceAddr2.Controls.Add(this.radioSourceAddr2SelectorFilter);
            this.groupSourceAddr2.Controls.Add(this.textSourceAddr2Node);
            this.groupSourceAddr2.Controls.Add(this.radioSourceAddr2NodeFilter);
            this.groupSourceAddr2.Controls.Add(this.radioSourceAddr2SelectorAll);
            this.groupSourceAddr2.Controls.Add(this.textSourceAddr2Link);
            this.groupSourceAddr2.Controls.Add(this.radioSourceAddr2NodeAll);
            this.groupSourceAddr2.Controls.Add(this.labelSourceAddr2Selector);
            this.groupSourceAddr2.Controls.Add(this.radioSourceAddr2LinkFilter);
            this.groupSourceAddr2.Controls.Add(this.labelSourceAddr2Node);
            this.groupSourceAddr2.Controls.Add(this.radioSourceAddr2LinkAll);
            this.groupSourceAddr2.Controls.Add(this.labelSourceAddr2Link);
            this.groupSourceAddr2.Location = new System.Drawing.Point(6, 222);
            this.groupSourceAddr2.Name = "groupSourceAddr2";
            this.groupSourceAddr2.Size = new System.Drawing.Size(442, 102);
            this.groupSourceAddr2.TabIndex = 2;
            this.groupSourceAddr2.TabStop = false;
            this.groupSourceAddr2.Text = "Second Source";
            // 
            // textSourceAddr2Selector
            // 
            this.textSourceAddr2Selector.Location = new System.Drawing.Point(171, 69);
            this.textSourceAddr2Selector.Name = "textSourceAddr2Selector";
            this.textSourceAddr2Selector.Size = new System.Drawing.Size(260, 20);
            this.textSourceAddr2Selector.TabIndex = 11;
            // 
            // radioSourceAddr2SelectorFilter
            // 
            this.radioSourceAddr2SelectorFilter.AutoCheck = false;
            this.radioSourceAddr2SelectorFilter.Location = new System.Drawing.Point(148, 70);
            this.radioSourceAddr2SelectorFilter.Name = "radioSourceAddr2SelectorFilter";
            this.radioSourceAddr2SelectorFilter.Size = new System.Drawing.Size(17, 17);
            this.radioSourceAddr2SelectorFilter.TabIndex = 10;
            this.radioSourceAddr2SelectorFilter.TabStop = true;
            this.radioSourceAddr2SelectorFilter.UseVisualStyleBackColor = true;
            this.radioSourceAddr2SelectorFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioSourceAddr2SelectorFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // textSourceAddr2Node
            // 
            this.textSourceAddr2Node.Location = new System.Drawing.Point(171, 43);
            this.textSourceAddr2Node.Name = "textSourceAddr2Node";
            this.textSourceAddr2Node.Size = new System.Drawing.Size(260, 20);
            this.textSourceAddr2Node.TabIndex = 7;
            // 
            // radioSourceAddr2NodeFilter
            // 
            this.radioSourceAddr2NodeFilter.AutoCheck = false;
            this.radioSourceAddr2NodeFilter.Location = new System.Drawing.Point(148, 44);
            this.radioSourceAddr2NodeFilter.Name = "radioSourceAddr2NodeFilter";
            this.radioSourceAddr2NodeFilter.Size = new System.Drawing.Size(17, 17);
            this.radioSourceAddr2NodeFilter.TabIndex = 6;
            this.radioSourceAddr2NodeFilter.TabStop = true;
            this.radioSourceAddr2NodeFilter.UseVisualStyleBackColor = true;
            this.radioSourceAddr2NodeFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioSourceAddr2NodeFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // radioSourceAddr2SelectorAll
            // 
            this.radioSourceAddr2SelectorAll.AutoCheck = false;
            this.radioSourceAddr2SelectorAll.Location = new System.Drawing.Point(92, 70);
            this.radioSourceAddr2SelectorAll.Name = "radioSourceAddr2SelectorAll";
            this.radioSourceAddr2SelectorAll.Size = new System.Drawing.Size(50, 17);
            this.radioSourceAddr2SelectorAll.TabIndex = 9;
            this.radioSourceAddr2SelectorAll.TabStop = true;
            this.radioSourceAddr2SelectorAll.Text = "all";
            this.radioSourceAddr2SelectorAll.UseVisualStyleBackColor = true;
            this.radioSourceAddr2SelectorAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioSourceAddr2SelectorAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // textSourceAddr2Link
            // 
            this.textSourceAddr2Link.Location = new System.Drawing.Point(171, 17);
            this.textSourceAddr2Link.Name = "textSourceAddr2Link";
            this.textSourceAddr2Link.Size = new System.Drawing.Size(260, 20);
            this.textSourceAddr2Link.TabIndex = 3;
            // 
            // radioSourceAddr2NodeAll
            // 
            this.radioSourceAddr2NodeAll.AutoCheck = false;
            this.radioSourceAddr2NodeAll.Location = new System.Drawing.Point(92, 44);
            this.radioSourceAddr2NodeAll.Name = "radioSourceAddr2NodeAll";
            this.radioSourceAddr2NodeAll.Size = new System.Drawing.Size(50, 17);
            this.radioSourceAddr2NodeAll.TabIndex = 5;
            this.radioSourceAddr2NodeAll.TabStop = true;
            this.radioSourceAddr2NodeAll.Text = "all";
            this.radioSourceAddr2NodeAll.UseVisualStyleBackColor = true;
            this.radioSourceAddr2NodeAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioSourceAddr2NodeAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // labelSourceAddr2Selector
            // 
            this.labelSourceAddr2Selector.Location = new System.Drawing.Point(6, 72);
            this.labelSourceAddr2Selector.Name = "labelSourceAddr2Selector";
            this.labelSourceAddr2Selector.Size = new System.Drawing.Size(80, 17);
            this.labelSourceAddr2Selector.TabIndex = 8;
            this.labelSourceAddr2Selector.Text = "Selector";
            // 
            // radioSourceAddr2LinkFilter
            // 
            this.radioSourceAddr2LinkFilter.AutoCheck = false;
            this.radioSourceAddr2LinkFilter.Location = new System.Drawing.Point(148, 18);
            this.radioSourceAddr2LinkFilter.Name = "radioSourceAddr2LinkFilter";
            this.radioSourceAddr2LinkFilter.Size = new System.Drawing.Size(17, 17);
            this.radioSourceAddr2LinkFilter.TabIndex = 2;
            this.radioSourceAddr2LinkFilter.TabStop = true;
            this.radioSourceAddr2LinkFilter.UseVisualStyleBackColor = true;
            this.radioSourceAddr2LinkFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioSourceAddr2LinkFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // labelSourceAddr2Node
            // 
            this.labelSourceAddr2Node.Location = new System.Drawing.Point(6, 46);
            this.labelSourceAddr2Node.Name = "labelSourceAddr2Node";
            this.labelSourceAddr2Node.Size = new System.Drawing.Size(80, 17);
            this.labelSourceAddr2Node.TabIndex = 4;
            this.labelSourceAddr2Node.Text = "Node";
            // 
            // radioSourceAddr2LinkAll
            // 
            this.radioSourceAddr2LinkAll.AutoCheck = false;
            this.radioSourceAddr2LinkAll.Location = new System.Drawing.Point(92, 18);
            this.radioSourceAddr2LinkAll.Name = "radioSourceAddr2LinkAll";
            this.radioSourceAddr2LinkAll.Size = new System.Drawing.Size(50, 17);
            this.radioSourceAddr2LinkAll.TabIndex = 1;
            this.radioSourceAddr2LinkAll.TabStop = true;
            this.radioSourceAddr2LinkAll.Text = "all";
            this.radioSourceAddr2LinkAll.UseVisualStyleBackColor = true;
            this.radioSourceAddr2LinkAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioSourceAddr2LinkAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // labelSourceAddr2Link
            // 
            this.labelSourceAddr2Link.Location = new System.Drawing.Point(6, 20);
            this.labelSourceAddr2Link.Name = "labelSourceAddr2Link";
            this.labelSourceAddr2Link.Size = new System.Drawing.Size(80, 17);
            this.labelSourceAddr2Link.TabIndex = 0;
            this.labelSourceAddr2Link.Text = "Link";
            // 
            // groupSourceAddr
            // 
            this.groupSourceAddr.Controls.Add(this.textSourceAddrSelector);
            this.groupSourceAddr.Controls.Add(this.radioSourceAddrSelectorFilter);
            this.groupSourceAddr.Controls.Add(this.textSourceAddrNode);
            this.groupSourceAddr.Controls.Add(this.radioSourceAddrNodeFilter);
            this.groupSourceAddr.Controls.Add(this.radioSourceAddrSelectorAll);
            this.groupSourceAddr.Controls.Add(this.textSourceAddrLink);
            this.groupSourceAddr.Controls.Add(this.radioSourceAddrNodeAll);
            this.groupSourceAddr.Controls.Add(this.labelSourceAddrSelector);
            this.groupSourceAddr.Controls.Add(this.radioSourceAddrLinkFilter);
            this.groupSourceAddr.Controls.Add(this.labelSourceAddrNode);
            this.groupSourceAddr.Controls.Add(this.radioSourceAddrLinkAll);
            this.groupSourceAddr.Controls.Add(this.labelSourceAddrLink);
            this.groupSourceAddr.Location = new System.Drawing.Point(6, 114);
            this.groupSourceAddr.Name = "groupSourceAddr";
            this.groupSourceAddr.Size = new System.Drawing.Size(442, 102);
            this.groupSourceAddr.TabIndex = 1;
            this.groupSourceAddr.TabStop = false;
            this.groupSourceAddr.Text = "Source";
            // 
            // textSourceAddrSelector
            // 
            this.textSourceAddrSelector.Location = new System.Drawing.Point(171, 69);
            this.textSourceAddrSelector.Name = "textSourceAddrSelector";
            this.textSourceAddrSelector.Size = new System.Drawing.Size(260, 20);
            this.textSourceAddrSelector.TabIndex = 11;
            // 
            // radioSourceAddrSelectorFilter
            // 
            this.radioSourceAddrSelectorFilter.AutoCheck = false;
            this.radioSourceAddrSelectorFilter.Location = new System.Drawing.Point(148, 70);
            this.radioSourceAddrSelectorFilter.Name = "radioSourceAddrSelectorFilter";
            this.radioSourceAddrSelectorFilter.Size = new System.Drawing.Size(17, 17);
            this.radioSourceAddrSelectorFilter.TabIndex = 10;
            this.radioSourceAddrSelectorFilter.TabStop = true;
            this.radioSourceAddrSelectorFilter.UseVisualStyleBackColor = true;
            this.radioSourceAddrSelectorFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioSourceAddrSelectorFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // textSourceAddrNode
            // 
            this.textSourceAddrNode.Location = new System.Drawing.Point(171, 43);
            this.textSourceAddrNode.Name = "textSourceAddrNode";
            this.textSourceAddrNode.Size = new System.Drawing.Size(260, 20);
            this.textSourceAddrNode.TabIndex = 7;
            // 
            // radioSourceAddrNodeFilter
            // 
            this.radioSourceAddrNodeFilter.AutoCheck = false;
            this.radioSourceAddrNodeFilter.Location = new System.Drawing.Point(148, 44);
            this.radioSourceAddrNodeFilter.Name = "radioSourceAddrNodeFilter";
            this.radioSourceAddrNodeFilter.Size = new System.Drawing.Size(17, 17);
            this.radioSourceAddrNodeFilter.TabIndex = 6;
            this.radioSourceAddrNodeFilter.TabStop = true;
            this.radioSourceAddrNodeFilter.UseVisualStyleBackColor = true;
            this.radioSourceAddrNodeFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioSourceAddrNodeFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // radioSourceAddrSelectorAll
            // 
            this.radioSourceAddrSelectorAll.AutoCheck = false;
            this.radioSourceAddrSelectorAll.Location = new System.Drawing.Point(92, 70);
            this.radioSourceAddrSelectorAll.Name = "radioSourceAddrSelectorAll";
            this.radioSourceAddrSelectorAll.Size = new System.Drawing.Size(50, 17);
            this.radioSourceAddrSelectorAll.TabIndex = 9;
            this.radioSourceAddrSelectorAll.TabStop = true;
            this.radioSourceAddrSelectorAll.Text = "all";
            this.radioSourceAddrSelectorAll.UseVisualStyleBackColor = true;
            this.radioSourceAddrSelectorAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioSourceAddrSelectorAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // textSourceAddrLink
            // 
            this.textSourceAddrLink.Location = new System.Drawing.Point(171, 17);
            this.textSourceAddrLink.Name = "textSourceAddrLink";
            this.textSourceAddrLink.Size = new System.Drawing.Size(260, 20);
            this.textSourceAddrLink.TabIndex = 3;
            // 
            // radioSourceAddrNodeAll
            // 
            this.radioSourceAddrNodeAll.AutoCheck = false;
            this.radioSourceAddrNodeAll.Location = new System.Drawing.Point(92, 44);
            this.radioSourceAddrNodeAll.Name = "radioSourceAddrNodeAll";
            this.radioSourceAddrNodeAll.Size = new System.Drawing.Size(50, 17);
            this.radioSourceAddrNodeAll.TabIndex = 5;
            this.radioSourceAddrNodeAll.TabStop = true;
            this.radioSourceAddrNodeAll.Text = "all";
            this.radioSourceAddrNodeAll.UseVisualStyleBackColor = true;
            this.radioSourceAddrNodeAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioSourceAddrNodeAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // labelSourceAddrSelector
            // 
            this.labelSourceAddrSelector.Location = new System.Drawing.Point(6, 72);
            this.labelSourceAddrSelector.Name = "labelSourceAddrSelector";
            this.labelSourceAddrSelector.Size = new System.Drawing.Size(80, 17);
            this.labelSourceAddrSelector.TabIndex = 8;
            this.labelSourceAddrSelector.Text = "Selector";
            // 
            // radioSourceAddrLinkFilter
            // 
            this.radioSourceAddrLinkFilter.AutoCheck = false;
            this.radioSourceAddrLinkFilter.Location = new System.Drawing.Point(148, 18);
            this.radioSourceAddrLinkFilter.Name = "radioSourceAddrLinkFilter";
            this.radioSourceAddrLinkFilter.Size = new System.Drawing.Size(17, 17);
            this.radioSourceAddrLinkFilter.TabIndex = 2;
            this.radioSourceAddrLinkFilter.TabStop = true;
            this.radioSourceAddrLinkFilter.UseVisualStyleBackColor = true;
            this.radioSourceAddrLinkFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioSourceAddrLinkFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // labelSourceAddrNode
            // 
            this.labelSourceAddrNode.Location = new System.Drawing.Point(6, 46);
            this.labelSourceAddrNode.Name = "labelSourceAddrNode";
            this.labelSourceAddrNode.Size = new System.Drawing.Size(80, 17);
            this.labelSourceAddrNode.TabIndex = 4;
            this.labelSourceAddrNode.Text = "Node";
            // 
            // radioSourceAddrLinkAll
            // 
            this.radioSourceAddrLinkAll.AutoCheck = false;
            this.radioSourceAddrLinkAll.Location = new System.Drawing.Point(92, 18);
            this.radioSourceAddrLinkAll.Name = "radioSourceAddrLinkAll";
            this.radioSourceAddrLinkAll.Size = new System.Drawing.Size(50, 17);
            this.radioSourceAddrLinkAll.TabIndex = 1;
            this.radioSourceAddrLinkAll.TabStop = true;
            this.radioSourceAddrLinkAll.Text = "all";
            this.radioSourceAddrLinkAll.UseVisualStyleBackColor = true;
            this.radioSourceAddrLinkAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioSourceAddrLinkAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // labelSourceAddrLink
            // 
            this.labelSourceAddrLink.Location = new System.Drawing.Point(6, 20);
            this.labelSourceAddrLink.Name = "labelSourceAddrLink";
            this.labelSourceAddrLink.Size = new System.Drawing.Size(80, 17);
            this.labelSourceAddrLink.TabIndex = 0;
            this.labelSourceAddrLink.Text = "Link";
            // 
            // groupDestAddr
            // 
            this.groupDestAddr.Controls.Add(this.radioDestAddrLinkFilter);
            this.groupDestAddr.Controls.Add(this.radioDestAddrLinkAll);
            this.groupDestAddr.Controls.Add(this.textDestAddrSelector);
            this.groupDestAddr.Controls.Add(this.radioDestAddrSelectorFilter);
            this.groupDestAddr.Controls.Add(this.textDestAddrNode);
            this.groupDestAddr.Controls.Add(this.radioDestAddrNodeFilter);
            this.groupDestAddr.Controls.Add(this.radioDestAddrSelectorAll);
            this.groupDestAddr.Controls.Add(this.textDestAddrLink);
            this.groupDestAddr.Controls.Add(this.radioDestAddrNodeAll);
            this.groupDestAddr.Controls.Add(this.labelDestAddrSelector);
            this.groupDestAddr.Controls.Add(this.labelDestAddrNode);
            this.groupDestAddr.Controls.Add(this.labelDestAddrLink);
            this.groupDestAddr.Location = new System.Drawing.Point(6, 6);
            this.groupDestAddr.Name = "groupDestAddr";
            this.groupDestAddr.Size = new System.Drawing.Size(442, 102);
            this.groupDestAddr.TabIndex = 0;
            this.groupDestAddr.TabStop = false;
            this.groupDestAddr.Text = "Destination";
            // 
            // radioDestAddrLinkFilter
            // 
            this.radioDestAddrLinkFilter.AutoCheck = false;
            this.radioDestAddrLinkFilter.Location = new System.Drawing.Point(148, 18);
            this.radioDestAddrLinkFilter.Name = "radioDestAddrLinkFilter";
            this.radioDestAddrLinkFilter.Size = new System.Drawing.Size(17, 17);
            this.radioDestAddrLinkFilter.TabIndex = 2;
            this.radioDestAddrLinkFilter.UseVisualStyleBackColor = true;
            this.radioDestAddrLinkFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioDestAddrLinkFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // radioDestAddrLinkAll
            // 
            this.radioDestAddrLinkAll.AutoCheck = false;
            this.radioDestAddrLinkAll.Location = new System.Drawing.Point(92, 18);
            this.radioDestAddrLinkAll.Name = "radioDestAddrLinkAll";
            this.radioDestAddrLinkAll.Size = new System.Drawing.Size(50, 17);
            this.radioDestAddrLinkAll.TabIndex = 1;
            this.radioDestAddrLinkAll.Text = "all";
            this.radioDestAddrLinkAll.UseVisualStyleBackColor = true;
            this.radioDestAddrLinkAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioDestAddrLinkAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // textDestAddrSelector
            // 
            this.textDestAddrSelector.Location = new System.Drawing.Point(171, 69);
            this.textDestAddrSelector.Name = "textDestAddrSelector";
            this.textDestAddrSelector.Size = new System.Drawing.Size(260, 20);
            this.textDestAddrSelector.TabIndex = 11;
            // 
            // radioDestAddrSelectorFilter
            // 
            this.radioDestAddrSelectorFilter.AutoCheck = false;
            this.radioDestAddrSelectorFilter.Location = new System.Drawing.Point(148, 70);
            this.radioDestAddrSelectorFilter.Name = "radioDestAddrSelectorFilter";
            this.radioDestAddrSelectorFilter.Size = new System.Drawing.Size(17, 17);
            this.radioDestAddrSelectorFilter.TabIndex = 10;
            this.radioDestAddrSelectorFilter.TabStop = true;
            this.radioDestAddrSelectorFilter.UseVisualStyleBackColor = true;
            this.radioDestAddrSelectorFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioDestAddrSelectorFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // textDestAddrNode
            // 
            this.textDestAddrNode.Location = new System.Drawing.Point(171, 43);
            this.textDestAddrNode.Name = "textDestAddrNode";
            this.textDestAddrNode.Size = new System.Drawing.Size(260, 20);
            this.textDestAddrNode.TabIndex = 7;
            // 
            // radioDestAddrNodeFilter
            // 
            this.radioDestAddrNodeFilter.AutoCheck = false;
            this.radioDestAddrNodeFilter.Location = new System.Drawing.Point(148, 44);
            this.radioDestAddrNodeFilter.Name = "radioDestAddrNodeFilter";
            this.radioDestAddrNodeFilter.Size = new System.Drawing.Size(17, 17);
            this.radioDestAddrNodeFilter.TabIndex = 6;
            this.radioDestAddrNodeFilter.TabStop = true;
            this.radioDestAddrNodeFilter.UseVisualStyleBackColor = true;
            this.radioDestAddrNodeFilter.Click += new System.EventHandler(this.radioFilter_Click);
            this.radioDestAddrNodeFilter.CheckedChanged += new System.EventHandler(this.radioFilter_CheckedChanged);
            // 
            // radioDestAddrSelectorAll
            // 
            this.radioDestAddrSelectorAll.AutoCheck = false;
            this.radioDestAddrSelectorAll.Location = new System.Drawing.Point(92, 70);
            this.radioDestAddrSelectorAll.Name = "radioDestAddrSelectorAll";
            this.radioDestAddrSelectorAll.Size = new System.Drawing.Size(50, 17);
            this.radioDestAddrSelectorAll.TabIndex = 9;
            this.radioDestAddrSelectorAll.TabStop = true;
            this.radioDestAddrSelectorAll.Text = "all";
            this.radioDestAddrSelectorAll.UseVisualStyleBackColor = true;
            this.radioDestAddrSelectorAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioDestAddrSelectorAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // textDestAddrLink
            // 
            this.textDestAddrLink.Location = new System.Drawing.Point(171, 17);
            this.textDestAddrLink.Name = "textDestAddrLink";
            this.textDestAddrLink.Size = new System.Drawing.Size(260, 20);
            this.textDestAddrLink.TabIndex = 3;
            // 
            // radioDestAddrNodeAll
            // 
            this.radioDestAddrNodeAll.AutoCheck = false;
            this.radioDestAddrNodeAll.Location = new System.Drawing.Point(92, 44);
            this.radioDestAddrNodeAll.Name = "radioDestAddrNodeAll";
            this.radioDestAddrNodeAll.Size = new System.Drawing.Size(50, 17);
            this.radioDestAddrNodeAll.TabIndex = 5;
            this.radioDestAddrNodeAll.TabStop = true;
            this.radioDestAddrNodeAll.Text = "all";
            this.radioDestAddrNodeAll.UseVisualStyleBackColor = true;
            this.radioDestAddrNodeAll.Click += new System.EventHandler(this.radioAll_Click);
            this.radioDestAddrNodeAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // labelDestAddrSelector
            // 
            this.labelDestAddrSelector.Location = new System.Drawing.Point(6, 72);
            this.labelDestAddrSelector.Name = "labelDestAddrSelector";
            this.labelDestAddrSelector.Size = new System.Drawing.Size(80, 17);
            this.labelDestAddrSelector.TabIndex = 8;
            this.labelDestAddrSelector.Text = "Selector";
            // 
            // labelDestAddrNode
            // 
            this.labelDestAddrNode.Location = new System.Drawing.Point(6, 46);
            this.labelDestAddrNode.Name = "labelDestAddrNode";
            this.labelDestAddrNode.Size = new System.Drawing.Size(80, 17);
            this.labelDestAddrNode.TabIndex = 4;
            this.labelDestAddrNode.Text = "Node";
            // 
            // labelDestAddrLink
            // 
            this.labelDestAddrLink.Location = new System.Drawing.Point(6, 20);
            this.labelDestAddrLink.Name = "labelDestAddrLink";
            this.labelDestAddrLink.Size = new System.Drawing.Size(80, 17);
            this.labelDestAddrLink.TabIndex = 0;
            this.labelDestAddrLink.Text = "Link";
            // 
            // tabDLL
            // 
            this.tabDLL.Controls.Add(this.groupDllService);
            this.tabDLL.Controls.Add(this.groupPriority);
            this.tabDLL.Controls.Add(this.groupClasses);
            this.tabDLL.Location = new System.Drawing.Point(4, 22);
            this.tabDLL.Name = "tabDLL";
            this.tabDLL.Padding = new System.Windows.Forms.Padding(3);
            this.tabDLL.Size = new System.Drawing.Size(569, 350);
            this.tabDLL.TabIndex = 1;
            this.tabDLL.Text = "DLL";
            this.tabDLL.UseVisualStyleBackColor = true;
            // 
            // groupDllService
            // 
            this.groupDllService.Controls.Add(this.treeDllServices);
            this.groupDllService.Location = new System.Drawing.Point(333, 7);
            this.groupDllService.Name = "groupDllService";
            this.groupDllService.Size = new System.Drawing.Size(230, 340);
            this.groupDllService.TabIndex = 5;
            this.groupDllService.TabStop = false;
            this.groupDllService.Text = "DLL Service";
            // 
            // treeDllServices
            // 
            this.treeDllServices.CheckBoxes = true;
            this.treeDllServices.Location = new System.Drawing.Point(6, 19);
            this.treeDllServices.Name = "treeDllServices";
            this.treeDllServices.ShowPlusMinus = false;
            this.treeDllServices.ShowRootLines = false;
            this.treeDllServices.Size = new System.Drawing.Size(218, 315);
            this.treeDllServices.TabIndex = 3;
            this.treeDllServices.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeDllServices_AfterCheck);
            this.treeDllServices.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeDllServices_AfterCollapse);
            // 
            // groupPriority
            // 
            this.groupPriority.Controls.Add(this.checkPrioTA);
            this.groupPriority.Controls.Add(this.checkPrioNL);
            this.groupPriority.Controls.Add(this.checkPrioUR);
            this.groupPriority.Location = new System.Drawing.Point(7, 296);
            this.groupPriority.Name = "groupPriority";
            this.groupPriority.Size = new System.Drawing.Size(320, 51);
            this.groupPriority.TabIndex = 4;
            this.groupPriority.TabStop = false;
            this.groupPriority.Text = "Priority";
            // 
            // checkPrioTA
            // 
            this.checkPrioTA.AutoSize = true;
            this.checkPrioTA.Location = new System.Drawing.Point(112, 20);
            this.checkPrioTA.Name = "checkPrioTA";
            this.checkPrioTA.Size = new System.Drawing.Size(40, 17);
            this.checkPrioTA.TabIndex = 0;
            this.checkPrioTA.Text = "TA";
            this.checkPrioTA.UseVisualStyleBackColor = true;
            this.checkPrioTA.CheckedChanged += new System.EventHandler(this.checkPrio_CheckedChanged);
            // 
            // checkPrioNL
            // 
            this.checkPrioNL.AutoSize = true;
            this.checkPrioNL.Location = new System.Drawing.Point(62, 20);
            this.checkPrioNL.Name = "checkPrioNL";
            this.checkPrioNL.Size = new System.Drawing.Size(40, 17);
            this.checkPrioNL.TabIndex = 0;
            this.checkPrioNL.Text = "NL";
            this.checkPrioNL.UseVisualStyleBackColor = true;
            this.checkPrioNL.CheckedChanged += new System.EventHandler(this.checkPrio_CheckedChanged);
            // 
            // checkPrioUR
            // 
            this.checkPrioUR.AutoSize = true;
            this.checkPrioUR.Location = new System.Drawing.Point(12, 20);
            this.checkPrioUR.Name = "checkPrioUR";
            this.checkPrioUR.Size = new System.Drawing.Size(42, 17);
            this.checkPrioUR.TabIndex = 0;
            this.checkPrioUR.Text = "UR";
            this.checkPrioUR.UseVisualStyleBackColor = true;
            this.checkPrioUR.CheckedChanged += new System.EventHandler(this.checkPrio_CheckedChanged);
            // 
            // groupClasses
            // 
            this.groupClasses.Controls.Add(this.checkAllClasses);
            this.groupClasses.Controls.Add(this.groupClassConnection);
            this.groupClasses.Controls.Add(this.groupClassData);
            this.groupClasses.Controls.Add(this.groupClassOthers);
            this.groupClasses.Location = new System.Drawing.Point(7, 7);
            this.groupClasses.Name = "groupClasses";
            this.groupClasses.Size = new System.Drawing.Size(320, 283);
            this.groupClasses.TabIndex = 3;
            this.groupClasses.TabStop = false;
            this.groupClasses.Text = "Service Classes";
            // 
            // checkAllClasses
            // 
            this.checkAllClasses.AutoSize = true;
            this.checkAllClasses.Location = new System.Drawing.Point(12, 20);
            this.checkAllClasses.Name = "checkAllClasses";
            this.checkAllClasses.Size = new System.Drawing.Size(75, 17);
            this.checkAllClasses.TabIndex = 3;
            this.checkAllClasses.Text = "all Classes";
            this.checkAllClasses.UseVisualStyleBackColor = true;
            this.checkAllClasses.CheckedChanged += new System.EventHandler(this.checkAllClasses_CheckedChanged);
            // 
            // groupClassConnection
            // 
            this.groupClassConnection.Controls.Add(this.checkCA2);
            this.groupClassConnection.Controls.Add(this.checkCA1);
            this.groupClassConnection.Controls.Add(this.checkRC2);
            this.groupClassConnection.Controls.Add(this.checkRC1);
            this.groupClassConnection.Controls.Add(this.checkDC2);
            this.groupClassConnection.Controls.Add(this.checkDC1);
            this.groupClassConnection.Controls.Add(this.checkEC2);
            this.groupClassConnection.Controls.Add(this.checkEC1);
            this.groupClassConnection.Location = new System.Drawing.Point(6, 43);
            this.groupClassConnection.Name = "groupClassConnection";
            this.groupClassConnection.Size = new System.Drawing.Size(80, 232);
            this.groupClassConnection.TabIndex = 0;
            this.groupClassConnection.TabStop = false;
            this.groupClassConnection.Text = "Connection";
            // 
            // checkCA2
            // 
            this.checkCA2.AutoSize = true;
            this.checkCA2.Location = new System.Drawing.Point(6, 180);
            this.checkCA2.Name = "checkCA2";
            this.checkCA2.Size = new System.Drawing.Size(46, 17);
            this.checkCA2.TabIndex = 7;
            this.checkCA2.Text = "CA2";
            this.checkCA2.UseVisualStyleBackColor = true;
            this.checkCA2.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkCA1
            // 
            this.checkCA1.AutoSize = true;
            this.checkCA1.Location = new System.Drawing.Point(6, 157);
            this.checkCA1.Name = "checkCA1";
            this.checkCA1.Size = new System.Drawing.Size(46, 17);
            this.checkCA1.TabIndex = 6;
            this.checkCA1.Text = "CA1";
            this.checkCA1.UseVisualStyleBackColor = true;
            this.checkCA1.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkRC2
            // 
            this.checkRC2.AutoSize = true;
            this.checkRC2.Location = new System.Drawing.Point(6, 134);
            this.checkRC2.Name = "checkRC2";
            this.checkRC2.Size = new System.Drawing.Size(47, 17);
            this.checkRC2.TabIndex = 5;
            this.checkRC2.Text = "RC2";
            this.checkRC2.UseVisualStyleBackColor = true;
            this.checkRC2.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkRC1
            // 
            this.checkRC1.AutoSize = true;
            this.checkRC1.Location = new System.Drawing.Point(6, 111);
            this.checkRC1.Name = "checkRC1";
            this.checkRC1.Size = new System.Drawing.Size(47, 17);
            this.checkRC1.TabIndex = 4;
            this.checkRC1.Text = "RC1";
            this.checkRC1.UseVisualStyleBackColor = true;
            this.checkRC1.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkDC2
            // 
            this.checkDC2.AutoSize = true;
            this.checkDC2.Location = new System.Drawing.Point(6, 88);
            this.checkDC2.Name = "checkDC2";
            this.checkDC2.Size = new System.Drawing.Size(47, 17);
            this.checkDC2.TabIndex = 3;
            this.checkDC2.Text = "DC2";
            this.checkDC2.UseVisualStyleBackColor = true;
            this.checkDC2.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkDC1
            // 
            this.checkDC1.AutoSize = true;
            this.checkDC1.Location = new System.Drawing.Point(6, 65);
            this.checkDC1.Name = "checkDC1";
            this.checkDC1.Size = new System.Drawing.Size(47, 17);
            this.checkDC1.TabIndex = 2;
            this.checkDC1.Text = "DC1";
            this.checkDC1.UseVisualStyleBackColor = true;
            this.checkDC1.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkEC2
            // 
            this.checkEC2.AutoSize = true;
            this.checkEC2.Location = new System.Drawing.Point(6, 42);
            this.checkEC2.Name = "checkEC2";
            this.checkEC2.Size = new System.Drawing.Size(46, 17);
            this.checkEC2.TabIndex = 1;
            this.checkEC2.Text = "EC2";
            this.checkEC2.UseVisualStyleBackColor = true;
            this.checkEC2.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkEC1
            // 
            this.checkEC1.AutoSize = true;
            this.checkEC1.Location = new System.Drawing.Point(6, 19);
            this.checkEC1.Name = "checkEC1";
            this.checkEC1.Size = new System.Drawing.Size(46, 17);
            this.checkEC1.TabIndex = 0;
            this.checkEC1.Text = "EC1";
            this.checkEC1.UseVisualStyleBackColor = true;
            this.checkEC1.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // groupClassData
            // 
            this.groupClassData.Controls.Add(this.checkDT5);
            this.groupClassData.Controls.Add(this.checkDT4);
            this.groupClassData.Controls.Add(this.checkCD1);
            this.groupClassData.Controls.Add(this.checkDT3);
            this.groupClassData.Controls.Add(this.checkCD2);
            this.groupClassData.Controls.Add(this.checkDT2);
            this.groupClassData.Controls.Add(this.checkED1);
            this.groupClassData.Controls.Add(this.checkDT1);
            this.groupClassData.Controls.Add(this.checkED2);
            this.groupClassData.Location = new System.Drawing.Point(92, 43);
            this.groupClassData.Name = "groupClassData";
            this.groupClassData.Size = new System.Drawing.Size(80, 232);
            this.groupClassData.TabIndex = 1;
            this.groupClassData.TabStop = false;
            this.groupClassData.Text = "Data";
            // 
            // checkDT5
            // 
            this.checkDT5.AutoSize = true;
            this.checkDT5.Location = new System.Drawing.Point(6, 203);
            this.checkDT5.Name = "checkDT5";
            this.checkDT5.Size = new System.Drawing.Size(47, 17);
            this.checkDT5.TabIndex = 8;
            this.checkDT5.Text = "DT5";
            this.checkDT5.UseVisualStyleBackColor = true;
            this.checkDT5.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkDT4
            // 
            this.checkDT4.AutoSize = true;
            this.checkDT4.Location = new System.Drawing.Point(6, 180);
            this.checkDT4.Name = "checkDT4";
            this.checkDT4.Size = new System.Drawing.Size(47, 17);
            this.checkDT4.TabIndex = 7;
            this.checkDT4.Text = "DT4";
            this.checkDT4.UseVisualStyleBackColor = true;
            this.checkDT4.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkCD1
            // 
            this.checkCD1.AutoSize = true;
            this.checkCD1.Location = new System.Drawing.Point(6, 19);
            this.checkCD1.Name = "checkCD1";
            this.checkCD1.Size = new System.Drawing.Size(47, 17);
            this.checkCD1.TabIndex = 0;
            this.checkCD1.Text = "CD1";
            this.checkCD1.UseVisualStyleBackColor = true;
            this.checkCD1.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkDT3
            // 
            this.checkDT3.AutoSize = true;
            this.checkDT3.Location = new System.Drawing.Point(6, 157);
            this.checkDT3.Name = "checkDT3";
            this.checkDT3.Size = new System.Drawing.Size(47, 17);
            this.checkDT3.TabIndex = 6;
            this.checkDT3.Text = "DT3";
            this.checkDT3.UseVisualStyleBackColor = true;
            this.checkDT3.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkCD2
            // 
            this.checkCD2.AutoSize = true;
            this.checkCD2.Location = new System.Drawing.Point(6, 42);
            this.checkCD2.Name = "checkCD2";
            this.checkCD2.Size = new System.Drawing.Size(47, 17);
            this.checkCD2.TabIndex = 1;
            this.checkCD2.Text = "CD2";
            this.checkCD2.UseVisualStyleBackColor = true;
            this.checkCD2.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkDT2
            // 
            this.checkDT2.AutoSize = true;
            this.checkDT2.Location = new System.Drawing.Point(6, 134);
            this.checkDT2.Name = "checkDT2";
            this.checkDT2.Size = new System.Drawing.Size(47, 17);
            this.checkDT2.TabIndex = 5;
            this.checkDT2.Text = "DT2";
            this.checkDT2.UseVisualStyleBackColor = true;
            this.checkDT2.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkED1
            // 
            this.checkED1.AutoSize = true;
            this.checkED1.Location = new System.Drawing.Point(6, 65);
            this.checkED1.Name = "checkED1";
            this.checkED1.Size = new System.Drawing.Size(47, 17);
            this.checkED1.TabIndex = 2;
            this.checkED1.Text = "ED1";
            this.checkED1.UseVisualStyleBackColor = true;
            this.checkED1.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkDT1
            // 
            this.checkDT1.AutoSize = true;
            this.checkDT1.Location = new System.Drawing.Point(6, 111);
            this.checkDT1.Name = "checkDT1";
            this.checkDT1.Size = new System.Drawing.Size(47, 17);
            this.checkDT1.TabIndex = 4;
            this.checkDT1.Text = "DT1";
            this.checkDT1.UseVisualStyleBackColor = true;
            this.checkDT1.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkED2
            // 
            this.checkED2.AutoSize = true;
            this.checkED2.Location = new System.Drawing.Point(6, 88);
            this.checkED2.Name = "checkED2";
            this.checkED2.Size = new System.Drawing.Size(47, 17);
            this.checkED2.TabIndex = 3;
            this.checkED2.Text = "ED2";
            this.checkED2.UseVisualStyleBackColor = true;
            this.checkED2.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // groupClassOthers
            // 
            this.groupClassOthers.Controls.Add(this.checkPT);
            this.groupClassOthers.Controls.Add(this.checkIDLE);
            this.groupClassOthers.Controls.Add(this.checkPR);
            this.groupClassOthers.Controls.Add(this.checkWK);
            this.groupClassOthers.Controls.Add(this.checkPN);
            this.groupClassOthers.Controls.Add(this.checkTL);
            this.groupClassOthers.Controls.Add(this.checkRR);
            this.groupClassOthers.Controls.Add(this.checkCL);
            this.groupClassOthers.Controls.Add(this.checkRQ);
            this.groupClassOthers.Controls.Add(this.checkRI);
            this.groupClassOthers.Controls.Add(this.checkTD);
            this.groupClassOthers.Controls.Add(this.checkRT);
            this.groupClassOthers.Controls.Add(this.checkCT);
            this.groupClassOthers.Controls.Add(this.checkES);
            this.groupClassOthers.Controls.Add(this.checkSR);
            this.groupClassOthers.Location = new System.Drawing.Point(178, 43);
            this.groupClassOthers.Name = "groupClassOthers";
            this.groupClassOthers.Size = new System.Drawing.Size(134, 232);
            this.groupClassOthers.TabIndex = 2;
            this.groupClassOthers.TabStop = false;
            this.groupClassOthers.Text = "Others";
            // 
            // checkPT
            // 
            this.checkPT.AutoSize = true;
            this.checkPT.Location = new System.Drawing.Point(6, 180);
            this.checkPT.Name = "checkPT";
            this.checkPT.Size = new System.Drawing.Size(40, 17);
            this.checkPT.TabIndex = 7;
            this.checkPT.Text = "PT";
            this.checkPT.UseVisualStyleBackColor = true;
            this.checkPT.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkIDLE
            // 
            this.checkIDLE.AutoSize = true;
            this.checkIDLE.Location = new System.Drawing.Point(72, 157);
            this.checkIDLE.Name = "checkIDLE";
            this.checkIDLE.Size = new System.Drawing.Size(50, 17);
            this.checkIDLE.TabIndex = 14;
            this.checkIDLE.Text = "IDLE";
            this.checkIDLE.UseVisualStyleBackColor = true;
            this.checkIDLE.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkPR
            // 
            this.checkPR.AutoSize = true;
            this.checkPR.Location = new System.Drawing.Point(6, 157);
            this.checkPR.Name = "checkPR";
            this.checkPR.Size = new System.Drawing.Size(41, 17);
            this.checkPR.TabIndex = 6;
            this.checkPR.Text = "PR";
            this.checkPR.UseVisualStyleBackColor = true;
            this.checkPR.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkWK
            // 
            this.checkWK.AutoSize = true;
            this.checkWK.Location = new System.Drawing.Point(72, 134);
            this.checkWK.Name = "checkWK";
            this.checkWK.Size = new System.Drawing.Size(44, 17);
            this.checkWK.TabIndex = 13;
            this.checkWK.Text = "WK";
            this.checkWK.UseVisualStyleBackColor = true;
            this.checkWK.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkPN
            // 
            this.checkPN.AutoSize = true;
            this.checkPN.Location = new System.Drawing.Point(6, 134);
            this.checkPN.Name = "checkPN";
            this.checkPN.Size = new System.Drawing.Size(41, 17);
            this.checkPN.TabIndex = 5;
            this.checkPN.Text = "PN";
            this.checkPN.UseVisualStyleBackColor = true;
            this.checkPN.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkTL
            // 
            this.checkTL.AutoSize = true;
            this.checkTL.Location = new System.Drawing.Point(72, 111);
            this.checkTL.Name = "checkTL";
            this.checkTL.Size = new System.Drawing.Size(39, 17);
            this.checkTL.TabIndex = 12;
            this.checkTL.Text = "TL";
            this.checkTL.UseVisualStyleBackColor = true;
            this.checkTL.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkRR
            // 
            this.checkRR.AutoSize = true;
            this.checkRR.Location = new System.Drawing.Point(6, 111);
            this.checkRR.Name = "checkRR";
            this.checkRR.Size = new System.Drawing.Size(42, 17);
            this.checkRR.TabIndex = 4;
            this.checkRR.Text = "RR";
            this.checkRR.UseVisualStyleBackColor = true;
            this.checkRR.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkCL
            // 
            this.checkCL.AutoSize = true;
            this.checkCL.Location = new System.Drawing.Point(72, 88);
            this.checkCL.Name = "checkCL";
            this.checkCL.Size = new System.Drawing.Size(39, 17);
            this.checkCL.TabIndex = 11;
            this.checkCL.Text = "CL";
            this.checkCL.UseVisualStyleBackColor = true;
            this.checkCL.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkRQ
            // 
            this.checkRQ.AutoSize = true;
            this.checkRQ.Location = new System.Drawing.Point(6, 88);
            this.checkRQ.Name = "checkRQ";
            this.checkRQ.Size = new System.Drawing.Size(42, 17);
            this.checkRQ.TabIndex = 3;
            this.checkRQ.Text = "RQ";
            this.checkRQ.UseVisualStyleBackColor = true;
            this.checkRQ.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkRI
            // 
            this.checkRI.AutoSize = true;
            this.checkRI.Location = new System.Drawing.Point(72, 65);
            this.checkRI.Name = "checkRI";
            this.checkRI.Size = new System.Drawing.Size(37, 17);
            this.checkRI.TabIndex = 10;
            this.checkRI.Text = "RI";
            this.checkRI.UseVisualStyleBackColor = true;
            this.checkRI.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkTD
            // 
            this.checkTD.AutoSize = true;
            this.checkTD.Location = new System.Drawing.Point(6, 65);
            this.checkTD.Name = "checkTD";
            this.checkTD.Size = new System.Drawing.Size(41, 17);
            this.checkTD.TabIndex = 2;
            this.checkTD.Text = "TD";
            this.checkTD.UseVisualStyleBackColor = true;
            this.checkTD.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkRT
            // 
            this.checkRT.AutoSize = true;
            this.checkRT.Location = new System.Drawing.Point(72, 42);
            this.checkRT.Name = "checkRT";
            this.checkRT.Size = new System.Drawing.Size(41, 17);
            this.checkRT.TabIndex = 9;
            this.checkRT.Text = "RT";
            this.checkRT.UseVisualStyleBackColor = true;
            this.checkRT.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkCT
            // 
            this.checkCT.AutoSize = true;
            this.checkCT.Location = new System.Drawing.Point(6, 42);
            this.checkCT.Name = "checkCT";
            this.checkCT.Size = new System.Drawing.Size(40, 17);
            this.checkCT.TabIndex = 1;
            this.checkCT.Text = "CT";
            this.checkCT.UseVisualStyleBackColor = true;
            this.checkCT.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkES
            // 
            this.checkES.AutoSize = true;
            this.checkES.Location = new System.Drawing.Point(72, 19);
            this.checkES.Name = "checkES";
            this.checkES.Size = new System.Drawing.Size(40, 17);
            this.checkES.TabIndex = 8;
            this.checkES.Text = "ES";
            this.checkES.UseVisualStyleBackColor = true;
            this.checkES.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // checkSR
            // 
            this.checkSR.AutoSize = true;
            this.checkSR.Location = new System.Drawing.Point(6, 19);
            this.checkSR.Name = "checkSR";
            this.checkSR.Size = new System.Drawing.Size(41, 17);
            this.checkSR.TabIndex = 0;
            this.checkSR.Text = "SR";
            this.checkSR.UseVisualStyleBackColor = true;
            this.checkSR.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
            // 
            // tabFMS
            // 
            this.tabFMS.Controls.Add(this.groupFmsClass);
            this.tabFMS.Controls.Add(this.groupFasService);
            this.tabFMS.Controls.Add(this.groupFmsService);
            this.tabFMS.Location = new System.Drawing.Point(4, 22);
            this.tabFMS.Name = "tabFMS";
            this.tabFMS.Padding = new System.Windows.Forms.Padding(3);
            this.tabFMS.Size = new System.Drawing.Size(569, 350);
            this.tabFMS.TabIndex = 2;
            this.tabFMS.Text = "FMS";
            this.tabFMS.UseVisualStyleBackColor = true;
            // 
            // groupFmsClass
            // 
            this.groupFmsClass.Controls.Add(this.checkFmsClass6);
            this.groupFmsClass.Controls.Add(this.checkFmsClass5);
            this.groupFmsClass.Controls.Add(this.checkFmsClass4);
            this.groupFmsClass.Controls.Add(this.checkFmsClass3);
            this.groupFmsClass.Controls.Add(this.checkFmsClass2);
            this.groupFmsClass.Controls.Add(this.checkFmsClass1);
            this.groupFmsClass.Location = new System.Drawing.Point(123, 7);
            this.groupFmsClass.Name = "groupFmsClass";
            this.groupFmsClass.Size = new System.Drawing.Size(110, 216);
            this.groupFmsClass.TabIndex = 1;
            this.groupFmsClass.TabStop = false;
            this.groupFmsClass.Text = "FMS Class";
            // 
            // checkFmsClass6
            // 
            this.checkFmsClass6.Location = new System.Drawing.Point(6, 130);
            this.checkFmsClass6.Name = "checkFmsClass6";
            this.checkFmsClass6.Size = new System.Drawing.Size(80, 16);
            this.checkFmsClass6.TabIndex = 5;
            this.checkFmsClass6.Text = "FmsClass6";
            this.checkFmsClass6.UseVisualStyleBackColor = true;
            // 
            // checkFmsClass5
            // 
            this.checkFmsClass5.Location = new System.Drawing.Point(6, 108);
            this.checkFmsClass5.Name = "checkFmsClass5";
            this.checkFmsClass5.Size = new System.Drawing.Size(80, 16);
            this.checkFmsClass5.TabIndex = 4;
            this.checkFmsClass5.Text = "FmsClass5";
            this.checkFmsClass5.UseVisualStyleBackColor = true;
            // 
            // checkFmsClass4
            // 
            this.checkFmsClass4.Location = new System.Drawing.Point(6, 86);
            this.checkFmsClass4.Name = "checkFmsClass4";
            this.checkFmsClass4.Size = new System.Drawing.Size(80, 16);
            this.checkFmsClass4.TabIndex = 3;
            this.checkFmsClass4.Text = "FmsClass4";
            this.checkFmsClass4.UseVisualStyleBackColor = true;
            // 
            // checkFmsClass3
            // 
            this.checkFmsClass3.Location = new System.Drawing.Point(6, 64);
            this.checkFmsClass3.Name = "checkFmsClass3";
            this.checkFmsClass3.Size = new System.Drawing.Size(80, 16);
            this.checkFmsClass3.TabIndex = 2;
            this.checkFmsClass3.Text = "FmsClass3";
            this.checkFmsClass3.UseVisualStyleBackColor = true;
            // 
            // checkFmsClass2
            // 
            this.checkFmsClass2.Location = new System.Drawing.Point(6, 42);
            this.checkFmsClass2.Name = "checkFmsClass2";
            this.checkFmsClass2.Size = new System.Drawing.Size(80, 16);
            this.checkFmsClass2.TabIndex = 1;
            this.checkFmsClass2.Text = "FmsClass2";
            this.checkFmsClass2.UseVisualStyleBackColor = true;
            // 
            // checkFmsClass1
            // 
            this.checkFmsClass1.Location = new System.Drawing.Point(6, 20);
            this.checkFmsClass1.Name = "checkFmsClass1";
            this.checkFmsClass1.Size = new System.Drawing.Size(80, 16);
            this.checkFmsClass1.TabIndex = 0;
            this.checkFmsClass1.Text = "FmsClass1";
            this.checkFmsClass1.UseVisualStyleBackColor = true;
            // 
            // groupFasService
            // 
            this.groupFasService.Controls.Add(this.checkFasService8);
            this.groupFasService.Controls.Add(this.checkFasService7);
            this.groupFasService.Controls.Add(this.checkFasService6);
            this.groupFasService.Controls.Add(this.checkFasService5);
            this.groupFasService.Controls.Add(this.checkFasService4);
            this.groupFasService.Controls.Add(this.checkFasService3);
            this.groupFasService.Controls.Add(this.checkFasService2);
            this.groupFasService.Controls.Add(this.checkFasService1);
            this.groupFasService.Location = new System.Drawing.Point(7, 7);
            this.groupFasService.Name = "groupFasService";
            this.groupFasService.Size = new System.Drawing.Size(110, 216);
            this.groupFasService.TabIndex = 0;
            this.groupFasService.TabStop = false;
            this.groupFasService.Text = "FAS Service";
            // 
            // checkFasService8
            // 
            this.checkFasService8.Location = new System.Drawing.Point(6, 186);
            this.checkFasService8.Name = "checkFasService8";
            this.checkFasService8.Size = new System.Drawing.Size(80, 16);
            this.checkFasService8.TabIndex = 7;
            this.checkFasService8.Text = "FasServ8";
            this.checkFasService8.UseVisualStyleBackColor = true;
            // 
            // checkFasService7
            // 
            this.checkFasService7.Location = new System.Drawing.Point(6, 152);
            this.checkFasService7.Name = "checkFasService7";
            this.checkFasService7.Size = new System.Drawing.Size(80, 16);
            this.checkFasService7.TabIndex = 6;
            this.checkFasService7.Text = "FasServ7";
            this.checkFasService7.UseVisualStyleBackColor = true;
            // 
            // checkFasService6
            // 
            this.checkFasService6.Location = new System.Drawing.Point(6, 130);
            this.checkFasService6.Name = "checkFasService6";
            this.checkFasService6.Size = new System.Drawing.Size(80, 16);
            this.checkFasService6.TabIndex = 5;
            this.checkFasService6.Text = "FasServ6";
            this.checkFasService6.UseVisualStyleBackColor = true;
            // 
            // checkFasService5
            // 
            this.checkFasService5.Location = new System.Drawing.Point(6, 108);
            this.checkFasService5.Name = "checkFasService5";
            this.checkFasService5.Size = new System.Drawing.Size(80, 16);
            this.checkFasService5.TabIndex = 4;
            this.checkFasService5.Text = "FasServ5";
            this.checkFasService5.UseVisualStyleBackColor = true;
            // 
            // checkFasService4
            // 
            this.checkFasService4.Location = new System.Drawing.Point(6, 86);
            this.checkFasService4.Name = "checkFasService4";
            this.checkFasService4.Size = new System.Drawing.Size(80, 16);
            this.checkFasService4.TabIndex = 3;
            this.checkFasService4.Text = "FasServ4";
            this.checkFasService4.UseVisualStyleBackColor = true;
            // 
            // checkFasService3
            // 
            this.checkFasService3.Location = new System.Drawing.Point(6, 64);
            this.checkFasService3.Name = "checkFasService3";
            this.checkFasService3.Size = new System.Drawing.Size(80, 16);
            this.checkFasService3.TabIndex = 2;
            this.checkFasService3.Text = "FasServ3";
            this.checkFasService3.UseVisualStyleBackColor = true;
            // 
            // checkFasService2
            // 
            this.checkFasService2.Location = new System.Drawing.Point(6, 42);
            this.checkFasService2.Name = "checkFasService2";
            this.checkFasService2.Size = new System.Drawing.Size(80, 16);
            this.checkFasService2.TabIndex = 1;
            this.checkFasService2.Text = "FasServ2";
            this.checkFasService2.UseVisualStyleBackColor = true;
            // 
            // checkFasService1
            // 
            this.checkFasService1.Location = new System.Drawing.Point(6, 20);
            this.checkFasService1.Name = "checkFasService1";
            this.checkFasService1.Size = new System.Drawing.Size(80, 16);
            this.checkFasService1.TabIndex = 0;
            this.checkFasService1.Text = "FasServ1";
            this.checkFasService1.UseVisualStyleBackColor = true;
            // 
            // groupFmsService
            // 
            this.groupFmsService.Controls.Add(this.treeFmsServices);
            this.groupFmsService.Location = new System.Drawing.Point(239, 7);
            this.groupFmsService.Name = "groupFmsService";
            this.groupFmsService.Size = new System.Drawing.Size(324, 337);
            this.groupFmsService.TabIndex = 2;
            this.groupFmsService.TabStop = false;
            this.groupFmsService.Text = "FMS/SMK Service";
            // 
            // treeFmsServices
            // 
            this.treeFmsServices.CheckBoxes = true;
            this.treeFmsServices.Location = new System.Drawing.Point(7, 19);
            this.treeFmsServices.Name = "treeFmsServices";
            this.treeFmsServices.ShowPlusMinus = false;
            this.treeFmsServices.ShowRootLines = false;
            this.treeFmsServices.Size = new System.Drawing.Size(310, 312);
            this.treeFmsServices.TabIndex = 2;
            this.treeFmsServices.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeFmsServices_AfterCheck);
            this.treeFmsServices.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeFmsServices_AfterCollapse);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(12, 413);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 0;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(93, 413);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(509, 413);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(80, 23);
            this.buttonApply.TabIndex = 4;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(428, 413);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(347, 413);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FilterSelectionFF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 448);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.tabDllServices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(607, 473);
            this.Name = "FilterSelectionFF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FilterSelectionFF";
            this.Shown += new System.EventHandler(this.FilterSelectionFF_Shown);
            this.tabDllServices.ResumeLayout(false);
            this.tabAddress.ResumeLayout(false);
            this.groupSourceAddr2.ResumeLayout(false);
            this.groupSourceAddr2.PerformLayout();
            this.groupSourceAddr.ResumeLayout(false);
            this.groupSourceAddr.PerformLayout();
            this.groupDestAddr.ResumeLayout(false);
            this.groupDestAddr.PerformLayout();
            this.tabDLL.ResumeLayout(false);
            this.groupDllService.ResumeLayout(false);
            this.groupPriority.ResumeLayout(false);
            this.groupPriority.PerformLayout();
            this.groupClasses.ResumeLayout(false);
            this.groupClasses.PerformLayout();
            this.groupClassConnection.ResumeLayout(false);
            this.groupClassConnection.PerformLayout();
            this.groupClassData.ResumeLayout(false);
            this.groupClassData.PerformLayout();
            this.groupClassOthers.ResumeLayout(false);
            this.groupClassOthers.PerformLayout();
            this.tabFMS.ResumeLayout(false);
            this.groupFmsClass.ResumeLayout(false);
            this.groupFasService.ResumeLayout(false);
            this.groupFmsService.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    } // End of class FilterSelectionFF

} //namespace
