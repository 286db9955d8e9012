using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Diagnostics;


namespace ClassJSONModule.Transport
{
	/// <summary>
	/// Basic TCP/IP CLASS MODULE transport class
	/// </summary>
	internal class TCPTransport : ITransport
	{
		/// <summary>
		/// This object is used to synchronize access the CLASS MODULE.
		/// </summary>
		private object m_Lock = new object(); 

		/// <summary>
		/// The network stream used to transfer the data
		/// </summary>
		private NetworkStream m_NetworkStream;	

		/// <summary>
		/// The object is used to send the data
		/// </summary>
		private TcpClient m_TcpClient;		

		/// <summary>
		/// The object is used to listen for and receive the data
		/// </summary>
		private TcpListener m_Listener;		

		/// <summary>
		/// The Socket.
		/// </summary>
		private Socket m_Socket;			

		/// <summary>
		/// The port to use.
		/// </summary>
		private int m_Port;				

		/// <summary>
		/// IP to use.
		/// </summary>
		private string m_Ip;			

		/// <summary>
		/// Connection mode. Should be Server or Client.
		/// </summary>			
		private ConnectionType m_Connection ;

		/// <summary>
		/// This variable is used to indicate the connection Status
		/// </summary>
		volatile private bool m_Connected;

		/// <summary>
		/// This object is used to wait for the connection to be established before sending the data.
		/// This is neccessary as the Socket connection may take time in its connection establishment.
		/// </summary>
		private AutoResetEvent mConnectionEstablished = new AutoResetEvent(false);

		/// <summary>
		/// This determines the Transportion type whether it is Socket;Server or a Client
		/// </summary>
		public enum ConnectionType
		{
			Server,
			Client
		}

		public TCPTransport(ConnectionType connection,string ip,int port)
		{
			m_Connection = connection;
			m_Ip = ip;
			m_Port = port;
		}

		/// <summary>
		/// Set or Get the type of connection. Only for internal use.
		/// </summary>
		public ConnectionType _Connection
		{
			get { return m_Connection;} 
			set { m_Connection = value;}
		}

		/// <summary>
		/// Open the connection
		/// </summary>
		/// <returns>Returns true if successful else false</returns>
		public bool Open()
		{
			// Stays false for any ConnectionType other than Client or Server.
			bool bRet = false;

			//First reset event.
			mConnectionEstablished.Reset();

			//If client open client.
			if(m_Connection.Equals(ConnectionType.Client))
			{
				bRet = ClientConnect();
			}//If server start server and listen for connection
			else if(m_Connection.Equals(ConnectionType.Server))
			{
				// Success here only means the listener job was queued. The connection itself may
				// come much later, or never, so callers must use WaitForConnection or IsOpen.
				bRet = StartServer();
			}

			return bRet;
		}

		/// <summary>
		/// Indicates whether the connection is established or not
		/// </summary>
		/// <returns>Return true if connected else false</returns>
		public bool IsOpen()
		{
			return m_Connected;
		}

		
		/// <summary>
		/// Returns the length of the network stream.
		/// </summary>
		public long Length
		{
			get
			{
				return (m_Socket ?? m_TcpClient.Client).Available;
			}

		}

		/// <summary>
		/// Overiding default ToString() method to log transport settings.
		/// </summary>
		public override String ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("TCPIP ");

			if(m_Connection.Equals(ConnectionType.Client))
				sb.Append("client ");
			else if(m_Connection.Equals(ConnectionType.Server))
				sb.Append("server ");

			sb.Append("connection. ");
			sb.Append("\r\n");
			sb.Append("Ip: ");
			sb.Append(m_Ip);
			sb.Append("\r\n");
			sb.Append("Port: ");
			sb.Append(m_Port.ToString());

			return sb.ToString();
		}

		#region Private Methods

		/// <summary>
		/// Run the socket listener thread
		/// </summary>
		private Boolean StartServer()
		{
			// Queue the work job
			return ThreadPool.QueueUserWorkItem( new WaitCallback(Listen) );
		}

		/// <summary>
		/// Socket listener routine
		/// </summary>
		/// <param name="state"></param>
		public void Listen(object state)
		{
			// We won't worry about what the state is
			// Listen and accept a single client connection
			IPAddress ipAddress = IPAddress.Any;
			// The configured IP is ignored in server mode. The listener binds every local address
			// on m_Port.
			IPEndPoint ipEndPoint = new IPEndPoint(ipAddress,m_Port);

			try
			{
				m_Listener = new TcpListener(ipEndPoint);		// listen on all IP addresses
				m_Listener.Start();
				// AcceptSocket blocks this pool thread until one client connects. Only that first
				// client is accepted, and the listener is not stopped here.
				Socket s = m_Listener.AcceptSocket();	// blocks here waiting to accept a client

				// Publishing the socket, stream and flag under the lock keeps them from changing
				// halfway through a concurrent Close, which takes the same lock.
				lock(m_Lock)
				{
					m_Socket = s;
					m_NetworkStream = new NetworkStream(m_Socket);
					m_Connected = true;
					// Signalled only after the stream exists, so a caller released from
					// WaitForConnection finds a usable TransportStream.
					mConnectionEstablished.Set();
				}
			}
			catch(System.Exception e)
			{
				Trace.WriteLine( "TCPTransport : Server socket listener exited with exception : " + e.Message );
				mConnectionEstablished.Set();//Release any waiter; IsOpen stays false.
			}
		}

		/// <summary>
		/// Connects to the CLASS MODULE
		/// </summary>
		/// <returns>true if the instrument accepted our connection, false otherwise</returns>
		private bool ClientConnect()
		{
			try
			{
				// This constructor resolves the host and connects at once, so any failure surfaces
				// here as an exception and gives false.
				m_TcpClient = new TcpClient(m_Ip,m_Port);
				// The stream wraps the client's socket, so closing either one affects the other.
				m_NetworkStream = new NetworkStream(m_TcpClient.Client);
				m_Connected = true;
				mConnectionEstablished.Set();
			}
			catch(System.Exception exp)
			{
				Trace.WriteLine("TCPTransport : ClientConnect threw an exception : " + exp.Message);
				return false;
			}

			return true;
		}

		#endregion

		/// <summary>
		/// Waits for a connection to be established
		/// Ths will be used to make sure we wait sufficient time before sending any data as data establishment may take some time.
		/// </summary>
		public bool WaitForConnection()
		{
			try
			{
				// Waits with no timeout. It returns only on a connect, or on Close, which also
				// sets the event.
				return mConnectionEstablished.WaitOne();
			}
			catch
			{
				//Can thrown an exception for ObjectDisposedExxception. exception is logged in the calling method.
				return false;
			}

		}

		/// <summary>
		/// Close the connection
		/// </summary>
		public void Close()
		{
			lock(m_Lock)
			{
				try
				{
					// Cleared before the event is set, so a waiter released by Close can tell,
					// through IsOpen, that nothing connected.
					m_Connected = false; //First indicate connections as closed.
					
					//Next close resources.
					mConnectionEstablished.Set();//If there is a request waiting to receive any response, allow it to proceed with error.
					try
					{
						if(m_Socket != null)
						{
							// Shutdown runs before Close so that both directions end before the
							// socket is released.
							m_Socket.Shutdown(SocketShutdown.Both);
							m_Socket.Close();//throws exception if the Socket is invalid, but just ignore it.
						}
					}
					catch (ObjectDisposedException)
					{
						//Just ignore it.Object already disposed.
					}

					if (m_TcpClient != null) 
					{
						m_TcpClient.Close();
						m_TcpClient = null;
					}
					if (m_NetworkStream != null) m_NetworkStream.Close();
					// Stopping the listener also makes a pending AcceptSocket throw, which ends
					// the Listen job through its catch.
					if (m_Listener != null) m_Listener.Stop();
				}
				catch{}//To avoid unhandled exception on close connection, intended.

			}

		}

		/// <summary>
		/// Null until a connection is established in either mode.
		/// </summary>
		public Stream TransportStream { get{ return m_NetworkStream; } }
	}
}
