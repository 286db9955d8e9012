/*
 * Gives COM clients a connection to an instrument over TCP/IP or a serial port, and turns its
 * asynchronous telegram traffic into blocking request/reply calls. A request goes out through
 * ZalmerioCom.SendTelegram, which returns a reply sequence number. The caller then waits on an
 * AutoResetEvent stored under that number until OnTelegramReceived files the matching reply and
 * signals it, or until SendTimeOut runs out. An incoming telegram whose exact type has a
 * registered handler is treated as an event instead: the handler runs and the same telegram is
 * sent back as an event response. The four manager objects are built with this instance, and
 * m_EventList and m_TelegramList are shared by the sending and receiving paths under one lock on
 * m_EventList.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;

using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication.JCEngine {

	[Guid("6CBB8EEC-EDA4-4f63-8B3A-AE7BF9CCF026")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class JalmeTro: IDisposable {

		#region Member Variables

		private readonly ZalmerioCom m_ZalmerioCom;
		private bool m_Disposed = false;
		private readonly IAccessManager m_AccessManager;
		private readonly ICalibratorManager m_CalibratorManager;
		private readonly ISensorManager m_SensorManager;
		private readonly ICalibrationTest m_CalibrationTest;
		/// <summary>
		/// Waiting handles keyed by reply sequence number; an entry exists only from its
		/// registration in SendSyncTelegram until its removal after the wait ends.
		/// </summary>
		private Dictionary<int, AutoResetEvent> m_EventList = new Dictionary<int, AutoResetEvent>();
		/// <summary>
		/// Replies parked by OnTelegramReceived for the waiting sender to take and remove; both
		/// dictionaries are only touched under the lock on m_EventList.
		/// </summary>
		private Dictionary<int, Telegram> m_TelegramList = new Dictionary<int, Telegram>();
		/// <summary>
		/// Holds at most one handler per exact telegram runtime type; base types are not searched.
		/// </summary>
		private readonly IDictionary<Type, TelegramEventHandler> m_EventHandlers = new Dictionary<Type, TelegramEventHandler>();

		#endregion

		#region Properties

		/// <summary>
		/// Milliseconds given to WaitOne for each synchronous request; the constructor sets 90000,
		/// which is 90 seconds.
		/// </summary>
		public int SendTimeOut { get; set; }

		#endregion

		//----------------------------------------------------------------

		public JalmeTro() {
			// Debug and Trace share one listener collection, so the Trace.WriteLine calls in this
			// class also reach this file, and AutoFlush flushes it at each write.
			Debug.Listeners.Add(new TextWriterTraceListener("JalmeTroError.log"));
			Trace.AutoFlush = true;
			m_ZalmerioCom = new ZalmerioCom();
			SendTimeOut = 90000;
			// Field initializers have already created the dictionaries, so a manager that
			// registers event handlers from its constructor finds them ready.
			m_AccessManager = new ClientAccessManager(this);
			m_CalibratorManager = new ClientCalibratorManager(this);
			m_SensorManager = new ClientSensorManager(this);
			m_CalibrationTest = new ClientCalibrationTest(this);
			m_ZalmerioCom.OnTelegramReceived += OnTelegramReceived;
		}

		//----------------------------------------------------------------

		#region Transport Layer Setup

		[ComVisible(true)]
		public bool OpenTCPIPConnection(Byte[] ip) {
			bool retVal = false;
			if (null != m_ZalmerioCom) {
				try {
					// IPAddress accepts a 4-byte (IPv4) or 16-byte (IPv6) array; any other length
					// throws, and the catch turns that into false. The connection is always a
					// client to port 17001.
					IPAddress ipAdd = new IPAddress(ip);
					ZalmerioCommunicationSettings settings = new ZalmerioCommunicationSettings {
						TransportType = ZalmerioCommunicationSettings.TransportLayerType.TCPIP,
						IPSettings = new TCPIPSettingsType {
							IP = ipAdd.ToString(),
							Port = 17001,
							TCPIPType = TCPIPSettingsType.TCPIPEndType.Client
						}
					};
					m_ZalmerioCom.SetupTransportLayer(settings);
					retVal = m_ZalmerioCom.Open();
				}
				catch (Exception e) {
					Trace.WriteLine(e);
					retVal = false;
				}
			}
			return retVal;
		}

		//----------------------------------------------------------------

		[ComVisible(true)]
		public bool OpenCOMConnection(int comPort) {
			if (null != m_ZalmerioCom) {
				// There is no try block here, so a failure in setup or Open reaches the caller,
				// unlike the TCP/IP path. For example, comPort 3 gives the port name "COM3" at
				// 115200 baud.
				ZalmerioCommunicationSettings settings = new ZalmerioCommunicationSettings {
					TransportType = ZalmerioCommunicationSettings.TransportLayerType.COM,
					COMSettings = new COMSettingsType {
						BaudSetting = 115200,
						PortNameSetting = string.Format("COM{0}", comPort)
					}
				};
				m_ZalmerioCom.SetupTransportLayer(settings);
				return m_ZalmerioCom.Open();
			} else {
				return false;
			}
		}

		//----------------------------------------------------------------

		[ComVisible(true)]
		public bool Open() {
			if (m_ZalmerioCom != null) {
				// Reuses the transport set up by an earlier Open...Connection call; if no valid
				// transport exists, Open is not called and false is returned.
				return m_ZalmerioCom.TransportLayerValid && m_ZalmerioCom.Open();
			} else {
				Trace.WriteLine("Failed to connect to instrument");
				return false;
			}
		}

		#endregion

		//----------------------------------------------------------------
		// HELPER FUNCTIONS
		//----------------------------------------------------------------

		#region Helper Functions

		internal T SubmitCallRequestTelegram<T>(Telegram telegram) {
			telegram.TelegramType = TelegramCommandType.CallRequest;
			// A send failure comes back from SubmitTelegram as a telegram whose Error describes a
			// SendFailedException, so HandleError here raises it as a ZalmerioComServerException.
			// The non-generic Submit methods instead hand that error telegram to their caller.
			TelegramValue<T> retVal = SubmitTelegram<TelegramValue<T>>(telegram);
			HandleError(retVal);
			return retVal.Value;
		}

		//----------------------------------------------------------------

		internal Telegram SubmitCallRequestTelegram(Telegram telegram) {
			telegram.TelegramType = TelegramCommandType.CallRequest;
			return SubmitTelegram<Telegram>(telegram);
		}

		//----------------------------------------------------------------

		internal Telegram SubmitSetRequestTelegram(Telegram telegram) {
			telegram.TelegramType = TelegramCommandType.SetRequest;
			return SubmitTelegram<Telegram>(telegram);
		}

		//----------------------------------------------------------------

		internal T SubmitGetRequestTelegram<T>() where T : Telegram, new() {
			var telegram = new T();
			telegram.TelegramType = TelegramCommandType.GetRequest;
			return SubmitTelegram<T>(telegram);
		}

		//----------------------------------------------------------------

		private bool SubmitEventResponseTelegram(Telegram telegram) {
			telegram.TelegramType = TelegramCommandType.EventResponse;
			// SendTelegram gives -1 on failure, which maps to 0 and so to false; any sequence
			// number maps to 1 and so to true.
			return 0 != (-1 == m_ZalmerioCom.SendTelegram(telegram) ? 0 : 1);
		}

		//----------------------------------------------------------------

		private T SubmitTelegram<T>(Telegram telegram) where T : Telegram, new() {
			try {
				// HandleError throws when the reply carries a caught exception; a
				// SubmitTimeoutException from the wait is not caught here and reaches the caller.
				var retVal = SendSyncTelegram<T>(telegram, SendTimeOut);
				HandleError(retVal);
				return retVal;
			}
			catch (SendFailedException e) {
				return new T {
					TelegramType = telegram.TelegramType,
					Error = new CalibratorErrorInfo {
						CaughtException = new CalibratorException {
							ExceptionType = typeof(SendFailedException).Name,
							Message = e.Message,
							StackTrace = e.StackTrace
						}
					}
				};
			}
		}

		//----------------------------------------------------------------

		private T SendSyncTelegram<T>(Telegram telegram, int timeOut) where T : Telegram {
			var replySeqNum = 0;
			AutoResetEvent waitHandle;
			// The send and the storing of the handle happen under the lock that OnTelegramReceived
			// also takes, so a reply cannot be looked up before its handle is in m_EventList.
			lock (m_EventList) {
				replySeqNum = m_ZalmerioCom.SendTelegram(telegram);
				if (-1 == replySeqNum) {
					throw new SendFailedException("Send failed in client");
				} else {
					waitHandle = new AutoResetEvent(false);
					m_EventList[replySeqNum] = waitHandle;
				}
			}
			// On timeout the handle is removed, so a late reply is dropped by OnTelegramReceived,
			// and the connection is closed before throwing.
			if (!waitHandle.WaitOne(timeOut, false)) {
				lock (m_EventList) {
					m_EventList.Remove(replySeqNum);
				}
				m_ZalmerioCom.Close();
				throw new SubmitTimeoutException("Server didn't respond within the time limit");
			} else {
				Telegram telegramResult;
				lock (m_EventList) {
					m_EventList.Remove(replySeqNum);
					// OnTelegramReceived stores the reply before calling Set, so the entry is
					// present once the wait succeeds.
					telegramResult = m_TelegramList[replySeqNum];
					m_TelegramList.Remove(replySeqNum);
				}
				Debug.Assert(telegramResult is T, "Telegram types do not match");
				return telegramResult as T;
			}
		}

		//----------------------------------------------------------------

		private void HandleError(Telegram telegram) {
			// A server error with an exception becomes a ZalmerioComServerException; an error
			// without one is only asserted, so release builds return the telegram unchanged.
			if (telegram.Error != null) {
				if (telegram.Error.CaughtException != null) {
					var exc = new ZalmerioComServerException {
						ServerExceptionThrown = telegram.Error.CaughtException,
					};
					throw exc;
				} else {
					Debug.Assert(false, "Error returned by server side");
				}
			}
		}

		#endregion

		//----------------------------------------------------------------
		// EVENTS
		//----------------------------------------------------------------

		#region Events Handling

		internal delegate void TelegramEventHandler(Telegram telegram);

		internal void RegisterEventHandler(Type type, TelegramEventHandler eh) {
			// In release builds the assert is gone, and a second registration for the same type
			// replaces the first.
			Debug.Assert(!m_EventHandlers.ContainsKey(type));
			m_EventHandlers[type] = eh;
		}

		//----------------------------------------------------------------

		internal void UnregisterEventHandler(Type type, TelegramEventHandler eh) {
			Debug.Assert(m_EventHandlers.ContainsKey(type));
			// Removal goes by type alone.
			m_EventHandlers.Remove(type);
		}

		//----------------------------------------------------------------

		private bool HandleEvent(Telegram telegram) {
			// The lookup uses the exact runtime type, so a handler registered for a base class
			// does not receive its subclasses.
			Type type = telegram.GetType();
			if (!m_EventHandlers.ContainsKey(type)) {
				return false;
			} else {
				TelegramEventHandler eh = m_EventHandlers[type];
				eh.Invoke(telegram);
				// The response is sent only after the handler returns; if the handler throws, no
				// response goes out and the exception leaves OnTelegramReceived.
				SubmitEventResponseTelegram(telegram);
				 return true;
			}
		}

		#endregion

		//----------------------------------------------------------------
		// CALLBACKS
		//----------------------------------------------------------------

		#region Callbacks

		private void OnTelegramReceived(object sender, TelegramEventArg e) {
			Telegram telegram = e.Data;
			if (HandleEvent(telegram)) {
				return;
			}
			// A reply whose sequence number has no waiting handle (for example after a timeout)
			// is dropped.
			lock (m_EventList) {
				AutoResetEvent waiting;
				if (!m_EventList.TryGetValue(e.Data.ReplySequenceNumber, out waiting))
					return;
				// The reply is stored before Set so the woken sender finds it, and both steps run
				// under the lock the sender takes to read it.
				m_TelegramList[e.Data.ReplySequenceNumber] = e.Data;
				waiting.Set();
			}
		}

		#endregion

		//----------------------------------------------------------------
		// ACCESSORS
		//----------------------------------------------------------------

		#region Accessors

		[ComVisible(true)]
		public IAccessManager AccessManager {
			get { return m_AccessManager; }
		}

		//----------------------------------------------------------------

		[ComVisible(true)]
		public ICalibratorManager CalibratorManager {
			get { return m_CalibratorManager; }
		}

		//----------------------------------------------------------------

		[ComVisible(true)]
		public ISensorManager SensorManager {
			get { return m_SensorManager; }
		}

		//----------------------------------------------------------------

		[ComVisible(true)]
		public ICalibrationTest CalibrationTest {
			get { return m_CalibrationTest; }
		}

		#endregion

		//----------------------------------------------------------------
		// IDisposable interface
		//----------------------------------------------------------------
		public void Dispose() {
			// The connection is disposed on every call, as an Open after a Dispose opens it again.
			if (m_ZalmerioCom != null) {
				m_ZalmerioCom.Dispose();
			}
			if (false == m_Disposed) {
				GC.SuppressFinalize(this);
				m_Disposed = true;
			}
		}
	}
}
