// Stand-in for the telegram calibrator: listens on 127.0.0.1 with the project's own ZalmerioCom in
// server mode and answers the telegrams from its state. Not the real device.
using System;
using System.Threading;

namespace ZalmerioDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // the TCP port or the serial line, and the model: 4125 (an RTC) unless another is given
            string port = args.Length > 0 ? args[0] : "17001";
            int model = args.Length > 1 ? int.Parse(args[1]) : 4125;
            System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener());
            var device = new Device(model);
            if (!device.Start(port))
            {
                Console.Error.WriteLine("cannot listen on " + port);
                return 1;
            }
            Console.WriteLine("telegram calibrator stand-in listening on " + port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
