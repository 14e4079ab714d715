/*
 * Checks that two strings are both dotted IPv4 addresses whose four octets are 0 to 255, using one
 * shared static regex; null fails.
 */
using System.Text.RegularExpressions;

namespace TcpTest.ADL
{
    public class IPClass
    {
        static Regex ipv4 = new Regex(@"^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$");

        /// <summary>
        /// 两个地址都是点分IPv4地址时返回true
        /// </summary>
        public static bool VaildIpv4(string ip1, string ip2)
        {
            return ip1 != null && ip2 != null && ipv4.IsMatch(ip1) && ipv4.IsMatch(ip2);
        }
    }
}
