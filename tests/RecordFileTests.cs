/*
 * Writes a small telegram record file and checks that opening it from the main window fills the
 * telegram grid with one row per telegram, showing the decoded layer 2 services.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace velvaRix.Tests
{
    public class RecordFileTests
    {
        [Fact]
        public void ATelegramFileOpensWithItsTelegramsInTheGrid()
        {
            string sFile = Ui.TempFile(".TLG");
            // time base escape, then FDL status request, short acknowledgement, token
            File.WriteAllBytes(sFile, new byte[] { 0x00, 0x07, 0x04, 0xA0, 0x9A, 0x0E, 0x6B, 0x00, 0x07, 0x00,
                0x06, 0x64, 0x00, 0x10, 0x02, 0x01, 0x49, 0x4C, 0x16,
                0x01, 0x32, 0x00, 0xE5,
                0x03, 0xC8, 0x00, 0xDC, 0x01, 0x02 });
            using (Ui ui = new Ui())
            {
                ui.Do(() => { ui.Main.m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP; Status.m_lLayer = 2; ui.Main.ShowLocalFileTelegrams(sFile); });
                Telegram dlg = ui.WaitForForm<Telegram>();
                DataGridView grid = Ui.Get<DataGridView>(dlg, "dataGridView1");
                // Three rows: the leading time base escape adds no row of its own.
                Assert.True(ui.WaitFor(() => grid.RowCount == 3));
                string sRows = ui.Do(() =>
                {
                    string s = "";
                    // Every cell of every row is joined into one string, so the checks below pass
                    // whichever column holds the service text.
                    foreach (DataGridViewRow row in grid.Rows)
                        foreach (DataGridViewCell cell in row.Cells)
                            s += cell.Value + "|";
                    return s;
                });
                Assert.Contains("FDL Status", sRows);
                Assert.Contains("SC", sRows);
            }
        }
    }
}
