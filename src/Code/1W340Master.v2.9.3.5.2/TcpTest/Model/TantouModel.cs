/*
 * Holds one probe's identity, type and latest values. TantouType decides whether the form prints
 * Tem, Hum or Iostate.
 */
namespace TcpTest.Model
{
    /// <summary>
    /// 探头
    /// </summary>
    public class TantouModel
    {
        public string TantouId { get; set; }
        public string Tantouname { get; set; }
        public string TantouType { get; set; }
        public string ProbeUserName { get; set; }
        public double Tem { get; set; }
        public double Temxiaoyan { get; set; }
        /// <summary>
        /// Null means no humidity was read.
        /// </summary>
        public double? Hum { get; set; }
        public double HumCalib { get; set; }
        /// <summary>
        /// Each probe starts with its own array of four zeros.
        /// </summary>
        public double[] Adxiaoyan { get; set; } = new double[4];
        public string Iobanbei { get; set; }
        public int Iostate { get; set; }
        public int Shetemperrornum { get; set; }
        public int Shhumerrornum { get; set; }
    }
}
