using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using _1W340;
using Device1W340;
using TcpTest.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _1W340.Tests
{
    /// <summary>Stand-ins started from the device files, the program's static state cleared after each test.</summary>
    public class Rig : IDisposable
    {
        /// <summary>
        /// Distinct loopback addresses let several listeners share one port, as Scripted does with
        /// 5200.
        /// </summary>
        public const string B = "127.0.0.2", C = "127.0.0.3";
        readonly List<Controller> controllers = new List<Controller>();

        public Controller Start(string file)
        {
            // The device file is resolved against the test output directory, so it must be copied
            // there.
            Controller c = new Controller(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
            c.Start();
            // Recorded so Dispose stops it even when the test fails.
            controllers.Add(c);
            return c;
        }

        public static DeviceModel Add(string ip)
        {
            string msg = "";
            // Any message from Add is discarded; a null device fails the test here.
            DeviceModel d = AddDevice.Add(ip, "Room " + ip, ref msg);
            Assert.NotNull(d);
            return d;
        }

        /// <summary>A controller at ip, connected as DBHerpal.sockets[ip], that answers the commands it gets in turn with the replies given
        /// (null: no answer) and takes no other connection. Returns the commands, as text.</summary>
        public static List<string> Scripted(string ip, params byte[][] replies)
        {
            List<string> commands = new List<string>();
            // The listener must be bound before GetSocket connects. AcceptSocket then blocks until
            // that connection arrives, and stopping the listener right after refuses any other
            // connection.
            TcpListener listener = new TcpListener(IPAddress.Parse(ip), 5200);
            listener.Start();
            // Replaces any socket already stored for ip.
            DBHerpal.sockets[ip] = DBHerpal.GetSocket(ip, 5200);
            Socket device = listener.AcceptSocket();
            listener.Stop();
            // A background thread does not keep the test process alive if a command never arrives.
            new System.Threading.Thread(() =>
            {
                try
                {
                    byte[] buffer = new byte[1024];
                    // One Receive per reply, so the thread stops reading after the last reply. A
                    // null entry still consumes one command.
                    foreach (byte[] reply in replies)
                    {
                        // Receive returns whatever bytes are buffered, so one entry is one read,
                        // not necessarily one command.
                        int n = device.Receive(buffer);
                        // The caller may read the list while this thread appends to it.
                        lock (commands)
                            commands.Add(Encoding.ASCII.GetString(buffer, 0, n));
                        if (reply != null)
                            device.Send(reply);
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return commands;
        }

        public static T Ctl<T>(Control form, string name) where T : Control
        {
            // The search recurses into tab pages and panels. Single throws if the name is missing
            // or repeated, and the cast throws on the wrong control type.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Runs act; every modal window it opens is handed to inspect, then closed. Returns the message boxes' texts.</summary>
        public static List<string> Modal(Action act, Action<Form> inspect = null)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal dialog pumps messages, so
            // ticks still fire while act is blocked in ShowDialog.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // The array is a snapshot because closing a form changes OpenForms during the
                // loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // Message boxes are recognised by a private msgbox_text field. Other modal
                    // forms go to inspect.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        texts.Add((string)text.GetValue(f));
                    else if (inspect != null)
                        inspect(f);
                    // Closing the form ends its ShowDialog, so act resumes.
                    f.Close();
                }
            };
            t.Start();
            try
            {
                act();
            }
            finally
            {
                // Disposed in finally so the timer stops even if act throws.
                t.Dispose();
            }
            return texts;
        }

        public void Dispose()
        {
            foreach (Controller c in controllers)
                c.Stop();
            // Closes every stored socket, including those from Scripted and from added devices.
            foreach (System.Net.Sockets.Socket s in DBHerpal.sockets.Values)
                s.Close();
            DBHerpal.sockets.Clear();
            ArryModel.devicelist.Clear();
        }
    }
}
