using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace velvaRix.Tests
{
    /// <summary>
    /// The live jobs through MainDialog's communication thread, with the monitor stand-in replaying
    /// its default capture or one written here.
    /// </summary>
    public class LiveTests
    {
        private static Status OpenStatus(Ui ui)
        {
            ui.Do(() =>
            {
                ui.Main.m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
                ui.Main.SendMessage(new GeneralMessage(eGeneralMessageType.NetCubeInfoChanged));
                Status.m_lLayer = 2;
                Ui.Get<Button>(ui.Main, "buttonStatus").PerformClick();
            });
            return ui.WaitForForm<Status>();
        }

        /// <summary>
        /// Menu items are picked by MergeIndex, not text. The item is raised through the private
        /// ItemClicked handler after lAddress has been written into m_lCurrentAddress.
        /// </summary>
        private static void Menu(Ui ui, Status status, string sMenu, int lAddress, int lMergeIndex)
        {
            ui.Do(() =>
            {
                typeof(Status).GetField("m_lCurrentAddress", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(status, lAddress);
                ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(status, sMenu);
                Ui.Call(status, "m_contextMenuStrip_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().First(i => i.MergeIndex == lMergeIndex)));
            });
        }

        [Fact]
        public void TheMainWindowShowsOnlineWithTheStandIn()
        {
            using (Ui ui = new Ui())
            {
                // The online label is compared with the translated Id_Online text.
                Assert.True(ui.WaitFor(() => Ui.Get<Label>(ui.Main, "labelOnline").Text == MainDialog.Translate("Id_Online")));
            }
        }

        [Fact]
        public void StatusListsTheMastersAndSlavesOfAWrittenCapture()
        {
            // DP at 1.5 Mbit/s: master 3 polls slaves 10 and 123, station 30 never answers, token 3 <-> 4
            List<byte> file = new List<byte> { 0x00, 0x07, 0x04, 0x00, 0xF1, 0x53, 0x65, 0x00, 0x07, 0x00 };
            foreach (string sTelegram in new[] { "68 04 04 68 0A 03 7D 00 8A 16", "68 04 04 68 03 0A 08 11 26 16",
                "68 04 04 68 7B 03 7D 01 FC 16", "68 04 04 68 03 7B 08 22 A8 16", "10 1E 03 49 6A 16", "DC 04 03", "DC 03 04" })
            {
                // Each hex string is parsed into bytes; for example, "DC 04 03" gives 0xDC, 0x04,
                // 0x03.
                byte[] by = sTelegram.Split(' ').Select(s => Convert.ToByte(s, 16)).ToArray();
                // Each telegram is preceded by three bytes: its length, then 200, then 0. For
                // example, "DC 04 03" is preceded by 3, 200, 0.
                file.AddRange(new byte[] { (byte)by.Length, 200, 0 });
                file.AddRange(by);
                if (by.Length > 5 && by[5] == 0x7B)
                {
                    // slave 123's answer comes with a noise flag
                    file.AddRange(new byte[] { 0x00, 0x04, 0x02, 0x20, 0x00, 0x00, 0x00 });
                }
            }
            string sFile = Ui.TempFile(".TLG");
            File.WriteAllBytes(sFile, file.ToArray());
            Environment.SetEnvironmentVariable("ISMON_CAPTURE", sFile);
            try
            {
                using (Ui ui = new Ui())
                {
                    Status status = OpenStatus(ui);
                    // low byte 1 a master, 2 a slave, 0 absent
                    int[] lRoles = null;
                    // The wait lasts until station 123 has a role.
                    Assert.True(ui.WaitFor(() => (lRoles = Ui.Get<uint[]>(status, "m_dwStatusList").Select(dw => (int)(dw & 0xff)).ToArray())[123] != 0));
                    // Station 30 is addressed but never answers, so it stays absent: only 3, 4, 10
                    // and 123 have roles.
                    Assert.Equal(new[] { 3, 4, 10, 123 }, Enumerable.Range(0, lRoles.Length).Where(i => lRoles[i] != 0).ToArray());
                    Assert.Equal(new[] { 1, 1, 2, 2 }, new[] { lRoles[3], lRoles[4], lRoles[10], lRoles[123] });
                    DataGridView grid = Ui.Get<DataGridView>(status, "dataGridView1");
                    // Masters show as M plus their address, so row 0 holds M3 in column 3 and M4
                    // in column 4.
                    Assert.True(ui.WaitFor(() => "M3" == "" + grid.Rows[0].Cells[3].Value && "M4" == "" + grid.Rows[0].Cells[4].Value));
                    // the last row, 120 to 126, is a row of the grid like the others
                    Assert.True(ui.Do(() => grid.Rows.Count == 13 && !grid.Rows[12].IsNewRow && "123" == "" + grid.Rows[12].Cells[3].Value));

                    // the telegrams of slave 10 keep no flag of slave 123's answer
                    Menu(ui, status, "m_contextMenuStrip", 10, 0);
                    Telegram dlg = ui.WaitForForm<Telegram>();
                    // The wait lasts until more than eight of slave 10's telegrams are in the
                    // list, so the flag check below has telegrams to inspect.
                    Assert.True(ui.WaitFor(() => dlg.m_TelHandler.m_lstData_S1.Count > 8));
                    Assert.Equal(new uint[] { 0 }, ui.Do(() => dlg.m_TelHandler.m_lstData_S1.Select(d => d.m_dwFlag).Distinct().ToArray()));
                    OptionsTests.CloseStatus(ui, status);
                }
            }
            finally
            {
                // The variable is cleared and the capture deleted even when an assertion fails.
                Environment.SetEnvironmentVariable("ISMON_CAPTURE", null);
                File.Delete(sFile);
            }
        }

        [Fact]
        public void TheLiveTelegramWindowPausesAndFiltersByAddress()
        {
            using (Ui ui = new Ui())
            {
                Status status = OpenStatus(ui);
                Menu(ui, status, "m_contextMenuStrip_Segment", -1, 0);
                Telegram dlg = ui.WaitForForm<Telegram>();
                DataGridView grid = Ui.Get<DataGridView>(dlg, "dataGridView1");
                // More than 20 rows show that the stream is running before it is paused.
                Assert.True(ui.WaitFor(() => grid.RowCount > 20));

                ui.Do(() => Ui.Get<CheckBox>(dlg, "checkPause").Checked = true);
                // blocks read before the stream stopped are still handed on
                Thread.Sleep(1000);
                int lPaused = ui.Do(() => Ui.Get<int>(dlg, "m_lTelCount"));
                // m_lTelCount must stay put for two seconds, which WaitFor returning false within
                // its 2000 ms limit proves.
                Assert.False(ui.WaitFor(() => Ui.Get<int>(dlg, "m_lTelCount") != lPaused, 2000));
                ui.Do(() => Ui.Get<CheckBox>(dlg, "checkPause").Checked = false);
                Assert.True(ui.WaitFor(() => Ui.Get<int>(dlg, "m_lTelCount") > lPaused));

                ui.Post(() => Ui.Get<Button>(dlg, "buttonFilter").PerformClick());
                FilterSelection filter = ui.WaitForForm<FilterSelection>();
                Assert.True(ui.WaitFor(() => filter.Visible));
                ui.Do(() =>
                {
                    // The single address box is reached through its window handle in
                    // m_hCheckAddress, and index 5 must be the box for address 5, since rows with
                    // 5 are expected below.
                    Ui.Get<CheckBox>(filter, "checkGroupAddress").Checked = false;
                    ((CheckBox)Control.FromHandle(Ui.Get<IntPtr[]>(filter, "m_hCheckAddress")[5])).Checked = true;
                    Ui.Get<Button>(filter, "buttonOk").PerformClick();
                });
                ui.Do(() => Ui.Get<CheckBox>(dlg, "checkFilterMode").Checked = true);
                int lRows = ui.Do(() => grid.RowCount);
                // At least ten further rows arrive before the addresses are checked.
                Assert.True(ui.WaitFor(() => grid.RowCount > lRows + 10));
                // Columns 2 and 3 hold each row's two addresses, and every row is checked,
                // including those shown before filter mode was turned on.
                string[] addresses = ui.Do(() => grid.Rows.Cast<DataGridViewRow>().SelectMany(r => new[] { "" + r.Cells[2].Value, "" + r.Cells[3].Value }).ToArray());
                Assert.Contains("5", addresses);
                Assert.DoesNotContain("6", addresses);
                Assert.DoesNotContain("7", addresses);
                OptionsTests.CloseStatus(ui, status);
            }
        }

        [Fact]
        public void StatisticCountsPerAddressAndResets()
        {
            using (Ui ui = new Ui())
            {
                Status status = OpenStatus(ui);
                // Station 5's menu item at MergeIndex 1 opens Statistic.
                Menu(ui, status, "m_contextMenuStrip", 5, 1);
                Statistic dlg = ui.WaitForForm<Statistic>();
                DataGridView grid = Ui.Get<DataGridView>(dlg, "dataGridView1");
                string sCrc = MainDialog.Translate("Id_eParameter_eCRCErrorCounters");
                // Reads column 1 of the row whose first column is the translated CRC counter name.
                Func<uint> crc = () => Convert.ToUInt32(grid.Rows.Cast<DataGridViewRow>().First(r => "" + r.Cells[0].Value == sCrc).Cells[1].Value);
                // slave 5's disturbed answer of the default capture comes once a second
                Assert.True(ui.WaitFor(() => crc() >= 4));
                // m_Statistics[7][2] must stay 0 while address 5 counts.
                Assert.Equal(0u, ui.Do(() => ui.Main.m_Statistics[7][2][EventDefinitions.eParameter.eCRCErrorCounters]));

                // The reset and the read happen in one UI call, so no new error can arrive between
                // them.
                Assert.Equal(0u, ui.Do(() =>
                {
                    Ui.Get<Button>(dlg, "buttonReset").PerformClick();
                    return crc();
                }));
                // The counter climbs again after the reset but stays below 4, showing that it
                // counts from the reset.
                Assert.True(ui.WaitFor(() => crc() > 0 && crc() < 4));
                OptionsTests.CloseStatus(ui, status);
            }
        }
    }
}
