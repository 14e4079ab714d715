/*
 * A window that registers devices and then polls them on a timer. Add passes the address and name
 * to AddDevice.Add, which reports back through a message string. Start and Stop switch the timer
 * and swap which button is enabled. Each tick reads every device in the shared
 * ArryModel.devicelist through IpDAL.GetTem and prints its probe readings to the message box.
 */
using System;
using System.Windows.Forms;
using TcpTest.ADL;
using TcpTest.Model;

namespace _1W340
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string msg = "";
            // The message comes back through ref and is printed even when empty.
            AddDevice.Add(txtIP.Text.Trim(), txtName.Text.Trim(), ref msg);
            tbxmessage.AppendText(msg + "\n");
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // DeviceCycle is in seconds, so a value of 5 gives 5000 ms.
            RealTempTimer.Interval = Properties.Settings.Default.DeviceCycle * 1000;
            RealTempTimer.Enabled = true;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            tbxmessage.AppendText("run device...\n");
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            RealTempTimer.Enabled = false;
            btnStop.Enabled = false;
            btnStart.Enabled = true;
            tbxmessage.AppendText("Stop operation equipment\n");
        }

        /// <summary>
        /// 实时读取每个控制器的探头
        /// </summary>
        private void RealTempTimer_Tick(object sender, EventArgs e)
        {
            // ToArray iterates a snapshot, so changes to the list during the loop do not break the
            // enumeration.
            foreach (DeviceModel m in ArryModel.devicelist.ToArray())
            {
                string msg = "";
                IpDAL.GetTem(m, ref msg);
                // A non-empty message means the read failed, and that device's probes are skipped.
                if (msg != "")
                {
                    tbxmessage.AppendText(msg + "\n");
                    continue;
                }
                foreach (TantouModel t in m.Tantoulist)
                {
                    if (t.TantouType == "AD")
                        continue;
                    // If Units is false the reading is shown in Fahrenheit, so 25.00 becomes 32 +
                    // 45 = 77.00F.
                    string reading = t.TantouType == "PIO" ? "state " + t.Iostate
                        : Properties.Settings.Default.Units ? t.Tem.ToString("F2") + "C" : (32 + t.Tem * 1.8).ToString("F2") + "F";
                    // SH10 probes add humidity only when Hum was set, for example 45.50%RH.
                    if (t.TantouType == "SH10" && t.Hum != null)
                        reading += " " + ((double)t.Hum).ToString("F2") + "%RH";
                    tbxmessage.AppendText(m.Ip + " " + t.Tantouname + " " + t.TantouId + ": " + reading + "\n");
                }
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            TestSensor ts = new TestSensor();
            ts.mainForm = this;
            ts.ShowDialog();
        }
    }
}
