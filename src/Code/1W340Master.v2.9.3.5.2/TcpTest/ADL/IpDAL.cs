using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TcpTest.Model;
using System.Net.Sockets;
using System.Security.Cryptography;
using _1W340;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace TcpTest.ADL
{
    /// <summary>
    /// Static helpers only: apart from the two counters the class keeps no state of its own and
    /// fetches each socket from DBHerpal.sockets by the device's IP, so most methods assume an
    /// entry for that IP already exists when they are called.
    /// </summary>
    public class IpDAL
    {
        /// <summary>
        /// Shared tally of poll attempts: GetTemdata adds one per call and Connection adds one for
        /// each reconnect whose socket is not connected; nothing in this class reads or resets it.
        /// </summary>
        public static int conncount;
        /// <summary>
        /// Shared tally of successful GetTem calls, raised once when a poll succeeds directly or
        /// recovers through Connection; only ever incremented here.
        /// </summary>
        public static int truecount;

        /// <summary>
        /// 获取led配置
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetLCDConfigs(DeviceModel devicemodel)
        {
           
            // Read command bb 82 07; the reply is expected to be six bytes long with the
            // configuration byte at index 4.
            byte[] bytes = { Convert.ToByte("bb", 16), Convert.ToByte("82", 16), Convert.ToByte("07", 16) };
            // Up to two attempts: an exchange that throws calls AddDevice.CkeckSocket and tries
            // again, while a completed exchange breaks out whether or not the reply had six bytes.
            // The socket is looked up in the dictionary again at the top of each pass.
            for (int j = 0; j < 2; j++)
            {
                Socket s = DBHerpal.sockets[devicemodel.Ip];
                // The 5-second timeout makes a silent device end Receive with an exception, which
                // the catch below treats as a failed attempt.
                s.ReceiveTimeout = 5000;
                // When the socket is not connected nothing is sent and no break happens, so the
                // second pass just checks the same dictionary entry again.
                if (s.Connected)
                { 
                    try
                    {
                        // The full receive buffer is allocated, and then only the a bytes actually
                        // read are copied into tem, so tem.Length below is the real reply length.
                        byte[] tepbytes = new byte[s.ReceiveBufferSize];

                        s.Send(bytes, bytes.Length, SocketFlags.None);
                        // Only one Receive is made after this pause, so the reply is whatever has
                        // arrived by then, up to the buffer size.
                        Thread.Sleep(100);
                        int a = s.Receive(tepbytes);

                        byte[] tem = new byte[a];
                        for (int p = 0; p < a; p++)
                        {
                            tem[p] = tepbytes[p];
                        }
                        if (tem.Length == 6)
                        {
                            byte t = tem[4];
                            // GetBits returns bits least significant first and only as many as the
                            // value needs, so they are copied into an eight-slot array padded with
                            // '0': a1[n] is bit n. Example: a config byte of 0x0B gives
                            // '1','1','0','1', so show = 1, led = 1, keypad = 0, backlight = 1 and
                            // units = 1.
                            char[] c = GetBits(t);//取出配置单字节
                            char[] a1 = { '0', '0', '0', '0', '0', '0', '0', '0' };
                            for (int q = 0; q < c.Length; q++)
                            {
                                a1[q] = c[q];
                            }
                            int units = 0;
                            // Bit 0 is the display setting, read as 0 or 1.
                            int show = Convert.ToInt32(a1[0].ToString());
                            int led = 0;
                            int keypad = 0;
                            if (a1[1] == '1')
                            {
                                led = 1;
                                //显示
                            }
                            else
                            {
                                led = 0;
                            }
                            if (a1[2] == '1')
                            {
                                keypad = 2;
                            }
                            else
                            {
                                keypad = 0;
                            }
                            // Bits 1 and 2 are recombined into one backlight value from 0 to 3,
                            // with bit 1 worth 1 and bit 2 worth 2. This is the same field that
                            // SetLCDConfigs writes as backline << 1.
                            int backline = led + keypad;
                            // Bit 3 is the units flag; bits 4–7 are not read.
                            units = Convert.ToInt32(a1[3].ToString());
                            devicemodel.Show = show;
                            devicemodel.BackLight = backline;
                            devicemodel.Units = units;
                        }
                    }
                    catch (Exception)
                    {
                        // Any send, receive or parse exception passes the IP to
                        // AddDevice.CkeckSocket and moves on to the next pass; after a second
                        // failure the model keeps its previous values.
                        AddDevice.CkeckSocket(devicemodel.Ip);
                        continue;
                    }
                    break;
                }
            }
            
        }
        /// <summary>
        /// 设置LED配置
        /// </summary>
        /// <param name="device"></param>
        /// <param name="show">设置LED显示的内容</param>
        /// <param name="units">报警灯状态</param>
        /// <param name="backline">LED背光状态</param>
        /// <returns></returns>
        public static bool SetLCDConfigs(DeviceModel device, int show, int units, int backline)
        {
            bool state=true;
            // Packs the three settings into one byte: units in bit 3, backline in bits 1–2 and
            // show in bit 0. Example: show 1, backline 2 and units 1 give 8 | 4 | 1 = 13 (0x0D). A
            // result above 255, such as units ≥ 32, makes Convert.ToByte throw before anything is
            // sent, and a value such as backline 4 is OR-ed into the neighbouring units bit.
            byte data = Convert.ToByte(units << 3 | backline << 1 | show);
            // Write command: bb 81 07 01, then the packed byte, then ff.
            byte[] b = { Convert.ToByte("bb", 16), Convert.ToByte("81", 16), Convert.ToByte("07", 16), Convert.ToByte("01", 16), data, Convert.ToByte("ff", 16) };
            // Expected acknowledgement prefix 81 55 55 55.
            byte[] b1 = { Convert.ToByte("81", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16) };
       
            Socket s = DBHerpal.sockets[device.Ip];
            s.ReceiveTimeout = 5000;
            if (s.Connected)
            {
                try
                {
                    byte[] tempa = new byte[s.ReceiveBufferSize];
                    s.Send(b, b.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    int a = s.Receive(tempa);

                    byte[] tem = new byte[a];
                    for (int i = 0; i < a; i++)
                    {
                        tem[i] = tempa[i];
                    }
                    // The acknowledgement is compared only when exactly five bytes arrive; in that
                    // case its first four bytes must match b1, or state becomes false.
                    if (tem.Length == 5)
                    {
                        for (int i = 0; i < b1.Length; i++)
                        {
                            if (tem[i] != b1[i])
                            {
                                state = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure marks the result false, passes the IP to AddDevice.CkeckSocket and
                    // shows the exception text in a modal message box, which blocks the calling
                    // thread until it is closed.
                    state = false;
                    AddDevice.CkeckSocket(device.Ip);
                    MessageBox.Show(ex.Message);
                    
                }
                

                // The model takes the new values only after a successful exchange, so after a
                // failure it keeps the last values that were read or set.
                if (state)
                {
                    device.Show = show;
                    device.BackLight = backline;
                    device.Units = units;

                }
            }
            else { state = false; }

            return state;

        }


        /// <summary>
        /// 获取设备继电器和输入口状态
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetDeviceState(DeviceModel devicemodel)
        {   
            // Status command bb 80 03; bytes 4 and 5 of the reply hold the input status and the
            // relay status.
            byte[] bytes = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("03", 16) };
            Socket s = DBHerpal.sockets[devicemodel.Ip];
            s.ReceiveTimeout = 5000;
            if (s.Connected)
            {

               
                byte[] a1 = new byte[s.ReceiveBufferSize];
                s.Send(bytes, bytes.Length, SocketFlags.None);
                Thread.Sleep(100);

                int a = 0;
                try
                {

                    a = s.Receive(a1);

                }
                catch (Exception)
                {

                    // A receive failure falls back to connection, which reconnects and resends the
                    // same command. Here a stays 0, so the old socket's buffer is not parsed.
                    connection(devicemodel, bytes);
                
                }
                // Any non-empty reply is parsed without a length check. Bytes 4 and 5 come from
                // the zero-filled full-size buffer, so a short reply yields 0 rather than an
                // exception.
                if (a > 0)
                {

                    devicemodel.InPutStatus = Convert.ToInt32(a1[4]);
                    devicemodel.InRelayStatus = Convert.ToInt32(a1[5]);
                }
            }
            else
            { connection(devicemodel, bytes); }

        }


        /// <summary>
        /// Reconnect path for GetDeviceState. Up to three times it asks DBHerpal.GetSocket for a
        /// new socket to devicemodel.Ip on port Duankong and resends bytes. On the first non-empty
        /// reply it stores the input and relay status and swaps the new socket into the dictionary.
        /// A receive exception moves on to the next attempt; if all three fail, the model and the
        /// dictionary are left as they were.
        /// </summary>
        public static  void  connection(DeviceModel devicemodel, byte[] bytes)
        {

           
            for (int i = 0; i < 3; i++)
            {
                Socket s = DBHerpal.GetSocket(devicemodel.Ip, devicemodel.Duankong);
                // Short wait after connecting, before the Connected check.
                Thread.Sleep(100);
                if (s.Connected)
                {

                    byte[] a1 = new byte[s.ReceiveBufferSize];
                    // No ReceiveTimeout is set on this socket, so how long Receive waits depends
                    // on how GetSocket configured it.
                    s.Send(bytes, bytes.Length, SocketFlags.None);
                    int a = 0;
                    try
                    {

                        a = s.Receive(a1);

                    }
                    catch (Exception)
                    {
                        continue;

                    }
                    if (a > 0)
                    {

                        devicemodel.InPutStatus = Convert.ToInt32(a1[4]);
                        devicemodel.InRelayStatus = Convert.ToInt32(a1[5]);
                        // Remove then Add puts the working socket under the same IP key; the old
                        // socket object is dropped from the dictionary without being closed here.
                        DBHerpal.sockets.Remove(devicemodel.Ip);
                        DBHerpal.sockets.Add(devicemodel.Ip, s);
                        break;
                    }
                }

            }
        }



       

        /// <summary>
        /// 根据ip取设备
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static DeviceModel GetDeviceModelByIp(string ip)
        {
            // Linear search of ArryModel.devicelist by exact string match: returns the first
            // device with that Ip, or null when none matches.
            foreach (var item in ArryModel.devicelist)
            {
                if (item.Ip == ip)
                {
                    return item;
                }
              
            }
            return null;
        }


        /// <summary>
        /// 上传探头与其状态值的方法 (废弃了，现在这个功能由getTem来完成)
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void Getdevicestate(DeviceModel devicemodel)
        {
        }


        /// <summary>
        /// 获取SH10
        /// </summary>
        /// <param name="socket"></param>
        public static void GetSht10(Socket socket, List<TantouModel> tantoulist,ref int Sht10Count)
        {
            // Command bb 84 04; a seven-byte reply carries the SH10 count at index 3 and a
            // presence bitmap at index 5.
            byte[] sht10packet = { Convert.ToByte("bb", 16), Convert.ToByte("84", 16), Convert.ToByte("04", 16) };
            // No ReceiveTimeout is set here; the caller's socket settings apply.
            if (socket.Connected)
            {

                // Exceptions are swallowed, so a failed read adds no SH10 probes and leaves
                // Sht10Count as it was passed in.
                try
                {
                    byte[] temp = new byte[socket.ReceiveBufferSize];
                    socket.Send(sht10packet, sht10packet.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    int a = socket.Receive(temp);

                    byte[] tem = new byte[a];
                    for (int i = 0; i < a; i++)
                    {
                        tem[i] = temp[i];
                    }

                    if (tem.Length == 7)//如果回来的数据长度为7，才进行数据的解析操作
                    {
                        // The count is taken from the device and written through the ref
                        // parameter, even if it differs from the number of bits set below.
                        Sht10Count = tem[3];//SHT10个数
                        // Each set bit of byte 5 adds one SH10 probe whose id is the bit position
                        // and whose name is H followed by that position. Example: 0x05 sets bits 0
                        // and 2, giving probes H0 and H2 with ids 0 and 2. Probes are appended to
                        // the caller's list in bit order.
                        char[] sht10tem = GetBits(tem[5]);
                        int sht10sum = 0;
                        foreach (var temchar in sht10tem)
                        {
                            if (temchar == '1')
                            {
                                TantouModel tantou = new TantouModel();
                                tantou.TantouId = sht10sum.ToString();
                                tantou.Tantouname = "H" + sht10sum;
                                tantou.TantouType = "SH10";
                                tantoulist.Add(tantou);
                            }
                            sht10sum++;
                        }

                    }
                }
                catch (Exception)
                {
                    
                   
                }
                
            }
            

        }


          /// <summary>
        /// 获取探头状态
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetTantou(DeviceModel devicemodel)
        {
            // Commands bb 84 00, 01 and 02 are queued in arralist and answered with 8-byte probe
            // records. bb 84 03 (b4) is not queued: it is sent first on its own and yields the
            // FM75 probes.
            byte[] b1 = { Convert.ToByte("bb", 16), Convert.ToByte("84", 16), Convert.ToByte("00", 16) };
            
            byte[] b2 = { Convert.ToByte("bb", 16), Convert.ToByte("84", 16), Convert.ToByte("01", 16) };
            byte[] b3 = { Convert.ToByte("bb", 16), Convert.ToByte("84", 16), Convert.ToByte("02", 16) };
            byte[] b4 = { Convert.ToByte("bb", 16), Convert.ToByte("84", 16), Convert.ToByte("03", 16) };

            ArrayList arralist = new ArrayList();
            arralist.Add(b1);
            arralist.Add(b2);
            arralist.Add(b3);
            List<TantouModel> tantoulist = new List<TantouModel>();
            Socket s = DBHerpal.sockets[devicemodel.Ip];
            s.ReceiveTimeout = 5000;

            // Per-type counters written back to the model at the end: tcount counts AD records,
            // dcount counts DS18B20 records and iocount counts PIO records.
            int tcount = 0;
            int dcount = 0;
            int iocount = 0;
            int Sht10Count = 0;  //SHT10 温湿度传感器个数

            
            // When the socket is not connected, no discovery runs, and the empty list and zero
            // counts assigned below replace the device's existing probes.
            if (s.Connected)
            {
                int a;
                byte[] a1 = new byte[s.ReceiveBufferSize];

                try
                {
                    s.Send(b4, b4.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    a = s.Receive(a1);

                    byte[] ta1 = new byte[a];
                    for (int i = 0; i < a; i++)
                    {
                        ta1[i] = a1[i];
                    }
                    // Only a nine-byte reply is parsed: byte 3 is stored as RFCount, and bytes 5
                    // and 7 are bitmaps of FM75 probes in two groups.
                    if (ta1.Length == 9)
                    {
                        devicemodel.RFCount = Convert.ToInt16(ta1[3]);

                        byte[] bversion = { ta1[5], ta1[7]};
                        int i=0;
                        // i numbers the group (1 for byte 5, 2 for byte 7) and count is the bit
                        // position, so each set bit yields a probe named F{bit}-{group} with id
                        // {bit}. Example: byte 5 = 0x03 gives F0-1 and F1-1. Ids repeat between
                        // the two groups; GetFMModellist tells them apart by the -1 or -2 suffix
                        // of the name.
                        foreach (var bt in bversion)
                        {
                            i++;
                            char[] tempchar = GetBits(bt);
                            int count = 0;//获取当前循环的位数
                            foreach (var tmchar in tempchar)
                            {
                                
                                if (tmchar == '1')
                                {

                                    TantouModel tm1 = new TantouModel();
                                    tm1.TantouId = count.ToString();
                                    tm1.Tantouname = "F" + count +"-"+i;
                                    tm1.TantouType = "FM75";
                                    tantoulist.Add(tm1);

                                }
                                count++;
                            }
                        }
                    

                    }
                }
                catch (Exception)
                {
                    
                    
                }

               //Sht10

                GetSht10(s, tantoulist, ref Sht10Count);

                // 读取其他信息
                foreach (var bytes in arralist)
                {
                    // The three record commands are sent in turn on the same socket after the SH10
                    // query, so the finished list holds FM75 probes first, then SH10 probes, then
                    // records in command order.
                    byte[] bttemp = (byte[])bytes;
                    byte[] a11 = new byte[s.ReceiveBufferSize];
                    s.Send(bttemp, bttemp.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    int tem = 0;
                    try
                    {

                        tem = s.Receive(a11);

                    }
                    catch (Exception)
                    {
                        // A receive failure abandons discovery: the return skips the final
                        // assignments, so the model keeps its previous probe list and counts.
                        return;

                    }
                    //读取的时候如果读到发光端个数==0直接跳到下一个循环
                    if (Convert.ToInt16(a11[3])==0)
                    {
                        // Byte 3 is the record count; zero means this command reports no probes,
                        // so parsing moves to the next command.
                        continue;
                    }
                    // count marks the first byte of the current record and is used to read its
                    // type byte. sum is the record index within this reply and becomes the number
                    // in the probe name.
                    int count = 0;
                    int sum=0;
                    //从第5个字节循环到倒数第五个
                    for (int i = 4; i < tem - 5 && i + 8 <= a11.Length; i+=8)
                    {
                        // Records are 8 bytes long, starting at index 4, and the loop continues
                        // while the start is below tem - 5 and the record fits in the buffer.
                        // Example: a 21-byte reply gives starts 4 and 12 (both below 16) and stops
                        // at 20, so two records are read.
                        int begin = i;
                        count = begin;//记录数组开始为至   （一个探头为8位）
                        int end = begin + 8;
                        int isbegin = 0;//设置标识位记录第一个字符
                        TantouModel tantou = new TantouModel();

                        for (; begin < end; begin++)
                        {

                            if (isbegin == 0)
                            {
                                // The first byte of each record selects the type: 40 gives a
                                // DS18B20 named B{sum}, 32 an AD named A{sum}, and 58 a PIO named
                                // P{sum}. Any other value leaves the type and name null, but the
                                // record is still added to the list.
                                if (a11[count] == 40)
                                {
                                    tantou.TantouType = "DS18B20";
                                    tantou.Tantouname = "B" + sum;
                                    dcount++;
                                }
                                if (a11[count] == 32)
                                {
                                    tantou.TantouType = "AD";
                                    tantou.Tantouname = "A" + sum;
                                    tcount++;
                                }
                                if (a11[count] == 58)
                                {
                                    tantou.TantouType = "PIO";
                                    tantou.Tantouname = "P" + sum;
                                    iocount++;

                                }
                                isbegin = 1;

                            }
                            // The record's eight bytes, in decimal and joined with '-', form
                            // TantouId, e.g. 40-1-2-3-4-5-6-7. It starts as null, which string
                            // concatenation treats as empty.
                            if (begin + 1 == end)
                            {
                                tantou.TantouId += a11[begin];
                            }
                            else
                            {
                                tantou.TantouId = tantou.TantouId + a11[begin] + "-";
                            }

                        }
                        sum++;//循环完一组数据就把数量累加1
                        tantoulist.Add(tantou);


                    }

                }

            }
            // The counts and the rebuilt list are written together. Tantoulist is replaced rather
            // than merged, so the model no longer refers to the probe objects from any earlier
            // discovery.
            devicemodel.IoCount = iocount;
            devicemodel.BCount = dcount;
            devicemodel.AdCount = tcount;
            devicemodel.Sht10Count = Sht10Count;
            devicemodel.Tantoulist = tantoulist;


        }
        /// <summary>
        /// Polls readings for every probe type on one socket. arraylist holds five commands whose
        /// positions 0–4 belong to blist (DS18B20), alist (AD), plist (PIO), rlist (FM75) and slist
        /// (SH10), and sum tracks the current position. Commands whose list is empty are skipped.
        /// Reply entries are matched to their list by order, so the lists must keep the discovery
        /// order of Tantoulist. A send or receive exception sets bl to true and moves on; nothing
        /// here sets it back to false.
        /// </summary>
        static   void GetTemdata(ArrayList arraylist, List<TantouModel> blist, List<TantouModel> alist, List<TantouModel> plist, List<TantouModel> rlist, List<TantouModel> slist, Socket clienttest, ref bool bl)
        {
           
            // Counts every polling pass, whether or not it succeeds.
            conncount++;
            int sum = 0;
            foreach (var bytes in arraylist)
            {
              
                byte[] bttemp = (byte[])bytes;
                byte[] ba1 = new byte[clienttest.ReceiveBufferSize];
                int received = 0;
                
                try
                {

                    // Each skip still advances sum, so the position stays aligned with the next
                    // command.
                    if (blist.Count==0&&sum==0)
                    {
                        sum++;
                        continue;
                    }
                    if (alist.Count == 0 && sum == 1)
                    {
                        sum++;
                        continue;
                    }
                     if (plist.Count == 0 && sum == 2)
                    {
                        sum++;
                        continue;
                    }
                     if (rlist.Count == 0 && sum == 3)
                    {
                        sum++;
                        continue;
                    }
                     if (slist.Count == 0 && sum == 4)
                    {
                        sum++;
                        continue;
                    }

                    clienttest.Send(bttemp, bttemp.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    received = clienttest.Receive(ba1);
                }
                catch (Exception)
                {
                    // The failure is reported through bl and the command is skipped; probes of
                    // that type keep their previous readings.
                    bl = true;
                    sum++;
                    continue;

                }
               
                try
                {
                    int j = 0;
                  // Two bytes per probe, starting at index 4, for at most byte-3 entries and only
                  // while both bytes lie inside the received data. j indexes the probe list for
                  // the current type, and the loop stops at the end of that list.
                  for (int f = 0, i = 4; f <ba1[3] && i + 1 < received; f++,i+=2)
                    {
                        TantouModel tantou =null;
                        if (sum == 0)
                        {
                            if (j >= blist.Count)
                            {
                                break;
                            }
                            tantou = blist[j];
                        }
                        if (sum == 1)
                        {
                            if (j >= alist.Count)
                            {
                                break;
                            }
                            tantou = alist[j];
                        }
                        if (sum == 2)
                        {
                            if (j >= plist.Count)
                            {
                                break;
                            }
                            tantou = plist[j];
                        }
                        if (sum == 3)
                        {
                            if (j >= rlist.Count)
                            {
                                break;
                            }
                             tantou = rlist[j];
                        }
                        //获取Sht10数据
                        if (sum == 4)
                        {
                            // SH10 replies use four bytes per probe and are decoded after this
                            // loop.
                            break;
                        }

                        if (sum == 0)
                        {
                            if (tantou.TantouType == "DS18B20")
                            {
                                // A DS18B20 reading is a 16-bit count of 1/16 degree with the sign
                                // in the high byte: a high byte up to 0x07 is positive, otherwise
                                // the value has 65536 subtracted. Example: 01 90 gives 400 ×
                                // 0.0625 = 25.0, and FF F8 gives -(65536 - 65528) × 0.0625 = -0.5.
                                // No calibration offset is added for this type.
                                if (ba1[i] <= 0x07)//判断是否大于0
                                {
                                    tantou.Tem = ((Convert.ToInt32(ba1[i]) * 256) + Convert.ToInt32(ba1[i + 1])) * 0.0625;
                                }
                                else
                                {
                                    tantou.Tem = -1 * ((65536 - ((Convert.ToInt32(ba1[i]) * 256) + Convert.ToInt32(ba1[i + 1])))) * 0.0625;
                                }
                            }
                        }
                        // For AD probes (sum 1) nothing is decoded; only j advances. For PIO the
                        // second byte is kept whole as Iostate. Iobanbei becomes B when bit 2 is
                        // clear and A when bit 0 is clear; A wins if both are clear, and the old
                        // value stays if neither is.
                        if (sum == 2)
                        {
                            if ((ba1[i + 1] & 0x04) == 0)
                            {
                                tantou.Iobanbei = "B";
                            }
                            if ((ba1[i + 1] & 0x01) == 0)
                            {
                                tantou.Iobanbei = "A";
                            }
                            tantou.Iostate = Convert.ToInt32(ba1[i+1]);
                        }

                        if (sum == 3)
                        {
                            if (tantou.TantouType == "FM75")
                            {
                                // FM75: the first byte is whole degrees and the upper nibble of
                                // the second byte counts sixteenths. First bytes up to 0x80 are
                                // treated as positive; larger ones become 256 minus the byte,
                                // negated. Temxiaoyan is added in both cases. Example: 19 80 gives
                                // 25 + 8 × 0.0625 = 25.5, and F6 00 gives -10.
                                if (ba1[i] <= 0x80)//判断是否大于0
                                {
                                    tantou.Tem = ba1[i] + ((ba1[i + 1] >> 4) & 0x0f) * 0.0625 + tantou.Temxiaoyan;// 如果温度第一位大于0则直接将所给的两位字节转换为十进制即可
                                }
                                else
                                {// 如果温度第一位小于二进制
                                    tantou.Tem = -1 * ((Convert.ToDouble(0x100 - ba1[i])) + ((ba1[i + 1] >> 4) & 0x0f) * 0.0625) + tantou.Temxiaoyan;
                                }
                            }
                        }


                        j++;

                    }
                  // SH10 entries are four bytes each (two for temperature, two for humidity) and
                  // are assigned to slist in order, stopping at the end of either the data or the
                  // list.
                  if (sum == 4)
                  {
                      int rrr=0;
                      for (int f = 0, i = 4; f < ba1[3] && i + 3 < received && rrr < slist.Count; f++, i += 4)
                      {
                          TantouModel tantou = slist[rrr];
                          if (tantou.TantouType == "SH10")
                          {
                              //实时温度
                              double temp = 0.0;
                              // Example: bytes 19 64 give 6500 × 0.01 - 40 = 25.0 before the
                              // offset is added.
                              temp = ((ba1[i] * 256 + ba1[i + 1]) * 0.01 - 40) + tantou.Temxiaoyan;
                              //((数据一*256+数据二)*0.01-40)

                              double humgnum = GetHUM(temp, ba1[i + 2], ba1[i + 3]) + tantou.HumCalib;
                              // Readings above 120 are not stored at once. Shetemperrornum counts
                              // them, and only the fourth such reading is stored, after which the
                              // count restarts. An in-range reading is stored directly and does
                              // not clear the count.
                              if (temp > 120)
                              {
                                  tantou.Shetemperrornum += 1;
                                  if (tantou.Shetemperrornum==4)
                                  {
                                      tantou.Tem = temp;
                                      tantou.Shetemperrornum = 0;
                                  }
                                  
                              }
                              else
                              {
                                  tantou.Tem = temp;
                              }
                              // GetHUM clamps humidity to 0.1–100 before HumCalib is added, so
                              // this check is reached when a clamped reading meets a non-negative
                              // calibration. Shhumerrornum applies the same count-to-four rule as
                              // the temperature check.
                              if (humgnum>=100)
                              {
                                  tantou.Shhumerrornum += 1;
                                  if (tantou.Shhumerrornum==4)
                                  {
                                      tantou.Hum = humgnum;
                                      tantou.Shhumerrornum = 0;
                                  }
                              }
                              else
                              {
                                  tantou.Hum = humgnum;
                              }

                          }
                          rrr++;
                      }
                     
                  }
                    // sum advances here, after the reply has been parsed; if an exception is
                    // caught below, sum is left unchanged for the next command.
                    sum++;
                }
                catch (Exception)
                {
                   
                }

            }
        }

        /// <summary>
        /// Turns the two humidity bytes into relative humidity with a temperature correction. huma
        /// = high × 256 + low; a quadratic gives the linear value; then (temp - 25) × (0.01 +
        /// 0.00008 × huma) is added, and the result is clamped to 0.1–100. Example: huma 1000 at 25
        /// °C gives -2.8 + 40.5 - 4 = 33.7.
        /// </summary>
        public static  double GetHUM(double temp,byte humg,byte humd)
        {
            double huma=0.0;
            huma= Convert.ToInt32(humg) * 256 + humd;
            double hum;
            hum = -2.8e-6 * huma * huma + 0.0405 * huma - 4;
            double humgnum= (temp - 25) * (0.01 + 8e-5 * huma) + hum;
                if (humgnum > 100)
                {
                    humgnum = 100;
                }
                if (humgnum < 0.1)
                {
                    humgnum = 0.1;
                }
           

            return humgnum;
        }



        /// <summary>
        /// 仅仅用于循环获取探头状态
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void CheckAlarmTemp(DeviceModel devicemodel)
        {
            // Polls readings the same way GetTem does, but without reconnect handling or counters:
            // if the stored socket is not connected or a command fails, readings simply stay as
            // they were.
            Socket s = DBHerpal.sockets[devicemodel.Ip];
            // Read commands bb 80 00, 01, 02, 04 and 05, in the order GetTemdata expects: DS18B20,
            // AD, PIO, FM75, SH10.
            byte[] b1 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("00", 16) };
            byte[] b2 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("01", 16) };
            byte[] b3 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("02", 16) };
            byte[] b4 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("04", 16) };
            byte[] b5 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("05", 16) };
            ArrayList arralist = new ArrayList();
            arralist.Add(b1);
            arralist.Add(b2);
            arralist.Add(b3);
            arralist.Add(b4);
            arralist.Add(b5);


            bool bl = false;

            List<TantouModel> blist = new List<TantouModel>();
            List<TantouModel> alist = new List<TantouModel>();
            List<TantouModel> plist = new List<TantouModel>();
            List<TantouModel> rlist = new List<TantouModel>();
            List<TantouModel> slist = new List<TantouModel>();

            // Without a discovered probe list there is nothing to poll. The socket is fetched
            // above this check, so the IP must still be in the dictionary.
            if (devicemodel.Tantoulist==null)
            {
                return;
            }
            
            // Splits the probes by type while keeping their Tantoulist order, which is the order
            // that reply entries are matched against.
            foreach (var item in devicemodel.Tantoulist)
            {

                if (item.TantouType == "DS18B20")
                {
                    blist.Add(item);
                }
                if (item.TantouType == "AD")
                {
                    alist.Add(item);
                }
                if (item.TantouType == "PIO")
                {
                    plist.Add(item);
                }
                if (item.TantouType == "FM75")
                {
                    rlist.Add(item);
                }
                if (item.TantouType == "SH10")
                {
                    slist.Add(item);
                }
               


            }
            s.ReceiveTimeout = 5000;

            if (s.Connected)
            {
                GetTemdata(arralist, blist, alist, plist, rlist,slist, s,ref bl);
            }
        }

       

        /// <summary>
        /// 获取探头温度方法
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetTem(DeviceModel devicemodel,ref string msg)
        {
            // Polls readings like CheckAlarmTemp, then handles failure. When any command failed
            // (bl) or the socket is not connected, Connection retries on fresh sockets. A result
            // of 5 means every retry pass was used up, and msg receives a failure text containing
            // the IP; otherwise truecount is incremented. msg is not touched on success.
            Socket s = DBHerpal.sockets[devicemodel.Ip];
            byte[] b1 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("00", 16) };
            byte[] b2 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("01", 16) };
            byte[] b3 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("02", 16) };
            byte[] b4 = { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("04", 16) };
            byte[] b5 =  { Convert.ToByte("bb", 16), Convert.ToByte("80", 16), Convert.ToByte("05", 16) };
            ArrayList arralist = new ArrayList();
            arralist.Add(b1);
            arralist.Add(b2);
            arralist.Add(b3);
            arralist.Add(b4);
            arralist.Add(b5);


            bool bl = false;

            List<TantouModel> blist = new List<TantouModel>();
            List<TantouModel> alist = new List<TantouModel>();
            List<TantouModel> plist = new List<TantouModel>();
            List<TantouModel> rlist = new List<TantouModel>();
            List<TantouModel> slist = new List<TantouModel>();

            if (devicemodel.Tantoulist == null)
            {
                return ;
            }
            
            foreach (var item in devicemodel.Tantoulist)
            {

                if (item.TantouType == "DS18B20")
                {
                    blist.Add(item);
                }
                if (item.TantouType == "AD")
                {
                    alist.Add(item);
                }
                if (item.TantouType == "PIO")
                {
                    plist.Add(item);
                }
                if (item.TantouType == "FM75")
                {
                    rlist.Add(item);
                }
                if (item.TantouType == "SH10")
                {
                    slist.Add(item);
                }
               


            }
            s.ReceiveTimeout = 5000;

            if (s.Connected)
            {
                GetTemdata(arralist, blist, alist, plist, rlist,slist, s,ref bl);
                //其中一个命令下达失败后启用该代码
                if (bl)
                {
                    // A partial failure also goes through Connection, which resends all five
                    // commands, so probes already updated by the first pass are read again.
                    int num = Connection(arralist, blist, alist, plist, rlist,slist,devicemodel);
                    if (num == 5)
                    {
                        msg = "" + devicemodel.Ip + "连接失败";
                    }
                    else
                    {
                        truecount++;
                    }

                }
                else {
                    truecount++;//记录成功个数
                }
            }
            else
            {
                int num = Connection(arralist, blist, alist, plist, rlist,slist, devicemodel);
                if (num==5)
                {
                    msg = "" + devicemodel.Ip + "连接失败";
                }
                else
                {
                    truecount++;
                }
            }
        }


        //连接断掉后再次连接数据
        public static int Connection(ArrayList arraylist, List<TantouModel> blist, List<TantouModel> alist, List<TantouModel> plist, List<TantouModel> rlist, List<TantouModel> slist,DeviceModel devicemodel)
        {
            // b is shared by every pass, and GetTemdata only ever sets it to true, so a pass
            // counts as a success only while no earlier pass in this call has failed.
            bool b = false;
            int destnum = 0;
            // Up to five passes, each with a new socket from DBHerpal.GetSocket for devicemodel.Ip
            // and Duankong. On success the new socket replaces the dictionary entry and the loop
            // breaks before destnum is incremented, so the return value is the number of passes
            // that did not succeed; 5 means none did.
            for (int i = 0; i < 5; i++)
            {
                Socket socket = DBHerpal.GetSocket(devicemodel.Ip, devicemodel.Duankong);
                Thread.Sleep(100);
                if (socket.Connected)
                {
                    GetTemdata(arraylist, blist, alist, plist, rlist,slist, socket, ref b);
                    if (b == false)
                    {
                        DBHerpal.sockets.Remove(devicemodel.Ip);
                        DBHerpal.sockets.Add(devicemodel.Ip, socket);
                        break;
                    }

                }
                else
                {
                    // An unconnected socket counts as a poll attempt in conncount; it is neither
                    // closed nor stored.
                    conncount++;
                }
                destnum++;
            }
            return destnum;

        }




        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void getAllVersion(DeviceModel devicemodel)
        {
            // Reads the device's configuration text and derives the MAC, host address, gateway,
            // netmask and type from it. The dialogue is: call obtafen! (the reply must contain
            // "enter config state."), then display configs! (whose text is parsed below), then bye
            // obtafen! (reply ignored). The full text becomes EditionInfo, which the Update
            // methods later edit in place.
            Socket s = DBHerpal.sockets[devicemodel.Ip];

            #region//新加代码

            string version = "";

            s.ReceiveTimeout = 5000;
            if (s.Connected)
            {
                //进入配置状态
                byte[] b1 = new byte[4000];
                // One 4000-byte buffer is reused for all three replies; each reply must arrive
                // within a single Receive of at most that size.
                int tem = 0;



                byte[] versionpacket1 = Encoding.Default.GetBytes("call obtafen!".ToCharArray());

                try
                {
                    s.Send(versionpacket1, versionpacket1.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    tem = s.Receive(b1);

                }
                catch (Exception)
                {

                    // If entering config state fails, EditionInfo becomes "error" and Type is left
                    // unchanged.
                    devicemodel.EditionInfo = "error";
                    return;
                }

                string returnString = Encoding.ASCII.GetString(b1, 0, tem);

                if (!returnString.Contains("enter config state."))
                {
                    // A device that does not confirm config state gets EditionInfo "error";
                    // neither the display command nor the exit command is sent.
                    version = "error";
                }
                else
                {
                    //获取所有配置信息
                    byte[] versionpacket2 = Encoding.Default.GetBytes("display configs!".ToCharArray());
                    try
                    {
                        s.Send(versionpacket2, versionpacket2.Length, SocketFlags.None);
                        Thread.Sleep(100);
                        tem = s.Receive(b1);

                    }
                    catch (Exception)
                    {

                        // version is still empty at this point, so a failed display leaves
                        // EditionInfo empty and skips the exit command.
                        devicemodel.EditionInfo = version;
                        return;
                    }
                    version += Encoding.ASCII.GetString(b1, 0, tem);


                    string all = version;
                    // Four newlines are appended so that strs always has at least five entries and
                    // indexes 0–4 below stay in range; missing lines read as empty.
                    string[] strs = (all + "\n\n\n\n").Split('\n');//不足五行的回复按空行读
                    // The same entries serve several fields because each label is checked before
                    // its value is used: the MAC is sought in strs[0], the netmask in strs[1] and
                    // strs[2], the gateway in strs[2] and strs[3], and the host address in strs[3]
                    // and strs[4]. Either position therefore works.
                    string mac = strs[2];
                    string wangguan = strs[3];
                    string wmask = strs[1];
                    string hardware = strs[2];
                    string firmware = strs[0];
                    if (firmware.Contains("MAC"))
                    {
                        // Splitting on ':' keeps only the text between the first and second
                        // colons, trimmed.
                        string[] s1 = firmware.Split(':');
                        devicemodel.MAC = s1[1].Trim();


                    }
                    string ip1 = strs[3];
                    string ip2 = strs[4];
                    if (ip1.Contains("host ipaddress:"))
                    {
                        string[] aaaa = ip1.Split(':');
                        devicemodel.HostAddress = aaaa[1].Trim();
                    }
                    // strs[4] is checked after strs[3], so if both carry a host address the later
                    // one wins.
                    if (ip2.Contains("host ipaddress:"))
                    {
                        string[] aaaaa = ip2.Split(':');
                        devicemodel.HostAddress = aaaaa[1].Trim();
                    }


                    string[] wanguan = mac.Split(':');
                    if (wanguan[0].Contains("device gateway"))
                        devicemodel.Wangguan = wanguan[1].Trim();
                    string[] w1 = wangguan.Split(':');
                    if (w1[0].Contains("device gateway"))
                        devicemodel.Wangguan = w1[1].Trim();

                    string[] maxk = wmask.Split(':');
                    string[] maxk1 = hardware.Split(':');
                    if (maxk[0].Contains("device netmask"))
                    {
                        // The netmask is stored untrimmed, unlike the other fields.
                        devicemodel.Netmask = maxk[1];

                    }
                    if (maxk1[0].Contains("device netmask"))
                    {
                        devicemodel.Netmask = maxk1[1];

                    }

                    //退出配置状态
                    byte[] versionpacket3 = Encoding.Default.GetBytes("bye obtafen!".ToCharArray());

                    try
                    {
                        // Leaves config state. Failures here are ignored, and the values parsed
                        // above stay set.
                        s.Send(versionpacket3, versionpacket3.Length, SocketFlags.None);
                        Thread.Sleep(100);
                        tem = s.Receive(b1);
                    }
                    catch (Exception)
                    {

                    }

                    string aa = Encoding.ASCII.GetString(b1, 0, tem);
                }

            }
            else
            {
                version = "error";
            }

            #endregion

            // Type is derived from the firmware marker in the config text; if none of the four
            // markers appears, Type keeps its previous value.
            if (version.Contains("firmware:1W340A"))
            {
                devicemodel.Type = "A";
            }
            else if (version.Contains("firmware:1W340B"))
            {
                devicemodel.Type = "B";
            }
            else if (version.Contains("firmware:1W340C"))
            {
                devicemodel.Type = "C";
            }
            else if (version.Contains("firmware:1W340D"))
            {
                devicemodel.Type = "D";
            }

            devicemodel.EditionInfo = version;
        }





        /// <summary>
        /// 对继电器进行控制
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="state">继电器状态</param>
        /// <returns></returns>
        public static bool Channljidianstate(DeviceModel devicemodel,   int state)
        {
            Socket s = DBHerpal.sockets[devicemodel.Ip];
            // The state is written as its decimal digits and then parsed as hexadecimal, so 1
            // becomes 0x01 and 10 becomes 0x10 (16). A value whose digits exceed 0xFF, such as
            // 256, makes Convert.ToByte throw before anything is sent.
            byte[] _tempcommand = { Convert.ToByte("bb", 16), Convert.ToByte("83", 16), Convert.ToByte("02", 16), Convert.ToByte("01", 16), Convert.ToByte(state.ToString(), 16) };
            bool relaystate = false;
            s.ReceiveTimeout = 5000;
            if (s.Connected)
            {
                //字节控制指令
                byte[] tempresult = new byte[s.ReceiveBufferSize];
                //应当返回的字节数据
                byte[] bytesReturn = { Convert.ToByte("83", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16) };
                byte[] bytesReturn1 = { Convert.ToByte("83", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16), Convert.ToByte("FF", 16) };
                int a = 0;
                try
                {
                    s.Send(_tempcommand, _tempcommand.Length, SocketFlags.None);
                    // The relay command waits 200 ms, twice the usual pause, before reading.
                    Thread.Sleep(200);
                    a = s.Receive(tempresult);

                }
                catch (Exception)
                {
                    return false;
                }

                byte[] a1 = new byte[a];
                // Only the first four bytes of a reply of four or more bytes are kept. A shorter
                // reply leaves a1 shorter than four, and the call returns false.
                if (a >= 4)
                {

                    a1 = new byte[4];
                    for (int i = 0; i < 4; i++)          //取返回的前四字节。
                    {
                        a1[i] = tempresult[i];
                    }
                }


                bool a2 = false;
                // All four bytes must match 83 55 55 55; on success InRelayStatus takes the
                // requested state.
                if (a1.Length == 4)
                {
                    for (int i = 0; i < a1.Length; i++)
                    {
                        if (bytesReturn[i] != a1[i])
                        {
                            a2 = true;

                        }

                    }
                }
                if (!a2)//判断如果返回的数据和应答数据相同则设置成功
                {
                    if (a1.Length == 4)
                    {
                        relaystate = true;

                        devicemodel.InRelayStatus = state;
                    }
                }
            }
            return relaystate;
        }





        /// <summary>
        /// 修改device gateway:
        /// </summary>
        /// <param name="device"></param>
        /// <param name="newgateway"></param>
        /// <returns></returns>
        public static bool UpdateGateway(DeviceModel device, string newgateway)
        {



            // Text configuration dialogue: enter config state, send "set device gateway:" plus the
            // value, save, then reset. Success is returned only from the catch of the reset step,
            // that is, when receiving after "device reset!" throws; if the device answers the
            // reset normally, the method returns false. A failure at any earlier step returns
            // false without sending the remaining commands.
            Socket s = DBHerpal.sockets[device.Ip];
            s.ReceiveTimeout = 5000;
            int length = 0;
            string allstring = "";
            if (s.Connected)
            {
                string result = "set device gateway:" + newgateway;

                //进入配置状态
                byte[] tembyte = new byte[s.ReceiveBufferSize];
                byte[] versionpacket1 = Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    s.Send(versionpacket1, versionpacket1.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);
                }
                catch (Exception)
                {


                    return false;
                }

                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket2 = Encoding.Default.GetBytes(result.ToCharArray());
                try
                {
                    s.Send(versionpacket2, versionpacket2.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket2);

                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);

                byte[] versionpacket3 = Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    s.Send(versionpacket3, versionpacket3.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);

                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket4 = Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    s.Send(versionpacket4, versionpacket4.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket4);

                }
                catch (Exception)
                {

                    // On success, Wangguan and entry index 2 of EditionInfo are rewritten: the
                    // entry becomes its own label, ':', and the new gateway followed by '\r'.
                    device.Wangguan = newgateway;

                    string versionstring = device.EditionInfo;
                    // EditionInfo must already hold at least three '\n'-separated entries, as
                    // getAllVersion produces; otherwise strsarray[2] throws from inside this catch
                    // and the exception reaches the caller.
                    string[] strsarray = versionstring.Split('\n');
                    string temp1 = strsarray[2];
                    string[] temp2 = temp1.Split(':');
                    string gatewaykey = temp2[0];
                    string gatewayvalue = newgateway+"\r";
                    string tempreds = gatewaykey + ":" + gatewayvalue;

                    strsarray[2] = tempreds;
                    string tt = "";
                    // Rejoining appends '\n' after every entry, including the last, so the text
                    // gains one trailing newline per successful call.
                    foreach (var item in strsarray)
                    {
                        tt = tt + item + "\n";


                    }
                    device.EditionInfo = tt;

                    return true;

                }
            }
            return false;

        }

        /// <summary>
        /// 修改网关地址
        /// </summary>
        /// <param name="device"></param>
        /// <param name="Gateway"></param>
        /// <returns></returns>
        public static bool UpdateDeviceGateway(DeviceModel device, string Gateway)
        {


            // Runs the same four-step dialogue as UpdateGateway but updates EditionInfo
            // differently: the exact text "device gateway:" plus the old Wangguan is replaced with
            // the new value. If that text is not found, EditionInfo is unchanged, but Wangguan
            // still takes the new value.
            Socket s = DBHerpal.sockets[device.Ip];
            s.ReceiveTimeout = 5000;
            int length = 0;
            string allstring = "";
            if (s.Connected)
            {
                string result = "set device gateway:" + Gateway;

                //进入配置状态
                byte[] tembyte = new byte[s.ReceiveBufferSize];
                byte[] versionpacket1 = Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    s.Send(versionpacket1, versionpacket1.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);

                }
                catch (Exception)
                {
                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket2 = Encoding.Default.GetBytes(result.ToCharArray());
                try
                {
                    s.Send(versionpacket2, versionpacket2.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket2);

                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);

                byte[] versionpacket3 = Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    s.Send(versionpacket3, versionpacket3.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);

                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket4 = Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    s.Send(versionpacket4, versionpacket4.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket4);

                }
                catch (Exception)
                {
                    string versionstrig = device.EditionInfo;

                    string temp1 = "device gateway:" + device.Wangguan;
                    string temp2 = "device gateway:" + Gateway;

                    versionstrig = versionstrig.Replace(temp1, temp2);
                    device.EditionInfo = versionstrig;
                    device.Wangguan = Gateway;

                    return true;

                }
            }
            return false;

        }



        /// <summary>
        /// 修改device netmask
        /// </summary>
        /// <param name="device"></param>
        /// <param name="netmask"></param>
        /// <returns></returns>
        public static bool UpdateDeviceNetmask(DeviceModel device, string netmask)
        {

            // Runs the same dialogue with "set device netmask:". When the reset step's receive
            // throws, the "device netmask:" text for the old Netmask in EditionInfo is replaced,
            // and Netmask takes the new value even if no text matched.
            Socket s = DBHerpal.sockets[device.Ip];
            s.ReceiveTimeout = 5000;
            int length = 0;
            string allstring = "";
            if (s.Connected)
            {
                string result = "set device netmask:" + netmask;

                //进入配置状态
                byte[] tembyte = new byte[s.ReceiveBufferSize];
                byte[] versionpacket1 = Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    s.Send(versionpacket1, versionpacket1.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);

                }
                catch (Exception)
                {
                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket2 = Encoding.Default.GetBytes(result.ToCharArray());
                try
                {
                    s.Send(versionpacket2, versionpacket2.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket2);

                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);

                byte[] versionpacket3 = Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    s.Send(versionpacket3, versionpacket3.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);

                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket4 = Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    s.Send(versionpacket4, versionpacket4.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket4);

                }
                catch (Exception)
                {
                    string versionstrig = device.EditionInfo;

                    string temp1 = "device netmask:" + device.Netmask;
                    string temp2 = "device netmask:" + netmask;

                    versionstrig = versionstrig.Replace(temp1, temp2);
                    device.EditionInfo = versionstrig;
                    device.Netmask = netmask;

                    return true;

                }
            }
            return false;

        }




        /// <summary>
        /// 修改host ipaddress
        /// </summary>
        /// <param name="device"></param>
        /// <param name="hostip"></param>
        /// <returns></returns>
        public static bool UpdateHostAddress(DeviceModel device, string hostip)
        {

            // Runs the same dialogue with "set host ipaddress:". When the reset step's receive
            // throws, the matching "host ipaddress:" text in EditionInfo is replaced, and
            // HostAddress takes the new value.
            Socket s = DBHerpal.sockets[device.Ip];
            s.ReceiveTimeout = 5000;
            int length = 0;
            string allstring = "";
            if (s.Connected)
            {
                string result = "set host ipaddress:" + hostip;

                //进入配置状态
                byte[] tembyte = new byte[s.ReceiveBufferSize];
                byte[] versionpacket1 = Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    s.Send(versionpacket1, versionpacket1.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);

                }
                catch (Exception)
                {
                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket2 = Encoding.Default.GetBytes(result.ToCharArray());
                try
                {
                    s.Send(versionpacket2, versionpacket2.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket2);

                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);

                byte[] versionpacket3 = Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    s.Send(versionpacket3, versionpacket3.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);
                }
                catch (Exception)
                {

                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket4 = Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    s.Send(versionpacket4, versionpacket4.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(versionpacket4);

                }
                catch (Exception)
                {
                    string versionstring = device.EditionInfo;
                    string temp1 = "host ipaddress:" + device.HostAddress;
                    string temp2 = "host ipaddress:" + hostip;
                    versionstring = versionstring.Replace(temp1, temp2);
                    device.EditionInfo = versionstring;
                    device.HostAddress = hostip;
                    return true;
                }
            }
            return false;

        }



        /// <summary>
        /// 修改ip地址
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="newip"></param>
        /// <returns></returns>
        public static bool UpdateIp(DeviceModel devicemodel, string newip)
        {
            

            // Runs the same dialogue with "set device ipaddress:" and an extra 50 ms pause after
            // each reply. Success, again signalled by the reset step's receive throwing, changes
            // only devicemodel.Ip. EditionInfo is not edited, and DBHerpal.sockets keeps its entry
            // under the old address, while later lookups by devicemodel.Ip use the new one.
            Socket s = DBHerpal.sockets[devicemodel.Ip];
            string allstring = "";
            s.ReceiveTimeout = 5000;
            if (s.Connected)
            {

                byte[] tembyte = new byte[s.ReceiveBufferSize];

                string result = "set device ipaddress:" + newip;

                //进入配置状态

                int length = 0;
                byte[] versionpacket1 = Encoding.Default.GetBytes("call obtafen!".ToCharArray());
                try
                {
                    s.Send(versionpacket1, versionpacket1.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);
                    Thread.Sleep(50);
                }
                catch (Exception)
                {
                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);



                byte[] versionpacket2 = Encoding.Default.GetBytes(result.ToCharArray());
                try
                {
                    s.Send(versionpacket2, versionpacket2.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);
                    Thread.Sleep(50);

                }
                catch (Exception)
                {
                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);

                byte[] versionpacket3 = Encoding.Default.GetBytes("save configs!".ToCharArray());
                try
                {
                    s.Send(versionpacket3, versionpacket3.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);
                    Thread.Sleep(50);
                }
                catch (Exception)
                {
                    return false;

                }
                allstring += Encoding.ASCII.GetString(tembyte, 0, length);


                byte[] versionpacket4 = Encoding.Default.GetBytes("device reset!".ToCharArray());
                try
                {
                    s.Send(versionpacket4, versionpacket4.Length, SocketFlags.None);
                    Thread.Sleep(100);
                    length = s.Receive(tembyte);
                    Thread.Sleep(50);
                }
                catch (Exception)
                {
                    devicemodel.Ip = newip;
                    return true;

                }
            }
            return false;
        }



        /// <summary>
        /// 按名称后缀将FM75探头分为两组
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="FM1"></param>
        /// <param name="FM2"></param>
        public static void GetFMModellist(DeviceModel devicemodel, ref List<TantouModel> FM1, ref List<TantouModel> FM2)
        {
            // Splits FM75 probes into the two groups created by GetTantou using the -1 or -2
            // suffix in their names, keeping Tantoulist order. The lists are only appended to, so
            // callers pass empty ones; Tantoulist must not be null.
            foreach (var item in devicemodel.Tantoulist)
            {
                if (item.TantouType == "FM75")
                {
                    if (item.Tantouname.Contains("-1"))
                    {
                        FM1.Add(item);
                    }
                    if (item.Tantouname.Contains("-2"))
                    {
                        FM2.Add(item);
                    }
                }
            }
        }



        /// <summary>
        /// 根据发送的字节和socket获取返回的字节
        /// </summary>
        /// <param name="clienttest"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static byte[] ReadData(Socket clienttest, byte[] bytes)
        {
            // Returns exactly the bytes of one reply (an empty array if none arrived), or null
            // when Send or Receive throws, so callers check for null before checking the length.
            // No timeout is set here.
            byte[] tempbyte =null;
            try
            {
                
                int a1 = 0; //取返回数据的个数

                byte[] resultbytes = new byte[clienttest.ReceiveBufferSize];//接收对象

                clienttest.Send(bytes, bytes.Length, SocketFlags.None);//发送的数据对象
                Thread.Sleep(100);
                a1 = clienttest.Receive(resultbytes);

                tempbyte = new byte[a1];  //将数组长度赋值为返回数组长度
                for (int i = 0; i < a1; i++)
                {
                    tempbyte[i] = resultbytes[i];
                }
               
              
               
            }
            catch (Exception)
            {


            }
            return tempbyte;
        }


        /// <summary>
        /// 设置FM75校准值方法
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="num">上一行 第一次下发为0  第二次下发为1</param>
        /// <param name="tempindex">探头序号顺序增加，如探头只有两个这里则会出现0,1</param>
        /// <param name="tempcalib">温度校准值</param>
        /// <returns></returns>
        public static bool SetFMxiaozhun(DeviceModel devicemodel, int num, int tempindex, int tempcalib)
        {

            // Packet: bb 81 05, group number, probe index, calibration byte, ff. num, tempindex
            // and tempcalib each go through Convert.ToByte(int), so a negative or above-255 value
            // throws before the socket is used, and negative calibrations cannot be passed as they
            // are.
            bool bl = true;
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            //设置校准值
            byte[] ShebyteArry = { Convert.ToByte("bb", 16), Convert.ToByte("81", 16), 
                                   Convert.ToByte("05", 16), Convert.ToByte(num),Convert.ToByte(tempindex),
                                   Convert.ToByte(tempcalib), Convert.ToByte("ff", 16) };

            //设置返回值
            byte[] CheckbyteArry1 = { Convert.ToByte("81", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16) };
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected)
            {
                byte[] ba;
                ba = ReadData(clienttest, ShebyteArry);

                // Success needs a reply of exactly four bytes equal to 81 55 55 55. A null reply
                // (from an exception), any other length or any mismatch gives false.
                if (ba != null)
                {
                    if (ba.Length == 4)
                    {
                        for (int i = 0; i < ba.Length; i++)
                        {
                            if (ba[i] != CheckbyteArry1[i])
                            {
                                bl = false;
                            }
                        }

                    }
                    else
                    {
                        bl = false;
                    }
                }
                else
                {
                    bl = false;
                }
                return bl;
            }
            else
            {
                return false;
            }
           
        }


        /// <summary>
        /// 根据探头ID取探头
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static TantouModel GetProtById(string id, string ip)
        {
            // Returns the first probe of the device with that IP whose TantouId equals id, or
            // null. The IP must belong to a device in ArryModel.devicelist with a non-null
            // Tantoulist, because dv is used without a check. FM75 and SH10 ids are bit positions,
            // so several probes can share one id, and only the first in list order is returned.
            TantouModel tantou = null;
            DeviceModel dv = GetDeviceModelByIp(ip);
            for (int i = 0; i < dv.Tantoulist.Count; i++)
            {
                if (dv.Tantoulist[i].TantouId==id)
                {
                    tantou = dv.Tantoulist[i];
                    break;
                }
            }
            return tantou;

        }
        /// <summary>
        /// 根据探头名称取探头
        /// </summary>
        /// <param name="name"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static TantouModel GetProtByName(string name, string ip)
        {
            // Same lookup by Tantouname; the first match in list order wins.
            TantouModel tantou = null;
            DeviceModel dv = GetDeviceModelByIp(ip);
            for (int i = 0; i < dv.Tantoulist.Count; i++)
            {
                if (dv.Tantoulist[i].Tantouname == name)
                {
                    tantou = dv.Tantoulist[i];
                    break;
                }
            }
            return tantou;

        }

        /// <summary>
        /// 获取SH10的校准值
        /// </summary>
        /// <param name="clienttest"></param>
        /// <param name="devicemodel"></param>
        public static void GetSH10Calib(Socket clienttest, DeviceModel devicemodel)
        {
            // Every exception, including running past the last SH10 probe, is swallowed, and the
            // values already assigned are kept.
            try
            {
                // Command bb 82 06; from index 4 the reply carries one temperature and one
                // humidity calibration byte per SH10 probe, and its final byte is not read.
                byte[] ByteArry = { Convert.ToByte("bb", 16), Convert.ToByte("82", 16), Convert.ToByte("06", 16) };
                if (clienttest.Connected)
                {

                    int a1 = 0; //取返回数据的个数

                    byte[] resultbytes = new byte[clienttest.ReceiveBufferSize];//接收对象


                    clienttest.Send(ByteArry, ByteArry.Length, SocketFlags.None);//发送的数据对象
                    Thread.Sleep(100);
                    a1 = clienttest.Receive(resultbytes);


                    byte[] ba = new byte[a1];  //将数组长度赋值为返回数组长度
                    for (int i = 0; i < a1; i++)
                    {
                        ba[i] = resultbytes[i];
                    }
                    int num = 0;//计数
                    // Replies of five bytes or fewer carry no calibration and are ignored.
                    if (ba.Length > 5)
                    {
                        TantouModel tantou = null;
                        for (int i = 4; i < ba.Length - 1; i += 2)
                        {

                            // Pairs map to SH10 probes by their order in Tantoulist, and the
                            // filtered list is rebuilt for every pair. A pair with no matching
                            // probe throws ArgumentOutOfRangeException, which ends the loop
                            // through the outer catch.
                            tantou = devicemodel.Tantoulist.FindAll(t => t.TantouType == "SH10")[num];
                            if (tantou.TantouType == "SH10")
                            {
                                // Each byte is a signed count of 1/16 units: values up to 0x7F are
                                // positive, and larger ones become 256 minus the byte, negated.
                                // Example: 0x10 gives 1.0, 0xF0 gives -1.0, and 0x80 gives -8.0.
                                if (ba[i] <= 0x7F)
                                {
                                    tantou.Temxiaoyan = Convert.ToDouble(ba[i] * 0.0625);
                                }
                                else
                                {
                                    int aa = 0x100 - ba[i];
                                    tantou.Temxiaoyan = -1 * Convert.ToDouble(aa * 0.0625);
                                }
                                if (ba[i + 1] <= 0x7F)
                                {
                                    tantou.HumCalib = Convert.ToDouble(ba[i + 1] * 0.0625);
                                }
                                else
                                {
                                    int aa = 0x100 - ba[i + 1];
                                    tantou.HumCalib = -1 * Convert.ToDouble(aa * 0.0625);
                                }

                                num++;
                            }
                        }


                    }





                }

            }
            catch (Exception)
            {
                
                
            }
            

        }







        /// <summary>
        /// 设置SH10温湿度校准值
        /// </summary>
        /// <param name="device"></param>
        /// <param name="num"></param>
        /// <param name="probeindex"></param>
        /// <param name="tempcalib"></param>
        /// <param name="humcalib"></param>
        /// <returns></returns>
        public static bool SetSH10Calib(DeviceModel device, int num, int probeindex, double tempcalib, double humcalib)
        {
            // Packet: bb 81 06, group number, probe index, temperature and humidity calibrations,
            // ff. Convert.ToByte(double) rounds each calibration to the nearest integer, so
            // fractions are lost, and any value that rounds outside 0–255 (anything below -0.5)
            // throws before the socket is fetched.
            bool bl = true;
            //设置状态
            byte[] ShebyteArry = { Convert.ToByte("bb", 16), Convert.ToByte("81", 16),
                                   Convert.ToByte("06", 16), Convert.ToByte(num),Convert.ToByte(probeindex),
                                   Convert.ToByte(tempcalib), Convert.ToByte(humcalib),Convert.ToByte("ff", 16) };

            //设置返回状态
            byte[] CheckbyteArry = { Convert.ToByte("81", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16) };
            Socket clienttest = DBHerpal.sockets[device.Ip];
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected)
            {
                byte[] ba;
                ba = ReadData(clienttest, ShebyteArry);

                // Success needs exactly the four bytes 81 55 55 55 back.
                if (ba != null)
                {
                    if (ba.Length == 4)
                    {
                        for (int i = 0; i < ba.Length; i++)
                        {
                            if (ba[i] != CheckbyteArry[i])
                            {
                                bl = false;
                            }
                        }

                    }
                    else
                    {
                        bl = false;
                    }
                }
                else
                {
                    bl = false;
                }
            }
            else
            {
                bl = false;
            }
            return bl;

        }





        /// <summary>
        /// 根据setting命令获取FM75A/B/C/D的校准值
        /// </summary>
        /// <param name="clienttest"></param>
        /// <param name="devicemodel"></param>
        public static void GetFMxiaozhun(Socket clienttest, DeviceModel devicemodel)
        {
            // Command bb 82 05 00, followed by the group number: 0 for the -1 probes and 1 for the
            // -2 probes. Byte 4 is rewritten on each pass.
            byte[] cbyteArray = { Convert.ToByte("bb", 16), Convert.ToByte("82", 16), Convert.ToByte("05", 16), Convert.ToByte("00"), 0 };
            List<TantouModel> FM1 = new List<TantouModel>();
            List<TantouModel> FM2 = new List<TantouModel>();
            List<TantouModel> FMlist = new List<TantouModel>();

            GetFMModellist(devicemodel, ref FM1, ref FM2);

           
            // Two passes, one per FM75 group. A send or receive failure skips that group and
            // leaves its probes' Temxiaoyan unchanged.
            for (int j = 0; j < 2; j++)
            {
                int a1 = 0; //取返回数据的个数

                byte[] resultbytes = new byte[clienttest.ReceiveBufferSize];//接收对象

                byte[] tembyte = null;
                cbyteArray[4] = Convert.ToByte(j);

                try
                {

                    clienttest.Send(cbyteArray, cbyteArray.Length, SocketFlags.None);//发送的数据对象
                    Thread.Sleep(100);
                    a1 = clienttest.Receive(resultbytes);

                }
                catch (Exception)
                {

                    continue;

                }


                tembyte = new byte[a1];  //将数组长度赋值为返回数组长度
                for (int i = 0; i < a1; i++)
                {
                    tembyte[i] = resultbytes[i];
                }
                // Byte 3 must be non-zero. Each byte from index 4 up to the second-to-last is then
                // one probe's calibration, applied to the group's probes in order through num.
                if (a1 > 3 && tembyte[3] > 0)
                {

                int num=0;//用来区分查询FM1中的 FM2中的 
                    for (int i = 4; i < a1-1; i++)
                    {
                        try
                        {
                            // A calibration byte is read through its decimal text: the last digit
                            // is a code and the leading digits are the magnitude. Codes 4 and 5
                            // mean a whole number, codes 2 and 3 a decimal with as many places as
                            // the magnitude has digits, and codes 0 and 1 one place fewer. Even
                            // codes are positive and odd codes negative. Example: 121 gives code 1
                            // and magnitude 12 with one place, so -1.2; 45 gives -4; 52 gives 0.5.
                            string m = tembyte[i].ToString();
                            string tem = m.Substring(m.Length - 1, 1);
                            string zzfxs = "";//取正负号


                            zzfxs = m.Substring(0, m.Length - 1);//负号取0到length-1


                            int jiaozhun = 0;
                            // Single-digit bytes leave the magnitude empty, so jiaozhun stays 0
                            // and the value ends up 0. A one-digit magnitude with code 0 or 1 also
                            // leaves jiaozhun at 0 and lands in the whole-number branch, where
                            // only codes 4 and 5 give a value, so 50 yields 0. Codes 6–9 yield 0
                            // the same way.
                            if (zzfxs.Length >= 1)
                            {
                                if (tem == "0" || tem == "1")
                                {
                                    jiaozhun = zzfxs.Length - 1;

                                }
                                else if (tem == "2" || tem == "3")
                                {
                                    jiaozhun = zzfxs.Length;


                                }
                                else if (tem == "4" || tem == "5")
                                {

                                    jiaozhun = 0;

                                }
                            }
                            //处理zzfxs空值出错问题
                            int index = 0;//index不管是小数还是整数都要   这个是校准值大于1时是整数  小于1是小数
                            // An empty magnitude fails to parse, and index stays 0.
                            try
                            {
                                index = Convert.ToInt32(zzfxs);
                            }

                            catch (Exception) { }

                            if (j == 0)
                            {
                                // With no probes in this group the byte is skipped without
                                // advancing num.
                                if (FM1.Count==0)
                                {
                                    continue;
                                }
                                if (jiaozhun == 0)//整数校准  
                                {

                                    if (tembyte[i] == 0x00)
                                    {
                                        FM1[num].Temxiaoyan = 0;//如果等于0校准值为0
                                    }
                                    else if (zzfxs == "")
                                    {//如果第0个的值为空则校准为0
                                        FM1[num].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (tem == "4")//正校准
                                            FM1[num].Temxiaoyan = index;
                                        else if (tem == "5")//负校准
                                            FM1[num].Temxiaoyan = -index;
                                        else//如果不是零，但也不确定符号则  校准为0
                                            FM1[num].Temxiaoyan = 0;
                                    }
                                }
                                else//小数校准  
                                {

                                    if (tembyte[i] == 0x00)
                                    {
                                        FM1[num].Temxiaoyan = 0;
                                    }
                                    else if (zzfxs == "")
                                    {//如果第i个的值为空则校准为0
                                        FM1[num].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (tem == "0" || tem == "2")
                                            FM1[num].Temxiaoyan = Convert.ToDouble(index / Math.Pow(10, jiaozhun));
                                        else if (tem == "1" || tem == "3")
                                            FM1[num].Temxiaoyan = -Convert.ToDouble(index / Math.Pow(10, jiaozhun));
                                        else//如果不是零，但也不确定符号则  校准为0
                                            FM1[num].Temxiaoyan = 0;
                                    }
                                }
                                // The value is also copied to every Tantoulist probe with the same
                                // TantouId, whatever its type or group. FM1 and FM2 hold the
                                // Tantoulist objects themselves, because GetFMModellist adds them
                                // directly.
                                for (int p = 0; p < devicemodel.Tantoulist.Count; p++)
                                {
                                    if (devicemodel.Tantoulist[p].TantouId == FM1[num].TantouId)
                                    {
                                        devicemodel.Tantoulist[p].Temxiaoyan = FM1[num].Temxiaoyan;
                                    }
                                }

                                FMlist.Add(FM1[num]);
                            }
                            else if (j == 1)
                            {
                                if (FM2.Count==0)
                                {
                                    continue;
                                }
                                if (jiaozhun == 0)//整数校准  
                                {

                                    if (tembyte[i] == 0x00)
                                    {
                                        FM2[num].Temxiaoyan = 0;//如果等于0校准值为0
                                    }
                                    else if (zzfxs == "")
                                    {//如果第0个的值为空则校准为0
                                        FM2[num].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (tem == "4")//正校准
                                            FM2[num].Temxiaoyan = index;
                                        else if (tem == "5")//负校准
                                            FM2[num].Temxiaoyan = -index;
                                        else//如果不是零，但也不确定符号则  校准为0
                                            FM2[num].Temxiaoyan = 0;
                                    }
                                }
                                else//小数校准  
                                {

                                    if (tembyte[i] == 0x00)
                                    {
                                        FM2[num].Temxiaoyan = 0;
                                    }
                                    else if (zzfxs == "")
                                    {//如果第i个的值为空则校准为0
                                        FM2[num].Temxiaoyan = 0;
                                    }
                                    else
                                    {
                                        if (tem == "0" || tem == "2")
                                            FM2[num].Temxiaoyan = Convert.ToDouble(index / Math.Pow(10, jiaozhun));
                                        else if (tem == "1" || tem == "3")
                                            FM2[num].Temxiaoyan = -Convert.ToDouble(index / Math.Pow(10, jiaozhun));
                                        else//如果不是零，但也不确定符号则  校准为0
                                        {
                                            FM2[num].Temxiaoyan = 0;
                                        }

                                    }

                                }
                               

                                for (int p = 0; p < devicemodel.Tantoulist.Count; p++)
                                {
                                    if (devicemodel.Tantoulist[p].TantouId == FM2[num].TantouId)
                                    {
                                        devicemodel.Tantoulist[p].Temxiaoyan = FM2[num].Temxiaoyan;
                                    }
                                }
                                FMlist.Add(FM2[num]);
                            }
                            num++;
                        }

                        catch (Exception ex)
                        {

                            // Index errors, such as more calibration bytes than probes in the
                            // group, show a message box in English or Chinese depending on
                            // Settings.Default.Language, and the loop carries on with the next
                            // byte. Other exceptions are ignored.
                            if (ex.Message.Contains("Index"))
                            {
                                if (_1W340.Properties.Settings.Default.Language)
                                {
                                    MessageBox.Show("Get probe calibration value error!");
                                }
                                else
                                {
                                    MessageBox.Show("获取探头校准值出错！");
                                }
                            }


                        }






                    }


                }


            }
        }



        /// <summary>
        /// 将读回来的数据转换成校准值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int GetCalibraition(int value)
        {
            // Maps a 4-bit value to its signed form: 8–15 become -8 to -1 (e.g. 14 becomes -2),
            // and anything else, including 0–7 and values above 15, is returned unchanged.
            int ints = 0;
            switch (value)
            {
                case 15: { ints = -1; } break;
                case 14: { ints = -2; } break;
                case 13: { ints = -3; } break;
                case 12: { ints = -4; } break;
                case 11: { ints = -5; } break;
                case 10: { ints = -6; } break;
                case 9: { ints = -7; } break;
                case 8: { ints = -8; } break;
                default: { ints = value; }
                    break;
            }

            return ints;
        }

        /// <summary>
        /// 获取DS18B校准值
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void Getxiaozhun(DeviceModel devicemodel)
        {
            // Reads every calibration value for a device: FM75 offsets through GetFMxiaozhun, SH10
            // offsets through GetSH10Calib, then DS18B20 offsets (bb 82 00) and AD calibration
            // bytes (bb 82 03) on the same socket. cnt tracks which of the last two replies is
            // being parsed and advances for each reply, even an empty one, so the second reply is
            // treated as AD data.
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
          
            

            #region//获取探头校准值Ds1820
            byte[] cbyteArray = { Convert.ToByte("bb", 16), Convert.ToByte("82", 16), Convert.ToByte("00", 16) };
             byte[] bytearray = { Convert.ToByte("bb", 16), Convert.ToByte("82", 16), Convert.ToByte("03", 16) };
            ArrayList arrlist = new ArrayList();
             arrlist.Add(cbyteArray);
             arrlist.Add(bytearray);
       
            byte[] tembyte = null;
            //获取探头校准值
            clienttest.ReceiveTimeout = 5000;

            // FM75 and SH10 calibrations are read first, and nothing at all is read when the
            // socket is not connected.
            if (clienttest.Connected)
            {
                GetFMxiaozhun(clienttest, devicemodel);


                
                //获取SH10的校准值
                GetSH10Calib(clienttest, devicemodel);

                int cnt = 0;
                foreach (var bytes in arrlist)
                {
                    byte[] s1 = (byte[])bytes;
                    byte[] a1 = new byte[clienttest.ReceiveBufferSize];

                    int tems=0;

                    try
                    {

                         clienttest.Send(s1, s1.Length, SocketFlags.None);
                    Thread.Sleep(100);

                     tems = clienttest.Receive(a1);
                        
                    }
                    catch (Exception)
                    {
                        
                        // A send or receive failure stops both remaining reads; values already set
                        // are kept.
                        break;
                    }
                   
                    tembyte = new byte[tems];
                    //将数据拷贝到新数组，去掉不足的直接为默认值0
                    for (int i = 0; i < tems; i++)
                    {
                        tembyte[i] = a1[i];
                    }

                    // A reply shorter than four bytes, or one whose count byte 3 is zero, carries
                    // no calibration; cnt still advances.
                    if (tembyte.Length < 4 || Convert.ToInt32(tembyte[3]) == 0)
                    {
                        cnt++;
                    }
                    else
                    {
                        if (devicemodel.Tantoulist==null)
                        {
                            return;
                        }
                            // i walks the reply from index 4 across all probes of the matching
                            // type, in Tantoulist order.
                            int i = 4;
                            foreach (var item in devicemodel.Tantoulist)
                            {
                                //校准探头
                                if (cnt==0)
                                {
                                    if (item.TantouType == "DS18B20")
                                    {
                                        try
                                        {

                                            // DS18B20: one byte per probe, whose high nibble is a
                                            // signed 4-bit offset. Example: 0xE0 gives 14, which
                                            // GetCalibraition turns into -2. The byte is read from
                                            // the receive buffer a1 rather than the trimmed
                                            // tembyte, so probes beyond the reply read zero bytes
                                            // and get 0.
                                            int num = a1[i] / 0x10;
                                            int temp = GetCalibraition(num);
                                            item.Temxiaoyan = temp;
                                        }
                                        catch (Exception)
                                        {
                                            item.Temxiaoyan = 0;
                                        }
                                        i++;
                                    }
                                }

                                if (cnt  == 1)
                                {
                                    if (item.TantouType == "AD")
                                    {
                                        // AD: four raw bytes per probe go into Adxiaoyan[0..3],
                                        // stopping at the end of the reply; Adxiaoyan must already
                                        // have at least four slots.
                                        for (int p = 0; p < 4 && i < tembyte.Length; p++)
                                        {
                                            item.Adxiaoyan[p] = Convert.ToDouble(tembyte[i]);
                                            i++;
                                        }


                                    }
                                }

                            }

                        
                        cnt++;//如果两个校准值都解析完则开始解析其他值
                    }

                }



            }

            #endregion

        }


        /// <summary>
        /// 上传校准值方法
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public static bool Setxiaozhun(DeviceModel devicemodel, byte[] command)
        {
            // Sends a calibration command built by the caller and checks the reply as text.
            Socket s = DBHerpal.sockets[devicemodel.Ip];
            s.ReceiveTimeout = 5000;
            string result1;//返回值
            string result;//校验答应值

            // Adding a byte to a string concatenates its decimal number, so result1 is "129 85 85
            // 85 ". The reply is rendered the same way below, so it must be exactly those four
            // bytes.
            result1 = Convert.ToByte("81", 16) + " " + Convert.ToByte("55", 16) + " " + Convert.ToByte("55", 16) + " " + Convert.ToByte("55", 16) + " ";


            if (s.Connected)
            {
                result = "";
                byte[] tempbytearray = new byte[s.ReceiveBufferSize];
                try
                {
                    s.Send(command, command.Length, SocketFlags.None);
                }
                catch (Exception)
                {

                    
                }

                Thread.Sleep(100);
                // Send and receive errors are swallowed. A failed receive leaves retlength at 0
                // and result empty, so the call returns false.
                int retlength = 0;
                try
                {
                    retlength = s.Receive(tempbytearray);
                   
                }
                catch (Exception)
                {

                  
                }
                for (int j = 0; j < retlength; j++)
                {
                    result = result + tempbytearray[j] + " ";
                }

               
                if (result1 == result)
                {
                    return true;
                }
                return false;
              
            }
            return false;
        }
        /// <summary>
        /// 清空所有继电器的报警参数
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <returns></returns>
        public static bool RelayClear(DeviceModel devicemodel)
        {
            // Uses the same 10-byte layout as SetRelayInfo, with the channel byte (index 5) and
            // all four threshold bytes zero.
            byte[] ShebyteArry = { Convert.ToByte("bb", 16), Convert.ToByte("81", 16), Convert.ToByte("04", 16), Convert.ToByte("06", 16),
                                   Convert.ToByte("00", 16), 0, 0, 0, 0, 0 };

            byte[] CheckbyteArry = { Convert.ToByte("81", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16) };
            int data1 = 0;
            ShebyteArry[5] = Convert.ToByte(data1);
           
            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected)
            {
                byte[] ba1 = new byte[clienttest.ReceiveBufferSize];
                try
                {
                    clienttest.Send(ShebyteArry, ShebyteArry.Length, SocketFlags.None);
                }
                catch (Exception)
                {

                    
                }
                Thread.Sleep(100);
                int a1 = 0;
                try
                {
                    a1 = clienttest.Receive(ba1);
                }
                catch (Exception)
                {
                  
                   return false;
                }
               
                // Every received byte must match 81 55 55 55 at its position, and a reply longer
                // than four bytes fails. A send error is ignored; a receive error returns false.
                bool bl = true;
                for (int i = 0; i < a1; i++)
                {
                    if (i >= CheckbyteArry.Length || ba1[i] != CheckbyteArry[i])
                    {
                        bl = false;
                    }
                }
                return bl;

            }
            return false;

        }






        /// <summary>
        /// 设置超过100摄氏度的温度参数
        /// </summary>
        /// <param name="devicemodel"></param>
        /// <param name="type"></param>
        /// <param name="index"></param>
        /// <param name="paojintem"></param>
        /// <param name="chizhitem"></param>
        /// <returns></returns>
        public static bool SetRelayInfo(DeviceModel devicemodel, int type, int index, double paojintem, double chizhitem)
        {


            // Packet: bb 81 04 06 00, then a channel byte at index 5 and two 16-bit thresholds,
            // chizhi at indexes 6–7 and paojin at 8–9.
            byte[] ShebyteArry = { Convert.ToByte("bb", 16), Convert.ToByte("81", 16), Convert.ToByte("04", 16), Convert.ToByte("06", 16), 
                                       Convert.ToByte("00", 16), 0, 0, 0, 0, 0 };

            byte[] CheckbyteArry = { Convert.ToByte("81", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16) };

            // Channel byte: bit 7 set, type in bits 4–6 and index in the low bits. Example: type 2
            // and index 3 give 0x80 | 0x20 | 0x03 = 0xA3. A type or index outside 0–7 and 0–15
            // overlaps other fields or overflows the byte, in which case Convert.ToByte throws.
            int data1 = 1 << 7 | type << 4 | index;

            int chizhink1 = 0;
            int chizhink2 = 0;
            int paojink1 = 0;
            int paojink2 = 0;
            // Type 0: thresholds in 1/16 degree as 16-bit values. Example: 25 gives 400, which is
            // high byte 1 and low byte 144; -0.5 gives -8, which the masks turn into FF F8. For
            // chizhi, variable 1 is the high byte; for paojin, variable 1 is the low byte, and the
            // swapped assignment below sends both high byte first.
            if (type == 0)
            {
                if (chizhitem > 0)
                {
                    chizhink1 = (int)(chizhitem / 0.0625 / 256);
                    chizhink2 = (int)(chizhitem / 0.0625 % 256);
                }
                else
                {
                    int a = ((int)(chizhitem / 0.0625) >> 8) & 0xFF;
                    chizhink1 = a;
                    int b = (int)(chizhitem / 0.0625) & 0xFF;
                    chizhink2 = b;
                }
                if (paojintem > 0)
                {
                    paojink1 = (int)(paojintem / 0.0625 % 256);
                    paojink2 = (int)(paojintem / 0.0625 / 256);
                }
                else
                {
                    int a = (int)(paojintem / 0.0625) & 0xFF;
                    int b = ((int)(paojintem / 0.0625) >> 8) & 0xFF;
                    paojink1 = a;
                    paojink2 = b;
                }
            }
            // Type 2: whole degrees in the first byte and sixteenths in the upper nibble of the
            // second. Example: 25.5 gives 25 and 0x80; -10.5 gives 256 - 10 = 246 (0xF6) and 0x80.
            // Fractions smaller than 1/16 are truncated.
            if (type == 2)
            {
                if (chizhitem > 0)
                {
                    chizhink1 = (int)chizhitem;
                    chizhink2 = ((int)(chizhitem * 16) & 0xf) << 4;
                }
                else
                {
                    int a = (0x100 - (int)Math.Abs(chizhitem)) & 0xFF;
                    int b = ((int)(Math.Abs(chizhitem) * 16) & 0xf) << 4;
                    chizhink1 = a;
                    chizhink2 = b;
                }
                if (paojintem > 0)
                {
                    paojink1 = (int)paojintem;
                    paojink2 = ((int)(paojintem * 16) & 0xf) << 4;
                }
                else
                {
                    int a = (0x100 - (int)Math.Abs(paojintem)) & 0xFF;
                    int b = ((int)(Math.Abs(paojintem) * 16) & 0xf) << 4;
                    paojink1 = a;
                    paojink2 = b;
                }
            }
            // Type 3: (t + 40) × 100 as a 16-bit value, the same scale GetTemdata decodes for
            // SH10. Example: 25 gives 6500 = 0x1964, sent as 19 64. Here chizhink2 holds the high
            // byte, so the type 3 branch below places it first.
            if (type == 3)
            {
                int temple = Convert.ToInt32((chizhitem + 40) * 100);
                int templen = Convert.ToInt32((paojintem + 40) * 100);

                chizhink2 = (temple >> 8) & 0xFF;
                chizhink1 = temple & 0xFF;
                paojink1 = (templen >> 8) & 0xFF;
                paojink2 = templen & 0xFF;



            }
            // Types other than 0, 2 and 3 leave all four threshold bytes zero.
            ShebyteArry[5] = Convert.ToByte(data1);// CH *
            if (type == 3)
            {
                ShebyteArry[7] = Convert.ToByte(chizhink1);//chizhi1
                ShebyteArry[6] = Convert.ToByte(chizhink2);//chizhi2
                ShebyteArry[8] = Convert.ToByte(paojink1);//paojin1
                ShebyteArry[9] = Convert.ToByte(paojink2);//paojin2

            }
            else
            {


                ShebyteArry[7] = Convert.ToByte(chizhink2);//chizhi1
                ShebyteArry[6] = Convert.ToByte(chizhink1);//chizhi2
                ShebyteArry[8] = Convert.ToByte(paojink2);//paojin1
                ShebyteArry[9] = Convert.ToByte(paojink1);//paojin2
            }

            CheckbyteArry = new byte[] { Convert.ToByte("81", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16), Convert.ToByte("55", 16) };


            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected)
            {
                byte[] ba1 = new byte[clienttest.ReceiveBufferSize];
                try
                {
                    clienttest.Send(ShebyteArry, ShebyteArry.Length, SocketFlags.None);
                }
                catch (Exception)
                {

                    
                }
                Thread.Sleep(100);
                int a1 = 0;
                try
                {
                    a1 = clienttest.Receive(ba1);
                }
                catch (Exception)
                {

                   
                }
                bool bl = true;
                for (int i = 0; i < a1; i++)
                {
                    if (i >= CheckbyteArry.Length || ba1[i] != CheckbyteArry[i])
                    {
                        bl = false;
                    }
                }
                // Only a reply that passes the check updates the model's thresholds and the
                // controlling probe index.
                if (bl)
                {
                    devicemodel.Chizhitem = chizhitem;
                    devicemodel.Paojintem = paojintem;
                    devicemodel.Kongzhitantou = index;

                }

                return bl;

            }
            else return false;
        }

        /// <summary>
        /// 获取超过100摄氏度参数方法
        /// </summary>
        /// <param name="devicemodel"></param>
        public static void GetRelayInfo(DeviceModel devicemodel)
        {
            // Reads the relay threshold settings with bb 82 04. Reply byte 4 is the channel byte
            // that SetRelayInfo writes, and bytes 5–8 hold the two thresholds. A zero channel
            // byte, or four zero threshold bytes, sets Kongzhitantou to null and leaves the
            // thresholds as they were.
            byte[] CheckbyteArry = { Convert.ToByte("bb", 16), Convert.ToByte("82", 16), Convert.ToByte("04", 16) };


            Socket clienttest = DBHerpal.sockets[devicemodel.Ip];
            clienttest.ReceiveTimeout = 5000;
            if (clienttest.Connected)
            {
                byte[] ba1 = new byte[clienttest.ReceiveBufferSize];
                try
                {
                    clienttest.Send(CheckbyteArry, CheckbyteArry.Length, SocketFlags.None);
                }
                catch (Exception)
                {

                   
                }
                Thread.Sleep(100);
                int a1 = 0;
                try
                {
                    a1 = clienttest.Receive(ba1);
                }
                catch (Exception)
                {

                   
                    return ;
                }

                // The reply length is not checked; bytes 4–8 are read from the zero-filled receive
                // buffer.
                if (ba1[4]==0)
                {
                    devicemodel.Kongzhitantou =null;
                }
                else if (ba1[5] == 0 && ba1[6] == 0 && ba1[7] == 0 && ba1[8] == 0)
                {
                    devicemodel.Kongzhitantou = null;
                }
                else
                {
                    // The low nibble of byte 4 is the probe index; converting it to binary text
                    // and back through zhuanhuan gives the same result as byte & 0x0F. Example:
                    // 0xA3 becomes "10100011", then "0011", then 3.
                    string ss = Convert.ToString(ba1[4], 2).PadLeft(8, '0');
                    string StrHex = ss.Substring(4, 4);//截取最后四位为二级制
                    string[] arrys = new string[4];
                    for (int j = 0; j < arrys.Length; j++)
                    {
                        arrys[j] = StrHex.Substring(j, 1);
                    }
                    int ints = zhuanhuan(arrys);//转换为int
                    devicemodel.Kongzhitantou = ints;

                    //准备转换为byte
                    int a3 = (ba1[4] >> 4) & 0x7;

                    // Bits 4–6 of byte 4 give the encoding type used by SetRelayInfo; types other
                    // than 0, 2 and 3 leave the thresholds unchanged.
                    if (a3 == (0x0))
                    {
                        //十进制的时候直接乘以0.0625
                        devicemodel.Chizhitem = ((short)(ba1[5] * 256 + ba1[6]) * 0.0625);
                        // Type 0, both thresholds: the (short) cast restores the sign of the
                        // 16-bit value before it is scaled by 1/16. Example: FF F8 is 65528, which
                        // becomes -8 and then -0.5; 01 90 gives 25.0.
                        devicemodel.Paojintem = ((short)(ba1[7] * 256 + ba1[8]) * 0.0625);
                    }
                    if (a3 == 0x2)
                    {
                        // Type 2: first bytes up to 0x80 are positive, and larger ones become 256
                        // minus the byte, negated, plus sixteenths from an upper nibble. Chizhitem
                        // takes whole degrees from byte 5 and its fraction from byte 6; Paojintem
                        // takes whole degrees from byte 8 and its fraction from byte 7. Example:
                        // 19 80 gives 25.5.
                        devicemodel.Chizhitem = ba1[5] <= 0x80 ? (ba1[5] + (((ba1[6] >> 4) & 0xf) * 0.0625)) : -(0x100 - ba1[5] + (((ba1[6] >> 4) & 0xf) * 0.0625));
                        devicemodel.Paojintem = ba1[8] <= 0x80 ? (ba1[8] + (((ba1[7] >> 4) & 0xf) * 0.0625)) : -(0x100 - ba1[8] + (((ba1[7] >> 4) & 0xf) * 0.0625));
                    }
                    if (a3 == 0x3)
                    {
                        // Type 3: value × 0.01 - 40, so 19 64 gives 6500 and then 25.0.
                        devicemodel.Chizhitem = ((ba1[5] * 256 + ba1[6]) * 0.01 - 40);
                        devicemodel.Paojintem = ((ba1[7] * 256 + ba1[8]) * 0.01 - 40);
                    }

                }

            }

        }









        /// <summary>
        /// 根据字节返回字节二级制
        /// </summary>
        /// <param name="by"></param>
        /// <returns></returns>
        public static char[] GetBits(byte by)
        {
            //将传入的byte数值转换为二进制字符串
            string s2 = Convert.ToString(by, 2);
            //新建一个字符数组，其长度与二进制字符串的长度相等
            char[] cs = new char[s2.Length];
            //定义一个用于循环计数的整数变量i
            int i = 0;
            // Writes the binary digits in reverse, so the result is least significant bit first
            // and only as long as the value needs: 6 is "110", giving ['0','1','1'], and 0 gives
            // ['0']. Callers that need fixed bit positions either pad the result or iterate over
            // its actual length.
            foreach (char c in s2)//循环遍历二进制字符串中的每一位数
            {
                cs[cs.Length - (i + 1)] = c;//将字字符串最后一位与先前新建的字符数组第0位相对应，后依次
                i++;
            }
            return cs;//返回该字符数组
        }





        /// <summary>
        /// 传入数组进行二进制转换
        /// </summary>
        /// <param name="strs"></param>
        /// <returns></returns>
        public static int zhuanhuan(string[] strs)//接收数0011
        {
            // Reads the digit strings most significant first, doubling the running sum at each
            // step: "0","0","1","1" gives 0, 0, 1, 3. Each entry goes through int.Parse, so
            // non-numeric text throws FormatException, and digits other than 0 and 1 are added as
            // they are.
            int sum = 0;
            int i = 0;
            int[] ints = new int[strs.Length];
            while (i <= ints.Length - 1)
            {
                ints[i] = int.Parse(strs[i]);//转换为整数
                sum *= 2;
                sum += ints[i];//转换输出
                i++;
            }
            return sum;

        }


        /// <summary>
        ///  获取异常IP对应MAC（仅之前加上IP地址有用）
        /// </summary>
        /// <param name="clientIP"></param>
        /// <returns></returns>
        public static string GetRemoteMacByNetBIOS(string clientIP)
        {
            try
            {
                string localNetPara = clientIP;

                string allLine = "";
                // Runs nbtstat -A for the address, reads all of its output and returns, in upper
                // case, the text after the MAC address label, or an empty string when the label is
                // absent. Any exception, including failure to start the tool, is rethrown.
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                Process process = new Process();

                processStartInfo.FileName = "nbtstat.exe";
                processStartInfo.RedirectStandardOutput = true;
                processStartInfo.RedirectStandardError = true;
                processStartInfo.Arguments = "-A " + localNetPara;
                processStartInfo.UseShellExecute = false;

                process = Process.Start(processStartInfo);
                // Standard output is read to the end before standard error, and WaitForExit runs
                // after both; errorOut is not used.
                allLine = process.StandardOutput.ReadToEnd();
                string errorOut = process.StandardError.ReadToEnd();
                process.WaitForExit();

                //去掉回车符和空白符
                allLine = allLine.Replace("\r", "");
                // Line breaks and tabs are removed, so the output becomes one line and the regex
                // can match across what were separate lines.
                allLine = allLine.Replace("\n", "");
                allLine = allLine.Replace("\t", "");

                //判断是否含有MAC信息
                Regex regex = new Regex("Mac[ ]{0,}Address[ ]{0,}=[ ]{0,}(?<key>((.)*?))__MAC", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                // "__MAC" is appended as an end marker. The lazy group stops at the first "__MAC",
                // normally this marker, so the capture runs from after '=' to the end of the
                // output, including any text after the address. Spaces around the label and '='
                // are allowed, and case is ignored.
                Match match = regex.Match(allLine + "__MAC");

                if (match.Success)
                    return match.Groups["key"].Value.ToUpper();

                return "";
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
