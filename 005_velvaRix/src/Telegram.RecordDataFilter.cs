/*
 * Loads a recorded fieldbus capture file into the telegram view and rebuilds the filtered list of
 * telegrams shown in dataGridView1. Loading makes two passes over the file. The first pass reads
 * escape records until it finds a time base, which sets m_eFieldbusType and m_iBaudRate, and it
 * asks the user for them when none is found. The second pass rewinds the file and loads telegrams
 * through LoadTelegram, noting stream positions and bit times at block boundaries when block mode
 * is on. Filtering maps the grid's current and selected rows to telegram numbers, refills
 * m_TelHandler.m_lstFilterData_S1 through a range function chosen by bus type, and then restores
 * the cursor, scroll offset and selection. On the generic path each telegram passes address, layer
 * 2, layer 7 and layer 8 checks, whose results are combined according to the decoded layer depth.
 */
using isFdtString4lib;
using isFdtCommonLib;
using jalreLin;

using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace velvaRix
{
	public partial class Telegram : DialogTranslationBase
	{
		/// <summary>
		/// Opens m_sRecordFile, works out the time base and bus settings, and then loads the
		/// telegrams. Every cancel path closes the reader before it returns. After a normal load,
		/// the first grid cell is selected once, on the first load only.
		/// </summary>
		private void	ShowRecordData()
		{
			// read file as binary data
			FileStream stream		= new FileStream(m_sRecordFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			// PeekChar returns -1 at the end of the stream, and both passes use it as their end
			// test.
			m_streamRecord			= new BinaryReader(stream, Encoding.ASCII);

			if (m_streamRecord == null) return;

			m_bAutoSelection = false;

			// Sums the bit times of every telegram and gap record read before the time base
			// marker. The marker's absolute time is then shifted back by this amount so that it
			// refers to the start of the file.
			ulong	ulTimeStamp = 0;

			// 1. pass: find timebase and vedor configuration used
			int		iCounter = 0;

			m_bTimeBaseFound = false;

			if (m_streamRecord.PeekChar() != -1)
			{
				// m_lAddress is reset only when the file is not empty.
				m_lAddress = -1;
			}

			bool bHighSpeedModeBreak = false;
			// The first pass stops at the end of the file, when a time base record is found, when
			// the record budget runs out, or when adding a gap fails.
			while (m_streamRecord.PeekChar() != -1 && !bHighSpeedModeBreak)
			{
				// The budget check only sets the flag. The current record is still read, and the
				// loop leaves before the next one.
				if (iCounter > m_mainDialog.m_lTimeBaseTimeOut)
				{
					bHighSpeedModeBreak = true;
				}
				iCounter++;

				// A leading 0x00 starts an escape record made of a length byte, an ident byte and
				// that many data bytes. Any other value starts a telegram record.
				byte byte0 = m_streamRecord.ReadByte();
				if (byte0 == 0x00) // escape
				{
					byte byteLen = m_streamRecord.ReadByte();
					byte byteIdent = m_streamRecord.ReadByte();

					byte[] byteData = new byte[byteLen];
					byteData = m_streamRecord.ReadBytes((int)byteLen);

					switch (byteIdent)
					{
						case 0x05:	// Filter Out
							continue;

						case 0x01:	// switch blocked
							// A gap record must be exactly 6 bytes long. Byte b is shifted by
							// (b+2)*8, so the low 16 bits stay zero. For example, byteData[0]=1
							// with the rest zero adds 65536 bit times.
							if (6 != byteLen) continue;
							ulong ulEscDuration = 0;
							for (int b = 0; b < 6; b++)
							{
								ulEscDuration += System.Convert.ToUInt64(byteData[b]) << ((b + 2) * 8);
							}
							try
							{
								ulTimeStamp += ulEscDuration;
							}
							catch {
								bHighSpeedModeBreak = true;
							}
							continue;

						case 0x04:
							// This time base record needs at least 7 bytes. Bytes 0 to 4 hold the
							// start time and bytes 5 and 6 hold a little-endian baud divider.
							if (byteLen < 7) continue;
							m_bTimeBaseFound = true;
							bHighSpeedModeBreak = true;

							ushort sHighSpeed = (ushort)(byteData[5] + byteData[6] * 256);
							// Baud rate is 12,000,000/(divider+1), using integer truncation. For
							// example, divider 263 gives 12,000,000/264 = 45454.
							m_iBaudRate = (int)((double)12000000/(double)((int)sHighSpeed + 1));

							// Divider 1023 would give 11718, so it is replaced by 31250 and the
							// bus is treated as PA or FF rather than DP.
							if (1023 == sHighSpeed)
							{
								m_iBaudRate = 31250;

								// Takes the main dialog's bus type when that dialog is not
								// standalone and is already set to a PA or FF variant.
								if (!m_mainDialog.m_bStandAlone &&
									(m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_1 ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PA_2 ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
									 m_mainDialog.m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2))
								{
									m_eFieldbusType = m_mainDialog.m_eFieldbusType;
								}
								else
								{
									// Otherwise the user chooses: Yes selects FoundationFieldbus_2
									// and No selects Profibus_PA_2.
									DialogResult diagResult = MessageBox.Show(MainDialog.Translate("Id_OpenFFFile"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
									if (diagResult == DialogResult.Yes)
									{
										m_eFieldbusType = MainDialog.eFieldbusType.FoundationFieldbus_2;
									}
									else
									{
										m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_2;
									}
								}
							}
							else
							{
								m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
							}

							// Bytes 0 to 4 are read as a little-endian count of seconds since
							// 1970-01-01.
							ulong ulTimeBaseSec = 0;
							for (int b = 0; b < 5; b++)
							{
								ulTimeBaseSec = ulTimeBaseSec + (Convert.ToUInt64(byteData[b]) << (b * 8));
							}
							DateTime dtStart = new DateTime(1970, 1, 1);
							try
							{
								dtStart = dtStart.AddSeconds(Convert.ToDouble(ulTimeBaseSec));
							}
							catch
							{
							}

							ulong ulNewTimeStamp = 0;
							if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
							{
								ulNewTimeStamp = Convert.ToUInt64(dtStart.Ticks / 10);
							}
							else
							{
								// Ticks/10000 gives milliseconds since year 1, and baud*ms/1000
								// turns that into bit times. For example, one second at 31250 baud
								// is 31250 units.
								double dTick = Convert.ToDouble(dtStart.Ticks)/ 10000.0;
								double dLocalTimeStampUnits = Convert.ToDouble(m_iBaudRate) * dTick / 1000.0;

								ulNewTimeStamp = Convert.ToUInt64(dLocalTimeStampUnits); ;
							}
							try
							{
								// Subtracting the bit times already seen makes the stored time
								// base match the start of the file rather than the position of the
								// marker.
								ulNewTimeStamp = ulNewTimeStamp - ulTimeStamp;
							}
							catch
							{
							}
							// Hands the computed start value to AddTimeStamp with the flag set to
							// true and index -1.
							AddTimeStamp(ulNewTimeStamp, true, -1);
							continue;

						case 0x06:
							// A module record must be exactly 11 bytes long. Byte 5 is the module
							// code and bytes 0 to 4 are the start time, laid out as in ident 0x04.
							if (0x0b != byteLen) continue;
							bool bWrongFile = false;
							switch (byteData[5])
							{
								case 0x70:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mA;
									break;

								case 0x71:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag2Chan100mA;
									break;

								case 0x72:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag2Chan320mA;
									break;

								case 0x73:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag4Chan100mA;
									break;

								case 0x74:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PADiag1Chan320mAplus;
									break;

								case 0x80:
									m_eFieldbusType = MainDialog.eFieldbusType.Profinet;
									break;

								case 0x88:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
									break;

								case 0x90:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_1;
									break;

								case 0x91:
									m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_2;
									break;

								case 0x98:
									m_eFieldbusType = MainDialog.eFieldbusType.FoundationFieldbus_1;
									break;

								case 0x99:
									m_eFieldbusType = MainDialog.eFieldbusType.FoundationFieldbus_2;
									break;

								// An unknown module code is logged, and the record is skipped
								// without ending the scan.
								default:
									bWrongFile = true;
									if (MainDialog.m_bLogging)
									{
										System.Diagnostics.Trace.WriteLine(string.Format("isFieldDiag:    invalid module type {0}", byteData[5]));
									}
									break;
							}

							if (bWrongFile) continue;

							m_bTimeBaseFound = true;
							bHighSpeedModeBreak = true;

							// Every known module code here uses a fixed 31250 baud, including the
							// Profinet and DP codes.
							m_iBaudRate = 31250;
							ulong ulModuleTimeBaseSec = 0;
							for (int b = 0; b < 5; b++)
							{
								ulModuleTimeBaseSec = ulModuleTimeBaseSec + (Convert.ToUInt64(byteData[b]) << (b * 8));
							}
							DateTime dtModuleStart = new DateTime(1970, 1, 1);
							try
							{
								dtModuleStart = dtModuleStart.AddSeconds(Convert.ToDouble(ulModuleTimeBaseSec));
							}
							catch
							{
							}

							ulong ulModuleNewTimeStamp = 0;
							if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
							{
								// For Profinet the unit is microseconds, because DateTime ticks
								// are 100 ns each.
								ulModuleNewTimeStamp = Convert.ToUInt64(dtModuleStart.Ticks / 10);
							}
							else
							{
								double dTick = Convert.ToDouble(dtModuleStart.Ticks)/ 10000.0;
								double dLocalTimeStampUnits = Convert.ToDouble(m_iBaudRate) * dTick / 1000.0;

								ulModuleNewTimeStamp = Convert.ToUInt64(dLocalTimeStampUnits); ;
							}
							try
							{
								ulModuleNewTimeStamp = ulModuleNewTimeStamp - ulTimeStamp;
							}
							catch
							{
							}
							AddTimeStamp(ulModuleNewTimeStamp, true, -1);
							continue;

						default:
							continue;
					}
				}

				// record telegram
				ushort sTbits = m_streamRecord.ReadUInt16();
				// A telegram record is a length byte (byte0), then a little-endian ushort bit
				// time, then byte0 data bytes. Only the bit time is used in this pass.
				byte[] abData = m_streamRecord.ReadBytes(byte0);

				try
				{
					ulTimeStamp = ulTimeStamp + Convert.ToUInt64(sTbits);
				}
				catch
				{
					bHighSpeedModeBreak = true;
					break;
				}
			}

			// With no time base, the user picks the bus. Yes selects FF at 31250 baud. Otherwise a
			// second dialog asks: Yes gives DP at 45450, No gives PA_2 at 31250, and Cancel aborts
			// the load.
			if (!m_bTimeBaseFound)
			{
				DialogResult diagResult = MessageBox.Show(MainDialog.Translate("Id_OpenFFFile"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (diagResult == DialogResult.Yes)
				{
					m_eFieldbusType = MainDialog.eFieldbusType.FoundationFieldbus_2;
					m_iBaudRate = 31250;
				}
				else
				{
					diagResult = MessageBox.Show(MainDialog.Translate("Id_FileWithoutTime"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

					if (diagResult == DialogResult.Yes)
					{
						m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
						m_iBaudRate = 45450;
					}
					else if (diagResult == DialogResult.No)
					{
						m_eFieldbusType = MainDialog.eFieldbusType.Profibus_PA_2;
						m_iBaudRate = 31250;
					}
					else
					{
						ShowTimeBaseMissing();

						// free BinaryReader
						m_streamRecord.Close();
						return;
					}
				}
			}

			// Files larger than 10 MiB offer block mode, which loads only a window of telegrams
			// instead of the whole file.
			if (m_streamRecord.BaseStream.Length > (10*1024*1024))
			{
				DialogResult diagResult = MessageBox.Show(MainDialog.Translate("Id_RecordBlockMode"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

				if (diagResult == DialogResult.Yes)
				{
					m_bRecordBlockMode = true;
				}
			}

			// reset position to the beginning of the file
			m_streamRecord.BaseStream.Position = 0;

			// The time base flag and the counter are cleared so that the second pass, which
			// re-reads from offset 0, can rebuild them through LoadTelegram.
			m_bTimeBaseFound = false;
			iCounter = 0;

			m_lRecordTelBegin = 0;
			m_lRecordFirstMarker = 0;

			// The first block marker is file offset 0 with bit time 0.
			m_lstRecordMarkers.Add(0);
			m_lstRecordBitTimes.Add(0);
			// Rounds the buffer down to a multiple of three blocks. For example, a buffer of 10000
			// gives a block size of 3333 and a buffer of 9999.
			m_lRecordBlockSize = m_lBufferSize / 3;
			m_lBufferSize = 3 * m_lRecordBlockSize;

			// 2.pass: read data to list
			while (m_streamRecord.PeekChar() != -1)
			{
				// Only telegrams that LoadTelegram reports as loaded advance the counter and the
				// block boundaries.
				bool bLoaded = LoadTelegram(-1);
				if (bLoaded)
				{
					iCounter++;
					if((iCounter % 1000) == 0)
					{
						if(MainDialog.m_bLogging)
						{
							System.Diagnostics.Trace.WriteLine(string.Format("isFieldDiag:    loading telegram #{0}", iCounter));
						}
					}

					if (m_bRecordBlockMode)
					{
						// At one, two and three block sizes, the stream position and the last bit
						// time are stored so that later blocks can be reloaded from these points.
						if (iCounter == m_lRecordBlockSize)
						{
							m_lstRecordMarkers.Add(m_streamRecord.BaseStream.Position);
							m_lstRecordBitTimes.Add(m_ulLastBitTime);
							m_lRecordTelBeginHyst = iCounter - 1;
						}
						if (iCounter == (2 * m_lRecordBlockSize))
						{
							m_lstRecordMarkers.Add(m_streamRecord.BaseStream.Position);
							m_lstRecordBitTimes.Add(m_ulLastBitTime);
							m_lRecordTelEndHyst = iCounter - 1;
						}
						if (iCounter == (3 * m_lRecordBlockSize))
						{
							m_lstRecordMarkers.Add(m_streamRecord.BaseStream.Position);
							m_lstRecordBitTimes.Add(m_ulLastBitTime);
							m_lRecordTelEnd = iCounter - 1;
							// After three blocks the pass stops, and the rest of the file is left
							// unread.
							break;
						}
					}
				}
			}
			// free BinaryReader
			m_streamRecord.Close();

			// show first telegram value
			if (m_bFirstListEntry)
			{
				m_bFirstListEntry = false;

				if (dataGridView1.RowCount > 0)
				{
					dataGridView1.Rows[0].Cells[this.dataGridView1.FirstDisplayedScrollingColumnIndex].Selected = true;
				}
			}
		}

		/// <summary>
		/// Rebuilds the filtered list and keeps the view steady. The current row is restored as the
		/// first surviving telegram at or after the old one, at the same offset from the top of the
		/// view, and the old selection is carried over by telegram number.
		/// </summary>
		private void CreateFilteredData(bool bFilterIsNewStarted)
		{
			int lSelectedRow = 0;
			if (dataGridView1.CurrentRow != null)
			{
				lSelectedRow = dataGridView1.CurrentRow.Index;
			}

			int	lFirstDisplayedRow = 0;
			if (dataGridView1.FirstDisplayedCell != null)
			{
				lFirstDisplayedRow = dataGridView1.FirstDisplayedCell.RowIndex;
			}
			// Offset of the current row below the first visible row, so that the view can be
			// scrolled back to the same position after filtering.
			int lDisplayedRowBias = lSelectedRow - lFirstDisplayedRow;

			int lCurrentIndex = 0;
			// store selected rows
			List<int>	current_selected_rows = new List<int>();

			// Row indices refer to the filtered list while a filter is running, and to the full
			// list when the filter is newly started.
			if (!bFilterIsNewStarted)
			{
				// search current telegram index
				if (m_TelHandler.m_lstFilterData_S1.Count > 0)
				{
					if (lSelectedRow < m_TelHandler.m_lstFilterData_S1.Count)
					{
						lCurrentIndex = m_TelHandler.m_lstFilterData_S1[lSelectedRow].m_lTelNo;
					}
				}

				// convert data grid view row index into telegram index
				if (m_TelHandler.m_lstFilterData_S1.Count > 0)
				{
					foreach (DataGridViewRow row in dataGridView1.SelectedRows)
					{
						if (row.Index < m_TelHandler.m_lstFilterData_S1.Count)
						{
							current_selected_rows.Add(m_TelHandler.m_lstFilterData_S1[row.Index].m_lTelNo);
						}
					}
				}
			}
			else
			{
				// search current telegram index
				if (m_TelHandler.m_lstData_S1.Count > 0)
				{
					if (lSelectedRow < m_TelHandler.m_lstData_S1.Count)
					{
						lCurrentIndex = m_TelHandler.m_lstData_S1[lSelectedRow].m_lTelNo;
					}
				}

				// convert data grid view row index into telegram index
				if (m_TelHandler.m_lstData_S1.Count > 0)
				{
					foreach (DataGridViewRow row in dataGridView1.SelectedRows)
					{
						if (row.Index < m_TelHandler.m_lstData_S1.Count)
						{
							current_selected_rows.Add(m_TelHandler.m_lstData_S1[row.Index].m_lTelNo);
						}
					}
				}
			}
			// Sorting is required by the merge loop at the end, which walks this list and the
			// filtered list in step.
			current_selected_rows.Sort();

			m_bFilterMode = true;
			m_TelHandler.m_lstFilterData_S1.Clear();

			int lEnd = m_TelHandler.m_lstData_S1.Count;

			// FF and Profinet recordings have their own range filters. All other bus types use
			// CreateFilteredDataRange.
			if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			{
				CreateFilteredDataRangeFF(0, lEnd);
			}
			else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
			{
				CreateFilteredDataRangePN(0, lEnd);
			}
			else
			{
				CreateFilteredDataRange(0, lEnd);
			}
			// Records how far into the data list the filter has been applied.
			m_lFilteredRow = lEnd;

			dataGridView1.Rows.Clear();
			dataGridView1.RowCount = m_TelHandler.m_lstFilterData_S1.Count;
			dataGridView1.Invalidate();

			// When nothing passed the filter, the grid is left empty and no selection is restored.
			if (m_TelHandler.m_lstFilterData_S1.Count == 0) return;

			foreach (DataGridViewRow row in dataGridView1.SelectedRows)
			{
				row.Selected = false;
			}

			bool bSelectionDone = false;
			// search next telegram
			for (int i = 0; i < m_TelHandler.m_lstFilterData_S1.Count; i++)
			{
				if (i >= dataGridView1.RowCount) break;

				// Finds the first filtered telegram whose number is at or after the telegram that
				// was current before.
				if (m_TelHandler.m_lstFilterData_S1[i].m_lTelNo >= lCurrentIndex)
				{
					if (lSelectedRow >=0)
					{
						dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells[0];
					}

					// Keeps the old offset from the top, clamped to valid rows. For example, with
					// i=10 and bias 4, row 6 becomes the first visible row.
					int lFirstRow = i - lDisplayedRowBias;
					if (lFirstRow < 0)
					{
						lFirstRow = 0;
					}

					if (lFirstRow >= m_TelHandler.m_lstFilterData_S1.Count)
					{
						if (m_TelHandler.m_lstFilterData_S1.Count > 0)
						{
							lFirstRow = m_TelHandler.m_lstFilterData_S1.Count - 1;
						}
					}

					dataGridView1.FirstDisplayedCell = dataGridView1.Rows[lFirstRow].Cells[0];

					bSelectionDone = true;
					break;
				}
			}

			// show last row first
			if(!bSelectionDone)
			{
				// When every filtered telegram comes before the old current one, the last row
				// becomes current and is scrolled into view.
				dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[0];
				dataGridView1.FirstDisplayedCell = dataGridView1.Rows[dataGridView1.RowCount - 1].Cells[0];
			}

			// Merge loop: a row is selected when its number reaches the next pending selected
			// number, and j then skips every number up to it. For example, selected {5,9} and
			// filtered numbers {3,6,9} select the rows for 6 and 9.
			int j = 0;

			for (int i = 0; i < m_TelHandler.m_lstFilterData_S1.Count; i++)
			{
				if (i >= dataGridView1.RowCount) return;
				if (j >= current_selected_rows.Count) return;

				if (m_TelHandler.m_lstFilterData_S1[i].m_lTelNo >= current_selected_rows[j])
				{
					for (; j < current_selected_rows.Count; j++)
					{
						if(current_selected_rows[j] > m_TelHandler.m_lstFilterData_S1[i].m_lTelNo)
						{
							break;
						}
					}

					dataGridView1.Rows[i].Cells[this.dataGridView1.FirstDisplayedScrollingColumnIndex].Selected = true;
				}
			}
		}

		/// <summary>
		/// Applies the generic layered filter to the data entries in [lBegin, lEnd). Accepted
		/// entries go to m_lstInsertData in block mode when last telegrams are being removed, and
		/// to the filter list otherwise.
		/// </summary>
		private void CreateFilteredDataRange(int lBegin, int lEnd)
		{
			for (int i=lBegin; i<lEnd; i++)
			{
				// extract layer data without filter
				ExtractLayerData(i, 4, false);

				// These flags start false on every telegram. bAddressShort and bAddressLong only
				// become true when the layer 7 or layer 8 check accepts.
				bool bAccepted = false;
				bool bAddressShort = false;
				bool bAddressLong = false;
				bool bAddressShortL7 = false;
				bool bAddressLongL8 = false;

				// The checks run in order. Setting n to 4 jumps past the remaining checks, because
				// the loop then increments n to 5.
				for (int n = 1; n <= 4; n++)
				{
					switch (n)
					{
						case 1:
							// Telegrams decoded only to layer 1 are accepted without any other
							// check.
							if (1 == m_lLayer)
							{
								bAccepted = true;
								n = 4;
							}
							else bAccepted = false;
							break;

						case 2:
							// When the address check fails, the layer 2, 7 and 8 checks are
							// skipped and the telegram is rejected. Otherwise the layer 2 check
							// alone decides the value that is carried forward.
							CheckForAddress(i, ref bAccepted);
							if (bAccepted)
							{
								bAccepted = false;
								CheckForL2Data(i, ref bAccepted);
							}
							else n = 4;
							break;

						case 3:
							// The return value says whether the layer 7 check reached a verdict,
							// and bAddressShort holds that verdict.
							bAddressShortL7 = CheckForL7Data(i, ref bAddressShort);
							break;

						case 4:
							bAddressLongL8 = CheckForL8Data(i, ref bAddressLong);
							break;

						default:
							break;
					}
				}

				// Combines the layer results. Depth 2 accepts when layer 7 or layer 8 accepted.
				// Depth 3 uses the layer 7 verdict when there is one, and any layer 8 accept.
				// Depth 4 accepts on a layer 7 accept, and a layer 8 verdict then overrides it.
				switch (m_lLayer)
				{
					case 2:
						if (bAddressShort || bAddressLong) bAccepted = true;
						break;

					case 3:
						if (bAddressShortL7) bAccepted = bAddressShort;
						if (bAddressLong) bAccepted = true;
						break;

					case 4:
						if (bAddressShortL7)
						{
							if (bAddressShort) bAccepted = bAddressShort;
						}
						if (bAddressLongL8) bAccepted = bAddressLong;
						break;

					default:
						break;
				}

				if (bAccepted)
				{
					if (m_bRecordBlockMode && m_bRemoveLastTels)
					{
						m_lstInsertData.Add(m_TelHandler.m_lstData_S1[i]);
					}
					else
					{
						m_TelHandler.m_lstFilterData_S1.Add(m_TelHandler.m_lstData_S1[i]);
					}
				}
			}
		}

		/// <summary>
		/// Decides by bus address. The telegram passes when either its destination or its source
		/// address is enabled in m_bFilterL2Address.
		/// </summary>
		private void	CheckForAddress(int lIndex, ref bool bAccepted)
		{
			// When the automatic filter is on but not activated, every telegram passes.
			if (m_bAutomaticFilterOn && !m_bFilterActivated)
			{
				bAccepted = true;
				return;
			}

			TelegramData_S1	structTel = m_TelHandler.m_lstData_S1[lIndex];
			// A negative address means no address was decoded, so the telegram passes.
			if ((structTel.m_sDataS2.m_iDADR < 0) || (structTel.m_sDataS2.m_iSADR < 0))
			{
				bAccepted = true;
				return;
			}
			// Addresses beyond the filter table are not filtered and pass.
			if	(	(structTel.m_sDataS2.m_iDADR >= m_filterTelegram.m_bFilterL2Address.Length)
				||	(structTel.m_sDataS2.m_iSADR >= m_filterTelegram.m_bFilterL2Address.Length))
			{
				bAccepted = true;
				return;
			}
			if ((false == m_filterTelegram.m_bFilterL2Address[structTel.m_sDataS2.m_iDADR]) && (false == m_filterTelegram.m_bFilterL2Address[structTel.m_sDataS2.m_iSADR]))
			{
				bAccepted = false;
				return;
			}

			bAccepted = true;
			return;
		}

		/// <summary>
		/// Layer 2 check. It returns true when it reached a verdict in bAccepted, and false when no
		/// criterion matched, leaving bAccepted unchanged.
		/// </summary>
		private bool	CheckForL2Data(int lIndex, ref bool bAccepted)
		{
			// return, if layer 2 is not available
			if (eServiceS2.eUnknown == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eService)
			{
				// A telegram with no decoded layer 2 service is rejected.
				bAccepted = false;
				return true;
			}

			// Automatic mode keeps short acknowledgements (0xe5) that carry a decoded DPV1 write,
			// SetPrm, ChkCfg or SetPrmExt service. Other short acknowledgements are dropped unless
			// SC is enabled.
			if (m_bAutomaticFilterOn && !m_bFilterActivated)
			{
				int iStartDelimiter = m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_iStartDelimiter;

				if (0xe5 == iStartDelimiter)
				{
					if (m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_bDecoded && eServiceS7.eDPV1_Write == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService)
					{
						bAccepted = true;
						return true;
					}
					if (m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_bDecoded && eServiceS7.eDPV0_SetPrm == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService)
					{
						bAccepted = true;
						return true;
					}
					if (m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_bDecoded && eServiceS7.eDPV0_ChkCfg == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService)
					{
						bAccepted = true;
						return true;
					}
					if (m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_bDecoded && eServiceS7.eDPV0_SetPrmExt == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService)
					{
						bAccepted = true;
						return true;
					}
					if (!m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSC])
					{
						bAccepted = false;
						return true;
					}
				}

				// In automatic mode, services whose enum value is below 4 pass only when enabled
				// in the function code filter. All higher values pass.
				if ((int)m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eService < 4)
				{
					if (!m_filterTelegram.m_dicFilterL2FunctionCode[m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eService])
					{
						bAccepted = false;
						return true;
					}
				}
				else
				{
					bAccepted = true;
					return true;
				}

				bAccepted = true;
				return true;
			}

			// With the SD2 fixed-length filter on, an SD2 telegram is decided only by whether its
			// raw data length equals the configured length.
			if (m_filterTelegram.m_bFilterL2SD2[1] && 0x68 == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_iStartDelimiter)
			{
				if (m_TelHandler.m_lstData_S1[lIndex].m_byData.Length == m_filterTelegram.m_lFilterL2SD2FixedLen)
				{
					bAccepted = true;
					return true;
				}
				else
				{
					bAccepted = false;
					return true;
				}
			}

			// Any enabled start delimiter accepts the telegram. Otherwise the checks go on to
			// function code and SAPs, and any single match accepts it.
			switch (m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_iStartDelimiter)
			{
				case 0x10:	// SD1
					if (m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSD1])
					{
						bAccepted = true;
						return true;
					}
					break;
				case 0x68:	// SD2
					if (m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSD2])
					{
						bAccepted = true;
						return true;
					}
					break;
				case 0xa2:	// SD3
					if (m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSD3])
					{
						bAccepted = true;
						return true;
					}
					break;
				case 0xdc:	// SD4
					if (m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSD4])
					{
						bAccepted = true;
						return true;
					}
					break;
				case 0xe5:	// SC
					if (m_filterTelegram.m_dicFilterL2StartDelimiter[eStartDelimiter.eSC])
					{
						bAccepted = true;
						return true;
					}
					break;
				default:
					break;
			}

			// use dummy, if function code is "eSDAHigh" or "eACKnegRDH" or "eSRDHigh" or "eACKnegDH" or "eSDNHigh"
			eServiceS2	eService = m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eService;
			// The high-priority variants are looked up under eSRDLow, so one filter entry covers
			// them.
			if ((eService == eServiceS2.eSDAHigh) ||
				(eService == eServiceS2.eACKnegRDH) ||
				(eService == eServiceS2.eSRDHigh) ||
				(eService == eServiceS2.eACKnegDH) ||
				(eService == eServiceS2.eSDNHigh))
			{
				eService = eServiceS2.eSRDLow;
			}

			// check function code
			if (m_filterTelegram.m_dicFilterL2FunctionCode[eService])
			{
				bAccepted = true;
				return true;
			}

			// check source SAP
			if ((eSAP.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eSourceSAP) &&
						 (m_filterTelegram.m_dicFilterL2SourceSAP[m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eSourceSAP]))
			{
				// Unknown SAPs are never looked up, and a known SAP passes only when it is enabled
				// in the source or target SAP filter.
				bAccepted = true;
				return true;
			}

			// check target SAP
			if ((eSAP.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eTargetSAP) &&
						 (m_filterTelegram.m_dicFilterL2TargetSAP[m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_eTargetSAP]))
			{
				bAccepted = true;
				return true;
			}

			// No layer 2 criterion matched, so no verdict is returned.
			return false;
		}

		/// <summary>
		/// Layer 7 check. It accepts through the DP service filter or through the MSAC2 service
		/// filter, and returns false when neither matches.
		/// </summary>
		private bool	CheckForL7Data(int lIndex, ref bool bAccepted)
		{
			// return, if layer 7 is not available
			if (m_lLayer >= 2 && eServiceS7.eUnknown == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService)
			{
				// At depth 2 or more, a telegram without a decoded layer 7 service is rejected as
				// a verdict.
				bAccepted = false;
				return true;
			}

			// When the automatic filter is on but not activated, all layer 7 services pass.
			if (m_bAutomaticFilterOn && !m_bFilterActivated)
			{
				bAccepted = true;
				return true;
			}

			// check dp service
			if (eServiceS7.eUnknown != m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService)
			{
				if (m_filterTelegram.m_dicFilterL7DPService[m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService])
				{
					bAccepted = true;
					return true;
				}
			}

			// Maps DPV1 services to MSAC2 types, choosing request or response from the layer 2 PRM
			// field. Read, write and data transport count only when the first layer 2 data byte
			// matches the expected value. Otherwise the type stays unknown.
			eMSAC2 eMSACServiceType = eMSAC2.eUnknown;
			switch (m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_sDataS7.m_eService)
			{
				case eServiceS7.eDPV1_C2Initiate:
					if (ePrmS2.eReq == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_ePRM)
					{
						eMSACServiceType = eMSAC2.eInitReq;
					}
					else
					{
						eMSACServiceType = eMSAC2.eInitRes;
					}
					break;

				case eServiceS7.eDPV1_C2Read:
					if (0x5e == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_byData[0])
					{
						if (ePrmS2.eReq == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_ePRM)
						{
							eMSACServiceType = eMSAC2.eRdReq;
						}
						else
						{
							eMSACServiceType = eMSAC2.eRdRes;
						}
					}
					else
					{
						eMSACServiceType = eMSAC2.eUnknown;
					}
					break;

				case eServiceS7.eDPV1_C2Write:
					if (0x5f == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_byData[0])
					{
						if (ePrmS2.eReq == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_ePRM)
						{
							eMSACServiceType = eMSAC2.eWrReq;
						}
						else
						{
							eMSACServiceType = eMSAC2.eWrRes;
						}
					}
					else
					{
						eMSACServiceType = eMSAC2.eUnknown;
					}
					break;

				case eServiceS7.eDPV1_DataTransport:
					if (0x51 == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_byData[0])
					{
						if (ePrmS2.eReq == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_ePRM)
						{
							eMSACServiceType = eMSAC2.eDtReq;
						}
						else
						{
							eMSACServiceType = eMSAC2.eDtRes;
						}
					}
					else
					{
						eMSACServiceType = eMSAC2.eUnknown;
					}
					break;

				case eServiceS7.eDPV1_C2Abort:
					eMSACServiceType = eMSAC2.eAbortReq;
					break;

				// A class 1 DPV1 write is also counted as an MSAC2 write request or response.
				case eServiceS7.eDPV1_Write:
					if (ePrmS2.eReq == m_TelHandler.m_lstData_S1[lIndex].m_sDataS2.m_ePRM)
					{
						eMSACServiceType = eMSAC2.eWrReq;
					}
					else
					{
						eMSACServiceType = eMSAC2.eWrRes;
					}
					break;

				case eServiceS7.eDPV1_AlarmAck:
					eMSACServiceType = eMSAC2.eUnknown;
					break;

				default:
					break;
			}

			// check msac2
			if ((eMSAC2.eUnknown != eMSACServiceType) && (m_filterTelegram.m_dicFilterL7Msac2[eMSACServiceType]))
			{
				// Only known MSAC2 types are looked up in the MSAC2 filter.
				bAccepted = true;
				return true;
			}

			// Neither filter matched, so no verdict is returned and bAccepted is left unchanged.
			return false;
		}
	}
}
