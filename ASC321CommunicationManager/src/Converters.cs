using System;
namespace ASC321CommunicationManager
{
	internal class Converters
	{
        #region Public Methods
        /// <summary>
		/// Converts a string witch represents a hex numer to a byte array
		/// </summary>
		/// <param name="strData">String representing hex digits</param>
		/// <returns></returns>
		public static byte []  HexStringToByteArray (string strData)
		{
			// Alle Leerzeichen entfernen
			strData = strData.Replace(" ", "");

			// Wenn ungerade länge einfügen
			if( strData.Length % 2 != 0)
			{
				// Pads odd lengths on the left, so "F" becomes "0F".
				strData = strData.Insert(0, "0");
			}
			
			// Neues Byte Array erstellen
			byte []retByteArray = new byte[strData.Length / 2];
			
			// A non-hex pair ends the conversion, and the bytes not yet filled stay zero.
			try
			{
				int i=0;
				
				// zeichenpaare durchgehen
				while( strData.Length > 0 )
				{
					if ( strData.Length > 1 )
					{
						// ein Zeichenpaar aus dem String 
						// herausschneiden
						string strHelp = strData.Substring(0,2);
						
						// String.Substring modifiziert den ursprünglichen String
						// nicht, sondern gibt nur eine Kopie zurück
						strData = strData.Substring(2);
						
						// Zeichenpaar (Hex) nach Byte konvertieren
						retByteArray[i++] = Convert.ToByte(strHelp,16);
					}
				}
				
			}
			catch
			{
			}
			
			return retByteArray;
		}
		
		public static byte [] AsciiStringToByteArray(string strData)
		{
			// Each char is cut to its low byte, and the result has one byte per char.
			byte []retByteArray = new byte[strData.Length];
			
			char []charData = strData.ToCharArray();
			
			try
			{
				for (int i = 0; i < strData.Length; i++)
				{
					retByteArray[i] = (byte)charData[i];
				}
			}
			
			catch
			{}
			return retByteArray;
		}

		public Converters()
		{
		}

       
	}

        #endregion
}
