/*
 * Saves and loads ZalmerioCommunicationSettings as XML files using XmlSerializer; both methods
 * swallow every exception and only write a trace line, so callers get no error signal beyond the
 * result.
 */
using System.Xml.Serialization;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using System.IO;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    public class SettingsSerializer
    {
        public static void SerializeSettings(string path, ZalmerioCommunicationSettings zalmerioCommunicationSettings)
        {
            try
            {
                // StreamWriter with a path overwrites any existing file; a failure during
                // serialization can leave it partly written.
                using (StreamWriter writer = new StreamWriter(path))
                {
                    var xmlSerializer = new XmlSerializer(typeof(ZalmerioCommunicationSettings));
                    xmlSerializer.Serialize(writer, zalmerioCommunicationSettings);
                }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Error writing settings files");
            }
        }


        public static ZalmerioCommunicationSettings DeserializeSettings(string path)
        {
            // Stays null when the file is missing, reading or parsing fails, or the deserialized
            // object is not this settings type.
            ZalmerioCommunicationSettings zalmerioCommunicationSettings = null;
            try
            {
                if (File.Exists(path))
                    using (StreamReader reader = new StreamReader(path))
                    {
                        var xmlSerializer = new XmlSerializer(typeof(ZalmerioCommunicationSettings));
                        zalmerioCommunicationSettings = xmlSerializer.Deserialize(reader) as ZalmerioCommunicationSettings;
                    }
            }
            catch
            {
                System.Diagnostics.Trace.WriteLine("Error reading settings file");
            }
            return zalmerioCommunicationSettings;
        }

    }
}
