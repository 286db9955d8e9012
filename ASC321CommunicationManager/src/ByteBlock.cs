using System;

namespace ASC321CommunicationManager
{
	/// <summary>
	/// Class is used to handle with byteblocks and hexstrings
	/// </summary>
	internal class ByteBlock
	{
		private byte[] m_Data;
        #region Constructor / Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ByteBlock()
		{
			m_Data = new byte[0];
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="data"></param>
		public ByteBlock(byte[] data)
		{
			// Keeps the caller's array itself, so changes the caller makes to it show here until
			// the next Append swaps in a new array.
			m_Data = data;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strData">Data as hex string</param>
		public ByteBlock(string strData)
		{
			try
			{
				// Spaces and "0x"/"0X" prefixes are removed anywhere in the text, so "0x1A 0x2B"
				// and "1A2B" give the same two bytes.
				strData = strData.Replace(" ", "");
				strData = strData.Replace("0x", "");
				strData = strData.Replace("0X", "");
				
				// An odd digit count gets a leading zero, so "ABC" becomes "0ABC" and gives 0x0A
				// 0xBC.
				if (strData.Length % 2 != 0)
				{
					strData = "0" + strData;				
				}
			
				m_Data = Converters.HexStringToByteArray(strData);
			}

			catch(Exception)
			{
				
			}
		}
        #endregion

		/// <summary>
		/// Adds a byte on the end of the byteblock
		/// </summary>
		/// <param name="bValue"></param>
		public void Append(byte  bValue)
		{
			Append(new byte [] {bValue});
		}

		/// <summary>
		/// Adds a ushort on the end of the byteblock
		/// </summary>
		/// <param name="usValue"></param>
		public void Append(ushort usValue)
		{
			// Writes big-endian, high byte first, so 0x1234 is appended as 12 34.
			Append(new byte [] { Convert.ToByte(usValue >> 8), Convert.ToByte(usValue & 0xff)  });
		}

		/// <summary>
		/// Adds a uint on the end of the byteblock
		/// </summary>
		/// <param name="uiValue"></param>
		public void Append(uint uiValue)
		{
			// Big-endian as well, so 0x11223344 is appended as 11 22 33 44.
			Append(new byte [] { Convert.ToByte((uiValue >> 24) & 0xff),
								 Convert.ToByte((uiValue >> 16) & 0xff),
								 Convert.ToByte((uiValue >> 8) & 0xff),
								 Convert.ToByte(uiValue & 0xff)});
		}
		
		public void Append(short sValue)
		{
			Append(new byte [] { Convert.ToByte((sValue >> 8) & 0xff), Convert.ToByte(sValue & 0xff)  });
		}

		public void Append(int iValue)
		{
			Append(new byte [] { Convert.ToByte((iValue >> 24) & 0xff),
								 Convert.ToByte((iValue >> 16)& 0xff),
								 Convert.ToByte((iValue >> 8)& 0xff),
								 Convert.ToByte(iValue & 0xff)});
		}

		/// <summary>
		/// Adds an array of bytes on the end of the byteblock
		/// </summary>
		/// <param name="appendData"></param>
		public void Append(byte [] appendData)
		{
			// Each call allocates a fresh array and copies everything, so appending byte by byte
			// costs time proportional to the current length.
			byte [] newData = new byte[this.Length + appendData.Length];

			for (int i=0; i < this.Length; i++)
			{
				newData[i] = m_Data[i];
			}

			for (int i= this.Length; i < newData.Length; i ++)
			{
				newData[i] = appendData[i - this.Length];
			}

			m_Data = newData;
		}

		/// <summary>
		/// Appends an simple ascii string on the end withoud a trailing \0 character
		/// </summary>
		/// <param name="strAppendData"></param>
		public void AppendASCIIString(string strAppendData)
		{
			byte [] appendData = new byte[strAppendData.Length];
			
			for (int i = 0; i < strAppendData.Length; i++)
			{
				// The cast keeps only the low eight bits of each char.
				appendData[i] = (byte)strAppendData[i];
			}
		
			Append(appendData);
		}

		/// <summary>
		/// Adds a byteblock on the end of the byte block
		/// </summary>
		/// <param name="appendBlock"></param>
		public void Append(ByteBlock appendBlock)
		{
			Append(appendBlock.m_Data);
		}
		
		/// <summary>
		/// Gets a sub section of the data
		/// </summary>
		/// <param name="iLength"></param>
		/// <returns></returns>
		public ByteBlock GetSubData(int iStartPos, int iLength)
		{
			byte [] newData = null;
			try
			{
				// The array is allocated before copying, so if the range runs past the data the
				// remaining bytes stay zero.
				newData = new byte[iLength];

				for ( int i=0; i < iLength; i++)
				{
					newData[i] = m_Data[iStartPos + i];
				}
			}

			catch(Exception)
			{

			}
			
			return new ByteBlock(newData);
		}

		public ByteBlock GetSubNullTerminatedData(int iStartPos, int iLength)
		{
			byte [] newData = null;
			try
			{
				newData = new byte[iLength];

				for ( int i=0; i < iLength; i++)
				{
					int pos = iStartPos + i;
					
					newData[i] = m_Data[pos];
					
					// Stops at the first zero byte, keeping it, or at the last byte of the data,
					// so bytes 41 42 00 43 read from 0 with length 4 give 41 42 00.
					if ( (newData[i] == 0) || (pos >= (m_Data.Length - 1) ) )
					{
						//DatenLaenge anspassen, da nullterminierung eine kürzere Länge suggeriert
						Array.Resize(ref newData, i+1);
						break;
					}
				}
			}

			catch(Exception)
			{

			}
			
			return new ByteBlock(newData);
		}
	
		/// <summary>
		/// Replaces a byte sequence with other byte sequence
		/// </summary>
		/// <param name="srcBytes">Byte sequence to be replaced</param>
		/// <param name="destBytes"> Byte seqeunce that to be replaced with</param>
		/// <returns>ByteBlock with replacements</returns>
		public ByteBlock Replace(byte [] srcBytes, byte [] destBytes)
		{
			// The replacement is done on the space-separated hex text and parsed back, so whole
			// byte sequences are matched, e.g. "AA BB" replaced by "CC".
			string strSource = GetSubString(0, this.Length);
			ByteBlock blockSrcBytes = new ByteBlock(srcBytes);
			ByteBlock blockDestBytes = new ByteBlock(destBytes);
			return new ByteBlock(strSource.Replace(blockSrcBytes.ToString(), blockDestBytes.ToString()));
		}

		/// <summary>
		/// Gets the complete data as a string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return GetSubString(0, Length);
		}

		/// <summary>
		/// Gets sub string of the whole data
		/// </summary>
		/// <param name="iStartPos"></param>
		/// <param name="iEndPos"></param>
		/// <returns></returns>
		public string GetSubString(int iStartPos, int iEndPos)
		{
			// iEndPos is exclusive, and an index outside the data returns null instead of text.
			try
			{
				string strData = "";

				for (int i=iStartPos; i < iEndPos; i++)
				{
					strData += String.Format("{0:X2}", m_Data[i]) + " ";
				}

				return strData.TrimEnd();
			}
			
			catch(Exception)
			{
				return null;
			}
		}

		public int Length
		{
			get
			{
				return m_Data.Length;
			}
		}

		public byte GetAt(int iPos)
		{
			return m_Data[iPos];
		}

		public byte [] ToByteArray()
		{
			// Returns the internal array, so writes to it change this block.
			return m_Data;
		}

		public static ushort ToUShort(byte [] byteArray)
		{
			// Reverses the caller's array in place to turn big-endian data into BitConverter's
			// order, so the caller's array is left reversed.
			Array.Reverse(byteArray);
			
			return BitConverter.ToUInt16(byteArray,0);
		}

		public static short ToShort(byte [] byteArray)
		{
			Array.Reverse(byteArray);
			
			return BitConverter.ToInt16(byteArray,0);
		}
		
		
		public static float ToFloat(byte [] byteArray)
		{
			Array.Reverse(byteArray);

			return BitConverter.ToSingle(byteArray,0);
		}

		public static double ToDouble(byte [] byteArray)
		{
			Array.Reverse(byteArray);
			return BitConverter.ToDouble(byteArray,0);
		}
	}
}
