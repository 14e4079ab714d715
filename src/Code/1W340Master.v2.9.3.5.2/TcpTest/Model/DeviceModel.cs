/*
 * Holds one controller's network settings, status, probe counts and probe list. The form prints Ip
 * and reads Tantoulist on each poll after IpDAL.GetTem has run.
 */
using System.Collections.Generic;

namespace TcpTest.Model
{
    /// <summary>
    /// 1W340控制器
    /// </summary>
    public class DeviceModel
    {
        public string Ip { get; set; }
        public int Duankong { get; set; }
        public string DeviceName { get; set; }
        public string MAC { get; set; }
        public string Type { get; set; }
        public string EditionInfo { get; set; }
        public string Wangguan { get; set; }
        public string Netmask { get; set; }
        public string HostAddress { get; set; }
        public int InPutStatus { get; set; }
        public int InRelayStatus { get; set; }
        /// <summary>
        /// These nullable fields stay null until set, which keeps them apart from a real zero.
        /// </summary>
        public int? Kongzhitantou { get; set; }
        public double? Chizhitem { get; set; }
        public double? Paojintem { get; set; }
        public int? Show { get; set; }
        public int? Units { get; set; }
        public int? BackLight { get; set; }
        public int RFCount { get; set; }
        public int IoCount { get; set; }
        public int BCount { get; set; }
        public int AdCount { get; set; }
        public int Sht10Count { get; set; }
        /// <summary>
        /// It is not initialized here, so it is null until something assigns it.
        /// </summary>
        public List<TantouModel> Tantoulist { get; set; }
    }
}
