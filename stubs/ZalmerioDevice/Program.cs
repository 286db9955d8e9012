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
            int port = args.Length > 0 ? int.Parse(args[0]) : 17001;
            System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener());
            var device = new Device();
            if (!device.Start(port))
            {
                Console.Error.WriteLine("cannot listen on port " + port);
                return 1;
            }
            Console.WriteLine("telegram calibrator stand-in listening on port " + port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
