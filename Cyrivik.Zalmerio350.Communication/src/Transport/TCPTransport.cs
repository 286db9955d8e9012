/*
 * Carries a byte stream over one TCP connection, either dialling out as a client or accepting a
 * single peer as a server. Open clears the connection event and then either connects at once in
 * client mode, or queues Listen on the thread pool in server mode and returns before any peer
 * arrives. WaitForConnection blocks until that event is set. Close sets the same event, so callers
 * that wake must check IsOpen to tell a new connection from a shutdown. m_Lock guards the handover
 * of a new socket in Listen against a concurrent Close.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Cyrivik.Zalmerio350.Communication.Transport
{
    internal class TCPTransport : ITransport
    {
        public enum ConnectionType
        {
            Server = 0,
            Client = 1,
        }

        /// <summary>
        /// This stream is handed out by TransportStream and replaced on each connection, so callers
        /// should fetch it again after each Open.
        /// </summary>
        private NetworkStream m_NetworkStream;
        private TcpClient m_TcpClient;
        private TcpListener m_Listener;
        private Socket m_Socket;
        private int m_Port;
        private string m_Ip;
        private ConnectionType m_Connection;
        /// <summary>
        /// Set true only after a socket and stream exist, and cleared first in Close; IsOpen
        /// reports it directly.
        /// </summary>
        private bool m_Connected;
        private object m_Lock = new object();
        /// <summary>
        /// Signalled when a connection exists and also by Close, so every waiter (receiver and
        /// sender) wakes on either; Open clears it.
        /// </summary>
        private ManualResetEvent mConnectionEstablished = new ManualResetEvent(false);

        public TCPTransport(ConnectionType connection, string ip, int port)
        {
            m_Connection = connection;
            m_Ip = ip;
            m_Port = port;
        }

        /// <summary>
        /// Changing the role only affects the next Open and ToString; an open connection keeps its
        /// socket.
        /// </summary>
        public ConnectionType _Connection
        {
            get { return m_Connection; }

            set { m_Connection = value; }
        }

        public bool Open()
        {
            bool opened = false;

            mConnectionEstablished.Reset();

            switch (m_Connection)
            {
                case ConnectionType.Client:
                    opened = ClientConnect();
                    break;

                case ConnectionType.Server:
                    opened = StartServer();
                    break;
            }

            // In server mode true means only that Listen was queued, not that a peer connected; an
            // unknown role leaves false.
            return opened;
        }

        public bool IsOpen()
        {
            return m_Connected;
        }

        public long Length
        {
            // The bytes waiting on the socket: NetworkStream does not support Length.
            get { return (m_Socket ?? m_TcpClient.Client).Available; }
        }

        /// <summary>
        /// Produces three lines: the role, then the Ip, then the Port. In server mode the Ip is
        /// printed as well, even though Listen binds to IPAddress.Any.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();

            text.Append("TCPIP ");

            switch (m_Connection)
            {
                case ConnectionType.Client:
                    text.Append("client ");
                    break;

                case ConnectionType.Server:
                    text.Append("server ");
                    break;
            }

            text.Append("connection. ");
            text.Append("\r\n");
            text.Append("Ip: ");
            text.Append(m_Ip);
            text.Append("\r\n");
            text.Append("Port: ");
            text.Append(m_Port.ToString());

            return text.ToString();
        }

        private bool StartServer()
        {
            return ThreadPool.QueueUserWorkItem(new WaitCallback(Listen));
        }

        public void Listen(object state)
        {
            // Binds on every local interface; m_Ip is used only by the client role and by
            // ToString.
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, m_Port);

            try
            {
                // The listener is kept across connections, so a client that connects while the
                // last connection is being closed waits in its backlog instead of being reset.
                if (m_Listener == null)
                {
                    m_Listener = new TcpListener(endPoint);
                    m_Listener.Start();
                }

                // Accepts one peer and returns; accepting the next one takes another Open, which
                // reuses the same listener.
                Socket socket = m_Listener.AcceptSocket();

                lock (m_Lock)
                {
                    m_Socket = socket;
                    m_NetworkStream = new NetworkStream(m_Socket);
                    m_Connected = true;
                    mConnectionEstablished.Set();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("TCPTransport : Server socket listener exited with exception : " + ex.Message);
            }
        }

        private bool ClientConnect()
        {
            try
            {
                // The TcpClient constructor connects synchronously, so a refused or unreachable
                // host lands in the catch, and Open returns false with the event still unset.
                m_TcpClient = new TcpClient(m_Ip, m_Port);
                m_NetworkStream = new NetworkStream(m_TcpClient.Client);
                m_Connected = true;
                mConnectionEstablished.Set();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("TCPTransport : ClientConnect threw an exception : " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// With no timeout this blocks until Open connects or Close is called; an exception from
        /// the wait is reported as false.
        /// </summary>
        public bool WaitForConnection()
        {
            try
            {
                return mConnectionEstablished.WaitOne();
            }
            catch
            {
                return false;
            }
        }

        public void Close()
        {
            lock (m_Lock)
            {
                // connected is taken before m_Connected is cleared, so the listener test below can
                // tell a live connection from an idle server.
                bool connected = m_Connected;
                try
                {
                    m_Connected = false;
                    // Set before the sockets are torn down, so threads blocked in
                    // WaitForConnection wake without waiting on the socket calls.
                    mConnectionEstablished.Set();

                    try
                    {
                        if (m_Socket != null)
                        {
                            m_Socket.Shutdown(SocketShutdown.Both);
                            m_Socket.Close();
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                    }

                    if (m_TcpClient != null)
                    {
                        // Shutdown ends the stream at once for the peer, even while the
                        // receiver still blocks in a read of it.
                        try { m_TcpClient.Client.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
                        m_TcpClient.Close();
                        m_TcpClient = null;
                    }

                    if (m_NetworkStream != null)
                        m_NetworkStream.Close();

                    // Stopping the listener makes a pending AcceptSocket throw, which ends Listen
                    // through its catch. Closing a connection leaves the listener for the next Open.
                    if (m_Listener != null && !connected)
                    {
                        m_Listener.Stop();
                        m_Listener = null;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Null until the first connection is made.
        /// </summary>
        public Stream TransportStream
        {
            get { return m_NetworkStream; }
        }
    }
}
