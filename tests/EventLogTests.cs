/*
 * Tests the event log window fed by the live statistics and by saved .EVN records. The first test
 * swaps an empty event log into the main dialog, maps a checksum-error event type through Options,
 * and opens the live log from Status. It then saves events to a file, deletes the live ones,
 * reopens the file through DataRecords, filters it, and finally reopens it cut short by one byte.
 * A finally block closes Status if it is open, puts the original event log back and deletes the
 * file. The second test opens a file that is no record.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace velvaRix.Tests
{
    public class EventLogTests
    {
        [Fact]
        public void EventsFromTheStatisticsAreSavedDeletedAndOpenedAgainFiltered()
        {
            string sFile = Ui.TempFile(".EVN");
            using (Ui ui = new Ui())
            {
                EventDefinitions.EventLog eventLog = ui.Main.m_eventLog;
                // A fresh log makes every row come from this test; the one it replaces is kept in
                // eventLog.
                ui.Main.m_eventLog = new EventDefinitions.EventLog();
                try
                {
                    EventLog dlg = OpenLiveEventLog(ui);
                    DataGridView grid = Ui.Get<DataGridView>(dlg, "dataGridView1");
                    Assert.True(ui.WaitFor(() => grid.RowCount >= 1));
                    // The first row shows address 5 and the event text CEC>0.
                    Assert.Equal(new object[] { "5", "CEC>0" }, ui.Do(() => new[] { grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[2].Value }));

                    // a cancelled file dialog starts no recording
                    ui.Post(() => Ui.Get<Button>(dlg, "buttonSave").PerformClick());
                    Form box = null;
                    Assert.True(ui.WaitFor(() => (box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible)) != null));
                    // The cancel is pressed through the dialog form's CancelButton, whatever its
                    // caption.
                    ui.Do(() => ((Button)box.CancelButton).PerformClick());
                    Assert.True(ui.WaitFor(() => !box.Visible && Ui.Get<Button>(dlg, "buttonSave").Enabled && !Ui.Get<bool>(dlg, "m_bRecordData")));

                    ui.Post(() => Ui.Get<Button>(dlg, "buttonSave").PerformClick());
                    OptionsTests.AcceptFileDialog(ui, sFile);
                    // Saving runs until at least two events are stored, as counted by
                    // m_lLastStoredEventListIndex.
                    Assert.True(ui.WaitFor(() => Ui.Get<int>(dlg, "m_lLastStoredEventListIndex") >= 2));
                    // Stop and the read of the stored index happen in one UI call, so lSaved is
                    // the count the file ends with.
                    int lSaved = ui.Do(() =>
                    {
                        Ui.Get<Button>(dlg, "buttonStopSave").PerformClick();
                        return Ui.Get<int>(dlg, "m_lLastStoredEventListIndex");
                    });
                    // Delete must empty both the grid and the main dialog's event list, and a sum
                    // of 0 checks both at once.
                    Assert.Equal(0, ui.Do(() =>
                    {
                        Ui.Get<Button>(dlg, "buttonDelete").PerformClick();
                        return grid.RowCount + ui.Main.m_eventLog.m_lstEvents.Count;
                    }));

                    ui.Do(() => Ui.Get<Button>(ui.Main, "buttonDataRecords").PerformClick());
                    DataRecords records = ui.WaitForForm<DataRecords>();
                    ui.Post(() => Ui.Get<Button>(records, "buttonOpenLocal").PerformClick());
                    OptionsTests.AcceptFileDialog(ui, sFile);
                    EventLog recorded = null;
                    Assert.True(ui.WaitFor(() => (recorded = Application.OpenForms.OfType<EventLog>().FirstOrDefault(f => f.m_bRecordMode && f.Visible)) != null));
                    DataGridView recordGrid = Ui.Get<DataGridView>(recorded, "dataGridView1");
                    // The reopened record must have exactly lSaved rows, with CEC>0 in the last
                    // one.
                    Assert.True(ui.WaitFor(() => recordGrid.RowCount == lSaved));
                    Assert.Equal("CEC>0", ui.Do(() => recordGrid.Rows[lSaved - 1].Cells[2].Value));

                    // a filter without the event type leaves no row
                    ui.Post(() => Ui.Get<Button>(recorded, "buttonFilter").PerformClick());
                    EventFilter filter = ui.WaitForForm<EventFilter>();
                    CheckedListBox events = Ui.Get<CheckedListBox>(filter, "checkedListEvents");
                    // The filter lists one event type, the only one the record holds, so
                    // unchecking it leaves nothing to show.
                    Assert.True(ui.WaitFor(() => filter.Visible && events.Items.Count == 1));
                    ui.Do(() =>
                    {
                        events.SetItemChecked(0, false);
                        Ui.Get<Button>(filter, "buttonOk").PerformClick();
                    });
                    Assert.True(ui.WaitFor(() => filter.IsDisposed || !filter.Visible));
                    CheckBox filterMode = Ui.Get<CheckBox>(recorded, "checkFilterMode");
                    Assert.Equal(0, ui.Do(() => { filterMode.Checked = true; return recordGrid.RowCount; }));
                    // Turning filter mode off brings back all lSaved rows, so the filter hides
                    // rows without dropping them.
                    Assert.Equal(lSaved, ui.Do(() => { filterMode.Checked = false; return recordGrid.RowCount; }));

                    // a record cut off inside its last event opens without that event
                    ui.Do(() => recorded.Close());
                    using (FileStream stream = new FileStream(sFile, FileMode.Open))
                    {
                        stream.SetLength(stream.Length - 1);
                    }
                    ui.Do(() => Ui.Get<Button>(ui.Main, "buttonDataRecords").PerformClick());
                    records = ui.WaitForForm<DataRecords>();
                    ui.Post(() => Ui.Get<Button>(records, "buttonOpenLocal").PerformClick());
                    OptionsTests.AcceptFileDialog(ui, sFile);
                    Assert.True(ui.WaitFor(() => (recorded = Application.OpenForms.OfType<EventLog>().FirstOrDefault(f => f.m_bRecordMode && f.Visible)) != null));
                    Assert.True(ui.WaitFor(() => Ui.Get<DataGridView>(recorded, "dataGridView1").RowCount == lSaved - 1));
                }
                finally
                {
                    // Status may not be open if the test stopped early, so it is looked up before
                    // CloseStatus is called.
                    Status status = ui.Do(() => Application.OpenForms.OfType<Status>().FirstOrDefault());
                    if (status != null)
                    {
                        OptionsTests.CloseStatus(ui, status);
                    }
                    ui.Main.m_eventLog = eventLog;
                    File.Delete(sFile);
                }
            }
        }

        [Fact]
        public void AFileOfAnotherKindOpensNoWindowButClosesDataRecords()
        {
            string sFile = Ui.TempFile(".txt");
            File.WriteAllText(sFile, "no record");
            try
            {
                using (Ui ui = new Ui())
                {
                    ui.Do(() => Ui.Get<Button>(ui.Main, "buttonDataRecords").PerformClick());
                    DataRecords records = ui.WaitForForm<DataRecords>();
                    ui.Post(() => Ui.Get<Button>(records, "buttonOpenLocal").PerformClick());
                    OptionsTests.AcceptFileDialog(ui, sFile);
                    // DataRecords must be disposed, not just hidden, even though nothing opened.
                    Assert.True(ui.WaitFor(() => records.IsDisposed));
                    // No Telegram, EventLog or OsciDialog may be open afterwards.
                    Assert.Empty(ui.Do(() => Application.OpenForms.Cast<Form>().Where(f => f is Telegram || f is EventLog || f is OsciDialog).ToArray()));
                }
            }
            finally
            {
                File.Delete(sFile);
            }
        }

        /// <summary>
        /// Maps a checksum error event type to every address and opens the segment's event log
        /// from Status, which generates the events from the statistics of the device stand-in.
        /// </summary>
        static EventLog OpenLiveEventLog(Ui ui)
        {
            Options options = OptionsTests.OpenOptions(ui);
            OptionsTests.EditEventType(ui, OptionsTests.Page<EventMapping>(ui, options, "checkEventOptions", "m_dlgEventMapping"), "buttonAdd", 6, "0");
            ui.Do(() =>
            {
                options.Close();
                Status.m_lLayer = 2;
                Ui.Get<Button>(ui.Main, "buttonStatus").PerformClick();
            });
            Status status = ui.WaitForForm<Status>();
            // This flag on the main dialog turns true once Status is running, and only then is the
            // log opened.
            Assert.True(ui.WaitFor(() => ui.Main.m_bGenerateEventsFromStatistics));
            ui.Do(() =>
            {
                // Writes -1 into Status's private m_lCurrentAddress, then raises the segment
                // menu's item at MergeIndex 3 through its click handler. The item is picked by
                // MergeIndex rather than by text.
                typeof(Status).GetField("m_lCurrentAddress", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(status, -1);
                ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(status, "m_contextMenuStrip_Segment");
                Ui.Call(status, "m_contextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().First(i => i.MergeIndex == 3)));
            });
            return ui.WaitForForm<EventLog>();
        }
    }
}
