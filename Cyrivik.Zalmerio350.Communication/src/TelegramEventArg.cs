/*
 * Event data for a telegram, recording the telegram object, its runtime type, a sequence number
 * and the transport channel; Package pairs a telegram header with its raw byte payload.
 */
using Cyrivik.Zalmerio350.Communication.Telegrams;
using System;
using Cyrivik.Zalmerio350.Communication.Utilities;


namespace Cyrivik.Zalmerio350.Communication
{
    public class TelegramEventArg : EventArgs
    {
        public TelegramEventArg(Telegram data, int seq, ZalmerioCommunicationSettings.TransportLayerType channelType)
        {
            Data = data;
            // GetType gives the runtime (derived) type, not Telegram; data must not be null or
            // this line throws.
            TelegramType = data.GetType();
            SequenceNumber = seq;
            COMChannel = channelType;
        }



        public ZalmerioCommunicationSettings.TransportLayerType COMChannel { get; set; }

        public int SequenceNumber { get; set; }
        public Telegram Data { get; set; }
        public Type TelegramType { get; set; }
    }

    class Package
    {
        public Package(TelegramHeader header, byte[] data)
        {
            Header = header;
            Data = data;
        }
        public TelegramHeader Header { get; set; }
        public byte[] Data { get; set; }
    }

}
