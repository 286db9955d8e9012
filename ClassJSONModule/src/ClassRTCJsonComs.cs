/*
 * Exchanges JSON telegrams with a calibrator, either through an ITransport built by
 * SetupTransportLayer (TCP client or server, or serial) or, when that transport is not open, by
 * writing to and reading from a plain SerialPort field. Outgoing bytes pass through Send into a
 * locked queue and a semaphore, and the PackageSender loop that Open_TransportLayer queues on the
 * thread pool writes them to the transport stream. Replies are read by the calling method itself
 * through ParseJSONTelegram or ReadExisting, so each request is matched to its reply only by
 * order. Calls go SetupTransportLayer, Open_TransportLayer, then Logon, which creates the
 * JSON_Calibrator that builds every telegram and parses every reply. Disconnect logs off and
 * closes, while Close and Dispose stop the loop and close the transport.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Threading;
using ClassJSONModule.Transport;
using ClassJSONModule.Utilities;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Linq;

namespace ClassJSONModule
{
    /// <summary>
    /// One instance owns one transport, one send queue and one JSON_Calibrator. Each send-and-read
    /// method writes a request and then reads the next telegram from the same stream, so calls must
    /// not overlap.
    /// </summary>
    public class ClassRTCJsonComs
    {
        #region members

        /// <summary>
        /// Stays null until SetupTransportLayer receives non-null settings. Most send paths call
        /// IsOpen on it with no null check, so SetupTransportLayer with settings is a precondition
        /// for them.
        /// </summary>
        private ITransport m_Transport = null;
        /// <summary>
        /// Created with default settings and used only on the fallback path: whenever m_Transport
        /// is not open, requests are written here and replies are taken with ReadExisting.
        /// </summary>
        private SerialPort m_ZalmerioComPort = new SerialPort();
        /// <summary>
        /// Send fills this queue and PackageSender drains it. Both sides lock on the queue object
        /// itself, so an enqueue and a dequeue never interleave.
        /// </summary>
        Queue<ByteBlock> m_OutQueue = new Queue<ByteBlock>();
        /// <summary>
        /// Counts queued blocks, with one Signal per Enqueue. Close disposes it, so
        /// Open_TransportLayer creates a new one before every open attempt.
        /// </summary>
        CESemaphore m_OutQueueCESemaphore = new CESemaphore();
        /// <summary>
        /// Set by SetupTransportLayer when it is given settings, and cleared when
        /// Open_TransportLayer fails. While it is false, LogOff returns at once and
        /// Open_TransportLayer refuses to open.
        /// </summary>
        private bool m_TransportLayerValid = false;
        /// <summary>
        /// Loop condition of PackageSender. Open_TransportLayer opens only when this flag and
        /// m_RunReceiver are both false. Close, CloseNoTrace and Disconnect clear it.
        /// </summary>
        private bool m_RunSender;
        private bool m_RunReceiver;
        const string m_SettingsFileName = "JSONSettings.xml";
        /// <summary>
        /// Kept by SetupTransportLayer so that Open_TransportLayer can choose its retry count from
        /// TransportType.
        /// </summary>
        ZalmerioCommunicationSettings m_TransportSettings = null;
        /// <summary>
        /// Used as the starting value of a counter that runs down to 0 inclusive, so a COM
        /// transport gets 6 open attempts while TCP, which starts at 0, gets 1.
        /// </summary>
        private const int COMOpenRetryAttempts = 5;
        object m_SequenceNumberSync = new object();
        /// <summary>
        /// Holds the block most recently built for sending. Send assigns a fresh ByteBlock on every
        /// call, so a block already in m_OutQueue is not altered by a later assignment.
        /// </summary>
        ByteBlock m_JSONData = null;
        /// <summary>
        /// Null until Logon. Nearly every public query throws DeviceNotInitialisedException while
        /// it is null, and the public query methods use it only as an in-memory lookup with no
        /// device traffic.
        /// </summary>
        JSON_Calibrator m_ZalmerioComObj = null;
        /// <summary>
        /// Counts Flush calls. HandleReceiverException resets it to 0.
        /// </summary>
        private int m_FlushCounter = 0;

        /// <summary>
        /// Makes Dispose run its close and SuppressFinalize only once, whether it is called
        /// directly or from the finalizer.
        /// </summary>
        private bool m_Disposed;
        /// <summary>
        /// Milliseconds a read of a reply may wait before it fails.
        /// </summary>
        public int ReadTimeOut { get; set; } = Timeout.Infinite;
        /// <summary>
        /// m_ZalmerioComObj exists only after Logon, and Logon replaces it. Call this after each
        /// Logon, not before.
        /// </summary>
        public void SetWOPath(string woPath)
        {
            m_ZalmerioComObj.WoPath = woPath;
        }
        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        public ClassRTCJsonComs()
        {
            // With null settings SetupTransportLayer returns at once, so a new instance has no
            // transport and TransportLayerValid is false until the caller passes real settings.
            SetupTransportLayer(null);
        }


        /// <summary>
        /// Gets whether compound commands are supported based on the device version
        /// Compound commands are an array of commands in the same telegram.
        /// eg. {'ADJT':[{'ADJA':'-00016.0'},{'RPMan':1}]}
        /// </summary>
        /// <returns>True if compound commands are supported, false otherwise</returns>
        public bool SupportCompoundCommand()
        {
            // Unlike the other queries, which return a code when Logon has not run, this method
            // lets DeviceNotInitialisedException reach the caller.
            if (m_ZalmerioComObj != null)
            {
                return m_ZalmerioComObj.SupportCompoundCommand();
            }

            throw new DeviceNotInitialisedException();
        }

        /// <summary>
        /// Searches the port for valids COM ports
        /// </summary>
        /// <returns></returns>
        public string[] GetPortNames()
        {
            // The system's serial port names come back unordered.
            string[] rawPortNames = SerialPort.GetPortNames();

            // Order them
            int j;
            // Sorts by the number after the first three characters, so {"COM10","COM2","COM1"}
            // becomes COM1, COM2, COM10, where a string sort would put COM10 before COM2. Names of
            // three characters or fewer, or with a non-numeric tail, get key 0, and because
            // OrderBy is stable they keep their original order at the front.
            string[] orderedPortNames = rawPortNames.OrderBy((a) => a.Length > 3 && int.TryParse(a.Substring(3), out j) ? j : 0).ToArray();

            // The result is one slot longer than the port list because slot 0 always holds
            // "ETHERNET". With no serial ports the result is just {"ETHERNET"}.
            string[] newList = new string[orderedPortNames.Length + 1];

            newList[0] = "ETHERNET";

            Array.Copy(orderedPortNames, 0, newList, 1, orderedPortNames.Length);

            return newList;
        }
        /// <summary>
        /// Gets the device mode.
        /// </summary>
        /// <returns></returns>
        public DeviceMode GetDeviceMode()
        {
            // Before Logon this reports eNone rather than throwing, unlike SupportCompoundCommand.
            if (m_ZalmerioComObj != null)
                return m_ZalmerioComObj.DeviceMode;
            return DeviceMode.eNone;
        }
        /// <summary>
        /// Sets the device mode.
        /// </summary>
        /// <param name="dMode"></param>
        /// <returns></returns>
        public returnCodes SetDeviceMode(DeviceMode dMode)
        {
            // Needs both a completed Logon and an open transport. A closed transport is reported
            // as not initialised here, even though SendData itself could fall back to the serial
            // port field.
            returnCodes retCode = returnCodes.eSuccess;
            string[,] recievedData = null;
            try
            {
                if (m_ZalmerioComObj != null)
                {
                    if (m_Transport.IsOpen())
                    {
                        // The calibrator object builds the telegram bytes for the requested mode.
                        // The command id SetMode then selects no extra delay in SendData.
                        m_JSONData = new ByteBlock(m_ZalmerioComObj.SetDeviceMode(dMode));
                        JSON_COMMANDS CommandID = JSON_COMMANDS.SetMode;
                        retCode = SendData(m_JSONData, CommandID, out recievedData);
                    }
                    else
                    {
                        throw new DeviceNotInitialisedException();
                    }
                }
                else
                    throw new DeviceNotInitialisedException();
            }
            catch (JsonCommunicationManagerException e)
            {
                // Only JsonCommunicationManagerException becomes a return code. The plain
                // Exception that SendData throws after three failed writes reaches the caller
                // unchanged.
                retCode = e.returnCode;
            }


            return retCode;
        }
        /// <summary>
        /// Sends the telegram.
        /// </summary>
        /// <param name="telegramByteBlock">The telegram byte block.</param>
        /// <param name="Commandid">The commandid.</param>
        /// <param name="recievedData">The recieved data.</param>
        /// <returns></returns>
        private returnCodes SendData(ByteBlock telegramByteBlock, JSON_COMMANDS Commandid, out string[,] recievedData)
        {
            returnCodes retCode = returnCodes.eSuccess;
            recievedData = null;

            // Up to three write attempts, with no pause between them. After the third failure a
            // plain Exception is thrown and no reply is read.
            int iRetries = 3;
            while (iRetries > 0)
            {
                try
                {
                    // On an open transport Send only puts the bytes in the queue and returns, so
                    // success here means queued. The delay below and the read that follows give
                    // PackageSender time to write them.
                    LogManager.Instance.WriteLog("Send data: " + telegramByteBlock.ToString());
                    // When the transport is not open, the write goes straight to m_ZalmerioComPort
                    // instead of the send queue.
                    if (m_Transport.IsOpen())
                        Send(telegramByteBlock.ToByteArray());
                    else
                        m_ZalmerioComPort.Write(telegramByteBlock.ToByteArray(), 0, telegramByteBlock.Length);

                    // Each command waits after the write, before the reply is read. Probe writes
                    // wait 1000 ms, probe reads 500 ms, GetCBADConvertInfo 2000 ms, and every
                    // other command none. On an open transport, ZalmerioComDataRecieved adds 300
                    // ms per read attempt, so a probe write waits at least 1300 ms before the
                    // first read.
                    switch (Commandid)
                    {
                        case JSON_COMMANDS.WriteRibXREFPortProbe:
                        case JSON_COMMANDS.WriteRibXDIFFPortProbe:
                            System.Threading.Thread.Sleep(1000);
                            break;
                        case JSON_COMMANDS.GetRibXREFPortProbe:
                        case JSON_COMMANDS.GetRibXDIFFPortProbe:
                            System.Threading.Thread.Sleep(500);
                            break;
							
						case JSON_COMMANDS.GetCBADConvertInfo:
                            System.Threading.Thread.Sleep(2000);
                            break;
							
						default:
                        break;
                    }
                    // Leaves the retry loop after a successful write and its command delay, so the
                    // reply is read exactly once per request.
                    break;
                }
                catch (Exception ex)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        retCode = returnCodes.eNoCommWithDevice;
                        LogManager.Instance.WriteLog("Error in Send data: " + ex.Message);
                        throw new Exception("Cannot send the data. The selected port is invalid serial port." + Environment.NewLine + "Details: " + Environment.NewLine + ex.Message);
                    }
                }
            }
            try
            {
                // Reads and parses one reply telegram. If it ends in a
                // JsonCommunicationManagerException, that exception's code becomes the result and
                // recievedData stays null.
                ZalmerioComDataRecieved(Commandid, out recievedData);

            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }

            return retCode;
        }

        /// <summary>
        /// Handles the event when COM data is recieved
        /// </summary>
        private void ZalmerioComDataRecieved(JSON_COMMANDS Commandid, out string[,] recievedData)
        {
            recievedData = null;
            // Created once outside the loop. It is appended to only on the attempt that breaks
            // out, so it never holds text from two replies.
            ByteBlock recievedByteBlock = new ByteBlock();
            // Up to three read attempts. With ReadTimeOut set to 1000 and a silent device on an
            // open transport, each attempt costs about 300 plus 1000 ms, so
            // NoResponseFromDeviceException arrives after roughly 3900 ms.
            int iRetries = 3;

            while (iRetries > 0)
            {
                try
                {
                    string data = string.Empty;
                    if (m_Transport.IsOpen())
                    {
                        System.Threading.Thread.Sleep(300);
                        ParseJSONTelegram(ref data);
                    }
                    else
                        data = m_ZalmerioComPort.ReadExisting();
                    // Trimming first means a reply made only of whitespace counts as no reply and
                    // uses up a retry.
                    data = data.Trim();
                    if (data == string.Empty)
                    {
                        LogManager.Instance.WriteLog("No Reply - Possible timeout from calibrator: ");
                        // An empty read is turned into a TimeoutException so that it goes through
                        // the same retry path as a read that timed out.
                        throw new TimeoutException();
                    }
                    recievedByteBlock.AppendASCIIString(data);
                    // Only the single telegram read on this attempt is parsed. Text the device
                    // sends later stays in the stream for the next read.
                    recievedData = ProcessRecievedData(recievedByteBlock.ToByteArray(), false, Commandid);
                    break;

                }
                catch (TimeoutException)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        // No response from device
                        throw new NoResponseFromDeviceException();
                    }
                }
                catch (InvalidResponseException e)
                {
                    // A reply that arrived but could not be parsed ends the loop at once rather
                    // than being retried. Exception types other than these two also escape the
                    // loop.
                    throw e;
                }
            }
        }

        /// <summary>
        /// Processes the recieved data from serial port
        /// </summary>
        /// <param name="byteArray">The byte array.</param>
        /// <param name="bIsLogon">if set to <c>true</c> [b is logon].</param>
        /// <param name="Commandid">The Commandid.</param>
        /// <returns></returns>
        private string[,] ProcessRecievedData(byte[] byteArray, bool bIsLogon, JSON_COMMANDS Commandid)
        {
            try
            {
                // Wraps and logs the raw bytes, then delegates. Any
                // JsonCommunicationManagerException from parsing becomes InvalidResponseException,
                // which ZalmerioComDataRecieved rethrows without retrying.
                ByteBlock recievedByteBlock = new ByteBlock(byteArray);
                LogManager.Instance.WriteLog("Receive data: " + recievedByteBlock.ToString());
                return ProcessJSonResponse(recievedByteBlock, bIsLogon, Commandid);
            }
            catch (JsonCommunicationManagerException)
            {
                // Invalid response from device
                throw new InvalidResponseException();
            }
        }

        /// <summary>
        /// Processes the json response.
        /// </summary>
        /// <param name="recievedByteBlock">The recieved byte block.</param>
        /// <param name="bIsLogon">if set to <c>true</c> [b is logon].</param>
        /// <param name="Commandid">The Commandid.</param>
        /// <returns></returns>
        private string[,] ProcessJSonResponse(ByteBlock recievedByteBlock, bool bIsLogon, JSON_COMMANDS Commandid)
        {
            string[,] data = null;
            // No null check is made on this path, because Logon creates m_ZalmerioComObj before
            // any logon reply is parsed.
            if (bIsLogon)
            {
                // The logon reply is parsed by ParseLogondata, which takes the ByteBlock itself
                // rather than its byte array.
                m_ZalmerioComObj.ParseLogondata(recievedByteBlock, out data);
            }
            else
            {
                if (m_ZalmerioComObj != null)
                {
                    m_ZalmerioComObj.ParseJSonTelegramData(recievedByteBlock.ToByteArray(), out data, Commandid);
                }
                else
                {
                    throw new DeviceNotInitialisedException();
                }
            }
            return data;
        }

        private string[,] ProcessRtcASCIIResponse(ByteBlock recievedByteBlock, bool bIsLogon)
        {
            string[,] data = null;

            if (bIsLogon)
            {
                string stringFromLogon = Encoding.ASCII.GetString(recievedByteBlock.ToByteArray());
                string[] logOnParameters = stringFromLogon.Split(',');
                try
                {
                    data = new string[3, 2];
                    data[0, 0] = "Instrument type: ";
                    data[0, 1] = logOnParameters[1].TrimEnd("\0".ToCharArray());
                    data[1, 0] = "Serial number: ";
                    data[1, 1] = logOnParameters[2].TrimEnd("\0".ToCharArray());
                    data[2, 0] = "Protocol version: V";
                    data[2, 1] = logOnParameters[3].TrimEnd("\0".ToCharArray());
                }
                catch
                {
                    throw new NoResponseFromDeviceException();
                }
            }
            else
            {
                if (m_ZalmerioComObj != null)
                {
                    m_ZalmerioComObj.ParseTelegramData(recievedByteBlock.ToByteArray(), out data);
                }
                else
                {
                    throw new DeviceNotInitialisedException();
                }
            }
            return data;
        }

        /// <summary>
        /// Disconnects the calibrator from host PC.
        /// </summary>
        /// <returns></returns>
        public returnCodes Disconnect()
        {
            returnCodes retCode = returnCodes.eSuccess;

            LogManager.Instance.WriteLog("Closing the connection");

            try
            {
                // Logs off first while the link is still open, and only then closes it. LogOff
                // throws a plain Exception when the device does not answer, which this catch does
                // not take, but the finally block still runs.
                retCode = LogOff();
                if (m_Transport.IsOpen())
                    m_Transport.Close();
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            finally
            {
                // Clearing the flags makes PackageSender leave its loop at its next check, even
                // when LogOff or Close threw.
                m_RunSender = false;
                m_RunReceiver = false;
                LogManager.Instance.CloseCurrentLogfile();
            }
            return retCode;
        }
        public returnCodes JSONOpenForTelegramsRTCResfresh()
        {
            byte[] sendData;
            byte[] recieveData = null;
            string jsonString;
            // The request is a JSonCall with CALL set to LogOn, serialized with Json.NET and sent
            // as ASCII bytes.
            JSonCall jfCall = new JSonCall();
            jfCall.CALL = "LogOn";
            jsonString = JsonConvert.SerializeObject(jfCall);
            LogManager.Instance.WriteLog("Json format Class logon : " + jsonString);
            sendData = Encoding.ASCII.GetBytes(jsonString);
            // Up to three immediate write attempts. After the third failure the transport is
            // closed and a plain Exception is thrown.
            int iRetries = 3;
            while (iRetries > 0)
            {
                try
                {
                    LogManager.Instance.WriteLog("Send data: " + sendData.ToString());
                    if (m_Transport.IsOpen())
                        Send(sendData);
                    else
                        m_ZalmerioComPort.Write(sendData, 0, sendData.Length);
                    break;
                }
                catch (Exception ex)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        m_Transport.Close();
                        LogManager.Instance.WriteLog("Error: " + ex.Message);
                        throw new Exception("Cannot send the data. The selected port is invalid serial port." + Environment.NewLine + "Details: " + Environment.NewLine + ex.Message);
                    }
                }
            }
            // Up to three reads, each after a 1000 ms wait. A failed read sends the request again
            // before the next attempt, so a lost request gets another chance.
            iRetries = 3;
            while (iRetries > 0)
            {
                try
                {
                    string str1 = string.Empty;
                    System.Threading.Thread.Sleep(1000);
                    if (m_Transport.IsOpen())
                    {
                        ParseJSONTelegram(ref str1);
                    }
                    else
                        str1 = m_ZalmerioComPort.ReadExisting();
                    // The reply text is converted back to ASCII bytes because ProcessRecievedData
                    // takes a byte array.
                    recieveData = Encoding.ASCII.GetBytes(str1);
                    break;
                }
                catch (Exception ex)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        // make sure we close the connection if it was opened
                        if (m_Transport != null) m_Transport.Close(); else m_ZalmerioComPort.Close();
                        throw new Exception("Coluld not logon. Most likely device is unavailable or invalid device" + Environment.NewLine + "Details: " + Environment.NewLine + ex.Message);
                    }
                    else
                    {
                        if (m_Transport.IsOpen())
                            Send(sendData);
                        else
                            m_ZalmerioComPort.Write(sendData, 0, sendData.Length);

                    }
                }
            }
            // Parsed as a LogOn reply through m_ZalmerioComObj. Success is decided only by whether
            // the second column of the first row contains "LogOn", and any other reply gives
            // eNoResponseFromDevice.
            string[,] data1 = ProcessRecievedData(recieveData, false, JSON_COMMANDS.LogOn);
            //parse the string
            if (data1[0, 1].Contains("LogOn"))
                return returnCodes.eSuccess;
            else
            {
                return returnCodes.eNoResponseFromDevice;
            }
        }

        /// <summary>
        /// Logons this instance.
        /// </summary>
        /// <returns></returns>
        public returnCodes Logon(out string[,] deviceInfoStr, bool FullInfo)
        {
            byte[] sendData;
            byte[] recieveData = null;
            // This buffer is replaced by the bytes of the actual reply before it is used.
            recieveData = new byte[100];
            // Each Logon creates a fresh JSON_Calibrator, which drops any state set on the
            // previous one, such as WoPath. It must be created before
            // JSONOpenForTelegramsRTCResfresh, because that call parses its reply through
            // m_ZalmerioComObj.
            m_ZalmerioComObj = new JSON_Calibrator();
            try
            {
                // When this step fails or throws, the error is only logged and Logon goes on to
                // send the full logon telegram.
                if (JSONOpenForTelegramsRTCResfresh() != returnCodes.eSuccess)
                {
                    throw new Exception("unable to logon. Most likely device is unavailable or invalid device");
                }
            }
            catch (Exception ex)
            {
                LogManager.Instance.WriteLog("Error: " + ex.Message);
            }
            // FullInfo is passed to the calibrator object, which decides the content of the logon
            // telegram.
            sendData = m_ZalmerioComObj.LogOnTelegram(FullInfo);
            LogManager.Instance.WriteLog("Send data: " + sendData.ToString());
            // Write and read follow the same retry scheme as JSONOpenForTelegramsRTCResfresh:
            // three immediate writes, then three reads with 1000 ms waits, resending the request
            // after each failed read.
            int iRetries = 3;
            while (iRetries > 0)
            {
                try
                {
                    LogManager.Instance.WriteLog("Send data: " + sendData.ToString());
                    if (m_Transport.IsOpen())
                        Send(sendData);
                    else
                        m_ZalmerioComPort.Write(sendData, 0, sendData.Length);
                    break;
                }
                catch (Exception ex)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        if (m_Transport.IsOpen()) m_Transport.Close(); else m_ZalmerioComPort.Close();
                        LogManager.Instance.WriteLog("Error: " + ex.Message);
                        throw new Exception("Cannot send the data. The selected port is invalid serial port." + Environment.NewLine + "Details: " + Environment.NewLine + ex.Message);
                    }
                }
            }
            iRetries = 3;
            while (iRetries > 0)
            {
                try
                {
                    string data = string.Empty;
                    System.Threading.Thread.Sleep(1000);
                    if (m_Transport.IsOpen())
                    {
                        ParseJSONTelegram(ref data);
                    }
                    else
                        data = m_ZalmerioComPort.ReadExisting();
                    recieveData = Encoding.ASCII.GetBytes(data);
                    break;
                }
                catch (Exception ex)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        // make sure we close the connection if it was opened
                        m_ZalmerioComPort.Close();
                        throw new Exception("Could not logon. Most likely device is unavailable or invalid device" + Environment.NewLine + "Details: " + Environment.NewLine + ex.Message);
                    }
                    else
                    {
                        if (m_Transport.IsOpen())
                            Send(sendData);
                        else
                            m_ZalmerioComPort.Write(sendData, 0, sendData.Length);
                    }
                }
            }
            // Parsed with bIsLogon true, which routes to ParseLogondata and fills deviceInfoStr. A
            // reply that cannot be parsed arrives as InvalidResponseException.
            deviceInfoStr = ProcessRecievedData(recieveData, true, JSON_COMMANDS.CalibratorInfo);
            // Reaching this line always means eSuccess; every failure before it leaves as an
            // exception.
            return returnCodes.eSuccess;
        }
        /// <summary>
        /// Logs the off.
        /// </summary>
        /// <returns></returns>
        public returnCodes LogOff()
        {
            // Without a valid transport or a prior Logon, log-off is a no-op success. This
            // includes the case after Open_TransportLayer fails.
            if (!TransportLayerValid || m_ZalmerioComObj == null)
                return returnCodes.eSuccess;
            byte[] sendData;
            byte[] recieveData = new byte[30];
            // The calibrator object from the last Logon builds the log-off telegram.
            sendData = m_ZalmerioComObj.LogOffTelegram();
            // The writes are retried up to three times. After the third failure the open link is
            // closed and a plain Exception is thrown.
            int iRetries = 3;
            while (iRetries > 0)
            {
                try
                {
                    LogManager.Instance.WriteLog("Send data: " + sendData.ToString());
                    if (m_Transport.IsOpen())
                        Send(sendData);
                    else
                        m_ZalmerioComPort.Write(sendData, 0, sendData.Length);
                    break;
                }
                catch (Exception ex)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        if (m_Transport.IsOpen()) m_Transport.Close(); else m_ZalmerioComPort.Close();
                        LogManager.Instance.WriteLog("Error: " + ex.Message);
                        throw new Exception("Unable to logOff. Communication possibily lost.");
                    }
                }
            }
            // Up to three reads, each after a 1000 ms wait. After the third failure the link is
            // closed and the method throws.
            iRetries = 3;
            while (iRetries > 0)
            {
                try
                {
                    System.Threading.Thread.Sleep(1000);
                    string data = string.Empty;
                    if (m_Transport.IsOpen())
                    {
                        ParseJSONTelegram(ref data);
                    }
                    else
                        data = m_ZalmerioComPort.ReadExisting();
                    recieveData = Encoding.ASCII.GetBytes(data);
                    break;
                }
                catch (Exception ex)
                {
                    iRetries--;
                    if (iRetries == 0)
                    {
                        // make sure we close the connection if it was opened
                        if (m_Transport.IsOpen()) m_Transport.Close(); else m_ZalmerioComPort.Close();
                        throw new Exception("Coluld not logon. Most likely device is unavailable or invalid device" + Environment.NewLine + "Details: " + Environment.NewLine + ex.Message);
                    }
                    else
                    {
                        m_ZalmerioComObj.LogOffTelegram();
                    }
                }
            }
            // The parsed reply is not examined. Parsing serves only to raise
            // InvalidResponseException for a reply the calibrator object cannot read.
            string[,] data1 = ProcessRecievedData(recieveData, false, JSON_COMMANDS.LogOff);
            return returnCodes.eSuccess;
        }

        /// <summary>
        /// Gets the telegram list.
        /// </summary>
        /// <param name="telegramList">The telegram list.</param>
        /// <returns></returns>
        public returnCodes GetTelegramList(out string[] telegramList)
        {
            // Answered from the calibrator object's own data, with no device traffic.
            telegramList = null;
            returnCodes retCode = returnCodes.eSuccess;
            try
            {
                if (m_ZalmerioComObj != null)
                {
                    telegramList = m_ZalmerioComObj.GetTelegramList();
                }
                else
                {
                    throw new DeviceNotInitialisedException();
                }
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            return retCode;
        }

        /// <summary>
        /// Gets the telegram list.
        /// </summary>
        /// <param name="nTelegramID">The n telegram ID.</param>
        /// <param name="telegramList">The telegram list.</param>
        /// <returns></returns>
        public returnCodes GetTelegramList(string nTelegramID, out string[] telegramList)
        {
            // A null list from the calibrator object is reported as EmptyParameterException. Only
            // JsonCommunicationManagerException is turned into a return code here; any other
            // exception reaches the caller.
            telegramList = null;
            returnCodes retCode = returnCodes.eSuccess;
            try
            {
                if (m_ZalmerioComObj != null)
                {
                    telegramList = m_ZalmerioComObj.GetTelegramList(nTelegramID);
                    if (telegramList == null)
                    {
                        throw new EmptyParameterException();
                    }
                }
                else
                {
                    throw new DeviceNotInitialisedException();
                }
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }

            return retCode;
        }

        /// <summary>
        /// Gets the parameter list.
        /// </summary>
        /// <param name="sMajorTelegramID">The s major telegram ID.</param>
        /// <param name="sMinorTelegramID">The s minor telegram ID.</param>
        /// <param name="telegramParameterList">The telegram parameter list.</param>
        /// <returns></returns>
        public returnCodes GetParameterList(string sMajorTelegramID,
                                            string sMinorTelegramID,
                                            out TelegramParameterInfo[] telegramParameterList)
        {
            // Queries the calibrator object only. A null result is reported as
            // EmptyParameterException, and the out parameter stays null.
            returnCodes retCode = returnCodes.eSuccess;
            telegramParameterList = null;

            try
            {
                if (m_ZalmerioComObj != null)
                {
                    telegramParameterList = m_ZalmerioComObj.GetParameterList(sMajorTelegramID, sMinorTelegramID);
                    if (telegramParameterList == null)
                    {
                        throw new EmptyParameterException();
                    }
                }
                else
                {
                    throw new DeviceNotInitialisedException();
                }
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            return retCode;
        }

        public returnCodes GetParameterList(string nTelegramID,
                                            out TelegramParameterInfo[] telegramParameterList)
        {
            // Single-ID variant of the lookup above, following the same null and not-initialised
            // rules.
            returnCodes retCode = returnCodes.eSuccess;
            telegramParameterList = null;

            try
            {
                if (m_ZalmerioComObj != null)
                {
                    telegramParameterList = m_ZalmerioComObj.GetParameterList(nTelegramID);
                    if (telegramParameterList == null)
                    {
                        throw new EmptyParameterException();
                    }
                }
                else
                {
                    throw new DeviceNotInitialisedException();
                }
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            return retCode;
        }

        public returnCodes GetTelegramAccessType(string majorTelegram, out AccessModifiers accessType)
        {
            // accessType stays eNone whenever the method fails, so callers should check the return
            // code before using it.
            returnCodes retCode = returnCodes.eSuccess;
            accessType = AccessModifiers.eNone;
            try
            {
                if (m_ZalmerioComObj != null)
                {
                    accessType = m_ZalmerioComObj.GetTelegramAccessType(majorTelegram);
                }
                else
                {
                    throw new DeviceNotInitialisedException();
                }
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            return retCode;
        }

        /// <summary>
        /// Sends the telegram.
        /// </summary>
        /// <param name="sTelegramType">Type of the s telegram.</param>
        /// <param name="sTelegramData">The s telegram data.</param>
        /// <param name="responseData">The response data.</param>
        /// <returns></returns>
        public returnCodes SendTelegram(string sTelegramType, string[] sTelegramData, out string[,] responseData)
        {
            returnCodes retCode = returnCodes.eSuccess;
            responseData = null;
            try
            {
                if (m_ZalmerioComObj == null)
                {
                    throw new DeviceNotInitialisedException();
                }

                // The telegram is built before the type name is parsed, so a name the calibrator
                // object rejects fails before Enum.Parse runs.
                byte[] telegramByteStream = m_ZalmerioComObj.ConstructTelegram(sTelegramType, sTelegramData);
                m_JSONData = new ByteBlock(telegramByteStream);
                // sTelegramType must exactly match a JSON_COMMANDS name, since this Enum.Parse
                // overload is case-sensitive. Otherwise ArgumentException escapes the catch below.
                // The parsed value chooses the post-write delay in SendData and is passed to the
                // reply parser.
                JSON_COMMANDS Commandid = (JSON_COMMANDS)Enum.Parse(typeof(JSON_COMMANDS), sTelegramType);
                retCode = SendData(m_JSONData, Commandid, out responseData);

            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            return retCode;
        }

        /// <summary>
        /// Sends the telegram.
        /// </summary>
        /// <param name="sMajorTelegramType">Type of the s major telegram.</param>
        /// <param name="sMinorTelegramType">Type of the s minor telegram.</param>
        /// <param name="sTelegramData">The s telegram data.</param>
        /// <param name="responseData">The response data.</param>
        /// <returns></returns>
        public returnCodes SendTelegram(string sMajorTelegramType, string sMinorTelegramType, string[] sTelegramData, out string[,] responseData)
        {
            responseData = null;
            returnCodes retCode = returnCodes.eSuccess;
            try
            {
                if (m_ZalmerioComObj == null)
                {
                    throw new DeviceNotInitialisedException();
                }

                byte[] telegramByteStream = m_ZalmerioComObj.ConstructTelegram(sMajorTelegramType, sMinorTelegramType, sTelegramData);
                // Only the major type picks the command id, so the delay and the reply parsing
                // follow the major telegram and not the minor one.
                JSON_COMMANDS Commandid = (JSON_COMMANDS)Enum.Parse(typeof(JSON_COMMANDS), sMajorTelegramType);
                m_JSONData = new ByteBlock(telegramByteStream);
                retCode = SendData(m_JSONData, Commandid, out responseData);
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            return retCode;
        }

        public returnCodes SendTelegram(string sCompoundTelegram, out string[,] responseData)
        {
            responseData = null;
            returnCodes retCode = returnCodes.eSuccess;
            try
            {
                if (m_ZalmerioComObj == null)
                {
                    throw new DeviceNotInitialisedException();
                }

                byte[] telegramByteStream = m_ZalmerioComObj.ConstructTelegram(sCompoundTelegram);
                m_JSONData = new ByteBlock(telegramByteStream);
                // A compound telegram carries no single command, so LogOn is used as its id. That
                // means no post-write delay, and the reply is parsed as a LogOn reply.
                retCode = SendData(m_JSONData, JSON_COMMANDS.LogOn, out responseData);
            }
            catch (JsonCommunicationManagerException e)
            {
                retCode = e.returnCode;
            }
            return retCode;
        }

        private bool Send(byte[] data)
        {
            // Queues only when the transport is open. Otherwise the bytes are dropped, a trace
            // line is written and false is returned.
            if (m_Transport.IsOpen())
            {
                m_JSONData = new ByteBlock(data);
                // Signal is called while the lock is still held, so the semaphore count never runs
                // ahead of what the queue holds.
                lock (m_OutQueue)
                {
                    m_OutQueue.Enqueue(m_JSONData);
                    m_OutQueueCESemaphore.Signal();
                }
                return true;
            }

            Tracer.WriteLine("JSON Send error, transport not open");
            return false;
        }

        private string GetAssemblyPath()
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            OperatingSystem osInfo = Environment.OSVersion;
            if (osInfo.Platform != PlatformID.WinCE)
            {
                appPath = appPath.Replace("file:\\", "");
            }
            return appPath;
        }

        #region Transport layer
        /// <summary>
        /// Gets whether the transport layer is valid or not
        /// </summary>
        public bool TransportLayerValid
        {
            get
            {
                return m_TransportLayerValid;
            }
        }

        /// <summary>
        /// Setups the transport layer.
        /// </summary>
        /// <param name="zalmerioCommunicationSettings">The zalmerio communication settings.</param>
        public void SetupTransportLayer(ZalmerioCommunicationSettings zalmerioCommunicationSettings)
        {
            // Null settings return here before anything changes, so the current transport and
            // TransportLayerValid keep their values.
            Tracer.WriteLine("JSON SetupTransportLayer " + (zalmerioCommunicationSettings == null ? "null" : zalmerioCommunicationSettings.ToString()));
            ZalmerioCommunicationSettings tempSettings = zalmerioCommunicationSettings;
            if (tempSettings == null)
            {
                return;
            }
            switch (tempSettings.TransportType)
            {
                case ZalmerioCommunicationSettings.TransportLayerType.TCPIP:
                    {
                        Tracer.WriteLine(string.Format("JSON SetupTransportLayer: TCPIP (IP={0}, port={1})", tempSettings.IPSettings.IP, tempSettings.IPSettings.Port));

                        // The settings' client or server choice picks the TCPTransport connection
                        // type, which connects to, or listens on, the given IP and port.
                        TCPTransport.ConnectionType tcptype = (tempSettings.IPSettings.TCPIPType == TCPIPSettingsType.TCPIPEndType.Client)
                        ? TCPTransport.ConnectionType.Client : TCPTransport.ConnectionType.Server;
                        m_Transport = new TCPTransport(tcptype, tempSettings.IPSettings.IP, tempSettings.IPSettings.Port);
                    }
                    break;
                case ZalmerioCommunicationSettings.TransportLayerType.COM:
                    {
                        Tracer.WriteLine(string.Format("JSON SetupTransportLayer: COM (name={0}, baudrate={1})", tempSettings.COMSettings.PortNameSetting, tempSettings.COMSettings.BaudSetting));

                        // Outside Windows CE the native serial transport is used, and on Windows
                        // CE the managed SerialTransport. Both get the same port name and baud
                        // rate.
                        m_Transport = (Environment.OSVersion.Platform != PlatformID.WinCE)
                        ? new SerialNativeTransport(tempSettings.COMSettings.PortNameSetting, tempSettings.COMSettings.BaudSetting) as ITransport
                        : new SerialTransport(tempSettings.COMSettings.PortNameSetting, tempSettings.COMSettings.BaudSetting) as ITransport;
                    }
                    break;
            }
            // A TransportType matching neither case leaves m_Transport as it was, yet the settings
            // are still stored and marked valid. The Debug-only assert checks that some transport
            // exists.
            m_TransportSettings = tempSettings;
            m_TransportLayerValid = true;
            Debug.Assert(m_Transport != null, "Transport layer was null");
        }

        /// <summary>
        /// Open transport layer channel
        /// </summary>
        /// <returns>True if ok, false otherwise</returns>
        public bool Open_TransportLayer()
        {
            if (!TransportLayerValid)
            {
                Tracer.WriteLine("JSON Open_TransportLayer failed. TransportLayerValid not set");
                return false;
            }

            // A close disposes the semaphore, so each open starts with a new one.
            m_OutQueueCESemaphore = new CESemaphore();

            Tracer.WriteLine("JSON Open called (m_RunSender=" + m_RunSender + ", m_RunReceiver=" + m_RunReceiver + ")");
            // Opens only when both loop flags are false. A call made while the sender loop still
            // runs skips opening and takes the failure path at the end.
            if (!m_RunSender && !m_RunReceiver)
            {
                int retries = (m_TransportSettings.TransportType == ZalmerioCommunicationSettings.TransportLayerType.COM)
                ? COMOpenRetryAttempts : 0;
                while (retries >= 0)
                {
                    // The flags are set before Open, so the PackageSender loop queued below starts
                    // with m_RunSender already true.
                    m_RunSender = true;
                    m_RunReceiver = true;
                    if (m_Transport.Open())
                    {
                        Tracer.WriteLine("JSON Open succeeded.");
                        break;
                    }
                    Tracer.WriteLine("JSON Open failed - calling close." + (m_Transport?.ToString()));
                    // A failed attempt closes the transport, pauses 200 ms and calls Close, which
                    // clears the flags and disposes the semaphore, so a fresh semaphore is made
                    // for the next try. A COM port that never opens therefore costs six attempts
                    // and five pauses before retries reaches -1.
                    if (m_Transport != null) m_Transport.Close();

                    System.Threading.Thread.Sleep(200);
                    retries--;
                    Tracer.WriteLine("JSON Open failed. Retrying " + retries);
                    Close();
                    m_OutQueueCESemaphore = new CESemaphore();
                }
                // The sender thread is queued only after a successful Open; the replies are read by
                // the callers themselves, within ReadTimeOut. If queueing fails, the method
                // returns false.
                if (retries >= 0
                && ThreadPool.QueueUserWorkItem(new WaitCallback(PackageSender)))
                {
                    // Applied after a successful open, and only if the sender loop was queued, so
                    // every later ParseJSONTelegram read waits at most ReadTimeOut.
                    m_Transport.TransportStream.ReadTimeout = ReadTimeOut;
                    // Queues an empty block, so the first write PackageSender makes after an open
                    // is zero bytes long.
                    Send(new byte[0]);
                    Tracer.WriteLine("JSON Open returns true");
                    return true;
                }
            }
            Tracer.WriteLine("JSON Open returns false");
            // After a failed open LogOff becomes a no-op, and SetupTransportLayer must run again
            // before another open can succeed.
            m_TransportLayerValid = false;
            return false;
        }

        /// <summary>
        /// Waits for data in the send queue and dequeues it, sending it to host PC via COM port or Ethernet
        /// </summary>
        /// <param name="state"></param>
        private void PackageSender(object state)
        {
            // Runs on a thread-pool thread until m_RunSender is cleared. Wait(0) returns at once,
            // so the loop keeps polling the flag while the queue is empty.
            while (m_RunSender)
            {
                try
                {
                    if (m_OutQueueCESemaphore.Wait(0))
                    {
                        ByteBlock block;
                        lock (m_OutQueue)
                        {
                            // Dequeued under the same lock Send uses. Each successful Wait matches
                            // exactly one queued block.
                            block = m_OutQueue.Dequeue();
                        }

                        // A transport with no stream ends the thread, and the block just dequeued
                        // is not written. A new Open_TransportLayer queues a fresh loop.
                        if (m_Transport.TransportStream == null)
                        {
                            Tracer.WriteLine("JSON PackageSender: Transport layer transport stream was null. Exiting...  ");
                            return;
                        }

                        byte[] b = block.ToByteArray();
                        // This is where queued bytes actually reach the device, so a write that
                        // fails here is not retried; the block is dropped.
                        m_Transport.TransportStream.Write(b, 0, b.Length);
                    }
                }
                catch (System.Net.Sockets.SocketException socketEx)
                {
                    HandleSenderException(socketEx);
                }
                catch (TimeoutException timeEx)
                {
                    HandleSenderException(timeEx);
                }
                catch (IOException ioEx)
                {
                    HandleSenderException(ioEx);
                }
                catch (Exception e)
                {
                    // Other exceptions are traced and the loop continues. After Close, a Wait on
                    // the disposed or null semaphore lands here, and the cleared flag then ends
                    // the loop.
                    Tracer.WriteLine("JSON PackageSender : Transport layer threw an exception. " + e.Message);
                }
            }
        }
        /// <summary>
        /// Handles the sender exception.
        /// </summary>
        /// <param name="e">The e.</param>
        private void HandleSenderException(Exception e)
        {
            Tracer.WriteLine("JSON Sender : Transport layer threw an exception. " + e.Message);
            if (m_RunSender)
            {
                // While the sender is still meant to run, this waits for the transport to
                // reconnect before the loop takes the next block.
                m_Transport.WaitForConnection(); /*try to open the connection and continue*/
            }
        }

        private bool ParseJSONTelegram(ref string line)
        {
            try
            {
                // Reads one telegram from the transport stream into line, blocking for up to the
                // stream's ReadTimeout.
                return JSONParser.ParseJSON(m_Transport.TransportStream, ref line);
            }
            catch (IOException e) when (e.InnerException is System.Net.Sockets.SocketException socket
                && (socket.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut || socket.SocketErrorCode == System.Net.Sockets.SocketError.WouldBlock))
            {
                // A TCP read that ran out of ReadTimeOut (TimedOut, or WouldBlock under Mono) is a
                // missing reply, as on a serial port.
                throw new TimeoutException(e.Message, e);
            }
        }

        /// <summary>
        /// Reads data from the COM port or Ethernet and parses it into full packages
        /// </summary>
        /// <param name="state"></param>
        private void PackageReceiver(object state)
        {
            if (!m_Transport.WaitForConnection())
                return;

            while (m_RunReceiver)
            {
                try
                {
                    //  Get data from socket application
                    string data = string.Empty;
                    ParseJSONTelegram(ref data);
                }
                catch (System.Net.Sockets.SocketException socketEx)
                {
                    HandleReceiverException(socketEx);
                }
                catch (TimeoutException)
                {
                    Thread.Sleep(250);
                }
                catch (IOException ioEx)
                {
                    HandleReceiverException(ioEx);
                }
                catch (ObjectDisposedException objDispEx)
                {
                    HandleReceiverException(objDispEx);
                }
                catch (InvalidOperationException invOpExcep)
                {
                    HandleReceiverException(invOpExcep);
                }
                catch (Exception e)
                {
                    if (m_FlushCounter < 3)
                    {
                        Flush();
                        Thread.Sleep(100);
                    }
                    else
                    {
                        HandleReceiverException(e);
                    }
                }
            }
        }

        private void Flush()
        {
            try
            {
                m_FlushCounter++;
                long length = m_Transport.Length;
                byte[] data = new byte[length];

                m_Transport.TransportStream.Read(data, 0, (int)length);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles general exceptions for the receiving of data
        /// </summary>
        /// <param name="e"></param>
        private void HandleReceiverException(Exception e)
        {
            Tracer.WriteLine("JSON Receiver : Receiver thread threw an exception. " + e.Message);
            if (m_RunReceiver && m_Transport != null)
            {
                m_Transport.Close();     /* need for sockets on non-blocking mode */
                m_Transport.Open();
                m_Transport.WaitForConnection();
                m_FlushCounter = 0;
            }
        }
        #endregion

        ~ClassRTCJsonComs()
        {
            // The finalizer goes through Dispose, so the transport is closed even when no one
            // called Dispose or Close.
            Dispose();
        }

        /// <summary>
        /// Destructor etc.
        /// </summary>
        public void Dispose()
        {
            // After the first call, m_Disposed makes later calls do nothing. SuppressFinalize
            // keeps the finalizer from running Dispose again.
            if (!m_Disposed)
            {
                CloseNoTrace();
                GC.SuppressFinalize(this);
                m_Disposed = true;
            }
        }
        /// <summary>
        /// Private close method
        /// </summary>
        private void CloseNoTrace()
        {
            // Same steps as Close without tracing, except that the disposed semaphore reference is
            // kept rather than set to null.
            m_RunReceiver = false;
            m_RunSender = false;

            m_OutQueueCESemaphore?.Dispose();

            if (m_Transport != null)
            {
                m_Transport.Close();
            }
        }
        /// <summary>
        /// Public close
        /// </summary>
        public void Close()
        {
            // Clearing both flags first makes the sender loop end at its next check, before the
            // semaphore and transport go away.
            m_RunReceiver = false;
            m_RunSender = false;

            m_OutQueueCESemaphore?.Dispose();
            // Open_TransportLayer creates a new semaphore before the next open, so the null
            // reference left here is not reused.
            m_OutQueueCESemaphore = null;

            if (m_Transport != null)
            {
                Tracer.WriteLine("JSON Closing Transport");
                m_Transport.Close();
            }
            Tracer.WriteLine("JSON Closed");
        }

        /// <summary>
        /// Telegram event args
        /// </summary>
        public class TelegramEventArg : EventArgs
        {
            public TelegramEventArg(string data, ZalmerioCommunicationSettings.TransportLayerType channelType)
            {
                Data = data;
                // Data is a string, so TelegramType is always typeof(string). Passing null data
                // throws NullReferenceException here.
                TelegramType = data.GetType();
                COMChannel = channelType;
            }
            /// <summary>
            /// Gets or sets COM channel type
            /// </summary>
            public ZalmerioCommunicationSettings.TransportLayerType COMChannel { get; set; }
            /// <summary>
            /// Gets or sets the telegram data contained in this event args
            /// </summary>
            public string Data { get; set; }
            /// <summary>
            /// Type of Data object
            /// </summary>
            public Type TelegramType { get; set; }
        }
    }
}
