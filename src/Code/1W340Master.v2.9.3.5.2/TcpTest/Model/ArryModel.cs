/*
 * Holds the single static device list that the form's timer polls.
 */
using System.Collections.Generic;

namespace TcpTest.Model
{
    public class ArryModel
    {
        public static List<DeviceModel> devicelist = new List<DeviceModel>();
    }
}
