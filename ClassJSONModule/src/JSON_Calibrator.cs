/*
 * Builds ASCII-encoded JSON request telegrams for a calibrator device and turns its identification
 * reply into a string table. Most telegram methods serialize a small request object with
 * Newtonsoft.Json, log it, update logon or mode state kept in the ZalmerioCalibrator base, and
 * return the bytes, turning any failure into InvalidTelegramException. LogOnTelegram sets the
 * shared logged-on flag and local mode, LogOffTelegram clears the flag, and SetDeviceMode records
 * the requested mode. ParseLogondata decodes the reply and picks one of two table layouts
 * depending on whether a ModelId token is present.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Globalization;
using System.Security;
using System.Xml.Xsl;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace ClassJSONModule
{
    internal partial class JSON_Calibrator : ZalmerioCalibrator
    {    
        /// <summary>
        /// Device error codes 100 to 111 mapped to message text, filled once by the constructor;
        /// keys must stay unique because Dictionary.Add throws ArgumentException on a repeated key.
        /// </summary>
        Dictionary<int, string> JSON_Err = new Dictionary<int, string>();
        /// <summary>
        /// Culture-aware number format whose decimal separator is copied from the current culture
        /// in the constructor; ParseLogondata declares its own local of the same name, which hides
        /// this field there.
        /// </summary>
        NumberFormatInfo nfi = new NumberFormatInfo();

        public String WoPath = String.Empty;
       
        public JSON_Calibrator()
        {
            // A new NumberFormatInfo starts with invariant settings, so only the decimal separator
            // follows the user's locale, for example a comma in a culture that writes 1,5.
            nfi.NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            JSON_Err.Add(100, "Write telegram not allowed - must be in Remote mode");
            JSON_Err.Add(101, "Invalid command or argument(s)");
            JSON_Err.Add(102, "Temperature out of range");
            JSON_Err.Add(103, "A required command parameter was missing");
            JSON_Err.Add(104, "Telegram not allowed");
            JSON_Err.Add(105, "Temperature out of range");
            JSON_Err.Add(106, "An invalid TSENS_TYPE was received");
            JSON_Err.Add(107, "An unknown command was received");
            JSON_Err.Add(108, "An invalid RTD or TC parameter value was received");
            JSON_Err.Add(109, "The serial input buffer overflowed");
            JSON_Err.Add(110, "Too many entries in the command line");
            JSON_Err.Add(111, "The serial output buffer overflowed");


        }

        #region Generic & Helper factory functions
        /*Number functions*/
        public returnCodes ParamRangeCheck(string param, int MinRange, int MaxRange, out int res)
        {
            // A parameter that does not parse as an integer fails the check. For example, "abc"
            // with a range of 0 to 10 returns eInvalidTelegramParameters and res is 0.
            if (!int.TryParse(param, out res))
                return returnCodes.eInvalidTelegramParameters;

            // Both bounds are inclusive: with range 0 to 10, "0" and "10" succeed while "-1" and
            // "11" fail, and res still holds the parsed number when the range check fails.
            if (!((res < MinRange) || (res > MaxRange)))
                return returnCodes.eSuccess;
            else
                return returnCodes.eInvalidTelegramParameters;
        }

        #endregion

        #region Inherited Virtual Functions

        public override byte[] HartOffTelegram(bool Off)
        {
            string JsonString = string.Empty;
                       

            try
            {
                JsonString = String.Empty;
            }
            catch (Exception)
            {
                throw new InvalidTelegramException();
            }
           

            // An empty string encodes to a zero-length array rather than null, so callers receive
            // an empty telegram.
            return Encoding.ASCII.GetBytes(JsonString);
        }

        public object GetJsonClass(JSON_COMMANDS sCommand)
        {
            object json_output=null;
            switch (sCommand)
            {
                case JSON_COMMANDS.LogOn:
                    break;
                case JSON_COMMANDS.SetMode:
                    break;
                default:
                    break;
            }

            return json_output;
        }

        public byte[] Create_JSON_block(JSON_COMMANDS sCommand, string param)
        {
            TelegramLengthAttribute attrib = TelegramLengthAttribute.ExtractAttribute(sCommand);
            string serialReturn = string.Empty;

            

            #region New JSON
            // Newtonsoft keeps anonymous-type property names as written, so this serializes to
            // {"CALL":"Logon"}.
            var logon = new { CALL = "Logon" };

            string JSonString = JsonConvert.SerializeObject(logon);

            LogManager.Instance.WriteLog("Json format : " + JSonString);

            #endregion


            return Encoding.ASCII.GetBytes(serialReturn.ToCharArray());
        }

        public override byte[] LogOnTelegram(bool Fullinfo)
        {
            // The flag is cleared before the request is built so that a serialization failure
            // leaves it false; it only marks that the logon telegram was built, not that the
            // device replied.
            ZalmerioCalibrator._IsLoggedOn = false;

            string JsonString = string.Empty;
            
            try
            {
                JSonGet1 logon = new JSonGet1();

                // Fullinfo selects the request: true asks for "CalibratorDevice", false asks for
                // "*IDN".
                if (Fullinfo)
                    logon.GET = "CalibratorDevice";
                else
                    logon.GET = "*IDN";
                 
                JsonString = JsonConvert.SerializeObject(logon);

                LogManager.Instance.WriteLog("Json LogonTelegram get IDN : " + JsonString);

                ZalmerioCalibrator._IsLoggedOn = true;
            }

            catch (Exception)
            {
                ZalmerioCalibrator._IsLoggedOn = false;
                throw new InvalidTelegramException();
            }

            // Every successful logon telegram resets the recorded mode to local, whatever it was
            // before; an exception skips this assignment.
            _DeviceMode = DeviceMode.eLocal;

            LogManager.Instance.WriteLog("Json format string : " + JsonString);

            return Encoding.ASCII.GetBytes(JsonString);
        }


        public override byte[] LogOffTelegram()
        {

            string JsonString = string.Empty;
           
            try
            {


                JSonCall logoff = new JSonCall () ;

                logoff.CALL = "LogOff";

                JsonString = JsonConvert.SerializeObject(logoff);

                LogManager.Instance.WriteLog("Json format Class : " + JsonString);

                // The flag is cleared as soon as the logoff telegram is built, before the caller
                // sends it.
                ZalmerioCalibrator._IsLoggedOn = false;
            }
            catch (Exception)
            {
                throw new InvalidTelegramException();
            }

            LogManager.Instance.WriteLog("Json format : " + JsonString);

            return Encoding.ASCII.GetBytes(JsonString);


        }

        public override byte[] SetDeviceMode(DeviceMode deviceMode)
        {
            // The command value is only used to label the log entry below.
            JSON_COMMANDS sCommand = JSON_COMMANDS.SetMode;

            string mode = string.Empty;
            string JsonString = string.Empty;
            byte[] res = null;

            try
            {
                // Each of the four listed modes maps to a device word, with eRemoteLockout sent as
                // "Locked"; any other value leaves mode empty and serializes as an empty Mode
                // string.
                switch (deviceMode)
                {
                    case DeviceMode.eNone:
                        {
                            mode = "None";
                        }

                        break;

                    case DeviceMode.eLocal:
                        {
                            mode = "Local";
                        }

                        break;

                    case DeviceMode.eRemote:
                        {
                            mode = "Remote";
                        }

                        break;

                    case DeviceMode.eRemoteLockout:
                        {
                            mode = "Locked";
                        }

                        break;
                }

                #region

                JSonSetMode setmode = new JSonSetMode ();

                setmode.SET = "Mode";
                setmode.Mode = mode;

                JsonString = JsonConvert.SerializeObject(setmode);

                LogManager.Instance.WriteLog("Json format Class logon : " + JsonString);

                #endregion

                res = Encoding.ASCII.GetBytes(JsonString);

                // The recorded mode changes only after encoding succeeds, so a failed build keeps
                // the previous mode.
                _DeviceMode = deviceMode;

                LogManager.Instance.WriteLog("Construct Json Telegram ID " + sCommand.ToString() + " :" + JsonString);
            }
            catch (Exception)
            {
                throw new InvalidTelegramException();
            }

            return res;
        }
        public override byte[] SetSerialNo(string SerialNo, string Model, bool Russian)
        {
            string JsonString = string.Empty;
            try
            {
                JSonGet1 logon = new JSonGet1 ();

                // Builds the same GET *IDN request that LogOnTelegram produces when Fullinfo is
                // false.
                logon.GET = "*IDN";

                JsonString = JsonConvert.SerializeObject(logon);

                LogManager.Instance.WriteLog("Json format Class : " + JsonString);
            }
            catch (Exception)
            {
                throw new InvalidTelegramException();
            }

            LogManager.Instance.WriteLog("Json format : " + JsonString);

            return Encoding.ASCII.GetBytes(JsonString);
        }

        public override string[] GetTelegramList()
        {
            // Enum.GetNames returns the JSON_COMMANDS names ordered by their underlying values.
            List<string> list = Enum.GetNames(typeof(JSON_COMMANDS)).ToList<string>();
            return list.ToArray();
        }

        public override void ParseTelegramData(byte[] recievedData, out string[,] strData)
        {
            // Callers of this override always get a null table and must handle that.
            strData = null;
        }

        public void ParseLogondata(ByteBlock recievedByteBlock, out string[,] parsedData)
        {
            try
            {
                String sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                // ASCII decoding replaces any byte above 127 with '?', so non-ASCII text in the
                // reply arrives altered.
                String str = System.Text.Encoding.ASCII.GetString(recievedByteBlock.ToByteArray());

                LogManager.Instance.WriteLog("Json format Class : " + str);

                // JObject.Parse throws if the reply is not a single JSON object; the catch below
                // turns that into InvalidResponseException.
                JObject roott = JObject.Parse(str);

                // Tần số RefStd không có MdelId 
                JToken rootElement = roott.SelectToken("ModelId");

                if (rootElement != null)
                {
                    // Only column 1 is filled and column 0 stays null; callers read values by
                    // fixed row, so rows 0 to 27 must keep this order.
                    parsedData = new string[28, 2];

                    JSONDeviceInfo deviceInfo = JsonConvert.DeserializeObject<JSONDeviceInfo>(str);
                                        

                    parsedData[0, 1] = deviceInfo.SerialNumber;
                    // The protocol version is formatted with the current culture, so its decimal
                    // separator follows the locale.
                    parsedData[1, 1] = deviceInfo.ProtocolVersion.ToString(CultureInfo.CurrentCulture);
                    parsedData[2, 1] = deviceInfo.SWVersion;
                    parsedData[3, 1] = deviceInfo.HWVersion.ToString();
                    parsedData[4, 1] = deviceInfo.ModelId.ToString();
                    parsedData[5, 1] = deviceInfo.Model;
                    parsedData[6, 1] = deviceInfo.ModelVariant;
                    parsedData[7, 1] = deviceInfo.CBSWVersion;
                    parsedData[8, 1] = deviceInfo.CBHWVersion.ToString();
                    parsedData[9, 1] = deviceInfo.RIBHWVersion.ToString();
                    parsedData[10, 1] = deviceInfo.SIBHWVersion.ToString();
                    parsedData[11, 1] = deviceInfo.HasSilentMode.ToString();
                    parsedData[12, 1] = deviceInfo.HasStirrer.ToString();
                    parsedData[13, 1] = deviceInfo.HasFPSC.ToString();
                    // If a temperature object such as FactoryMinSetTemperature is missing from the
                    // reply, reading Value throws NullReferenceException, which the catch turns
                    // into InvalidResponseException.
                    parsedData[14, 1] = deviceInfo.FactoryMinSetTemperature.Value;
                    parsedData[15, 1] = deviceInfo.FactoryMinSetTemperature.Unit;
                    parsedData[16, 1] = deviceInfo.FactoryMaxSetTemperature.Value;
                    parsedData[17, 1] = deviceInfo.FactoryMaxSetTemperature.Unit;
                    parsedData[18, 1] = deviceInfo.MinSetTemperature.Value;
                    parsedData[19, 1] = deviceInfo.MinSetTemperature.Unit;
                    parsedData[20, 1] = deviceInfo.MaxSetTemperature.Value;
                    parsedData[21, 1] = deviceInfo.MaxSetTemperature.Unit;
                    parsedData[22, 1] = deviceInfo.MainsFrequency.ToString();
                    parsedData[23, 1] = deviceInfo.MainsFrequencyAccepted.ToString();
                    parsedData[24, 1] = deviceInfo.EnableReferenceInputBoardFailed.ToString();
                    parsedData[25, 1] = deviceInfo.EnableSensorInputBoardFailed.ToString();
                    parsedData[26, 1] = deviceInfo.IsReferenceInputBoardCalibrated.ToString();
                    parsedData[27, 1] = deviceInfo.IsSensorInputBoardCalibrated.ToString();
                }
                else
                {
                    // The short layout has four rows and puts Model in row 0 and SerialNumber in
                    // row 1, the reverse of rows 0 and 5 in the full layout, so callers must check
                    // the row count before reading.
                    parsedData = new string[4, 2];

                    JSonIdentify deviceInfo = JsonConvert.DeserializeObject<JSonIdentify>(str);
                    LogManager.Instance.WriteLog("Json format Class : " + str);


                    parsedData[0, 1] = deviceInfo.Model;
                    parsedData[1, 1] = deviceInfo.SerialNumber;
                    parsedData[2, 1] = deviceInfo.SWVersion;
                    parsedData[3, 1] = deviceInfo.CBSWVersion;

                }

            }
            catch
            {
                // The out parameter must be assigned before throwing; every failure, whether
                // parsing, deserializing or a missing field, ends here, and the original exception
                // is not passed on.
                parsedData = null;
                throw new InvalidResponseException();
            }


        }

        #endregion

      
       
    }
}
