/*
 * Runs the coefficient-calculation plug-in through its interface and checks the results it writes
 * to disk. Each test has CreateNew write a template probe file, fills the file's steps with
 * synthetic Pt100 readings, runs CalcCoefs on it, and reads the file back with XmlSerializer to
 * check the coefficients and residuals. Every test gets a fresh TestDir directory and plug-in, and
 * both are released in Dispose. Tests across the assembly run one at a time.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using CoefCalPlugin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calibrators.Tests
{
    public class CoefCalPluginTests : IDisposable
    {
        private readonly string m_Dir = TestDir.Create();
        private readonly IPluginCalcCoef m_Plugin = new CoefCalcInterfaceClient();

        public void Dispose()
        {
            m_Plugin.Dispose();
            TestDir.Leave(m_Dir);
        }

        // Callendar-Van Dusen resistance of a Pt100
        private static double CvD(double t, double r0 = 100.0, double a = 3.9083e-3, double b = -5.775e-7, double c = -4.183e-12)
        {
            // Only below 0 degC does the C term count. At -50 degC the bracket is 1 - 0.195415 -
            // 0.00144375 - 0.0000784, or about 0.80306, so the result is about 80.306 ohm. At 100
            // degC it is 1 + 0.39083 - 0.005775, so the result is 138.5055 ohm.
            return r0 * (1 + a * t + b * t * t + (t < 0 ? c * (t - 100) * t * t * t : 0));
        }

        private static TResultobj Load(string path)
        {
            using (var reader = new StreamReader(path))
                return (TResultobj)new XmlSerializer(typeof(TResultobj)).Deserialize(reader);
        }

        /// <summary>
        /// Makes a template with CreateNew, then gives step i a TrueTemp of from + i * step and the
        /// matching CvD resistance. It then serializes the object back over the same file. The name
        /// is fixed, so a second call in one test overwrites the first probe.
        /// </summary>
        private string ProbeWithReadings(int coefType, double from, double step)
        {
            string path = Path.Combine(m_Dir, "PT-4711.xml");
            Assert.True(m_Plugin.CreateNew(path));
            TResultobj probe = Load(path);
            probe.CoefType = coefType;
            for (int i = 0; i < probe.Meas_Steps; i++)
            {
                probe.Meas_Data[i].TrueTemp = from + i * step;
                probe.Meas_Data[i].mVOhm = CvD(from + i * step);
            }
            using (var writer = new StreamWriter(path))
                new XmlSerializer(typeof(TResultobj)).Serialize(writer, probe);
            return path;
        }

        [Fact]
        public void CreateNewWritesTemplateNamedAfterTheFile()
        {
            string path = Path.Combine(m_Dir, "SN12345.xml");
            Assert.True(m_Plugin.CreateNew(path));
            TResultobj probe = Load(path);
            Assert.Equal("SN12345", probe.serialno);
            Assert.Equal(20, probe.Meas_Data.Count);
            Assert.All(probe.Meas_Data, step => Assert.Equal(-999, step.SetTemp));
            Assert.Equal(100.018, probe.Coefs.CoefCalc_Data.rtpw);
        }

        /// <summary>
        /// With the template's 20 steps, the first case spans -50 to 300 degC and the second spans
        /// -45 to 221 degC. Both are fitted with coefficient type 0.
        /// </summary>
        [Theory]
        [InlineData(-50, 350.0 / 19)]
        [InlineData(-45, 14)] // -3 degC lies outside the low range's points
        public void CalcCoefsFitsIts90WithSmallResiduals(double from, double interval)
        {
            string path = ProbeWithReadings(0, from, interval);
            Assert.True(m_Plugin.CalcCoefs(path, false));
            TResultobj probe = Load(path);
            // CvD(0.01) is about 100.0039 ohm, so rtpw must fall between about 99.9939 and
            // 100.0139.
            Assert.InRange(probe.Coefs.CoefCalc_Data.rtpw, CvD(0.01) - 0.01, CvD(0.01) + 0.01);
            // Each calculated temperature and each Curfit value must lie within 0.05.
            Assert.All(probe.Meas_Data, step => Assert.InRange(step.CalcTemp - step.TrueTemp, -0.05, 0.05));
            Assert.All(probe.Meas_Data, step => Assert.InRange(step.Curfit, -0.05, 0.05));
        }

        [Fact]
        public void CalcCoefsFitsCallendarVanDusenR0AB()
        {
            // From 0 degC upward CvD drops its C term, so the readings form an exact quadratic.
            // Type 1 must therefore return R0, A and B to 6, 9 and 11 decimal places.
            string path = ProbeWithReadings(1, 0, 300.0 / 19);
            Assert.True(m_Plugin.CalcCoefs(path, false));
            Ceof_Data coefs = Load(path).Coefs.CoefCalc_Data;
            Assert.Equal(100.0, coefs.R0, 6);
            Assert.Equal(3.9083e-3, coefs.A, 9);
            Assert.Equal(-5.775e-7, coefs.B, 11);
        }

        [Fact]
        public void CalcCoefsOnAThermocoupleProbeFailsAndLeavesTheFile()
        {
            string path = ProbeWithReadings(2, 0, 300.0 / 19);
            string before = File.ReadAllText(path);
            // With type 2 the call returns false, and the file text must equal the text read
            // before the call.
            Assert.False(m_Plugin.CalcCoefs(path, false));
            Assert.Equal(before, File.ReadAllText(path));
        }

        [Fact]
        public void RetDataMarshalsItsTenValueBlocks()
        {
            // 1 + 5 * 10 * 8 = 401 bytes: one byte followed by fifty doubles with no padding
            // between them.
            Assert.Equal(1 + 5 * 10 * sizeof(double), Marshal.SizeOf(typeof(RetData)));
        }

        [Fact]
        public void DumpExceptionAppendsToTheDumpFile()
        {
            // Each call appends one line, prefixed "CoefCalc plugin:", to ZALMERIO_Dump.txt in the
            // test directory. Lines stay in call order and earlier ones are kept.
            m_Plugin.DumpException("first");
            m_Plugin.DumpException("second");
            Assert.Equal(new[] { "CoefCalc plugin:first", "CoefCalc plugin:second" }, File.ReadAllLines(Path.Combine(m_Dir, "ZALMERIO_Dump.txt")));
        }

        [Fact]
        public void CalcCoefsOnAMissingFileThrows()
        {
            // A path that does not exist surfaces as FileNotFoundException, not as a false return.
            Assert.Throws<FileNotFoundException>(() => m_Plugin.CalcCoefs(Path.Combine(m_Dir, "missing.xml"), false));
        }
    }
}
