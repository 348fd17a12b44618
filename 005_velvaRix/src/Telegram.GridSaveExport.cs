/*
 * Handles the mouse and button events of the telegram grid. Grid rows map by index to
 * m_TelHandler's filtered or unfiltered telegram list, chosen by m_bFilterMode, so the two must
 * stay aligned. A right-click builds a small context menu and saves the row, column and telegram
 * number; the item-click handler later re-checks these because the lists may have changed in
 * between. A chosen item edits the connection table, copies a cell or sets a filter entry, and a
 * double-click opens a decoding dialog chosen by layer, fieldbus type and column. The handlers
 * also record telegrams to a file, export the grid as comma-separated text and apply filter-dialog
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Diagnostics;
using jalreLin;
using isProOszi;
using System.Reflection;

namespace velvaRix
{
    using Microsoft.Win32;
    public partial class Telegram : DialogTranslationBase
    {
        /// <summary>
        /// Has two jobs: a left release may fire a delayed data-block check, and a right release
        /// rebuilds the context menu. The menu gets at most one action item, tagged MergeIndex 0
        /// and chosen by fieldbus type and column, and then a search item tagged MergeIndex 65535.
        /// The item-click handler dispatches on these MergeIndex values, so the two handlers must
        /// agree on them.
        /// </summary>
        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // In record-block mode, a selection change made while the mouse button is held only
            // sets m_bDataBlockCheckDelayed (see SelectionChanged). The check runs here, on
            // release, so dragging a selection does not start one check per row passed over.
            if (m_bRecordBlockMode && e.Button == MouseButtons.Left)
            {
                if(m_bDataBlockCheckDelayed)
                {
                    m_bDataBlockCheckDelayed = false;

                    m_bCellMouseDown = false;

                    // A due time of 1 ms with an infinite period makes the timer fire once.
                    m_tCheckDataBlocks.Change(1, Timeout.Infinite);
                }
            }

            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // A click on the header row gives row index -1. It gets no menu, because indexing the
            // telegram lists with -1 would throw.
            if (e.RowIndex < 0)
            {
                dataGridView1.ContextMenuStrip.Hide();
                return;
            }

            // Items are rebuilt on every right-click, so index 0 holds the action item when there
            // is one and the search item otherwise.
            dataGridView1.ContextMenuStrip.Items.Clear();
            
            // Opening the menu stops auto-scroll so the clicked row does not move away, and the
            // button is enabled again so the user can resume it.
            if (m_bAutoScroll)
            {
                m_bAutoScroll = false;
                buttonAutoScroll.Enabled = true;
            }
            // The grid row index is used directly as the list index, which holds only while the
            // grid shows the list chosen by m_bFilterMode.
            TelegramData_S1 data;
            if (m_bFilterMode)
            {
                data = m_TelHandler.m_lstFilterData_S1[e.RowIndex];
            }
            else
            {
                data = m_TelHandler.m_lstData_S1[e.RowIndex];
            }
            string strResult = "";
            // For both Foundation Fieldbus types, columns 8 and 9 use the same rule keyed by the
            // telegram's address key. With no entry, Add is offered. An entry whose bool is false
            // offers Remove, and an entry whose bool is true offers nothing. Column 11 offers copy
            // when its cell text is not empty.
            if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
            {
                switch (e.ColumnIndex)
                {
                    case 8:
                        {
                            uint key = data.m_sDataDLL.GetAddressKey();
                            if (m_TelHandler.m_dicFFConnections.ContainsKey(key))
                            {
                                KeyValuePair<byte, bool> conn = m_TelHandler.m_dicFFConnections[key];
                                // Only entries with a false flag may be removed from this menu.
                                // The item-click handler checks the flag again before removing.
                                if (!conn.Value)
                                {
                                    strResult = MainDialog.Translate("Id_ContextMenu_RemoveConnection");
                                }
                            }
                            else
                            {
                                strResult = MainDialog.Translate("Id_ContextMenu_AddConnection");
                            }
                            break;
                        }
                    case 9:
                        {
                            uint key = data.m_sDataDLL.GetAddressKey();
                            if (m_TelHandler.m_dicFFConnections.ContainsKey(key))
                            {
                                KeyValuePair<byte, bool> conn = m_TelHandler.m_dicFFConnections[key];
                                if (!conn.Value)
                                {
                                    strResult = MainDialog.Translate("Id_ContextMenu_RemoveConnection");

                                }
                            }
                            else
                            {
                                strResult = MainDialog.Translate("Id_ContextMenu_AddConnection");
                            }
                            break;
                        }
                    case 11:
                        {
                            if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length > 0)
                            {
                                strResult = MainDialog.Translate("Id_ContextMenu_CopyData");
                            }
                            break;
                        }
                }
            }
            else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                switch (e.ColumnIndex)
                {
                    case 9:
                        if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length > 0)
                        {
                            strResult = MainDialog.Translate("Id_ContextMenu_CopyData");
                        }
                        break;
                }
            }
            else
            {
                switch (e.ColumnIndex)
                {
                    case 9:
                        if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length > 0)
                        {
                            strResult = MainDialog.Translate("Id_ContextMenu_CopyData");
                        }
                        break;
                }
            }
            dataGridView1.ContextMenuStrip.Visible = true;
            // Row, column and telegram number are saved only when an action item exists, since
            // only MergeIndex 0 clicks read them. The telegram number lets the click handler find
            // the same telegram if the list shifted after the menu was opened.
            if (strResult.Length > 0)
            {
                dataGridView1.ContextMenuStrip.Items.Add(strResult);
                dataGridView1.ContextMenuStrip.Items[0].MergeIndex = 0;
                m_lCurrentColumn = e.ColumnIndex;
                m_lCurrentRow = e.RowIndex;
                m_lContextMenuTelNo = data.m_lTelNo;
            }
            // The search item is appended on every menu that gets this far, and m_lSearchRow
            // records the clicked row for the search.
            dataGridView1.ContextMenuStrip.Items.Add(MainDialog.Translate("Id_SearchEntry"));
            dataGridView1.ContextMenuStrip.Items[dataGridView1.ContextMenuStrip.Items.Count - 1].MergeIndex = 65535;
            m_lSearchRow = e.RowIndex;
            dataGridView1.ContextMenuStrip.Show();
        }

        /// <summary>
        /// Dispatches on MergeIndex: 65535 opens the search dialog, and 0 runs the action that
        /// CellMouseUp prepared. It relies on the stored m_lCurrentRow, m_lCurrentColumn and
        /// m_lContextMenuTelNo, not on the current selection.
        /// </summary>
        private void dataGridView1_ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (65535 == e.ClickedItem.MergeIndex)
            {
                //search
                if (m_mainDialog != null)
                {
                    m_mainDialog.ShowSearchDialog(this, m_sSearchString);
                    // Each search opened from this menu starts again at column 0.
                    m_lSearchCol = 0;
                }
            }
            else if (e.ClickedItem.MergeIndex == 0)
            {
                TelegramData_S1 data = null;
                // The stored row is used only if it is still in range and still holds the saved
                // telegram number. Otherwise the list is scanned. Example: number 120 was saved at
                // row 5, but earlier rows were dropped and row 5 now holds 125. The scan takes the
                // first telegram numbered 120 or more; if that is 121, the check below drops the
                // click.
                if (m_bFilterMode)
                {
                    if (m_TelHandler.m_lstFilterData_S1.Count > m_lCurrentRow && m_TelHandler.m_lstFilterData_S1[m_lCurrentRow].m_lTelNo == m_lContextMenuTelNo)
                    {
                        data = m_TelHandler.m_lstFilterData_S1[m_lCurrentRow];
                    }
                    else
                    {
                        //TelNo changed
                        foreach(TelegramData_S1 tel in m_TelHandler.m_lstFilterData_S1)
                        {
                            // Stopping at the first number at or above the saved one finds the
                            // telegram only if numbers rise through the list. The equality check
                            // after the loop rejects any other hit.
                            if(tel.m_lTelNo >= m_lContextMenuTelNo)
                            {
                                data = tel;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (m_TelHandler.m_lstData_S1.Count > m_lCurrentRow && m_TelHandler.m_lstData_S1[m_lCurrentRow].m_lTelNo == m_lContextMenuTelNo)
                    {
                        data = m_TelHandler.m_lstData_S1[m_lCurrentRow];
                    }
                    else
                    {
                        //TelNo changed
                        foreach(TelegramData_S1 tel in m_TelHandler.m_lstData_S1)
                        {
                            if(tel.m_lTelNo >= m_lContextMenuTelNo)
                            {
                                data = tel;
                                break;
                            }
                        }
                    }
                }
                // If no telegram is found, or the one found carries a different number, the
                // original one is gone and the click is dropped.
                if ((null == data) || (data.m_lTelNo != m_lContextMenuTelNo))
                {
                    return;
                }
                // Set when a clicked value was written into the filter. It decides whether the
                // filter indicator is switched on and the data rebuilt at the end.
                bool bFilterSet = false;
                if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                {
                    switch (m_lCurrentColumn)
                    {
                        case 8:
                            {
                                uint key = data.m_sDataDLL.GetAddressKey();
                                // Remove and add are told apart by comparing the clicked text with
                                // the translated string. Both texts must therefore come from the
                                // same Translate key while the language is unchanged.
                                if (e.ClickedItem.Text == MainDialog.Translate("Id_ContextMenu_RemoveConnection"))
                                {
                                    //remove connection
                                    if (m_TelHandler.m_dicFFConnections.ContainsKey(key))
                                    {
                                        KeyValuePair<byte, bool> conn = m_TelHandler.m_dicFFConnections[key];
                                        // Entries with a true flag are kept even when Remove was
                                        // clicked.
                                        if (!conn.Value)
                                        {
                                            m_TelHandler.m_dicFFConnections.Remove(key);
                                        }
                                    }
                                }
                                else
                                {
                                    //add connection
                                    AddConnectionInfo dlg = new AddConnectionInfo();
                                    // The dialog is modal. A returned m_byInfo of 0 leaves the
                                    // switch before the redecode step, so nothing is added and
                                    // nothing is refreshed.
                                    dlg.m_parent = this;
                                    dlg.m_data = data.m_sDataDLL;
                                    dlg.ShowDialog();

                                    if (0 == dlg.m_byInfo)
                                    {
                                        break;
                                    }
                                    // New entries get a false flag, so the next right-click on
                                    // this telegram offers Remove for them.
                                    KeyValuePair<byte, bool> conn = new KeyValuePair<byte, bool>(dlg.m_byInfo, false);
                                    m_TelHandler.m_dicFFConnections.Add(key, conn);
                                }
                                // The redecode flag is set before the tick handler is called
                                // directly, so that call sees the request without waiting for the
                                // timer.
                                m_bReDecodeRequest = true;
                                m_tRefresh_Tick(null, null);
                                break;
                            }
                        case 9:
                            {
                                // Column 9 repeats the add/remove handling of column 8 on the same
                                // address key.
                                uint key = data.m_sDataDLL.GetAddressKey();
                                if (e.ClickedItem.Text == MainDialog.Translate("Id_ContextMenu_RemoveConnection"))
                                {
                                    if (m_TelHandler.m_dicFFConnections.ContainsKey(key))
                                    {
                                        KeyValuePair<byte, bool> conn = m_TelHandler.m_dicFFConnections[key];
                                        if (false == conn.Value)
                                        {
                                            m_TelHandler.m_dicFFConnections.Remove(key);
                                        }
                                    }
                                }
                                else
                                {
                                    //add connection
                                    AddConnectionInfo dlg = new AddConnectionInfo();
                                    dlg.m_parent = this;
                                    dlg.m_data = data.m_sDataDLL;
                                    dlg.ShowDialog();

                                    if (0 == dlg.m_byInfo)
                                    {
                                        break;
                                    }
                                    KeyValuePair<byte, bool> conn = new KeyValuePair<byte, bool>(dlg.m_byInfo, false);
                                    m_TelHandler.m_dicFFConnections.Add(key, conn);
                                }
                                m_bReDecodeRequest = true;
                                m_tRefresh_Tick(null, null);
                                break;
                            }
                        case 11:
                            {
                                // Row and column are checked again against the current grid size
                                // because rows may have been removed since the menu was opened.
                                if (((m_lCurrentRow >= 0) && (m_lCurrentRow < dataGridView1.RowCount))
                                    && ((m_lCurrentColumn >= 0) && (m_lCurrentColumn < dataGridView1.ColumnCount))
                                    && (dataGridView1.Rows[m_lCurrentRow].Cells[m_lCurrentColumn].Value.ToString().Length > 0))
                                {
                                    System.Windows.Forms.Clipboard.SetText(dataGridView1.Rows[m_lCurrentRow].Cells[m_lCurrentColumn].Value.ToString());
                                }
                                break;
                            }
                    }
                }
                else if (m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
                {
                    // For types other than Foundation Fieldbus and Profinet, the clicked
                    // telegram's value sets its filter entry to false. Column 2 uses the source
                    // address m_iSADR and column 3 the destination address m_iDADR. Columns 4 and
                    // 5 use the source and target SAP, column 6 the service of the current layer,
                    // and column 7 slot and index. Profinet takes no filter action here.
                    int iadress, iKadress;
                    switch (m_lCurrentColumn)
                    {
                        case 2:
                            {
                                iadress = data.m_sDataS2.m_iSADR;
                                // The address indexes the bool array directly, so negative
                                // addresses and those at or past its length are skipped instead of
                                // throwing. With a 128-entry array, address 127 is written and 128
                                // is ignored.
                                if (iadress < 0 || iadress >= m_filterTelegram.m_bFilterL2Address.Length)
                                {
                                    break;
                                }
                                m_filterTelegram.m_bFilterL2Address[iadress] = false;
                                bFilterSet = true;
                                break;
                            }
                        case 3:
                            {
                                iKadress = data.m_sDataS2.m_iDADR;
                                // Source and destination addresses both write into the same
                                // address array, so either column clears the same entry for a
                                // given address.
                                if (iKadress < 0 || iKadress >= m_filterTelegram.m_bFilterL2Address.Length)
                                {
                                    break;
                                }
                                m_filterTelegram.m_bFilterL2Address[iKadress] = false;
                                bFilterSet = true;
                                break;
                            }
                        case 4:
                            {
                                // Unknown SAPs are never written. The dictionary indexer adds or
                                // overwrites the key, so clicking the same value twice does no
                                // harm.
                                if (data.m_sDataS2.m_eSourceSAP == jalreLin.eSAP.eUnknown)
                                {
                                    break;
                                }
                                m_filterTelegram.m_dicFilterL2SourceSAP[data.m_sDataS2.m_eSourceSAP] = false;
                                bFilterSet = true;
                                break;
                            }
                        case 5:
                            {
                                if (data.m_sDataS2.m_eTargetSAP == jalreLin.eSAP.eUnknown)
                                {
                                    break;
                                }
                                m_filterTelegram.m_dicFilterL2TargetSAP[data.m_sDataS2.m_eTargetSAP] = false;
                                bFilterSet = true;
                                break;
                            }
                        case 6: //function code or service
                            {
                                // The service used for column 6 follows m_lLayer: 2 takes the S2
                                // service, 3 the S7 service and 4 the S8 service. Any other layer
                                // value sets nothing.
                                switch (m_lLayer)
                                {
                                    case 2:
                                        {
                                            if (data.m_sDataS2.m_eService == jalreLin.eServiceS2.eUnknown)
                                            {
                                                break;
                                            }
                                            m_filterTelegram.m_dicFilterL2FunctionCode[data.m_sDataS2.m_eService] = false;
                                            bFilterSet = true;
                                            break;
                                        }
                                    case 3:
                                        {
                                            // Any service other than eUnknown goes into the DP
                                            // service filter, and its message types into the
                                            // MSAC2 filter below.
                                            if (data.m_sDataS2.m_sDataS7.m_eService != jalreLin.eServiceS7.eUnknown)
                                            {
                                                m_filterTelegram.m_dicFilterL7DPService[data.m_sDataS2.m_sDataS7.m_eService] = false;
                                                bFilterSet = true;
                                            }
                                            {
                                                // This runs even for an unknown service, whose
                                                // default branch sets nothing. DPV1 Initiate clears
                                                // both init entries in the MSAC2 filter, and Read
                                                // and Write each clear their request, response and
                                                // error entries. C2Initiate clears only the init
                                                // request. Data transport, alarm acknowledge and
                                                // poll write only the eUnknown entry.
                                                switch (data.m_sDataS2.m_sDataS7.m_eService)
                                                {
                                                    case jalreLin.eServiceS7.eDPV1_Initiate:
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eInitReq] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eInitRes] = false;
                                                        bFilterSet = true;
                                                        break;
                                                    case jalreLin.eServiceS7.eDPV1_Read:
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eRdReq] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eRdRes] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eRdErr] = false;
                                                        bFilterSet = true;
                                                        break;
                                                    case jalreLin.eServiceS7.eDPV1_Write:
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eWrReq] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eWrRes] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eWrErr] = false;
                                                        bFilterSet = true;
                                                        break;
                                                    case jalreLin.eServiceS7.eDPV1_DataTransport:
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eUnknown] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eUnknown] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eUnknown] = false;
                                                        bFilterSet = true;
                                                        break;
                                                    case jalreLin.eServiceS7.eDPV1_AlarmAck:
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eUnknown] = false;
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eUnknown] = false;
                                                        bFilterSet = true;
                                                        break;
                                                    case jalreLin.eServiceS7.eDPV1_C2Initiate:
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eInitReq] = false;
                                                        bFilterSet = true;
                                                        break;
                                                    case jalreLin.eServiceS7.eDPV1_Poll:
                                                        m_filterTelegram.m_dicFilterL7Msac2[jalreLin.eMSAC2.eUnknown] = false;
                                                        bFilterSet = true;
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            break;
                                        }
                                    case 4:
                                        {
                                            if (data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService == jalreLin.eServiceS8.eUnknown)
                                            {
                                                break;
                                            }
                                            m_filterTelegram.m_dicFilterL8Service[data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService] = false;
                                            bFilterSet = true;
                                            break;
                                        }
                                }
                                break;
                            }
                        case 7:
                            {
                                // Slot and index filtering applies only to the three parameter
                                // services. Both enable flags are set, and the slot and index are
                                // appended to their lists. These are lists, so clicking the same
                                // telegram again appends the same values again.
                                if (data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService != jalreLin.eServiceS8.eParamRead &&
                                    data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService != jalreLin.eServiceS8.eParamWrite &&
                                    data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService != jalreLin.eServiceS8.eParam)
                                {
                                    break;
                                }
                                m_filterTelegram.m_bFilterL8SlotIndex[0] = true;
                                m_filterTelegram.m_bFilterL8SlotIndex[1] = true;
                                m_filterTelegram.m_lstFilterL8Slot.Add(data.m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot);
                                m_filterTelegram.m_lstFilterL8Index.Add(data.m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex);
                                bFilterSet = true;
                                break;
                            }
                        case 9:
                            {
                                if (((m_lCurrentRow >= 0) && (m_lCurrentRow < dataGridView1.RowCount))
                                    && ((m_lCurrentColumn >= 0) && (m_lCurrentColumn < dataGridView1.ColumnCount))
                                    && (dataGridView1.Rows[m_lCurrentRow].Cells[m_lCurrentColumn].Value.ToString().Length > 0))
                                {
                                    System.Windows.Forms.Clipboard.SetText(dataGridView1.Rows[m_lCurrentRow].Cells[m_lCurrentColumn].Value.ToString());
                                }
                                break;
                            }
                    }
                }
                // When any entry was set, the filter checkbox gets the "on" icon and is checked,
                // and the filter button is tinted. The data is then rebuilt. CreateFilteredData
                // gets false when filter mode is already on and true when it is off.
                if (bFilterSet)
                {
                    // The icon is read from an embedded resource by its full manifest name.
                    // Renaming the resource or the default namespace breaks this lookup.
                    checkFilterMode.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_on.png"));
                    checkFilterMode.CheckState = CheckState.Checked;
                    buttonFilter.BackColor = Color.FromArgb(0xc9, 0xf5, 0x76);
                    if (m_bFilterMode)
                    {
                        CreateFilteredData(false);
                    }
                    else
                    {
                        CreateFilteredData(true);
                    }
                }
            }
        }

        /// <summary>
        /// Scrolling hides the context menu unless the scroll comes from an automatic selection. A
        /// vertical scroll also widens the last column to fit the cells now shown.
        /// </summary>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if (null != dataGridView1.ContextMenuStrip)
            {
                if (false == m_bAutoSelection)
                {
                    dataGridView1.ContextMenuStrip.Hide();
                }
            }

            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                // The last column is found from the length of m_sColumnHead, so that array must
                // have as many entries as the grid has columns. The width only grows.
                // m_lMaxDataWidth keeps the largest width seen, so preferred widths of 180, then
                // 150, then 220 give a column width of 180, then 180, then 220. A preferred width
                // below the minimum is first raised to the minimum.
                int iNewWidth = dataGridView1.Columns[m_sColumnHead.Length - 1].GetPreferredWidth(DataGridViewAutoSizeColumnMode.DisplayedCells, true);
                if (iNewWidth < dataGridView1.Columns[m_sColumnHead.Length - 1].MinimumWidth)
                {
                    iNewWidth = dataGridView1.Columns[m_sColumnHead.Length - 1].MinimumWidth;
                }

                if (m_lMaxDataWidth < iNewWidth)
                {
                    m_lMaxDataWidth = iNewWidth;
                    dataGridView1.Columns[m_sColumnHead.Length - 1].Width = iNewWidth;
                }
            }
        }
        /// <summary>
        /// Opens a detail dialog for the double-clicked cell, chosen by m_lLayer, fieldbus type and
        /// column. Any combination that does not match leaves the switch without opening a dialog.
        /// The header row (index -1) is ignored before the list lookup.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            TelegramData_S1 data;
            if (m_bFilterMode)
            {
                data = m_TelHandler.m_lstFilterData_S1[e.RowIndex];
            }
            else
            {
                data = m_TelHandler.m_lstData_S1[e.RowIndex];
            }
            switch (m_lLayer)
            {
                case 2:
                    // At layer 2, only Foundation Fieldbus telegrams open a dialog. Column 10
                    // needs a non-null, non-empty DLL parameter array. Column 11 needs a known DLL
                    // service.
                    if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                    {
                        if (e.ColumnIndex == 10)
                        {
                            if (data.m_eDataProtocol != eDataProtocol.eFF)
                            {
                                break;
                            }
                            if (null == data.m_sDataDLL.m_byParam)
                            {
                                break;
                            }
                            else
                            {
                                if (data.m_sDataDLL.m_byParam.Length < 1)
                                {
                                    break;
                                }
                                Parameters paramDlg = new Parameters();
                                paramDlg.m_parent = this;
                                paramDlg.m_data = data.m_sDataDLL;
                                paramDlg.SetDecodeType(Parameters.eDecodeType.eDllParameter);
                                paramDlg.ShowDialog();
                            }
                        }
                        else if (e.ColumnIndex == 11)
                        {
                            if (data.m_sDataDLL.m_eService == jalreLin.eFF_DllService.eUnknown)
                            {
                                break;
                            }
                            Parameters paramDlg = new Parameters();
                            paramDlg.m_parent = this;
                            paramDlg.m_data = data.m_sDataDLL;
                            paramDlg.SetDecodeType(Parameters.eDecodeType.eDllService);
                            paramDlg.ShowDialog();
                        }
                    }
                    break;
                case 3:
                    {
                        // At layer 3, Foundation Fieldbus opens FMS data decoding only for column
                        // 11, only for FF telegrams and only when FMS data bytes are present.
                        if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                        {
                            if (e.ColumnIndex != 11)
                            {
                                break;
                            }
                            if (data.m_eDataProtocol != eDataProtocol.eFF)
                            {
                                break;
                            }
                            if (null == data.m_sDataDLL.m_sDataFMS.m_byData)
                            {
                                break;
                            }
                            else
                            {
                                if (data.m_sDataDLL.m_sDataFMS.m_byData.Length < 1)
                                {
                                    break;
                                }
                                Parameters paramDlg = new Parameters();
                                paramDlg.m_parent = this;
                                paramDlg.m_data = data.m_sDataDLL;
                                paramDlg.SetDecodeType(Parameters.eDecodeType.eFmsData);
                                paramDlg.ShowDialog();
                            }
                        }
                        else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                        {
                            // For Profinet, column 6 opens RPC decoding when RPC bytes exist.
                            // Column 11 opens layer-3 decoding without checking the data first.
                            if (e.ColumnIndex == 6)
                            {
                                if ((null != data.m_sDataPnL2.m_sDataL3.m_byRPC) && (data.m_sDataPnL2.m_sDataL3.m_byRPC.Length > 0))
                                {
                                    Parameters paramDlg = new Parameters();
                                    paramDlg.m_parent = this;
                                    paramDlg.m_PN_L3_Data = data.m_sDataPnL2.m_sDataL3;
                                    paramDlg.SetDecodeType(Parameters.eDecodeType.ePN_RPC);
                                    paramDlg.ShowDialog();
                                }
                            }
                            else if (e.ColumnIndex == 11)
                            {
                                if (m_lLayer == 3)
                                {
                                    Parameters paramDlg = new Parameters();
                                    paramDlg.m_parent = this;
                                    paramDlg.m_PN_L3_Data = data.m_sDataPnL2.m_sDataL3;
                                    paramDlg.SetDecodeType(Parameters.eDecodeType.ePN_L3);
                                    paramDlg.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            // Slave diagnosis opens only for telegrams with these exact master and
                            // slave SAP values and a response PRM. Everything else is
                            // ignored.
                            if ((62 != data.m_sDataS2.m_iMasterSAP) || (60 != data.m_sDataS2.m_iSlaveSAP) || (jalreLin.ePrmS2.eRes != data.m_sDataS2.m_ePRM))
                            {
                                break;
                            }
                            SlaveDiagnosis slaveDiagTelegram = new SlaveDiagnosis();
                            slaveDiagTelegram.m_mainDialog = this.m_mainDialog;
                            // The dialog gets its own copy of the data bytes, so changes there do
                            // not reach the telegram's array. The source address is narrowed to a
                            // byte.
                            slaveDiagTelegram.m_byData = new byte[data.m_sDataS2.m_byData.Length];
                            System.Array.Copy(data.m_sDataS2.m_byData, slaveDiagTelegram.m_byData, data.m_sDataS2.m_byData.Length);
                            slaveDiagTelegram.m_byAddress = (byte)data.m_sDataS2.m_iSADR;
                            slaveDiagTelegram.ShowDialog();
                        }
                        break;
                    }
                case 4:
                    {
                        // At layer 4, every type except Foundation Fieldbus opens the data
                        // analysis. ExtractLayerData runs for the row first. The dialog is then
                        // given the telegram's L8 byte array itself, not a copy.
                        if ((MainDialog.eFieldbusType.FoundationFieldbus_1 != m_eFieldbusType) && (MainDialog.eFieldbusType.FoundationFieldbus_2 != m_eFieldbusType))
                        {
                            DataAnalysis dataDlg = new DataAnalysis();
                            ExtractLayerData(e.RowIndex, 4, false);
                            //L8 data
                            if (false == m_bFilterMode)
                            {
                                dataDlg.m_byData = data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData;
                            }
                            else
                            {
                                dataDlg.m_byData = data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData;
                            }
                            // Texts are translated before the modal dialog opens.
                            dataDlg.OnLanguageChanged();
                            dataDlg.ShowDialog();
                        }
                        break;
                    }
            }
        }
        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps the last pointer position, relative to the grid, in the two fields.
            m_lMouseX = e.X;
            m_lMouseY = e.Y;
        }
        /// <summary>
        /// Ignored while m_bAutoSelection is set. Otherwise, with auto-scroll on and m_bScrollLayer
        /// off, a selection that is empty or not on the last row ends auto-scroll. The search row
        /// then follows the first selected row. In record-block mode, when blocks are not loading,
        /// the data-block check waits for mouse-up if the button is held, and otherwise fires once
        /// after 1 ms.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (false == m_bAutoSelection)
            {
                if ((false == m_bScrollLayer) && m_bAutoScroll)
                {
                    if (dataGridView1.SelectedRows.Count == 0 || (dataGridView1.SelectedRows[0].Index != dataGridView1.Rows.Count - 1))
                    {
                        m_bAutoScroll = false;
                        buttonAutoScroll.Enabled = true;
                    }
                }
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    m_lSearchRow = dataGridView1.SelectedRows[0].Index;
                }

                if (false == m_bRecordBlockMode || m_bLoadingBlocks)
                {
                    return;
                }

                if (m_bRecordBlockMode && m_bCellMouseDown)
                {
                    m_bDataBlockCheckDelayed = true;
                }
                else
                {
                    m_tCheckDataBlocks.Change(1, Timeout.Infinite);
                }
            }
        }
        private void dataGridView1_MouseHover(object sender, EventArgs e)
        {
            // The grid takes focus on hover only when the form itself holds focus. Focus is
            // therefore not pulled away from another focused control on the form.
            if ((this.Focused == true) && (dataGridView1.Focused == false))
            {
                dataGridView1.Focus();
            }
        }
        /// <summary>
        /// Starts recording into a temp file in m_sFilePath, named temp_ plus the date and time: a
        /// four-digit year, then month, day, hour, minute and second with two digits each. It then
        /// asks for a target name. On OK the temp file is moved there and reopened for append. On
        /// cancel the temp file is deleted and recording stops. It does nothing when recording is
        /// already on, apart from refocusing the grid.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (null == m_mainDialog)
            {
                return;
            }
            if (false == m_bRecordData)
            {
                // Counters and the time-base state are reset so the new file starts from scratch.
                m_lStoredTelegram = 0;
                m_bTimeBaseIsStored = false;
                m_ulLastTelBitTimeBeforeClear = 0;

                DateTime date = System.DateTime.Now;
                m_sTelFileName = string.Format("{0}\\temp_{1:D4}-{2:D2}-{3:D2}_{4:D2}-{5:D2}-{6:D2}.tlg", m_mainDialog.m_sFilePath,
                    date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
                // FileMode.Create overwrites a temp file of the same name, which happens if
                // recording is started twice within one second.
                FileStream outFile = new FileStream(m_sTelFileName, FileMode.Create, FileAccess.Write, FileShare.Write);
                m_streamTelegram = new BinaryWriter(outFile);

                if (null != m_streamTelegram)
                {
                    buttonSave.Enabled = false;
                    buttonStopSave.Enabled = true;
                    // The time base is written at once only when telegrams are already listed.
                    // With an empty list, m_bTimeBaseIsStored stays false.
                    if (0 < m_TelHandler.m_lstData_S1.Count)
                    {
                        m_bTimeBaseIsStored = true;
                        StoreTimeBase();
                    }
                    // Recording is flagged on before the save dialog is shown, so it stays on
                    // while the dialog is open.
                    m_bRecordData = true;
                }
                SaveFileDialog SaveTelFileDialog = new SaveFileDialog();
                SaveTelFileDialog.Title = MainDialog.Translate("Id_OnlineRecordFileTitle");
                SaveTelFileDialog.Filter = MainDialog.Translate("Id_TelegramFiles2");
                DialogResult result = SaveTelFileDialog.ShowDialog();
                if (DialogResult.OK == result)
                {
                    // When m_bAccessTelFile is clear, this handler sets it while closing, moving
                    // and reopening the file, then clears it. When it is already set, only
                    // m_bMoveTelFile and the new name are stored, for whichever code holds the
                    // file.
                    if (false == m_bAccessTelFile)
                    {
                        m_bAccessTelFile = true;
                        if (null != m_streamTelegram)
                        {
                            m_streamTelegram.Close();
                            m_streamTelegram = null;
                        }
                        string sOpenTelFileName = SaveTelFileDialog.FileName;
                        try
                        {
                            // An existing target file is replaced. If the delete or move fails,
                            // recording goes on in the temp file.
                            if (File.Exists(SaveTelFileDialog.FileName))
                            {
                                File.Delete(SaveTelFileDialog.FileName);
                            }
                            File.Move(m_sTelFileName, SaveTelFileDialog.FileName);
                        }
                        catch
                        {
                            sOpenTelFileName = m_sTelFileName;
                        }
                        // If the delete or the move failed, the temp name is reopened.
                        // FileMode.Open plus the seek to the end makes later writes append after
                        // the data already recorded.
                        FileStream fs = new FileStream(sOpenTelFileName, FileMode.Open, FileAccess.Write, FileShare.Write);
                        m_streamTelegram = new BinaryWriter(fs);
                        m_streamTelegram.Seek(0, SeekOrigin.End);
                        m_bAccessTelFile = false;
                    }
                    else
                    {
                        m_bMoveTelFile = true;
                        m_sNewTelFileName = SaveTelFileDialog.FileName;
                    }
                }
                else
                {
                    // On cancel the temp file is deleted the same way, or m_bDeleteTelFile is set
                    // if the file is busy. Delete errors are ignored, and recording is then
                    // stopped through the stop handler.
                    if (false == m_bAccessTelFile)
                    {
                        m_bAccessTelFile = true;
                        if (null != m_streamTelegram)
                        {
                            m_streamTelegram.Close();
                            m_streamTelegram = null;
                        }
                        try
                        {
                            File.Delete(m_sTelFileName);
                        }
                        catch
                        {

                        }
                        m_bAccessTelFile = false;
                    }
                    else
                    {
                        m_bDeleteTelFile = true;
                    }
                    buttonStopSave_Click(null, null);
                    return;
                }
            }
            if (dataGridView1.Focused == false)
            {
                dataGridView1.Focus();
            }
        }
        /// <summary>
        /// Closes the writer, sets m_bRecordData to false and swaps the two buttons. When not
        /// recording, it only returns focus to the grid.
        /// </summary>
        private void buttonStopSave_Click(object sender, EventArgs e)
        {
            if (m_bRecordData)
            {
                if (null != m_streamTelegram)
                {
                    m_streamTelegram.Close();
                    m_streamTelegram = null;
                }
                buttonSave.Enabled = true;
                buttonStopSave.Enabled = false;
                m_bRecordData = false;
            }
            if (dataGridView1.Focused == false)
            {
                dataGridView1.Focus();
            }
        }
        /// <summary>
        /// Writes the grid as comma-separated text with CRLF line endings: a header line of visible
        /// column titles, then one line per exported row. With rows selected, Yes exports only
        /// those, No exports all and Cancel aborts. The export button is re-enabled on every exit
        /// path.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            buttonExport.Enabled = false;
            bool exportSelectedOnly = false;
            if (dataGridView1.SelectedRows.Count > 0)
            {
                DialogResult res = MessageBox.Show(MainDialog.Translate("Id_ExportRange"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Cancel)
                {
                    buttonExport.Enabled = true;
                    return;
                }
                else if (res == DialogResult.Yes)
                {
                    exportSelectedOnly = true;
                }
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Title = MainDialog.Translate("Id_ExportFileTitle");
            saveDialog.Filter = MainDialog.Translate("Id_ExportFiles");
            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                buttonExport.Enabled = true;
                return;
            }
            StreamWriter exportFile = null;
            // If the file cannot be opened, the error is traced only when logging is on.
            // exportFile then stays null and the null check below returns.
            try
            {
                FileStream outFile = new FileStream(saveDialog.FileName, FileMode.Create, FileAccess.Write, FileShare.Write);
                exportFile = new StreamWriter(outFile);
            }
            catch(Exception exc)
            {
                if (MainDialog.m_bLogging)
                {
                    Trace.WriteLine(String.Format("isFieldDiag:    Error opening export file: {0}", exc.Message));
                }
            }

            if (null == exportFile)
            {
                buttonExport.Enabled = true;
                return;
            }

            progressBar.Visible = true;
            progressBar.BringToFront();
            string strOutput = "";
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.Visible)
                {
                    if (strOutput.Length > 0)
                    {
                        strOutput += ",";
                    }
                    strOutput += column.HeaderText;
                }
            }
            strOutput += "\r\n";
            exportFile.Write(strOutput);
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                if (false == exportSelectedOnly || dataGridView1.Rows[i].Selected)
                {
                    strOutput = "";
                    // u counts every column, hidden ones included, so GetCellValue gets the grid
                    // column index while hidden columns produce no output.
                    int u = 0;
                    foreach (DataGridViewColumn column in dataGridView1.Columns)
                    {
                        if (column.Visible)
                        {
                            if (strOutput.Length > 0)
                            {
                                strOutput += ",";
                            }
                            strOutput += GetCellValue(i, u, m_bFilterMode);
                        }
                        u++;
                    }
                    strOutput += "\r\n";
                    exportFile.Write(strOutput);
                    // Progress is the row index as an integer percentage of the row count. Row 250
                    // of 1000 shows 25, and the last row shows 99. It is updated only for exported
                    // rows.
                    progressBar.Value = Convert.ToInt32(i * 100 / dataGridView1.RowCount);
                }
            }

            exportFile.Close();
            progressBar.Visible = false;
            buttonExport.Enabled = true;
        }
        /// <summary>
        /// Both filter-dialog references are cleared, whichever of the two was open.
        /// </summary>
        private void m_dlgFilter_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_dlgFilter = null;
            m_dlgFilterFF = null;
            if (dataGridView1.Focused == false)
            {
                dataGridView1.Focus();
            }
        }

        /// <summary>
        /// Copies accepted settings from the dialog that matches the fieldbus type into the
        /// telegram filter, m_lLastFilterPage and the main dialog's filter view. Profinet copies
        /// nothing. Filtered data is rebuilt only in filter mode with m_bFilterChanged set, and
        /// that flag is not cleared here.
        /// </summary>
        public void m_dlgFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The auto-scroll state is taken before the rebuild and restored after it, so an
            // active auto-scroll stays on whatever the rebuild does to m_bAutoScroll.
            bool bAutoScroll = m_bAutoScroll;
            if ((m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1) ||
                (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2))
            {
                if (m_dlgFilterFF.m_bSettingsAccepted)
                {
                    m_bFilterChanged = true;
                    m_filterTelegramFF.SetFilterData(m_dlgFilterFF.m_filterData);
                    m_lLastFilterPage = m_dlgFilterFF.m_filterData.m_lLastFilterPage;
                    m_mainDialog.m_filterViewFF.SetFilterData(m_filterTelegramFF);
                }
            }
            else if (m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
            {
                if (m_dlgFilter.m_bSettingsAccepted)
                {
                    m_bFilterChanged = true;
                    m_filterTelegram.SetFilterData(m_dlgFilter.m_filterData);
                    m_lLastFilterPage = m_dlgFilter.m_filterData.m_lLastFilterPage;
                    m_mainDialog.m_filterView.SetFilterData(m_filterTelegram);
                }
            }
            if (m_bFilterMode)
            {
                if (m_bFilterChanged)
                {
                    CreateFilteredData(false);
                }
            }
            if (bAutoScroll)
            {
                m_bAutoScroll = true;
                buttonAutoScroll.Enabled = false;
            }
        }
    }
}
