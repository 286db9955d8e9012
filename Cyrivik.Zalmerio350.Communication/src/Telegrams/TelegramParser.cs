/*
 * Reads a header block from a stream one line at a time into a TelegramHeader. ParseHeader returns
 * false both on the blank line that ends a block and on a line without a colon, and hands the line
 * back so a caller can tell the two apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Cyrivik.Zalmerio350.Communication.Telegrams {

	class TelegramParser {

		#region Member Variables

		private static readonly IList<byte> m_Buffer = new List<byte>(256);

		#endregion

		//----------------------------------------------------------------
		// HELPR METHODS
		//----------------------------------------------------------------

		#region Helper Functions

		private static string ReadLine(Stream stream) {
			// LF ends the line and CR bytes are dropped wherever they appear; the rest is decoded
			// as ASCII. End of stream throws IOException rather than returning a partial line, and
			// every call reuses this one static buffer.
			m_Buffer.Clear();
			while (true) {
				int valueRead = stream.ReadByte();
				if (-1 == valueRead) {
					throw new IOException();
				}
				if (10 == valueRead) {
					break;
				} else if (13 != valueRead) {
					m_Buffer.Add(Convert.ToByte(valueRead));
				}
			}
			return Encoding.ASCII.GetString(m_Buffer.ToArray(), 0, m_Buffer.Count);
		}

		public static bool ParseHeader(Stream stream, TelegramHeader header, ref string line) {
			line = ReadLine(stream);
			if (line.Length == 0) {
				return false;
			}
			return header.AddHeader(line);
		}

		#endregion

	}
}
