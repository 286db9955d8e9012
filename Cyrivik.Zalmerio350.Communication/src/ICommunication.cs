using System;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication
{
	/// <summary>
	/// Common ZalmerioJC communication interface
	///	</summary>
	public interface ICommunication : IDisposable
	{
		/// <summary>
		/// Define a event to be tiggered by the Zalmerio JC
		/// </summary>
		event ZalmerioCom.TelegramReceivedHandler			OnTelegramReceived;

		/// <summary>
		/// Make the connection to the peer
		/// </summary>
		/// <returns></returns>
		bool Open();

		/// <summary>
		/// Send raw telegram to the Zalmerio JC
		/// </summary>
		/// <param name="telegram"></param>
		/// <returns></returns>
		int SendTelegram(Telegram telegram);

		/// <summary>
		/// Send raw telegram to the Zalmerio JC
		/// </summary>
		/// <param name="xml"></param>
		/// <param name="typeName"></param>
		/// <returns></returns>
		int SendTelegram(string xml, string typeName);

		/// <summary>
		/// Returns a description of the connection, including host and port: e.g. <code>tcp://192.168.1.1/1001</code>
		/// </summary>
		/// <returns></returns>
		string GetConnectionString();

		/// <summary>
		/// Returns the Count of waiting messages to be processed in the event loop
		/// </summary>
		/// <returns></returns>
		int GetQueueSize();

		/// <summary>
		/// This is used to setup ZalmerioTCP or ZalmerioUSB 
		/// </summary>
		/// <param name="zalmerioCommunicationSettings"></param>
		void SetupTransportLayer(ZalmerioCommunicationSettings zalmerioCommunicationSettings);
		/// <summary>
		/// Reports whether SetupTransportLayer has produced a usable transport. Check it before
		/// calling Open.
		/// </summary>
		bool TransportLayerValid { get; }

		/// <summary>
		/// This method is to configure the comms to default
		/// </summary>
		void CreateDefaultConnectionSettings();

    	/// <summary>
    	/// Maps the XML text of a received telegram to the .NET type used to deserialize it.
    	/// </summary>
    	Type DetermineTelegramType(string xml);
	}
}
