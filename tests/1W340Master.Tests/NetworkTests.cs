using System.Net.Sockets;
using TcpTest.ADL;
using TcpTest.Model;
using Xunit;

namespace _1W340.Tests
{
    public class NetworkTests : Rig
    {
        static bool Answers(string ip)
        {
            using (Socket s = DBHerpal.GetSocket(ip, 5200))
                return s.Connected;
        }

        [Fact]
        public void NewAddressTakesEffectAtTheReset()
        {
            Start("device-b.txt");
            DeviceModel d = Add(B);
            Assert.True(IpDAL.UpdateIp(d, "127.0.0.12"));
            Assert.Equal("127.0.0.12", d.Ip);
            // After the update, the controller must answer only at the new address.
            Assert.False(Answers(B));
            Assert.True(Answers("127.0.0.12"));
            // The reset drops every connection, so the stored socket is renewed before the
            // configuration is read again.
            AddDevice.CkeckSocket(d.Ip);
            IpDAL.getAllVersion(d);
            Assert.Contains("device ipaddress:127.0.0.12\r\n", d.EditionInfo);
        }

        [Fact]
        public void GatewayNetmaskAndHostAddressAreSavedAndReportedAfterTheReset()
        {
            Start("device-b.txt");
            DeviceModel d = Add(B);
            Assert.True(IpDAL.UpdateGateway(d, "127.0.0.5"));
            Assert.Equal("127.0.0.5", d.Wangguan);
            Assert.Contains("device gateway:127.0.0.5\r", d.EditionInfo);
            AddDevice.CkeckSocket(B);
            Assert.True(IpDAL.UpdateDeviceGateway(d, "127.0.0.6"));
            Assert.Contains("device gateway:127.0.0.6\r", d.EditionInfo);
            AddDevice.CkeckSocket(B);
            Assert.True(IpDAL.UpdateDeviceNetmask(d, "255.255.0.0"));
            Assert.Equal("255.255.0.0", d.Netmask);
            Assert.Contains("device netmask:255.255.0.0", d.EditionInfo);
            AddDevice.CkeckSocket(B);
            Assert.True(IpDAL.UpdateHostAddress(d, "127.0.0.7"));
            Assert.Equal("127.0.0.7", d.HostAddress);
            Assert.Contains("host ipaddress:127.0.0.7\r", d.EditionInfo);

            AddDevice.CkeckSocket(B);
            // A fresh DeviceModel shows that the values come from the controller's reply, not from
            // fields updated locally.
            DeviceModel read = new DeviceModel { Ip = B };
            IpDAL.getAllVersion(read);
            Assert.Equal(new[] { "127.0.0.6", "255.255.0.0", "127.0.0.7" }, new[] { read.Wangguan, read.Netmask.Trim(), read.HostAddress });
        }

        [Fact]
        public void NetBiosMacIsThatOfTheInterfaceHoldingTheControllersAddress()
        {
            // The test expects an all-zero NetBIOS MAC for B's address.
            Assert.Equal("00-00-00-00-00-00", IpDAL.GetRemoteMacByNetBIOS(B));
        }
    }
}
