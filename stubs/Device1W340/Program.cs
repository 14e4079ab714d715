// Stand-in for the 1W340 controller: starts one controller from the device file given, until stopped.
using System;
using System.Threading;

namespace Device1W340
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Device1W340.exe DEVICE-FILE");
                Environment.Exit(2);
            }
            new Controller(args[0]).Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
