/*
 * Each refresh-timer tick moves the telegrams collected by m_TelHandler into dataGridView1. It can
 * re-decode every telegram, trims the telegram list and its filtered copy to the buffer size, and
 * extends the filtered list for new telegrams. It then resizes the grid and either follows the
 * newest row or shifts the scroll position, current cell and selection by the number of rows that
 * moved. When recording, it appends telegrams not yet written to the binary record file and
 * carries out pending move or delete requests on that file. The flags m_bRefresh and
 * m_bAccessTelFile are set for the length of the tick and of the file section. The closing and
 * closed handlers stop the timers, close the writer, stop a running data transfer and notify the
 * main dialog.
 */
using System;

using System.IO;
using System.IO.IsolatedStorage;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using isOsziControl;
using jalreLin;

namespace velvaRix
{
    public partial class Telegram : DialogTranslationBase
    {
        private void m_tRefresh_Tick(object sender, EventArgs e)
        {
            // m_bRefresh is set before the grid work below and cleared as the last step, so a tick
            // that arrives while it is set returns at once; m_bPause stops refreshing the same
            // way.
            if (m_bPause || m_bRefresh)
            {
                return;
            }
            // m_lTelCount is not changed in this method, so once it reaches m_lMaxTelegrams every
            // later tick only shows the label in red and returns.
            if (m_lTelCount >= m_lMaxTelegrams)
            {
                labelNoMoreTelegrams.Visible = true;
                labelNoMoreTelegrams.BackColor = Color.FromArgb(255, 0, 0);
                return;
            }
            if (m_TelHandler.m_lstData_S1.Count == 0)
            {
                return;
            }
            m_bRefresh = true;
            // m_bAutoSelection stays true while this method changes the selection and current
            // cell, and is reset after the grid refresh.
            m_bAutoSelection = true;
            
            bool bCurrInEditmode = false;
            // iCurrCell stays -1 when there is no current row; the view-restoring code then moves
            // only the scroll position and selection, not the current cell.
            int iCurrCell = -1;
            if (dataGridView1.CurrentRow != null)
            {
                iCurrCell = dataGridView1.CurrentRow.Index;
                // Whether the last column's cell was being edited decides which column gets the
                // restored selection.
                if (dataGridView1.Rows[iCurrCell].Cells[(dataGridView1.Columns.Count - 1)].IsInEditMode)
                {
                    bCurrInEditmode = true;
                }
            }
            // The first displayed row and the selected row indices are captured now, before
            // trimming changes the row count, so they can be shifted afterwards.
            int lOldFirstDisplayedRow = 0;
            if (dataGridView1.FirstDisplayedCell != null)
            {
                lOldFirstDisplayedRow = dataGridView1.FirstDisplayedCell.RowIndex;
            }

            List<int> lstSelectedRows = new List<int>();
            foreach (DataGridViewRow var in dataGridView1.SelectedRows)
            {
                lstSelectedRows.Add(var.Index);
            }

            // bScrollbackTooOld makes the view-restoring branch run even when no telegram was
            // removed.
            bool bScrollbackTooOld = false;

            // A re-decode request clears the decoded flags so ExtractLayerData rebuilds the
            // layers. The layer passed is at least 2: for m_lLayer 1, tmpLayer becomes 2 and
            // bScrollbackTooOld is set because 1 < 3.
            if (m_bReDecodeRequest)
            {
                m_bReDecodeRequest = false;
                if (m_lLayer < 3)
                {
                    bScrollbackTooOld = true;
                }
                int tmpLayer = m_lLayer;
                if (tmpLayer < 2)
                {
                    tmpLayer = 2;
                }
                for (int i = 0; i < m_TelHandler.m_lstData_S1.Count; i++)
                {
                    TelegramData_S1 tmpData = m_TelHandler.m_lstData_S1[i];
                    // PB telegrams reset their three nested decoded flags and FF telegrams reset
                    // theirs; any other protocol keeps its flags and is only passed to
                    // ExtractLayerData again.
                    switch (tmpData.m_eDataProtocol)
                    {
                        case eDataProtocol.ePB:
                            {
                                tmpData.m_sDataS2.m_bDecoded = false;
                                tmpData.m_sDataS2.m_sDataS7.m_bDecoded = false;
                                tmpData.m_sDataS2.m_sDataS7.m_sDataS8.m_bDecoded = false;
                                break;
                            }
                        case eDataProtocol.eFF:
                            {
                                tmpData.m_sDataDLL.m_bDecoded = false;
                                tmpData.m_sDataDLL.m_sDataFMS.m_bDecoded = false;
                                tmpData.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_bDecoded = false;
                                break;
                            }
                    }
                    m_TelHandler.ExtractLayerData(ref tmpData, tmpLayer, m_eFieldbusType, m_bFilterMode);
                    // tmpData is passed by ref, so the value it holds after the call is stored
                    // back into the list at the same index.
                    m_TelHandler.m_lstData_S1[i] = tmpData;
                }
                RefreshFilterMode(false);
            }

            int lTelCount = m_TelHandler.m_lstData_S1.Count;

            int lRemovedCount = 0;
            int lFilteredRemove = 0;
            // The trimming of both lists runs under a lock on this form instance, so it cannot
            // interleave with other code that locks the same object.
            lock (this)
            {
                // Example: 1200 telegrams with a buffer of 1000 gives 200 to remove, unless record
                // block mode is on and the last record block flag is set, which keeps all
                // telegrams.
                if (lTelCount > m_lBufferSize)
                {
                    lRemovedCount = lTelCount - m_lBufferSize;
                    if (m_bRecordBlockMode && m_bLastRecordBlock)
                    {
                        lRemovedCount = 0;
                    }
                }
                if (lRemovedCount > 0)
                {
                    // With m_bRemoveLastTels the newest telegrams beyond the buffer size are
                    // dropped; otherwise the oldest ones are. The filtered entries of the dropped
                    // telegrams are dropped first, so the filter list still matches the main list.
                    if (m_bRemoveLastTels)
                    {
                        if (m_bFilterMode)
                        {
                            // Filtered entries are counted from the end while their telegram
                            // number is above that of the last kept telegram (index m_lBufferSize
                            // - 1). The scan stops at the first entry that is not newer, so it
                            // relies on the filter list being in ascending telegram-number order.
                            while (m_TelHandler.m_lstFilterData_S1.Count > lFilteredRemove &&
                                   m_TelHandler.m_lstFilterData_S1[m_TelHandler.m_lstFilterData_S1.Count - 1 - lFilteredRemove].m_lTelNo >
                                   m_TelHandler.m_lstData_S1[m_lBufferSize - 1].m_lTelNo)
                            {
                                lFilteredRemove++;
                            }
                            if (lFilteredRemove > 0)
                            {
                                m_TelHandler.m_lstFilterData_S1.RemoveRange(m_TelHandler.m_lstFilterData_S1.Count - lFilteredRemove, lFilteredRemove);
                            }
                        }
                        m_TelHandler.m_lstData_S1.RemoveRange(m_lBufferSize, lRemovedCount);
                        // In record block mode, lRemovedCount is replaced by m_lRecordBlockSize.
                        // This count then sets the front range that is filtered again, the shift
                        // of m_lFilteredRow and the shift of the stored-telegram counter.
                        if (m_bRecordBlockMode && lRemovedCount > 0)
                        {
                            lRemovedCount = m_lRecordBlockSize;
                        }
                    }
                    else
                    {
                        if (m_bFilterMode)
                        {
                            // Filtered entries are counted from the front while their telegram
                            // number is at most that of the last dropped telegram. Example: with
                            // 200 removed, entries are compared with the telegram at index 199.
                            while (m_TelHandler.m_lstFilterData_S1.Count > lFilteredRemove &&
                                   m_TelHandler.m_lstFilterData_S1[lFilteredRemove].m_lTelNo <= m_TelHandler.m_lstData_S1[lRemovedCount - 1].m_lTelNo)
                            {
                                lFilteredRemove++;
                            }
                            if (lFilteredRemove > 0)
                            {
                                m_TelHandler.m_lstFilterData_S1.RemoveRange(0, lFilteredRemove);
                            }
                        }
                        m_TelHandler.m_lstData_S1.RemoveRange(0, lRemovedCount);
                    }
                }
                lTelCount = m_TelHandler.m_lstData_S1.Count;
            }

            // Despite its name, lOldRowCount holds the horizontal scroll offset, which is written
            // back after the rows and selection have changed.
            int lOldRowCount = dataGridView1.HorizontalScrollingOffset;
            if (m_bFilterMode)
            {
                // m_lFilteredRow is the index in the telegram list from which filtering goes on.
                // It moves down with the removed count and never goes below 0. Example: 1200 with
                // 200 removed becomes 1000, so filtering starts again at the first telegram not
                // yet filtered.
                m_lFilteredRow -= lRemovedCount;
                if (m_lFilteredRow < 0)
                {
                    m_lFilteredRow = 0;
                }
                // m_lstInsertData is cleared, the filter routine for the fieldbus type is called
                // for the front range, and whatever m_lstInsertData then holds is inserted at the
                // start of the filter list. Its count is used later to shift rows.
                if (m_bRecordBlockMode && m_bRemoveLastTels)
                {
                    m_lstInsertData.Clear();
                    // Both Foundation Fieldbus types and Profinet have their own filter routines;
                    // every other fieldbus type uses the generic one.
                    if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                    {
                        CreateFilteredDataRangeFF(0, lRemovedCount);
                    }
                    else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                    {
                        CreateFilteredDataRangePN(0, lRemovedCount);
                    }
                    else
                    {
                        CreateFilteredDataRange(0, lRemovedCount);
                    }
                    m_TelHandler.m_lstFilterData_S1.InsertRange(0, m_lstInsertData);
                }
                else
                {
                    if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                    {
                        CreateFilteredDataRangeFF(m_lFilteredRow, lTelCount);
                    }
                    else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                    {
                        CreateFilteredDataRangePN(m_lFilteredRow, lTelCount);
                    }
                    else
                    {
                        CreateFilteredDataRange(m_lFilteredRow, lTelCount);
                    }
                }
                // Setting m_lFilteredRow to the trimmed telegram count makes the next tick filter
                // only telegrams added after this one.
                m_lFilteredRow = lTelCount;

                if (dataGridView1.RowCount > m_TelHandler.m_lstFilterData_S1.Count)
                {
                    dataGridView1.Rows.Clear();// only if Rowcount is decreased it is slower but needed
                }
                // In filter mode the grid has one row per filtered entry; otherwise it has one row
                // per telegram.
                dataGridView1.RowCount = m_TelHandler.m_lstFilterData_S1.Count;
            }
            else
            {
                // Without a filter, grid rows map one to one to telegrams, so the row shift equals
                // the removed count.
                lFilteredRemove = lRemovedCount;
                if (dataGridView1.RowCount > lTelCount)
                {
                    dataGridView1.Rows.Clear();// only if Rowcount is decreased it is slower but needed
                }
                dataGridView1.RowCount = lTelCount;
            }

            int lNoOfTels = lTelCount;

            // Auto-scroll clears the selection, selects the last row in the first visible column
            // and makes that row current, which makes the grid scroll it into view.
            if (m_bAutoScroll)
            {
                if (buttonAutoScroll.Enabled)
                {
                    buttonAutoScroll.Enabled = false;
                }
                if (dataGridView1.Columns.Count > 0 && dataGridView1.Rows.Count > 0)
                {
                    foreach (DataGridViewRow var in dataGridView1.SelectedRows)
                    {
                        var.Selected = false;
                    }
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[(dataGridView1.FirstDisplayedScrollingColumnIndex)].Selected = true;
                    dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0];
                }
            }
            else
            {
                // Rows moved by trimming are followed. When the oldest telegrams were dropped,
                // rows shift up by the removed count (first displayed row 500 with 200 removed
                // becomes 300). When the newest were dropped, rows shift down by the inserted
                // filter entries, or by the removed count without a filter.
                if (lRemovedCount > 0 || bScrollbackTooOld)
                {
                    if (dataGridView1.Columns.Count > 0 && dataGridView1.Rows.Count > 0)
                    {
                        int lNewFirstDisplayedRow;
                        int lNewScrolledRow;
                        if (m_bRemoveLastTels)
                        {
                            if (m_bFilterMode)
                            {
                                lNewFirstDisplayedRow = lOldFirstDisplayedRow + m_lstInsertData.Count;
                                lNewScrolledRow = iCurrCell + m_lstInsertData.Count;
                            }
                            else
                            {
                                lNewFirstDisplayedRow = lOldFirstDisplayedRow + lFilteredRemove;
                                lNewScrolledRow = iCurrCell + lFilteredRemove;
                            }
                        }
                        else
                        {
                            lNewFirstDisplayedRow = lOldFirstDisplayedRow - lFilteredRemove;
                            lNewScrolledRow = iCurrCell - lFilteredRemove;
                        }

                        // Each shifted index is clamped to 0..Rows.Count - 1. Example: 1050 with
                        // 1000 rows becomes 999.
                        if (lNewFirstDisplayedRow < 0)
                        {
                            lNewFirstDisplayedRow = 0;
                        }
                        if (lNewFirstDisplayedRow >= dataGridView1.Rows.Count)
                        {
                            lNewFirstDisplayedRow = dataGridView1.Rows.Count;
                            if (lNewFirstDisplayedRow > 0)
                            {
                                lNewFirstDisplayedRow--;
                            }
                        }

                        if (lNewScrolledRow < 0)
                        {
                            lNewScrolledRow = 0;
                        }
                        if (lNewScrolledRow >= dataGridView1.Rows.Count)
                        {
                            lNewScrolledRow = dataGridView1.Rows.Count;
                            if (lNewScrolledRow > 0)
                            {
                                lNewScrolledRow--;
                            }
                        }

                        // The current cell is moved only if a row was current before the refresh.
                        if (iCurrCell >= 0)
                        {
                            dataGridView1.CurrentCell = dataGridView1.Rows[lNewScrolledRow].Cells[0];
                        }
                        foreach (DataGridViewRow var in dataGridView1.SelectedRows)
                        {
                            var.Selected = false;
                        }
                        // The restored selection uses the first visible column, or the last column
                        // if its cell was being edited.
                        int lCol = dataGridView1.FirstDisplayedScrollingColumnIndex;
                        if (bCurrInEditmode)
                            lCol = dataGridView1.Columns.Count - 1;

                        // The captured selection is walked backwards. Each index gets the same
                        // shift and clamping as above; when nothing was selected, lFrom stays -1
                        // and the loop does not run.
                        int lFrom = -1;
                        if (lstSelectedRows.Count > 0)
                        {
                            lFrom = lstSelectedRows.Count - 1;
                        }
                        for (int i = lFrom; i >= 0; i--)
                        {
                            int lNewSelectedRow;
                            if (m_bRemoveLastTels)
                            {
                                if (m_bFilterMode)
                                {
                                    lNewSelectedRow = lstSelectedRows[i] + m_lstInsertData.Count;
                                }
                                else
                                {
                                    lNewSelectedRow = lstSelectedRows[i] + lFilteredRemove;
                                }
                            }
                            else
                            {
                                lNewSelectedRow = lstSelectedRows[i] - lFilteredRemove;
                            }
                            if (lNewSelectedRow < 0)
                            {
                                lNewSelectedRow = 0;
                            }
                            if (lNewSelectedRow >= dataGridView1.Rows.Count)
                            {
                                lNewSelectedRow = dataGridView1.Rows.Count;
                                if (lNewSelectedRow > 0)
                                {
                                    lNewSelectedRow--;
                                }
                            }
                            dataGridView1.Rows[lNewSelectedRow].Cells[lCol].Selected = true;
                        }
                        // Setting FirstDisplayedCell last puts the scroll position back after the
                        // current cell and selection changes.
                        dataGridView1.FirstDisplayedCell = dataGridView1.Rows[lNewFirstDisplayedRow].Cells[(dataGridView1.FirstDisplayedScrollingColumnIndex)];
                    }
                }
            }
            // rebuild old horizontal scrollpos.
            dataGridView1.HorizontalScrollingOffset = lOldRowCount;
            dataGridView1.Refresh();
            m_bAutoSelection = false;

            // The file section runs only while recording with an open writer. m_bAccessTelFile is
            // held for the section and released at its end, so a tick never enters it twice.
            if (m_bRecordData && m_streamTelegram != null && !m_bAccessTelFile)
            {
                m_bAccessTelFile = true;
                // m_lStoredTelegram is the number of list entries already written. It is shifted
                // by the removed count so it still points at the first unwritten telegram.
                // Example: 1200 stored with 200 removed becomes 1000, and telegrams 1000 to
                // lNoOfTels - 1 are written.
                m_lStoredTelegram = m_lStoredTelegram - lRemovedCount;
                if (m_lStoredTelegram < 0)
                {
                    m_lStoredTelegram = 0;
                }
                if (lNoOfTels > m_lStoredTelegram)
                {
                    for (int i = m_lStoredTelegram; i < lNoOfTels; i++)
                    {
                        if (m_TelHandler.m_lstData_S1.Count > i)
                        {
                            // StoreTimeBase runs once, before the first telegram is written.
                            if (!m_bTimeBaseIsStored)
                            {
                                m_bTimeBaseIsStored = true;
                                StoreTimeBase();
                            }
                            if (m_TelHandler.m_lstData_S1[i].m_byData != null && m_TelHandler.m_lstData_S1[i].m_byData.Length > 0)
                            {
                                // The time difference is m_wTimeDiff only for index 0 when no bit
                                // time was kept from before a clear. Otherwise it is the
                                // difference of bit times to the previous telegram or to the kept
                                // value. Example: 5300 - 5000 = 300.
                                ulong ulBitTimeDiff = m_TelHandler.m_lstData_S1[i].m_wTimeDiff;
                                if (i > 0)
                                {
                                    ulBitTimeDiff = m_TelHandler.m_lstData_S1[i].m_ulBitTime - m_TelHandler.m_lstData_S1[i - 1].m_ulBitTime;
                                }
                                else if (m_ulLastTelBitTimeBeforeClear > 0)
                                {
                                    ulBitTimeDiff = m_TelHandler.m_lstData_S1[i].m_ulBitTime - m_ulLastTelBitTimeBeforeClear;
                                }
                                // A difference above 16 bits gets an extra record first: 0, length
                                // 6, type 1, then six bytes. After the swap these are HiWord of
                                // the low dword, LoWord of the high dword and HiWord of the high
                                // dword, each low byte first. The low 16 bits stay in the main
                                // record through the mask below.
                                if (ulBitTimeDiff > 65535)
                                {
                                    m_streamTelegram.Write(System.Convert.ToByte(0));
                                    m_streamTelegram.Write(System.Convert.ToByte(6));
                                    m_streamTelegram.Write(System.Convert.ToByte(1));
                                    int i1 = MainDialog.HiDWord((long)ulBitTimeDiff);
                                    int i2 = MainDialog.LoDWord((long)ulBitTimeDiff);

                                    short ii1;
                                    short ii4 = MainDialog.HiWord(i1);
                                    short ii5 = MainDialog.LoWord(i1);
                                    short ii6 = MainDialog.HiWord(i2);
                                    short ii7 = MainDialog.LoWord(i2);

                                    ii1 = ii6;
                                    ii6 = ii4;
                                    ii4 = ii1;

                                    m_streamTelegram.Write(System.Convert.ToByte(MainDialog.LoByte(ii4)));
                                    m_streamTelegram.Write(System.Convert.ToByte(MainDialog.HiByte(ii4)));
                                    m_streamTelegram.Write(System.Convert.ToByte(MainDialog.LoByte(ii5)));
                                    m_streamTelegram.Write(System.Convert.ToByte(MainDialog.HiByte(ii5)));
                                    m_streamTelegram.Write(System.Convert.ToByte(MainDialog.LoByte(ii6)));
                                    m_streamTelegram.Write(System.Convert.ToByte(MainDialog.HiByte(ii6)));
                                    ulBitTimeDiff &= 65535;
                                }

                                // The main record is a length byte (at most 255), the 16-bit time
                                // difference written little-endian by BinaryWriter, then the data
                                // bytes. Telegrams with no data write no main record but still
                                // write their flag and marker records.
                                int lMaxData = 255;
                                int lSize = m_TelHandler.m_lstData_S1[i].m_byData.Length;
                                if (lSize > lMaxData)
                                {
                                    lSize = lMaxData;
                                }
                                m_streamTelegram.Write(System.Convert.ToByte(lSize));
                                m_streamTelegram.Write(System.Convert.ToUInt16(ulBitTimeDiff));
                                for (int k = 0; k < lSize; k++)
                                {
                                    m_streamTelegram.Write(System.Convert.ToByte(m_TelHandler.m_lstData_S1[i].m_byData[k]));
                                }
                                // Data beyond 255 bytes goes out in extra records of 0, chunk
                                // length, type 3, then up to 255 bytes each. Example: 600 bytes
                                // gives a main record of 255, then chunks of 255 and 90.
                                if (m_TelHandler.m_lstData_S1[i].m_byData.Length > lSize)
                                {
                                    int lStart = lSize;
                                    while(m_TelHandler.m_lstData_S1[i].m_byData.Length > lStart)
                                    {
                                        lSize = m_TelHandler.m_lstData_S1[i].m_byData.Length - lStart;
                                        if (lSize > lMaxData)
                                        {
                                            lSize = lMaxData;
                                        }
                                        m_streamTelegram.Write(System.Convert.ToByte(0));
                                        m_streamTelegram.Write(System.Convert.ToByte(lSize));
                                        m_streamTelegram.Write(System.Convert.ToByte(3));
                                        for (int k = lStart; k < lStart + lSize; k++)
                                        {
                                            m_streamTelegram.Write(System.Convert.ToByte(m_TelHandler.m_lstData_S1[i].m_byData[k]));
                                        }
                                        lStart += lSize;
                                    }
                                }
                            }
                            // A nonzero flag is written as 0, length 4, type 2, then LoWord and
                            // HiWord of the flag, each low byte first.
                            if (m_TelHandler.m_lstData_S1[i].m_dwFlag > 0)
                            {
                                m_streamTelegram.Write(System.Convert.ToByte(0));
                                m_streamTelegram.Write(System.Convert.ToByte(4));
                                m_streamTelegram.Write(System.Convert.ToByte(2));

                                short ii1, ii2;
                                ii1 = MainDialog.LoWord((int)m_TelHandler.m_lstData_S1[i].m_dwFlag);
                                ii2 = MainDialog.HiWord((int)m_TelHandler.m_lstData_S1[i].m_dwFlag);

                                m_streamTelegram.Write(System.Convert.ToByte(MainDialog.LoByte(ii1)));
                                m_streamTelegram.Write(System.Convert.ToByte(MainDialog.HiByte(ii1)));
                                m_streamTelegram.Write(System.Convert.ToByte(MainDialog.LoByte(ii2)));
                                m_streamTelegram.Write(System.Convert.ToByte(MainDialog.HiByte(ii2)));
                            }
                            // A marker is written as 0, 6, type 21, followed by every byte of the
                            // marker array.
                            if (m_TelHandler.m_lstData_S1[i].m_byMarker != null)
                            {
                                m_streamTelegram.Write(System.Convert.ToByte(0));
                                m_streamTelegram.Write(System.Convert.ToByte(6));
                                m_streamTelegram.Write(System.Convert.ToByte(21));
                                m_streamTelegram.Write(m_TelHandler.m_lstData_S1[i].m_byMarker);
                            }
                        }
                    }
                    // The stored counter is set to the telegram count even when the list had fewer
                    // entries, so those indices are not tried again.
                    m_lStoredTelegram = lNoOfTels;
                }
                // The writer is closed before the move because the file is still open. An existing
                // target is deleted first; if anything fails, the old name is reopened instead.
                // FileMode.Open needs the chosen file to exist.
                if (m_bMoveTelFile)
                {
                    m_bMoveTelFile = false;
                    if (m_streamTelegram != null)
                    {
                        m_streamTelegram.Close();
                        m_streamTelegram = null;
                    }
                    string sOpenTelFileName = m_sNewTelFileName;
                    try
                    {
                        if (File.Exists(m_sNewTelFileName))
                            File.Delete(m_sNewTelFileName);

                        File.Move(m_sTelFileName, m_sNewTelFileName);
                    }
                    catch { sOpenTelFileName = m_sTelFileName; }
                    // The writer is reopened on the new name, or on the old name when the move
                    // failed, and positioned at its end so recording continues by appending.
                    FileStream TelStream = new FileStream(sOpenTelFileName, FileMode.Open, FileAccess.Write, FileShare.Write);
                    m_streamTelegram = new BinaryWriter(TelStream);
                    m_streamTelegram.Seek(0, SeekOrigin.End);
                }
                // After a delete request the writer stays null, so the recording section does not
                // run again until a writer is opened elsewhere. Delete errors are ignored.
                if (m_bDeleteTelFile)
                {
                    m_bDeleteTelFile = false;
                    if (m_streamTelegram != null)
                    {
                        m_streamTelegram.Close();
                        m_streamTelegram = null;
                    }
                    try
                    {
                        File.Delete(m_sTelFileName);
                    }
                    catch { }
                }
                m_bAccessTelFile = false;
            }
            // The last column, whose index comes from m_sColumnHead, takes the preferred width of
            // its displayed cells, but never less than its minimum width. It is only ever widened,
            // and m_lMaxDataWidth keeps the widest value so far.
            int lPrefWidth = dataGridView1.Columns[(m_sColumnHead.Length - 1)].GetPreferredWidth(DataGridViewAutoSizeColumnMode.DisplayedCells, true);
            if (lPrefWidth < dataGridView1.Columns[(m_sColumnHead.Length - 1)].MinimumWidth)
            {
                lPrefWidth = dataGridView1.Columns[(m_sColumnHead.Length - 1)].MinimumWidth;
            }
            if (m_lMaxDataWidth < lPrefWidth)
            {
                m_lMaxDataWidth = lPrefWidth;
                dataGridView1.Columns[(m_sColumnHead.Length - 1)].Width = lPrefWidth;
            }
            m_bRefresh = false;
        }

        private void Telegram_Paint(object sender, PaintEventArgs e)
        {
        }

        public void AsyncClose()
        {
        }

        /// <summary>
        /// The IAsyncResult is cast to the remoting AsyncResult to get the AsyncCloseDelegate that
        /// was started. EndInvoke completes that asynchronous call before CloseMe runs.
        /// </summary>
        public void CloseCallback(IAsyncResult ar)
        {
            System.Runtime.Remoting.Messaging.AsyncResult d = (System.Runtime.Remoting.Messaging.AsyncResult)ar;
            AsyncCloseDelegate sender = (AsyncCloseDelegate)d.AsyncDelegate;
            sender.EndInvoke(ar);
            CloseMe();
        }

        /// <summary>
        /// Closing stops the refresh timer, disposes the other two timers and closes the record
        /// writer. Record mode and flash file mode return early; flash mode first asks the main
        /// dialog to stop the flash file transfer. Otherwise a running telegram data transfer is
        /// stopped through a comm request.
        /// </summary>
        private void Telegram_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_tRefresh != null)
            {
                m_tRefresh.Stop();
            }
            if (m_tCheckDataBlocks != null)
            {
                m_tCheckDataBlocks.Dispose();
            }
            if (m_tRefreshDataGridView != null)
            {
                m_tRefreshDataGridView.Dispose();
            }
            if (m_streamTelegram != null)
            {
                m_streamTelegram.Close();
            }
            if (m_bRecordMode)
            {
                return;
            }
            if (m_bFlashFileMode)
            {
                m_mainDialog.StopFlashFileTransfer();
                return;
            }
            if (m_bDataTransferIsRunning)
            {
                m_bDataTransferIsRunning = false;
                CommRequest request1 = new CommRequest(eCommRequestType.StopTelegramDataTransfer);
                m_mainDialog.SendCommRequest(request1);
            }
        }

        private void Telegram_Activated(object sender, EventArgs e)
        {
            // m_bActivated follows the Activated and Deactivate events, so it is true only while
            // this form is the active window.
            m_bActivated = true;
        }

        private void Telegram_Deactivate(object sender, EventArgs e)
        {
            m_bActivated = false;
        }

        private void Telegram_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After closing, the form is passed to the main dialog's CloseSearchDialog and hidden,
            // and the main dialog then refreshes its list of record telegram dialogs.
            m_mainDialog.CloseSearchDialog(this);
            this.Visible = false;
            m_mainDialog.RefreshRecordTelegramDialogsList();
        }
    }
}
