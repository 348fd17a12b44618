/*
 * Drives the Options dialog end to end through the running main window, checking that each page
 * changes the application's state as intended. Every test builds a Ui and opens Options through
 * OpenOptions, which first puts the program in English on a DP bus and waits until it is online.
 * The tests then press buttons on the pages that Page makes visible. Modal dialogs and message
 * boxes are opened with Post and answered by the helpers at the end. Shared state on the main
 * window is saved at the start and put back in finally, so later tests see it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace velvaRix.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void GermanSwitchesEveryOpenWindowAndTheNetCubePanelStaysHidden()
        {
            using (Ui ui = new Ui())
            {
                // Options is opened first, so the main window is in English before the Status
                // window is opened and switched with it.
                Options dlg = OpenOptions(ui);
                GeneralOptions general = Ui.Get<GeneralOptions>(dlg, "m_dlgGeneralOptions");
                ui.Do(() => Ui.Get<Button>(ui.Main, "buttonStatus").PerformClick());
                Status status = ui.WaitForForm<Status>();
                try
                {
                    ui.Do(() => Ui.Get<RadioButton>(general, "radioGerman").Checked = true);
                    // Only the part of the main title after its first space is compared, so any
                    // text before that space is left out of the check.
                    Assert.Equal(new[] { "Feldbus-Monitor", "Busstatus", "Einstellungen", "Sprache" },
                        ui.Do(() => new[] { ui.Main.Text.Substring(ui.Main.Text.IndexOf(' ') + 1), status.Text, dlg.Text, Ui.Get<GroupBox>(general, "groupLanguage").Text }));
                    // The communication group is checked while German is active and must stay
                    // hidden.
                    Assert.False(ui.Do(() => Ui.Get<GroupBox>(general, "groupCommunication").Visible));
                }
                finally
                {
                    // English is restored whether or not the asserts passed. The Status title then
                    // shows that the switch back reached that window too, so later tests start
                    // from English texts.
                    ui.Do(() => Ui.Get<RadioButton>(general, "radioEnglish").Checked = true);
                    Assert.Equal("Bus Status", ui.Do(() => status.Text));
                    CloseStatus(ui, status);
                }
            }
        }

        [Fact]
        public void AnEventTypeIsAddedEditedDeletedAndTransferred()
        {
            using (Ui ui = new Ui())
            {
                // The event log and both function tables are saved here and replaced by empty
                // ones, so the list starts empty and the program's own definitions come back
                // unchanged in finally.
                EventDefinitions.EventLog eventLog = ui.Main.m_eventLog;
                Dictionary<byte, EventDefinitions.StatusFunction>[] faults = ui.Main.m_lstStatusFaultFunction;
                Dictionary<byte, EventDefinitions.StatusFunction>[] warnings = ui.Main.m_lstStatusWarningFunction;
                ui.Main.m_eventLog = new EventDefinitions.EventLog();
                // The new tables keep the length of the old ones, one empty dictionary per index,
                // so code that indexes the table by layer still finds an entry.
                ui.Main.m_lstStatusFaultFunction = faults.Select(d => new Dictionary<byte, EventDefinitions.StatusFunction>()).ToArray();
                ui.Main.m_lstStatusWarningFunction = warnings.Select(d => new Dictionary<byte, EventDefinitions.StatusFunction>()).ToArray();
                try
                {
                    Options dlg = OpenOptions(ui);
                    EventMapping page = Page<EventMapping>(ui, dlg, "checkEventOptions", "m_dlgEventMapping");
                    ListBox list = Ui.Get<ListBox>(page, "listEvents");
                    // The header is read once from the fresh log, so the later asserts assume the
                    // dialog edits this same header object and does not replace it.
                    EventDefinitions.EventLogHeader header = ui.Main.m_eventLog.m_eventLogHeader;

                    // Parameter index 6 with value 3 is listed as "CEC>3", and the new mapping is
                    // stored under slave address 127.
                    EditEventType(ui, page, "buttonAdd", 6, "3");
                    Assert.Equal(new object[] { "CEC>3" }, ui.Do(() => list.Items.Cast<object>().ToArray()));
                    Assert.Equal(127, header.m_dicEventMappings.Values.Single().m_bySlaveAddress);

                    ui.Do(() => list.SelectedIndex = 0);
                    // Re-editing the selected entry to index 2 with value 7 replaces its parameter
                    // and relabels the single list entry rather than adding a second one.
                    EditEventType(ui, page, "buttonEdit", 2, "7");
                    Assert.Equal(EventDefinitions.eParameter.eTelLengthTooLargeCounters, header.m_dicEventTypes.Values.Single().m_parameter.m_eParameter);
                    Assert.Equal("TL2LC>7", ui.Do(() => (string)list.Items[0]));

                    ui.Do(() => Ui.Get<Button>(page, "buttonTransfer").PerformClick());
                    // After a transfer the button stays enabled, so the same mappings can be
                    // transferred again.
                    Assert.True(ui.Do(() => Ui.Get<Button>(page, "buttonTransfer").Enabled));

                    ui.Do(() => list.SelectedIndex = 0);
                    // The click is posted rather than run with Do, because it opens a confirmation
                    // box that AnswerMessageBox then has to press.
                    ui.Post(() => Ui.Get<Button>(page, "buttonDelete").PerformClick());
                    Assert.Equal(MainDialog.Translate("Id_ReallyDeleteEvent"), AnswerMessageBox(ui, "Yes"));
                    // Deleting must empty both the visible list and the header's event types.
                    Assert.True(ui.WaitFor(() => list.Items.Count == 0 && header.m_dicEventTypes.Count == 0));
                }
                finally
                {
                    ui.Main.m_eventLog = eventLog;
                    ui.Main.m_lstStatusFaultFunction = faults;
                    ui.Main.m_lstStatusWarningFunction = warnings;
                }
            }
        }

        [Fact]
        public void AFaultFunctionOfTheLayerTakesAnEventWithItsFrequency()
        {
            using (Ui ui = new Ui())
            {
                EventDefinitions.EventLog eventLog = ui.Main.m_eventLog;
                // Only index 2 of the main window's fault table is swapped for an empty
                // dictionary, in place in the same array, and that entry is put back in finally.
                Dictionary<byte, EventDefinitions.StatusFunction> functions = ui.Main.m_lstStatusFaultFunction[2];
                ui.Main.m_eventLog = new EventDefinitions.EventLog();
                ui.Main.m_lstStatusFaultFunction[2] = new Dictionary<byte, EventDefinitions.StatusFunction>();
                try
                {
                    Options dlg = OpenOptions(ui);
                    // An event type "CEC>0" is created first, so the status function dialog has
                    // exactly one event to offer.
                    EditEventType(ui, Page<EventMapping>(ui, dlg, "checkEventOptions", "m_dlgEventMapping"), "buttonAdd", 6, "0");
                    StatusDefinition page = Page<StatusDefinition>(ui, dlg, "checkStatusDefinitions", "m_dlgStatusDefinition");

                    ui.Post(() => Ui.Get<Button>(page, "buttonEditFault").PerformClick());
                    StatusFunction function = ui.WaitForForm<StatusFunction>();
                    DataGridView events = Ui.Get<DataGridView>(function, "dataGridView1");
                    Assert.True(ui.WaitFor(() => events.Visible && events.RowCount == 1));
                    // The first column must be wider than the measured text of its first cell, so
                    // the event name is shown in full and not cut off.
                    Assert.True(ui.Do(() => events.Columns[0].Width > TextRenderer.MeasureText("" + events.Rows[0].Cells[0].Value, events.Font).Width));
                    ui.Do(() => events.Rows[0].Selected = true);
                    // Moving the selected row to the chosen side opens EventFrequency for that
                    // event; the posted click lets the test fill that modal dialog.
                    ui.Post(() => Ui.Get<Button>(function, "buttonRight").PerformClick());
                    EventFrequency frequency = ui.WaitForForm<EventFrequency>();
                    Assert.True(ui.WaitFor(() => frequency.Visible && Ui.Get<Label>(frequency, "labelEventName").Text == "CEC>0"));
                    ui.Do(() =>
                    {
                        Ui.Get<TextBox>(frequency, "textFrequency").Text = "4";
                        Ui.Get<Button>(frequency, "buttonOk").PerformClick();
                    });
                    // The frequency dialog counts as finished when it is disposed or only hidden.
                    Assert.True(ui.WaitFor(() => frequency.IsDisposed || !frequency.Visible));
                    DataGridView chosen = Ui.Get<DataGridView>(function, "dataGridView2");
                    Assert.True(ui.WaitFor(() => chosen.RowCount == 1));
                    // Column 1 of the chosen grid holds the frequency text, and it must also fit
                    // in full.
                    Assert.True(ui.Do(() => chosen.Columns[1].Width > TextRenderer.MeasureText("" + chosen.Rows[0].Cells[1].Value, chosen.Font).Width));
                    ui.Do(() =>
                    {
                        Ui.Get<TextBox>(function, "textSumFreq").Text = "9";
                        Ui.Get<Button>(function, "buttonOk").PerformClick();
                    });

                    ListBox list = Ui.Get<ListBox>(page, "listFault");
                    Assert.True(ui.WaitFor(() => list.Items.Count == 1));
                    // The entry text is the Segment2 label followed by the frequency, the event
                    // name and the sum condition: frequency 4 for CEC and sum 9 give ":
                    // 4(CEC)v(SUM==9)".
                    Assert.Equal(MainDialog.Translate("Id_Segment2") + ": 4(CEC)v(SUM==9)", ui.Do(() => (string)list.Items[0]));
                    // The fault is stored under key 127, the slave address the mapping was created
                    // with.
                    EventDefinitions.StatusFunction fault = ui.Main.m_lstStatusFaultFunction[2][127];
                    Assert.Equal(new uint[] { 4 }, fault.m_dicEvents.Values.ToArray());
                    // The function carries the id of the event mappings it was built from, and
                    // that id must equal the header's id.
                    Assert.Equal(ui.Main.m_eventLog.m_eventLogHeader.m_guidEventMappingsId, fault.m_guidEventMappingsId);
                }
                finally
                {
                    ui.Main.m_eventLog = eventLog;
                    ui.Main.m_lstStatusFaultFunction[2] = functions;
                }
            }
        }

        [Fact]
        public void AGsdFileIsListedKeptAcrossARestartAndDeleted()
        {
            // The ident must match the Ident_Number written into the valid file below, because the
            // database is keyed by it.
            const ushort wIdent = 0x7A5E;
            string sGsd = Ui.TempFile(".gsd");
            string sNoGsd = Ui.TempFile(".gsd");
            File.WriteAllText(sGsd, "#Profibus_DP\nVendor_Name = \"J5 Devices\"\nModel_Name = \"Level Probe\"\nRevision = \"V1.0\"\n"
                + "Ident_Number = 0x7A5E\nHardware_Release = \"HW2\"\nSoftware_Release = \"SW3\"\n");
            // The second file lacks the "#Profibus_DP" first line that the valid one has, and it
            // must be turned away.
            File.WriteAllText(sNoGsd, "Vendor_Name = \"no device description\"\n");
            bool bDeleted = false;
            try
            {
                using (Ui ui = new Ui())
                {
                    GsdSelection page = Page<GsdSelection>(ui, OpenOptions(ui), "checkGsdSelection", "m_dlgGsdSelection");
                    int lCount = ui.Main.m_dicGsdDatabase.Count;
                    ui.Post(() => Ui.Get<Button>(page, "buttonAdd").PerformClick());
                    AcceptFileDialog(ui, sNoGsd);
                    // The rejected file is closed without any message box, and the database keeps
                    // its count.
                    Assert.True(ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "DialogForm" && f.Visible)));
                    Assert.Equal(lCount, ui.Do(() => ui.Main.m_dicGsdDatabase.Count));
                    Assert.DoesNotContain(ui.Do(() => Application.OpenForms.Cast<Form>().ToArray()), f => f.GetType().Name == "MessageBoxForm");

                    ui.Post(() => Ui.Get<Button>(page, "buttonAdd").PerformClick());
                    AcceptFileDialog(ui, sGsd);
                    Assert.True(ui.WaitFor(() => ui.Main.m_dicGsdDatabase.ContainsKey(wIdent)));
                    Assert.Equal(new[] { "J5 Devices", "Level Probe", "7A5E", "V1.0", "HW2", "SW3" }, GsdTexts(ui, page));
                }
                // A second Ui starts the program again, so finding the entry here shows it was
                // kept across the restart.
                using (Ui ui = new Ui())
                {
                    GsdSelection page = Page<GsdSelection>(ui, OpenOptions(ui), "checkGsdSelection", "m_dlgGsdSelection");
                    TreeView tree = Ui.Get<TreeView>(page, "treeGsd");
                    // Tree nodes are keyed by vendor name and then model name, which is how the
                    // entry is reached here.
                    ui.Do(() => tree.SelectedNode = tree.Nodes["J5 Devices"].Nodes["Level Probe"]);
                    Assert.Equal(new[] { "J5 Devices", "Level Probe", "7A5E", "V1.0", "HW2", "SW3" }, GsdTexts(ui, page));
                    ui.Post(() => Ui.Get<Button>(page, "buttonDelete").PerformClick());
                    Assert.Equal(MainDialog.Translate("Id_DeleteGsdEntry"), AnswerMessageBox(ui, "Yes"));
                    Assert.True(ui.WaitFor(() => !ui.Main.m_dicGsdDatabase.ContainsKey(wIdent) && tree.Nodes.Find("J5 Devices", false).Length == 0));
                    bDeleted = true;
                }
            }
            finally
            {
                // If the test failed before the delete, a fresh start removes the ident, so the
                // entry does not linger into later runs.
                if (!bDeleted)
                {
                    using (Ui ui = new Ui())
                    {
                        ui.Do(() => ui.Main.m_dicGsdDatabase.Remove(wIdent));
                    }
                }
                File.Delete(sGsd);
                File.Delete(sNoGsd);
            }
        }

        /// <summary>Opens Options in English, once the module is online.</summary>
        internal static Options OpenOptions(Ui ui)
        {
            ui.Do(() =>
            {
                // English is forced here because the helpers find message box buttons by their
                // English text, such as "Yes", and compare English titles.
                MainDialog.m_currentCulture = new CultureInfo(MainDialog.m_sEnglishCulture);
                ui.Main.m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
                ui.Main.m_eApiType = MainDialog.eApiType.PB;
                // OnLanguageChanged applies the culture and bus settings that were just set to the
                // open windows.
                ui.Main.OnLanguageChanged();
            });
            Assert.True(ui.WaitFor(() => Ui.Get<bool>(ui.Main, "m_bOnline")));
            ui.Do(() => Ui.Get<Button>(ui.Main, "buttonOptions").PerformClick());
            Options dlg = ui.WaitForForm<Options>();
            // The dialog can be found before its pages exist, so the general page being created
            // marks it as ready.
            Assert.True(ui.WaitFor(() => Ui.Get<GeneralOptions>(dlg, "m_dlgGeneralOptions") != null));
            return dlg;
        }

        /// <summary>
        /// Shows a page of an open Options dialog by checking its selector check box sButton, then
        /// returns the page form sPage once it is visible.
        /// </summary>
        internal static T Page<T>(Ui ui, Options dlg, string sButton, string sPage) where T : Form
        {
            ui.Do(() => Ui.Get<CheckBox>(dlg, sButton).Checked = true);
            T page = Ui.Get<T>(dlg, sPage);
            Assert.True(ui.WaitFor(() => page.Visible));
            return page;
        }

        /// <summary>Sets parameter and value in the EventType dialog opened by sButton and accepts it.</summary>
        internal static void EditEventType(Ui ui, EventMapping page, string sButton, int lParameter, string sValue)
        {
            ui.Post(() => Ui.Get<Button>(page, sButton).PerformClick());
            EventType dlg = ui.WaitForForm<EventType>();
            // Waiting for more than lParameter entries makes sure the index set below exists in
            // the combo box; WinForms throws on a SelectedIndex past the last item.
            Assert.True(ui.WaitFor(() => dlg.Visible && Ui.Get<ComboBox>(dlg, "comboParameter").Items.Count > lParameter));
            ui.Do(() =>
            {
                Ui.Get<ComboBox>(dlg, "comboParameter").SelectedIndex = lParameter;
                Ui.Get<TextBox>(dlg, "textValue").Text = sValue;
                Ui.Get<Button>(dlg, "buttonOk").PerformClick();
            });
            // The dialog counts as accepted once it is hidden, and the page is expected to have
            // taken the new values by then.
            Assert.True(ui.WaitFor(() => !dlg.Visible));
        }

        static string[] GsdTexts(Ui ui, GsdSelection page)
        {
            // The order of the fields is vendor, device type, ident, revision, hardware and
            // software release, and it must match the expected arrays in the tests.
            return ui.Do(() => new[] { "textVendor", "textDeviceType", "textIdent", "textRevision", "textHWRevision", "textSWRevision" }
                .Select(s => Ui.Get<TextBox>(page, s).Text).ToArray());
        }

        /// <summary>Status closes itself once its update thread has ended.</summary>
        internal static void CloseStatus(Ui ui, Status status)
        {
            ui.Do(() => status.Close());
            // Close only starts the shutdown, so the wait on IsDisposed keeps the next test from
            // meeting a half-closed window.
            Assert.True(ui.WaitFor(() => status.IsDisposed));
        }

        /// <summary>Presses sButton in the message box that is up; returns its text.</summary>
        internal static string AnswerMessageBox(Ui ui, string sButton)
        {
            Form box = null;
            // The box is matched by type name, and the last visible one wins, which is the most
            // recently opened box. The predicate stores it in box as a side effect.
            Assert.True(ui.WaitFor(() => (box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null));
            return ui.Do(() =>
            {
                string sText = Ui.Get<string>(box, "msgbox_text");
                // The "&" mnemonic markers are stripped before comparing, so "&Yes" matches "Yes".
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == sButton).PerformClick();
                return sText;
            });
        }

        /// <summary>Enters sFile into the open or save dialog that is up and accepts it.</summary>
        internal static void AcceptFileDialog(Ui ui, string sFile)
        {
            Form box = null;
            Assert.True(ui.WaitFor(() => (box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible)) != null));
            ui.Do(() =>
            {
                List<Control> lstControls = new List<Control> { box };
                // A breadth-first walk: Count is read again on each pass, so the children added by
                // AddRange are visited too and every nested control ends up in the list.
                for (int i = 0; i < lstControls.Count; i++)
                {
                    lstControls.AddRange(lstControls[i].Controls.Cast<Control>());
                }
                // The exact ComboBox type with an editable DropDown style is taken as the file
                // name field, which leaves out subclasses and drop-down-only lists.
                lstControls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
                ((Button)box.AcceptButton).PerformClick();
            });
        }
    }
}
