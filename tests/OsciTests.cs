/*
 * Tests the oscilloscope window that Status opens. Open forces a DP bus with an empty scope
 * setting, so the control starts with its defaults. Record presses Run and waits for the full
 * 65536 overview samples and their decoded telegrams. The tests set triggers through
 * TriggerSelection and the filter dialogs, read the telegram at the trigger with
 * TriggeredTelegram, and check that settings persist and that records save and reopen. Each test
 * ends with CloseStatus, so Status and its oscilloscope are gone before Ui is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Controls;
using isOsziControl;
using Xunit;

namespace velvaRix.Tests
{
    /// <summary>
    /// The oscilloscope opened from Status over the monitor stand-in's samples of the replayed DP
    /// capture, replayed at the default 93.75 kbit/s (8 samples per bit at the control's default
    /// 750 kHz).
    /// </summary>
    public class OsciTests
    {
        const int TriggerSample = 6553;    // 10 % of the default 65536 samples

        [Fact]
        public void TheOscilloscopeRecordsAndDecodesTheReplayedBus()
        {
            using (Ui ui = new Ui())
            {
                OsciDialog dlg = Open(ui);
                OsziControl osz = Record(ui, dlg);
                // Takes the first error-free telegram longer than six bytes whose byte 6, with bit
                // 0x20 masked off, is 0x5D; the info label must then describe it as SRD high.
                DecodeTelegram tel = ui.Do(() => Ui.Get<GraphControl2>(osz, "mDecode").Points.First(t => t.DPData.Length > 6 && t.GetError() == eDPDecodeError.None && (t.GetBytes()[6] & 0xDF) == 0x5D));
                // Calls the click handler of the decode graph at the midpoint of the telegram; for
                // StartIndex 1000 and EndIndex 1400 that point is 1200.
                ui.Do(() => Ui.Call(osz, "mDecode_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, (tel.StartIndex + tel.EndIndex) / 2, 10, 0)));
                string sInfo = ui.Do(() => Ui.Get<Label>(osz, "mLabelInfo").Text);
                // The label starts with the telegram's bytes in hex, separated by spaces.
                Assert.StartsWith(BitConverter.ToString(tel.GetBytes()).Replace("-", " "), sInfo);
                // DA and SA are bytes 4 and 5 with the top bit masked off.
                Assert.EndsWith(string.Format("DA {0}  SA {1}  SRD high", tel.GetBytes()[4] & 0x7F, tel.GetBytes()[5] & 0x7F), sInfo);
                CloseStatus(ui);
            }
        }

        [Fact]
        public void TheErrorTriggerOfTriggerSelectionStartsTheRecordAtADiagnosisRequest()
        {
            using (Ui ui = new Ui())
            {
                OsciDialog dlg = Open(ui);
                OsziControl osz = Ui.Get<OsziControl>(dlg, "osziControl1");
                // The trigger dialog is opened with a queued click and then waited for.
                ui.Post(() => Ui.Get<Button>(osz, "mBtnErrorDialog").PerformClick());
                TriggerSelection trigger = ui.WaitForForm<TriggerSelection>();
                ui.WaitFor(() => trigger.Visible);
                ui.Do(() =>
                {
                    // Gets the node of the Diag trigger from the dialog's private dictionary
                    // instead of searching the tree by text.
                    TreeNode node = Ui.Get<Dictionary<TriggerSelection.eTrigger, TreeNode>>(trigger, "m_dicCheckTrigger")[TriggerSelection.eTrigger.Diag];
                    Ui.Call(trigger, "treeTrigger_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 5, 5));
                    Ui.Get<Button>(trigger, "buttonOk").PerformClick();
                });
                // The choice made in the dialog is stored on the main dialog as m_dwOsciTrigger.
                Assert.Equal((uint)TriggerSelection.eTrigger.Diag, ui.Do(() => ui.Main.m_dwOsciTrigger));
                // Arms the error trigger, so the record below starts at the chosen event.
                ui.Do(() => Ui.Get<Button>(osz, "mBtnError").PerformClick());
                Record(ui, dlg);
                // DP diagnosis request: SD2, DA and SA with the SAP bit, FC, DSAP 60, SSAP 62
                byte[] by = TriggeredTelegram(ui, osz);
                Assert.Equal(new byte[] { 0x68, 0x3C, 0x3E }, new[] { by[0], by[7], by[8] });
                CloseStatus(ui);
            }
        }

        [Fact]
        public void TheTelegramTriggerUsesTheFilterOfTheFilterDialog()
        {
            using (Ui ui = new Ui())
            {
                OsciDialog dlg = Open(ui);
                OsziControl osz = TelegramTrigger(ui, dlg, 6);
                Record(ui, dlg);
                byte[] by = TriggeredTelegram(ui, osz);
                // Either address of the triggering telegram, with the top bit masked off, must be
                // slave 6.
                Assert.True((by[4] & 0x7F) == 6 || (by[5] & 0x7F) == 6, BitConverter.ToString(by));

                // an address that is not on the bus never triggers; No trigger records at once
                TelegramTrigger(ui, dlg, 50);
                ui.Do(() => Ui.Get<Button>(osz, "mBtnRun").PerformClick());
                // Without a trigger the next record completes even though no telegram matches
                // address 50.
                ui.Do(() => Ui.Get<Button>(osz, "mBtnNoTrigger").PerformClick());
                Record(ui, dlg);
                CloseStatus(ui);
            }
        }

        [Fact]
        public void TheFoundationFieldbusFilterDialogShowsItsServiceClasses()
        {
            using (Ui ui = new Ui())
            {
                OsciDialog dlg = Open(ui);
                // With the API set to FF, the filter button opens FilterSelectionFF; the API is
                // set back to PB in the same UI call that closes the dialog.
                ui.Do(() => ui.Main.m_eApiType = MainDialog.eApiType.FF);
                ui.Post(() => Ui.Get<Button>(Ui.Get<OsziControl>(dlg, "osziControl1"), "mBtnFilterDialog").PerformClick());
                FilterSelectionFF filter = ui.WaitForForm<FilterSelectionFF>();
                Assert.True(ui.WaitFor(() => Ui.Get<CheckBox>(filter, "checkDT1").Visible));
                ui.Do(() =>
                {
                    Ui.Get<CheckBox>(filter, "checkAllClasses").Checked = false;
                    Ui.Get<CheckBox>(filter, "checkDT1").Checked = true;
                    Ui.Get<Button>(filter, "buttonOk").PerformClick();
                    ui.Main.m_eApiType = MainDialog.eApiType.PB;
                });
                // Only the DT1 class is left checked, which gives the filter string "FC=DT1".
                Assert.Equal("FC=DT1", ui.Do(() => ui.Main.m_filterOsciFF.GetFilterString()));
                CloseStatus(ui);
            }
        }

        [Fact]
        public void TheSettingsAreKeptForTheNextWindowAndTheNextStart()
        {
            string sConfig;
            using (Ui ui = new Ui())
            {
                OsciDialog dlg = Open(ui);
                // Right on the last sample rate turns the knob on to the first
                KnobOszi1 knob = Ui.Get<KnobOszi1>(Ui.Get<OsziControl>(dlg, "osziControl1"), "mKnobSampleRate");
                Assert.Equal(0, ui.Do(() => { knob.SelectedIndex = 11; Ui.Call(knob, "OnKeyDown", new KeyEventArgs(Keys.Right)); return knob.SelectedIndex; }));
                // Picks the second memory depth, which the saved setting stores as index "1".
                ui.Do(() => Ui.Get<KnobList>(Ui.Get<OsziControl>(dlg, "osziControl1"), "mKnobMemoryDepth").SelectedIndex = 1);
                ui.Do(() => dlg.Close());
                // Closing the window writes its settings into m_sOsciConfigDP.
                sConfig = ui.Do(() => ui.Main.m_sOsciConfigDP);
                Assert.Contains("MemoryDepth=\"1\"", sConfig);
                ui.Do(() => Ui.Call(Ui.Get<Status>(ui.Main, "m_dlgStatus"), "buttonOsci_Click", null, EventArgs.Empty));
                dlg = ui.WaitForForm<OsciDialog>();
                // A new window reads the stored setting again: index 1 appears as MemoryDepth 2.
                Assert.Equal(2, ui.Do(() => Ui.Get<OsziControl>(dlg, "osziControl1").MemoryDepth));
                CloseStatus(ui);
            }
            using (Ui ui = new Ui())
            {
                // A new Ui starts the program again, and it must come back with the same setting
                // string.
                Assert.Equal(sConfig, ui.Main.m_sOsciConfigDP);
            }
        }

        [Fact]
        public void ASavedRecordOpensThroughDataRecordsAndAFileThatIsNoneCloses()
        {
            // Two temp files: one receives the saved record, the other holds text that is no
            // record.
            string sFile = Ui.TempFile(".SCOPE"), sBad = Ui.TempFile(".SCOPE");
            File.WriteAllText(sBad, "no oscilloscope record");
            using (Ui ui = new Ui())
            {
                OsziControl osz = Record(ui, Open(ui));
                ui.Post(() => Ui.Get<Button>(osz, "mBtnSave").PerformClick());
                EnterFileName(ui, sFile);
                // The saved record must be larger than 65536 bytes, the number of overview
                // samples.
                Assert.True(ui.WaitFor(() => File.Exists(sFile) && new FileInfo(sFile).Length > 65536));
                CloseStatus(ui);

                ui.Do(() => Ui.Call(ui.Main, "buttonDataRecords_Click", null, EventArgs.Empty));
                DataRecords records = ui.WaitForForm<DataRecords>();
                ui.Post(() => Ui.Call(records, "buttonOpenLocal_Click", null, EventArgs.Empty));
                EnterFileName(ui, sFile);
                OsciDialog dlg = ui.WaitForForm<OsciDialog>();
                // The reopened record shows in record mode with decoded telegrams.
                Assert.True(ui.WaitFor(() => dlg.m_bRecordMode && Ui.Get<GraphControl2>(Ui.Get<OsziControl>(dlg, "osziControl1"), "mDecode").Points.Length > 0));

                ui.Do(() => ui.Main.ShowLocalFileOsciData(sBad));
                // Opening the file that holds no record leaves only one OsciDialog, and the window
                // already open stays usable.
                Assert.True(ui.WaitFor(() => Application.OpenForms.OfType<OsciDialog>().Count() == 1));
                Assert.False(dlg.IsDisposed);
            }
            File.Delete(sFile);
            File.Delete(sBad);
        }

        /// <summary>
        /// Status, then its oscilloscope, on a DP bus with the control's default settings.
        /// </summary>
        static OsciDialog Open(Ui ui)
        {
            ui.Do(() =>
            {
                ui.Main.m_eFieldbusType = MainDialog.eFieldbusType.Profibus_DP;
                ui.Main.m_eApiType = MainDialog.eApiType.PB;
                // Clears the saved scope setting so that every test starts from the control's
                // defaults.
                ui.Main.m_sOsciConfigDP = "";
                Ui.Call(ui.Main, "buttonStatus_Click", null, EventArgs.Empty);
                Ui.Call(Ui.Get<Status>(ui.Main, "m_dlgStatus"), "buttonOsci_Click", null, EventArgs.Empty);
            });
            OsciDialog dlg = ui.WaitForForm<OsciDialog>();
            // Waits for the private shown flag before the window is used.
            ui.WaitFor(() => Ui.Get<bool>(dlg, "m_bIsShown"));
            return dlg;
        }

        /// <summary>The telegram trigger on the filter dialog's filter of one address.</summary>
        static OsziControl TelegramTrigger(Ui ui, OsciDialog dlg, int lAddress)
        {
            OsziControl osz = Ui.Get<OsziControl>(dlg, "osziControl1");
            ui.Post(() => Ui.Get<Button>(osz, "mBtnFilterDialog").PerformClick());
            FilterSelection filter = ui.WaitForForm<FilterSelection>();
            ui.WaitFor(() => filter.Visible);
            ui.Do(() =>
            {
                Ui.Get<CheckBox>(filter, "checkGroupAddress").Checked = false;
                ((CheckBox)Control.FromHandle(Ui.Get<IntPtr[]>(filter, "m_hCheckAddress")[lAddress])).Checked = true;
                Ui.Get<Button>(filter, "buttonOk").PerformClick();
            });
            // Checks that the filter has become restricted to the chosen source address before the
            // telegram trigger is armed.
            Assert.Contains("& SA=" + lAddress + " #", ui.Do(() => ui.Main.m_filterOsciDP.GetFilterString()));
            ui.Do(() => Ui.Get<Button>(osz, "mBtnTelegram").PerformClick());
            return osz;
        }

        /// <summary>Start, then wait until the record is in and its telegrams are decoded.</summary>
        static OsziControl Record(Ui ui, OsciDialog dlg)
        {
            OsziControl osz = Ui.Get<OsziControl>(dlg, "osziControl1");
            GraphControl2 overview = Ui.Get<GraphControl2>(osz, "mOverview"), decode = Ui.Get<GraphControl2>(osz, "mDecode");
            ui.Do(() => Ui.Get<Button>(osz, "mBtnRun").PerformClick());
            // The record is complete only when the overview holds all 65536 samples, the analog
            // data fetch has ended and decoded telegrams exist.
            Assert.True(ui.WaitFor(() => overview.PointArrayCount == 65536 && !Ui.Get<bool>(dlg, "m_bGettingAnalogData") && decode.Points.Length > 0));
            return osz;
        }

        static byte[] TriggeredTelegram(Ui ui, OsziControl osz)
        {
            byte[] bySamples = Ui.Get<GraphControl2>(osz, "mOverview").PointArray;
            // Decodes from two samples before the trigger point, at 8 samples per bit, and returns
            // the bytes of the first telegram found there.
            return ui.Do(() => DecodeTelegram.Decode(bySamples, TriggerSample - 2, 2000, eFieldbusType.Profibus_DP, 8, 1)[0].GetBytes());
        }

        /// <summary>Types the name into the open or save file dialog and accepts it.</summary>
        static void EnterFileName(Ui ui, string sFile)
        {
            Form box = null;
            // The file dialog is the newest form whose type is nested in CommonDialog.
            Assert.True(ui.WaitFor(() => (box = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.GetType().DeclaringType == typeof(CommonDialog))) != null));
            ui.Do(() =>
            {
                // The name field is the plain ComboBox whose text has no "(*", which leaves out
                // the file type list.
                AllControls(box).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*")).Text = sFile;
                ((Button)box.AcceptButton).PerformClick();
            });
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            // Walks the tree depth-first, giving each control and then all of its descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        /// <summary>
        /// Status closes its oscilloscope and, once its update thread has ended, itself.
        /// </summary>
        static void CloseStatus(Ui ui)
        {
            Status status = Ui.Get<Status>(ui.Main, "m_dlgStatus");
            ui.Do(() => status.Close());
            // Waits for IsDisposed rather than for Close to return, because Status ends only after
            // its update thread has stopped.
            Assert.True(ui.WaitFor(() => status.IsDisposed));
        }
    }
}
