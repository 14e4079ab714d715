using System.Linq;
using System.Windows.Forms;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace _1W340.Tests
{
    public class TestSensorTests : Rig
    {
        /// <summary>
        /// One MainForm is shared by every dialog opened in this class.
        /// </summary>
        static readonly MainForm main = new MainForm();

        /// <summary>The dialog as the main window opens it, with the controller picked and the tab shown.</summary>
        static TestSensor Open(string ip, int tab)
        {
            TestSensor ts = new TestSensor();
            ts.mainForm = main;
            // Shown non-modally so the test keeps control and can set fields directly.
            ts.Show();
            // The selection change makes the dialog load that controller, which the first test's
            // label checks rely on.
            Ctl<ComboBox>(ts, "TestIP").SelectedItem = ip;
            Ctl<TabControl>(ts, "tabControl1").SelectedIndex = tab;
            return ts;
        }

        static string[] Click(TestSensor ts, string button)
        {
            // Looked up as ButtonBase because some actions are radio buttons. The returned texts
            // follow the order the boxes appeared.
            Control c = Ctl<ButtonBase>(ts, button);
            return Modal(() =>
            {
                if (c is RadioButton)
                    ((RadioButton)c).PerformClick();
                else
                    ((Button)c).PerformClick();
            }).ToArray();
        }

        static string[] Items(TestSensor ts, string combo)
        {
            return Ctl<ComboBox>(ts, combo).Items.Cast<string>().ToArray();
        }

        static TantouModel Probe(DeviceModel d, string name)
        {
            // Throws unless exactly one probe has that name.
            return d.Tantoulist.Single(t => t.Tantouname == name);
        }

        [Fact]
        public void PickingAControllerShowsItsSettingsAndProbes()
        {
            Start("device-b.txt");
            Start("device-c.txt");
            Add(B);
            Add(C);
            using (TestSensor ts = Open(B, 0))
            {
                Assert.Equal("00-1E-C0-00-00-02", Ctl<Label>(ts, "lblmac").Text);
                Assert.Equal("Room 127.0.0.2", Ctl<Label>(ts, "lblDeviceName").Text);
                Assert.True(Ctl<RadioButton>(ts, "rdoshow1").Checked && Ctl<RadioButton>(ts, "rdoalloff").Checked && Ctl<RadioButton>(ts, "rdof").Checked);
                Assert.True(Ctl<RadioButton>(ts, "rbtrelay1").Checked && Ctl<RadioButton>(ts, "rbtinput1").Checked);
                Assert.Equal("Empty", Ctl<Label>(ts, "label14").Text);
                Assert.Equal(new[] { "40-161-0-0-0-0-0-1", "40-162-0-0-0-0-0-2" }, Items(ts, "TestTempID"));
                Assert.Equal(new[] { "0", "3" }, Items(ts, "cboSHProbeList"));
                Assert.Empty(Items(ts, "cboFMidlist"));
                Assert.Equal(6, Items(ts, "cbokongzhi").Length);
                Assert.True(Ctl<TabPage>(ts, "tabPage1").Enabled);

                // Switching to C must replace every list rather than append to it. TestTempID
                // shrinks to one entry, and the first tab is disabled for C.
                Ctl<ComboBox>(ts, "TestIP").SelectedItem = C;
                Assert.Equal("00-1E-C0-00-00-03", Ctl<Label>(ts, "lblmac").Text);
                Assert.Equal(new[] { "0", "2", "1" }, Items(ts, "cboFMidlist"));
                Assert.Empty(Items(ts, "cboSHProbeList"));
                Assert.Single(Items(ts, "TestTempID"));
                Assert.False(Ctl<TabPage>(ts, "tabPage1").Enabled);
                Assert.True(Ctl<TabPage>(ts, "tabPage2").Enabled);
            }
        }

        [Fact]
        public void RelayOutputFollowsTheRadioButtons()
        {
            Start("device-b.txt");
            DeviceModel d = Add(B);
            using (TestSensor ts = Open(B, 0))
            {
                Assert.Equal(new[] { "Succeed" }, Click(ts, "rbtinput0"));
                // Zeroed first so the 1 must come from GetDeviceState.
                d.InRelayStatus = 0;
                IpDAL.GetDeviceState(d);
                Assert.Equal(1, d.InRelayStatus);
                ComboBox ip = Ctl<ComboBox>(ts, "TestIP");
                // Cleared first because selecting the item that is already selected raises no
                // change event, and the dialog would not reload.
                ip.SelectedIndex = -1;
                ip.SelectedItem = B;
                // The reloaded dialog shows the state stored on the device.
                Assert.True(Ctl<RadioButton>(ts, "rbtinput0").Checked);

                Assert.Equal(new[] { "Succeed" }, Click(ts, "rbtinput1"));
                IpDAL.GetDeviceState(d);
                Assert.Equal(0, d.InRelayStatus);
            }
        }

        [Fact]
        public void OverTemperatureControlIsSetForTheProbePickedAndCleared()
        {
            Start("device-b.txt");
            Start("device-c.txt");
            DeviceModel d = Add(B), fm = Add(C);
            // The same request is reused for each check, and the fifth byte of its reply is
            // compared.
            byte[] read = { 0xBB, 0x82, 0x04 };
            using (TestSensor ts = Open(B, 0))
            {
                ComboBox probe = Ctl<ComboBox>(ts, "cbokongzhi");
                TextBox alarm = Ctl<TextBox>(ts, "mtbbaoj"), reset = Ctl<TextBox>(ts, "mtbchizhi");
                // The cases cover positive, negative and fractional thresholds on two probes. Type
                // is not entered by the test; it is the value the byte must carry for the probe at
                // that index. For example, Index 1 and Type 3 give 0x80 | 0x30 | 0x01 = 0xB1.
                foreach (var c in new[] { new { Index = 2, Type = 0, Alarm = 30.0, Reset = 28.0 }, new { Index = 2, Type = 0, Alarm = -5.0, Reset = -10.0 }, new { Index = 1, Type = 3, Alarm = 35.5, Reset = 33.0 } })
                {
                    probe.SelectedIndex = c.Index;
                    alarm.Text = c.Alarm.ToString();
                    reset.Text = c.Reset.ToString();
                    Assert.Equal(new[] { "Succeed!" }, Click(ts, "btnkongzhi"));
                    Assert.Equal(0x80 | c.Type << 4 | c.Index, IpDAL.ReadData(DBHerpal.sockets[B], read)[4]);
                    // Cleared so the asserted values must come from GetRelayInfo.
                    d.Kongzhitantou = null;
                    d.Paojintem = d.Chizhitem = null;
                    IpDAL.GetRelayInfo(d);
                    Assert.Equal(c.Index, d.Kongzhitantou);
                    Assert.Equal(c.Alarm, (double)d.Paojintem, 6);
                    Assert.Equal(c.Reset, (double)d.Chizhitem, 6);
                }

                // Non-numeric input shows no message box and leaves the device byte at the last
                // case, Index 1 and Type 3.
                alarm.Text = "hot";
                Assert.Empty(Click(ts, "btnkongzhi"));
                Assert.Equal(0x80 | 3 << 4 | 1, IpDAL.ReadData(DBHerpal.sockets[B], read)[4]);

                // After button1, the read-back shows no controlling probe.
                Assert.Equal(new[] { "Succeed!" }, Click(ts, "button1"));
                IpDAL.GetRelayInfo(d);
                Assert.Null(d.Kongzhitantou);
            }
            // Set directly on C without the dialog, to check a negative reset value round-trips.
            Assert.True(IpDAL.SetRelayInfo(fm, 2, 1, 30.5, -5.5));
            fm.Paojintem = fm.Chizhitem = null;
            IpDAL.GetRelayInfo(fm);
            Assert.Equal(new double?[] { 30.5, -5.5 }, new[] { fm.Paojintem, fm.Chizhitem });
        }

        [Fact]
        public void DS18B20CalibrationMovesTheNextReadingAndOutOfRangeIsRefused()
        {
            Start("device-b.txt");
            DeviceModel d = Add(B);
            string msg = "";
            using (TestSensor ts = Open(B, 1))
            {
                ComboBox probe = Ctl<ComboBox>(ts, "TestTempID");
                TextBox calib = Ctl<TextBox>(ts, "TestTtbJZ");
                calib.Text = "3";
                Assert.Equal(new[] { "Succeed" }, Click(ts, "TestTbtnSave"));
                // The read-back shows the first save went to B0, the probe selected when the tab
                // opened. This one goes to B1.
                probe.SelectedIndex = 1;
                calib.Text = "-2";
                Assert.Equal(new[] { "Succeed" }, Click(ts, "TestTbtnSave"));
                calib.Text = "8";
                // A value of 8 is refused without a message box, and the read-back below shows it
                // was not stored.
                Assert.Empty(Click(ts, "TestTbtnSave"));
                calib.Text = "two";
                Assert.Equal(new[] { "Error" }, Click(ts, "TestTbtnSave"));
            }
            IpDAL.GetTem(d, ref msg);
            Assert.Equal(28.5, Probe(d, "B0").Tem);
            Assert.Equal(-12.25, Probe(d, "B1").Tem);
            // Zeroed so the calibrations must be read from the device.
            d.Tantoulist.ForEach(t => t.Temxiaoyan = 0);
            IpDAL.Getxiaozhun(d);
            Assert.Equal(3, Probe(d, "B0").Temxiaoyan);
            Assert.Equal(-2, Probe(d, "B1").Temxiaoyan);
        }

        [Fact]
        public void FM75CalibrationOfBothGroupsReadsBackOnTheSameProbe()
        {
            Start("device-c.txt");
            DeviceModel d = Add(C);
            using (TestSensor ts = Open(C, 2))
            {
                foreach (var c in new[] { new { Id = "1", Calib = "1.5" }, new { Id = "2", Calib = "-0.5" } })
                {
                    Ctl<ComboBox>(ts, "cboFMidlist").SelectedItem = c.Id;
                    Ctl<TextBox>(ts, "txtFMxiaozhun").Text = c.Calib;
                    Assert.Equal(new[] { "Success" }, Click(ts, "btnFMset"));
                }
            }
            // The marker 9 would remain on any FM75 probe that GetFMxiaozhun did not update.
            d.Tantoulist.ForEach(t => t.Temxiaoyan = 9);
            IpDAL.GetFMxiaozhun(DBHerpal.sockets[C], d);
            // FM75 probes appear in list order 0, 2, 1, as the first test's combo showed. So 0,
            // -0.5 and 1.5 belong to ids 0, 2 and 1, and id 0 kept its value.
            Assert.Equal(new[] { 0, -0.5, 1.5 }, d.Tantoulist.Where(t => t.TantouType == "FM75").Select(t => t.Temxiaoyan));
            string msg = "";
            IpDAL.GetTem(d, ref msg);
            Assert.Equal(41.625, Probe(d, "F1-2").Tem);
        }

        [Fact]
        public void SH10CalibrationReadsBackAndShiftsTheNextReading()
        {
            Device1W340.Controller device = Start("device-b.txt");
            DeviceModel d = Add(B);
            using (TestSensor ts = Open(B, 3))
            {
                Ctl<ComboBox>(ts, "cboSHProbeList").SelectedItem = "3";
                // Each pair puts 8 or -8 in one field and an in-range value in the other, so each
                // field is checked on its own.
                foreach (string[] outOfRange in new[] { new[] { "8", "0" }, new[] { "0", "-8" } })
                {
                    Ctl<TextBox>(ts, "txttempcalib").Text = outOfRange[0];
                    Ctl<TextBox>(ts, "txthumcalib").Text = outOfRange[1];
                    Assert.Equal(new[] { "Please enter an integer between -8 to 8!" }, Click(ts, "button2"));
                }
                Ctl<TextBox>(ts, "txttempcalib").Text = "2";
                Ctl<TextBox>(ts, "txthumcalib").Text = "-3";
                Assert.Equal(new[] { "Succeed!" }, Click(ts, "button2"));
            }
            TantouModel h3 = Probe(d, "H3");
            // Zeroed so the values must come from GetSH10Calib. H0 staying at zero shows only
            // probe 3 was written.
            h3.Temxiaoyan = h3.HumCalib = 0;
            IpDAL.GetSH10Calib(DBHerpal.sockets[B], d);
            Assert.Equal(new[] { 2.0, -3.0 }, new[] { h3.Temxiaoyan, h3.HumCalib });
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { Probe(d, "H0").Temxiaoyan, Probe(d, "H0").HumCalib });
            string msg = "";
            IpDAL.GetTem(d, ref msg);
            // The assertions use the reading from this second call.
            IpDAL.GetTem(d, ref msg);
            Assert.Equal(32.25, h3.Tem, 2);
            // Humidity is checked within a range, not for an exact value.
            Assert.InRange((double)h3.Hum, 59.5, 60.0);

            device.Stop();
            AddDevice.CkeckSocket(B);
            using (TestSensor ts = Open(B, 3))
            {
                Ctl<ComboBox>(ts, "cboSHProbeList").SelectedItem = "3";
                Assert.Equal(new[] { "Fail！" }, Click(ts, "button2"));
            }
        }

        [Fact]
        public void LcdSettingsReadBack()
        {
            Start("device-b.txt");
            DeviceModel d = Add(B);
            using (TestSensor ts = Open(B, 4))
            {
                Ctl<RadioButton>(ts, "rdoshow0").Checked = true;
                Ctl<RadioButton>(ts, "rdoallon").Checked = true;
                Ctl<RadioButton>(ts, "rdoc").Checked = true;
                Assert.Equal(new[] { "Successfully set!" }, Click(ts, "button3"));
            }
            // Nulled so the values must come from GetLCDConfigs.
            d.Show = d.BackLight = d.Units = null;
            IpDAL.GetLCDConfigs(d);
            Assert.Equal(new int?[] { 1, 2, 1 }, new[] { d.Show, d.BackLight, d.Units });

            // This device is not registered. Scripted alone stores its socket.
            DeviceModel five = new DeviceModel { Ip = "127.0.0.4" };
            // The single reply answers only the first command sent; later commands get no answer.
            Scripted(five.Ip, new byte[] { 0x81, 0x55, 0x55, 0x55, 0xFF });
            // Modal catches any message box so it cannot block the test, and the assertion
            // requires that none appeared.
            Assert.Empty(Modal(() => Assert.True(IpDAL.SetLCDConfigs(five, 1, 0, 1))));
            Assert.Equal(new int?[] { 1, 1, 0 }, new[] { five.Show, five.BackLight, five.Units });
        }
    }
}
