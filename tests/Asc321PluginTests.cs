using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using ASC321CommunicationManager;
using Xunit;

namespace Calibrators.Tests
{
    /// <summary>A pseudo-terminal pair made by socat in dir: the plug-in opens dir/host, a device dir/device.</summary>
    public sealed class PtyPair : IDisposable
    {
        private readonly Process m_Socat;

        public PtyPair(string dir)
        {
            // The two links are symlinks to the pty ends, so callers open fixed paths rather than
            // whatever device names socat allocates.
            m_Socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0}/host pty,raw,echo=0,link={0}/device", dir)) { UseShellExecute = false });
            // Waits at most 100 × 50 ms = 5 s for socat to create both links; on timeout it goes
            // on silently and the first open of a link fails instead.
            for (int i = 0; i < 100 && !(File.Exists(dir + "/host") && File.Exists(dir + "/device")); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            // Killing socat closes both pty ends, so readers on either side see the line end.
            m_Socat.Kill();
            m_Socat.WaitForExit();
        }
    }

    /// <summary>A pseudo-terminal pair with the ASC321 stand-in on one end.</summary>
    public sealed class Asc321DeviceFixture : IDisposable
    {
        /// <summary>
        /// A per-fixture directory, so parallel or leftover runs never share pty link names.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "asc321-" + Guid.NewGuid().ToString("N"));
        private readonly PtyPair m_Pair;
        private readonly StandIn m_Device;

        public Asc321DeviceFixture()
        {
            Directory.CreateDirectory(Dir);
            m_Pair = new PtyPair(Dir);
            m_Device = new StandIn("Asc321Device.exe", Dir + "/device");
        }

        public string HostPort
        {
            get { return Dir + "/host"; }
        }

        public void Dispose()
        {
            m_Device.Dispose();
            m_Pair.Dispose();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>001's plug-in as the host calls it, against the ASC321 stand-in on a pty.</summary>
    public class Asc321PluginTests : IClassFixture<Asc321DeviceFixture>, IDisposable
    {
        /// <summary>
        /// A new directory and plug-in per test, because xUnit constructs the test class once for
        /// each test.
        /// </summary>
        private readonly string m_Dir = TestDir.Create();
        private readonly IASC321Interface m_Plugin = new ASC321Calibrator();

        public Asc321PluginTests(Asc321DeviceFixture device)
        {
            Assert.True(m_Plugin.SetComPort(device.HostPort));
            m_Plugin.SetXmlDirectory(m_Dir);
            Assert.Equal(0, m_Plugin.Erase_WorkOrders());
        }

        public void Dispose()
        {
            m_Plugin.Close();
            m_Plugin.Dispose();
            TestDir.Leave(m_Dir);
        }

        private void WriteDownloadFile(string ident, string moreInfo = "")
        {
            // Ranges are input 0..100 and output 4..20 mA with two steps at 0 and 100; moreInfo
            // lets a test add extra GeneralInfo elements such as a manufacturer.
            File.WriteAllText(Path.Combine(m_Dir, "XmlWorkorderDownLoad_ASC.xml"),
                "<AscWorkorder><GeneralInfo><Ident Seq=\"1\" Val=\"" + ident + "\"/><Operator Seq=\"4\" Val=\"J Smith\"/>" + moreInfo + "</GeneralInfo>" +
                "<Output><OutputUnitType Seq=\"19\" Val=\"mA\"/></Output>" +
                "<Ranges><InputLow Seq=\"25\" Val=\"0\"/><InputHigh Seq=\"26\" Val=\"100\"/><OutputLow Seq=\"27\" Val=\"4\"/><OutputHigh Seq=\"28\" Val=\"20\"/></Ranges>" +
                "<AscProcedureInfo><StepsCount Seq=\"33\" Val=\"2\"/><AscSteps><AscStep Seq=\"34\" Val=\"0\"/><AscStep Seq=\"35\" Val=\"100\"/></AscSteps></AscProcedureInfo></AscWorkorder>");
        }

        private XmlDocument Load(string name)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(m_Dir, name));
            return doc;
        }

        [Fact]
        public void RemoteAndLocalAreSent()
        {
            Assert.True(m_Plugin.Remote(true));
            Assert.True(m_Plugin.Remote(false));
        }

        [Fact]
        public void FreeSlotsFillTheStructAndTheFile()
        {
            var slots = new TASCFreeSlots();
            Assert.Equal(0, m_Plugin.Get_Free_Slots(ref slots));
            // With no orders stored after the constructor's erase, all 10 slots are free and the
            // first free one is slot 1.
            Assert.Equal(10, slots.SlotsFree);
            Assert.Equal(1, slots.FirstFree);
            Assert.Equal("10", Load("XmlWorkordersFree_ASC.xml").SelectSingleNode("//AvailableSlots").InnerText);
            Assert.Contains("<FirstFreeSlot>1</FirstFreeSlot>", File.ReadAllText(Path.Combine(m_Dir, "XmlWorkordersFree_ASC.xml")));
        }

        [Fact]
        public void DownloadedOrdersAreListedAndErased()
        {
            WriteDownloadFile("TT-101");
            Assert.Equal(0, m_Plugin.Download_Workorder());
            WriteDownloadFile("TT-102");
            Assert.Equal(0, m_Plugin.Download_Workorder());
            Assert.Equal(2, m_Plugin.List_WorkOrders());
            XmlNode second = Load("XmlWorkordersList_ASC.xml").SelectNodes("//ASCWOInfoWorkOrderInfo")[1];
            // Orders take slots in download order, so the second download TT-102 sits in slot 2.
            Assert.Equal("2", second.Attributes["Slot"].Value);
            Assert.Equal("TT-102", second.Attributes["ID"].Value);
            Assert.Equal(0, m_Plugin.Erase_Single_WO("TT-101"));
            Assert.Equal(1, m_Plugin.List_WorkOrders());
            Assert.Equal(0, m_Plugin.Erase_WorkOrders());
            Assert.Equal(0, m_Plugin.List_WorkOrders());
        }

        [Fact]
        public void UploadWritesSetupAndResults()
        {
            WriteDownloadFile("TT-200", "<Manufacturer Seq=\"2\" Val=\"Vexa Instruments\"/>");
            Assert.Equal(0, m_Plugin.Download_Workorder());
            WriteDownloadFile("TT-201");
            Assert.Equal(0, m_Plugin.Download_Workorder());
            // Uploads slot 2, the TT-201 order, which was written without a Manufacturer element.
            Assert.Equal(0, m_Plugin.Upload_Workorder(2));
            XmlDocument upload = Load("XmlWorkorderUpLoad_ASC.xml");
            Assert.Equal("TT-201", upload.SelectSingleNode("//Ident").Attributes["Val"].Value);
            // the second order carries none of the first order's fields
            Assert.Equal("", upload.SelectSingleNode("//Manufacturer[@Seq='2']").Attributes["Val"].Value);
            XmlNode asFound = upload.SelectSingleNode("//AsFound/DeviceRead/AscReadStep[@Seq='172']");
            Assert.Equal("20.016", asFound.Attributes["Val"].Value);
            Assert.Equal("mA", asFound.Attributes["Res"].Value);
            // The as-left reading at the top step equals the 20 mA OutputHigh of the range.
            Assert.Equal("20.000", upload.SelectSingleNode("//AsLeft/DeviceRead/AscReadStep[@Seq='220']").Attributes["Val"].Value);

            // an upload whose file cannot be written fails
            m_Plugin.SetXmlDirectory(Path.Combine(m_Dir, "missing"));
            // The directory does not exist, so writing the upload file fails and the plug-in
            // returns -1.
            Assert.Equal(-1, m_Plugin.Upload_Workorder(1));
        }

        [Fact]
        public void UploadOnACommaDecimalSystemWithAnEnglishDisplayLanguage()
        {
            // The thread's cultures are saved so the finally block can restore them for later
            // tests on the same thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                WriteDownloadFile("TT-300");
                string file = Path.Combine(m_Dir, "XmlWorkorderDownLoad_ASC.xml");
                // Turns OutputHigh into 20,5, a decimal that only parses under a comma-decimal
                // culture such as de-DE.
                File.WriteAllText(file, File.ReadAllText(file).Replace("Seq=\"28\" Val=\"20\"", "Seq=\"28\" Val=\"20,5\""));
                Assert.Equal(0, m_Plugin.Download_Workorder());
                Assert.Equal(0, m_Plugin.Upload_Workorder(1));
                // The value comes back with three decimals and a comma, as de-DE formats it,
                // despite the en-US display language.
                Assert.Equal("20,500", Load("XmlWorkorderUpLoad_ASC.xml").SelectSingleNode("//AsLeft/DeviceRead/AscReadStep[@Seq='220']").Attributes["Val"].Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void AListThatArrivesOverTwoReadsCountsEachOrder()
        {
            using (new PtyPair(m_Dir))
            {
                Assert.True(m_Plugin.SetComPort(m_Dir + "/host"));
                using (var input = new FileStream(m_Dir + "/device", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var output = new FileStream(m_Dir + "/device", FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    void Send(string reply)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        output.Write(bytes, 0, bytes.Length);
                        output.Flush();
                    }
                    // a slow device: the last order comes after the plug-in's first read
                    var device = new Thread(() =>
                    {
                        // Waits until the plug-in's request ends with its carriage return before
                        // answering.
                        while (input.ReadByte() != '\r') { }
                        Send("1 1 TT-301\r2 1 TT-302\r");
                        // The 1.5 s pause splits the reply, so the count is 3 only if the plug-in
                        // keeps reading until the <Complete> line.
                        Thread.Sleep(1500);
                        Send("3 1 TT-303\r<Complete>\r");
                    });
                    device.Start();
                    Assert.Equal(3, m_Plugin.List_WorkOrders());
                    // Join makes sure the device thread has finished writing before the streams
                    // are closed.
                    device.Join();
                }
                // Closes the port while the pty still exists; leaving the using block then kills
                // socat.
                m_Plugin.Close();
            }
            Assert.Equal("TT-303", Load("XmlWorkordersList_ASC.xml").SelectNodes("//ASCWOInfoWorkOrderInfo")[2].Attributes["ID"].Value);
        }

        [Fact]
        public void ErasingAnUnknownOrderGivesTheDeviceError()
        {
            Assert.Equal(11, m_Plugin.Erase_Single_WO("NO-SUCH"));
        }

        [Fact]
        public void DownloadWithoutAFileSendsNothing()
        {
            Assert.Equal(-1, m_Plugin.Download_Workorder());
            // A count of 0 shows that the failed download stored nothing on the device.
            Assert.Equal(0, m_Plugin.List_WorkOrders());
        }
    }
}
