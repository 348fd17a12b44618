/*
 * Drives the program's windows through the Ui helper to test the memory card that the ISMON_CARD
 * environment variable points at. Each test makes a fresh card folder with NewCard, or a missing
 * one, and connects the module as a DP monitor with Dp. It then presses the buttons of
 * LongTimeRecord, DataRecords and the dialogs they open, and checks the card's files, the file
 * lists and the telegram windows. Clicks that open a further dialog are queued with Post, and the
 * dialog is then found with Wait. Every test puts back the fieldbus type that Dp returned, and
 * Dispose clears ISMON_CARD after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace velvaRix.Tests
{
    /// <summary>
    /// The module's memory card (the stand-in's ISMON_CARD folder) through LongTimeRecord and
    /// DataRecords.
    /// </summary>
    public class CardTests : IDisposable
    {
        // time base escape, then FDL status request, short acknowledgement, token
        static readonly byte[] m_byRecording = { 0x00, 0x07, 0x04, 0xA0, 0x9A, 0x0E, 0x6B, 0x00, 0x07, 0x00,
            0x06, 0x64, 0x00, 0x10, 0x02, 0x01, 0x49, 0x4C, 0x16,
            0x01, 0x32, 0x00, 0xE5,
            0x03, 0xC8, 0x00, 0xDC, 0x01, 0x02 };

        [Fact]
        public void ARecordingGoesOntoTheCardAndIsListed()
        {
            string sCard = NewCard(true);
            using (Ui ui = new Ui())
            {
                MainDialog.eFieldbusType eKept = Dp(ui);
                LongTimeRecord dlg = Open<LongTimeRecord>(ui, ui.Main, "buttonLongTimeRecord");
                // Waits until the dialog has filled in the card's total size, so the card has
                // answered before Start is pressed.
                Assert.True(ui.WaitFor(() => Ui.Get<Label>(dlg, "labelTotalSizeValue").Text.EndsWith(" KB")));
                ListView list = Record(ui, dlg, "REC1.TLG");
                // The recorded file must be longer than the m_byRecording sample, which shows that
                // the bus ran into it for the 300 ms that Record waits.
                Assert.True(new FileInfo(Path.Combine(sCard, "REC1.TLG")).Length > m_byRecording.Length);
                Assert.NotEqual("0 KB", ui.Do(() => list.Items[0].SubItems[1].Text));
                // Puts the fieldbus type back so that the DP type forced by Dp is not kept in the
                // settings.
                ui.Do(() => ui.Main.m_eFieldbusType = eKept);
            }
        }

        [Fact]
        public void WithoutACardTheRecordingControlsAreOff()
        {
            // Only sets ISMON_CARD to a path with no folder behind it.
            NewCard(false);
            using (Ui ui = new Ui())
            {
                MainDialog.eFieldbusType eKept = Dp(ui);
                LongTimeRecord dlg = Open<LongTimeRecord>(ui, ui.Main, "buttonLongTimeRecord");
                // The message box is matched by type name, and it must be closed before the state
                // of the Start button is checked.
                Form box = Wait<Form>(ui, f => f.GetType().Name == "MessageBoxForm");
                ui.Do(() => box.Close());
                Assert.True(ui.WaitFor(() => !Ui.Get<Button>(dlg, "buttonStart").Enabled));
                ui.Do(() => ui.Main.m_eFieldbusType = eKept);
            }
        }

        [Fact]
        public void ACardFileOpensInATelegramWindow()
        {
            // Puts the sample on the card as its only file, which OpenCardFile expects to find as
            // the first item of the list.
            File.WriteAllBytes(Path.Combine(NewCard(true), "SHORT.TLG"), m_byRecording);
            using (Ui ui = new Ui())
            {
                MainDialog.eFieldbusType eKept = Dp(ui);
                FileSelection dlg = OpenCardFile(ui, "SHORT.TLG", "buttonOpen");
                // The window opened from the card is the one in flash file mode, not record mode.
                Telegram telegram = Wait<Telegram>(ui, f => f.m_bFlashFileMode);
                DataGridView grid = Ui.Get<DataGridView>(telegram, "dataGridView1");
                // The three rows come from the telegrams in m_byRecording.
                Assert.True(ui.WaitFor(() => grid.RowCount == 3));
                // Opening the file also hides the file selection dialog.
                Assert.True(ui.WaitFor(() => !dlg.Visible));
                ui.Do(() => ui.Main.m_eFieldbusType = eKept);
            }
        }

        [Fact]
        public void ACardFileDownloadsWithProgressAndOpensAgainAsLocalFile()
        {
            File.WriteAllBytes(Path.Combine(NewCard(true), "SHORT.TLG"), m_byRecording);
            string sLocal = Ui.TempFile(".TLG");
            using (Ui ui = new Ui())
            {
                MainDialog.eFieldbusType eKept = Dp(ui);
                FileSelection dlg = OpenCardFile(ui, "SHORT.TLG", "buttonDownload");
                // The download asks for a target in a save dialog, which is filled with the temp
                // path.
                AcceptFileDialog(ui, sLocal);
                ProgressBar progress = Ui.Get<ProgressBar>(dlg, "progressBar");
                // The download is finished only once all three hold: progress at 100, the bar
                // hidden again and the download button enabled again.
                Assert.True(ui.WaitFor(() => progress.Value == 100 && !progress.Visible && Ui.Get<Button>(dlg, "buttonDownload").Enabled));
                // The local copy must match the card file byte for byte.
                Assert.Equal(m_byRecording, File.ReadAllBytes(sLocal));
                ui.Do(() => Ui.Get<Button>(dlg, "buttonCancel").PerformClick());
                // Cancelling the file selection also closes DataRecords, so a new one is opened
                // below.
                Assert.True(ui.WaitFor(() => !Application.OpenForms.OfType<DataRecords>().Any(f => f.Visible)));

                DataRecords records = Open<DataRecords>(ui, ui.Main, "buttonDataRecords");
                ui.Post(() => Ui.Get<Button>(records, "buttonOpenLocal").PerformClick());
                AcceptFileDialog(ui, sLocal);
                // A local file opens in record mode, whereas the card file opened in flash file
                // mode.
                Telegram telegram = Wait<Telegram>(ui, f => f.m_bRecordMode);
                Assert.True(ui.WaitFor(() => Ui.Get<DataGridView>(telegram, "dataGridView1").RowCount == 3));
                ui.Do(() => ui.Main.m_eFieldbusType = eKept);
            }
        }

        [Fact]
        public void StartAndStopTriggersWithTheirFiltersBoundTheRecording()
        {
            string sCard = NewCard(true);
            using (Ui ui = new Ui())
            {
                MainDialog.eFieldbusType eKept = Dp(ui);
                LongTimeRecord dlg = Open<LongTimeRecord>(ui, ui.Main, "buttonLongTimeRecord");
                // The recording starts with the first telegram to or from slave 6 and ends with the
                // first one to or from slave 7: 2 to 10 telegrams of the replayed capture.
                Trigger(ui, dlg, "buttonStartTrigger");
                Filter(ui, dlg, "buttonStartFilter", 6);
                Trigger(ui, dlg, "buttonStopTrigger");
                Filter(ui, dlg, "buttonStopFilter", 7);
                Record(ui, dlg, "TRIG.TLG");

                // Opens the card file straight from the folder as a local file, so its telegrams
                // can be read from the grid.
                ui.Do(() => ui.Main.ShowLocalFileTelegrams(Path.Combine(sCard, "TRIG.TLG")));
                DataGridView grid = Ui.Get<DataGridView>(Wait<Telegram>(ui, f => f.m_bRecordMode), "dataGridView1");
                Assert.True(ui.WaitFor(() => grid.RowCount > 1));
                // Joins each row's trimmed cells as "|a|b|...|", so that the patterns below only
                // match neighbouring whole cells.
                List<string> lstRows = ui.Do(() => grid.Rows.Cast<DataGridViewRow>().Select(r => "|" + string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => ("" + c.Value).Trim())) + "|").ToList());
                // The first row must hold 6 next to 2 or 1, in either order.
                Assert.Matches(@"\|(2\|6|6\|2|1\|6|6\|1)\|", lstRows[0]);
                Assert.Contains("|2|7|", lstRows.Last());
                Assert.InRange(lstRows.Count, 2, 10);
                ui.Do(() => ui.Main.m_eFieldbusType = eKept);
            }
        }

        [Fact]
        public void AFilterThatMatchesNothingGivesAnEmptyRecording()
        {
            string sCard = NewCard(true);
            using (Ui ui = new Ui())
            {
                MainDialog.eFieldbusType eKept = Dp(ui);
                LongTimeRecord dlg = Open<LongTimeRecord>(ui, ui.Main, "buttonLongTimeRecord");
                // Turns on the recording filter, which is then restricted to address 99 so that no
                // telegram passes.
                ui.Do(() => Ui.Get<CheckBox>(dlg, "checkFilterMode").Checked = true);
                Filter(ui, dlg, "buttonFilter", 99);
                ListView list = Record(ui, dlg, "NONE.TLG");
                // The list shows "0 KB" for the empty file, and the file on the card really is
                // empty.
                Assert.Equal("0 KB", ui.Do(() => list.Items[0].SubItems[1].Text));
                Assert.Equal(0, new FileInfo(Path.Combine(sCard, "NONE.TLG")).Length);

                // Opening an empty card file shows a message box instead of a telegram window.
                FileSelection files = OpenCardFile(ui, "NONE.TLG", "buttonOpen");
                Form box = Wait<Form>(ui, f => f.GetType().Name == "MessageBoxForm");
                ui.Do(() => box.Close());
                Assert.True(ui.WaitFor(() => !box.Visible));
                // After the box, the file selection must still be open and no Telegram window may
                // exist.
                Assert.True(ui.Do(() => files.Visible && !Application.OpenForms.OfType<Telegram>().Any()));
                ui.Do(() => { files.Close(); ui.Main.m_eFieldbusType = eKept; });
                // Waits until every DataRecords has cleared its m_dlgFile field, which happens
                // only after the file selection has closed.
                Assert.True(ui.WaitFor(() => Application.OpenForms.OfType<DataRecords>().All(f => Ui.Get<FileSelection>(f, "m_dlgFile") == null)));
            }
        }

        [Fact]
        public void AFileNameThatIsOnTheCardOrEmptySendsNoRecording()
        {
            File.WriteAllBytes(Path.Combine(NewCard(true), "SHORT.TLG"), m_byRecording);
            using (Ui ui = new Ui())
            {
                MainDialog.eFieldbusType eKept = Dp(ui);
                LongTimeRecord dlg = Open<LongTimeRecord>(ui, ui.Main, "buttonLongTimeRecord");
                Label total = Ui.Get<Label>(dlg, "labelTotalSizeValue");
                ListView list = Ui.Get<ListView>(dlg, "listViewFiles");
                // SHORT.TLG must be listed before Start is pressed, so that the name check below
                // can find it.
                Assert.True(ui.WaitFor(() => total.Text.EndsWith(" KB") && list.Enabled && list.Items.Count == 1));
                ui.Post(() => Ui.Get<Button>(dlg, "buttonStart").PerformClick());
                FileName name = Wait<FileName>(ui, f => true);
                // All steps run in one UI call: the lower-case name must already raise the exists
                // hint, and OK with an empty name must raise the missing-dot hint.
                string[] sHints = ui.Do(() =>
                {
                    TextBox text = Ui.Get<TextBox>(name, "textName");
                    text.Text = "short.tlg";
                    string sExists = Ui.Get<Label>(name, "labelHint2").Text;
                    text.Text = "";
                    Ui.Get<Button>(name, "buttonOk").PerformClick();
                    return new[] { sExists, Ui.Get<Label>(name, "labelHint2").Text };
                });
                Assert.Equal(new[] { MainDialog.Translate("Id_TT_LTR_textFileName_alreadyExists"), MainDialog.Translate("Id_TT_LTR_textFileName_missingDot") }, sHints);
                Assert.True(ui.WaitFor(() => !name.Visible));
                // m_bAcceptFileName stays false when OK is pressed with a rejected name, so no
                // recording starts.
                Assert.False(name.m_bAcceptFileName);
                // A card query queued now is answered after anything the Start button has sent.
                ui.Do(() => { });
                // Empties the label so that the wait below sees only the answer to this new card
                // query.
                ui.Do(() => { total.Text = ""; Ui.Call(dlg, "RequestMemoryCardInfo"); });
                Assert.True(ui.WaitFor(() => total.Text != ""));
                // Neither rejected name may have left an error, and Start stays usable.
                Assert.Equal("", ui.Do(() => Ui.Get<Label>(dlg, "labelError2").Text));
                Assert.True(ui.Do(() => Ui.Get<Button>(dlg, "buttonStart").Enabled));
                ui.Do(() => ui.Main.m_eFieldbusType = eKept);
            }
        }

        public void Dispose()
        {
            // xUnit makes a new instance of this class for each test and disposes it afterwards,
            // so no test inherits the card folder of another.
            Environment.SetEnvironmentVariable("ISMON_CARD", null);
        }

        /// <summary>A fresh folder (or, without bCreate, a missing one) as the module's card.</summary>
        static string NewCard(bool bCreate)
        {
            string sCard = Ui.TempFile("");
            // Without bCreate only the path is set, so the dialogs find no card.
            if (bCreate)
            {
                Directory.CreateDirectory(sCard);
            }
            // Points the module at this folder through the environment variable it reads as its
            // card.
            Environment.SetEnvironmentVariable("ISMON_CARD", sCard);
            return sCard;
        }

        /// <summary>
        /// Connects the module as the DP monitor of the default capture, whatever the settings say;
        /// returns the fieldbus type to put back before the settings are saved.
        /// </summary>
        static MainDialog.eFieldbusType Dp(Ui ui)
        {
            // Reads the current type before it is overwritten, so the caller can put it back.
            MainDialog.eFieldbusType eKept = ui.Do(() => ui.Main.m_eFieldbusType);
            ui.Do(() =>
            {
                Status.m_lLayer = 2;
                ui.Main.m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
                ui.Main.m_eApiType = MainDialog.eApiType.PB;
                // Asks for the DP monitor connection directly, whatever bus the settings select.
                ui.Main.SendCommRequest(new CommRequest(eCommRequestType.PBMonConnect));
            });
            // Returns only once the private m_bOnline flag shows that the connection is up.
            Assert.True(ui.WaitFor(() => Ui.Get<bool>(ui.Main, "m_bOnline")));
            return eKept;
        }

        static T Wait<T>(Ui ui, Func<T, bool> condition) where T : Form
        {
            T form = null;
            // Takes the newest visible form that matches and keeps it through the assignment
            // inside the lambda, because WaitFor only reports true or false.
            Assert.True(ui.WaitFor(() => (form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && condition(f))) != null));
            return form;
        }

        static T Open<T>(Ui ui, Form owner, string sButton) where T : Form
        {
            // The click runs with Do, which suits the dialogs opened here that do not hold the
            // click, unlike the posted clicks used elsewhere.
            ui.Do(() => Ui.Get<Button>(owner, sButton).PerformClick());
            return Wait<T>(ui, f => true);
        }

        /// <summary>Opens the card's file list from DataRecords and presses sButton on the file.</summary>
        static FileSelection OpenCardFile(Ui ui, string sFile, string sButton)
        {
            DataRecords records = Open<DataRecords>(ui, ui.Main, "buttonDataRecords");
            Button remote = Ui.Get<Button>(records, "buttonOpenRemote");
            // The remote button is enabled only after a delay, so the test waits before pressing
            // it.
            Assert.True(ui.WaitFor(() => remote.Enabled));
            ui.Post(() => remote.PerformClick());
            FileSelection dlg = Wait<FileSelection>(ui, f => true);
            ListView list = Ui.Get<ListView>(dlg, "listViewFiles");
            // Waits until the list is enabled and holds exactly the expected file, so item 0 is
            // the right one to select.
            Assert.True(ui.WaitFor(() => list.Enabled && list.Items.Count == 1 && list.Items[0].Text == sFile));
            ui.Do(() => list.Items[0].Selected = true);
            ui.Post(() => Ui.Get<Button>(dlg, sButton).PerformClick());
            return dlg;
        }

        /// <summary>Starts a recording under sName, lets the bus run a while and stops it; returns the
        /// card's file list once it shows the file.</summary>
        static ListView Record(Ui ui, LongTimeRecord dlg, string sName)
        {
            ui.Post(() => Ui.Get<Button>(dlg, "buttonStart").PerformClick());
            FileName name = Wait<FileName>(ui, f => true);
            ui.Do(() =>
            {
                Ui.Get<TextBox>(name, "textName").Text = sName;
                Ui.Get<Button>(name, "buttonOk").PerformClick();
            });
            // Waits for the private running flag before letting the bus run for 300 ms and
            // pressing Stop.
            Assert.True(ui.WaitFor(() => Ui.Get<bool>(dlg, "m_bRecordIsRunning")));
            Thread.Sleep(300);
            ui.Do(() => Ui.Get<Button>(dlg, "buttonStop").PerformClick());
            ListView list = Ui.Get<ListView>(dlg, "listViewFiles");
            // After Stop the list is refilled from the card, so the test waits until the new file
            // is its only item.
            Assert.True(ui.WaitFor(() => list.Enabled && list.Items.Count == 1 && list.Items[0].Text == sName));
            return list;
        }

        /// <summary>Checks the trigger on the filter in the trigger dialog of sButton.</summary>
        static void Trigger(Ui ui, LongTimeRecord dlg, string sButton)
        {
            ui.Post(() => Ui.Get<Button>(dlg, sButton).PerformClick());
            TriggerSelection trigger = Wait<TriggerSelection>(ui, f => true);
            ui.Do(() =>
            {
                TreeView tree = Ui.Get<TreeView>(trigger, "treeTrigger");
                // Finds the filter trigger node by its translated text, then calls the node click
                // handler directly, as a user's click on that node would.
                TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == MainDialog.Translate("Id_eTrigger_Flt"));
                Ui.Call(trigger, "treeTrigger_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                Ui.Get<Button>(trigger, "buttonOk").PerformClick();
            });
        }

        /// <summary>Restricts the filter of sButton to one address.</summary>
        static void Filter(Ui ui, LongTimeRecord dlg, string sButton, int lAddress)
        {
            ui.Post(() => Ui.Get<Button>(dlg, sButton).PerformClick());
            FilterSelection filter = Wait<FilterSelection>(ui, f => true);
            ui.Do(() =>
            {
                Ui.Get<CheckBox>(filter, "checkGroupAddress").Checked = false;
                Ui.Get<CheckBox>(filter, "checkAddr" + lAddress).Checked = true;
                Ui.Get<Button>(filter, "buttonOk").PerformClick();
            });
        }

        /// <summary>Enters sFile into the open or save dialog that is up and accepts it.</summary>
        static void AcceptFileDialog(Ui ui, string sFile)
        {
            // The file dialog is found by type name, and its controls are reached by walking the
            // control tree.
            Form dlg = Wait<Form>(ui, f => f.GetType().Name == "DialogForm");
            ui.Do(() =>
            {
                List<Control> lstControls = new List<Control> { dlg };
                // Breadth-first walk: AddRange grows the list while the loop runs, and the bound
                // is read again on each pass, so every nested control gets visited.
                for (int i = 0; i < lstControls.Count; i++)
                {
                    lstControls.AddRange(lstControls[i].Controls.Cast<Control>());
                }
                Label label = lstControls.OfType<Label>().First(l => l.Text.StartsWith("File name"));
                // The name field is the combo box within 12 pixels of the label's height, and the
                // accepting button is the one level with that field.
                ComboBox name = lstControls.OfType<ComboBox>().First(c => Math.Abs(c.Top - label.Top) < 12);
                name.Text = sFile;
                lstControls.OfType<Button>().First(b => Math.Abs(b.Top - name.Top) < 12).PerformClick();
            });
        }
    }
}
