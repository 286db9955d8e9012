/*
 * Abstract calibrator from which protocol classes derive: subclasses build and parse telegrams,
 * list parameters and build device-mode telegrams, while the base class provides shared helpers.
 * The array overloads of ConstructTelegram join parameters into one delimited string and forward
 * to the abstract string overloads. TelegramDataToByteArray and ByteArrayToTelegramData convert
 * between text values and the byte layout of each CalibratorDataTypes value; the decoder advances
 * a caller-held index field by field. CalculateCRC computes a 16-bit checksum, and two lookups
 * turn temperature unit and resolution codes into display text. Logon and developer-mode flags are
 * static and shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ClassJSONModule
{
    #region Abstract Calibrator Class

    internal abstract class ZalmerioCalibrator
    {
        /// <summary>
        /// _IsDeveloperMode and _IsLoggedOn are static, so every calibrator instance sees the same
        /// values; only _DeviceMode belongs to each instance.
        /// </summary>
        internal static bool _IsDeveloperMode;
        protected DeviceMode _DeviceMode;
        internal static bool _IsLoggedOn;        

        /// <summary>
        /// Assigns default values to attributes of the Calibrator class
        /// </summary>
        public ZalmerioCalibrator()
        {
            _DeviceMode = DeviceMode.eNone;
            // Because _IsLoggedOn is static, constructing any calibrator also clears the logged-on
            // flag for instances that already exist.
            _IsLoggedOn = false;
        }

        public abstract byte[] LogOnTelegram(bool FullInfo);

        public abstract byte[] LogOffTelegram();

        public DeviceMode DeviceMode
        {
            get { return _DeviceMode; }
        }

        /// <summary>
        /// Wrapper for ConstructTelegram function when the input is a string array. A single delimited string is created from the string array which is passed on to the abstract function with one string parameter
        /// </summary>
        /// <param name="telegramType">type of telegram</param>
        /// <param name="data">parameters to be passed on to the telegram</param>
        /// <returns>formatted array of bytes</returns>
        public byte[] ConstructTelegram(string telegramType, string[] data)
        {
            // The control character 0x01 is the delimiter, so ["1","2"] becomes "1", 0x01, "2"; a
            // parameter that itself contains 0x01 cannot be told apart from two parameters.
            string sData = string.Join(Convert.ToChar(1).ToString(), data);
            return ConstructTelegram(telegramType, sData);
        }

        /// <summary>
        /// Wrapper for ConstructTelegram function when the input is a string array. A single delimited string is created from the string array which is passed on to the abstract function with one string parameter
        /// </summary>
        /// <param name="telegramType">type of telegram</param>
        /// <param name="data">parameters to be passed on to the telegram</param>
        /// <returns>formatted array of bytes</returns>
        public byte[] ConstructTelegram(Enum telegramType, string[] data)
        {
            // Parameters are joined with the control character 0x01 as the delimiter, as in the
            // string overload.
            string sData = string.Join(Convert.ToChar(1).ToString(), data);

            return ConstructTelegram(telegramType, sData);
        }
        public abstract byte[] ConstructTelegram(string telegramType, string data);

        public abstract byte[] ConstructTelegram(string majorTelegramType, string minorTelegramType, string[] data);

        /// <summary>
        /// Constructs a telegram from its telegram ID and a data string
        /// </summary>
        public abstract byte[] ConstructTelegram(Enum telegramType, string data);

        public abstract void ParseTelegramData(byte[] recievedData, out string[,] strData);

        /// <summary>
        /// Default for protocols without JSON parsing: strData is set to null.
        /// </summary>
        public virtual void ParseJSonTelegramData(byte[] recievedData, out string[,] strData, JSON_COMMANDS CommandID) { strData = null; }

        public abstract string[] GetTelegramList();

        public virtual string[] GetTelegramList(string nTelegramID)
        {
            return null;
        }

        /// <summary>
        /// Simulation defaults: reads return an empty string and writes report success, unless a
        /// subclass overrides them.
        /// </summary>
        public virtual string SimulatePortRead(JSON_COMMANDS telegrtamEnumType)
        {
            return String.Empty;
        }

        public virtual bool SimulatePortWrite(ByteBlock telegramByteBlock, JSON_COMMANDS telegramEnumType)
        {
            return true;
        }

        public abstract ushort GetSize(string telegramType);

        public abstract byte[] HartOffTelegram(bool Off);

        /// <summary>
        /// Default for protocols without major/minor operations: outputData is null and the result
        /// is false.
        /// </summary>
        public virtual bool PerformTelegramOperation(string sMajorTelegramID, string sMinorTelegramID, string[] data, out string[,] outputData)
        {
            outputData = null;
            return false;
        }

        public abstract byte[] ConstructTelegram(Enum telegramType);

        /// <summary>
        /// Default is null, meaning no ASCII-mode telegram is produced.
        /// </summary>
        public virtual byte[] SetAsciiMode(AsciiMode ASCIIOnOff)
        {
            return null;
        }

        public abstract bool SupportCompoundCommand();

        public abstract TelegramParameterInfo[] GetParameterList(string sTelegramID);

        public abstract TelegramParameterInfo[] GetParameterList(string sMajorTelegramID, string sMinorTelegramID);

        public abstract AccessModifiers GetTelegramAccessType(string sMajorTelegramID);

        public abstract byte[] SetDeviceMode(DeviceMode deviceMode);

        public abstract byte[] SetSerialNo(string SerialNo, string Model, bool Russian);

        /// <summary>
        /// Default is null; JSON_Calibrator overrides this to build compound telegrams.
        /// </summary>
        public virtual byte[] ConstructTelegram(string sCompoundTelegram)
        {
            return null;
        }

        /// <summary>
        /// Encodes one text value as the bytes of its data type. Any parse, range or format error,
        /// including null data, surfaces as InvalidTelegramParametersException, and a type without
        /// a case gives an empty block.
        /// </summary>
        protected virtual ByteBlock TelegramDataToByteArray(CalibratorDataTypes dataType, ushort length, string data)
        {
            ByteBlock sb = new ByteBlock();

            try
            {
                switch (dataType)
                {
                    case CalibratorDataTypes.eAsciiString:
                        // With length 5, "ABCDEFG" and also "ABCDE" become "ABCD", so the string
                        // plus its terminating zero is at most length bytes; length 0 makes Remove
                        // throw, which is reported as InvalidTelegramParametersException.
                        if (data.Length >= length)
                        {
                            data = data.Remove(length - 1);
                        }
                        sb.AppendASCIIString(data);
                        sb.Append((byte)0);
                        break;

                    case CalibratorDataTypes.eBitwise:
                        // Bitwise and byte values must parse to 0–255, or Convert throws.
                        sb.Append(Convert.ToByte(data));
                        break;

                    case CalibratorDataTypes.eByte:
                        sb.Append(Convert.ToByte(data));
                        break;

                    case CalibratorDataTypes.eDate:
                        DateTime tempDateTime;
                        bool bRes = DateTime.TryParse(data, out tempDateTime);
                        // Unparseable dates throw InvalidTelegramParametersException.
                        if (bRes)
                        {
                            // The date is laid out as a day byte, a month byte, then the year
                            // appended as a UInt16 by ByteBlock.
                            sb.Append(Convert.ToByte(tempDateTime.Day));
                            sb.Append(Convert.ToByte(tempDateTime.Month));
                            sb.Append(Convert.ToUInt16(tempDateTime.Year));
                        }
                        else
                        {
                            throw new InvalidTelegramParametersException();
                        }
                        break;

                    case CalibratorDataTypes.eFloat:
                        float tempSingle = Convert.ToSingle(data);
                        byte[] b = BitConverter.GetBytes(tempSingle);
                        // BitConverter uses the host's byte order; on a little-endian host the
                        // reversal puts the most significant byte first. The double case below
                        // does the same.
                        Array.Reverse(b);
                        sb.Append(b);
                        break;

                    case CalibratorDataTypes.eDouble:
                        double tempDouble = Convert.ToDouble(data);
                        byte[] b1 = BitConverter.GetBytes(tempDouble);
                        Array.Reverse(b1);
                        sb.Append(b1);
                        break;

                    case CalibratorDataTypes.eSByte:
                        break;

                    case CalibratorDataTypes.eShort:
                    case CalibratorDataTypes.eInt:
                        // Both eShort and eInt are written as Int16, so the text must lie within
                        // -32768..32767.
                        sb.Append(Convert.ToInt16(data));
                        break;

                    case CalibratorDataTypes.eUShort:
                    case CalibratorDataTypes.eUInt:
                    case CalibratorDataTypes.eWord:
                        // These three types are written as UInt16, so the text must lie within
                        // 0..65535.
                        sb.Append(Convert.ToUInt16(data));
                        break;

                    case CalibratorDataTypes.eDateTime:
                        DateTime tempDT;
                        bool bRes1 = DateTime.TryParse(data, out tempDT);
                        if (bRes1)
                        {
                            // The date and time are written as second, minute, hour, day of week
                            // (Sunday is 0), day and month bytes, then the year as a UInt16.
                            sb.Append(Convert.ToByte(tempDT.Second));
                            sb.Append(Convert.ToByte(tempDT.Minute));
                            sb.Append(Convert.ToByte(tempDT.Hour));
                            sb.Append(Convert.ToByte(tempDT.DayOfWeek));
                            sb.Append(Convert.ToByte(tempDT.Day));
                            sb.Append(Convert.ToByte(tempDT.Month));
                            sb.Append(Convert.ToUInt16(tempDT.Year));
                        }
                        else
                        {
                            throw new InvalidTelegramParametersException();
                        }
                        break;

                    case CalibratorDataTypes.eBool:
                        bool dataBool = false;
                        // Accepts "true" or "false" in any letter case, or a number from 0 to 255
                        // where any nonzero value is true; e.g. "2" is written as byte 1.
                        bool bResult = Boolean.TryParse(data, out dataBool);
                        if (!bResult)
                        {
                            byte tempByte = Convert.ToByte(data);
                            if (tempByte != 0)
                            {
                                dataBool = true;
                            }
                        }
                        sb.Append(Convert.ToByte(dataBool));
                        break;
                }
            }
            catch (Exception)
            {
                throw new InvalidTelegramParametersException();
            }

            return sb;
        }

        /// <summary>
        /// Decodes one value of the given type starting at index and advances index past the bytes
        /// it consumed, so the caller can decode fields one after another from the same block.
        /// </summary>
        protected virtual string ByteArrayToTelegramData(ByteBlock telegramHexData, CalibratorDataTypes dataType, int length,
            ref int index)
        {
            string data = null;
            try
            {
                switch (dataType)
                {
                    case CalibratorDataTypes.eAsciiString:                        
                        byte[] bNullTerminatedString = telegramHexData.GetSubNullTerminatedData(index, length).ToByteArray();
                        data = Encoding.ASCII.GetString(bNullTerminatedString);
                        index = index + data.Length;
                        break;

                    case CalibratorDataTypes.eBitwise:
                    case CalibratorDataTypes.eByte:
                        // A single byte is returned as decimal text, e.g. 0x0A gives "10".
                        byte tempByte = telegramHexData.GetAt(index++);
                        data = tempByte.ToString();
                        break;

                    case CalibratorDataTypes.eDate:
                        byte d = telegramHexData.GetAt(index++);
                        byte m = telegramHexData.GetAt(index++);
                        ushort y = ByteBlock.ToUShort(telegramHexData.GetSubData(index, 2).ToByteArray());
                        index = index + 2;
                        // Day and month are not zero-padded, so day 5 and month 3 give "5-3-"
                        // followed by the year.
                        data = d.ToString() + "-" + m.ToString() + "-" + y.ToString();
                        break;

                    case CalibratorDataTypes.eFloat:
                        // The caller's length, not the data type, decides how many bytes are taken
                        // and how far index moves; the numeric cases below work the same way.
                        data = ByteBlock.ToFloat(telegramHexData.GetSubData(index, length).ToByteArray()).ToString();
                        index = index + length;
                        break;

                    case CalibratorDataTypes.eDouble:
                        data = ByteBlock.ToDouble(telegramHexData.GetSubData(index, length).ToByteArray()).ToString();
                        index = index + length;
                        break;

                    case CalibratorDataTypes.eSByte:
                        // eSByte bytes are skipped and the result stays null.
                        index = index + length;
                        break;

                    case CalibratorDataTypes.eShort:
                    case CalibratorDataTypes.eInt:
                        data = ByteBlock.ToShort(telegramHexData.GetSubData(index, length).ToByteArray()).ToString();
                        index = index + length;
                        break;

                    case CalibratorDataTypes.eUShort:
                    case CalibratorDataTypes.eUInt:
                    case CalibratorDataTypes.eWord:
                        data = ByteBlock.ToUShort(telegramHexData.GetSubData(index, length).ToByteArray()).ToString();
                        index = index + length;
                        break;

                    case CalibratorDataTypes.eBool:
                        // Any nonzero byte decodes as "True"; only 0 gives "False".
                        data = "True";
                        byte b = telegramHexData.GetAt(index++);
                        if (b == 0)
                        {
                            data = "False";
                        }
                        break;

                    case CalibratorDataTypes.eDateTime:
                        byte ss = telegramHexData.GetAt(index++);
                        byte mm = telegramHexData.GetAt(index++);
                        byte hh = telegramHexData.GetAt(index++);
                        byte dd = telegramHexData.GetAt(index++);
                        byte mon = telegramHexData.GetAt(index++);
                        byte day = telegramHexData.GetAt(index++);
                        ushort year = ByteBlock.ToUShort(telegramHexData.GetSubData(index, 2).ToByteArray());
                        index = index + 2;
                        // The bytes follow the order TelegramDataToByteArray writes them: the
                        // sixth byte (held in day) is passed as the month and the fifth (held in
                        // mon) as the day. An impossible date throws, which is reported as
                        // InvalidTelegramParametersException.
                        DateTime t = new DateTime(year, day, mon, hh, mm, ss);

                        data = t.ToString() + " , " + t.DayOfWeek.ToString();
                        break;
                }
            }
            catch (Exception)
            {
                // When an error occurs partway through a field, index has already moved past the
                // bytes read before the failure.
                throw new InvalidTelegramParametersException();
            }

            return data;
        }

        /// <summary>
        /// Calculates CRC value for given data stream
        /// </summary>
        /// <param name="dataArray">Array of data for which CRC is to be calculated</param>
        /// <returns>CRC</returns>
        public static UInt16 CalculateCRC(byte[] dataArray)
        {
            // A 16-bit CRC processed most significant bit first from a zero start: each byte is
            // XORed into the high byte, then eight shift steps follow, each XORing 32773 (0x8005)
            // whenever a set top bit is shifted out.
            UInt16 crc = 0;
            for (int i = 0; i < dataArray.Length; i++)
            {
                // Multiplying the byte by 256 places it in the high byte, so the XOR stays within
                // 16 bits.
                crc = Convert.ToUInt16(crc ^ Convert.ToUInt16(dataArray[i]) * 256);
                for (UInt16 shift = 0; shift <= 7; shift++)
                {
                    // A value above 32767 has its top bit set; the UInt16 cast on the doubled
                    // value drops that bit.
                    if (crc > 32767)
                    {
                        UInt16 temp = (UInt16)(crc * 2);
                        crc = Convert.ToUInt16(temp ^ 32773);   //Sign bit needs to be checked   
                    }
                    else
                    {
                        crc = Convert.ToUInt16(crc * 2);
                    }
                }
            }
            // Example: an empty array gives 0; [0x01] starts as 0x0100, reaches 0x8000 after seven
            // shifts, and the eighth shift gives 0x0000 ^ 0x8005 = 32773.
            return crc;
        }

        /// <summary>
        /// Codes 0, 1 and 2 map to Celsius, Fahrenheit and Kelvin symbols; any other code returns
        /// null.
        /// </summary>
        public static string getTemperatureUnit(byte temperatureByte)
        {
            string tempStr = null;
            switch (temperatureByte)
            {
                case 0:
                    tempStr = "°C";
                    break;
                case 1:
                    tempStr = "°F";
                    break;
                case 2:
                    tempStr = "K";
                    break;
            }
            return tempStr;
        }

        /// <summary>
        /// Codes 0, 1 and 2 give resolutions written with a decimal comma; any other code returns
        /// null.
        /// </summary>
        public static string getTemperatureResolution(byte temperatureByte)
        {
            string tempStr = null;
            switch (temperatureByte)
            {
                case 0:
                    tempStr = "1°";
                    break;
                case 1:
                    tempStr = "0,1°";
                    break;
                case 2:
                    tempStr = "0,01°";
                    break;
            }
            return tempStr;
        }


    }
    #endregion
}
