using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using AxisFdtStatusBar4lib;
using isFdtStatusBar4lib;
using isFdtTemplate4lib;
using Xunit;

namespace velvaRix.Tests
{
    public class StatusBarStandInTests
    {
        [Fact]
        public void FormWithStatusBarShowsItemStateSetFromAnotherThread()
        {
            Form form = new Form();
            AxisFdtStatusBar2Ctrl bar = new AxisFdtStatusBar2Ctrl();
            ((ISupportInitialize)bar).BeginInit();
            bar.Dock = DockStyle.Bottom;
            form.Controls.Add(bar);
            ((ISupportInitialize)bar).EndInit();
            try
            {
                form.Show();
                IisFdtStatusBar2Ctrl ocx = (IisFdtStatusBar2Ctrl)bar.GetOcx();
                ocx.bIsUserRoleActivated = false;
                Thread worker = new Thread(() => ocx.SetItemState((uint)tagEnumStatusBarItems.SB_DIAGNOSING, (uint)tagEnumStatusKinds.sbtError));
                worker.Start();
                Assert.True(worker.Join(5000));
                Control shown = (Control)ocx;
                DateTime end = DateTime.Now.AddSeconds(5);
                while (!shown.Text.Contains("SB_DIAGNOSING") && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                Assert.Equal("Diagnosis   Progress   SB_DIAGNOSING: 2   ", shown.Text);
                Assert.True(shown.Visible);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
