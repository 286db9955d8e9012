using System;
using System.IO;
using System.Threading;
using Cyrivik.Zalmerio350.Communication;
using Cyrivik.Zalmerio350.Communication.Utilities;
using Xunit;

namespace Calibrators.Tests
{
    /// <summary>006's remaining jobs, each a write and its read-back against the telegram calibrator stand-in.</summary>
    public partial class ZalmerioPluginTests
    {
        /// <summary>
        /// Covers the temperature limits, the slope rate, the unit and the resolutions. Only the
        /// maximum limit is read back. FactoryDefaults then overwrites the same structure, so the
        /// expected minimum is -45.0, not the -20.5 written above.
        /// </summary>
        [Fact]
        public void LimitsSlopeUnitAndResolution()
        {
            Assert.True(m_Plugin.WriteMinMaxTemp_18(new TMinMaxTemperatures { User_MinTemp = -20.5, User_MaxTemp = 150.5 }));
            var limits = new TMinMaxTemperatures();
            Assert.True(m_Plugin.ReadMinMaxTemp_17(ref limits));
            Assert.Equal(150.5, limits.User_MaxTemp, 6);
            Assert.True(m_Plugin.FactoryDefaults(ref limits));
            Assert.Equal(-45.0, limits.User_MinTemp, 6);
            Assert.True(m_Plugin.WriteSlopeRate_20(3.5));
            Assert.Equal(3.5, m_Plugin.ReadSlopeRate_19(), 6);
            // The unit is set to 2 so the resolution read below can be checked for TempUnit 2
            // along with the decimals written after it.
            Assert.True(m_Plugin.SetTempUnit_14(2));
            Assert.True(m_Plugin.WriteResolutions_15(new TUnitResolution { SetDecimals = 3, ReadDecimals = 2, TrueDecimals = 4, DutDecimals = 1 }));
            TUnitResolution resolution = m_Plugin.ReadTempUnitRes_13();
            Assert.Equal(2, resolution.TempUnit);
            Assert.Equal(4, resolution.TrueDecimals);
            // Sets the unit back to 0 after the checks; this call's result is not asserted.
            m_Plugin.SetTempUnit_14(0);
        }

        /// <summary>
        /// After the set temperature is 40, each reading must lie within 0.1 of 40.
        /// ReadInternData_70 is checked with arguments 5 and 0.
        /// </summary>
        [Fact]
        public void LiveReadingsInCelsiusAndStability()
        {
            m_Plugin.SetSetTemperature_4(40);
            Assert.InRange(m_Plugin.ReadXRefValues_300().XDiffValue, 39.9, 40.1);
            Assert.InRange(m_Plugin.ReadInternData_70(5).TempCelcius, 39.9, 40.1);
            Assert.InRange(m_Plugin.ReadInternData_70(0).TempCelcius, 39.9, 40.1);
            var status = new TStabStatus();
            Assert.True(m_Plugin.CheckStability_116(ref status));
            // TrueStable is compared exactly to 240.0, with no precision argument.
            Assert.Equal(240.0, status.TrueStable);
            Assert.True(m_Plugin.WriteStability_22(new TStability { IRef_Time = 2, IRef_Tol = 0.05, IRef_ExtTime = 1, XRef_Time = 3, XRef_Tol = 0.02, DUT_Time = 4, DUT_Tol = 0.1, Dut_Active = true }));
            var stability = new TStability();
            // The read-back checks only DUT_Time and XRef_Tol out of the eight fields written.
            Assert.True(m_Plugin.ReadStabiliy_21(ref stability));
            Assert.Equal(4, stability.DUT_Time);
            Assert.Equal(0.02, stability.XRef_Tol, 6);
        }

        [Fact]
        public void SensorInputBoard()
        {
            Assert.True(m_Plugin.WriteSutConfiguration_55(new TSutConfig { InputTyp = 5, ConvrtToTemp = true, CJMode = 1, InputName = "K" }));
            var sut = new TSutConfig();
            Assert.True(m_Plugin.ReadSutConfiguration_54(ref sut));
            Assert.Equal(5, sut.InputTyp);
            Assert.Equal("K", sut.InputName);
            Assert.True(m_Plugin.WriteCJ_53(new TColdJunction { CJMode = 1, CJValueMan = 21.5 }));
            var cj = new TColdJunction();
            Assert.True(m_Plugin.ReadCJ_52(ref cj));
            Assert.Equal(21.5, cj.CJValueMan, 6);
            Assert.True(m_Plugin.WriteTempConversion_51(new TInputConversion { IUnit = 0, InputMinTemp = 0, InputMaxTemp = 100, InputMinInput = 1, InputMaxInput = 5 }));
            // IUnit is 0 here, as in the write, before the read fills the structure and
            // InputMaxInput is checked for 5.0.
            var conversion = new TInputConversion { IUnit = 0 };
            Assert.True(m_Plugin.ReadTempConversion_50(ref conversion));
            Assert.Equal(5.0, conversion.InputMaxInput);
            // 3 is the cold-junction input
            Assert.True(m_Plugin.WriteSensorAdj_69(3, 1.001, -0.002));
            Assert.Equal(1.001, m_Plugin.ReadSensorAdj_68(3).A_Coef, 6);
            // Input 6 got no adjustment in this test, so its A_Coef is expected to be exactly 0.0.
            Assert.Equal(0.0, m_Plugin.ReadSensorAdj_68(6).A_Coef);
            Assert.True(m_Plugin.WriteCJInputAdjustment_79(0.25));
            Assert.Equal(0.25, m_Plugin.ReadCJInputAdjustment_78(), 6);
        }

        [Fact]
        public void ReferenceSensors()
        {
            Assert.True(m_Plugin.WriteRefSensType_57(new TRefSensType { UseExtReference = true, SetFollowsTrue = true, CnvrtReftoTemp = true }));
            Assert.True(m_Plugin.ReadRefSensType_57().SetFollowsTrue);
            // Both status fields start at 1 before the call, which then fills in the coefficient
            // type and the XDiff serial number.
            var status = new TStatusXRefXDiff { XRefStatus = 1, XDiffStatus = 1 };
            Assert.True(m_Plugin.GetXRefXDiffStatus_60(ref status));
            Assert.Equal(2, status.XRefCoefType);
            Assert.Equal("46602-01", status.XDifSerialNo);
            var xref = new TTedsData();
            // This is a read-modify-write: the current XRef coefficients are read, one field is
            // changed and the whole structure is written back.
            m_Plugin.ReadXRefCoef_62(ref xref);
            xref.ITS90_RTPW = 100.02f;
            Assert.True(m_Plugin.WriteXRefCoef_63(xref));
            var xdiff = new TTedsData();
            m_Plugin.ReadXDiffCoef_64(ref xdiff);
            // The XDiff coefficients carry the same serial string that the status call returned
            // above.
            Assert.Equal("46602-01", xdiff.SerialNumberExtended);
            // The data given with true is read back through ReadXRefCoef_62. The float fields are
            // compared exactly because the expected values are the same float literals that were
            // written.
            Assert.True(m_Plugin.UpdateSysCalibData_301(true, new TTedsData { ModelNumber = 940, Sens_CalInitials = "ABC", CalDate_year = 2026, CalDate_month = 12, CalDate_day = 1, ITS90_RTPW = 100.05f, ITS90_C2LR = 1.5e-6f }));
            var read = new TTedsData();
            m_Plugin.ReadXRefCoef_62(ref read);
            Assert.Equal(940, read.ModelNumber);
            Assert.Equal(100.05f, read.ITS90_RTPW);
            Assert.Equal(1.5e-6f, read.ITS90_C2LR);
        }

        [Fact]
        public void ControlBoardCalibrationAndService()
        {
            // Each pair writes a set chosen by its selector (CoefSelect 1, PIDSelect 2) and reads
            // back the same selector.
            Assert.True(m_Plugin.WriteCalibCoef(new TCalCoef { CoefSelect = 1, TC1A = 1.0, TC1B = 0.1, TC1C = 0.01 }));
            Assert.Equal(0.1, m_Plugin.ReadCalibCoef(1).TC1B, 6);
            Assert.True(m_Plugin.WritePidPars(new TPidParms { PIDSelect = 2, AL = 1.5, TI = 120, TD = 10, K = 2 }));
            Assert.Equal(120.0, m_Plugin.ReadPidParms(2).TI, 6);
            Assert.True(m_Plugin.WriteFpscFactors_115(new TFPSCfactors { Factor1 = 2.0, Factor2 = 1.5, Factor3 = 1.25, Factor4 = 1.125 }));
            var fpsc = new TFPSCfactors();
            Assert.True(m_Plugin.ReadFpscFactors_114(ref fpsc));
            Assert.Equal(1.125, fpsc.Factor4, 6);
            var debug = new TPIDDebugParms();
            // The debug and A/D converter reads only have to succeed; none of their contents is
            // checked.
            Assert.True(m_Plugin.ReadPIDDebugParms_31(ref debug));
            var cb = new TCB_AdConvData();
            Assert.True(m_Plugin.ReadCB_ADConverterValues_104(ref cb));
            var sib = new TSIB_ADConvData();
            Assert.True(m_Plugin.ReadSIB_ADConverterValues_105(ref sib));
            var rib = new TRIB_ADConvData();
            Assert.True(m_Plugin.ReadRIB_ADConverterValues_106(ref rib));
            // a dump file that cannot be written does not stop the write
            File.Delete(Path.Combine(m_Dir, "ZALMERIO_Dump.txt"));
            // A directory now takes the dump file's name, so writing that file cannot succeed.
            Directory.CreateDirectory(Path.Combine(m_Dir, "ZALMERIO_Dump.txt"));
            Assert.True(m_Plugin.WriteCalibCoef(new TCalCoef { CoefSelect = 2, TC2A = 1.0 }));
            // a write that does not reach the device fails
            m_Plugin.Close();
            Assert.False(m_Plugin.WriteCalibCoef(new TCalCoef { CoefSelect = 1, TC1A = 2.0 }));
        }

        [Fact]
        public void CalibrationDatesAndClock()
        {
            // The write uses DateType 1. The read shows day 20 in Ribdate while Caldate still has
            // day 14.
            Assert.True(m_Plugin.WriteCalibrationDate_12(new TCalDate { year = 2026, month = 10, day = 20, DateType = 1 }));
            var dates = new TAllCaldates();
            Assert.True(m_Plugin.GetCalibrationDates_10(ref dates));
            Assert.Equal(20, dates.Ribdate.day);
            Assert.Equal(14, dates.Caldate.day);
            // The clock is read back to check only the minute and the hour.
            Assert.True(m_Plugin.WriteClockDate_39(new TCalDate { year = 2026, month = 12, day = 14, Hour = 12, Minute = 30 }));
            var clock = new TCalDate();
            Assert.True(m_Plugin.ReadClockDate_38(ref clock));
            Assert.Equal(30, clock.Minute);
            Assert.Equal(12, clock.Hour);
        }

        [Fact]
        public void OptionsAndProtection()
        {
            Assert.True(m_Plugin.WriteFrequency_94(new TFrequency { Frequency = 2, FreqCode = 1234 }));
            Assert.True(m_Plugin.WriteCountry_96(new TLanguage { Language = 3, LangCode = 1234 }));
            Assert.Equal(3u, m_Plugin.ReadCountry_95());
            // Sensgroup 7 with code 1 is refused, and Sensgroup 5 with code 1234 is accepted and
            // read back as 5.
            Assert.False(m_Plugin.WriteSensorCode_98(new TSensCode { Sensgroup = 7, Code = 1 }));
            Assert.True(m_Plugin.WriteSensorCode_98(new TSensCode { Sensgroup = 5, Code = 1234 }));
            Assert.Equal(5u, m_Plugin.ReadSensorCode_97());
            Assert.True(m_Plugin.ActivateSilent_113(true));
            Assert.True(m_Plugin.ReadSilent_112());
            Assert.True(m_Plugin.WriteStirrer_111(75));
            Assert.Equal(75, m_Plugin.ReadStirrer_110());
            // WriteSerialNo_9 returns the serial it wrote. The next call writes "643210-01" and
            // does not check its result.
            Assert.Equal("643210-99", m_Plugin.WriteSerialNo_9("643210-99"));
            m_Plugin.WriteSerialNo_9("643210-01");
        }

        [Fact]
        public void WorkOrdersAreAddedListedAndDeleted()
        {
            // A new Guid gives the order a UniqueID, which the later deletes use.
            var id = Guid.NewGuid();
            string order = Path.Combine(m_Dir, "wo.xml");
            File.WriteAllText(order, "<WorkOrderInfo TestType=\"Calibration\" UniqueID=\"" + id + "\" ID=\"WO-17\" NameOfCompany=\"Acme\"><Notes>bath 2</Notes></WorkOrderInfo>");
            Assert.True(m_Plugin.AddReadWorkOrder_34(order));
            string list = Path.Combine(m_Dir, "list.xml");
            Assert.True(m_Plugin.GetReadWorkOrder_33(list));
            Assert.Contains("WO-17", File.ReadAllText(list));
            // Results are deleted, with -1 as the second argument, before the order itself. The
            // list is then rebuilt to show WO-17 is gone.
            Assert.True(m_Plugin.DeleteWorkOrderResults_36(id, -1));
            Assert.True(m_Plugin.DeleteWorkOrder_35(id));
            Assert.True(m_Plugin.GetReadWorkOrder_33(list));
            Assert.DoesNotContain("WO-17", File.ReadAllText(list));
            // an id the device does not hold is answered with an error
            Assert.Throws<ZalmerioComServerException>(() => m_Plugin.DeleteWorkOrder_35(id));
        }

        /// <summary>
        /// Creates a USB device key with PortName COM5 under LocalMachine, which needs write access
        /// to that hive. The finally block removes the key tree and the list file even when an
        /// assert fails.
        /// </summary>
        [Fact]
        public void SerialPortListFromTheRegistry()
        {
            const string key = @"SYSTEM\CurrentControlSet\Enum\USB\VID_1FA2&PID_0064";
            using (var port = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key + @"\5&1\Device Parameters"))
                port.SetValue("PortName", "COM5");
            // The list file lies in the application base directory, not in m_Dir, so the test
            // deletes it itself.
            string list = AppDomain.CurrentDomain.BaseDirectory + "UsbDevList.xml";
            try
            {
                Assert.True(m_Plugin.BuildUsbDeviceList_400());
                // The list is built a second time while the first file exists, and that build must
                // also succeed.
                Assert.True(m_Plugin.BuildUsbDeviceList_400());
                Assert.True(File.Exists(list));
            }
            finally
            {
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(key);
                File.Delete(list);
            }
        }
    }
}
