// Stand-in for the 1W340 controller: a TCP server that speaks the controller's protocol as
// TcpTest.ADL.IpDAL speaks it, for one controller read from a device file. Not the real firmware.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Device1W340
{
    public class Controller
    {
        class Probe
        {
            public byte[] Rom;
            public int Group, Bit;
            public double Tem, Hum;
            public byte State;
            public byte[] Calib;
        }

        static readonly string[] Keys = { "device netmask", "device gateway", "host ipaddress", "device ipaddress" };
        static readonly byte[] Ack81 = { 0x81, 0x55, 0x55, 0x55 };

        readonly object sync = new object();
        Dictionary<string, string> current = new Dictionary<string, string>();
        Dictionary<string, string> pending, saved;
        readonly string mac, firmware;
        readonly int port = 5200;
        byte input, relay, lcd;
        byte[] control = new byte[5];
        readonly List<Probe> ds = new List<Probe>(), ad = new List<Probe>(), pio = new List<Probe>(), fm = new List<Probe>(), sh = new List<Probe>();
        TcpListener listener;
        readonly List<Socket> clients = new List<Socket>();

        public Controller(string file)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            foreach (string raw in File.ReadAllLines(file))
            {
                string[] f = raw.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 2)
                    continue;
                switch (f[0])
                {
                    case "ip": current["device ipaddress"] = f[1]; break;
                    case "netmask": current["device netmask"] = f[1]; break;
                    case "gateway": current["device gateway"] = f[1]; break;
                    case "host": current["host ipaddress"] = f[1]; break;
                    case "port": port = int.Parse(f[1]); break;
                    case "mac": mac = f[1]; break;
                    case "firmware": firmware = f[1]; break;
                    case "input": input = byte.Parse(f[1]); break;
                    case "DS18B20": ds.Add(new Probe { Rom = Rom(f[1]), Tem = double.Parse(f[2], inv), Calib = new byte[1] }); break;
                    case "AD": ad.Add(new Probe { Rom = Rom(f[1]), Calib = new byte[4] }); break;
                    case "PIO": pio.Add(new Probe { Rom = Rom(f[1]), State = Convert.ToByte(f[2], 16) }); break;
                    case "FM75": fm.Add(new Probe { Group = int.Parse(f[1]), Bit = int.Parse(f[2]), Tem = double.Parse(f[3], inv), Calib = new byte[1] }); break;
                    case "SH10": sh.Add(new Probe { Bit = int.Parse(f[1]), Tem = double.Parse(f[2], inv), Hum = double.Parse(f[3], inv), Calib = new byte[2] }); break;
                }
            }
            fm.Sort((a, b) => (a.Group * 8 + a.Bit).CompareTo(b.Group * 8 + b.Bit));
            sh.Sort((a, b) => a.Bit.CompareTo(b.Bit));
            pending = new Dictionary<string, string>(current);
            saved = new Dictionary<string, string>(current);
        }

        static byte[] Rom(string id)
        {
            return id.Split('-').Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        /// <summary>Listens on the device's address; prints it.</summary>
        public void Start()
        {
            lock (sync)
            {
                IPAddress ip = IPAddress.Parse(current["device ipaddress"]);
                if (!IPAddress.IsLoopback(ip))
                    throw new ArgumentException("the stand-in listens on a loopback address only: " + ip);
                TcpListener l = new TcpListener(ip, port);
                l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                l.Start();
                listener = l;
                new Thread(() => Accept(l)) { IsBackground = true }.Start();
                Console.WriteLine("1W340 stand-in ({0}) listening on {1}:{2}", firmware, ip, port);
            }
        }

        /// <summary>Stops listening and drops every connection.</summary>
        public void Stop()
        {
            lock (sync)
            {
                listener.Stop();
                DropClients();
            }
        }

        void DropClients()
        {
            foreach (Socket c in clients.ToArray())
            {
                try
                {
                    c.LingerState = new LingerOption(true, 0);
                    c.Close();
                }
                catch (Exception)
                {
                }
            }
            clients.Clear();
        }

        void Accept(TcpListener l)
        {
            try
            {
                while (true)
                {
                    Socket c = l.AcceptSocket();
                    lock (sync)
                        clients.Add(c);
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        void Serve(Socket c)
        {
            byte[] buf = new byte[1024];
            try
            {
                int n;
                while ((n = c.Receive(buf)) > 0)
                {
                    byte[] answer;
                    lock (sync)
                        answer = Answer(buf.Take(n).ToArray());
                    if (answer != null)
                        c.Send(answer);
                }
            }
            catch (Exception)
            {
            }
            lock (sync)
                clients.Remove(c);
            c.Close();
        }

        byte[] Answer(byte[] cmd)
        {
            try
            {
                return cmd[0] == 0xBB ? Binary(cmd) : Text(Encoding.ASCII.GetString(cmd));
            }
            catch (Exception)
            {
                return null;
            }
        }

        byte[] Text(string cmd)
        {
            string answer = null;
            if (cmd == "call obtafen!")
                answer = "enter config state.";
            else if (cmd == "bye obtafen!")
                answer = "exit config state.";
            else if (cmd == "display configs!")
                answer = "MAC:" + mac + "\r\n" + string.Concat(Keys.Select(k => k + ":" + current[k] + "\r\n")) + "firmware:" + firmware + "\r\n";
            else if (cmd.StartsWith("set ") && Keys.Contains(cmd.Substring(4).Split(':')[0]))
            {
                pending[cmd.Substring(4).Split(':')[0]] = cmd.Substring(cmd.IndexOf(':') + 1).Trim();
                answer = "set ok.";
            }
            else if (cmd == "save configs!")
            {
                saved = new Dictionary<string, string>(pending);
                answer = "save ok.";
            }
            else if (cmd == "device reset!")
            {
                // the saved settings take effect: listen again, then drop every connection at once
                listener.Stop();
                current = new Dictionary<string, string>(saved);
                pending = new Dictionary<string, string>(saved);
                Start();
                DropClients();
            }
            return answer == null ? null : Encoding.ASCII.GetBytes(answer);
        }

        static byte[] Read(int cmd, int sub, int n, IEnumerable<byte> data)
        {
            return new byte[] { 0xBB, (byte)cmd, (byte)sub, (byte)n }.Concat(data).Concat(new byte[] { 0xFF }).ToArray();
        }

        static byte[] Word(int value)
        {
            return new[] { (byte)((value >> 8) & 0xFF), (byte)(value & 0xFF) };
        }

        static byte Mask(IEnumerable<Probe> probes)
        {
            return (byte)probes.Aggregate(0, (m, p) => m | 1 << p.Bit);
        }

        /// <summary>FM75: whole degrees of |t| (0x100 less that below zero), sixteenths in the high nibble.</summary>
        static byte[] Fm75(double t)
        {
            double abs = Math.Abs(t);
            int whole = (int)Math.Floor(abs);
            int frac = Math.Min(15, (int)Math.Round((abs - whole) * 16));
            return new[] { (byte)((t < 0 ? 0x100 - whole : whole) & 0xFF), (byte)(frac << 4) };
        }

        /// <summary>The raw SH10 humidity word that the client's GetHUM turns back into rh at t.</summary>
        static int HumWord(double t, double rh)
        {
            double a = -2.8e-6, b = 0.0405 + (t - 25) * 8e-5, c = -4 + (t - 25) * 0.01 - rh;
            return Math.Max(0, Math.Min(0xFFFF, (int)Math.Round((-b + Math.Sqrt(b * b - 4 * a * c)) / (2 * a))));
        }

        byte[] Binary(byte[] cmd)
        {
            IEnumerable<Probe> group1 = fm.Where(p => p.Group == 1), group2 = fm.Where(p => p.Group == 2);
            switch (cmd[1] << 8 | cmd[2])
            {
                case 0x8400: return Read(0x84, 0, ds.Count, ds.SelectMany(p => p.Rom));
                case 0x8401: return Read(0x84, 1, ad.Count, ad.SelectMany(p => p.Rom));
                case 0x8402: return Read(0x84, 2, pio.Count, pio.SelectMany(p => p.Rom));
                case 0x8403: return Read(0x84, 3, fm.Count, new byte[] { 0, Mask(group1), 0, Mask(group2) });
                case 0x8404: return Read(0x84, 4, sh.Count, new byte[] { 0, Mask(sh) });
                case 0x8000:
                    // the controller applies the DS18B20 calibration (high nibble, signed whole degrees)
                    return Read(0x80, 0, ds.Count, ds.SelectMany(p => Word((int)Math.Round(p.Tem * 16) + ((sbyte)p.Calib[0] >> 4) * 16)));
                case 0x8001: return Read(0x80, 1, ad.Count, ad.SelectMany(p => new byte[2]));
                case 0x8002: return Read(0x80, 2, pio.Count, pio.SelectMany(p => new byte[] { 0, p.State }));
                case 0x8003: return Read(0x80, 3, 2, new[] { input, relay });
                case 0x8004: return Read(0x80, 4, fm.Count, fm.SelectMany(p => Fm75(p.Tem)));
                case 0x8005: return Read(0x80, 5, sh.Count, sh.SelectMany(p => Word((int)Math.Round((p.Tem + 40) * 100)).Concat(Word(HumWord(p.Tem, p.Hum)))));
                case 0x8302:
                    relay = cmd[4];
                    return new byte[] { 0x83, 0x55, 0x55, 0x55 };
                case 0x8200: return Read(0x82, 0, ds.Count, ds.Select(p => p.Calib[0]));
                case 0x8203: return Read(0x82, 3, ad.Count, ad.SelectMany(p => p.Calib));
                case 0x8205:
                    List<Probe> g = (cmd[4] == 0 ? group1 : group2).ToList();
                    return Read(0x82, 5, g.Count, g.Select(p => p.Calib[0]));
                case 0x8206: return Read(0x82, 6, sh.Count, sh.SelectMany(p => p.Calib));
                case 0x8204: return Read(0x82, 4, 5, control);
                case 0x8207: return Read(0x82, 7, 1, new[] { lcd });
                case 0x8100:
                    ds[cmd[4]].Calib[0] = cmd[5];
                    return Ack81;
                case 0x8103:
                    Array.Copy(cmd, 5, ad[cmd[4]].Calib, 0, 4);
                    return Ack81;
                case 0x8105:
                    (cmd[4] < 8 ? group1.ElementAt(cmd[4]) : group2.ElementAt(cmd[4] - 8)).Calib[0] = cmd[5];
                    return Ack81;
                case 0x8106:
                    Array.Copy(cmd, 5, sh[cmd[4]].Calib, 0, 2);
                    return Ack81;
                case 0x8104:
                    control = cmd.Skip(5).Take(5).ToArray();
                    return Ack81;
                case 0x8107:
                    lcd = cmd[4];
                    return Ack81;
            }
            return null;
        }
    }
}
