/*
 * Opens the telegram window on record files built from hex strings, or live through the status
 * window, and exercises its features through the window's own event handlers: layers, hex display,
 * time modes, filters, search, export, parameter and diagnosis views, data analysis, auto scroll
 * and saving. Record writes the file, and Open or OpenLive brings the window up and waits for
 * rows. Rows flattens the grid into strings for the assertions. Dialogs that the handlers open are
 * found by type or type name and answered through AnswerFileDialog and Click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace velvaRix.Tests
{
    /// <summary>
    /// The telegram window's jobs, tried through its own handlers on recorded and live telegrams.
    /// </summary>
    public class TelegramWindowTests
    {
        // DP at 187.5 kbit/s: diagnosis request and response of slave 6 (ident 0x4A34, device
        // related bits 0, 5, 10 and 18), data exchange request and response
        const string DP = "68 05 05 68 86 82 6D 3C 3E EF 16|68 0F 0F 68 82 86 08 3E 3C 08 0C 00 02 4A 34 04 21 04 04 4B 16|" +
            "68 07 07 68 06 02 7D 12 34 56 78 99 16|68 05 05 68 02 06 08 01 02 13 16";
        // FF: DT1 FMS read request, CL live list request
        const string FF = "D1 10 20 30 40 04 92 01 A1 02 10 00 00 00|23 F2 11 22 00 00";
        /// <summary>
        /// Bytes are separated by single spaces and telegrams by '|', the two separators that
        /// Record splits on.
        /// </summary>
        const string PN = "01 0E CF 00 00 00 00 11 22 33 44 55 88 92 FE FE 05 00 00 00 00 01 00 01 00 04 FF FF 00 00";

        /// <summary>A record file: the DP time base escape or the module escape, then the telegrams 200 bit times apart.</summary>
        private static string Record(byte byModule, string sTelegrams)
        {
            // A byModule of 0 selects the DP time base escape. Any other value is written into the
            // module escape, which then names the bus for the whole file.
            List<byte> file = byModule == 0 ? new List<byte> { 0x00, 0x07, 0x04, 0x20, 0x1C, 0xF4, 0x65, 0x00, 0x3F, 0x00 }
                : new List<byte> { 0x00, 0x0B, 0x06, 0x20, 0x1C, 0xF4, 0x65, 0x00, byModule, 0, 0, 0, 0, 0 };
            foreach (string sTelegram in sTelegrams.Split('|'))
            {
                byte[] by = sTelegram.Split(' ').Select(s => Convert.ToByte(s, 16)).ToArray();
                // Each telegram gets a three-byte header made of its length cast to byte, then
                // 200, then 0. For the first DP telegram, which is 11 bytes long, the header is
                // 0x0B, 0xC8, 0x00.
                file.AddRange(new byte[] { (byte)by.Length, 200, 0 });
                file.AddRange(by);
            }
            string sFile = Ui.TempFile(".TLG");
            File.WriteAllBytes(sFile, file.ToArray());
            return sFile;
        }

        private static Telegram Open(Ui ui, string sFile, int lLayer)
        {
            // The bus is always set to Profibus DP, so for FF and Profinet files the module escape
            // chooses the protocol. The window starts at the layer held in Status.m_lLayer, which
            // is why layer 1 shows raw bytes in the track bar test.
            ui.Do(() => { ui.Main.m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP; Status.m_lLayer = lLayer; ui.Main.ShowLocalFileTelegrams(sFile); });
            Telegram dlg = ui.WaitForForm<Telegram>();
            // Returning only after the first row shows lets callers index rows at once; a file
            // without telegrams fails here.
            Assert.True(ui.WaitFor(() => Grid(dlg).RowCount > 0));
            return dlg;
        }

        /// <summary>The segment's live telegram window of the status window, on the stand-in's DP stream.</summary>
        private static Telegram OpenLive(Ui ui)
        {
            ui.Do(() =>
            {
                ui.Main.m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
                ui.Main.SendMessage(new GeneralMessage(eGeneralMessageType.NetCubeInfoChanged));
                Status.m_lLayer = 2;
                Ui.Call(ui.Main, "buttonStatus_Click", null, null);
            });
            Status status = ui.WaitForForm<Status>();
            ui.Do(() => Ui.Call(status, "buttonTelegram_Click", null, null));
            Telegram dlg = ui.WaitForForm<Telegram>();
            // More than three rows shows that live telegrams are arriving, which the auto scroll
            // and save tests rely on.
            Assert.True(ui.WaitFor(() => Grid(dlg).RowCount > 3));
            return dlg;
        }

        private static DataGridView Grid(Telegram dlg)
        {
            return Ui.Get<DataGridView>(dlg, "dataGridView1");
        }

        /// <summary>The visible cells of each row but the time, trimmed and joined by '|'.</summary>
        private static string[] Rows(Ui ui, Telegram dlg)
        {
            // Column 1 holds the time stamp and is left out, so rows compare the same in every
            // time mode. Hidden columns are skipped, so each string holds only what the current
            // layer shows.
            return ui.Do(() => Grid(dlg).Rows.Cast<DataGridViewRow>().Select(r => string.Join("|",
                r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Visible && c.ColumnIndex != 1).Select(c => ("" + c.Value).Trim()))).ToArray());
        }

        private static TForm Find<TForm>(Ui ui, string sTypeName = null) where TForm : Form
        {
            TForm form = null;
            // Polls for the most recently opened form of type TForm, narrowed to an exact runtime
            // type name when one is given. If none appears, the result of the wait is ignored and
            // null is returned.
            ui.WaitFor(() => (form = Application.OpenForms.OfType<TForm>().LastOrDefault(f => sTypeName == null || f.GetType().Name == sTypeName)) != null);
            return form;
        }

        /// <summary>Answers the open file dialog with the file name.</summary>
        private static void AnswerFileDialog(Ui ui, string sFile)
        {
            Form dlg = Find<Form>(ui, "DialogForm");
            ui.Do(() =>
            {
                // Walks every nested control with a stack and writes the file name into each combo
                // box whose text can be typed, then accepts the dialog through its AcceptButton.
                Stack<Control> controls = new Stack<Control>(dlg.Controls.Cast<Control>());
                while (controls.Count > 0)
                {
                    Control c = controls.Pop();
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = sFile;
                    foreach (Control child in c.Controls)
                        controls.Push(child);
                }
                dlg.AcceptButton.PerformClick();
            });
        }

        private static void Click(Ui ui, Form form, string sButton)
        {
            ui.Do(() =>
            {
                Control c = Ui.Get<Control>(form, sButton);
                // A check box is toggled rather than set, so clicking the same box twice restores
                // it; any other control is cast to Button.
                if (c is CheckBox)
                    ((CheckBox)c).Checked = !((CheckBox)c).Checked;
                else
                    ((Button)c).PerformClick();
            });
        }

        [Fact]
        public void TheTrackBarShowsEachLayerWithItsColumns()
        {
            using (Ui ui = new Ui())
            {
                // The window starts at layer 1, where row 3 shows only its number and raw bytes;
                // each Right key press moves the track bar up one layer.
                Telegram dlg = Open(ui, Record(0, DP), 1);
                Assert.Equal("3|68 05 05 68 02 06 08 01 02 13 16", Rows(ui, dlg)[3]);
                ui.Do(() => Ui.Call(dlg, "trackBar1_KeyDown", null, new KeyEventArgs(Keys.Right)));
                Assert.Equal("3|6|2|||RES.DL|RES|01 02", Rows(ui, dlg)[3]);
                ui.Do(() => Ui.Call(dlg, "trackBar1_KeyDown", null, new KeyEventArgs(Keys.Right)));
                // At layer 3 the diagnosis response names its DPV0 service, and its data cell
                // offers more information instead of the bytes.
                Assert.Equal("1|6|2|DPV0 Slave_Diag|RES|" + MainDialog.Translate("Id_ClickForInfo"), Rows(ui, dlg)[1]);
                ui.Do(() => Ui.Call(dlg, "trackBar1_KeyDown", null, new KeyEventArgs(Keys.Right)));
                // At layer 4 only the two process data rows remain, and they keep the numbers 2
                // and 3, so rows are numbered by telegram rather than by grid position.
                Assert.Equal(new[] { "2|2|6|PROCESS||REQ|12 34 56 78", "3|6|2|PROCESS||RES|01 02" }, Rows(ui, dlg));
            }
        }

        [Fact]
        public void HexDisplayOffShowsTheDataInDecimal()
        {
            using (Ui ui = new Ui())
            {
                Telegram dlg = Open(ui, Record(0, DP), 2);
                // Turning hex display off shows the data bytes 12 34 56 78 as 18, 52, 86 and 120.
                Click(ui, dlg, "checkHex");
                Assert.Equal("2|2|6|||SRD high|REQ|18, 52, 86, 120", Rows(ui, dlg)[2]);
            }
        }

        [Fact]
        public void TheTimeStampModesShowAbsoluteRelativeAndBitTimes()
        {
            using (Ui ui = new Ui())
            {
                Telegram dlg = Open(ui, Record(0, DP), 2);
                Func<int, string[]> times = lMode => ui.Do(() =>
                {
                    // The assertions tie index 0 to absolute time, 1 to elapsed time, 2 to
                    // milliseconds since the previous telegram and 3 to bit times since the
                    // previous telegram.
                    Ui.Get<ComboBox>(dlg, "comboTimeStamp").SelectedIndex = lMode;
                    return Grid(dlg).Rows.Cast<DataGridViewRow>().Select(r => "" + r.Cells[1].Value).ToArray();
                });
                Assert.EndsWith("15/3/2024", times(0)[3]);
                Assert.Equal(new[] { "0:00:00.000", "0:00:00.001", "0:00:00.002" }, times(1).Take(3));
                // At 187.5 kbit/s a gap of 200 bit times lasts 200 / 187500 s, which is 1.0667 ms.
                // It shows here as 1.067, and mode 1 sums the gaps into 0.001 and 0.002 seconds.
                Assert.Equal(new[] { "0", "1.067", "1.067" }, times(2).Take(3));
                Assert.Equal(new[] { "0", "200", "200" }, times(3).Take(3));
            }
        }

        [Fact]
        public void TheFilterDialogKeepsTheTickedAddressesAndANoMatchFilterEmptiesTheList()
        {
            string sFilter = Ui.TempFile(".flt");
            using (Ui ui = new Ui())
            {
                // A fifth telegram, numbered 4, is appended; it is the one that survives the
                // address 3 filter below.
                Telegram dlg = Open(ui, Record(0, DP + "|10 03 02 49 4E 16"), 2);
                ui.Post(() => Ui.Call(dlg, "buttonFilter_Click", null, null));
                FilterSelection filter = ui.WaitForForm<FilterSelection>();
                // The state saved to the file has group address unticked and address 3 toggled.
                // Group address is ticked again before OK, so the filter applied first is not the
                // one saved, and all five rows stay.
                ui.Do(() => Ui.Get<CheckBox>(filter, "checkGroupAddress").Checked = false);
                Click(ui, filter, "checkAddr3");
                ui.Post(() => Ui.Call(filter, "buttonSave_Click", null, null));
                AnswerFileDialog(ui, sFilter);
                Assert.True(ui.WaitFor(() => File.Exists(sFilter)));
                ui.Do(() => Ui.Get<CheckBox>(filter, "checkGroupAddress").Checked = true);
                Click(ui, filter, "buttonOk");
                Click(ui, dlg, "checkFilterMode");
                Assert.Equal(5, Grid(dlg).RowCount);

                ui.Post(() => Ui.Call(dlg, "buttonFilter_Click", null, null));
                filter = ui.WaitForForm<FilterSelection>();
                ui.Post(() => Ui.Call(filter, "buttonLoad_Click", null, null));
                AnswerFileDialog(ui, sFilter);
                // Waiting on address 6 confirms that the saved state has been loaded before OK
                // applies it; afterwards only telegram 4 remains.
                Assert.True(ui.WaitFor(() => !Ui.Get<CheckBox>(filter, "checkAddr6").Checked));
                Click(ui, filter, "buttonOk");
                Assert.Equal(new[] { "4|2|3|||FDL Status|REQ|" }, Rows(ui, dlg));

                ui.Post(() => Ui.Call(dlg, "buttonFilter_Click", null, null));
                filter = ui.WaitForForm<FilterSelection>();
                // Toggling address 3 again leaves a filter that no telegram matches, so the list
                // empties.
                Click(ui, filter, "checkAddr3");
                Click(ui, filter, "buttonOk");
                Assert.Equal(0, Grid(dlg).RowCount);
            }
            File.Delete(sFilter);
        }

        [Fact]
        public void TheFoundationFieldbusFilterDialogSelectsByDestinationNode()
        {
            using (Ui ui = new Ui())
            {
                Telegram dlg = Open(ui, Record(0x98, FF), 2);
                ui.Post(() => Ui.Call(dlg, "buttonFilter_Click", null, null));
                FilterSelectionFF filter = ui.WaitForForm<FilterSelectionFF>();
                // Selecting destination node 16 and applying it in filter mode leaves only the DT1
                // request; the live list request drops out.
                ui.Do(() => { Ui.Get<RadioButton>(filter, "radioDestAddrNodeFilter").Checked = true; Ui.Get<TextBox>(filter, "textDestAddrNode").Text = "16"; });
                Click(ui, filter, "buttonApply");
                Click(ui, dlg, "checkFilterMode");
                Assert.Equal(new[] { "0|DT1|UR|16.32|48.64||04 92 01 A1 02 10 00" }, Rows(ui, dlg));
                // Node 99 is committed with OK instead of Apply, and no telegram matches it.
                ui.Do(() => Ui.Get<TextBox>(filter, "textDestAddrNode").Text = "99");
                Click(ui, filter, "buttonOk");
                Assert.Equal(0, Grid(dlg).RowCount);
            }
        }

        [Fact]
        public void TheSearchFormFindsTheNextMatchAndLeavesTheRowWhenNothingMatches()
        {
            using (Ui ui = new Ui())
            {
                Telegram dlg = Open(ui, Record(0, DP), 3);
                // Ctrl+F in the grid opens the search form, and its accept button moves the
                // current cell to the next matching row.
                ui.Do(() => Ui.Call(dlg, "dataGridView1_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.F)));
                SearchDialog search = ui.WaitForForm<SearchDialog>();
                ui.Do(() => search.textSearch.Text = "data_exchange");
                ui.Do(() => search.AcceptButton.PerformClick());
                Assert.Equal(2, Grid(dlg).CurrentCell.RowIndex);
                ui.Do(() => search.textSearch.Text = "no such text");
                ui.Do(() => search.AcceptButton.PerformClick());
                // The second search finds nothing, so the current cell stays on row 2.
                Assert.Equal(2, Grid(dlg).CurrentCell.RowIndex);
            }
        }

        [Fact]
        public void ExportWritesTheShownColumnsOfAllRows()
        {
            string sExport = Ui.TempFile(".txt");
            using (Ui ui = new Ui())
            {
                Telegram dlg = Open(ui, Record(0, DP), 4);
                ui.Post(() => Ui.Call(dlg, "buttonExport_Click", null, null));
                // Export first asks a question, and answering No leads on to the file dialog.
                Form question = Find<Form>(ui, "MessageBoxForm");
                ui.Do(() => question.Controls.OfType<Button>().First(b => b.Text == "No").PerformClick());
                AnswerFileDialog(ui, sExport);
                // The export button comes back enabled when the export has finished, so the file
                // is read only after that.
                Assert.True(ui.WaitFor(() => Ui.Get<Button>(dlg, "buttonExport").Enabled));
                string[] asLines = File.ReadAllLines(sExport);
                // Layer 4 shows two rows, and the file holds three lines. The first line has eight
                // comma-separated fields, and the data field keeps a trailing space.
                Assert.Equal(3, asLines.Length);
                Assert.Equal(8, asLines[0].Split(',').Length);
                Assert.EndsWith(",2,6,PROCESS,,REQ,12 34 56 78 ", asLines[1]);
            }
            File.Delete(sExport);
        }

        [Fact]
        public void FmsDataAndProfinetTelegramsOpenTheirDecodedParameters()
        {
            using (Ui ui = new Ui())
            {
                foreach (string sFile in new[] { Record(0x98, FF), Record(0x80, PN) })
                {
                    Telegram dlg = Open(ui, sFile, 3);
                    ui.Post(() => Ui.Call(dlg, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(11, 0)));
                    Parameters param = ui.WaitForForm<Parameters>();
                    string sText = ui.Do(() => Ui.Get<RichTextBox>(param, "richTextParam").Text);
                    // The window's own bus type, taken from the file's module escape, tells which
                    // of the two files is open.
                    Assert.StartsWith(dlg.m_eFieldbusType == MainDialog.eFieldbusType.Profinet ? "Identify Request" : "Read Request", sText);
                    ui.Do(() => { param.Close(); dlg.Close(); });
                    // Both forms are closed, and the loop goes on only when no telegram window is
                    // left, so the next pass meets only the window for the next file.
                    ui.WaitFor(() => Application.OpenForms.OfType<Telegram>().Count() == 0);
                }
            }
        }

        [Fact]
        public void ConnectionInfoGivesTheParameterBytesAndCancelAddsNothing()
        {
            using (Ui ui = new Ui())
            {
                Telegram dlg = Open(ui, Record(0x98, FF), 2);
                foreach (bool bOk in new[] { false, true })
                {
                    // A right-button mouse-up on cell 8 of row 0 sets up the grid's context menu,
                    // whose first item adds connection info.
                    ui.Do(() => Ui.Call(dlg, "dataGridView1_CellMouseUp", null, new DataGridViewCellMouseEventArgs(8, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0))));
                    ContextMenuStrip menu = Grid(dlg).ContextMenuStrip;
                    Assert.Equal(MainDialog.Translate("Id_ContextMenu_AddConnection"), menu.Items[0].Text);
                    ui.Post(() => Ui.Call(dlg, "dataGridView1_ContextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items[0])));
                    AddConnectionInfo info = null;
                    // Only a visible instance counts, because one dismissed on the first pass may
                    // still be listed in OpenForms.
                    ui.WaitFor(() => (info = Application.OpenForms.OfType<AddConnectionInfo>().LastOrDefault(f => f.Visible)) != null);
                    ui.Do(() => Ui.Get<ComboBox>(info, "comboParameter").SelectedIndex = 2);
                    // The first pass cancels and the second confirms, with the third parameter
                    // entry chosen both times.
                    Click(ui, info, bOk ? "buttonOk" : "buttonCancel");
                    ui.WaitFor(() => !info.Visible);
                }
                // After OK, the bytes 04 92 01 get a column of their own; in the filter test the
                // same row shows them joined to the rest of the data.
                const string sDecoded = "0|DT1|UR|16.32|48.64|04 92 01|A1 02 10 00";
                ui.WaitFor(() => Rows(ui, dlg)[0] == sDecoded);
                Assert.Equal(sDecoded, Rows(ui, dlg)[0]);
            }
        }

        [Fact]
        public void SlaveDiagnosisShowsTheDeviceBitsWithTheTextsOfItsGsdFile()
        {
            string sGsd = Ui.TempFile(".gsd");
            // The GSD gives texts for device bits 0 and 10, and defines a diagnosis area over bits
            // 4 to 5 whose value 2 reads Valve blocked.
            File.WriteAllText(sGsd, "#Profibus_DP\nIdent_Number = 0x4A34\nUnit_Diag_Bit(0) = \"Sensor break\"\nUnit_Diag_Bit(10) = \"Supply low\"\n" +
                "Unit_Diag_Area = 4-5\nValue(2) = \"Valve blocked\"\nEnd_Unit_Diag_Area\n");
            using (Ui ui = new Ui())
            {
                // The entry is keyed by the slave's ident number and removed in the finally block,
                // so the table returns to its earlier state even when an assertion fails.
                ui.Do(() => ui.Main.m_dicGsdDatabase[0x4A34] = new jalreLin.GsdDataEntry(0x4A34, "J4", "Diag", "1", "", "", sGsd));
                try
                {
                    Telegram dlg = Open(ui, Record(0, DP), 3);
                    ui.Post(() => Ui.Call(dlg, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(6, 1)));
                    SlaveDiagnosis diag = ui.WaitForForm<SlaveDiagnosis>();
                    string[] asItems = ui.Do(() => Ui.Get<ListView>(diag, "listViewDiag").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                    // Of the device bits 0, 5, 10 and 18, bits 0 and 10 get their own texts and
                    // bit 18 gets the unknown-bit text. Bit 5 falls in area 4-5, where bit 5 set
                    // and bit 4 clear give value 2, Valve blocked.
                    Assert.Equal(new[] { "Sensor break", "Supply low", string.Format(MainDialog.Translate("Id_UnknownDeviceDiagBit"), 18), "Valve blocked" }, asItems);
                    Assert.Equal("0x4A34", ui.Do(() => Ui.Get<TextBox>(diag, "textIdentNumber").Text));
                    ui.Do(() => diag.Close());
                }
                finally
                {
                    ui.Do(() => ui.Main.m_dicGsdDatabase.Remove(0x4A34));
                }
            }
            File.Delete(sGsd);
        }

        [Fact]
        public void DataAnalysisShowsTheDataAsFloatAndSaysWhenTooFewBytesAreSelected()
        {
            using (Ui ui = new Ui())
            {
                Telegram dlg = Open(ui, Record(0, DP), 4);
                ui.Post(() => Ui.Call(dlg, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(7, 0)));
                DataAnalysis analysis = ui.WaitForForm<DataAnalysis>();
                // Row 0's data bytes 12 34 56 78 are read as a float in that byte order, which
                // gives the float whose bits are 0x12345678. ToString makes the comparison follow
                // the current culture.
                Assert.Equal((5.690457E-28f).ToString(), ui.Do(() => Ui.Get<TextBox>(analysis, "textValue").Text));
                // Selecting only the first five characters leaves fewer bytes than a float needs,
                // so Apply shows the too-little-data message.
                ui.Do(() => Ui.Get<TextBox>(analysis, "textData").Select(0, 5));
                Click(ui, analysis, "buttonApply");
                Assert.Equal(MainDialog.Translate("Id_Msg_TooLessData"), ui.Do(() => Ui.Get<TextBox>(analysis, "textValue").Text));
                ui.Do(() => analysis.Close());
            }
        }

        [Fact]
        public void AutoScrollFollowsTheLastRowUntilARowIsChosenAndClearEmptiesTheList()
        {
            using (Ui ui = new Ui())
            {
                Telegram dlg = OpenLive(ui);
                DataGridView grid = Grid(dlg);
                Assert.True(ui.WaitFor(() => grid.CurrentCell.RowIndex == grid.RowCount - 1));
                ui.Do(() => grid.CurrentCell = grid.Rows[0].Cells[0]);
                int lRows = grid.RowCount;
                Assert.True(ui.WaitFor(() => grid.RowCount > lRows));
                // Choosing row 0 stops the scrolling: rows keep arriving, but the current cell
                // stays where it is.
                Assert.Equal(0, grid.CurrentCell.RowIndex);
                Click(ui, dlg, "buttonAutoScroll");
                Assert.True(ui.WaitFor(() => grid.CurrentCell.RowIndex == grid.RowCount - 1 && grid.RowCount > 1));
                // The row count is read right after Clear within the same call. The list then
                // fills again, with numbering starting from 0.
                Assert.Equal(0, ui.Do(() => { Ui.Call(dlg, "buttonClear_Click", null, null); return grid.RowCount; }));
                Assert.True(ui.WaitFor(() => grid.RowCount > 0));
                Assert.Equal("0", ui.Do(() => "" + grid.Rows[0].Cells[0].Value));
            }
        }

        [Fact]
        public void SaveWritesTheLiveTelegramsUntilStopAndCancelDiscardsTheRecording()
        {
            string sFile = Ui.TempFile(".TLG");
            using (Ui ui = new Ui())
            {
                Telegram dlg = OpenLive(ui);
                ui.Post(() => Ui.Call(dlg, "buttonSave_Click", null, null));
                Form fileDialog = Find<Form>(ui, "DialogForm");
                ui.Do(() => fileDialog.CancelButton.PerformClick());
                // Cancelling the file dialog must leave the save button enabled and recording
                // switched off.
                Assert.True(ui.WaitFor(() => Ui.Get<Button>(dlg, "buttonSave").Enabled && !Ui.Get<bool>(dlg, "m_bRecordData")));

                ui.Post(() => Ui.Call(dlg, "buttonSave_Click", null, null));
                AnswerFileDialog(ui, sFile);
                // More than 100 bytes shows that telegrams are being written. After Stop, the file
                // length stays fixed while new rows keep arriving.
                Assert.True(ui.WaitFor(() => File.Exists(sFile) && new FileInfo(sFile).Length > 100));
                Click(ui, dlg, "buttonStopSave");
                long lLength = new FileInfo(sFile).Length;
                int lRows = Grid(dlg).RowCount;
                Assert.True(ui.WaitFor(() => Grid(dlg).RowCount > lRows));
                Assert.Equal(lLength, new FileInfo(sFile).Length);

                // Reopening the saved file gives a window in record mode holding more than three
                // rows.
                ui.Do(() => ui.Main.ShowLocalFileTelegrams(sFile));
                Assert.True(ui.WaitFor(() => Application.OpenForms.OfType<Telegram>().Any(t => t.m_bRecordMode && Grid(t).RowCount > 3)));
            }
            File.Delete(sFile);
        }
    }
}
