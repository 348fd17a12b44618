/*
 * Reads a recorded telegram file in fixed-size blocks so the grid holds only part of the
 * recording, and writes the timing header blocks in the same record format. CheckDataBlocks maps
 * the selected or first visible grid row to a telegram number and calls LoadFileBlock to step a
 * three-block window forward or back. LoadFileBlock seeks to a saved stream position and feeds
 * each record to LoadTelegram, which turns info blocks into timestamps, flags, extensions and
 * markers, and sets the fieldbus type and baud rate. StoreTimeBase writes the module or baud-rate
 * block and the relative bit-time block that LoadTelegram reads back. The marker lists, the four
 * window counters, m_bTimeBaseFound and m_ulLastBitTime are shared between these steps, and the
 * rest of the members search the grid and set the status bar and icons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;

using AxisFdtStatusBar4lib;

using jalreLin;

namespace velvaRix
{
    public partial class Telegram : DialogTranslationBase
    {
        private delegate void AsyncCloseDelegate();
        /// <summary>
        /// Used to call CheckDataBlocks again on the UI thread through Invoke when it is called
        /// from another thread.
        /// </summary>
        private delegate void CheckDataBlocksDelegate(object state);
        private delegate void CloseMeDelegate();
        private delegate void RefreshDataGridViewDelegate(object state);

        /// <summary>
        /// Searches for the given name.
        /// </summary>
        public void SearchForString(String sSearch, Boolean bNext)
        {
            // Search through telegram list without case sensitivity.
            m_sSearchString = sSearch.ToLower();

            // Stop search if no data is available:
            if ((dataGridView1.RowCount > 0) && (dataGridView1.ColumnCount > 0))
            {
                // Check if the start row/column values are fine:
                if (m_lSearchRow >= dataGridView1.RowCount)
                {
                    // The saved row can be past the end if the grid shrank since the last search,
                    // so a forward search restarts at the first row and a backward search at the
                    // last row.
                    if (bNext)
                    {
                        m_lSearchRow = 0;
                    }
                    else
                    {
                        m_lSearchRow = dataGridView1.RowCount - 1;
                    }
                }

                // Keeps the saved column inside the grid. A column past the end is moved to the
                // last column, not wrapped.
                if (m_lSearchCol < 0)
                {
                    m_lSearchCol = 0;
                }

                if (m_lSearchCol >= dataGridView1.ColumnCount)
                {
                    m_lSearchCol = dataGridView1.ColumnCount - 1;
                }

                // bFound ends the loop at the first hit. bSearched ends it once the cursor is back
                // at the start cell, so a grid with no hit is walked exactly once.
                Boolean bFound = false;
                Boolean bSearched = false;

                // The start cell is remembered so the loop can tell when it has gone all the way
                // around the grid.
                int lFirstRow = m_lSearchRow;
                int lFirstCol = m_lSearchCol;

                int lFoundRow = m_lSearchRow;
                int lFoundCol = m_lSearchCol;

                while (bSearched == false)
                {
                    // Hidden columns are not tested, but the cursor still steps over them so row
                    // and column stay in step.
                    if (dataGridView1.Columns[m_lSearchCol].Visible == true)
                    {
                        // The cell value is read as a string and compared in lower case against
                        // the lower-cased search text, so the match ignores case.
                        String sCell = (String)dataGridView1.Rows[m_lSearchRow].Cells[m_lSearchCol].Value;
                        // Search for the sub string:
                        sCell = sCell.ToLower();
                        if (sCell.IndexOf(m_sSearchString) >= 0)
                        {
                            bFound = true;
                            lFoundRow = m_lSearchRow;
                            lFoundCol = m_lSearchCol;
                        }
                    }

                    // Forward goes left to right and wraps to the next row's first column, and
                    // from the last row back to row 0. Backward does the opposite.
                    if (bNext == true)
                    {
                        m_lSearchCol++;
                        if (m_lSearchCol >= dataGridView1.ColumnCount)
                        {
                            m_lSearchCol = 0;

                            m_lSearchRow++;
                            if (m_lSearchRow >= dataGridView1.RowCount)
                            {
                                m_lSearchRow = 0;
                            }
                        }
                    }
                    else
                    {
                        m_lSearchCol--;
                        if (m_lSearchCol < 0)
                        {
                            m_lSearchCol = dataGridView1.ColumnCount - 1;

                            m_lSearchRow--;
                            if (m_lSearchRow < 0)
                            {
                                m_lSearchRow = dataGridView1.RowCount - 1;
                            }
                        }
                    }

                    // The break comes after the cursor has moved on, so the saved position is one
                    // cell past the hit. Example: with 3 columns and a hit at row 2, column 1, the
                    // next search starts at row 2, column 2 and does not find the same cell again.
                    if (bFound == true)
                    {
                        break;
                    }

                    if ((lFirstRow == m_lSearchRow)
                        && (lFirstCol == m_lSearchCol))
                    {
                        bSearched = true;
                    }
                }

                // Only a hit moves the grid's current cell. On no hit the selection stays as it
                // was.
                if (bFound == true)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[lFoundRow]
                        .Cells[lFoundCol];
                }
            }
        }

        /// <summary>
        /// Fetches the status bar's ActiveX interface from the hosted control. Any exception from
        /// GetOcx or from the cast gives null, so every caller must check for null.
        /// </summary>
        private isFdtStatusBar4lib.IisFdtStatusBar2Ctrl GetStatusbar()
        {
            try
            {
                return (isFdtStatusBar4lib.IisFdtStatusBar2Ctrl)axisFdtStatusBar2Ctrl1.GetOcx();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Does nothing when no status bar interface is available. The enum item is converted to
        /// the UInt32 id that SetItemState takes.
        /// </summary>
        private void SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems dwFlag, UInt32 dwNewState)
        {
            isFdtStatusBar4lib.IisFdtStatusBar2Ctrl axStatusBar = GetStatusbar();

            if (axStatusBar != null)
            {
                axStatusBar.SetItemState(Convert.ToUInt32(dwFlag), dwNewState);
            }
        }

        /// <summary>
        /// Online sets the title item to Normal and offline sets it to Error. The highlights item
        /// is changed only when not in record mode, so a replayed recording keeps its highlight
        /// state.
        /// </summary>
        public void SetOnline(Boolean bOnline)
        {
            if (bOnline)
            {
                SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.FdtTitle, Convert.ToUInt32(isFdtTemplate4lib.tagEnumStatusBarStates.Normal));
                if (!m_bRecordMode)
                {
                    SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.Highlights, Convert.ToUInt32(isFdtTemplate4lib.tagEnumStatusBarStates.Hightlight));
                }
            }
            else
            {
                SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.FdtTitle, Convert.ToUInt32(isFdtTemplate4lib.tagEnumStatusBarStates.Error));
                if (!m_bRecordMode)
                {
                    SetStatusbarFlag(isFdtTemplate4lib.tagEnumStatusBarItems.Highlights, Convert.ToUInt32(isFdtTemplate4lib.tagEnumStatusBarStates.Normal));
                }
            }
        }

        /// <summary>
        /// Chooses the window icon and left image from the main dialog's fieldbus type. Returns
        /// without changes when no main dialog is set.
        /// </summary>
        public void ShowModuleIcon()
        {
            if (m_mainDialog == null)
            {
                return;
            }

            //
            // Profibus DP
            //
            if (MainDialog.eFieldbusType.Profibus_DP == m_mainDialog.m_eFieldbusType)
            {
                Icon = MainDialog.m_icoDPMon;
                pictureLeft.Image = MainDialog.m_bmpDPMon;
            }
            //
            // Profibus DP Repeater
            //
            else if (MainDialog.eFieldbusType.Profibus_DP_Repeater == m_mainDialog.m_eFieldbusType)
            {
                Icon = MainDialog.m_icoDPMonRep;
                pictureLeft.Image = MainDialog.m_bmpDPMonRep;
            }
            //
            // Profibus Master Link Card
            //
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_Master)
            {
                Icon = MainDialog.m_icoPbMaster;
                pictureLeft.Image = MainDialog.m_bmpPbMaster;
            }
            //
            // Profibus PA 1Mbd or Fieldbus 1 Module or Diagnosis Monitor 1 channel
            //
            else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1)
                || (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1)
                || (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA)
                || (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus))
            {
                Icon = MainDialog.m_icoPA1Mon;
                pictureLeft.Image = MainDialog.m_bmpPA1Mon;
            }
            //
            // Profibus PA 31.25kbd or Fieldbus 2 Module
            //
            else if ((m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2)
                || (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                || (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA)
                || (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA)
                || (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA))
            {
                Icon = MainDialog.m_icoPA2Mon;
                pictureLeft.Image = MainDialog.m_bmpPA2Mon;
            }
            //
            // Profinet
            //
            else if (m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                Icon = MainDialog.m_icoPNMon;
                pictureLeft.Image = MainDialog.m_bmpPNMon;
            }

            // Runs for every fieldbus type, including ones that matched no branch above; those
            // keep their previous icon and image.
            pictureRight.Image = MainDialog.m_bmpLogo;
            identControl.BackColor = MainDialog.m_clrBackground;
            labelIdent1.BackColor = MainDialog.m_clrBackground;
            labelIdent2.BackColor = MainDialog.m_clrBackground;
        }

        /// <summary>
        /// Reads one record at the current stream position. A first byte of 0 means an info block
        /// laid out as length byte, type byte, then length payload bytes. Any other first byte is
        /// the length of a telegram, preceded by a 16-bit time difference. Returns true only for
        /// telegrams, so callers count only real telegrams toward a block.
        /// </summary>
        private Boolean LoadTelegram(int lTelNo)
        {
            Boolean bReturn = false;

            Byte yBlockType = m_streamRecord.ReadByte();
            
            if (yBlockType == 0) // means telegram will follow
            {
                // The first byte read here is used as the payload length and the second as the
                // block type, matching the order StoreTimeBase writes (0, length, type).
                Byte yMlfbVersion = m_streamRecord.ReadByte();
                Byte yHwVersion = m_streamRecord.ReadByte();
                
                Byte[] pbyBlock = new Byte[yMlfbVersion];
                pbyBlock = m_streamRecord.ReadBytes(yMlfbVersion);

                // The payload has already been read in full, so every case, including ignored
                // ones, leaves the stream at the start of the next record.
                switch (yHwVersion)
                {
                    case 128: // Profinet
                    case 129: // Profinet
                    {
                        break;
                    }
                    // The six payload bytes are little-endian and are placed at bits 16 to 63,
                    // leaving the low 16 bits zero. Example: 01 00 00 00 00 00 gives 0x10000 =
                    // 65536. StoreTimeBase keeps the low 16 bits in the first telegram's time
                    // difference instead.
                    case 1: // bittime timestamp
                    {
                        if (6 == yMlfbVersion)
                        {
                            UInt64 ulBitTime = new UInt64();

                            for (int i = 0; i < 6; i++)
                            {
                                ulBitTime += Convert.ToUInt64(pbyBlock[i]) << ((i + 2) * 8);

                            }
                            AddTimeStamp(ulBitTime, false, lTelNo);
                        }
                        break;
                    }
                    // Four little-endian bytes form the flag word. Example: 01 02 00 00 gives
                    // 0x0201 = 513. Blocks of any other length are ignored.
                    case 2: // telegram error flags
                    {
                        if (4 == yMlfbVersion)
                        {
                            UInt32 ulFlag = new UInt32();

                            for (int i = 0; i < 4; i++)
                            {
                               ulFlag += Convert.ToUInt32(pbyBlock[i]) << (i * 8);
                            }
                            AddTelegramFlag(ulFlag, lTelNo);
                        }
                        break;
                    }
                    // The whole payload is passed on, whatever its length.
                    case 3: // extension
                    {
                        AddTelegramExtension(pbyBlock, lTelNo);
                        break;
                    }
                    case 4: // baud rate timestamp
                    {
                        // time base is only expected if the length is at least 7
                        if (7 <= yMlfbVersion)
                        {
                            // The first time-base block seen while m_bTimeBaseFound is clear only
                            // sets the flag. Its baud rate, type and timestamp are skipped, and
                            // only later blocks are decoded.
                            if (!m_bTimeBaseFound)
                            {
                                m_bTimeBaseFound = true;
                                break;
                            }

                            // Payload bytes 5 and 6 form a little-endian divisor value, and the
                            // baud rate is 12000000 / (value + 1). Example: value 7 gives 1500000.
                            // StoreTimeBase writes the inverse.
                            UInt16 usValue = (UInt16)(pbyBlock[5] + (pbyBlock[6] * 256));
                            m_iBaudRate = (int)(Convert.ToDouble(12000000) / Convert.ToDouble(usValue + 1));
                            // A value of 1023 is special-cased to 31250 baud and type PA 2. Every
                            // other value sets type DP.
                            if (1023 == usValue)
                            {
                                m_iBaudRate = 31250;
                                m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_2;
                            }
                            else
                            {
                                 m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
                            }

                            UInt64 ulLongTime = new UInt64();

                            // Payload bytes 0 to 4 are a little-endian 40-bit count of seconds,
                            // added to 1970-01-01.
                            for (int i = 0; i < 5; i++)
                            {
                                ulLongTime += Convert.ToUInt64(pbyBlock[i]) << (i * 8);
                            }
                            DateTime datetime = new DateTime(1970, 1, 1);
                            datetime = datetime.AddSeconds(Convert.ToDouble(ulLongTime));

                            double dBaudTime = 0;
                            if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                            {
                                dBaudTime = Convert.ToDouble(datetime.Ticks / 10);
                            }
                            else
                            {
                                // Ticks count 100 ns units from year 1, so dividing by 10000 gives
                                // milliseconds. Multiplying by the baud rate and dividing by 1000
                                // turns these into bit times. Example: at 31250 baud, one second
                                // is 31250 bit times.
                                double dRecordTime = Convert.ToDouble(datetime.Ticks) / 10000;
                                dBaudTime = (Convert.ToDouble(m_iBaudRate) * dRecordTime) / 1000;
                            }
                            AddTimeStamp(Convert.ToUInt64(dBaudTime), true, lTelNo);
                        }
                        break;
                    }
                    case 6: // fieldbus module detected
                    {
                        // Only 11-byte blocks are decoded. Payload byte 5 is the module code, and
                        // these codes must match the ones StoreTimeBase writes.
                        if (11 == yMlfbVersion)
                        {
                            Boolean bError = false;
                            
                            switch (pbyBlock[5])
                            {
                                case 112: // Diagnosis 1ch
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA;
                                    break;
                                }
                                case 113: // Diagnosis 2ch
                                {
                                     m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA;
                                    break;
                                }
                                case 114: // Diagnosis 2ch 32mA
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA;
                                    break;
                                }
                                case 115: // Diagnosis 4ch
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA;
                                    break;
                                }
                                case 116: // Diagnosis 1ch
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus;
                                    break;
                                }
                                case 128: // Profinet
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profinet;
                                    break;
                                }
                                case 136: // Profibus DP
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
                                    break;
                                }
                                case 144: // Profibus PA 1Mbd
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_1;
                                    break;
                                }
                                case 145: // Profibus PA 31.25kbd
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_2;
                                    break;
                                }
                                case 152: // Fieldbus 1
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.FoundationFieldbus_1;
                                    break;
                                }
                                case 153: // Fieldbus 2
                                {
                                    m_eFieldbusType = MainDialog.eFieldbusType.FoundationFieldbus_2;
                                    break;
                                }
                                // An unknown module code is logged when logging is on, and the
                                // rest of the block is skipped without changing the type or time
                                // base.
                                default: // Error
                                {
                                    bError = true;
                                   
                                    if (MainDialog.m_bLogging)
                                    {
                                        Trace.WriteLine(String.Format("isFieldDiag:    invalid module type {0}", pbyBlock[5].ToString()));
                                    }
                                    
                                    break;
                                }
                                
                            }

                            if (bError)
                            {
                                break;
                            }

                            // Unlike the baud-rate block, the fieldbus type above is already set
                            // before this check. A first module block therefore still fixes the
                            // type, and only its timestamp is skipped.
                            if (!m_bTimeBaseFound)
                            {
                                m_bTimeBaseFound = true;
                                break;
                            }

                            // Module blocks carry no divisor, so the rate is fixed at 31250.
                            m_iBaudRate = (int)(31250);

                            UInt64 ulLongTime = new UInt64();

                            for (int i = 0; i < 5; i++)
                            {
                                ulLongTime += Convert.ToUInt64(pbyBlock[i]) << (i * 8);
                            }
                            DateTime datetime = new DateTime(1970, 1, 1);
                            datetime = datetime.AddSeconds(Convert.ToDouble(ulLongTime));

                            double dBaudTime = 0;
                            // For Profinet, ticks divided by 10 give microseconds since year 1,
                            // which serve directly as the time unit. Other types convert
                            // milliseconds to bit times as in the baud-rate block.
                            if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                            {
                                dBaudTime = Convert.ToDouble(datetime.Ticks / 10);
                            }
                            else
                            {
                                double dRecordTime = Convert.ToDouble(datetime.Ticks) / 10000;
                                dBaudTime = (Convert.ToDouble(m_iBaudRate) * dRecordTime) / 1000;
                            }
                            AddTimeStamp(Convert.ToUInt64(dBaudTime), true, lTelNo);
                        }
                        break;
                    }
                    case 5: // delimiting telegram
                    {
                        // A delimiting block is added as a telegram with no data and zero length
                        // and time difference.
                        AddTelegram(null, 0, 0, lTelNo);
                        break;
                    }
                    case 21: // marker
                    {
                        // Markers are accepted only with a 6-byte payload.
                        if (6 == yMlfbVersion)
                        {
                            AddTelegramMarker(pbyBlock, lTelNo);
                        }
                        break;
                    }
                    default:
                    {
                        // do nothing
                        break;
                    }
                }
            }
            else
            {
                // Any nonzero first byte is a telegram length from 1 to 255. ReadUInt16 reads the
                // time difference in little-endian order before the telegram bytes.
                bReturn = true;
                UInt16 usTimeDiff = m_streamRecord.ReadUInt16();

                Byte[] pbyBlock = new Byte[yBlockType];
                pbyBlock = m_streamRecord.ReadBytes(yBlockType);

                AddTelegram(pbyBlock, 0, usTimeDiff, lTelNo);
            }

            return bReturn;
        }

        /// <summary>
        /// lMarker indexes m_lstRecordMarkers (stream positions where a block starts) and
        /// m_lstRecordBitTimes (the bit time at that position). The file is opened with shared read
        /// access on each call and closed at the end, and m_streamRecord is used only during the
        /// call.
        /// </summary>
        private void LoadFileBlock(int lMarker, Boolean bUpward)
        {
            // A marker index not yet in the list means the position of that block is not known, so
            // nothing is loaded.
            if (m_lstRecordMarkers.Count <= lMarker)
            {
                // stop the function on an undefined marker.
                return;
            }

            FileStream fileRecord = new FileStream(m_sRecordFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
            m_streamRecord = new BinaryReader(fileRecord, System.Text.Encoding.ASCII);
            
            if (m_streamRecord == null)
            {
                return;
            }

            if (bUpward)
            {
                // Once the end of the file has been reached, there is no further block to load.
                if (m_bLastRecordBlock)
                {
                    m_streamRecord.Close();
                    return;
                }

                // Restoring the saved bit time along with the position lets relative time
                // differences continue from the right base.
                m_streamRecord.BaseStream.Position = m_lstRecordMarkers[lMarker];
                m_ulLastBitTime = m_lstRecordBitTimes[lMarker];
                int lTelCount = 0;
                // The flag is cleared again only when a full block is read, so reaching the end of
                // the file first marks this block as the last one.
                m_bLastRecordBlock = true;

                while (-1 != m_streamRecord.PeekChar())
                {
                    // Telegram number -1 is passed for blocks loaded forward, while backward loads
                    // pass a running count.
                    Boolean bTelegram = LoadTelegram(-1);
                    if (bTelegram)
                    {
                        lTelCount++;
                        if (lTelCount == m_lRecordBlockSize)
                        {
                            //save the stream position to load it later
                            if (lMarker >= (m_lstRecordMarkers.Count - 1))
                            {
                                m_lstRecordMarkers.Add(m_streamRecord.BaseStream.Position);
                                m_lstRecordBitTimes.Add(m_ulLastBitTime);
                            }

                            // The window of four telegram counters moves up one block. Example
                            // with block size 1000: 0, 1000, 2000, 3000 becomes 1000, 2000, 3000,
                            // 4000.
                            m_lRecordTelBegin = m_lRecordTelBeginHyst;
                            m_lRecordTelBeginHyst = m_lRecordTelEndHyst;
                            m_lRecordTelEndHyst = m_lRecordTelEnd;
                            m_lRecordTelEnd += m_lRecordBlockSize;
                            // The window spans three blocks. CheckDataBlocks loads marker first +
                            // 3, so the new first marker is the old one + 1. Example: first 0,
                            // load 3, first becomes 1.
                            m_lRecordFirstMarker = lMarker - 2;
                            m_bLastRecordBlock = false;
                            break;
                        }
                    }
                }
            
                // The refresh timer handler is run at once instead of waiting for the timer.
                m_tRefresh_Tick(null, null);
            }
            else
            {
                // decrement the marker to get the block before
                if (lMarker > 0)
                {
                    // Steps back one marker but never below 0, so at the start the first block is
                    // read again.
                    lMarker--;
                }

                // clear data array
                m_lstInsertData.Clear();
                
                m_streamRecord.BaseStream.Position = m_lstRecordMarkers[lMarker];
                m_ulLastBitTime = m_lstRecordBitTimes[lMarker];
                int lTelCount = 0;
                // Moving back always leaves a later block, so the last-block state is cleared.
                m_bLastRecordBlock = false;
                
                while (-1 != m_streamRecord.PeekChar())
                {
                    // The running count is passed as the telegram number, so numbering starts at 0
                    // within the block.
                    Boolean bTelegram = LoadTelegram(lTelCount);
                    if (bTelegram)
                    {
                        lTelCount++;
                        if (lTelCount == m_lRecordBlockSize)
                        {
                            // The window moves down one block, the mirror of the forward case.
                            // Example: 1000, 2000, 3000, 4000 becomes 0, 1000, 2000, 3000.
                            m_lRecordTelEnd = m_lRecordTelEndHyst;
                            m_lRecordTelEndHyst = m_lRecordTelBeginHyst;
                            m_lRecordTelBeginHyst = m_lRecordTelBegin;
                            m_lRecordTelBegin -= m_lRecordBlockSize;
                            m_lRecordFirstMarker = lMarker;
                            break;
                        }
                    }
                }

                // The loaded block goes in front of the telegrams already held.
                m_TelHandler.m_lstData_S1.InsertRange(0, m_lstInsertData);
                
                // notify loader that the last tels must be removed
                m_bRemoveLastTels = true;
                // m_bRemoveLastTels is true only for this one refresh call and is reset right
                // after it.
                m_tRefresh_Tick(null, null);
                m_bRemoveLastTels = false;
            }
            
            m_streamRecord.Close();
        }

        /// <summary>
        /// Marshals itself to the UI thread. Exceptions from Invoke are logged when logging is on
        /// and are otherwise ignored.
        /// </summary>
        public void CheckDataBlocks(object state)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    CheckDataBlocksDelegate delmyThreadControl = new CheckDataBlocksDelegate(CheckDataBlocks);
                    Invoke(delmyThreadControl, new object[] { state });
                }
                catch (Exception exc)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(String.Format("isFieldDiag:  Error during async. excecution: {0}", exc.Message));
                    }
                }
                return;
            }

            if (!m_bRecordBlockMode)
            {
                return;
            }
            
            // This guard stops a second call from starting a block load while one is already
            // running. It is cleared at the end of every path that got past it.
            if (m_bLoadingBlocks)
            {
                return;
            }

            m_bLoadingBlocks = true;

            // get first visible row
            int lFirstRow = 0;
            int lLastRow = 0;

            // A selection gives the range to check. Otherwise the first displayed row is used for
            // both ends.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                lFirstRow = dataGridView1.SelectedRows[0].Index;
                lLastRow = dataGridView1.SelectedRows[dataGridView1.SelectedRows.Count - 1].Index;
            }
            else if (dataGridView1.FirstDisplayedCell != null)
            {
                lFirstRow = dataGridView1.FirstDisplayedCell.RowIndex;
                lLastRow = dataGridView1.FirstDisplayedCell.RowIndex;
            }

            // SelectedRows can list rows in reverse index order, so the two ends are swapped to
            // make first <= last.
            if (lFirstRow > lLastRow)
            {
                int dummy;
                dummy = lFirstRow;
                lFirstRow = lLastRow;
                lLastRow = dummy;
            }

            int lTelFirst;
            int lTelLast;

            // Grid rows are mapped to telegram numbers through the filtered list when the filter
            // is on, and through the full list otherwise.
            if (m_bFilterMode)
            {
                lTelFirst = m_TelHandler.m_lstFilterData_S1[lFirstRow].m_lTelNo;
                lTelLast = m_TelHandler.m_lstFilterData_S1[lLastRow].m_lTelNo;
            }
            else
            {
                lTelFirst = m_TelHandler.m_lstData_S1[lFirstRow].m_lTelNo;
                lTelLast = m_TelHandler.m_lstData_S1[lLastRow].m_lTelNo;
            }

            // Only one direction is loaded per call. Example with block size 1000, BeginHyst 1000
            // and EndHyst 2000: showing telegram 2050 loads the next block, while showing 950
            // loads the previous block only if Begin is above 0.
            if ((!m_bLastRecordBlock) && (lTelLast > m_lRecordTelEndHyst))
            {
                //load next block
                LoadFileBlock(m_lRecordFirstMarker + 3, true);
            }
            else if ((m_lRecordTelBegin > 0) && (lTelFirst < m_lRecordTelBeginHyst))
            {
                //load the last block
                LoadFileBlock(m_lRecordFirstMarker, false);
            }
            
            m_bLoadingBlocks = false;
        }

        /// <summary>
        /// Rebuilds the grid's row count from the telegram list shown on the UI thread. The refresh timer
        /// is disposed and cleared, so each scheduled refresh runs once.
        /// </summary>
        public void RefreshDataGridView(object state)
        {
            // Marshals to the UI thread in the same way as CheckDataBlocks.
            if (this.InvokeRequired)
            {
                try
                {
                    RefreshDataGridViewDelegate delmyThreadControl = new RefreshDataGridViewDelegate(RefreshDataGridView);
                    Invoke(delmyThreadControl, new object[] { state });
                }
                catch (Exception exc)
                {
                    if (MainDialog.m_bLogging)
                    {
                        Trace.WriteLine(String.Format("isFieldDiag:  Error during async. excecution: {0}", exc.Message));
                    }
                }
                return;
            }

            // fill the grid view
            dataGridView1.Rows.Clear();
            dataGridView1.RowCount = m_bFilterMode ? m_TelHandler.m_lstFilterData_S1.Count : m_TelHandler.m_lstData_S1.Count;

            dataGridView1.Invalidate();

            m_tRefreshDataGridView.Dispose();
            m_tRefreshDataGridView = null;
        }

        //Save the time stamps to file as small file header
        private void StoreTimeBase()
        {
            if (m_TelHandler.m_lstData_S1.Count <= 0)
            {
                return;
            }

            // write Timestamp
            UInt64   ulBitTime = m_TelHandler.m_lstData_S1[0].m_ulBitTime;
            // Starting from tick 0 (year 1) matches LoadTelegram, which counts bit times from year
            // 1.
            DateTime datetime = new DateTime(0L);
            double   time = 0;
            // Profinet stamps are divided by 1000 to get milliseconds. Other types divide bit time
            // by baud rate and multiply by 1000. Example: 62600 bit times at 31250 baud gives
            // 2003.2 ms.
            if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                time = (Convert.ToDouble(ulBitTime) / 1000);
            }
            else
            {
                time = (Convert.ToDouble(ulBitTime) / Convert.ToDouble(m_iBaudRate)) * 1000;
            }
            try
            {
                // AddMilliseconds throws for results outside the DateTime range. The empty catch
                // then leaves the time at year 1.
                datetime = datetime.AddMilliseconds(time);
            }
            catch
            {
            }

            DateTime dateTime1970 = new DateTime(1970, 1, 1);
            TimeSpan time1970 = new TimeSpan(0L);
            // Times not after 1970-01-01 store zero seconds instead of a negative count.
            if (datetime > dateTime1970)
            {
                time1970 = datetime - dateTime1970;
            }
            Int64 llSeconds = Convert.ToInt64(Math.Truncate(time1970.TotalSeconds));
            int lLong = 0;
            int lTime = 0;
            short iHiLong = 0;
            short iLoLong = 0;
            short iHiTime = 0;
            short iLoTime = 0;
            // These types write a module block (type 6). All other types write a baud-rate block
            // (type 4).
            if ((m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1)
                || (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2)
                || (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA)
                || (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus)
                || (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA)
                || (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA)
                || (m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA)
                || (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1)
                || (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
                || (m_eFieldbusType == MainDialog.eFieldbusType.Profinet))
            {
                // These header bytes give the exact length of 11 that LoadTelegram requires for a
                // module block.
                m_streamTelegram.Write(Convert.ToByte(0)); //Block content type: Telegram follows
                m_streamTelegram.Write(Convert.ToByte(11)); //Length of pbBuffer: 0x0b == 11d
                m_streamTelegram.Write(Convert.ToByte(6)); //Block type: Fieldbus module

                lLong = MainDialog.HiDWord(llSeconds);
                lTime = MainDialog.LoDWord(llSeconds);
                iHiLong = MainDialog.HiWord(lLong);
                iLoLong = MainDialog.LoWord(lLong);
                iHiTime = MainDialog.HiWord(lTime);
                iLoTime = MainDialog.LoWord(lTime);

                // These five writes form payload bytes 0 to 4, which LoadTelegram reads back as a
                // little-endian 40-bit seconds count from 1970.
                m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iLoTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte(iLoTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iHiTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte(iHiTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iLoLong)));

                // Payload byte 5 is the module code, using the same values LoadTelegram maps back
                // to types. The default code 0 is one that LoadTelegram logs as an invalid module
                // type.
                switch (m_eFieldbusType)
                {
                    case MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA:
                        {
                            m_streamTelegram.Write(Convert.ToByte(112));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA:
                        {
                            m_streamTelegram.Write(Convert.ToByte(113));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA:
                        {
                            m_streamTelegram.Write(Convert.ToByte(114));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA:
                        {
                            m_streamTelegram.Write(Convert.ToByte(115));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus:
                        {
                            m_streamTelegram.Write(Convert.ToByte(116));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profinet:
                        {
                            m_streamTelegram.Write(Convert.ToByte(128));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profibus_DP:
                        {
                            m_streamTelegram.Write(Convert.ToByte(136));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profibus_PA_1:
                        {
                            m_streamTelegram.Write(Convert.ToByte(144));
                            break;
                        }
                    case MainDialog.eFieldbusType.Profibus_PA_2:
                        {
                            m_streamTelegram.Write(Convert.ToByte(145));
                            break;
                        }
                    case MainDialog.eFieldbusType.FoundationFieldbus_1:
                        {
                            m_streamTelegram.Write(Convert.ToByte(152));
                            break;
                        }
                    case MainDialog.eFieldbusType.FoundationFieldbus_2:
                        {
                            m_streamTelegram.Write(Convert.ToByte(153));
                            break;
                        }
                    default:
                        {
                            m_streamTelegram.Write(Convert.ToByte(0));
                            break;
                        }
                }

                //pad
                m_streamTelegram.Write(Convert.ToByte(0));
                // Together with the unnumbered write above, these fill payload bytes 6 to 10 with
                // zeros, completing the 11 bytes.
                m_streamTelegram.Write(Convert.ToByte(0));
                m_streamTelegram.Write(Convert.ToByte(0));
                m_streamTelegram.Write(Convert.ToByte(0));
                m_streamTelegram.Write(Convert.ToByte(0));
            }
            else
            {
                // The length of 7 meets LoadTelegram's minimum for a baud-rate block.
                m_streamTelegram.Write(Convert.ToByte(0)); //Block content type: Telegram follows
                m_streamTelegram.Write(Convert.ToByte(7)); //Length of pbBuffer: 0x07
                m_streamTelegram.Write(Convert.ToByte(4)); //Block type: Baudratestamp

                lLong = MainDialog.HiDWord(llSeconds);
                lTime = MainDialog.LoDWord(llSeconds);
                iHiLong = MainDialog.HiWord(lLong);
                iLoLong = MainDialog.LoWord(lLong);
                iHiTime = MainDialog.HiWord(lTime);
                iLoTime = MainDialog.LoWord(lTime);

                m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iLoTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte(iLoTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iHiTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte(iHiTime)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iLoLong)));

                // This is the inverse of LoadTelegram's 12000000 / (value + 1). Example: 1500000
                // baud gives 8, stored as 7. The check below keeps a 0 from wrapping around when
                // decremented.
                UInt16 usValue = Convert.ToUInt16(12000000 / m_iBaudRate);
                if (usValue > 0)
                {
                    usValue--;
                }
                // The divisor is written as payload bytes 5 and 6, low byte first.
                m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte((Int16)usValue)));
                m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte((Int16)usValue)));
            }

            //Write the relative bit time
            DateTime dateTime01011970 = new DateTime(0L);
            // The whole seconds of the absolute time, counted from tick 0, are turned back into
            // stamp units: ×1000000 for Profinet and ×baud rate otherwise.
            TimeSpan timeNow = datetime - dateTime01011970;
            UInt64 ulBitTimeNow = 0;
            if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
            {
                ulBitTimeNow = Convert.ToUInt64(Math.Truncate(timeNow.TotalSeconds)) * 1000000;
            }
            else
            {
                ulBitTimeNow = Convert.ToUInt64(Math.Truncate(timeNow.TotalSeconds)) * Convert.ToUInt64(m_iBaudRate);
            }
            // Subtracting leaves the part of the stamp below the whole second. Example at 31250
            // baud: 62600 - 2 × 31250 = 100.
            UInt64 ulRelBitTime = ulBitTime - ulBitTimeNow;
            
            lLong = MainDialog.HiDWord((Int64)ulRelBitTime);
            lTime = MainDialog.LoDWord((Int64)ulRelBitTime);
            iHiLong = MainDialog.HiWord(lLong);
            iLoLong = MainDialog.LoWord(lLong);
            iHiTime = MainDialog.HiWord(lTime);
            iLoTime = MainDialog.LoWord(lTime);
            
            // The length of 6 is the only one LoadTelegram accepts for a type 1 block.
            m_streamTelegram.Write(Convert.ToByte(0)); //Block content type: Telegram follows
            m_streamTelegram.Write(Convert.ToByte(6)); //Length of pbBuffer: 0x06
            m_streamTelegram.Write(Convert.ToByte(1)); //Block type: Relative Bittimestamp

            // The bytes written are bits 16 to 63 of the remainder, low byte first, matching
            // LoadTelegram's (i + 2) × 8 shift.
            m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iHiTime)));
            m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte(iHiTime)));
            m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iLoLong)));
            m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte(iLoLong)));
            m_streamTelegram.Write(Convert.ToByte(MainDialog.LoByte(iHiLong)));
            m_streamTelegram.Write(Convert.ToByte(MainDialog.HiByte(iHiLong)));

            // The low 16 bits of the remainder are kept in the first telegram's time difference.
            // Example: a remainder of 100 gives a time difference of 100 and six zero bytes in the
            // block.
            m_TelHandler.m_lstData_S1[0].m_wTimeDiff = (UInt16)(MainDialog.LoByte(iLoTime) + MainDialog.HiByte(iLoTime) * 256);
        }
    }
}
