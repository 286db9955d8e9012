/*
 * Exception types for the communication layer; all but one only forward a message to Exception, so
 * callers tell failures apart by the type they catch rather than by extra fields.
 */
using System;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    public class ZalmerioComServerException : Exception
    {
        /// <summary>
        /// Carries the server-side error object; there is no message constructor, so Message stays
        /// the default and this property must be set after construction.
        /// </summary>
        public CalibratorException ServerExceptionThrown { get; set; }
    }

    /// <summary>
    /// Like the other message-only exceptions here, it adds no data beyond the text given to the
    /// base constructor.
    /// </summary>
    public class IllegalTelegramException : Exception
    {
        public IllegalTelegramException(string message)
            : base(message)
        {
        }
    }

    public class IllegalTemperatureException : Exception
    {
        public IllegalTemperatureException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Exception thrown by the SendSubmitTelegram function if the server makes a timeout
    /// </summary>
    public class SubmitTimeoutException : Exception
    {
        public SubmitTimeoutException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Exception thrown by the SendSubmitTelegram function if the server fails to reply
    /// </summary>
    public class SendFailedException : Exception
    {
        public SendFailedException(string message)
            : base(message)
        {
        }
    }

    public class EventReplyTimeoutException : Exception
    {
        public EventReplyTimeoutException(string message)
            : base(message)
        {

        }
    }


    public class EngineException : Exception
    {
        public EngineException(string message)
            : base(message)
        {
        }
    }
}
