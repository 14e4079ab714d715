/*
 * Shares one socket per controller IP and opens TCP connections for it. GetSocket waits at most
 * 2000 ms for the connect. On a timeout or any error it returns the socket unconnected instead of
 * throwing, so callers must check Connected.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace _1W340
{
    public class DBHerpal
    {
        /// <summary>
        /// 控制器IP对应的连接
        /// </summary>
        public static Dictionary<string, Socket> sockets = new Dictionary<string, Socket>();

        /// <summary>
        /// 连接控制器，连接失败时返回未连接的socket
        /// </summary>
        public static Socket GetSocket(string ip, int port)
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IAsyncResult r = s.BeginConnect(IPAddress.Parse(ip), port, null, null);
                if (r.AsyncWaitHandle.WaitOne(2000))
                    s.EndConnect(r);
            }
            catch (Exception)
            {
            }
            return s;
        }
    }
}
