/*
 * Builds a one-telegram record file for each bus module and checks that the telegram window
 * decodes it with that module's protocol at a chosen layer. During the run the main window is set
 * to a different bus, and its own bus is put back afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace velvaRix.Tests
{
    public class RecordProtocolTests
    {
        // Each file starts with the module escape that names its bus (byte 5 of the payload); the
        // main window is set to another bus, so only the escape can pick the protocol's columns.
        [Theory]
        [InlineData(0x88, MainDialog.eFieldbusType.FoundationFieldbus_1, 4, "68 09 09 68 85 82 4C 33 33 5E 01 02 04 1E 16", "PARAM READ|1/2")]
        [InlineData(0x88, MainDialog.eFieldbusType.FoundationFieldbus_1, 2, "DC 01 02", "Token")]
        [InlineData(0x91, MainDialog.eFieldbusType.Profibus_DP, 2, "DC 01 02 A5 5A", "Token")]
        [InlineData(0x98, MainDialog.eFieldbusType.Profibus_DP, 3, "D1 10 20 30 40 04 92 01 A1 02 10 00 00 00", "DTC_REQ|CRQ|Read|16.32|48.64")]
        [InlineData(0x80, MainDialog.eFieldbusType.Profibus_DP, 3, "01 0E CF 00 00 00 00 11 22 33 44 55 88 92 FE FE 05 00 00 00 00 01 00 01 00 04 FF FF 00 00",
            "01:0E:CF:00:00:00|DCP Identify Req|Identify Request, Xid=0x00000001, All Selector")]
        public void ARecordedTelegramIsDecodedIntoTheColumnsOfTheModulesBus(byte byModule, MainDialog.eFieldbusType eOtherBus, int lLayer, string sTelegram, string sColumns)
        {
            byte[] byTelegram = sTelegram.Split(' ').Select(s => System.Convert.ToByte(s, 16)).ToArray();
            List<byte> file = new List<byte> { 0x00, 0x0B, 0x06, 0xA0, 0x4D, 0x1F, 0x6B, 0x00, byModule, 0, 0, 0, 0, 0 };
            // The record header holds the telegram's length as a single byte, followed by two
            // further bytes, so one telegram can be at most 255 bytes long.
            file.AddRange(new byte[] { (byte)byTelegram.Length, 0x64, 0x00 });
            file.AddRange(byTelegram);
            string sFile = Ui.TempFile(".TLG");
            File.WriteAllBytes(sFile, file.ToArray());
            using (Ui ui = new Ui())
            {
                // The bus read here is written back once the row has been read, so the main window
                // ends the test with the bus it started with.
                MainDialog.eFieldbusType eKeptBus = ui.Do(() => ui.Main.m_eFieldbusType);
                ui.Do(() => { ui.Main.m_eFieldbusType = eOtherBus; Status.m_lLayer = 2; ui.Main.ShowLocalFileTelegrams(sFile); });
                Telegram dlg = ui.WaitForForm<Telegram>();
                DataGridView grid = Ui.Get<DataGridView>(dlg, "dataGridView1");
                Assert.True(ui.WaitFor(() => grid.RowCount == 1));
                // In WinForms, setting Value does not raise the Scroll event, so the scroll
                // handler is called by hand to switch the layer.
                ui.Do(() => { Ui.Get<TrackBar>(dlg, "trackBar1").Value = lLayer; Ui.Call(dlg, "trackBar1_Scroll", null, null); });
                string[] asRow = null;
                // The outcome of the wait is not asserted, and asRow keeps the last row polled.
                // The Intersect check below then shows which expected text is missing, because
                // Intersect keeps the order of sColumns.
                ui.WaitFor(() => grid.RowCount == 1 && sColumns.Split('|').All((asRow = grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => ("" + c.Value).Trim()).ToArray()).Contains));
                ui.Do(() => ui.Main.m_eFieldbusType = eKeptBus);
                Assert.Equal(sColumns.Split('|'), sColumns.Split('|').Intersect(asRow));
            }
        }
    }
}
