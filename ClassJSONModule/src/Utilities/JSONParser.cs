/*
 * Reads ASCII text from a stream one byte at a time, either a line ending in LF with CR dropped,
 * or one brace-balanced JSON object. ParseJSON returns the next object that does not contain the
 * text EVENT. Both readers share one static buffer and throw IOException at end of stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;


namespace ClassJSONModule.Utilities
{
    class JSONParser
    {
        /// <summary>
        /// One buffer is shared by both readers and every caller; each read clears it first, so a
        /// result never carries bytes from an earlier read.
        /// </summary>
        static readonly IList<Byte> m_Buffer = new List<Byte>(2048);

        static string ReadLine(Stream stream)
        {
            m_Buffer.Clear();

            while (true)
            {
                Int32 b = stream.ReadByte();

                if (b == -1) throw new IOException();
                if (b == 0x0A) break;
                if (!(b == 0x0D)) m_Buffer.Add(Convert.ToByte(b));
            }

            return Encoding.ASCII.GetString(m_Buffer.ToArray(), 0, m_Buffer.Count);
        }

        /// <summary>
        /// Reads until the '{' and '}' count returns to zero. Braces inside strings are counted
        /// too. Whitespace before the first '{' is skipped, and a first other byte that is not '{'
        /// ends the read after that single byte.
        /// </summary>
        private static string JSONReadLine(Stream stream)
        {
            int count = 0;
            m_Buffer.Clear();

            while (true)
            {
                Int32 b = stream.ReadByte();
                if (b == -1) throw new IOException();
                if (m_Buffer.Count == 0 && (b == 0x20 || b == 0x0A || b == 0x0D || b == 0x09)) continue;
                if (b == 0x7B) count++;
                if (b == 0x7D) count--;
                m_Buffer.Add(Convert.ToByte(b));
                // Example: bytes ` {"a":{}}` skip the space, count 1, 2, 1, 0, and return
                // `{"a":{}}`.
                if (count == 0) break;
            }
            return Encoding.ASCII.GetString(m_Buffer.ToArray(), 0, m_Buffer.Count);
        }

        public static bool ParseJSON(Stream stream, ref string line)
        {
            while (true)
            {
                // An object containing EVENT anywhere, even inside a value, is discarded and the
                // next object is read.
                line = JSONReadLine(stream);
                if (line.Length == 0)
                {
                    return false;
                }
                else if (line.Contains("EVENT"))
                    continue;
                else
                    break;
            }
            return true;
        }
    }
}
