using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ClassJSONModule;
using JSONPluginModule;
using Xunit;

namespace Calibrators.Tests
{
    /// <summary>The JSON calibrator stand-in, started once for a test class.</summary>
    public sealed class JsonDeviceFixture : IDisposable
    {
        public StandIn Device = new StandIn("JsonDevice.exe", "17001");

        public void Dispose()
        {
            Device.Dispose();
        }
    }

    /// <summary>005's plug-in as the host calls it, against the JSON calibrator stand-in.</summary>
    public class JsonPluginTests : IClassFixture<JsonDeviceFixture>, IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly IJSONInterface m_Plugin = new JSONInterfaceClient();

        public JsonPluginTests()
        {
            Assert.True(m_Plugin.OpenByTCPIP("127.0.0.1"));
            var id = new TCalibId();
            Assert.True(m_Plugin.Logon(ref id));
            m_Plugin.SetMode(2);
        }

        public void Dispose()
        {
            m_Plugin.Close();
            m_Plugin.Dispose();
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void OpenWithTheShippedSettingsAndAgainAfterClose()
        {
            m_Plugin.Close();
            Assert.True(m_Plugin.Open());
            Assert.True(m_Plugin.IsLoggedOn());
            m_Plugin.Close();
            Assert.True(m_Plugin.OpenByTCPIP("127.0.0.1"));
            var id = new TCalibId();
            Assert.True(m_Plugin.Logon(ref id));
            Assert.Equal("643210-01", id.SerialNumber);
            Assert.Equal("RTC-250 B", id.InstrumentName);
        }

        [Fact]
        public void LogonFillsTheDeviceInfo()
        {
            var info = new TCalibInfo();
            Assert.True(m_Plugin.Logon(ref info));
            Assert.True(info.InfoValid);
            Assert.True(info.MainsFrequencyAccepted);
            Assert.True(info.IsSensorInputBoardCalibrated);
            Assert.False(info.IsReferenceInputBoardCalibrated);
            Assert.Equal(4125, info.ModelId);
            Assert.Equal(250.0, info.FactoryMaxSetTemp);
            Assert.Equal("CEL", info.MinSetUnit);
            var read = new TCalibInfo();
            Assert.True(m_Plugin.ReadDeviceInfo(ref read));
            Assert.Equal("1.0.600", read.SoftwareVersion);
            Assert.True(m_Plugin.CheckLogonStatus());
        }

        [Fact]
        public void ModeIsReadBack()
        {
            Assert.Equal(2, m_Plugin.SetMode(2));
            Assert.Equal(2, m_Plugin.ReadMode());
            m_Plugin.SetMode(3);
            Assert.Equal(3, m_Plugin.ReadMode());
            m_Plugin.SetMode(1);
            Assert.Equal(1, m_Plugin.ReadMode());
        }

        [Fact]
        public void ControlSettingsAreReadBack()
        {
            Assert.True(m_Plugin.WriteSetTemperature(new TJsonSetTemp { Setval = 50.5, TUnit = "CEL" }));
            var set = new TJsonSetTemp();
            m_Plugin.ReadSetTemperature(ref set);
            Assert.Equal(50.5, set.Setval);

            Assert.True(m_Plugin.WriteTempUnit("KEL"));
            Assert.Equal("KEL", m_Plugin.ReadTempUnit());

            Assert.True(m_Plugin.WriteUserMinMaxTemp(new TJsonUserMinMax { MinTempVal = -30.5, MaxTempVal = 200.25, TUnit = "CEL" }));
            var minMax = new TJsonUserMinMax();
            m_Plugin.ReadUserMinMaxTemp(ref minMax);
            Assert.Equal(-30.5, minMax.MinTempVal);
            Assert.Equal(200.25, minMax.MaxTempVal);

            var factory = new TJSONFactoryMinMax();
            Assert.True(m_Plugin.ReadFactoryDefaults(ref factory));
            Assert.Equal("250.00", factory.FactoryMaxSetTemp);

            Assert.True(m_Plugin.WriteSlopeRate(new TJsonSlope { SlopeRate = 2.5, TUnit = "CEL", MaxSpeed = true }));
            var slope = new TJsonSlope();
            m_Plugin.ReadSlopeRate(ref slope);
            Assert.Equal(2.5, slope.SlopeRate);
            Assert.True(slope.MaxSpeed);

            var stability = new TJsonStability { IRefExtendTime = 30, XRefTolerance = 0.01, TUnit = "CEL", XRefReqSeconds = 120, XDiffTolerance = 0.03, XDiffEnabled = true, Sensor1Tolerance = 0.04, Sensor1ReqSeconds = 90, Sensor1Enabled = true, Sensor2Tolerance = 0.06, Sensor2ReqSeconds = 60, Sensor2Enabled = true };
            Assert.True(m_Plugin.WriteStability(stability));
            var read = new TJsonStability();
            m_Plugin.ReadStability(ref read);
            Assert.Equal(stability, read);

            Assert.True(m_Plugin.SaveSettings());
        }
    }

    /// <summary>005's remaining jobs against the JSON calibrator stand-in.</summary>
    public class JsonPluginJobTests : IClassFixture<JsonDeviceFixture>, IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly IJSONInterface m_Plugin = new JSONInterfaceClient();

        public JsonPluginJobTests()
        {
            Assert.True(m_Plugin.OpenByTCPIP("127.0.0.1"));
            var id = new TCalibId();
            Assert.True(m_Plugin.Logon(ref id));
            m_Plugin.SetMode(2);
        }

        public void Dispose()
        {
            m_Plugin.Close();
            m_Plugin.Dispose();
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void LiveReadingsFollowTheSetTemperature()
        {
            Assert.True(m_Plugin.WriteSetTemperature(new TJsonSetTemp { Setval = 40.0, TUnit = "CEL" }));
            var sensor2 = new TJsonLiveSensorDataInfo();
            m_Plugin.LiveSensors(ref sensor2, 3);
            Assert.Equal("SENSOR2", sensor2.Name);
            Assert.Equal(40.01, sensor2.TempValue, 6);
            Assert.Equal(109.35, sensor2.CJCInputValue, 6);
            Assert.Equal(2, sensor2.SetTempDecimals);
            var xdiff = new TJsonLiveSensorDataInfo();
            m_Plugin.LiveSensors(ref xdiff, 4);
            Assert.Equal("XDIFF", xdiff.Name);
            Assert.Equal(40.02, xdiff.TempValue, 6);
            var all = new TJSonLiveSensorsData();
            m_Plugin.LiveSensorsAll(ref all);
            Assert.Equal(109.35, all.Sensor2.CJCInputValue, 6);
            Assert.Equal(39.99, all.True.TempValue, 6);
        }
    }

    /// <summary>005's plug-in, opened by the test itself, for the mistakes its code checks.</summary>
    public class JsonPluginMistakeTests : IClassFixture<JsonDeviceFixture>, IDisposable
    {
        private readonly string m_Dir = TestDir.Create();

        public void Dispose()
        {
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void ReadingsBeforeLogonAndRefusedWritesGiveFalse()
        {
            var fresh = new JSONInterfaceClient();
            Assert.True(fresh.OpenByTCPIP("127.0.0.1"));
            var set = new TJsonSetTemp();
            fresh.ReadSetTemperature(ref set);
            Assert.Equal(JSONInterfaceClient.InvalidFloat, set.Setval);
            Assert.False(fresh.CheckLogonStatus());
            var id = new TCalibId();
            Assert.True(fresh.Logon(ref id));
            fresh.SetMode(1);
            Assert.False(fresh.WriteSetTemperature(new TJsonSetTemp { Setval = 60.0, TUnit = "CEL" }));
            fresh.Close();
        }
    }

    /// <summary>005's plug-in against a device that takes the connection and never answers.</summary>
    public class JsonPluginMutedDeviceTests : IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly TcpListener m_Mute = new TcpListener(IPAddress.Loopback, 17001);

        public JsonPluginMutedDeviceTests()
        {
            m_Mute.Start();
        }

        public void Dispose()
        {
            m_Mute.Stop();
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void AMutedReplyEndsInFalseWithinTheTimeout()
        {
            var plugin = new JSONInterfaceClient();
            // the host has no call to shorten the 90 s default, so the test sets it on the plug-in's client
            var client = (ZalmerioJSONClient)typeof(JSONInterfaceClient).GetField("m_ZalmerioJsonClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plugin);
            client.SendTimeOut = 300;
            Assert.True(plugin.OpenByTCPIP("127.0.0.1"));
            var id = new TCalibId();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.False(plugin.Logon(ref id));
            Assert.InRange(watch.ElapsedMilliseconds, 0, 20000);
        }
    }
}
