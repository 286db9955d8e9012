using System;

namespace ClassJSONModule
{

    /// <summary>
    /// Static helpers that turn text into raw byte arrays.
    /// </summary>
    internal class Converters
    {

        /// <summary>
        /// Converts a valid hex data string to an byte array.
        /// </summary>
        /// <param name="strData">Hex string ex: "01 00 A2 69 25"</param>
        /// <returns>Byte array, empty array is returned on faulty hex string</returns>
        public static byte[] HexStringToByteArray(string strData)
        {
            // Only spaces are removed here. A "0x" prefix is not handled and stops the conversion.
            strData = strData.Replace(" ", "");

            // OK lets check that there is an odd number of chars,
            // if this is the case there must be a typo
            // Just add an missing "0" at the begining
            if (strData.Length % 2 != 0)
            {
                // "ABC" becomes "0ABC", which gives the bytes 0A BC.
                strData = strData.Insert(0, "0");
            }

            // Sized before parsing. A bad pair leaves the rest of the array as zeros, so the
            // result is not empty, contrary to the summary above.
            byte[] byteArray = new byte[strData.Length / 2];
  
            // Try to convert to binary
            try
            {
                int i=0;
                // The even length above keeps this loop ending. An odd remainder would never be
                // consumed.
                while (strData.Length > 0)
                {
                    if (strData.Length > 1)
                    {
                        string s = strData.Substring(0, 2);
                        strData = strData.Substring(2);
                        // Convert.ToByte throws on non-hex text. The catch below then returns the
                        // bytes parsed so far, with zeros after them.
                        byteArray[i++] = Convert.ToByte(s, 16);
                    }
                }

            }
            catch
            {
            }

            return byteArray;
        }

        /// <summary>
        /// Converts a AsciiString to an byte array.
        /// </summary>
        /// <param name="strData">Hex string ex: "01 00 A2 69 25"</param>
        /// <returns>Byte array, empty array is returned on faulty hex string</returns>
        public static byte[] AsciiStringToByteArray(string strData)
        {
            // One byte per char, using the low 8 bits of each UTF-16 code unit, with no encoding
            // applied.
            byte[] byteArray = new byte[strData.Length];
            char[] charArray = strData.ToCharArray();

            // Try to convert to binary
            try
            {
                for (int i = 0; i < strData.Length; i++)
                {
                    byteArray[i] = (byte)charArray[i];
                }
            }
            catch
            {
            }

            return byteArray;
        }
    }
}
