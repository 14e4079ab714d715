using System.Collections.Generic;
using System.Linq;
using System.Text;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace _1W340.Tests
{
    public class ControllerTests : Rig
    {
        /// <summary>
        /// Single throws when no probe or more than one probe has the name, so a missing or
        /// repeated name fails the test.
        /// </summary>
        static TantouModel Probe(DeviceModel d, string name)
        {
            return d.Tantoulist.Single(t => t.Tantouname == name);
        }

        [Fact]
        public void AddingReadsTheControllersSettingsProbesAndState()
        {
            Start("device-b.txt");
            DeviceModel d = Add(B);
            Assert.Same(d, IpDAL.GetDeviceModelByIp(B));
            Assert.Equal(5200, d.Duankong);
            Assert.Equal("B", d.Type);
            Assert.Equal("00-1E-C0-00-00-02", d.MAC);
            Assert.Equal("127.0.0.1", d.Wangguan);
            Assert.Equal("255.255.255.0", d.Netmask.Trim());
            Assert.Equal("127.0.0.1", d.HostAddress);
            // The expected order lists SH10 probes ahead of DS18B20, AD and PIO probes, and an
            // SH10 id is its bit number.
            Assert.Equal(new[] { "H0 0 SH10", "H3 3 SH10", "B0 40-161-0-0-0-0-0-1 DS18B20", "B1 40-162-0-0-0-0-0-2 DS18B20", "A0 32-178-0-0-0-0-0-1 AD", "P0 58-195-0-0-0-0-0-1 PIO" },
                d.Tantoulist.Select(t => t.Tantouname + " " + t.TantouId + " " + t.TantouType));
            Assert.Equal(2, d.BCount);
            Assert.Equal(2, d.Sht10Count);
            Assert.All(d.Tantoulist, t => Assert.Equal(0, t.Temxiaoyan));
            Assert.Null(d.Kongzhitantou);
            Assert.Equal(new int?[] { 0, 0, 0 }, new[] { d.Show, d.BackLight, d.Units });
            Assert.Equal(1, d.InPutStatus);
            Assert.Equal(0, d.InRelayStatus);
        }

        [Fact]
        public void ReadingGivesEachProbesTemperatureAndHumidity()
        {
            Start("device-b.txt");
            Start("device-c.txt");
            DeviceModel b = Add(B), c = Add(C);
            // Controller C's FM75 probes come ahead of its DS18B20 probe.
            Assert.Equal(new[] { "F0-1", "F2-1", "F1-2", "B0" }, c.Tantoulist.Select(t => t.Tantouname));
            string msg = "";
            IpDAL.GetTem(b, ref msg);
            IpDAL.GetTem(c, ref msg);
            // msg stays empty only when no controller was reported as failing.
            Assert.Equal("", msg);
            Assert.Equal(25.5, Probe(b, "B0").Tem);
            // A negative reading travels as a 16-bit word in sixteenths: -10.25 * 16 = -164, sent
            // as 0xFF 0x5C.
            Assert.Equal(-10.25, Probe(b, "B1").Tem);
            // The SH10 values are compared to 2 and 1 decimal places. Temperature goes out as
            // (30.25 + 40) * 100 = 7025, and the humidity word is a rounded solution of a
            // quadratic, so both come back only approximately.
            Assert.Equal(30.25, Probe(b, "H3").Tem, 2);
            Assert.Equal(62.5, (double)Probe(b, "H3").Hum, 1);
            Assert.Equal(22.75, Probe(c, "F0-1").Tem);
            // FM75 -5.5 is sent as 0x100 - 5 = 0xFB, then 8 sixteenths as 0x80; 40.125 is sent as
            // 0x28, 0x20.
            Assert.Equal(-5.5, Probe(c, "F2-1").Tem);
            Assert.Equal(40.125, Probe(c, "F1-2").Tem);
            Assert.Equal(18, Probe(c, "B0").Tem);
        }

        [Fact]
        public void ReadingReconnectsADroppedControllerAndReportsOneThatIsGone()
        {
            Device1W340.Controller device = Start("device-b.txt");
            DeviceModel d = Add(B);
            device.Stop();
            // Stopping drops the client connection, so the stored socket is dead and GetTem is
            // expected to reconnect.
            device.Start();
            System.Net.Sockets.Socket dropped = DBHerpal.sockets[B];
            string msg = "";
            IpDAL.GetTem(d, ref msg);
            Assert.Equal("", msg);
            Assert.NotSame(dropped, DBHerpal.sockets[B]);
            Assert.Equal(25.5, Probe(d, "B0").Tem);

            device.Stop();
            // The probe is zeroed so that an unchanged value after the failed read shows that
            // nothing was written.
            Probe(d, "B0").Tem = 0;
            IpDAL.GetTem(d, ref msg);
            Assert.Equal(B + "连接失败", msg);
            Assert.Equal(0, Probe(d, "B0").Tem);
        }

        [Fact]
        public void AReadingLeftUnansweredSkipsOnlyItsOwnProbes()
        {
            const string ip = "127.0.0.4";
            DeviceModel d = new DeviceModel { Ip = ip, Duankong = 5200, Tantoulist = new List<TantouModel> {
                new TantouModel { Tantouname = "B0", TantouType = "DS18B20" }, new TantouModel { Tantouname = "A0", TantouType = "AD" },
                new TantouModel { Tantouname = "H0", TantouType = "SH10" } } };
            // The null reply leaves the AD read unanswered. B0 gets 0x0190 = 400 sixteenths = 25,
            // and H0 gets 0x1964 = 6500, so 6500 / 100 - 40 = 25.
            Scripted(ip, new byte[] { 0xBB, 0x80, 0x00, 0x01, 0x01, 0x90, 0xFF }, null, new byte[] { 0xBB, 0x80, 0x05, 0x01, 0x19, 0x64, 0x06, 0x00, 0xFF });
            string msg = "";
            IpDAL.GetTem(d, ref msg);
            Assert.Equal(ip + "连接失败", msg);
            Assert.Equal(25, Probe(d, "B0").Tem);
            Assert.Equal(25, Probe(d, "H0").Tem, 6);
        }

        [Fact]
        public void AShortConfigReplyIsReadAsFarAsItGoesAndConfigStateIsLeft()
        {
            const string ip = "127.0.0.4";
            List<string> commands = Scripted(ip, Encoding.ASCII.GetBytes("enter config state."),
                Encoding.ASCII.GetBytes("MAC:00-1E-C0-00-00-04\r\ndevice netmask:255.0.0.0\r\n"), Encoding.ASCII.GetBytes("exit config state."));
            DeviceModel d = new DeviceModel { Ip = ip };
            IpDAL.getAllVersion(d);
            Assert.Equal("00-1E-C0-00-00-04", d.MAC);
            Assert.Equal("255.0.0.0", d.Netmask.Trim());
            // Even after a short configuration reply, the last command sent must leave the
            // configuration state.
            Assert.Equal("bye obtafen!", commands.Last());
        }

        [Fact]
        public void SH10CalibrationsGoToTheSH10ProbesBehindFM75Probes()
        {
            const string ip = "127.0.0.4";
            DeviceModel d = new DeviceModel { Ip = ip, Tantoulist = new List<TantouModel> {
                new TantouModel { Tantouname = "F0-1", TantouType = "FM75" }, new TantouModel { Tantouname = "H1", TantouType = "SH10" } } };
            // The reply holds one SH10 entry with 0x20 and 0xD0, and these must land on H1 even
            // though F0-1 comes first. The high nibble of 0x20 gives 2. 0xD0 as a signed byte is
            // -48, which shifted right four places gives -3.
            Scripted(ip, new byte[] { 0xBB, 0x82, 0x06, 0x01, 0x20, 0xD0, 0xFF });
            IpDAL.GetSH10Calib(DBHerpal.sockets[ip], d);
            Assert.Equal(new[] { 2.0, -3.0 }, new[] { Probe(d, "H1").Temxiaoyan, Probe(d, "H1").HumCalib });
        }
    }
}
