/*
 * Sends and receives telegrams over a TCP or serial transport chosen from settings. Open opens the
 * transport, retrying for COM, then starts a receiver loop and a sender loop on the thread pool,
 * each tagged with the current generation so that loops from an earlier open exit. Outgoing data
 * goes through Send into a queue counted by a CESemaphore; the sender waits on it and writes
 * header plus payload to the transport stream. The receiver parses a header, reads exactly the
 * announced payload length, deserializes it and raises OnTelegramReceived on a pool thread. Input
 * without a header can switch on an ASCII command mode, which changes how later telegrams are
 * answered.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Transport;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication
{
    public sealed class ZalmerioCom : ICommunication, IDisposable
    {
        #region Delegates and Events
        public delegate void TelegramReceivedHandler(object sender, TelegramEventArg e);
        public event TelegramReceivedHandler OnTelegramReceived;
        #endregion

        #region Members

        /// <summary>
        /// The queue and semaphore are paired: every enqueue signals once, and the sender dequeues
        /// once for each successful Wait, so the count matches the queue length.
        /// </summary>
        private Queue<Package> m_OutQueue = new Queue<Package>();
        private CESemaphore m_OutQueueCESemaphore = new CESemaphore();
        
        private ITransport m_Transport;          // The transport layer used to send/receive telegrams
        private ISerializer m_Serializer;        // The serializer used for converting Telegrams to XML (and reverse)
        private Version m_Version;               // The version of the ZalmerioCom component

        private bool m_RunSender;                // Controls whether the sender should be running
        private bool m_RunReceiver;              // Controls wheter the receiver should be running
        /// <summary>
        /// Each loop receives the generation as its state and stops once it differs from this
        /// field.
        /// </summary>
        private int m_Generation;                // Counts the opens; the loops of an earlier open stop

        private int m_SequenceNumber;            // The telegram sequence number
        private object m_SequenceNumberSync = new object();

        private const string m_SettingsFileName = "TransportSetting.xml";
        private ZalmerioCommunicationSettings m_TransportSettings;
        private bool m_TransportLayerValid = false;

        private AsciiCom m_asciiCom;

        private const int COMOpenRetryAttempts = 5;
        private const int ReceiveChunkSize = 4096;
        /// <summary>
        /// Counts flushes done after unexpected receiver exceptions; a reconnect in
        /// HandleReceiverException sets it back to 0.
        /// </summary>
        private int m_FlushCounter = 0;

        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// With null settings, SetupTransportLayer reads TransportSetting.xml beside the assembly;
        /// if that yields nothing, m_Transport stays null and TransportLayerValid stays false.
        /// </summary>
        public ZalmerioCom()
        {
            Tracer.WriteLine("ZalmerioCom startup");
            m_Version = Assembly.GetExecutingAssembly().GetName().Version;
            m_Serializer = new XMLManager();
            SetupTransportLayer(null);
        }

        public bool TransportLayerValid
        {
            get { return m_TransportLayerValid; }
        }

        #endregion
                    
        #region Public methods

        /// <summary>
        /// Only does work when both loops are stopped; a call while they run skips to the end and
        /// returns false. It returns true only after the transport opened and both pool work items
        /// were queued. It also resets m_Disposed, so Dispose works again after a reopen.
        /// </summary>
        public bool Open()
        {
            Tracer.WriteLine("Open called (m_RunSender=" + m_RunSender + ", m_RunReceiver=" + m_RunReceiver + ")");
            if (!m_RunSender && !m_RunReceiver)
            {
                // Close disposes the semaphore, so each open starts with a new one, and with an
                // empty queue: a package the earlier link left unsent has no count in the new
                // semaphore and would hold back the one queued after it.
                lock (m_OutQueue)
                    m_OutQueue.Clear();
                m_OutQueueCESemaphore = new CESemaphore();
                // The generation moves on before the link opens, so the loops of the earlier open
                // stop before they can read from or reopen the new link.
                m_Generation++;
                m_Disposed = false;
                // COM gets 5 retries, so up to 6 attempts; every other transport type gets one
                // attempt. After the last failure the counter is -1, which fails the check below.
                var openRetryAttempts = m_TransportSettings.TransportType == ZalmerioCommunicationSettings.TransportLayerType.COM ? COMOpenRetryAttempts : 0;

                while (openRetryAttempts >= 0)
                {
                    m_RunReceiver = true;
                    m_RunSender = true;
                    if (m_Transport.Open())
                    {
                        Tracer.WriteLine("Open succeeded.");
                        break;
                    }
                        
                    Tracer.WriteLine("Open failed - calling close." + m_Transport);
                    // The transport is closed and the loop pauses 200 ms before the next attempt.
                    if(m_Transport != null) m_Transport.Close();
                    Thread.Sleep(200);
                    openRetryAttempts--;
                    Tracer.WriteLine("Open failed. Retrying " + openRetryAttempts);
                }

                if (openRetryAttempts >= 0)
                {
                    if (ThreadPool.QueueUserWorkItem(PackageReceiver, m_Generation) &&
                            ThreadPool.QueueUserWorkItem(PackageSender, m_Generation))
                    {

                        // Queues a package with a blank header and no payload as the first output
                        // of the new link.
                        Send(new byte[0], new TelegramHeader());
                        Tracer.WriteLine("Open returns true");

                        return true;
                    }
                }

                // On failure Close clears both run flags and disposes the new semaphore.
                Close();
            }
            Send(new byte[0], new TelegramHeader());
            Tracer.WriteLine("Open returns false");

            return false;
        }
        
        /// <summary>
        /// Returns the header sequence number, 1 in ASCII mode, or -1 for null input or when
        /// nothing was queued. Sets ProtocolVersion on the caller's object.
        /// </summary>
        public int SendTelegram(Telegram telegram)
        {
            if (telegram == null)
            {
                Tracer.WriteLine("SendTelegram: null, return -1");
                return -1;
            }
            telegram.ProtocolVersion = 1;

            if (m_asciiCom != null)
            {
                // In ASCII mode an Event is not sent. It becomes an EventResponse and is raised
                // locally through OnTelegramReceived with sequence 0.
                if (telegram.TelegramType == TelegramCommandType.Event)
                {
                    telegram.TelegramType = TelegramCommandType.EventResponse;
                    ThreadPool.QueueUserWorkItem(FireOnTelegramReceived, new TelegramEventArg(telegram, 0, m_TransportSettings.TransportType));
                    return 1;
                }
                // Other telegrams in ASCII mode go out as response text with no header.
                if (Send(Encoding.ASCII.GetBytes(m_asciiCom.CreateResponse(telegram)), null))
                    return 1;
            }
            else
            {
                var data = m_Serializer.GetBytes(telegram, telegram.GetType());
                var header = CreateTelegramHeader(data.Length, telegram.GetType().FullName);
                if (Send(data, header))
                    return int.Parse(header.Seq);
            }
            Tracer.WriteLine("SendTelegram: return -1");
            return -1;
        }

        /// <summary>
        /// The header Length is the UTF-8 byte count, not the character count: "é" counts as 2.
        /// </summary>
        public int SendTelegram(string xml, string typeName)
        {
            UTF8Encoding encoding = new UTF8Encoding();

            var data = encoding.GetBytes(xml);
            var header = CreateTelegramHeader(data.Length, typeName);
            if (Send(data, header))
                return int.Parse(header.Seq);
            else
                return -1;
        }

        public Type DetermineTelegramType(string xml)
        {
            return m_Serializer.DetermineType(xml);
        }

        public string GetConnectionString()
        {
            return m_Transport.ToString();
        }

        /// <summary>
        /// Reads the queue count without taking the queue lock.
        /// </summary>
        public int GetQueueSize()
        {
            return m_OutQueue.Count;
        }
        
        public void CreateDefaultConnectionSettings()
        {
            var assemblyPath = GetAssemblyPath();
            SettingsSerializer.SerializeSettings(Path.Combine(assemblyPath, m_SettingsFileName), 
                ZalmerioCommunicationSettings.DefaultSettings());
        }

        /// <summary>
        /// TCPIP builds a client or a server transport from the IP settings. COM picks
        /// SerialNativeTransport on every platform except Windows CE, which gets SerialTransport.
        /// </summary>
        public void SetupTransportLayer(ZalmerioCommunicationSettings zalmerioCommunicationSettings)
        {
            Tracer.WriteLine("SetupTransportLayer " + (zalmerioCommunicationSettings == null ? "null" : zalmerioCommunicationSettings.ToString()));
            var setting = zalmerioCommunicationSettings;
            if (setting == null)
            {
                var assemblyPath = GetAssemblyPath();
                setting = SettingsSerializer.DeserializeSettings(Path.Combine(assemblyPath, m_SettingsFileName));
                if (setting == null) return; // could not determine the transport settings, nothing more to do here
            }

            switch (setting.TransportType)
            {
                case ZalmerioCommunicationSettings.TransportLayerType.TCPIP:
                    Tracer.WriteLine($"SetupTransportLayer: TCPIP (IP={setting.IPSettings.IP}, port={setting.IPSettings.Port})");

		                TCPTransport.ConnectionType type = (setting.IPSettings.TCPIPType == TCPIPSettingsType.TCPIPEndType.Client) ? 
		                    TCPTransport.ConnectionType.Client : TCPTransport.ConnectionType.Server;

		                m_Transport = new TCPTransport(type, setting.IPSettings.IP, setting.IPSettings.Port);
                    break;
                case ZalmerioCommunicationSettings.TransportLayerType.COM:
                    Tracer.WriteLine($"SetupTransportLayer: COM (name={setting.COMSettings.PortNameSetting}, baudrate={setting.COMSettings.BaudSetting})");

		                m_Transport = Environment.OSVersion.Platform != PlatformID.WinCE 
		                    ? (ITransport) new SerialNativeTransport(setting.COMSettings.PortNameSetting, setting.COMSettings.BaudSetting) 
		                    : new SerialTransport(setting.COMSettings.PortNameSetting, setting.COMSettings.BaudSetting);
                    break;
            }

            m_TransportSettings = setting;
            m_TransportLayerValid = true;
            Debug.Assert(m_Transport != null, "Transport layer was null");
        }

        #endregion

        #region Private methods
        private string GetAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Returns false and queues nothing when the transport is not open. A null header means the
        /// bytes are written as they are, as ASCII mode does.
        /// </summary>
        private bool Send(byte[] data, TelegramHeader header)
        {
            if (!m_Transport.IsOpen())
            {
                return false;
            }

            var pack = new Package(header, data);

            // Enqueue the package
            lock (m_OutQueue)
            {
                m_OutQueue.Enqueue(pack);
                m_OutQueueCESemaphore.Signal();
            }
            return true;

        }

        TelegramHeader CreateTelegramHeader(int length, string typeName)
        {
            TelegramHeader header = new TelegramHeader();

            header.Length = length.ToString();
            header.Version = m_Version.ToString();
            header.Type = typeName;
            header.Seq = GetSequenceNumber();

            return header;
        }

        /// <summary>
        /// The first number is 1; it wraps modulo int.MaxValue, so after 2147483646 the next one is
        /// 0.
        /// </summary>
        private string GetSequenceNumber()
        {
            lock (m_SequenceNumberSync)
            {
                m_SequenceNumber = (m_SequenceNumber + 1) % int.MaxValue;
                return m_SequenceNumber.ToString();
            }
        }

        /// <summary>
        /// Calls the parser again and again until it returns false, then reports whether the header
        /// collected data. The text read along the way is left in line, which the receiver treats
        /// as an ASCII command when no header was found.
        /// </summary>
        private bool ParseTelegramHeaders(TelegramHeader header, ref string line)
        {
            var retVal = TelegramParser.ParseHeader(m_Transport.TransportStream, header, ref line);
            if (!retVal)
                return header.HasData;
            return ParseTelegramHeaders(header, ref line);
        }

        #endregion

        #region Thread methods
        // This thread runs as long as the sender is enabled,
        // once Open is called it should pop telegrams from its queue and send them,
        // however it should only do so if a connection has been established.
        private void PackageSender(object state)
        {
            // Wait(0) blocks with no timeout until a package is signalled or Close disposes the
            // semaphore. In the second case Wait returns false, and the cleared run flag ends the
            // loop.
            while (m_RunSender && (int)state == m_Generation)
            {
                try
                {
                    // The semaphore is signalled every time a telegram is enqueued.
                    // This prevents the thread from busy waiting and consuming
                    // valuable CPU time.
                    if (m_OutQueueCESemaphore.Wait(0))
                    {
                        Package pack;
                        lock (m_OutQueue)
                        {
                            pack = m_OutQueue.Dequeue();
                        }

                        // This exits the loop for good; the package already dequeued is not
                        // written.
                        if (m_Transport.TransportStream == null)
                        {
                            Tracer.WriteLine("PackageSender: Transport layer transport stream was null. Exiting...  ");
                            return;
                        }

                        // Create a buffer for our data which consist specifically
                        // of two parts. Header (+ packer delimiter) and the data.
                        if (pack.Header != null)
                        {
                            // Header and payload are copied into one buffer so they go out in a
                            // single Write.
                            byte[] header = pack.Header.GetBytes();

                            byte[] buffer = new byte[header.Length + pack.Data.Length];
                            Array.Copy(header, buffer, header.Length);
                            Array.Copy(pack.Data, 0, buffer, header.Length, pack.Data.Length);
                            m_Transport.TransportStream.Write(buffer, 0, buffer.Length);

                        }
                        else
                        {
                            byte[] buffer = new byte[pack.Data.Length];
                            Array.Copy(pack.Data, 0, buffer, 0, pack.Data.Length);
                            m_Transport.TransportStream.Write(buffer, 0, buffer.Length);
                        }

                    }
                }
                catch (System.Net.Sockets.SocketException e)
                {
                    HandleSenderException(e);
                }
                catch (TimeoutException e)
                {
                    HandleSenderException(e);
                }
                catch (IOException e)
                {
                    HandleSenderException(e);
                }
                catch (Exception e)
                {
                    Tracer.WriteLine("PackageSender : Transport layer threw an exception. " + e.Message);
                }
            }
        }

        /// <summary>
        /// Socket, timeout and IO errors make the sender wait for the transport to reconnect; the
        /// failed package is not queued again.
        /// </summary>
        private void HandleSenderException(Exception e)
        {
            Tracer.WriteLine("Sender : Transport layer threw an exception. "  + e.Message);
            if (m_RunSender)
            {
                m_Transport.WaitForConnection();
            }
        }

        // This thread runs as long as the receiver is enabled,
        // once Open is called it should read the input stream to see if telegrams
        // have been sent by the remote end, once it receives such a telegram it will
        // deserialize this telegram and fire a received event with the telegram as argument.
        private void PackageReceiver(object state)
        {
            // The loop starts only after the transport reports a connection.
            if (!m_Transport.WaitForConnection())
                return;

            while (m_RunReceiver && (int)state == m_Generation)
            {
                try
                {
                    TelegramHeader header = new TelegramHeader();

                    var firstLetters = string.Empty;
                    var parseHeader = ParseTelegramHeaders(header, ref firstLetters);

                    if (parseHeader) 
                    {
                        // A negative length raises InvalidDataException, which the general handler
                        // below treats as a flush case.
                        int bytesToRead = int.Parse(header.Length);
                        if (bytesToRead < 0)
                            throw new InvalidDataException("Negative telegram length: " + bytesToRead);

                        byte[] data;
                        using (var received = new MemoryStream())
                        {
                            // Reads in chunks of at most 4096 bytes. For example, Length 10000
                            // takes 4096, 4096 and 1808 when each read fills its request. Length 0
                            // skips the loop and yields an empty array.
                            byte[] chunk = new byte[Math.Min(bytesToRead, ReceiveChunkSize)];
                            int remaining = bytesToRead;
                            while (remaining > 0)
                            {
                                int read = m_Transport.TransportStream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                                // EndOfStreamException is an IOException, so a closed link leads
                                // to a reconnect.
                                if (read <= 0)
                                    throw new EndOfStreamException("Connection closed while reading telegram data.");
                                received.Write(chunk, 0, read);
                                remaining -= read;
                            }
                            data = received.ToArray();
                        }

                        var telegram = m_Serializer.GetTelegram(data, header.Type);
                        // A payload that deserializes to null is dropped without an event.
                        if (telegram != null)
                            ThreadPool.QueueUserWorkItem(FireOnTelegramReceived,
                                                new TelegramEventArg(telegram, int.Parse(header.Seq),
                                                                     m_TransportSettings.TransportType));
                    }
                    else
                    {
                        if (firstLetters != null)
                        {
                            // "ascii+" switches ASCII mode on once and acknowledges it; "ascii-"
                            // switches it off. "*IDN?" switches it on and is rewritten before
                            // being handed to AsciiCom.
                            if ("ascii+".Equals(firstLetters) && m_asciiCom == null)
                            {
                                m_asciiCom = new AsciiCom();
                                Send(Encoding.ASCII.GetBytes("<ASCII protocol activated>" + System.Environment.NewLine), null);                            
                                continue;
                            }

                            if ("ascii-".Equals(firstLetters))
                            {
                                m_asciiCom = null;
                                continue;
                            }
                            if ("*IDN?".Equals(firstLetters))
                            {
                                if (m_asciiCom == null)
                                    m_asciiCom = new AsciiCom();
                                firstLetters = "CalibratorDevice?";
                            }
                        }

                        if (m_asciiCom != null)
                        {
                            try
                            {
                                var telegram = m_asciiCom.GetTelegramFromCmdLine(firstLetters);
                                if (telegram != null)
                                {
                                    ThreadPool.QueueUserWorkItem(FireOnTelegramReceived,
                                        new TelegramEventArg(telegram, telegram.ReplySequenceNumber, m_TransportSettings.TransportType));
                                }
                            }
                            catch (Exception)
                            {
                                // A command AsciiCom cannot turn into a telegram is answered with
                                // an error line and not raised as an event.
                                Send(Encoding.ASCII.GetBytes("<Error Invalid command or argument(s)>" + System.Environment.NewLine), null);                                
                            }
                        }
                    }
                    
                }
                catch (System.Net.Sockets.SocketException e)
                {
                    HandleReceiverException(e, (int)state);
                }
                catch (TimeoutException)
                {
                    // A timeout only pauses 250 ms; the link is not reopened.
                    Thread.Sleep(250);
                }
                catch (IOException e)
                {
                    HandleReceiverException(e, (int)state);
                }
                catch (ObjectDisposedException e)
                {
                    HandleReceiverException(e, (int)state);
                }
                catch (InvalidOperationException e)
                {
                    HandleReceiverException(e, (int)state);
                }
                catch (Exception ex)
                {
                    // The first three unexpected exceptions discard buffered input and retry;
                    // after that the link is reopened, which sets the counter back to 0.
                    if (m_FlushCounter < 3)
                    {
                        Flush();
                        Thread.Sleep(100);
                    }
                    else
                    {
                        HandleReceiverException(ex, (int)state);
                    }
                }
            }
        }

        /// <summary>
        /// Reads as many bytes as the transport reports in one call and discards them. Any error is
        /// ignored, but the attempt still counts toward the limit of three.
        /// </summary>
        private void Flush()
        {
            try
            {
                m_FlushCounter++;
                long length = m_Transport.Length;
                byte[] trash = new byte[length];

                m_Transport.TransportStream.Read(trash, 0, (int)length);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reopens only while receiving is enabled and the caller's generation is current, so a
        /// loop left over from an earlier open cannot close the link that the newer open created.
        /// </summary>
        private void HandleReceiverException(Exception e, int generation)
        {
            Tracer.WriteLine("Receiver : Receiver thread threw an exception. " + e.Message);
            if (m_RunReceiver && m_Transport != null && generation == m_Generation)
            {
                m_Transport.Close();
                m_Transport.Open();
                m_Transport.WaitForConnection();
                m_FlushCounter = 0;
            }
        }

        #endregion

        #region Thread Helper methods
        /// <summary>
        /// Runs on a pool thread, so handlers may run at the same time as the receiver and as each
        /// other.
        /// </summary>
        private void FireOnTelegramReceived(object state)
        {
            if (OnTelegramReceived != null)
            {
                OnTelegramReceived(this, (TelegramEventArg)state);
            }
        }

        #endregion

        #region Distructor/Close/Dispose

        /// <summary>
        /// The finalizer goes through Dispose, which uses the close that does not trace.
        /// </summary>
        ~ZalmerioCom()
        {
            Dispose();
        }

        private bool m_Disposed;
        /// <summary>
        /// After the first call, further calls return at once until the next Open. The finalizer also comes through
        /// here and uses the close that does not trace.
        /// </summary>
        public void Dispose()
        {
            if (m_Disposed)
                return;
            CloseNoTrace();
            GC.SuppressFinalize(this);
            m_Disposed = true;
        }

        // our own close method which does not generate a trace
        private void CloseNoTrace()
        {
            // Clearing the flags stops both loops. Disposing the semaphore wakes the sender's Wait
            // so it can see them.
            m_RunReceiver = false;
            m_RunSender = false;

            m_OutQueueCESemaphore.Dispose();

            if (m_Transport != null)
            {
                m_Transport.Close();
            }
        }
	   
        // close up
        public void Close()
        {
            m_RunReceiver = false;
            m_RunSender = false;

            m_OutQueueCESemaphore.Dispose();

            if (m_Transport != null)
            {
                Tracer.WriteLine("Closing Transport");
                m_Transport.Close();
            }
            Tracer.WriteLine("Closed");
        }

        #endregion
    }
}
