/*
 * Writes timestamped messages to both the Trace and the Debug listeners, and does nothing when
 * running on Windows CE.
 */
using System;
using System.Diagnostics;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    public class Tracer
    {
        private static object m_Log = new object();

        public static void WriteLine(string message)
        {
            if (System.Environment.OSVersion.Platform == System.PlatformID.WinCE)
                return;

            // The shared lock keeps each timestamp, space and message together when several
            // threads log at once.
            lock (m_Log)
            {

                // DateTime.Now.ToString() uses the current culture's date format.
                System.Diagnostics.Trace.Write(DateTime.Now.ToString());
                System.Diagnostics.Trace.Write(" ");
                System.Diagnostics.Trace.WriteLine(message);


                System.Diagnostics.Debug.Write(DateTime.Now.ToString());
                System.Diagnostics.Debug.Write(" ");
                System.Diagnostics.Debug.WriteLine(message);
            }
        }        
    }
}
