/*
 * Drives MainForm through its buttons, as a user would, after showing it. The tests check the
 * TestSensor dialog and its hold on RealTempTimer. They also check the message line that each Add
 * attempt writes, and the timed reading loop between Start and Stop.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TcpTest.Model;
using Xunit;

namespace _1W340.Tests
{
    public class MainFormTests : Rig
    {
        static void Click(Control form, string button)
        {
            // PerformClick does nothing on a button that cannot be selected, so forms are shown
            // first. btnStop is disabled in the designer, so clicking it only counts once Start
            // has enabled it.
            Ctl<Button>(form, button).PerformClick();
        }

        [Fact]
        public void TestSensorDialogOpensFromTheMainWindowPausesTheRunningTimerAndResumesItOnClose()
        {
            using (MainForm main = new MainForm())
            {
                main.Show();
                int tabs = 0;
                // Modal clicks the button and inspects the dialog that opens, expecting five tab
                // pages.
                Modal(() => Click(main, "btnTest"), dialog => tabs = Ctl<TabControl>(dialog, "tabControl1").TabPages.Count);
                Assert.Equal(5, tabs);

                Click(main, "btnStart");
                TestSensor ts = new TestSensor();
                ts.mainForm = main;
                ts.Show();
                // With mainForm set, showing TestSensor is expected to stop the timer, and closing
                // it to restart it.
                Assert.False(main.RealTempTimer.Enabled);
                ts.Close();
                Assert.True(main.RealTempTimer.Enabled);
                Click(main, "btnStop");
                Assert.False(main.RealTempTimer.Enabled);
            }
        }

        [Fact]
        public void AddRefusesMalformedUnknownAndDuplicateAddresses()
        {
            Start("device-b.txt");
            using (MainForm main = new MainForm())
            {
                main.Show();
                foreach (string ip in new[] { "127.0.0", "127.0.0.9", B, B })
                {
                    Ctl<TextBox>(main, "txtIP").Text = ip;
                    Click(main, "btnAdd");
                }
                string[] lines = main.tbxmessage.Lines;
                Assert.StartsWith("Invalid IP address", lines[0]);
                Assert.EndsWith("does not answer", lines[1]);
                Assert.StartsWith("Added " + B, lines[2]);
                Assert.EndsWith("already in the list", lines[3]);
                Assert.Single(ArryModel.devicelist);
            }
        }

        [Fact]
        public void StartShowsEachProbesReadingEveryCycleUntilStop()
        {
            Start("device-b.txt");
            using (MainForm main = new MainForm())
            {
                main.Show();
                Ctl<TextBox>(main, "txtIP").Text = B;
                Ctl<TextBox>(main, "txtName").Text = "Cold room";
                Click(main, "btnAdd");
                Click(main, "btnStart");
                Assert.Equal(10000, main.RealTempTimer.Interval);
                // The interval drops from 10000 to 100 ms. The loop pumps messages until "B1 "
                // appears twice (split gives three pieces) or 20 s pass.
                main.RealTempTimer.Interval = 100;
                Stopwatch watch = Stopwatch.StartNew();
                while (main.tbxmessage.Text.Split(new[] { "B1 " }, StringSplitOptions.None).Length < 3 && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                Click(main, "btnStop");
                string text = main.tbxmessage.Text;
                // After Stop, 500 ms of pumping must add no text.
                for (watch.Restart(); watch.ElapsedMilliseconds < 500; )
                    Application.DoEvents();
                Assert.Equal(text, main.tbxmessage.Text);
                // Readings are shown in Fahrenheit: 25.5 * 1.8 + 32 = 77.90, -10.25 gives 13.55,
                // and 30.25 gives 86.45.
                Assert.Contains("127.0.0.2 B0 40-161-0-0-0-0-0-1: 77.90F", text);
                Assert.Contains("127.0.0.2 B1 40-162-0-0-0-0-0-2: 13.55F", text);
                Assert.Contains("127.0.0.2 H3 3: 86.45F", text);
                Assert.Contains("127.0.0.2 P0 58-195-0-0-0-0-0-1: state 254", text);
                Assert.True(text.Split(new[] { "B1 " }, StringSplitOptions.None).Length >= 3);
            }
        }
    }
}
