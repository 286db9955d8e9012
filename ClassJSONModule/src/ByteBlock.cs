using System;

namespace ClassJSONModule
{
    /// <summary>
    /// Growable byte buffer used to build and slice telegram payloads. Every Append allocates a new
    /// array and copies, so building a block of n bytes one byte at a time costs O(n²).
    /// </summary>
    internal class ByteBlock
    {
        /// <summary>
        /// Never null after a constructor, except when the hex-string constructor meets a null
        /// string. Length and every Append then throw.
        /// </summary>
        private byte[] m_Data;

        /// <summary>
        /// Constructor (empty datablock)
        /// </summary>
        public ByteBlock()
        {
            // Starts as an empty array rather than null, so Length and Append work at once.
            m_Data = new byte[0];
        }

        /// <summary>
        /// Constructor (byte array datablock)
        /// </summary>
        /// <param name="data"></param>
        public ByteBlock(byte[] data)
        {
            // The caller's array is kept, not copied. Later writes to it by the caller show up in
            // this block, and the reverse holds too.
            m_Data = data;
        }

        /// <summary>
        /// Constructor (hex string datablock)
        /// </summary>
        /// <param name="strData">String in the form "0x00 010203" or "00010203", spaces and 0x are ignored"</param>
        public ByteBlock(string strData)
        {
            // Any failure leaves m_Data unassigned, so the block is then unusable rather than
            // empty.
            try
            {
                strData = strData.Replace(" ", "");
                // Only the "0x" prefixes are removed, wherever they occur. For example, "0x00
                // 010203" becomes "00010203", which gives the bytes 00 01 02 03.
                strData = strData.Replace("0x", "");
                strData = strData.Replace("0X", "");
                // A leading zero is padded so "ABC" is read as 0A BC and not as AB with a dangling
                // C.
                if (strData.Length % 2 != 0)                // Detect odd number of string elements tokens
                    strData = "0" + strData;
                
                m_Data = Converters.HexStringToByteArray(strData);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Append a byte to the datablock
        /// </summary>
        /// <param name="bValue">Byte value</param>
        public void Append(byte bValue)
        {
            // Routed through the array overload so all appends share one copy path.
            Append(new byte[] { bValue }); 
        }

        /// <summary>
        /// Append an ushort to the datablock
        /// </summary>
        /// <param name="usValue">ushort value</param>
        public void Append(ushort usValue)
        {
            // Big-endian: the high byte goes first, so 0x1234 appends 12 34.
            Append(new byte[] { Convert.ToByte(usValue >> 8), Convert.ToByte(usValue & 0xFF) });
        }

        /// <summary>
        /// Append a uint to the datablock
        /// </summary>
        /// <param name="uiValue">uint value</param>
        public void Append(uint uiValue)
        {
            // Big-endian, most significant byte first. For example, 0x01020304 appends 01 02 03
            // 04.
            Append(new byte[] {Convert.ToByte(uiValue >> 24 & 0xFF),Convert.ToByte(uiValue >> 16 & 0xFF),
                                Convert.ToByte(uiValue >> 8 & 0xFF),Convert.ToByte(uiValue & 0xFF)});
        }

        /// <summary>
        /// Append a short to the datablock
        /// </summary>
        /// <param name="sValue">short value</param>
        public void Append(short sValue)
        {
            // The shift keeps the sign, so each byte is masked to stay in byte range. For example,
            // -2 (0xFFFE) appends FF FE.
            Append(new byte[] { Convert.ToByte(sValue >> 8 & 0xFF), Convert.ToByte(sValue & 0xFF) });
        }

        /// <summary>
        /// Append an int to the datablock
        /// </summary>
        /// <param name="iValue">int value</param>
        public void Append(int iValue)
        {
            // Same big-endian order as the uint overload. Masking keeps negative values in byte
            // range, so -1 appends FF FF FF FF.
            Append(new byte[]{Convert.ToByte(iValue >> 24 & 0xFF),Convert.ToByte(iValue >> 16 & 0xFF),
                              Convert.ToByte(iValue >> 8 & 0xFF),Convert.ToByte(iValue & 0xFF)});
        }

        /// <summary>
        /// Append a byte array to the datablock
        /// </summary>
        /// <param name="appendData">Byte array</param>
        public void Append(byte[] appendData)
        {
            // Length is read before m_Data is replaced, so both loops see the old size.
            byte[] allData = new byte[Length+appendData.Length];

            for (int i = 0; i < Length; i++)
                allData[i] = m_Data[i];

            // The index into appendData is offset by the old Length. For example, with an old
            // length of 3, allData[3] takes appendData[0].
            for (int i = Length; i < allData.Length; i++)
                allData[i] = appendData[i - Length];

            m_Data = allData;
        }

        /// <summary>
        /// Append a ASCII string
        /// </summary>
        /// <param name="strAppendData">ASCII string data</param>
        public void AppendASCIIString(string strAppendData)
        {
            // Each char is cut to its low 8 bits. Characters above 0xFF lose their high byte with
            // no error.
            byte[] bData = new byte[strAppendData.Length];
            for (int i = 0; i < strAppendData.Length; i++)
                bData[i] = (byte) strAppendData[i];
            Append(bData);
        }

        /// <summary>
        /// Append a byte block.
        /// </summary>
        /// <param name="appendBlock">ByteBlock</param>
        public void Append(ByteBlock appendBlock)
        {
            // Appending a block to itself is fine: the source array is read whole before m_Data is
            // swapped.
            Append(appendBlock.m_Data);
        }

        /// <summary>
        /// Lets you get a substring(sub byteblock).
        /// </summary>
        /// <param name="iStartPos">Start position in the data block</param>
        /// <param name="iLength">Length of substring</param>
        /// <returns>ByteBlock</returns>
        public ByteBlock GetSubData(int iStartPos, int iLength)
        {
            // Throws AppErrException when iStartPos+iLength runs past the data, or when iLength is
            // negative. It never returns a short block.
            byte[] newData = null;

            try
            {
                // A zero iLength gives an empty block.
                newData = new byte[iLength];
                for (int i = 0; i < iLength; i++)
                    newData[i] = m_Data[iStartPos + i];
            }
            catch (Exception)
            {
                throw new AppErrException("GetSubString called with invalid parameters");
            }

            return new ByteBlock(newData);
        }

        /// <summary>
        /// Lets you get a null terminated substring(sub byteblock).
        /// Any data after a null terminator will be ignored
        /// </summary>
        /// <param name="iStartPos">Start position in the data block</param>
        /// <param name="iLength">Max Length of substring</param>
        /// <returns>ByteBlock</returns>
        public ByteBlock GetSubNullTerminatedData(int iStartPos, int iLength)
        {
            // Copies up to iLength bytes and stops after the first zero byte, keeping that zero.
            // It also stops at the last byte of the data, so a request past the end is trimmed
            // instead of failing.
            byte[] newData = null;

            try
            {
                newData = new byte[iLength];
                for (int i = 0; i < iLength; i++)
                {
                    int index = (iStartPos + i);
                    newData[i] = m_Data[index];

                    // If null terminator or end of array resize array to exact size 
                    if ((newData[i] == 0) || (index >= (m_Data.Length - 1)))
                    {
                        // The kept length includes the terminator. For example, the data 41 42 00
                        // 43 with iLength 4 gives 41 42 00.
                        Array.Resize<byte>(ref newData, i + 1);
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Still reached when iStartPos itself is out of range or iLength is negative.
                throw new AppErrException("GetSubString called with invalid parameters");
            }

            return new ByteBlock(newData);
        }

        /// <summary>
        /// Find srcByte[] in the datablock and replace it with
        /// destByte[]
        /// </summary>
        /// <param name="srcBytes">Byte array to find</param>
        /// <param name="destBytes">Bytearray to replace with</param>
        /// <returns>New datablock with replaced data</returns>
        public ByteBlock Replace(byte[] srcBytes, byte[] destBytes)
        {
            // Convert datablock to string
            string s = GetSubString(0, Length);

            // Convert bytearrays to datablocks in strings format
            ByteBlock srcBlock = new ByteBlock(srcBytes);
            // The replace works on the space-separated hex text, so it matches only on whole byte
            // boundaries. For example, "01 02 03" with 02 replaced by FF gives "01 FF 03".
            ByteBlock destBlock = new ByteBlock(destBytes);

            // Replace in string
            string result = s.Replace(srcBlock.ToString(), destBlock.ToString());

            // Create new binary from hex string
            ByteBlock dataBlock = new ByteBlock(result);                
            
            // A new block is returned and this block is left unchanged.
            return dataBlock;
        }

        /// <summary>
        /// Converts the array to a string of hex values seperated by a " ".
        /// </summary>
        /// <returns>Datablock in a human readable form, seperated by " "</returns>
        public override string ToString()
        {
            // Uppercase hex pairs separated by single spaces. For example, {0x0A, 0xFF} gives "0A
            // FF".
            return GetSubString(0,Length);
        }

        /// <summary>
        /// Get a string of hex characters from the datablock.
        /// </summary>
        /// <param name="iStartPos">Start position in byte array</param>
        /// <param name="iEndPos">End position in byte array</param>
        /// <returns>String</returns>
        public string GetSubString(int iStartPos, int iEndPos)
        {
            // iEndPos is exclusive. A range with iStartPos >= iEndPos gives an empty string.
            try
            {
                string res = "";
                string space = " ";
                for (int i = iStartPos; i < iEndPos; i++)
                {
                    res += string.Format("{0:X2}", m_Data[i]) + space;
                }
                // TrimEnd removes only the single trailing space added after the last byte.
                return res.TrimEnd();
            }
            catch(Exception)
            {
            }

            // Reached only when an index falls outside the data, so callers get null, not a
            // partial string.
            return null;
        }

        /// <summary>
        /// Length of the datablock
        /// </summary>
        public int Length
        { 
            // Counts bytes, not hex characters.
            get { return m_Data.Length;}
        }

        /// <summary>
        /// Get a byte at index.
        /// </summary>
        /// <param name="iPos">Index in the array</param>
        /// <returns>Byte of datablock, if failed then 0</returns>
        public byte GetAt(int iPos)
        {
            // An out-of-range index gives 0, which cannot be told apart from a stored zero byte.
            try
            {
                return m_Data[iPos];
            }
            catch (Exception)
            {
            }

            return System.Convert.ToByte("0");
        }

        /// <summary>
        /// Convert ByteBlock to a byte array.
        /// </summary>
        /// <returns>Created byte array </returns>
        public byte[] ToByteArray()
        {
            // Returns the internal array itself, not a copy. Changes to it change this block.
            return m_Data;
        }


        /// <summary>
        /// Converts littleendian byte array to UShort
        /// </summary>
        /// <param name="byteArray">Byte array containing the data</param>
        /// <returns>UShort</returns>
        public static ushort ToUShort(byte[] byteArray)
        {
            // Reverse bytearray for litteendian
            Array.Reverse(byteArray);

            // The array is reversed in place, so the caller's array is changed. The result then
            // depends on the machine's BitConverter byte order. Fewer than 2 bytes throws.
            return BitConverter.ToUInt16(byteArray, 0);
        }

        /// <summary>
        /// Converts littleendian byte array to Short
        /// </summary>
        /// <param name="byteArray">Byte array containing the data</param>
        /// <returns>Short</returns>
        public static short ToShort(byte[] byteArray)
        {
            // Reverse bytearray for litteendian
            Array.Reverse(byteArray);

            // The caller's array is reversed in place as a side effect. At least 2 bytes are
            // needed.
            return BitConverter.ToInt16(byteArray, 0);
        }

        /// <summary>
        /// Converts littleendian byte array to Float
        /// </summary>
        /// <param name="byteArray">Byte array containing the data</param>
        /// <returns>Float</returns>
        public static float ToFloat(byte[] byteArray)
        {
            // Reverse bytearray for litteendian
            Array.Reverse(byteArray);

            // The caller's array is reversed in place. At least 4 bytes are needed, and only the
            // first 4 after reversal are read.
            return BitConverter.ToSingle(byteArray, 0);
        }

        /// <summary>
        /// Converts littleendian byte array to Double
        /// </summary>
        /// <param name="byteArray">Byte array containing the data</param>
        /// <returns>Double</returns>
        public static double ToDouble(byte[] byteArray)
        {
            // Reverse bytearray for litteendian
            Array.Reverse(byteArray);

            // The caller's array is reversed in place. At least 8 bytes are needed, and only the
            // first 8 after reversal are read.
            return BitConverter.ToDouble(byteArray, 0);
        }
    }
}
