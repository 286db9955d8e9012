/*
 * Holds a telegram's header block as name/value pairs and converts it to and from lines of the
 * form Name:Value. GetBytes writes one CRLF-ended line per entry, in the dictionary's enumeration
 * order, then a blank line, all as UTF-8. AddHeader parses one line. Version, Seq, Type and Length
 * read and write fixed names and give an empty string when the name is absent.
 */
using System;
using System.Text;

namespace Cyrivik.Zalmerio350.Communication.Telegrams {

	class TelegramHeader: TelegramHeaders, ITelegramHeaders {

		#region Properties

		public string Version {
			get {
				return GetHeaderValue("Version");
			}
			set {
				SetHeaderValue("Version", value);
			}
		}

		//----------------------------------------------------------------

		public string Seq {
			get {
				return GetHeaderValue("Seq");
			}
			set {
				SetHeaderValue("Seq", value);
			}
		}

		//----------------------------------------------------------------

		public string Type {
			get {
				return GetHeaderValue("Type");
			}
			set {
				SetHeaderValue("Type", value);
			}
		}

		//----------------------------------------------------------------

		public string Length {
			get {
				return GetHeaderValue("Length");
			}
			set {
				SetHeaderValue("Length", value);
			}
		}

		//----------------------------------------------------------------

		public bool HasData {
			get {
				return Count > 0;
			}
		}
		#endregion

		//----------------------------------------------------------------

		public byte[] GetBytes() {
			if (Count == 0) {
				return new byte[] { 0x0A, 0x0D };
			}

			var sb = new StringBuilder();

			foreach (var header in this) {
				sb.Append(header.Key);
				sb.Append(":");
				sb.Append(header.Value);
				sb.Append("\r\n");
			}

			sb.Append("\r\n");

			return Encoding.UTF8.GetBytes(sb.ToString());
		}

		//----------------------------------------------------------------

		public bool AddHeader(string line) {
			// Splits at the first colon and trims both sides: "Seq: 12" stores Seq = "12", and
			// "A:b:c" stores A = "b:c". A line without a colon stores nothing and returns false.
			var colonIndex = line.IndexOf(':');
			if (colonIndex < 0) {
				return false;
			}
			var name = line.Substring(0, colonIndex).Trim();
			var value = line.Substring(colonIndex + 1).Trim();
			SetHeaderValue(name, value);
			return true;
		}
	}
}
