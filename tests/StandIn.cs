using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Calibrators.Tests
{
    /// <summary>Starts a device stand-in from bin/ as its own process and stops it again.</summary>
    public sealed class StandIn : IDisposable
    {
        private readonly Process m_Process;

        public StandIn(string exe, params string[] args)
        {
            string bin = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, exe) + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            m_Process = Process.Start(start);
            var listening = new ManualResetEvent(false);
            m_Process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
            var errors = new System.Text.StringBuilder();
            m_Process.ErrorDataReceived += (s, e) => errors.AppendLine(e.Data);
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();
            if (!listening.WaitOne(20000))
                throw new InvalidOperationException(exe + " did not start: " + errors);
            // the listener starts on a pool thread right after the line
            Thread.Sleep(300);
        }

        /// <summary>Stops the stand-in where it is: it keeps its connections and answers nothing.</summary>
        public void Pause()
        {
            Process.Start(new ProcessStartInfo("kill", "-STOP " + m_Process.Id) { UseShellExecute = false }).WaitForExit();
        }

        public void Dispose()
        {
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
            m_Process.Dispose();
        }
    }
}
