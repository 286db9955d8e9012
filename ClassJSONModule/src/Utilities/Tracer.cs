/*
 * Writes a message to Trace prefixed with the current date and time, and does nothing on Windows
 * CE; the lock keeps one message's three writes together across threads.
 */
using System;
using System.Diagnostics;


namespace ClassJSONModule.Utilities
{
    public class Tracer
    {
        public static void WriteLine(String message)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE) return;

            lock (m_Log)
            {
                Trace.Write(DateTime.Now.ToString());
                Trace.Write(" ");
                Trace.WriteLine(message);
            }
        }
        static Object m_Log = new Object();
    }
}
