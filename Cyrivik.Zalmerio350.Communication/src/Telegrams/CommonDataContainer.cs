/*
 * Defines the base class of every telegram, its generic value-carrying form, and the error shape
 * by which a reply reports a caught exception. ReplySequenceNumber is written as the XML attribute
 * Seq and pairs a reply with its request, while ComChannnel is left out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.Telegrams {

	[Serializable]
	public class CalibratorErrorInfo {
		public CalibratorException CaughtException { get; set; }
	}

	//----------------------------------------------------------------

	public class CalibratorException {
		public string ExceptionType { get; set; }
		public string Message { get; set; }
		public string StackTrace { get; set; }
		public CalibratorException InnerException { get; set; }
	}

	//----------------------------------------------------------------

	public class Telegram {
		public const int CURRENT_PROTOCOL_VERSION = 1;
		[XmlAttribute("Seq")]
		public int ReplySequenceNumber { get; set; }
		[XmlIgnore]
		public Utilities.ZalmerioCommunicationSettings.TransportLayerType ComChannnel;
		public int ProtocolVersion { get; set; }
		public TelegramCommandType TelegramType { get; set; }
		public CalibratorErrorInfo Error { get; set; }

		/// <summary>
		/// Walks each type's whole base chain, so indirect subclasses count too. SaveSettings
		/// reaches Telegram through TelegramValue&lt;int&gt;, and the generic definition
		/// TelegramValue&lt;T&gt; is included because its base is Telegram; Telegram itself is not.
		/// </summary>
		public static Type[] GetInheritedTypes() {
			System.Reflection.Assembly assemblyToSearch = typeof(Telegram).Assembly;
			Type[] allAssemblyTypes = assemblyToSearch.GetTypes();
			System.Collections.Generic.List<Type> inheritedTypes = new System.Collections.Generic.List<Type>();
			foreach (Type inspectedType in allAssemblyTypes) {
				for (Type t = inspectedType.BaseType; t != null && t != typeof(object); t = t.BaseType) {
					if (t == typeof(Telegram)) {
						inheritedTypes.Add(inspectedType);
						break;
					}
				}
			}
			return inheritedTypes.ToArray();
		}
	}

	//----------------------------------------------------------------

	[Serializable]
	public class TelegramValue<T>: Telegram {
		public T Value { get; set; }
	}
}
