/*
 * Registers a 1W340 controller by IP address and keeps its connection in the shared
 * DBHerpal.sockets table. Add refuses a malformed address or one that IpDAL.GetDeviceModelByIp
 * already finds. It then connects on the configured port and keeps the socket only if it
 * connected. Next it fills a new DeviceModel through the IpDAL reads and appends it to
 * ArryModel.devicelist, reporting the outcome through msg. CkeckSocket swaps the stored socket for
 * a new connection.
 */
using System.Net.Sockets;
using TcpTest.ADL;
using TcpTest.Model;

namespace _1W340
{
    public class AddDevice
    {
        /// <summary>
        /// 重新连接控制器，替换断开的socket
        /// </summary>
        public static void CkeckSocket(string ip)
        {
            Socket s;
            if (DBHerpal.sockets.TryGetValue(ip, out s))
                s.Close();
            // The table entry is replaced even when GetSocket fails, so it may then hold an
            // unconnected socket.
            DBHerpal.sockets[ip] = DBHerpal.GetSocket(ip, Properties.Settings.Default.Port);
        }

        /// <summary>
        /// 添加控制器并读取它的配置、探头、校准值和状态
        /// </summary>
        public static DeviceModel Add(string ip, string name, ref string msg)
        {
            if (!IPClass.VaildIpv4(ip, ip))
            {
                msg = "Invalid IP address: " + ip;
                return null;
            }
            if (IpDAL.GetDeviceModelByIp(ip) != null)
            {
                msg = ip + " is already in the list";
                return null;
            }
            Socket s = DBHerpal.GetSocket(ip, Properties.Settings.Default.Port);
            if (!s.Connected)
            {
                s.Close();
                msg = ip + " does not answer";
                return null;
            }
            DBHerpal.sockets[ip] = s;
            DeviceModel device = new DeviceModel();
            device.Ip = ip;
            device.DeviceName = name;
            device.Duankong = Properties.Settings.Default.Port;
            IpDAL.getAllVersion(device);
            IpDAL.GetTantou(device);
            IpDAL.Getxiaozhun(device);
            IpDAL.GetRelayInfo(device);
            IpDAL.GetLCDConfigs(device);
            IpDAL.GetDeviceState(device);
            ArryModel.devicelist.Add(device);
            msg = "Added " + ip + ": 1W340" + device.Type + ", MAC " + device.MAC + ", " + device.Tantoulist.Count + " probes";
            return device;
        }
    }
}
