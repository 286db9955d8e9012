using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.JCEngine;
using Cyrivik.Zalmerio350.Communication.Utilities;
using Xunit;

namespace Calibrators.Tests
{
    /// <summary>004's library as a caller of JalmeTro uses it, against the telegram calibrator stand-in.</summary>
    public class JalmeTroTests : IClassFixture<ZalmerioDeviceFixture>, IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly JalmeTro m_JalmeTro = new JalmeTro();

        /// <summary>
        /// Every test starts connected and logged on. A false return from either call fails the
        /// test before its body runs.
        /// </summary>
        public JalmeTroTests()
        {
            Assert.True(m_JalmeTro.OpenTCPIPConnection(new byte[] { 127, 0, 0, 1 }));
            Assert.True(m_JalmeTro.AccessManager.LogOn());
        }

        /// <summary>
        /// Logs off and closes the link, then waits 300 ms before the directory is left and the
        /// next test connects to the same shared device.
        /// </summary>
        public void Dispose()
        {
            m_JalmeTro.AccessManager.LogOff();
            m_JalmeTro.Dispose();
            Thread.Sleep(300);
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void SettingsSlotsAndFactoryDefaults()
        {
            ICalibratorManager calibrator = m_JalmeTro.CalibratorManager;
            calibrator.TemperatureUnit = TemperatureUnitType.Fahrenheit;
            // Slot 2 keeps Fahrenheit while the live unit is switched to Kelvin, so
            // LoadSettings(2) brings Fahrenheit back. SettingsList[2] shows the same saved value.
            calibrator.SaveSettings(2);
            calibrator.TemperatureUnit = TemperatureUnitType.Kelvin;
            calibrator.LoadSettings(2);
            Assert.Equal(TemperatureUnitType.Fahrenheit, calibrator.TemperatureUnit);
            Assert.Equal(TemperatureUnitType.Fahrenheit, calibrator.SettingsList[2].Settings.TemperatureUnit);
            // Factory defaults reset the unit to Celsius.
            calibrator.SetFactoryDefaults();
            Assert.Equal(TemperatureUnitType.Celsius, calibrator.TemperatureUnit);
        }

        [Fact]
        public void ClockAndTimeZones()
        {
            ICalibratorManager calibrator = m_JalmeTro.CalibratorManager;
            Assert.Equal("Europe/Copenhagen", calibrator.CalibratorTimeZone.ZoneName);
            // On this date the calibrator's zone is two hours ahead of UTC, so 14:00 local time
            // converts to 12:00 UTC.
            Assert.Equal(new DateTime(2026, 7, 1, 12, 0, 0), calibrator.CalibratorTimeToUtc(new DateTime(2026, 7, 1, 14, 0, 0)));
            aTimeZoneInfo[] zones = calibrator.CalibratorAllTimeZones;
            // zones[2] is four hours behind UTC on this date, so 12:00 UTC reads back as 08:00.
            calibrator.CalibratorTimeZone = zones[2];
            Assert.Equal("America/New_York", calibrator.CalibratorTimeZone.ZoneName);
            Assert.Equal(new DateTime(2026, 7, 1, 8, 0, 0), calibrator.CalibratorTimeFromUtc(new DateTime(2026, 7, 1, 12, 0, 0)));
            calibrator.CalibratorTimeZone = zones[1];
            // Uptime must be above zero and must grow across the 200 ms pause.
            TimeSpan uptime = calibrator.CalibratorUptime;
            Thread.Sleep(200);
            Assert.True(calibrator.CalibratorUptime > uptime && uptime > TimeSpan.Zero);
            // a call that cannot be sent reports it rather than answering a default time
            m_JalmeTro.Dispose();
            Assert.Throws<ZalmerioComServerException>(() => calibrator.CalibratorTimeToUtc(new DateTime(2026, 7, 1, 14, 0, 0)));
        }

        [Fact]
        public void ModeSoundRelayAndCodes()
        {
            ICalibratorManager calibrator = m_JalmeTro.CalibratorManager;
            // Each mode change sends a new CalibratorStateInfo, and only the state field is
            // checked. The test leaves the device Idle.
            calibrator.CalibratorMode = new CalibratorStateInfo { CalibratorState = CalibratorStateType.AutoStep };
            Assert.Equal(CalibratorStateType.AutoStep, calibrator.CalibratorMode.CalibratorState);
            calibrator.CalibratorMode = new CalibratorStateInfo { CalibratorState = CalibratorStateType.Idle };
            calibrator.PlaySound(SoundType.Ok);
            // Writes the relay value back unchanged. This only requires that reading and writing
            // the property both go through.
            calibrator.OutputSoundSyncRelay = calibrator.OutputSoundSyncRelay;
            // Option code 9 with 1234 is accepted and 3 with 1 is refused. OptionCode still reads
            // 9 afterwards, so the refused call left the earlier code in place.
            Assert.True(calibrator.SetOptionCode(9, 1234));
            Assert.False(calibrator.SetOptionCode(3, 1));
            Assert.Equal(9u, calibrator.OptionCode);
            Assert.True(calibrator.SetFrequencyProtection(MainsFrequencyType.Only60Hz, 1234));
            Assert.Equal(MainsFrequencyType.Only60Hz, calibrator.FrequencyProtection);
            calibrator.CalibrationCheckInterval = 24;
            Assert.Equal(24, calibrator.CalibrationCheckInterval);
            calibrator.AccessCode = 4321;
            Assert.Equal(4321, calibrator.AccessCode);
            // Puts the access code back to 1234, the value that SetOptionCode and
            // SetFrequencyProtection succeeded with above.
            calibrator.AccessCode = 1234;
        }

        [Fact]
        public void Sensors()
        {
            ISensorManager sensors = m_JalmeTro.SensorManager;
            // The device lists two sensors under test. TCK-02 is chosen by name and read back.
            Assert.Equal(2, sensors.SUTSensorList.Length);
            sensors.SensorUnderTest = "TCK-02";
            Assert.Equal("TCK-02", sensors.SensorUnderTest);
            sensors.SensorVisible = false;
            Assert.False(sensors.SensorVisible);
            Assert.NotNull(sensors.Triac);
            Assert.NotNull(sensors.TemperatureControl);
            // Nothing is asserted for starting and stopping Triac collection; the test only
            // requires that neither call throws.
            sensors.StartServiceDataCollection(new[] { ServiceCollectionTypes.Triac });
            sensors.StopServiceDataCollection(new[] { ServiceCollectionTypes.Triac });
        }

        [Fact]
        public void CalibrationTestAndItsEvents()
        {
            // The counters are raised by library events. Those may arrive after the calls that
            // cause them have returned, so the loop further down polls.
            int statusEvents = 0, setEvents = 0;
            m_JalmeTro.CalibrationTest.CalibrationTestStatusChanged += () => statusEvents++;
            m_JalmeTro.SensorManager.SETTemperatureChanged += () => setEvents++;
            // SetupPartialWorkOrder keeps the given ID and assigns a non-empty UniqueID. That
            // UniqueID becomes CurrentWorkOrder.
            WorkOrderInfo order = m_JalmeTro.CalibrationTest.SetupPartialWorkOrder(new WorkOrderInfo { ID = "WO-9" });
            Assert.Equal("WO-9", order.ID);
            Assert.NotEqual(Guid.Empty, order.UniqueID);
            Assert.Equal(order.UniqueID, m_JalmeTro.CalibrationTest.CurrentWorkOrder);
            m_JalmeTro.CalibrationTest.CalibrationTestCommand(CalibrationTestCmd.Start, Temperature.FromCelsius(60));
            Assert.Equal(CalibrationTestState.Running, m_JalmeTro.CalibrationTest.Status.State);
            m_JalmeTro.CalibrationTest.CalibrationTestCommand(CalibrationTestCmd.Next, Temperature.FromCelsius(60));
            // Next moves the running test to step 2.
            Assert.Equal(2, m_JalmeTro.CalibrationTest.Status.Step);
            m_JalmeTro.CalibrationTest.CalibrationTestCommand(CalibrationTestCmd.Stop, Temperature.FromCelsius(60));
            Assert.Equal(CalibrationTestState.Stopped, m_JalmeTro.CalibrationTest.Status.State);
            Assert.NotNull(m_JalmeTro.CalibrationTest.CurrentResult);
            Assert.Empty(m_JalmeTro.CalibrationTest.AutoStepResults);
            Assert.NotNull(m_JalmeTro.CalibrationTest.SwitchTestWorkOrder);
            m_JalmeTro.SensorManager.SETTemperature = Temperature.FromCelsius(45);
            // Polls for up to 20 × 50 ms = 1 s. It stops once three status changes, one per
            // command sent, and one SET change have been counted. The asserts after it then
            // require exactly those counts, so extra events would also fail.
            for (int i = 0; i < 20 && (statusEvents < 3 || setEvents < 1); i++)
                Thread.Sleep(50);
            Assert.Equal(3, statusEvents);
            Assert.Equal(1, setEvents);
        }

        /// <summary>Sends a line to the device's ASCII mode and reads the line it answers.</summary>
        internal static Func<string, string> AsciiTerminal(TcpClient terminal)
        {
            NetworkStream stream = terminal.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            return line =>
            {
                byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
                stream.Write(bytes, 0, bytes.Length);
                return reader.ReadLine();
            };
        }

        [Fact]
        public void AsciiModeAnswersFromTheSameState()
        {
            // Sets 323.15 K over the telegram link, so the ASCII query below must report that same
            // value from the device's state.
            m_JalmeTro.SensorManager.SETTemperature = Temperature.FromKelvin(323.15);
            // Logs off, closes the library's link and waits 300 ms before a raw TcpClient connects
            // to port 17001.
            m_JalmeTro.AccessManager.LogOff();
            m_JalmeTro.Dispose();
            Thread.Sleep(300);
            using (var terminal = new TcpClient("127.0.0.1", 17001))
            {
                // The raw stream is used for writes that expect no answer line.
                NetworkStream stream = terminal.GetStream();
                Func<string, string> ask = AsciiTerminal(terminal);
                // After ascii+, a trailing ? reads a value, a value after the name sets it, and a
                // bare name calls a command. Each answer is one line in angle brackets, and an
                // unknown command answers an Error line.
                Assert.Equal("<ASCII protocol activated>", ask("ascii+"));
                Assert.Equal("<GetResponse SETTemperature 323.15>", ask("settemperature?"));
                Assert.Equal("<SetResponse SETTemperature>", ask("settemperature 333.15"));
                Assert.Equal("<GetResponse SETTemperature 333.15>", ask("settemperature?"));
                Assert.Equal("<CallResponse LogOn>", ask("logon"));
                Assert.Equal("<GetResponse IsLoggedOn True>", ask("isloggedon?"));
                Assert.Equal("<CallResponse LogOff>", ask("logoff"));
                Assert.StartsWith("<Error", ask("nosuchcommand"));
                // a broken telegram throws away what waits behind it
                byte[] broken = Encoding.ASCII.GetBytes("Length:-1\r\n\r\nsettemperature 343.15\r\n");
                stream.Write(broken, 0, broken.Length);
                Thread.Sleep(300);
                Assert.Equal("<GetResponse SETTemperature 333.15>", ask("settemperature?"));
                // back to telegrams for the next peer
                byte[] off = Encoding.ASCII.GetBytes("ascii-\r\n");
                stream.Write(off, 0, off.Length);
            }
            Thread.Sleep(300);
            // Reconnects the disposed JalmeTro and logs on again, so the class's Dispose can log
            // off as it does after the other tests.
            Assert.True(m_JalmeTro.Open());
            Assert.True(m_JalmeTro.AccessManager.LogOn());
        }
    }

    /// <summary>004's library against a PTC calibrator, which has no XDIFF input, and over a serial line.</summary>
    public class JalmeTroDeviceVariantTests : IDisposable
    {
        private readonly string m_Dir = TestDir.Create();

        public void Dispose()
        {
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void AGetTheDeviceAnswersWithAnErrorThrows()
        {
            // This device is started with an extra 5122 argument. Reading EnableSetFollowsXDIFF
            // from it must throw ZalmerioComServerException rather than return a value.
            using (new StandIn("ZalmerioDevice.exe", "17001", "5122"))
            using (var jalmeTro = new JalmeTro())
            {
                Assert.True(jalmeTro.OpenTCPIPConnection(new byte[] { 127, 0, 0, 1 }));
                Assert.Throws<ZalmerioComServerException>(() => jalmeTro.SensorManager.EnableSetFollowsXDIFF);
            }
        }

        [Fact]
        public void AsciiModeReadsADecimalCommaOnAGermanSystem()
        {
            // LC_ALL is saved before the change and restored in finally, even when an assert
            // fails. The device process started inside inherits the German locale.
            string locale = Environment.GetEnvironmentVariable("LC_ALL");
            Environment.SetEnvironmentVariable("LC_ALL", "de_DE.UTF-8");
            try
            {
                using (new StandIn("ZalmerioDevice.exe", "17001"))
                using (var terminal = new TcpClient("127.0.0.1", 17001))
                {
                    Func<string, string> ask = JalmeTroTests.AsciiTerminal(terminal);
                    ask("ascii+");
                    // Under that locale the device accepts 333,15 and reports the value back with
                    // a comma.
                    ask("settemperature 333,15");
                    Assert.Equal("<GetResponse SETTemperature 333,15>", ask("settemperature?"));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("LC_ALL", locale);
            }
        }

        [Fact]
        public void OpenComConnectionOverASerialLine()
        {
            // socat joins two pseudo-terminals, linked as COM4 and device in the test directory.
            // OpenCOMConnection(4) and the device process given the device path then share one
            // serial link.
            Process socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0}/COM4 pty,raw,echo=0,link={0}/device", m_Dir)) { UseShellExecute = false });
            try
            {
                // Waits up to 100 × 50 ms = 5 s for socat to create the device link. If the link
                // never appears, the loop simply ends and the device is started anyway.
                for (int i = 0; i < 100 && !File.Exists(m_Dir + "/device"); i++)
                    Thread.Sleep(50);
                using (new StandIn("ZalmerioDevice.exe", m_Dir + "/device"))
                using (var jalmeTro = new JalmeTro())
                {
                    Assert.True(jalmeTro.OpenCOMConnection(4));
                    // Reading the serial number shows that telegrams cross the serial link in both
                    // directions.
                    Assert.Equal("643210-01", jalmeTro.CalibratorManager.SerialNumber);
                }
            }
            finally
            {
                // socat is killed and awaited in finally, so the pseudo-terminals are removed even
                // when an assert fails.
                socat.Kill();
                socat.WaitForExit();
            }
        }
    }
}
