/*
 * Tests the JSON plug-in, JSONInterfaceClient behind IJSONInterface, against a JSON device
 * process. JsonPluginTests shares one device from JsonDeviceFixture. Its constructor opens by
 * TCP/IP, logs on and sets mode 2, and each test writes a group of settings and reads them back.
 * JsonPluginMistakeTests creates its own clients to check false returns before logon, in mode 1,
 * with an unwritable dump file and without WMI, and it queries ZalmerioJSONClient's telegram
 * catalogue directly. JsonPluginSerialTests connects the device and a box over socat
 * pseudo-terminal pairs. JsonPluginMutedDeviceTests pauses its own device to show that calls
 * return false within a shortened send timeout.
 */
using System;
using System.IO;
using System.Net;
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
        /// <summary>
        /// xUnit creates one fixture for each test class that declares it. The device starts before
        /// that class's first test and stops in Dispose after its last.
        /// </summary>
        public StandIn Device = new StandIn("JsonDevice.exe", "17001");

        public void Dispose()
        {
            Device.Dispose();
        }
    }

    /// <summary>005's plug-in as the host calls it, against the JSON calibrator stand-in.</summary>
    public partial class JsonPluginTests : IClassFixture<JsonDeviceFixture>, IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly IJSONInterface m_Plugin = new JSONInterfaceClient();

        /// <summary>
        /// Every test starts logged on and in mode 2, which the write tests here succeed under.
        /// JsonPluginMistakeTests shows that WriteSetTemperature returns false in mode 1.
        /// </summary>
        public JsonPluginTests()
        {
            Assert.True(m_Plugin.OpenByTCPIP("127.0.0.1"));
            var id = new TCalibId();
            Assert.True(m_Plugin.Logon(ref id));
            m_Plugin.SetMode(2);
        }

        /// <summary>
        /// Close runs before Dispose. Tests that close the link reopen it before they end, so there
        /// is still an open link here.
        /// </summary>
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
            // Open() is given no address. Afterwards IsLoggedOn is already true, without another
            // Logon call.
            Assert.True(m_Plugin.Open());
            Assert.True(m_Plugin.IsLoggedOn());
            m_Plugin.Close();
            Assert.True(m_Plugin.OpenByTCPIP("127.0.0.1"));
            var id = new TCalibId();
            // The TCalibId that Logon fills must carry the device's serial number and instrument
            // name.
            Assert.True(m_Plugin.Logon(ref id));
            Assert.Equal("643210-01", id.SerialNumber);
            Assert.Equal("RTC-250 B", id.InstrumentName);
        }

        [Fact]
        public void LogonFillsTheDeviceInfo()
        {
            var info = new TCalibInfo();
            // Logon also has an overload that fills a TCalibInfo, with validity and calibration
            // flags, model, limits and units.
            Assert.True(m_Plugin.Logon(ref info));
            Assert.True(info.InfoValid);
            Assert.True(info.MainsFrequencyAccepted);
            Assert.True(info.IsSensorInputBoardCalibrated);
            Assert.False(info.IsReferenceInputBoardCalibrated);
            Assert.Equal(4125, info.ModelId);
            Assert.Equal(250.0, info.FactoryMaxSetTemp);
            Assert.Equal("CEL", info.MinSetUnit);
            var read = new TCalibInfo();
            // ReadDeviceInfo fills a separate TCalibInfo, from which the software version is
            // checked.
            Assert.True(m_Plugin.ReadDeviceInfo(ref read));
            Assert.Equal("1.0.600", read.SoftwareVersion);
            Assert.True(m_Plugin.CheckLogonStatus());
        }

        [Fact]
        public void ModeIsReadBack()
        {
            // SetMode(2) returns 2, and each later change is confirmed by ReadMode. The test
            // leaves mode 1, and the next test's constructor sets mode 2 again.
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
            // Each setting is written and then read back into an empty object passed by ref. The
            // read methods here are checked only through the fields they fill.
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
            // ReadFactoryDefaults reports the maximum as the string "250.00". Logon's TCalibInfo
            // gives the same limit as the double 250.0.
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
            // The read-back object is compared with the written one as a whole, not field by
            // field.
            Assert.Equal(stability, read);

            // SaveSettings is called once all the writes above have been made.
            Assert.True(m_Plugin.SaveSettings());
        }
    }

    /// <summary>005's remaining jobs against the JSON calibrator stand-in.</summary>
    public partial class JsonPluginTests
    {
        [Fact]
        public void LiveReadingsFollowTheSetTemperature()
        {
            // With the set temperature at 40.0, the device reports SENSOR2 at 40.01, XDIFF at
            // 40.02 and True at 39.99. Channel 3 selects SENSOR2 and channel 4 selects XDIFF.
            Assert.True(m_Plugin.WriteSetTemperature(new TJsonSetTemp { Setval = 40.0, TUnit = "CEL" }));
            var sensor2 = new TJsonLiveSensorDataInfo();
            m_Plugin.LiveSensors(ref sensor2, 3);
            Assert.Equal("SENSOR2", sensor2.Name);
            Assert.Equal(40.01, sensor2.TempValue, 6);
            Assert.Equal(109.35, sensor2.CJCInputValue, 6);
            Assert.Equal(2, sensor2.SetTempDecimals);
            Assert.True(sensor2.SwState);
            var xdiff = new TJsonLiveSensorDataInfo();
            m_Plugin.LiveSensors(ref xdiff, 4);
            Assert.Equal("XDIFF", xdiff.Name);
            Assert.Equal(40.02, xdiff.TempValue, 6);
            var all = new TJSonLiveSensorsData();
            // LiveSensorsAll must report the same SENSOR2 CJC value, 109.35, as the single-channel
            // read.
            m_Plugin.LiveSensorsAll(ref all);
            Assert.Equal(109.35, all.Sensor2.CJCInputValue, 6);
            Assert.Equal(39.99, all.True.TempValue, 6);
        }
        [Fact]
        public void RegulatorTuning()
        {
            var pid = new TJsonPidParms { PidSelect = 1 };
            pid.Slave1.AL = 1.5;
            pid.Slave1.TI = 120;
            Assert.True(m_Plugin.WritePidParms(pid));
            // The read starts with PidSelect set to -1, yet it must still return the Slave1 TI of
            // 120 that was written with PidSelect 1.
            var read = new TJsonPidParms { PidSelect = -1 };
            Assert.True(m_Plugin.ReadPidParms(ref read));
            Assert.Equal(120.0, read.Slave1.TI);
            var status = new TJsonRegStatus();
            // ReadRegStatus is only required to return true; its fields are not checked.
            Assert.True(m_Plugin.ReadRegStatus(ref status));
        }

        [Fact]
        public void SensorInputBoard()
        {
            // Port 1 is set to "Current" with input 4 to 20, loop power and a high temperature of
            // 150. Port 2 is set to "TC" type K with manual compensation at 22.5. One field from
            // each part is read back.
            var config = new TJSONSibConfigData { SutInput1 = "Current", SutInput2 = "TC", TempUnitSIB1 = "CEL", TempUnitSIB2 = "CEL", ConvrtToTempSIB1 = true, ConvrtToTempSIB2 = true, SensorType2 = "K", TemperatureHigh1 = 150, InputLow1 = 4, InputHigh1 = 20, LoopPower1 = true, CompensationMode2 = "Manual", ManualTemp2 = 22.5 };
            Assert.True(m_Plugin.ConfigureSibPorts(config));
            var read = new TJSONSibConfigData();
            Assert.True(m_Plugin.ReadSibPortsConfig(ref read));
            Assert.Equal("Current", read.SutInput1);
            Assert.Equal(150.0, read.TemperatureHigh1);
            Assert.Equal("K", read.SensorType2);
            Assert.Equal(22.5, read.ManualTemp2);
            Assert.True(m_Plugin.WriteSIBRtdConfig(new TJsonSIBRtdConfig { Select = 2, Wires2 = 3, SensorType2 = "PT1000" }));
            // Before the read, Select is set to 2 to match the write, and the same is done for the
            // sensor adjustment below.
            var rtd = new TJsonSIBRtdConfig { Select = 2 };
            m_Plugin.ReadSIBRtdConfig(ref rtd);
            Assert.Equal(3, rtd.Wires2);
            Assert.True(m_Plugin.WriteSensorAdj(new TJsonSensorAdj { Select = 2, CoefA = 1.002, CoefB = -0.01 }));
            var adj = new TJsonSensorAdj { Select = 2 };
            m_Plugin.ReadSensorAdj(ref adj);
            Assert.Equal(1.002, adj.CoefA);
        }

        [Fact]
        public void ReferenceSensors()
        {
            Assert.True(m_Plugin.WriteReferenceSetup(new TJsonRefSensorType { UseExternal = true, SetFolTrue = true, CvrtToTemp = true }));
            // WriteExtRefUse(0) after the setup turns UseExternal back off. The read therefore
            // shows UseExternal false while SetFolTrue stays true.
            Assert.True(m_Plugin.WriteExtRefUse(0));
            var setup = new TJsonRefSensorType();
            m_Plugin.ReadReferenceSetup(ref setup);
            Assert.False(setup.UseExternal);
            Assert.True(setup.SetFolTrue);
            var xref = new TJSonTedsData();
            m_Plugin.ReadXRefCoefProbe(ref xref);
            // The device's XREF probe data has coefficient type 1.
            Assert.Equal(1, xref.CoefType);
            xref.ITS90_C4LR = 4e-6f;
            xref.ITS90_C5LR = 5e-6f;
            Assert.True(m_Plugin.WriteXRefCoefProbe(xref));
            var back = new TJSonTedsData();
            m_Plugin.ReadXRefCoefProbe(ref back);
            // C5LR and C4LR are checked in the reverse order from how they were written, so values
            // swapped between the two fields would fail.
            Assert.Equal(5e-6f, back.ITS90_C5LR);
            Assert.Equal(4e-6f, back.ITS90_C4LR);
            var xdiff = new TJSonTedsData();
            m_Plugin.ReadXDiffCoefProbe(ref xdiff);
            Assert.Equal(0.5, xdiff.Excitation);
            Assert.Equal(0.02, xdiff.Selfheating);
            xdiff.Sens_ElecSigType = 4;
            xdiff.Sens_MapMeth = 1;
            xdiff.Sens_CJ_ONOFF = 1;
            Assert.True(m_Plugin.WriteXDiffCoefProbe(xdiff));
            var xdiffBack = new TJSonTedsData();
            m_Plugin.ReadXDiffCoefProbe(ref xdiffBack);
            // The three byte fields set on the XDIFF probe data are compared together as the array
            // {4, 1, 1}.
            Assert.Equal(new byte[] { 4, 1, 1 }, new[] { xdiffBack.Sens_ElecSigType, xdiffBack.Sens_MapMeth, xdiffBack.Sens_CJ_ONOFF });
        }

        [Fact]
        public void ServiceData()
        {
            // Coefficient set 0 is written and read back through R0Coef.
            Assert.True(m_Plugin.WriteCbInternCoefData(new TJsonInternCoef { Select = 0, R0Coef = 100.02, ACoef = 0.0039 }));
            var coef = new TJsonInternCoef { Select = 0 };
            Assert.True(m_Plugin.ReadCbInternCoefData(ref coef));
            Assert.Equal(100.02, coef.R0Coef);
            Assert.True(m_Plugin.WriteCalDate(new TDatedef { year = 2026, month = 11, day = 30 }, 0));
            var dates = new TAllCalDates();
            // After WriteCalDate with index 0, ReadCalDate reports day 30 in CalDate.
            Assert.True(m_Plugin.ReadCalDate(ref dates));
            Assert.Equal(30, dates.CalDate.day);
            var status = new TJsonIntSensorStatus();
            // ReadInternSensorStatus is only required to return true.
            Assert.True(m_Plugin.ReadInternSensorStatus(ref status));
        }

        [Fact]
        public void DeviceSettings()
        {
            Assert.True(m_Plugin.WriteSerialNo("643210-77"));
            Assert.Equal("643210-77", m_Plugin.ReadSerialNo());
            Assert.True(m_Plugin.WriteStirrerSpeed(70));
            Assert.Equal(70, m_Plugin.ReadStirrerSpeed());
            Assert.True(m_Plugin.WriteVolume(2));
            Assert.Equal(2, m_Plugin.ReadVolume());
            Assert.True(m_Plugin.ActivateSilent(true));
            Assert.True(m_Plugin.ReadSilentMode());
            // Mains frequency and country code are each written with 1234 as the second argument
            // and read back as plain numbers.
            Assert.True(m_Plugin.WriteMainsFrequency(2, 1234));
            Assert.Equal(2, m_Plugin.ReadMainsFrequency());
            Assert.True(m_Plugin.WriteCountryCode(4, 1234));
            Assert.Equal(4, m_Plugin.ReadCountryCode());
            Assert.True(m_Plugin.WriteClock(new TDatedef { year = 2026, month = 12, day = 14, Hour = 12, Minute = 30 }));
            var clock = new TDatedef();
            m_Plugin.ReadClock(ref clock);
            Assert.Equal(30, clock.Minute);
            // DHCP is written with empty address strings. The read names the Wired interface
            // before the call and checks only DHCP.
            Assert.True(m_Plugin.WriteNetWork(new TJsonNetWorkConfig { NetInterface = "Wired", DHCP = true, IPAddress = "", NetMask = "", Gateway = "" }));
            var net = new TJsonNetWorkConfig { NetInterface = "Wired" };
            m_Plugin.ReadNetwork(ref net);
            Assert.True(net.DHCP);
            // the library refuses a volume outside 1..4
            Assert.False(m_Plugin.WriteVolume(8));
        }

        [Fact]
        public void WorkOrdersAreAddedListedAndDeleted()
        {
            // The folder path passed to the plug-in ends in a separator. The test writes
            // AddWorkOrder.JSON there before AddWorkOrder(folder), and afterwards looks for
            // ListWorkOrders.JSON and WorkOrderResult.JSON in the same folder.
            string folder = m_Dir + Path.DirectorySeparatorChar;
            File.WriteAllText(folder + "AddWorkOrder.JSON", "{\"WorkOrder\":{\"TestType\":\"Calibration\",\"GUID\":\"6f9619ff-8b86-d011-b42d-00c04fc964ff\",\"ID\":\"WO-21\",\"CompanyName\":\"Acme\"}}");
            Assert.True(m_Plugin.AddWorkOrder(folder));
            Assert.True(m_Plugin.GetWorkOrderList(folder));
            Assert.Contains("WO-21", File.ReadAllText(folder + "ListWorkOrders.JSON"));
            Assert.True(m_Plugin.GetWorkOrderResult(folder, "6f9619ff-8b86-d011-b42d-00c04fc964ff", "1"));
            Assert.True(File.Exists(folder + "WorkOrderResult.JSON"));
            // After a delete by GUID the work order no longer appears in a fresh list, and a
            // second delete of the same GUID returns false.
            Assert.True(m_Plugin.DeleteWorkOrder("6f9619ff-8b86-d011-b42d-00c04fc964ff"));
            Assert.True(m_Plugin.GetWorkOrderList(folder));
            Assert.DoesNotContain("WO-21", File.ReadAllText(folder + "ListWorkOrders.JSON"));
            Assert.False(m_Plugin.DeleteWorkOrder("6f9619ff-8b86-d011-b42d-00c04fc964ff"));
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
            // A fresh client is opened but not logged on. A read then leaves InvalidFloat in
            // Setval, and CheckLogonStatus returns false.
            var fresh = new JSONInterfaceClient();
            Assert.True(fresh.OpenByTCPIP("127.0.0.1"));
            var set = new TJsonSetTemp();
            fresh.ReadSetTemperature(ref set);
            Assert.Equal(JSONInterfaceClient.InvalidFloat, set.Setval);
            Assert.False(fresh.CheckLogonStatus());
            var id = new TCalibId();
            Assert.True(fresh.Logon(ref id));
            // Even after logon, WriteSetTemperature returns false in mode 1.
            fresh.SetMode(1);
            Assert.False(fresh.WriteSetTemperature(new TJsonSetTemp { Setval = 60.0, TUnit = "CEL" }));
            fresh.Close();
        }

        [Fact]
        public void APlugInPortThatDoesNotOpenGivesFalseWhereTheDumpFileCannotBeWritten()
        {
            // A directory with the dump file's name is created in the test directory, so the dump
            // file cannot be written there. SwitchChannelOnPlugin on a client that was never
            // opened must still return false rather than throw.
            Directory.CreateDirectory(Path.Combine(m_Dir, "ZALMERIO_Dump.txt"));
            Assert.False(new JSONInterfaceClient().SwitchChannelOnPlugin(6, 99));
        }

        [Fact]
        public void SerialPortListEndsInItsCatchWhereWmiIsMissing()
        {
            // both variants ask WMI whether a USB device is connected, which Mono does not implement
            var plugin = new JSONInterfaceClient();
            Assert.False(plugin.emerg_BuildUsbDeviceList_400());
            Assert.False(plugin.BuildUsbDeviceList_400());
        }

        [Fact]
        public void TheLibraryListsPortsTelegramsAndParameters()
        {
            // Uses the library client directly. Over TCP/IP the first port name is ETHERNET, and
            // WriteSetTemp is listed with two parameters and write-only access.
            var client = new ZalmerioJSONClient();
            Assert.True(client.OpenTCPIPConnection(IPAddress.Loopback));
            string[,] identity;
            Assert.Equal(returnCodes.eSuccess, client.Logon(out identity, false));
            Assert.Equal("ETHERNET", client.m_JSONCom.GetPortNames()[0]);
            string[] telegrams;
            Assert.Equal(returnCodes.eSuccess, client.m_JSONCom.GetTelegramList(out telegrams));
            Assert.Contains("WriteSetTemp", telegrams);
            TelegramParameterInfo[] parameters;
            Assert.Equal(returnCodes.eSuccess, client.m_JSONCom.GetParameterList("WriteSetTemp", "", out parameters));
            Assert.Equal(2, parameters.Length);
            AccessModifiers access;
            Assert.Equal(returnCodes.eSuccess, client.m_JSONCom.GetTelegramAccessType("WriteSetTemp", out access));
            Assert.Equal(AccessModifiers.eWriteOnly, access);
            client.Close();
        }
    }

    /// <summary>005's serial links on pseudo-terminal pairs linked as COM5 and COM7 in the working directory.</summary>
    public class JsonPluginSerialTests : IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly System.Diagnostics.Process[] m_Socat = new System.Diagnostics.Process[2];

        /// <summary>
        /// Starts two socat pairs: one joins COM5 to the device end, the other joins COM7 to the
        /// box end that the test reads. The loop waits up to 5 s for both links to appear.
        /// </summary>
        public JsonPluginSerialTests()
        {
            m_Socat[0] = System.Diagnostics.Process.Start("socat", string.Format("pty,raw,echo=0,link={0}/COM5 pty,raw,echo=0,link={0}/device", m_Dir));
            m_Socat[1] = System.Diagnostics.Process.Start("socat", string.Format("pty,raw,echo=0,link={0}/COM7 pty,raw,echo=0,link={0}/box", m_Dir));
            for (int i = 0; i < 100 && !(File.Exists(m_Dir + "/device") && File.Exists(m_Dir + "/box")); i++)
                System.Threading.Thread.Sleep(50);
        }

        public void Dispose()
        {
            // Both socat processes are killed and awaited before the directory is left.
            foreach (var socat in m_Socat)
            {
                socat.Kill();
                socat.WaitForExit();
            }
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void TheCalibratorLinkAndThePlugInBoxRunOverSerialPorts()
        {
            using (new StandIn("JsonDevice.exe", m_Dir + "/device"))
            using (var box = new FileStream(m_Dir + "/box", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var plugin = new JSONInterfaceClient();
                // OpenBySerial(5) reaches the device through the COM5 link.
                Assert.True(plugin.OpenBySerial(5));
                var id = new TCalibId();
                Assert.True(plugin.Logon(ref id));
                Assert.Equal("643210-01", plugin.ReadSerialNo());
                // SwitchChannelOnPlugin(3, 7) sends the three bytes "3", space and CR on COM7, and
                // they arrive at the box end read below.
                Assert.True(plugin.SwitchChannelOnPlugin(3, 7));
                var sent = new byte[3];
                Assert.Equal(3, box.Read(sent, 0, 3));
                Assert.Equal("3 \r", System.Text.Encoding.ASCII.GetString(sent));
                plugin.Close();
            }
        }
    }

    /// <summary>005's plug-in against a device that keeps the connection and stops answering.</summary>
    public class JsonPluginMutedDeviceTests : IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly StandIn m_Device = new StandIn("JsonDevice.exe", "17001");
        private readonly JSONInterfaceClient m_Plugin = new JSONInterfaceClient();

        public JsonPluginMutedDeviceTests()
        {
            // the host has no call to shorten the 90 s default, so the test sets it on the plug-in's client
            var client = (ZalmerioJSONClient)typeof(JSONInterfaceClient).GetField("m_ZalmerioJsonClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Plugin);
            client.SendTimeOut = 300;
            Assert.True(m_Plugin.OpenByTCPIP("127.0.0.1"));
        }

        public void Dispose()
        {
            m_Device.Dispose();
            TestDir.Leave(m_Dir);
        }

        [Fact]
        public void AMutedReplyEndsInFalseWithinTheTimeout()
        {
            // Pause keeps the connection open but stops replies, so Logon must come back false.
            // The 20 s bound is well under the 90 s default, so only the shortened timeout can
            // pass it.
            m_Device.Pause();
            var id = new TCalibId();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.False(m_Plugin.Logon(ref id));
            Assert.InRange(watch.ElapsedMilliseconds, 0, 20000);
        }

        [Fact]
        public void ACalibratorThatStopsAnsweringGivesFalseWithinTheTimeout()
        {
            var id = new TCalibId();
            Assert.True(m_Plugin.Logon(ref id));
            // Logon and mode 2 succeed before the pause. The later false from WriteVolume(3), a
            // value within 1..4, therefore comes from the silent device and not from a refused
            // value.
            m_Plugin.SetMode(2);
            m_Device.Pause();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Assert.False(m_Plugin.WriteVolume(3));
            Assert.InRange(watch.ElapsedMilliseconds, 0, 20000);
        }
    }
}
