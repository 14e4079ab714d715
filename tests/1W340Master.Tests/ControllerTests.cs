using System.Linq;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace _1W340.Tests
{
    public class ControllerTests : Rig
    {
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
            Assert.Equal(new[] { "F0-1", "F2-1", "F1-2", "B0" }, c.Tantoulist.Select(t => t.Tantouname));
            string msg = "";
            for (int i = 0; i < 2; i++)
            {
                IpDAL.GetTem(b, ref msg);
                IpDAL.GetTem(c, ref msg);
            }
            Assert.Equal("", msg);
            Assert.Equal(25.5, Probe(b, "B0").Tem);
            Assert.Equal(-10.25, Probe(b, "B1").Tem);
            Assert.Equal(30.25, Probe(b, "H3").Tem, 2);
            Assert.Equal(62.5, (double)Probe(b, "H3").Hum, 1);
            Assert.Equal(22.75, Probe(c, "F0-1").Tem);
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
            device.Start();
            System.Net.Sockets.Socket dropped = DBHerpal.sockets[B];
            string msg = "";
            IpDAL.GetTem(d, ref msg);
            Assert.Equal("", msg);
            Assert.NotSame(dropped, DBHerpal.sockets[B]);
            Assert.Equal(25.5, Probe(d, "B0").Tem);

            device.Stop();
            Probe(d, "B0").Tem = 0;
            IpDAL.GetTem(d, ref msg);
            Assert.Equal(B + "连接失败", msg);
            Assert.Equal(0, Probe(d, "B0").Tem);
        }
    }
}
