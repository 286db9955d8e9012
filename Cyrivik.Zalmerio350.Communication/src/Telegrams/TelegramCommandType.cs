using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.Telegrams
{
    /// <summary>
    /// TelegramCommandType provides the command types which are sent in Telegram
    /// </summary>
    public enum TelegramCommandType
    {
        /// <summary>
        /// It is of type get-request
        /// </summary>
        [XmlEnum(Name = "get-request")]
        GetRequest,

        /// <summary>
        /// It is of type get-response
        /// </summary> 
        [XmlEnum(Name = "get-response")]
        GetResponse,

        /// <summary>
        /// It is of type set-request
        /// </summary>       
        [XmlEnum(Name = "set-request")]
        SetRequest,

        /// <summary>
        /// It is of type set-response
        /// </summary>        
        [XmlEnum(Name = "set-response")]
        SetResponse,

        /// <summary>
        /// It is of type call-request
        /// </summary>       
        [XmlEnum(Name = "call-request")]
        CallRequest, 

        /// <summary>
        /// It is of type call-response
        /// </summary>
        [XmlEnum(Name = "call-response")]
        CallResponse,

        /// <summary>
        /// It is of type event
        /// </summary>        
        [XmlEnum(Name = "event")]
        Event,
        
        /// <summary>
        /// It is of type event-response
        /// </summary>
        [XmlEnum(Name = "event-response")]
        EventResponse
    }
}
