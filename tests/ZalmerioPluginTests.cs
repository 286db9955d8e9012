/*
 * Tests drive the plug-in client and the JalmeTro library through xUnit against a device process
 * started by StandIn with the arguments shown. ZalmerioPluginTests shares one device for the whole
 * class. Each test builds a fresh client that opens in the constructor and closes in Dispose, so
 * every test depends on the device accepting a new peer after the last one left. JalmeTroOpenTests
 * opens with no device running, then again once one is started.
 */
using System;
using System.Threading;
using Cyrivik.Zalmerio350.Communication;
using Cyrivik.Zalmerio350.Communication.JCEngine;
using Xunit;

namespace Calibrators.Tests
{
    /// <summary>The telegram calibrator stand-in, started once for a test class.</summary>
    public sealed class ZalmerioDeviceFixture : IDisposable
    {
        /// <summary>
        /// The field initializer runs once per test class through IClassFixture, and every test in
        /// ZalmerioPluginTests talks to this same device.
        /// </summary>
        public StandIn Device = new StandIn("ZalmerioDevice.exe", "17001");

        public void Dispose()
        {
            Device.Dispose();
        }
    }

    /// <summary>006's plug-in as the host calls it, against the telegram calibrator stand-in.</summary>
    public partial class ZalmerioPluginTests : IClassFixture<ZalmerioDeviceFixture>, IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly IZalmerioInterface m_Plugin = new ZalmerioInterfaceClient();

        public ZalmerioPluginTests()
        {
            // xUnit makes a new instance for each test, so each test starts with its own Open, and
            // a false result fails the test before its body runs.
            Assert.True(m_Plugin.Open());
        }

        public void Dispose()
        {
            m_Plugin.Close();
            m_Plugin.Dispose();
            // the device re-listens after a peer leaves
            Thread.Sleep(300);
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void OpenAgainAfterClose()
        {
            // at once, as the host does: the device takes the new peer after the last one left
            m_Plugin.Close();
            Assert.True(m_Plugin.Open());
            // As in RemoteLogsOnAndOff, a second argument of 0 yields 0, so this checks a full
            // round trip on the reopened link.
            Assert.Equal(0, m_Plugin.Remote_2(false, 0));
        }

        [Fact]
        public void RemoteLogsOnAndOff()
        {
            // Across these four calls the expected result follows the second argument, not the
            // first: 1, 1, then 0, 0.
            Assert.Equal(1, m_Plugin.Remote_2(true, 1));
            Assert.Equal(1, m_Plugin.Remote_2(false, 0));
            Assert.Equal(0, m_Plugin.Remote_2(true, 0));
            Assert.Equal(0, m_Plugin.Remote_2(false, 1));
        }

        [Fact]
        public void LogonFillsTheDeviceInfo()
        {
            var info = new TCalibInfo();
            // Logon_1 writes into info through ref, and InfoValid is checked before any field
            // value is trusted.
            m_Plugin.Logon_1(true, ref info);
            Assert.True(info.InfoValid);
            Assert.Equal("643210-01", info.DeviceSerial);
            Assert.Equal("2024-03-14", info.Calibrated);
            Assert.Equal(4125, info.DeviceType);
            Assert.Equal(120003, info.CBVersion);
            Assert.Equal(600, info.ProtocolVersion);
            // Doubles are compared to 6 decimal places, not exactly.
            Assert.Equal(-45.0, info.FactoryMinTemp, 6);
            Assert.Equal(240.0, info.UserSetMaxTemp, 6);
        }

        [Fact]
        public void SetTemperatureIsReadBackAndTheReadingsFollowIt()
        {
            // The returned value must also match a later GetSetTemperature and the SetValue in the
            // readings.
            Assert.Equal(50.0, m_Plugin.SetSetTemperature_4(50), 6);
            Assert.Equal(50.0, m_Plugin.GetSetTemperature(), 6);
            TReadings readings = m_Plugin.ReadInput_3();
            Assert.Equal(50.0, readings.SetValue, 6);
            // The measured values get a band of 0.1 either side of 50, so 49.95 passes and 50.2
            // fails.
            Assert.InRange(readings.SutValue, 49.9, 50.1);
            Assert.InRange(readings.XRefValue, 49.9, 50.1);
        }
    }

    /// <summary>004's library when no device listens.</summary>
    public class JalmeTroOpenTests : IDisposable
    {
        private readonly string m_Dir = TestDir.Create();

        public void Dispose()
        {
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void AFailedOpenLeavesTheLinkUsable()
        {
            using (var jalmeTro = new JalmeTro())
            {
                // No device is running yet, so Open must return false without throwing.
                Assert.False(jalmeTro.Open());
                // The device starts inside the same JalmeTro using block, which shows the object
                // can still open after the failed attempt.
                using (new StandIn("ZalmerioDevice.exe", "17001"))
                {
                    Assert.True(jalmeTro.Open());
                    // A successful Open connects but does not log on.
                    Assert.False(jalmeTro.AccessManager.IsLoggedOn);
                }
            }
        }
    }
}
