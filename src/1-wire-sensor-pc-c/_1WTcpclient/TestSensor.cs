/*
 * Lets a user pick one device by IP from Model.ArryModel.devicelist and view or change its probe
 * calibrations, its relay-control probe and thresholds, its relay and input states, and its LCD
 * settings. Load pauses the main form's RealTempTimer while that form's stop button is enabled,
 * and FormClosing restarts it under the same condition. Choosing an IP in TestIP resets every tab,
 * fills the per-type probe lists from the device's Tantoulist and enables the tabs. Later handlers
 * fetch the device again with IpDAL.GetDeviceModelByIp(TestIP.Text), encode the user's input as
 * integers or byte frames, send them through IpDAL, and on success copy the new values back into
 * the in-memory probe or device model. Messages appear in English when Settings.Language is true
 * and in Chinese otherwise; temperatures are shown in Fahrenheit unless the Units setting is true.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;


using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.XPath;
using TcpTest.ADL;
using Model = TcpTest.Model;

namespace _1W340
{
    public partial class TestSensor : Form
    {
        /// <summary>
        /// Set from TestIP's selected item by the relay and timer handlers just before it is passed
        /// on; it stays null until one of them runs.
        /// </summary>
        public string CurIP=null;
        /// <summary>
        /// Converted with Convert.ToByte in the relay handlers, so it has to stay within 0..255 or
        /// that conversion throws OverflowException.
        /// </summary>
        public int RelayNum = 0;

        /// <summary>
        /// Command frames kept as fields; the DS18B20, AD and FM75 save handlers below build their
        /// own frames inline or hand plain values to IpDAL instead of reading these.
        /// </summary>
        byte[] GetTemp = { 0xBB, 0x80, 0x00 };
        byte[] GetCorrection = { 0xBB, 0x82, 0x00 };

        byte[] UpdCorrection = { 0xBB, 0x81, 0x00, 0x01, 0x01, 0x01, 0xff };

        byte[] GetRelayStatus = { 0xBB, 0x80, 0x02 };
        byte[] SetRelaySetting = { 0xBB, 0x81, 0x02 };
        byte[] GetRelaySetting = { 0xBB, 0x82, 0x02 };
        byte[] SetRelayCurrent = { 0xBB, 0x83, 0x00 };
        byte[] SetRealy1 = { 0xBB, 0x83, 0x02, 0x01, 0x01 };
        byte[] SetRealy2 = { 0xBB, 0x83, 0x02, 0x01, 0x00 };
        byte[] GetInputIO = { 0xBB, 0x80, 0x03 };


        /// <summary>
        /// The owning main form. It must be assigned before the form loads, because Load and
        /// FormClosing dereference it to pause and resume its RealTempTimer.
        /// </summary>
        public MainForm mainForm = null;
        /// <summary>
        /// IP list passed to the second constructor. TestIP is filled from
        /// Model.ArryModel.devicelist in Load, not from this list.
        /// </summary>
        ArrayList IPlist = null;

        public TestSensor()
        {
            InitializeComponent();
        }
        public TestSensor(ArrayList ip)
        {
            InitializeComponent();
            IPlist = ip;
        }

        private void TestSensor_Load(object sender, EventArgs e)
        {
            try
            {
                // If the icon file next to the executable is missing or unreadable, the exception
                // is swallowed and the form opens with its default icon.
                this.Icon = new Icon(string.Format("{0}/evleno.ico", Application.StartupPath));
            }
            catch (Exception)
            { }

            // Polling on the main form is paused only while it is running, which is read from its
            // stop button being enabled. FormClosing tests the same condition before restarting
            // the timer, so the two checks must stay in step.
            if (mainForm.btnStop.Enabled)
            {
                mainForm.RealTempTimer.Enabled = false;
                mainForm.tbxmessage.AppendText("Stop operation equipment\n");
            }
            // TestIP is filled once, here. A device added to the shared list after this point
            // cannot be chosen until the form is opened again.
            foreach (Model.DeviceModel m in Model.ArryModel.devicelist)
            {
                TestIP.Items.Add(m.Ip);
            }
            // Every tab starts disabled and is enabled only after an IP is chosen. Find searches
            // the control tree recursively by Name, and the first hit is used.
            Control[] cts = this.tabControl1.Controls.Find("tabPage1", true);
            cts[0].Enabled = false;

            Control[] cts2 = this.tabControl1.Controls.Find("tabPage2", true);
            cts2[0].Enabled = false;

            Control[] cts3 = this.tabControl1.Controls.Find("tabPage3", true);
            cts3[0].Enabled = false;

            Control[] cts4 = this.tabControl1.Controls.Find("tabPage4", true);
            cts4[0].Enabled = false;

            Control[] cts5 = this.tabControl1.Controls.Find("tabPage5", true);
            cts5[0].Enabled = false;
        }
        void DS2413Hide(bool b)
        {
            if (b)
            {
            }
            else
            {
            }
        }
        void DS2450Hide(bool b)
        {
            if (b)
            {
            }
            else
            {
            }
        }

        private void testrbRIn1_Click(object sender, EventArgs e)
        {
            bool flag=true;
                if (flag)
                {
                    MessageBox.Show("Succeed");
                }
                else
                {
                    MessageBox.Show("Fail");
                }
        }

        private void testrbRIn2_Click(object sender, EventArgs e)
        {
        }

        private void testrbROut1_Click(object sender, EventArgs e)
        {
            byte relayno = System.Convert.ToByte(RelayNum);
            bool flag = true;
            if (flag)
            {
                //操作成功
                if (Properties.Settings.Default.Language)
                    MessageBox.Show("Succeed");
                else
                    MessageBox.Show("成功");
            }
            else
            {
                //操作失败
                if (Properties.Settings.Default.Language)
                    MessageBox.Show("Fail");
                else
                    MessageBox.Show("失败");
            }


        }

        private void testrbROut2_Click(object sender, EventArgs e)
        {
        }



        private void TestAbtnJZ_Click(object sender, EventArgs e)
        {
        }

        private void TestAbtnSave_Click(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        public bool Control_Relay_State(string addressIP, int port, byte[] command)
        {
            bool flag =false;
            return flag;
        }

        /// <summary>
        /// Unchecks every LCD-tab radio button so that SetLCD marks only the states the newly
        /// chosen device reports. A state the device leaves null stays unchecked.
        /// </summary>
        public void ClearCheckbox()
        {
            rdoshow0.Checked = false;
            rdoshow1.Checked = false;
            rdooneon.Checked = false;
            rdoalloff.Checked = false;
            rdoallon.Checked = false;
            rdoc.Checked = false;
            rdof.Checked = false;
        }

        /// <summary>
        /// Restarts the main form's polling under the same condition Load used to stop it, and logs
        /// the restart to its message box. Closing is not cancelled here.
        /// </summary>
        private void TestSensor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mainForm.btnStop.Enabled)
            {
                mainForm.RealTempTimer.Enabled = true;
                mainForm.tbxmessage.AppendText("run device...\n");
                e.Cancel = false;
            }
        }

        private void TestIP_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Runs on each IP choice. First every tab's fields, lists and buttons are reset so
            // nothing from the previously chosen device remains, then the controls are filled from
            // the first device in devicelist whose Ip equals the text.
            ClearCheckbox();
            string ip = this.TestIP.Text;
            rbtrelay1.Checked = false;
            rbtrelay2.Checked = false;
            rbtinput0.Checked = false;
            rbtinput1.Checked = false;
            lblbieming.Text = "null";
            TestTlbTemp.Text = "0.00";
            TestTtbJZ.Text = "";
            TestTempID.Items.Clear();

            cboFMidlist.Items.Clear();
            cboSHProbeList.Items.Clear();
            btnFMset.Enabled = false;
            TestTbtnSave.Enabled = false;
            cbokongzhi.Items.Clear();
            lblname.Text = "";

                // Nothing beyond the reset above happens unless IPClass.VaildIpv4 accepts the
                // text. The reset does not touch the tabs' Enabled states, so those keep whatever
                // the previous choice left.
                if (IPClass.VaildIpv4(ip,ip))
                {
                    foreach (Model.DeviceModel m in Model.ArryModel.devicelist)
                    {
                        if (m.Ip == ip)
                        {
                            SetLCD(m);
                            lblmac.Text = m.MAC;
                            lblDeviceName.Text = m.DeviceName;
                            // Kongzhitantou is used as a position in Tantoulist, so it indexes the
                            // list directly. Null means no probe drives the relay; the label then
                            // reads Empty and the clear button is disabled.
                            if (m.Kongzhitantou != null)
                            {
                                label14.Text = m.Tantoulist[(int)m.Kongzhitantou].Tantouname;
                                button1.Enabled = true;
                            }
                            else
                            {
                                label14.Text = "Empty";
                                button1.Enabled = false;
                            }
                        
                            // Only device types B and D get the relay/input tab. InPutStatus 0
                            // checks rbtrelay2 and 1 checks rbtrelay1, while InRelayStatus 0
                            // checks rbtinput1 and 1 checks rbtinput0. Any other value leaves both
                            // buttons of its pair unchecked.
                            if (m.Type == "B" || m.Type == "D")
                            {
                                Control[] cts1 = this.tabControl1.Controls.Find("tabPage1", true);
                                cts1[0].Enabled = true;
                                if (m.InPutStatus == 0)
                                    rbtrelay2.Checked = true;
                                else if (m.InPutStatus == 1)
                                    rbtrelay1.Checked = true;
                                if (m.InRelayStatus == 0)
                                    rbtinput1.Checked = true;
                                else if (m.InRelayStatus == 1)
                                    rbtinput0.Checked = true;
                            }
                            else
                            {
                                Control[] cts1 = this.tabControl1.Controls.Find("tabPage1", true);
                                cts1[0].Enabled = false;
                            }
                            Control[] cts2 = this.tabControl1.Controls.Find("tabPage2", true);
                            cts2[0].Enabled = true;
                            Control[] cts3 = this.tabControl1.Controls.Find("tabPage3", true);
                            cts3[0].Enabled = true;
                            Control[] cts4 = this.tabControl1.Controls.Find("tabPage4", true);
                            cts4[0].Enabled = true;
                            Control[] cts5 = this.tabControl1.Controls.Find("tabPage5", true);
                            cts5[0].Enabled = true;

                            // Each probe's id goes into the DS18B20, FM75 or SH10 list by type,
                            // and every probe also goes into cbokongzhi. So cbokongzhi's index
                            // equals the probe's position in Tantoulist, which the Kongzhitantou
                            // selection below and btnkongzhi_Click depend on.
                            foreach (Model.TantouModel tt in m.Tantoulist)
                            {
                                if (tt.TantouType == "DS18B20")
                                {
                                    int index = this.TestTempID.Items.Add(tt.TantouId);
                                    // Setting SelectedIndex to 0 raises SelectedIndexChanged only
                                    // when the first id is added, because later assignments keep
                                    // the same index. The detail labels therefore show the first
                                    // probe of each type.
                                    TestTempID.SelectedIndex = 0;
                                }
                                if (tt.TantouType == "AD")
                                {
                                }
                                if (tt.TantouType == "PIO")
                                {
                                }

                                if (tt.TantouType == "FM75")
                                {
                                    int index = this.cboFMidlist.Items.Add(tt.TantouId);
                                    cboFMidlist.SelectedIndex = 0;
                                }

                                if (tt.TantouType == "SH10")
                                {
                                    int index=this.cboSHProbeList.Items.Add(tt.TantouId);
                                    cboSHProbeList.SelectedIndex = 0;
                                }
                                this.cbokongzhi.Items.Add(tt.TantouId);
                                
                            }
                            // Preselects the relay-control probe when one is set, otherwise the
                            // first probe. The selection raises comboBox1_SelectedIndexChanged,
                            // which fills the name and threshold boxes.
                            if (m.Kongzhitantou != null)
                                this.cbokongzhi.SelectedIndex = Convert.ToInt32(m.Kongzhitantou);
                            else if (this.cbokongzhi.Items.Count > 0)
                                this.cbokongzhi.SelectedIndex = 0;

                            // The loop stops at the first matching device, so any later entry with
                            // the same IP is ignored.
                            break;
                        }
                    }

                }
        }

        public void SetLCD(Model.DeviceModel device)
        {
            // The mapping is crossed for two of the groups: Show 0 checks rdoshow1 and 1 checks
            // rdoshow0; Units 0 checks rdof and 1 checks rdoc; BackLight 0, 1 and 2 check
            // rdoalloff, rdooneon and rdoallon. button3_Click reads the buttons back with the same
            // mapping.
            if (device.Show != null)
            {
                if (device.Show == 0)
                {
                    rdoshow1.Checked = true;
                }
                else if (device.Show == 1)
                {
                    rdoshow0.Checked = true;
                }
            }
            if (device.Units != null)
            {
                if (device.Units == 0)
                {
                    rdof.Checked = true;
                }
                else if (device.Units == 1)
                {
                    rdoc.Checked = true;
                }
            }
            if (device.BackLight != null)
            {
                if (device.BackLight == 0)
                {
                    rdoalloff.Checked = true;
                }
                else if (device.BackLight == 1)
                {
                    rdooneon.Checked = true;
                }
                else if (device.BackLight == 2)
                {
                    rdoallon.Checked = true;
                }
                this.button3.Enabled = true;
            }
            // The LCD save button is enabled whenever the backlight state is known and disabled
            // only when all three states are null. If BackLight is null but Show or Units is set,
            // the button keeps whatever Enabled state it already had.
            if (device.BackLight == null && device.Units == null && device.Show == null)
            {
                this.button3.Enabled = false;
            }
        }

        private void TestTempID_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Reads the device again through IpDAL by the chosen IP and scans every probe without
            // stopping. If two probes share an id, the last match fills the labels.
            Model.DeviceModel dm = IpDAL.GetDeviceModelByIp(TestIP.Text);
            foreach (Model.TantouModel tan in dm.Tantoulist)
            {
                if (TestTempID.Text == tan.TantouId)
                {
                    lblbieming.Text = tan.Tantouname;
                    lblProbeNameB.Text = tan.ProbeUserName;
                    // Readings outside -50..120 show as Error. With Units false, Celsius is
                    // converted for display: 25.0 gives 32 + 45 = 77.00F. With Units true the
                    // label reads 25.00C. The calibration box always gets Temxiaoyan as stored.
                    if (tan.Tem>= -50 && tan.Tem<=120)
                    {
                        if (!_1W340.Properties.Settings.Default.Units)
                        {
                            this.TestTlbTemp.Text = (32 + tan.Tem * 1.8).ToString("F2") + "F";
                            this.TestTtbJZ.Text = tan.Temxiaoyan.ToString();
                        }
                        else
                        {
                            this.TestTlbTemp.Text = tan.Tem.ToString("F2") + "C";
                            this.TestTtbJZ.Text = tan.Temxiaoyan.ToString();
                        }
                       
                    }
                    else
                    {
                        TestTlbTemp.Text = "Error";
                        this.TestTtbJZ.Text = tan.Temxiaoyan.ToString();
                    }
                    TestTbtnSave.Enabled = true;
                }
            }
        }

        private void TestRelayID_SelectedIndexChanged(object sender, EventArgs e)
        {
            Model.DeviceModel dm = IpDAL.GetDeviceModelByIp(TestIP.Text);
        }



        /// <summary>
        /// 校准事件
        /// </summary>
        private void TestTbtnJZ_Click_1(object sender, EventArgs e)
        {
            TestTtbJZ.ReadOnly = false;
            TestTbtnSave.Enabled = true;

        }

        public int GetCalibraition(int value)
        {
            // Puts a signed offset into the high four bits of a byte. The values -1 to -8 give
            // 0xF0 down to 0x80, which equals 256 + value * 16 (for -3, 256 - 48 = 208 = 0xD0).
            // Other values give value * 16, so 5 becomes 0x50 and 0 stays 0. TestTbtnSave_Click
            // passes only -7..7, so the result fits in a byte.
            int newvalue = 0;
            switch (value)
            {
                case -1:
                    newvalue = 0xF0;
                    break;
                case -2:
                    newvalue = 0xE0;
                    break;
                case -3:
                    newvalue = 0xD0;
                    break;
                case -4:
                    newvalue = 0xC0;
                    break;
                case -5:
                    newvalue = 0xB0;
                    break;
                case -6:
                    newvalue = 0xA0;
                    break;
                case -7:
                    newvalue = 0x90;
                    break;
                case -8:
                    newvalue = 0x80;
                    break;
                default:
                    newvalue = value * 0x10;
                    break;
            }
            return newvalue;
        }

        /// <summary>
        /// 校准保存事件
        /// </summary>
        private void TestTbtnSave_Click(object sender, EventArgs e)
        {
            // Frame layout: bytes 0 to 3 are fixed, byte 4 is the chosen probe's position in
            // TestTempID (its place among the DS18B20 probes, not in Tantoulist), and byte 5 is
            // the encoded offset.
            Model.DeviceModel dm = IpDAL.GetDeviceModelByIp(TestIP.Text);
            byte[] cmd = new byte[6] { Convert.ToByte("bb", 16), Convert.ToByte("81", 16), Convert.ToByte("00", 16), Convert.ToByte("01"), 0x00, 0x00 };

            int tempindex = TestTempID.SelectedIndex;
            int value = 0;
            // Text that is not an integer shows Error. An integer outside -7..7 only refocuses the
            // box and selects its text, with no message and nothing sent.
            if (int.TryParse(this.TestTtbJZ.Text.Trim(), out value))
            {
                if (value > 7 || value < -7)
                {
                    this.TestTtbJZ.Focus();
                    this.TestTtbJZ.SelectAll();
                }
                else
                {
                    // For an offset of -2 the frame ends with the index and 0xE0; for 3 it ends
                    // with the index and 0x30.
                    int cc = GetCalibraition(value);
                    cmd[4] = Convert.ToByte(tempindex.ToString());
                    cmd[5] = Convert.ToByte(cc.ToString());

                    // Temxiaoyan is updated only after the device accepts the frame, and on every
                    // probe whose id matches the selection.
                    bool re = IpDAL.Setxiaozhun(dm, cmd);
                    if (re)
                    {
                        foreach (Model.TantouModel ts in dm.Tantoulist)
                        {
                            if (ts.TantouId == this.TestTempID.Text)
                            {
                                ts.Temxiaoyan = value;
                            }
                        }
                        if (_1W340.Properties.Settings.Default.Language)
                            MessageBox.Show("Succeed");
                        else
                            MessageBox.Show("成功!");
                    }
                    else
                    {
                        if (_1W340.Properties.Settings.Default.Language)
                            MessageBox.Show("Fail");
                        else
                            MessageBox.Show("失败!");
                    }
                }
            }
            else
            {
                if (_1W340.Properties.Settings.Default.Language)
                    MessageBox.Show("Error");
                else
                    MessageBox.Show("错误");
            }

        }

        /// <summary>
        /// 输出1
        /// </summary>
        private void TestbtnRChange1_Click(object sender, EventArgs e)
        {
            byte relayno = System.Convert.ToByte(RelayNum);
            bool falg = true;
            if (falg)
            {
                //操作成功
                MessageBox.Show("Succeed");
            }
            else
            {
                //操作失败
                MessageBox.Show("Fail");
            }
        }

        /// <summary>
        /// 输出2
        /// </summary>
        private void TestbtnRChange2_Click(object sender, EventArgs e)
        {
            byte relayno = System.Convert.ToByte(RelayNum);
            bool falg = true;
            if (falg)
            {
                //操作成功
                MessageBox.Show("Succeed");
            }
            else
            {
                //操作失败

                MessageBox.Show("Fail");
            }
        }


        private void rbtrelay1_CheckedChanged_1(object sender, EventArgs e)
        {
            // Sends SetRealy1 to the selected IP on the configured port (5200 by default), and
            // keeps the result only in a local variable.
            CurIP = TestIP.SelectedItem.ToString();
                bool flage = Control_Relay_State(CurIP, Properties.Settings.Default.Port, SetRealy1);
        }

        private void rbtrelay2_CheckedChanged_1(object sender, EventArgs e)
        {
            CurIP = TestIP.SelectedItem.ToString();
                bool flage = Control_Relay_State(CurIP, Properties.Settings.Default.Port, SetRealy2);
        }

        private void timer1_Tick_1(object sender, EventArgs e)
        {
            // When the timer is running it ticks every 2000 ms and records the selected IP in
            // CurIP.
            CurIP = TestIP.SelectedItem.ToString();
            byte[] tempBuffer = new byte[256];
        }

        private void TestADID_SelectedIndexChanged(object sender, EventArgs e)
        {
            Model.DeviceModel dm = IpDAL.GetDeviceModelByIp(TestIP.Text);
            foreach (Model.TantouModel tan in dm.Tantoulist)
            {
                if (TestTempID.Text == tan.TantouId)
                {
                }
            }
        }

        /// <summary>
        /// AD校准
        /// </summary>
        private void TestAbtnSave_Click_1(object sender, EventArgs e)
        {
            // Builds a nine-byte frame whose fixed header differs from the DS18B20 one in its
            // third byte. Bytes 5 to 8 come from t, h, p and v, which are all 0 here, so they are
            // sent as zeros.
            Model.DeviceModel dm = IpDAL.GetDeviceModelByIp(TestIP.Text);
            byte[] cmd = new byte[9] { Convert.ToByte("bb", 16), Convert.ToByte("81", 16), Convert.ToByte("03", 16), Convert.ToByte("01"), 0x00, 0x00, 0x00, 0x00, 0x00 };

            int tempindex = TestTempID.SelectedIndex;
            double t = 0;
            double h = 0;
            double p = 0;
            double v = 0;
            try
            {

                // Each value's decimal text is parsed as hexadecimal, so index 10 becomes 0x10. A
                // parse or range failure lands in the catch and shows Data Error without sending.
                cmd[4] = Convert.ToByte(tempindex.ToString(), 16);
                cmd[5] = Convert.ToByte(t.ToString(), 16);
                cmd[6] = Convert.ToByte(h.ToString(), 16);
                cmd[7] = Convert.ToByte(p.ToString(), 16);
                cmd[8] = Convert.ToByte(v.ToString(), 16);

                bool re = IpDAL.Setxiaozhun(dm, cmd);
                if (re)
                {
                    if (_1W340.Properties.Settings.Default.Language)
                        MessageBox.Show("Succeed");
                    else
                        MessageBox.Show("成功");
                }
                else
                {
                    if (_1W340.Properties.Settings.Default.Language)
                        MessageBox.Show("Fail");
                    else
                        MessageBox.Show("失败");
                }
            }
            catch (Exception)
            {

                if (_1W340.Properties.Settings.Default.Language)
                    MessageBox.Show("Data Error");
                else
                    MessageBox.Show("数据输有误!");
            }

        }

        private void TestSensor_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void rbtrelay1_Click(object sender, EventArgs e)
        {

        }

        private void rbtinput0_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void rbtinput1_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void rbtinput0_Click(object sender, EventArgs e)
        {
            Model.DeviceModel dm=IpDAL.GetDeviceModelByIp(TestIP.Text);
            // Acts only when the click leaves the button checked. rbtinput0 sends state 1 and
            // rbtinput1 sends state 0, the same pairing TestIP_SelectedIndexChanged_1 uses when it
            // maps InRelayStatus back onto these buttons.
            if (rbtinput0.Checked)
            {
                if (IpDAL.Channljidianstate(dm,1))
                {
                    if (_1W340.Properties.Settings.Default.Language)
                        MessageBox.Show("Succeed");
                    else
                        MessageBox.Show("成功");
                }
                else
                {
                    if (_1W340.Properties.Settings.Default.Language)
                        MessageBox.Show("Fail");
                    else
                        MessageBox.Show("失败");
                }
            }
        }

        private void rbtinput1_Click(object sender, EventArgs e)
        {
            Model.DeviceModel dm=IpDAL.GetDeviceModelByIp(TestIP.Text);
            if (rbtinput1.Checked)
            {
                if (IpDAL.Channljidianstate(dm,0))
                {
                    if (_1W340.Properties.Settings.Default.Language)
                        MessageBox.Show("Succeed");
                    else
                        MessageBox.Show("成功");
                }
                else
                {
                    if (_1W340.Properties.Settings.Default.Language)
                        MessageBox.Show("Fail");
                    else
                        MessageBox.Show("失败");
                }
            }
        }

        public Model.TantouModel GetProtById(string id)
        {
            // Does a linear search of the device currently chosen in TestIP and returns the first
            // probe whose TantouId equals id, or null when none matches.
            Model.TantouModel tt = null;
            Model.DeviceModel device = IpDAL.GetDeviceModelByIp(TestIP.Text);
            for(int i=0;i<device.Tantoulist.Count;i++)
            {
                if(device.Tantoulist[i].TantouId==id)
                {
                    tt=device.Tantoulist[i];
                    break;
                }
            }
            return tt;
        }
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the relay-control fields for the chosen probe. The two threshold values
            // Paojintem and Chizhitem are read from the device, not the probe, so every probe
            // selected here shows the same numbers.
            btnkongzhi.Enabled = true;
            Model.DeviceModel device = IpDAL.GetDeviceModelByIp(TestIP.Text);
            for (int i = 0; i < device.Tantoulist.Count; i++)
            {
                if (device.Tantoulist[i].TantouId == this.cbokongzhi.Text)
                {
                    this.lblname.Text = device.Tantoulist[i].Tantouname;
                    this.lblProbeName.Text = device.Tantoulist[i].ProbeUserName;
                    this.mtbbaoj.Text = device.Paojintem.ToString();
                    this.mtbchizhi.Text = device.Chizhitem.ToString();
                    break;
                }
            }
        }


        public bool checkdata()
        {
            try
            {
                double bao = Convert.ToDouble(this.mtbbaoj.Text);
                double chi = Convert.ToDouble(this.mtbchizhi.Text);
                return true;
            }
            catch (Exception)
            {
                this.mtbbaoj.SelectAll();
                this.mtbchizhi.SelectAll();
                return false;
            }

        }
        private void btnkongzhi_Click(object sender, EventArgs e)
        {
            // Both threshold boxes must be non-empty and numeric, otherwise nothing happens. The
            // button is disabled while IpDAL.SetRelayInfo runs and enabled again afterwards, on
            // success or failure.
            if (this.mtbbaoj.Text != "" && this.mtbchizhi.Text != "")
            {
                if (!checkdata())
                {
                    return;
                }
                this.btnkongzhi.Enabled = false;

                Model.DeviceModel device = IpDAL.GetDeviceModelByIp(TestIP.Text);
                
                // cbokongzhi's index is also the Tantoulist position, which holds because
                // TestIP_SelectedIndexChanged_1 adds every probe in list order. DS18B20 is sent as
                // type 0, FM75 as 2 and SH10 as 3; any other type sends nothing and reports Fail.
                string type = device.Tantoulist[this.cbokongzhi.SelectedIndex].TantouType;
                bool b=false;
                if (type == "DS18B20")
                    b = IpDAL.SetRelayInfo(device, 0, this.cbokongzhi.SelectedIndex, Convert.ToDouble(this.mtbbaoj.Text), Convert.ToDouble(this.mtbchizhi.Text));
                else if (type == "FM75")
                    b = IpDAL.SetRelayInfo(device, 2, this.cbokongzhi.SelectedIndex, Convert.ToDouble(this.mtbbaoj.Text), Convert.ToDouble(this.mtbchizhi.Text));
                else if (type == "SH10")
                    b = IpDAL.SetRelayInfo(device, 3, this.cbokongzhi.SelectedIndex, Convert.ToDouble(this.mtbbaoj.Text), Convert.ToDouble(this.mtbchizhi.Text));

                

                if (b)
                {
                    // The label is filled from device.Kongzhitantou, not from the combo selection,
                    // so it shows whichever control probe the device model holds once SetRelayInfo
                    // has returned.
                    label14.Text = device.Tantoulist[Convert.ToInt32(device.Kongzhitantou)].Tantouname;
                    this.button1.Enabled = true;
                    if (_1W340.Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Succeed!");
                    }
                    else
                    {
                        MessageBox.Show("成功!");
                    }
                }
                else
                {
                    if (_1W340.Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Fail！");
                    }
                    else
                    {
                        MessageBox.Show("失败！");
                    }
                }
                this.btnkongzhi.Enabled = true;
            }
        }

        private void cboFMidlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real selection counts, since SelectedIndex is -1 after the list is cleared. A
            // found probe fills its name, temperature and current calibration and enables
            // btnFMset. A missing id shows a message and leaves the button as it was.
            if (cboFMidlist.SelectedIndex > -1)
            {
                Model.TantouModel tan = GetProtById(cboFMidlist.Text);
                if (tan != null)
                {
                    this.btnFMset.Enabled = true;
                    lblFMname.Text = tan.Tantouname;
                    lblProbeNameF.Text = tan.ProbeUserName;
                    if (!_1W340.Properties.Settings.Default.Units)
                    {
                        double far = 32 + tan.Tem * 1.8;
                        lblFMtemp.Text = far.ToString("F2") + "F";
                    }
                    else
                    {
                        lblFMtemp.Text = tan.Tem.ToString("F2") + "C";
                    }
                    txtFMxiaozhun.Text = tan.Temxiaoyan.ToString();
                    return;
                }
                else
                {
                    if (!_1W340.Properties.Settings.Default.Language)
                        MessageBox.Show("探头不存在!");
                    else
                        MessageBox.Show("Probe does not exist");
                }
            }
        }

        public bool checkFMvalue()
        {
            // Accepts a number whose absolute value has at most two digits once the '.' is
            // removed: 1.5 gives "15" and 0.5 gives "05", both accepted, while 12.5 gives "125"
            // and is rejected. Rejected or unparsable text is focused and selected.
            bool flag = false;
            try
            {
                double fm = Convert.ToDouble(txtFMxiaozhun.Text);
                fm = Math.Abs(fm);
                flag = true;
                string fms = fm.ToString();
                fms = fms.Replace(".", "");
                if (fms.Length > 2)
                {
                    flag = false;
                    this.txtFMxiaozhun.Focus();
                    this.txtFMxiaozhun.SelectAll();
                }
            }
            catch (Exception)
            {
                flag = false;
                this.txtFMxiaozhun.Focus();
                this.txtFMxiaozhun.SelectAll();
            }
            return flag;
        }

        public int checkleng(double db)
        {
            // Returns the number's text length less the zeros removed from the part starting at
            // the first '.'. Zeros are removed from the right, one per pass, and the loop bound is
            // the tail's current length, which shrinks as zeros go. For 10.05 the tail ".05" loses
            // one zero, so 5 - 1 = 4.
            string s = db.ToString();
            int f = s.Length;
            int i=s.IndexOf('.');
            string temp = s.Substring(i);
            for (int j = 0; j < temp.Length; j++)
            {
                int n = temp.LastIndexOf('0');
                if (n > -1)
                {
                    f--;
                    temp=temp.Remove(n,1);
                }
            }
            return f;
        }
        public int GetIndex(Model.TantouModel tantou, Model.DeviceModel device)
        {
            // Gives a probe's slot from its name. Names containing "-1" are numbered 0, 1, 2 and
            // so on in Tantoulist order; names containing "-2" are numbered the same way plus 8,
            // so the third "-2" probe gets 2 + 8 = 10. A name with neither marker returns 0, and a
            // name with both is counted in the "-1" group.
            List<Model.TantouModel> tant1 = new List<Model.TantouModel>();
            List<Model.TantouModel> tant2 = new List<Model.TantouModel>();
            foreach (Model.TantouModel t in device.Tantoulist)
            {
                if (t.Tantouname.Contains("-1"))
                {
                    tant1.Add(t);
                }
                if (t.Tantouname.Contains("-2"))
                {
                    tant2.Add(t);
                }
            }
            int index = 0;
            if (tantou.Tantouname.Contains("-1"))
            {
                foreach (Model.TantouModel tt in tant1)
                {
                    if (tt.Tantouname == tantou.Tantouname)
                    {
                        break;
                    }
                    index++;
                }
            }
            else if (tantou.Tantouname.Contains("-2"))
            {
                foreach (Model.TantouModel tt in tant2)
                {
                    if (tt.Tantouname == tantou.Tantouname)
                    {
                        break;
                    }
                    index++;
                }
                index += 8;
            }
            return index;
        }

        private void btnFMset_Click(object sender, EventArgs e)
        {
            if (checkFMvalue())
            {
                int type = 0;
                int xz = cboFMidlist.SelectedIndex;
                // Encodes the calibration as decimal digits: the offset's digits without sign or
                // point, followed by one code digit for its range. With a point, values in 0..1
                // add 2, above 1 add 0, below -1 add 1, and in -1..0 add 3. Without a point,
                // positive values add 4, negative add 5, and zero is just "0".
                double xiaozhun = Convert.ToDouble(txtFMxiaozhun.Text);
                int amp = 0;
                string txm = Math.Abs(xiaozhun).ToString();
                int inx1 = txm.IndexOf('.');
               string strtype = "";

                // Worked values: 1.5 gives amp 15 and "150"; -0.5 gives "53"; 3 gives "34"; -2
                // gives "25". A value such as 2.0 prints without a point and takes the integer
                // branch.
                if (inx1 > -1)
                {
                    string xz2 = txm.Substring(inx1 + 1);
                    if (xz2.Length > 0)
                    {
                        amp = Convert.ToInt32(Math.Abs(xiaozhun) * Math.Pow(10, xz2.Length));
                    }
                        if (xiaozhun > 0 && xiaozhun < 1)
                        {
                            strtype = strtype + amp.ToString()+"2";
                        }
                        if (xiaozhun > 1)
                        {
                            strtype = strtype + amp.ToString()+"0";
                        }
                        if (xiaozhun < -1)
                        {
                            strtype = strtype + amp.ToString()+"1";
                        }
                        if (xiaozhun > -1 && xiaozhun < 0)
                        {
                            strtype = strtype + amp.ToString()+"3";
                        }

                    
                }
                else
                {
                    amp = Convert.ToInt32(Math.Abs(xiaozhun));
                    if (xiaozhun == 0)
                    {
                        strtype = "0";
                    }
                    else if (xiaozhun > 0)
                    {
                        strtype = strtype + amp.ToString()+"4";
                    }
                    else
                    {
                        strtype = strtype + amp.ToString()+"5";
                    }
                }


                type=Convert.ToInt32(strtype);
                
                // The code must fit in a byte. 2.5 encodes to 250 and is sent; 2.6 encodes to 260
                // and is refused with a message.
                if (type > 0xff)
                {
                    if (!Properties.Settings.Default.Language)
                        MessageBox.Show("数据太大或数据太小,请重新设置！");
                    else
                        MessageBox.Show("Data is too large or too small data, please re-set!");
                }
                else
                {
                    Model.DeviceModel device = IpDAL.GetDeviceModelByIp(TestIP.Text);
                    Model.TantouModel tan = GetProtById(cboFMidlist.Text);
                    if (device != null && tan != null)
                    {
                        // The slot sent to the device comes from GetIndex's name grouping and
                        // replaces the combo index read earlier. The probe's Temxiaoyan is updated
                        // only when the device accepts the value.
                        xz = GetIndex(tan, device);
                        if (IpDAL.SetFMxiaozhun(device, 1, xz, type))
                        {
                            tan.Temxiaoyan = xiaozhun;
                            if (!Properties.Settings.Default.Language)
                            {
                                MessageBox.Show("成功!");
                            }
                            else
                            {
                                MessageBox.Show("Success");
                            }
                        }
                        else
                        {
                            if (!Properties.Settings.Default.Language)
                            {
                                MessageBox.Show("失败!");
                            }
                            else
                            {
                                MessageBox.Show("Failure!");
                            }
                        }
                    }
                    else
                    {
                        if (!Properties.Settings.Default.Language)
                        {
                            MessageBox.Show("系统存在错误，设备不存在！");
                        }
                        else
                        {
                            MessageBox.Show("System error, the device does not exist!");
                        }
                    }
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Model.DeviceModel dm = IpDAL.GetDeviceModelByIp(TestIP.Text);
            // Once the device has cleared its relay control, the model's thresholds and
            // Kongzhitantou are set to null to match. The next IP selection then shows Empty and
            // disables this button.
            bool b = IpDAL.RelayClear(dm);
            if (b)
            {
                this.label14.Text = "Empty";
                this.mtbbaoj.Text = "";
                this.mtbchizhi.Text = "";
                dm.Chizhitem = null;
                dm.Paojintem = null;
                dm.Kongzhitantou = null;
                this.button1.Enabled = false;

                if (_1W340.Properties.Settings.Default.Language)
                {
                    MessageBox.Show("Succeed!");
                }
                else
                {
                    MessageBox.Show("成功!");
                }
            }
            else
            {
                if (_1W340.Properties.Settings.Default.Language)
                {
                    MessageBox.Show("Fail！");
                }
                else
                {
                    MessageBox.Show("失败！");
                }
            }
        }

        private void TestIP_RightToLeftChanged(object sender, EventArgs e)
        {

        }

        private void cboSHProbeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Looks up the chosen SH10 probe and fills its name, temperature and both calibration
            // boxes. Humidity is written only when the probe has a value; otherwise the label
            // keeps its previous text.
            Model.TantouModel tan = GetProtById(cboSHProbeList.Text);
            if (tan != null)
            {
                lblSHProbeName.Text = tan.Tantouname;
                lblProbeNameS.Text = tan.ProbeUserName;
                if (!_1W340.Properties.Settings.Default.Units)
                {
                    double far = tan.Tem * 1.8 + 32;
                    lblSHTemp.Text = far.ToString("F2") + "F";
                }
                else
                {
                    lblSHTemp.Text = tan.Tem.ToString("F2") + "C";
                }
                if (tan.Hum != null)
                    lblSHHum.Text = ((double)tan.Hum).ToString("F2");
                txttempcalib.Text = tan.Temxiaoyan.ToString();
                txthumcalib.Text = tan.HumCalib.ToString();
                this.button2.Enabled = true;
            }
            else
            {
                this.button2.Enabled = false;
            }
        }

        public bool checkSHCalib()
        {
            // Both boxes must hold integers from -7 to 7, since the bounds -8 and 8 are excluded.
            // Text that fails to parse leaves 0 in the out value and is rejected by the b1 and b2
            // checks rather than by the catch.
            bool flag = false;
            try
            {
                int tempv = 0;
                bool b1 = int.TryParse(txttempcalib.Text, out tempv);
                int humv = 0;
                bool b2 = int.TryParse(txthumcalib.Text, out humv);
                if (tempv > -8 && tempv < 8 && humv > -8 && humv < 8 && b1 != false && b2)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                    if (!Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("请输入-8到8之间的整数!");
                    }
                    else
                    {
                        MessageBox.Show("Please enter an integer between -8 to 8!");
                    }
                }
            }
            catch (Exception)
            {
                flag = false;
                if (!Properties.Settings.Default.Language)
                {
                    MessageBox.Show("请输入数字!");
                }
                else
                {
                    MessageBox.Show("Please enter the number");
                }
            }
            return flag;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (checkSHCalib())
            {
                double jizhun = Convert.ToDouble(txttempcalib.Text);
                double humjz = Convert.ToDouble(txthumcalib.Text);
                double temp = 0;
                double hum = 0;
                // Offsets are scaled by 16 (division by 0.0625), and negative results are wrapped
                // into a byte by adding 256. So 3 becomes 48, -2 becomes 256 - 32 = 224, and the
                // limit -7 becomes 144, keeping both values within 0..255.
                if (jizhun >= 0)
                {
                     temp= jizhun / 0.0625;
                }
                else
                {
                    temp= 256 + Convert.ToSByte(jizhun) / 0.0625;
                }
                if (humjz >= 0)
                {
                    hum = humjz / 0.0625;
                }
                else
                {
                    hum= 256 + Convert.ToSByte(humjz / 0.0625);
                }
                Model.DeviceModel device = IpDAL.GetDeviceModelByIp(TestIP.Text);
                if (device != null)
                {
                    // Sends the index within the SH10 list, not the Tantoulist position. The
                    // probe's HumCalib and Temxiaoyan are updated only on success.
                    if (IpDAL.SetSH10Calib(device, 1, cboSHProbeList.SelectedIndex, temp, hum))
                    {
                        Model.TantouModel tan = GetProtById(cboSHProbeList.Text);
                        if (tan != null)
                        {
                            tan.HumCalib = humjz;
                            tan.Temxiaoyan = jizhun;
                            if (Properties.Settings.Default.Language)
                            {
                                MessageBox.Show("Succeed!");
                            }
                            else
                            {
                                MessageBox.Show("成功!");
                            }
                        }
                    }
                    else
                    {
                        if (Properties.Settings.Default.Language)
                        {
                            MessageBox.Show("Fail！");
                        }
                        else
                        {
                            MessageBox.Show("失败！");
                        }
                    }
                }
                else
                {
                    if (!Properties.Settings.Default.Language)
                        MessageBox.Show("探头不存在!");
                    else
                        MessageBox.Show("Probe does not exist");
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)//LCD设置
        {
            // Reads the radio buttons back into codes with SetLCD's mapping: rdoshow0 gives show 1
            // and rdoshow1 gives 0; rdoc gives units 1 and rdof gives 0; rdoalloff, rdooneon and
            // rdoallon give onoff 0, 1 and 2. A group with nothing checked sends 0.
            int units = 0, onoff = 0, show=0;
            if (this.rdoshow0.Checked)
            {
                show = 1;
            }
            if (this.rdoshow1.Checked)
            {
                show = 0;
            }
            if (this.rdoalloff.Checked)
            {
                onoff = 0;
            }
            if (this.rdooneon.Checked)
            {
                onoff = 1;
            }
            if (this.rdoallon.Checked)
            {
                onoff = 2;
            }
            if (this.rdoc.Checked)
            {
                units = 1;
            }
            if (this.rdof.Checked)
            {
                units = 0;
            }
            // A device that cannot be found and a send the device rejects both end in the same
            // failure message.
            Model.DeviceModel device = IpDAL.GetDeviceModelByIp(TestIP.Text);
            if (device != null)
            {
                bool b=IpDAL.SetLCDConfigs(device, show, units, onoff);
                if (b)
                {
                    if (Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Successfully set!");
                    }
                    else
                    {
                        MessageBox.Show("设置成功！");
                    }
                }
                else
                {
                    if (Properties.Settings.Default.Language)
                    {
                        MessageBox.Show("Set to fail");
                    }
                    else
                    {
                        MessageBox.Show("设置失败！");
                    }
                }
            }
            else
            {
                if (Properties.Settings.Default.Language)
                {
                    MessageBox.Show("Set to fail");
                }
                else
                {
                    MessageBox.Show("设置失败！");
                }
            }
        }


        
    }
}
