/*
 * Converts Telegram objects to and from XML bytes with XmlSerializer, caching one serializer per
 * full type name. DetermineType reads the root element name from incoming XML and tries each
 * Telegram-derived type with that simple name until one deserializes. Failures in GetBytes and
 * GetTelegram are dumped to Trace and asserted in debug builds, then show up only as an empty
 * array or null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using System.Text;
using System.Diagnostics;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    class XMLManager : ISerializer
    {
        private readonly Dictionary<string, XmlSerializer> m_Serializers = new Dictionary<string, XmlSerializer>();

        public XmlSerializer GetSerializer(Type type)
        {
            return GetSerializer(type.ToString());
        }

        private XmlSerializer GetSerializer(string typeName)
        {
            if (!m_Serializers.ContainsKey(typeName))
                m_Serializers[typeName] = new XmlSerializer(Type.GetType(typeName));

            return m_Serializers[typeName];
        }

        public byte[] GetBytes(Telegram telegram, Type type)
        {
            try
            {
                using (MemoryStream memDef = new MemoryStream())
                {
                    var obj = GetSerializer(type);
                    obj.Serialize(memDef, telegram);
                    // Rewind after serializing, since writing leaves the position at the end; the
                    // whole stream is then copied into an array of its length.
                    memDef.Position = 0;
                    byte[] result = new byte[memDef.Length];
                    memDef.Read(result, 0, (int)memDef.Length);

                    return result;
                }
            }
            catch (InvalidOperationException ex)
            {                
                ExceptionHelpers.DumpException(ex);
                System.Diagnostics.Debug.Assert(false, "Exception in xmlmanager");
                
            }
            catch (Exception ex)
            {
                ExceptionHelpers.DumpException(ex);
                Debug.Assert(false, "Unknown exception in xmlmanager");
            }

            // Reached only after a caught exception; callers receive zero bytes rather than an
            // exception.
            return new byte[0];

        }


        public Telegram GetTelegram(byte[] data, string typeName)
        {
            Telegram telegram = null;
            try
            {
                using (MemoryStream memDef = new MemoryStream(data))
                {
                    var obj = GetSerializer(typeName);
                    telegram = obj.Deserialize(memDef) as Telegram;
                }
            }
            catch (InvalidOperationException ex)
            {
                ExceptionHelpers.DumpException(ex);
                Debug.Assert(false, "Invalid operation exception in xmlmanager");
            }
            catch (Exception ex)
            {
                ExceptionHelpers.DumpException(ex);
                Debug.Assert(false, "Unknown exception in xmlmanager");
            }

            return telegram;
        }

        public Type DetermineType(string data)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] bytes = encoding.GetBytes(data);
            
            string typeName = GetTypeName(data);

            using (MemoryStream memDef = new MemoryStream(bytes))
            {
                foreach (Type type in Telegram.GetInheritedTypes())
                {                    

                    // An empty name, which comes from XML whose root has no space after its name,
                    // matches no type, and the method returns null.
                    if (typeName != "" && type.Name == typeName)
                    {
                        object obj = null;
                        try
                        {
                            // The trial deserialization confirms that the XML fits this type
                            // before the type is returned.
                            obj = GetSerializer(type).Deserialize(memDef);
                        }
                        catch
                        {
                            // Rewind so the next candidate reads the XML from the start.
                            memDef.Position = 0;
                            continue;
                        }
                        return type;
                    }
                }
            }
                                
            return null;

        }

        private static string GetTypeName(string data)
        {
            // Example: <?xml version="1.0"?><Foo xmlns:xsi=...> splits into "", ?xml
            // version="1.0"?> and Foo xmlns:xsi=...>, so the third piece up to its first space
            // gives Foo; this assumes an XML declaration comes before the root.
            string[] splitData = data.Split('<');

            if (splitData.Length > 2)
            {
                int endPos = splitData[2].IndexOf(" ");
                if (endPos != -1)
                    return splitData[2].Substring(0, endPos);
            }

            return "";
        }
    }
}
