using System;
using System.Xml.Serialization;
using Cyrivik.Zalmerio350.Communication.Telegrams;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    /// <summary>
    /// ISerializer - provides the interface of serialization and deserialization.
    /// </summary>
    internal interface ISerializer
    {
        /// <summary>
        /// It returns the serialized data in the form of byte array
        /// </summary>
        /// <param name="telegram">Data to be serialized</param>
        /// <param name="type">Type of data to be serialized</param>
        byte[] GetBytes(Telegram telegram, Type type); 

        /// <summary>
        /// It returns the deserialized data in the form of telegram
        /// </summary>
        /// <param name="data">Data to be deserialized</param>
        /// <param name="typeName">Type of data to be deserialized</param>
        Telegram GetTelegram(byte[] data, string typeName);

        /// <summary>
        /// Determines the class that is inside the deserialized data
        /// </summary> 
        /// <param name="data">A deserialized xml string</param>
        Type DetermineType(string data);
    }
}
