/*
 * Supplies the telegram list dialog's grid and its controls: input handlers for auto-scroll, the
 * protocol-layer track bar and search shortcuts, one-time setup of the grid, track bar, labels,
 * buttons and timestamp combo box, and the text for each grid cell. The grid runs in virtual mode,
 * so cell text is produced on demand by GetCellValue from either the filtered or the full telegram
 * list of m_TelHandler. GetCellValue formats the telegram number and timestamp columns itself,
 * colours the row when column 9 is asked for, and hands every other column to a fieldbus-specific
 * formatter such as GetProfibusCellValue. The shared field m_lLayer (1 to 4, set through the track
 * bar) chooses which nested decode level is shown, and m_bHexData switches numbers between hex and
 * decimal.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using isFdtTemplate;
using isOsziControl;
using jalreLin;


namespace velvaRix
{
	public partial class Telegram: DialogTranslationBase
	{
		/// <summary>
		/// Auto-scroll is switched on only when neither record mode nor flash file mode is active;
		/// the button stays disabled while auto-scroll runs. Focus goes back to the grid in every
		/// case, so the grid's key shortcuts keep working after the click.
		/// </summary>
		private void buttonAutoScroll_Click(object sender, System.EventArgs e)
		{
			if (m_bAutoScroll == false && m_bRecordMode == false && m_bFlashFileMode == false)
			{
				m_bAutoScroll = true;
				buttonAutoScroll.Enabled = false;
			}

			if (dataGridView1.Focused == false)
			{
				dataGridView1.Focus();
			}
		} //private void buttonAutoScroll_Click(object sender, System.EventArgs e)

		private void trackBar1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Maps the click's pixel position to a layer, assuming a 13 px inset at each end of
			// the bar. Example: Width 226, range 1..4, click at X=113 gives 100/200*3 = 1.5, which
			// Convert.ToInt32 rounds to even (2), plus 1 = 3. A click at X=13 gives 0 + 1 = 1, the
			// minimum.
			double dvalue = (e.X - 13) / (double)(trackBar1.Width - 26) * (trackBar1.Maximum - trackBar1.Minimum);

			// The clamp keeps clicks in the end margins within Minimum..Maximum, because assigning
			// an out-of-range Value to a TrackBar throws.
			trackBar1.Value = Math.Max(trackBar1.Minimum, Math.Min(trackBar1.Maximum, Convert.ToInt32(dvalue) + 1));

			// The scroll logic runs only when the layer really changes, and it receives null
			// sender and event args.
			if (m_lLayer != trackBar1.Value)
			{
				// call the code which has to be executed when the Scroll event occurs
				trackBar1_Scroll(null, null);
			}
		} //private void trackBar1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)

		/// <summary>
		/// Arrow keys step the layer within 1..4, the same bounds that SetUpTrackBar sets.
		/// </summary>
		private void trackBar1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// move scrollbutton
			if (e.KeyCode == Keys.Left)
			{ 
				if (trackBar1.Value > 1)
				{
					trackBar1.Value--;
				}
			}
			if (e.KeyCode == Keys.Right)
			{
				if (trackBar1.Value < 4)
				{
					trackBar1.Value++;
				}
			}
			if (m_lLayer != trackBar1.Value)
			{
				// call the code which has to be executed when the Scroll event occurs
				trackBar1_Scroll(null, null);
			}
		} //private void trackBar1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)

		/// <summary>
		/// Grid shortcuts: Ctrl+End resumes auto-scroll, Ctrl+F opens the search dialog, and F3 or
		/// Ctrl+N search forward while Ctrl+P searches backward (second argument true or false).
		/// When no search string exists yet, F3, Ctrl+N and Ctrl+P open the search dialog instead
		/// of searching.
		/// </summary>
		private void dataGridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch ((int) e.KeyCode)
			{
				case (int)Keys.End:
					if (e.Control && m_bActivated == true && m_bAutoScroll == false
						&& m_bRecordMode == false && m_bFlashFileMode == false)
					{
						m_bAutoScroll = true;
					}
					break;
				case (int)Keys.F:
					if (e.Control == true && m_mainDialog != null)
					{
						if (dataGridView1.CurrentRow != null)
						{
							// The search starts at the selected row; when no row is current, the
							// previous m_lSearchRow is kept. The column is always reset to 0.
							m_lSearchRow = dataGridView1.CurrentRow.Index;
						}
						m_lSearchCol = 0;

						// show search dialog
						m_mainDialog.ShowSearchDialog(this, m_sSearchString);
					}
					break;
				case (int)Keys.F3:
                    if (m_sSearchString.Length > 0)
                    {
                        SearchForString(m_sSearchString, true);
                    }
                    else
                    {
                        m_lSearchCol = 0;

                        // show search dialog
                        m_mainDialog.ShowSearchDialog(this, m_sSearchString);
                    }
					break;
				case (int)Keys.N:
					if (e.Control == true)
					{
						if (m_sSearchString.Length > 0)	
						{
							SearchForString(m_sSearchString, true);
						}
						else
						{
							m_lSearchCol = 0;

							// show search dialog
							m_mainDialog.ShowSearchDialog(this, m_sSearchString);
						}
					}
					break;
				case (int)Keys.P:
					if (e.Control == true)
					{
						if (m_sSearchString.Length > 0)	
						{
							SearchForString(m_sSearchString, false);
						}
						else
						{
							m_lSearchCol = 0;

							// show search dialog
							m_mainDialog.ShowSearchDialog(this, m_sSearchString);
						}
					}
					break;
			} //switch ((int) e.KeyCode)
		} //private void dataGridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)

		/// <summary>
		/// Builds the virtual-mode grid: one read-only column per header in m_sColumnHead, named by
		/// translated text and sized from m_lColumnWidth, which must have at least as many entries
		/// as m_sColumnHead.
		/// </summary>
		private void SetUpDataGridView()
		{
			this.Controls.Add(dataGridView1);

			// default font
			dataGridView1.Font = new Font(FontFamily.GenericMonospace, 9);

			dataGridView1.ColumnCount = m_sColumnHead.Length;

			// Set column headers
			for (int i = 0; i < m_sColumnHead.Length; i++)
			{
				dataGridView1.Columns[i].Name = MainDialog.Translate(m_sColumnHead[i]);
				dataGridView1.Columns[i].Width = m_lColumnWidth[i];

				// The last column cannot become narrower than its configured width.
				if (m_sColumnHead.Length - 1 == i)
				{
					// last column set to automatic width
					dataGridView1.Columns[i].MinimumWidth = m_lColumnWidth[i];
					dataGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
					dataGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					dataGridView1.Columns[i].ReadOnly = true;
				}
				else
				{
					// Every column is read-only, so the EditOnEnter mode set below does not make
					// any cell editable.
					dataGridView1.Columns[i].ReadOnly = true;
				}

			} //for (int i = 0; i < m_sColumnHead.Length; i++)

			// Header style
			DataGridViewCellStyle columnHeaderStyle	= dataGridView1.ColumnHeadersDefaultCellStyle;
			columnHeaderStyle.BackColor = Color.Navy;
			columnHeaderStyle.ForeColor = Color.White;
			columnHeaderStyle.Font		= new Font(dataGridView1.Font, FontStyle.Bold);

			float fontHeight = columnHeaderStyle.Font.GetHeight();
			// Row height is the bold header font height plus 5, rounded; for example 13.6 becomes
			// 19. The same value sets the header height (+2) and the row template, and
			// GetProfibusCellValue uses it to make two-line rows.
			m_lCellHeight = Convert.ToInt32(fontHeight + 5);

			// allows for clicking 1x in cell to edit it
			dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;

			// all columns have the same width
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			// all rows have the same height
			dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

			// define style of cells
			dataGridView1.ColumnHeadersBorderStyle	= DataGridViewHeaderBorderStyle.Raised;
			dataGridView1.CellBorderStyle				= DataGridViewCellBorderStyle.Single;
			dataGridView1.GridColor						= SystemColors.ButtonFace;

			// height of rows
			dataGridView1.RowHeadersVisible = false;

			dataGridView1.ColumnHeadersVisible						= true;

			dataGridView1.DefaultCellStyle.Alignment				= DataGridViewContentAlignment.MiddleLeft;
			dataGridView1.ColumnHeadersDefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleLeft;

			dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView1.MultiSelect = true;
			dataGridView1.AllowUserToAddRows = false;

			dataGridView1.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
 
			dataGridView1.ColumnHeadersHeight = m_lCellHeight + 2;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridView1.RowTemplate.Height = m_lCellHeight;
			dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;

			dataGridView1.VirtualMode = true;	// data is provided on demand, data is not stored in grid
			// A new, empty context menu is attached, and its item clicks go to
			// dataGridView1_ContextMenuStrip_ItemClicked.
			dataGridView1.ContextMenuStrip = new ContextMenuStrip();
			dataGridView1.ContextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(dataGridView1_ContextMenuStrip_ItemClicked);
			dataGridView1.ContextMenuStrip.Visible = true;
		} //private void SetUpDataGridView()

		/// <summary>
		/// The values 1 to 4 are the protocol layers; trackBar1_KeyDown and the layer switches in
		/// the cell formatters rely on exactly this range.
		/// </summary>
		private void SetUpTrackBar()
		{
			trackBar1.Minimum = 1;
			trackBar1.Maximum = 4;
			trackBar1.TickFrequency = 1;
		} //private void SetUpTrackBar()

		/// <summary>
		/// Places the four layer labels under the track bar ticks, so the track bar must already
		/// have its final position and size. The first tick is 13 px in, and the remaining width
		/// minus 27 is split into three gaps. Example: X=0, Width=227 gives tick positions 13,
		/// 79.7, 146.3 and 213; each label is centred on its tick by subtracting half its own
		/// width.
		/// </summary>
		private void SetUpLabels()
		{
			int yPos;
			double dDist;		// distance between two labels
			double dXPos;

			// calculate ypos on which labels have to be placed
			yPos = trackBar1.Location.Y + trackBar1.Size.Height;
			dDist = Convert.ToDouble(trackBar1.Width - 27) / 3;
			dXPos = Convert.ToDouble(trackBar1.Location.X + 13);

			// place the labels
			trackLabel0.Location = new Point(Convert.ToInt32(dXPos) - (trackLabel0.Size.Width / 2), yPos);
			dXPos = dXPos + dDist;
			trackLabel1.Location = new Point(Convert.ToInt32(dXPos) - (trackLabel1.Size.Width / 2), yPos);
			dXPos = dXPos + dDist;
			trackLabel2.Location = new Point(Convert.ToInt32(dXPos) - (trackLabel2.Size.Width / 2), yPos);
			dXPos = dXPos + dDist;
			trackLabel3.Location = new Point(Convert.ToInt32(dXPos) - (trackLabel3.Size.Width / 2), yPos);
		} //private void SetUpLabels()

		private void SetUpButtons()
		{
			// The icons come from embedded resources, so these manifest names must match the
			// embedded file names exactly.
			checkFilterMode.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_off.png"));
			checkHex.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.hex_display_on.png"));
			checkPause.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.step_pause.png"));
			// Auto-scroll and stop/save start disabled, and the filter and pause toggles start
			// unchecked.
			buttonAutoScroll.Enabled = false;
			buttonStopSave.Enabled = false;
			checkFilterMode.Checked = false;
			checkPause.Checked = false;
		} //private void SetUpButtons()

		/// <summary>
		/// Fills the timestamp modes in the order that GetCellValue reads m_lTimeStamp: 0 absolute
		/// time, 1 time since the first telegram, 2 milliseconds since the previous row, 3 raw
		/// bit-time difference. The first entry is selected.
		/// </summary>
		private void SetUpComboBox()
		{
			comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox1"));
			comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox2"));
			comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox3"));
			comboTimeStamp.Items.Add(MainDialog.Translate("Id_TimeStampComboBox4"));
			comboTimeStamp.SelectedIndex = 0;

			// The combo box is made just wide enough for its longest translated entry, measured in
			// the combo box font, plus 2 px.
			Graphics fmgx = this.CreateGraphics();
			int lMaxTextSize = 0;
			for (int i = 0 ; i < comboTimeStamp.Items.Count; i++)
			{
				SizeF stringSize = fmgx.MeasureString(comboTimeStamp.Items[i].ToString(), comboTimeStamp.Font);
				if (Convert.ToInt32(stringSize.Width) > lMaxTextSize)
				{
					lMaxTextSize = Convert.ToInt32(stringSize.Width);
				}
			}
			comboTimeStamp.Width = lMaxTextSize + 2;
		} //private void SetUpComboBox()
 
		/// <summary>
		/// Returns the text of one grid cell, taken from the filtered list when bFilterMode is set
		/// and from the full list otherwise. An empty string is returned for a negative row, a
		/// column outside m_lColumnWidth, or a row beyond the chosen list.
		/// </summary>
		private string GetCellValue(int lRowIndex, int lColumnIndex, bool bFilterMode)
		{
			if (lColumnIndex < 0 || lColumnIndex >= m_lColumnWidth.Length || lRowIndex < 0)
			{
				return "";
			}

			// check if data for requested row exists
			if (bFilterMode)
			{
				if (lRowIndex >= m_TelHandler.m_lstFilterData_S1.Count)
				{
					return "";
				}
			}
			else
			{
				if (lRowIndex >= m_TelHandler.m_lstData_S1.Count)
				{
					return "";
				}
			}

			// ExtractLayerData runs for this row and the current layer before the entry is read
			// and before its nested layer fields are used below.
			ExtractLayerData(lRowIndex, m_lLayer, bFilterMode);

			TelegramData_S1 data;
			if (bFilterMode)
			{
				data = m_TelHandler.m_lstFilterData_S1[lRowIndex];
			}
			else
			{
				data = m_TelHandler.m_lstData_S1[lRowIndex];
			}

			bool bSetColorOfRow = false;
			bool bTelegramLost = false;
			// The row is coloured only when column 9 is requested, so each row is recoloured once
			// per request of that column. The checks run in priority order: red for a lost
			// telegram (no bytes and no flags), then orange for a decode error at layer 2 or
			// above, then yellow for any flag, otherwise white. A row with flags but no bytes is
			// therefore yellow, not red.
			if (lColumnIndex == 9)
			{
				// row color
				if (data.m_dwFlag > 0)
				{
					// set row color yellow
					bSetColorOfRow = true;
				}
				if (data.m_byData == null && data.m_dwFlag == 0)
				{
					// set row color red
					bTelegramLost = true;
				}

				// decoding error
				eDecodeError eErrorFound = eDecodeError.eNoError;

				// Foundation Fieldbus and Profinet keep a separate decode error at each nested
				// layer. At layer 1 none is read and eErrorFound stays eNoError, which matches the
				// layer > 1 condition in the colour test.
				if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1
					|| m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
				{
					switch (m_lLayer)
					{
						case 2:
							eErrorFound = data.m_sDataDLL.m_eDecodeError;
							break;
						case 3:
							eErrorFound = data.m_sDataDLL.m_sDataFMS.m_eDecodeError;
							break;
						case 4:
							eErrorFound = data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_eDecodeError;
							break;
					}
				}
				else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
				{
					switch (m_lLayer)
					{
						case 2:
							eErrorFound = data.m_sDataPnL2.m_eDecodeError;
							break;
						case 3:
							eErrorFound = data.m_sDataPnL2.m_sDataL3.m_eDecodeError;
							break;
						case 4:
							eErrorFound = data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_eDecodeError;
							break;
					}
				}
				else
				{
					// For every other fieldbus type, the top-level decode error applies at all
					// layers.
					eErrorFound = data.m_eDecodeError;
				}

				// Lost telegram
				if (bTelegramLost == true)
				{
					foreach (DataGridViewCell cell in dataGridView1.Rows[lRowIndex].Cells)
					{
						cell.Style.BackColor = Color.Red;
					}
				}
				else if (m_lLayer > 1 && eErrorFound != eDecodeError.eNoError)
				{
					foreach (DataGridViewCell cell in dataGridView1.Rows[lRowIndex].Cells)
					{
						cell.Style.BackColor = Color.Orange;
					}
				}
				else if (bSetColorOfRow)
				{
					foreach (DataGridViewCell cell in dataGridView1.Rows[lRowIndex].Cells)
					{
						cell.Style.BackColor = Color.Yellow;
					}
				}
				else
				{
					foreach (DataGridViewCell cell in dataGridView1.Rows[lRowIndex].Cells)
					{
						cell.Style.BackColor = Color.White;
					}
				}
			}

			// Columns 0 and 1 are the same for every protocol; the remaining columns depend on the
			// fieldbus type.
			switch (lColumnIndex)
			{
				case 0:
					return data.m_lTelNo.ToString();
				case 1:
					string sTimeStamp = "";
					switch (m_lTimeStamp)
					{
						// Converts the bit time to milliseconds: Profinet values are divided by
						// 1000, and other buses divide by the baud rate, then multiply by 1000.
						// Example: 9,600,000 at 1,500,000 baud gives 6.4 s = 6400 ms. The result
						// is added to DateTime(0), so the date part reads 1/1/1 until a full day
						// has passed.
						case 0:
							DateTime dtTemp = new DateTime(0);
							double dTime = 0;
							if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
							{
								dTime = Convert.ToDouble(data.m_ulBitTime) / (double)1000;
							}
							else
							{
								dTime = Convert.ToDouble(data.m_ulBitTime) / Convert.ToDouble(m_iBaudRate) * (double)1000;
							}
							// If AddMilliseconds throws because the value is out of range, the
							// exception is swallowed and the time shows as zero.
							try
							{
								dtTemp = dtTemp.AddMilliseconds(dTime);
							}
							catch {}
							sTimeStamp = String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}; {4}/{5}/{6}", dtTemp.Hour, dtTemp.Minute, dtTemp.Second, dtTemp.Millisecond, dtTemp.Day, dtTemp.Month, dtTemp.Year);
							break;
						// Shows the time elapsed since m_dtFirstTelegram. If this row is earlier
						// than that reference, the reference is moved to this row and 0 is shown,
						// so reading a cell can change the value later rows are measured against.
						case 1:
							DateTime dtTime = new DateTime(0);
							double dTime1 = 0;
							if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
							{
								dTime1 = Convert.ToDouble(data.m_ulBitTime) / (double)1000;
							}
							else
							{
								dTime1 = Convert.ToDouble(data.m_ulBitTime) / Convert.ToDouble(m_iBaudRate) * (double)1000;
							}
							try
							{
								dtTime = dtTime.AddMilliseconds(dTime1);
							}
							catch {}
							TimeSpan tsTimeSpan = dtTime - this.m_dtFirstTelegram;
							if (tsTimeSpan.TotalMilliseconds < 0 )
							{
								tsTimeSpan = new TimeSpan(0);
								m_dtFirstTelegram = dtTime;
							}
							// Hours come from Floor(TotalHours), so spans longer than a day keep
							// counting: 25 h shows as 25:00:00.000.
							sTimeStamp = String.Format("{0}:{1:D2}:{2:D2}.{3:D3}", Convert.ToInt32(Math.Floor(tsTimeSpan.TotalHours)), tsTimeSpan.Minutes, tsTimeSpan.Seconds, tsTimeSpan.Milliseconds);
							break;
						// Difference to the previous row of the same list (filtered or full), in
						// milliseconds with three decimals, using the same unit conversion as case
						// 0. The first row shows "0".
						case 2:
							if (lRowIndex > 0)
							{
								ulong ulTimeDiff = 0;
								if (bFilterMode)
								{
									ulTimeDiff = data.m_ulBitTime - m_TelHandler.m_lstFilterData_S1[lRowIndex - 1].m_ulBitTime;
								}
								else
								{
									ulTimeDiff = data.m_ulBitTime - m_TelHandler.m_lstData_S1[lRowIndex - 1].m_ulBitTime;
								}
								double dTimeDiff = 0;
								if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
								{
									dTimeDiff = Convert.ToDouble(ulTimeDiff) / (double)1000;
								}
								else
								{
									dTimeDiff = Convert.ToDouble(ulTimeDiff) / Convert.ToDouble(m_iBaudRate) * (double)1000;
								}
								sTimeStamp = String.Format("{0:F3}", dTimeDiff);
							}
							else
							{
								sTimeStamp = "0";
							}
							break;
						// The same difference as case 2, but left unconverted in the units of
						// m_ulBitTime.
						case 3:
							if (lRowIndex > 0)
							{
								ulong ulTimeDiff = 0;
								if (bFilterMode)
								{
									ulTimeDiff = data.m_ulBitTime - m_TelHandler.m_lstFilterData_S1[lRowIndex - 1].m_ulBitTime;
								}
								else
								{
									ulTimeDiff = data.m_ulBitTime - m_TelHandler.m_lstData_S1[lRowIndex - 1].m_ulBitTime;
								}
								sTimeStamp = String.Format("{0}", ulTimeDiff);
							}
							else
							{
								sTimeStamp = "0";
							}
							break;
					}
					return sTimeStamp;
				default:
					break;
			}

			// bTelegramLost can only be true when column 9 was requested, because the colour block
			// above is the only place that sets it.
			if (bTelegramLost == true && lColumnIndex == 9)
			{
				// decoding error
				return MainDialog.Translate("Id_TelegramLost");
			}

			// protocol dependet data
			if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1
				|| m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			{
				return GetFFCellValue(data, lRowIndex, lColumnIndex);
			}
			else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
			{
				return GetPNCellValue(data, lRowIndex, lColumnIndex);
			}
			else
			{
				return GetProfibusCellValue(data, lRowIndex, lColumnIndex);
			}
		} //private string GetCellValue(int lRowIndex, int lColumnIndex, bool bFilterMode)

		/// <summary>
		/// Formats Profibus columns 2 to 9. Entries whose protocol is not ePB give empty cells.
		/// Integer fields below zero mean the value is absent and also give an empty cell.
		/// </summary>
		private string GetProfibusCellValue(TelegramData_S1 data, int lRowIndex, int lColumnIndex)
		{
			string sText = "";
			if (data.m_eDataProtocol != eDataProtocol.ePB)
			{
				return "";
			}

			switch (lColumnIndex)
			{
				case 2:
					if (data.m_sDataS2.m_iSADR >= 0)
					{
						return data.m_sDataS2.m_iSADR.ToString();
					}
					return "";
				case 3:
					if (data.m_sDataS2.m_iDADR >= 0)
					{
						return data.m_sDataS2.m_iDADR.ToString();
					}
					return "";
				case 4:
					// A recognised SAP is shown by its enum description, otherwise the raw SAP
					// number is shown, for example 10 as 0x0A in hex mode or 10 in decimal mode.
					if (data.m_sDataS2.m_eSourceSAP == eSAP.eUnknown)
					{
						// resource SAP
						if (data.m_sDataS2.m_iSSAP >= 0)
						{
							// HEX or DEC
							if (m_bHexData)
							{
								return String.Format("0x{0:X2}", data.m_sDataS2.m_iSSAP);
							}
							else
							{
								return String.Format("{0}", data.m_sDataS2.m_iSSAP);
							}
						}
						return "";
					}
					else
					{
						return EnumDescrConverter.GetEnumDescr(data.m_sDataS2.m_eSourceSAP);
					}
				case 5:
					if (data.m_sDataS2.m_eTargetSAP == eSAP.eUnknown)
					{
						// resource SAP
						if (data.m_sDataS2.m_iDSAP >= 0)
						{
							// HEX or DEC
							if (m_bHexData)
							{
								return String.Format("0x{0:X2}", data.m_sDataS2.m_iDSAP);
							}
							else
							{
								return String.Format("{0}", data.m_sDataS2.m_iDSAP);
							}
						}
						return "";
					}
					else
					{
						return EnumDescrConverter.GetEnumDescr(data.m_sDataS2.m_eTargetSAP);
					}
				case 6:
					// The service column follows the chosen layer, reading the service of the S2,
					// S7 or S8 level for layers 2, 3 and 4; layer 1 gives an empty cell.
					switch (m_lLayer)
					{
						case 2:
							if (data.m_sDataS2.m_eService == eServiceS2.eUnknown)
							{
								if (data.m_sDataS2.m_iFrameControl >= 0)
								{
									// An unknown layer-2 service shows the low nibble of the frame
									// control byte, for example 0x6D & 0x0F = 0x0D. Convert.ToByte
									// requires m_iFrameControl to be in 0..255.
									byte byValue = Convert.ToByte(Convert.ToByte(data.m_sDataS2.m_iFrameControl) & Convert.ToByte(0x0F));

									// HEX or DEC
									if (m_bHexData)
									{
										return String.Format("0x{0:X2}", byValue);
									}
									else
									{
										return String.Format("{0}", byValue);
									}
								}
								return "";
							}
							else
							{
								return EnumDescrConverter.GetEnumDescr(data.m_sDataS2.m_eService);
							}
						case 3:
							if (data.m_sDataS2.m_sDataS7.m_eService == eServiceS7.eUnknown)
							{
								return "";
							}
							else
							{
								return EnumDescrConverter.GetEnumDescr(data.m_sDataS2.m_sDataS7.m_eService);
							}
						case 4:
							if (data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService == eServiceS8.eUnknown)
							{
								return "";
							}
							else
							{
								return EnumDescrConverter.GetEnumDescr(data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService);
							}
						default:
							break;
					}
					return "";
				case 7:
					// Slot/index, such as "2/47", is shown only at layer 4 and only for parameter
					// read, write or generic parameter services.
					if (m_lLayer != 4)
					{
						return "";
					}
					else
					{
						if (data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService == eServiceS8.eParamRead
							|| data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService == eServiceS8.eParamWrite
							|| data.m_sDataS2.m_sDataS7.m_sDataS8.m_eService == eServiceS8.eParam)
						{
							// return slot number and index
							return String.Format("{0}/{1}", data.m_sDataS2.m_sDataS7.m_sDataS8.m_wSlot, data.m_sDataS2.m_sDataS7.m_sDataS8.m_wIndex);
						}
						else
						{
							return "";
						}
					}
				case 8:
					if (data.m_sDataS2.m_ePRM != ePrmS2.eUnknown)
					{
						return EnumDescrConverter.GetEnumDescr(data.m_sDataS2.m_ePRM);
					}
					return "";
				// The data column shows a translated decoding-error message at layers 2 to 4 when
				// the top-level decode error is set. Otherwise it shows the bytes of the chosen
				// layer, taken from the top level, S2, S7 or S8 for layers 1 to 4.
				case 9:
					string sTel = "";
					if (m_lLayer > 1 && data.m_eDecodeError != eDecodeError.eNoError)
					{
						// decoding error
						sTel = MainDialog.Translate("Id_DecodingError");
						if (data.m_eDecodeError != eDecodeError.eNoError)
						{
							sTel += ": ";
							sTel += MainDialog.Translate(EnumDescrConverter.GetEnumDescr(data.m_eDecodeError));
						}
					}
					else
					{
						switch (m_lLayer)
						{
							case 1:
								string sData = "";
								// Hex mode gives "0A 1F " with a trailing space, and decimal mode
								// gives "10, 31". A null byte array gives an empty string.
								for (int i = 0; data.m_byData != null && i < data.m_byData.Length; i++)
								{
									if (m_bHexData)
									{
										sText = String.Format("{0:X2}", data.m_byData[i]);
										sData = sData + sText;
										sData = sData + " ";
									}
									else
									{
										if (i > 0)
										{
											sData = sData + ", ";
										}
										sText = String.Format("{0}", data.m_byData[i]);
										sData = sData + sText;
									}
								}
								sTel = sData;
								break;
							case 2:
								if (data.m_sDataS2.m_byData == null)
								{
									sTel = "";
								}
								else
								{
									string sDsdbrData = "";
									for (int i = 0; i < data.m_sDataS2.m_byData.Length; i++)
									{
										if (m_bHexData)
										{
											sText = String.Format("{0:X2}", data.m_sDataS2.m_byData[i]);
											sDsdbrData += sText;
											sDsdbrData = sDsdbrData + " ";
										}
										else
										{
											if (i > 0)
											{
												sDsdbrData = sDsdbrData + ", ";
											}
											sText = String.Format("{0}", data.m_sDataS2.m_byData[i]);
											sDsdbrData = sDsdbrData + sText;
										}
									}
									sTel = sDsdbrData;
								}
								break;
							case 3:
								// This SAP 62 to 60 response combination shows a click prompt
								// instead of layer-3 bytes.
								if (data.m_sDataS2.m_iMasterSAP == 62
									&& data.m_sDataS2.m_iSlaveSAP == 60
									&& data.m_sDataS2.m_ePRM == ePrmS2.eRes)
								{
									sTel = MainDialog.Translate("Id_ClickForInfo");
								}
								else if (data.m_sDataS2.m_sDataS7.m_byData == null)
								{
									sTel = "";
								}
								else
								{
									string sDsdbrData = "";
									for (int i = 0; i < data.m_sDataS2.m_sDataS7.m_byData.Length; i++)
									{
										if (m_bHexData)
										{
											sText = String.Format("{0:X2}", data.m_sDataS2.m_sDataS7.m_byData[i]);
											sDsdbrData += sText;
											sDsdbrData = sDsdbrData + " ";
										}
										else
										{
											if (i > 0)
											{
												sDsdbrData = sDsdbrData + ", ";
											}
											sText = String.Format("{0}", data.m_sDataS2.m_sDataS7.m_byData[i]);
											sDsdbrData = sDsdbrData + sText;
										}
									}
									sTel = sDsdbrData;
								}
								break;
							case 4:
								// data
								if (data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData == null)
								{
									sTel = "";
								}
								else
								{
									string sDsdbrData = "";
									for (int i = 0; i < data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData.Length; i++)
									{
										if (m_bHexData)
										{
											sText = String.Format("{0:X2}", data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData[i]);
											sDsdbrData += sText;
											sDsdbrData = sDsdbrData + " ";
										}
										else
										{
											if (i > 0)
											{
												sDsdbrData = sDsdbrData + ", ";
											}
											sText = String.Format("{0}", data.m_sDataS2.m_sDataS7.m_sDataS8.m_byData[i]);
											sDsdbrData = sDsdbrData + sText;
										}
									}
									sTel = sDsdbrData;
								}
								break;
						}
					}
					// Builds the flag text from the set bits of m_dwFlag. Bits 0 to 7 and 15 have
					// their own translated names, and any other set bit uses the Id_Flag_Unknown
					// format with the bit number. Example: 0x8009 sets bits 0, 3 and 15, which
					// gives the LvlL, FE and TlgErr texts joined by ", ".
					if (data.m_dwFlag > 0)
					{
						string sFlags = MainDialog.Translate("Id_Flags");
						// create string for flag with descriptions
						bool bFirst = true;
						for (uint i = 0; i < 32; i++)
						{
							string sText1 = "";
							// Casting to int keeps bit 31 testable, because 1 << 31 and the cast
							// flag value share the same sign bit.
							if (((int)data.m_dwFlag & (1 << (int)i)) == (1 << (int)i))
							{
								switch (i)
								{
									case 0:
										sText1 = MainDialog.Translate("Id_Flag_LvlL");
										break;
									case 1:
										sText1 = MainDialog.Translate("Id_Flag_LvlH");
										break;
									case 2:
										sText1 = MainDialog.Translate("Id_Flag_Peek");
										break;
									case 3:
										sText1 = MainDialog.Translate("Id_Flag_FE");
										break;
									case 4:
										sText1 = MainDialog.Translate("Id_Flag_PE");
										break;
									case 5:
										sText1 = MainDialog.Translate("Id_Flag_Noise");
										break;
									case 6:
										sText1 = MainDialog.Translate("Id_Flag_BrL");
										break;
									case 7:
										sText1 = MainDialog.Translate("Id_Flag_BrH");
										break;
									case 15:
										sText1 = MainDialog.Translate("Id_Flag_TlgErr");
										break;
									default:
										sText1 = String.Format(MainDialog.Translate("Id_Flag_Unknown"), i);
										break;
								}
							}
							if (sText1.Length > 0)
							{
								if (bFirst == true)
								{
									bFirst = false;
								}
								else
								{
									sFlags += ", ";
								}
								sFlags += sText1;
							} //if (sText1.Length > 0)
						} //for (uint i = 0; i < 32; i++)
						// When there is data text, the flags go on a second line, the row height
						// becomes 2 * m_lCellHeight - 5 (19 gives 33) and the cell wraps. Without
						// data text, the row returns to single height with wrapping off.
						if (sTel.Length > 0)
						{
							// if more is shown than the cell can store,
							// the height of the cell has to be extended
							// add space
							sTel += "\r\n";

							// according to the height of several lines,
							// the cell height has to be increased
							dataGridView1.Rows[lRowIndex].Height = 2 * m_lCellHeight - 5;

							// wrap mode must be set for column
							dataGridView1.Rows[lRowIndex].Cells[lColumnIndex].Style.WrapMode = DataGridViewTriState.True;
						}
						else
						{
							// if present height of 1 line is enough cell must be set to normal state
							// fit height to old value before
							dataGridView1.Rows[lRowIndex].Height = m_lCellHeight;
							dataGridView1.Rows[lRowIndex].Cells[lColumnIndex].Style.WrapMode = DataGridViewTriState.False;
						}
						sTel += sFlags;
					}
					return sTel;
				default:
					break;
			} //switch (lColumnIndex)

			return "";
		} //private string GetProfibusCellValue(TelegramData_S1 data, int lRowIndex, int lColumnIndex)
	} //public partial class Telegram: DialogTranslationBase
}
