/*
 * Turns command names for a JSON calibrator into parameter descriptions and access modes by
 * reading TelegramLengthAttribute metadata from JSON_COMMANDS members and from per-command
 * parameter enums. A command string is parsed into JSON_COMMANDS, then either mapped to a
 * parameter enum and expanded into one TelegramParameterInfo per matching member, or described as
 * a single entry from its own attribute. Parse and lookup failures are turned into
 * InvalidTelegramException, and failures while expanding a parameter enum into
 * InvalidTelegramParametersException. Outgoing telegrams are returned as ASCII bytes after a log
 * entry, and simulated replies come from a local text file that is deserialized and serialized
 * again.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace ClassJSONModule
{
    /// <summary>
    /// This class implements the telegram format interface for JSON telegram communication
    /// </summary>
    internal partial class JSON_Calibrator : ZalmerioCalibrator
    {
        #region ITelegramReplyFormatter Members

        /// <summary>
        /// This method returns the parameter list of the specified telegram
        /// </summary>
        /// <param name="sMajorTelegramID">Telegram for which the param list is required</param>
        /// <param name="sMinorTelegramID">Telegram for which the param list is required</param>
        /// <returns></returns>
        public override TelegramParameterInfo[] GetParameterList(string sMajorTelegramID, string sMinorTelegramID)
        {
            // Delegates to the single-ID overload, so the lookup, the null result for an undefined
            // name and the exception behaviour are the same as there.
            return GetParameterList(sMajorTelegramID);
        }

        /// <summary>
        /// This method returns the access type of the specified telegram
        /// </summary>
        /// <param name="sMajorTelegramID">Telegram for which the access type is required</param>
        /// <returns></returns>
        public override AccessModifiers GetTelegramAccessType(string sMajorTelegramID)
        {
            // The eNone default is only returned if the try block finishes, because every failure
            // path throws.
            AccessModifiers accessMode = AccessModifiers.eNone;
            try
            {
                // Enum.Parse accepts member names and numeric strings. A null, empty or unknown
                // string makes it throw, and that exception is replaced below.
                JSON_COMMANDS eMajorTelegrmID = (JSON_COMMANDS)
                    Enum.Parse(typeof(JSON_COMMANDS), sMajorTelegramID);
                TelegramLengthAttribute TypeAttribute =
                    TelegramLengthAttribute.ExtractAttribute(eMajorTelegrmID);
                accessMode = TypeAttribute.AccessMode;
            }
            catch (Exception)
            {
                // Any failure, whether parsing, a missing attribute or a null result from
                // ExtractAttribute, reaches callers as InvalidTelegramException and loses the
                // original exception.
                throw new InvalidTelegramException();
            }
            return accessMode;
        }

        /// <summary>
        /// This method returns the parameter list of the specified telegram
        /// </summary>
        /// <param name="sTelegramID">Telegram for which the param list is required</param>
        /// <returns></returns>
        public override TelegramParameterInfo[] GetParameterList(string sTelegramID)
        {
            // Stays null when the ID is not a defined name, so callers get null rather than an
            // exception for unknown commands.
            TelegramParameterInfo[] telegramParameterInfoArray = null;
            // Enum.IsDefined with a string matches member names only and is case-sensitive, so a
            // numeric string such as "3" fails here even though Enum.Parse would accept it. The
            // call sits outside the try, so an exception it raises is not converted to
            // InvalidTelegramException.
            if (Enum.IsDefined(typeof(JSON_COMMANDS), sTelegramID))
            {
                try
                {
                    // Parsing cannot fail for a defined name, but the try still wraps attribute
                    // lookups and the expansion of the parameter enum below.
                    JSON_COMMANDS tempEnumType =
                        (JSON_COMMANDS)Enum.Parse(typeof(JSON_COMMANDS), sTelegramID);
                    Type telegramType = null;
                    // Each case picks the parameter enum whose members describe the fields of that
                    // command. Get and Write variants of the same command share one type, and the
                    // shared access mode of the command filters the fields later.
                    switch (tempEnumType)
                    {
                        case JSON_COMMANDS.Identify:
                            telegramType = typeof(JSON_IDN);
                            break;
                        case JSON_COMMANDS.GetSetTemp:
                        case JSON_COMMANDS.WriteSetTemp:
                            telegramType = typeof(JSON_SetTemperature);
                            break;
                        case JSON_COMMANDS.GetUserMinMaxTemp:
                        case JSON_COMMANDS.WriteUserMinMaxTemp:
                            telegramType = typeof(JSON_UserMinMax);
                            break;
                        case JSON_COMMANDS.GetStabilitySetup:
                        case JSON_COMMANDS.WriteStabilitySetup:
                            telegramType = typeof(JSON_Stability);
                            break;
                        case JSON_COMMANDS.GetPIDParms:
                        case JSON_COMMANDS.WritePIDParms:
                            telegramType = typeof(JSONPIDParameters);
                            break;
                        // Regulator status uses the same parameter enum as the PID Get and Write
                        // commands.
                        case JSON_COMMANDS.GetRegulatorStatus:
                            telegramType = typeof(JSONPIDParameters);
                            break;
                        case JSON_COMMANDS.GetSibPort:
                        case JSON_COMMANDS.WriteSibPort:
                            telegramType = typeof(JSON_SibPort);
                            break;
                        case JSON_COMMANDS.GetNetWork:
                        case JSON_COMMANDS.WriteNetWork:
                            telegramType = typeof(JSON_NetWorkConfig);
                            break;
                        case JSON_COMMANDS.GetSensorAdjCoefs:
                        case JSON_COMMANDS.SetSensorAdjCoefs:
                            telegramType = typeof(JSON_SensorAdjParams);
                            break;
                        case JSON_COMMANDS.GetSibTCPort:
                        case JSON_COMMANDS.WriteSibTCPort:
                            telegramType = typeof(JSON_SibTCPort);
                            break;
                        case JSON_COMMANDS.GetSibRTDPort:
                        case JSON_COMMANDS.WriteSibRTDPort:
                            telegramType = typeof(JSON_SibRTDPort);
                            break;
                        case JSON_COMMANDS.GetSibVoltPort:
                        case JSON_COMMANDS.WriteSibVoltPort:
                            telegramType = typeof(JSON_SibVoltPort);
                            break;
                        case JSON_COMMANDS.GetSibCurrentPort:
                        case JSON_COMMANDS.WriteSibCurrentPort:
                            telegramType = typeof(JSON_SibCurrentPort);
                            break;
                        case JSON_COMMANDS.GetSlopeRate:
                        case JSON_COMMANDS.WriteSlopeRate:
                            telegramType = typeof(JSON_SlopeRate);
                            break;
                        case JSON_COMMANDS.GetSIBCnvrtToTemp:
                        case JSON_COMMANDS.WriteSibCnvrtToTemp:
                            telegramType = typeof(JSON_ConvertToTemp);
                            break;
                        case JSON_COMMANDS.CalibratorInfo:
                            telegramType = typeof(JSON_CALIBDEVICEINFO);
                            break;
                        case JSON_COMMANDS.LiveSensors:
                            telegramType = typeof(JSON_LIVESENSORS);
                            break;
                        case JSON_COMMANDS.InternalReadings:
                            telegramType = typeof(JSON_INTERNALREADINGS);
                            break;
                        case JSON_COMMANDS.GetRibXREFPort:
                            telegramType = typeof(JSON_RibXRefPort);
                            break;
                        case JSON_COMMANDS.GetRibXDIFFPort:
                            telegramType = typeof(JSON_RibXDiffPort);
                            break;
                        case JSON_COMMANDS.GetRibXREFPortProbe:
                        case JSON_COMMANDS.WriteRibXREFPortProbe:
                            telegramType = typeof(JSON_RibXRefProbe);
                            break;
                        case JSON_COMMANDS.GetRibXDIFFPortProbe:
                        case JSON_COMMANDS.WriteRibXDIFFPortProbe:
                            telegramType = typeof(JSON_RibXDiffProbe);
                            break;
                        // The three internal sensor status commands all share one parameter
                        // layout.
                        case JSON_COMMANDS.GetSensorCBStatusInfo:
                        case JSON_COMMANDS.GetSensorTC1StatusInfo:
                        case JSON_COMMANDS.GetSensorTC2StatusInfo:
                            telegramType = typeof(JSON_InternSensorStatus);
                            break;
                        case JSON_COMMANDS.GetCBADConvertInfo:
                            telegramType = typeof(JSON_CBADConvertorInfo);
                            break;
                        case JSON_COMMANDS.GetRibADConvertInfo:
                            telegramType = typeof(JSON_RibADConvertorInfo);
                            break;
                        case JSON_COMMANDS.GetSibADConvertInfo:
                            telegramType = typeof(JSON_SibADConvertorInfo);
                            break;
                        // All six port info commands, Get and Write alike, share one parameter
                        // enum, so their fields are told apart only by access mode filtering.
                        case JSON_COMMANDS.GetPortCbIREFInfo:
                        case JSON_COMMANDS.WritePortCbIREFInfo:
                        case JSON_COMMANDS.GetPortCbTC1Info:
                        case JSON_COMMANDS.WritePortCbTC1Info:
                        case JSON_COMMANDS.GetPortCbTC2Info:
                        case JSON_COMMANDS.WritePortCbTC2Info:
                            telegramType = typeof(JSON_PortCBIRefInfo);
                            break;
                        case JSON_COMMANDS.ReadFactoryMinMaxTemperature:
                            telegramType = typeof(JSON_FactoryMinMaxTemp);
                            break;
                        case JSON_COMMANDS.GetResolution:
                        case JSON_COMMANDS.WriteResolution:
                            telegramType = typeof(JSON_Resolution);
                            break;

                        // The Write commands for mains frequency, sensor protection, options and
                        // country code use one parameter enum, and their Get counterparts below
                        // use another.
                        case JSON_COMMANDS.WriteMainsFreq:
                        case JSON_COMMANDS.WriteSensorProtection:
                        case JSON_COMMANDS.WriteOptionsCode:
                        case JSON_COMMANDS.WriteCountryCode:
                            telegramType = typeof(JSON_AccessCoding);
                            break;

                        case JSON_COMMANDS.GetMainsFreq:
                        case JSON_COMMANDS.GetSensorProtection:
                        case JSON_COMMANDS.GetOptionsCode:
                        case JSON_COMMANDS.GetCountryCode:
                            telegramType = typeof(JSON_AccessCode);
                            break;

                        case JSON_COMMANDS.GetWorkOrderResult:
                            telegramType = typeof(JSON_WOResult);
                            break;

                        case JSON_COMMANDS.DeleteWOResult:
                            telegramType = typeof(JSON_DeleteWOResult);
                            break;

                        // Commands with no parameter enum are described as one parameter named
                        // after the command itself. Its length, data type and access mode come
                        // from the command's own attribute. Setting the array here also skips the
                        // expansion step after the switch.
                        default:
                            telegramParameterInfoArray = new TelegramParameterInfo[1];
                            TelegramParameterInfo telegramInfo = new TelegramParameterInfo();
                            TelegramLengthAttribute commandAttribute =
                                TelegramLengthAttribute.ExtractAttribute(tempEnumType);
                            telegramInfo.m_ParamaterName = tempEnumType.ToString();
                            telegramInfo.m_ParameterLength = commandAttribute.TelegramLength;
                            telegramInfo.m_DataTypes = commandAttribute.TelegramDataType;
                            telegramInfo.m_AccessMode = commandAttribute.AccessMode;
                            telegramParameterInfoArray[0] = telegramInfo;
                            break;
                    }
                    // Reached only for commands that set telegramType. The command's access mode
                    // becomes the base mode that selects which parameter enum members are
                    // included.
                    if (telegramParameterInfoArray == null)
                    {
                        TelegramLengthAttribute commandAttribute =
                                TelegramLengthAttribute.ExtractAttribute(tempEnumType);
                        // The private overload fills the array. A failure inside it throws
                        // InvalidTelegramParametersException, which the catch below replaces with
                        // InvalidTelegramException.
                        GetParameterList(telegramType, commandAttribute.AccessMode, out telegramParameterInfoArray);
                    }
                }
                catch (Exception)
                {
                    throw new InvalidTelegramException();
                }
            }
            // The result is null for an undefined name, one entry for commands without a parameter
            // enum, and otherwise the filtered list, which may be empty.
            return telegramParameterInfoArray;
        }

        /// <summary>
        /// This method returns the parameter list of the specified telegram
        /// </summary>
        /// <param name="telegramType">Telegram for which the param list is required</param>
        /// <param name="baseAccessType">Access type of the telegram</param>
        /// <param name="telegramInfoArray">Parameter list of the specified telegram</param>
        private void GetParameterList(Type telegramType, AccessModifiers baseAccessType,
            out TelegramParameterInfo[] telegramInfoArray)
        {
            try
            {
                // GetEnumValues throws unless telegramType is an enum type. It returns the values
                // sorted by their unsigned magnitude, and that order carries into the result.
                Array telegramEnums = telegramType.GetEnumValues();
                // The array is sized for the worst case of every member passing the filter and is
                // trimmed after the loop.
                telegramInfoArray = new TelegramParameterInfo[telegramEnums.Length];
                int index = 0;
                for (int eachparam = 0; eachparam < telegramEnums.Length; eachparam++)
                {
                    TelegramLengthAttribute attribute =
                        TelegramLengthAttribute.ExtractAttribute(telegramEnums.GetValue(eachparam));
                    // A member is kept when its access mode shares at least one set bit with the
                    // command's base mode, or when it is eWriteOnBoth. Both modes are narrowed to
                    // bytes, so a mode value above 255 throws OverflowException. For example, a
                    // base mode whose byte value is 0 shares no bits with anything, so only
                    // eWriteOnBoth members pass.
                    if (Convert.ToBoolean(Convert.ToByte(baseAccessType) & Convert.ToByte(attribute.AccessMode))
                        || (attribute.AccessMode == AccessModifiers.eWriteOnBoth))
                    {
                        TelegramParameterInfo telegramInfo = new TelegramParameterInfo();
                        telegramInfo.m_ParamaterName = telegramType.GetEnumName(telegramEnums.GetValue(eachparam));
                        telegramInfo.m_ParameterLength = attribute.TelegramLength;
                        telegramInfo.m_DataTypes = attribute.TelegramDataType;
                        // Kept members take the command's base mode, so a field shared by Get and
                        // Write reports the mode of the command asked about. eWriteOnBoth members
                        // keep their own mode instead.
                        if(attribute.AccessMode != AccessModifiers.eWriteOnBoth)
                            telegramInfo.m_AccessMode = baseAccessType;
                        else
                            telegramInfo.m_AccessMode = attribute.AccessMode;                            
                        // index counts only the kept members, so the filled entries stay
                        // contiguous from the start of the array.
                        telegramInfoArray[index] = telegramInfo;
                        index++;
                    }
                }
                // Trims the unused tail. For example, with five members of which three pass, the
                // array shrinks from 5 to 3 entries.
                Array.Resize<TelegramParameterInfo>(ref telegramInfoArray, index);
            }
            catch (Exception)
            {
                // Every failure, such as a non-enum type, a missing attribute or an overflow, is
                // reported as this one exception, and the out array is left unassigned.
                throw new InvalidTelegramParametersException();
            }
        }

        /// <summary>
        /// This method returns the size of the parameter telegram
        /// </summary>
        /// <param name="telegramType">The telegram for which size is returned</param>
        /// <returns></returns>
        public override ushort GetSize(string telegramType)
        {
            return 0;
        }

        /// <summary>
        /// This method constructs the specific command telegram with data, byte content are used here.
        /// </summary>
        /// <param name="telegramType">The command type to be constructed</param>
        /// <param name="data">The data to be constructed along with the command</param>
        /// <returns></returns>
        public override byte[] ConstructTelegram(Enum telegramType, string data)
        {
            string telegram = string.Empty;
            TelegramLengthAttribute attribute;
            try
            {
                // Unboxing the Enum to JSON_COMMANDS throws when the value belongs to another enum
                // type. That failure, and any failure of the attribute lookup, is rethrown as
                // InvalidTelegramException before anything is logged.
                attribute = TelegramLengthAttribute.ExtractAttribute((JSON_COMMANDS)telegramType);
            }
            catch
            {
                throw new InvalidTelegramException();
            }
            // Writes the telegram text through the shared LogManager instance before it is
            // encoded.
            LogManager.Instance.WriteLog("Construct Json Telegram : " + telegram);
            // ASCII encoding replaces any character outside 0 to 127 with '?', so the byte count
            // equals the string length.
            byte[] packet = Encoding.ASCII.GetBytes(telegram);
            return packet;
        }

        /// <summary>
        /// This method constructs the specific command telegram with data, byte content are used here.
        /// </summary>
        /// <param name="telegramType">The command type to be constructed</param>
        /// <param name="data">The data to be constructed along with the command</param>
        /// <returns></returns>
        public override byte[] ConstructTelegram(string telegramType, string data)
        {
            try
            {
                // Converts the name to the enum and reuses the Enum overload. An exception from
                // either the parse or that overload is wrapped again as InvalidTelegramException.
                JSON_COMMANDS tempType = (JSON_COMMANDS)Enum.Parse(typeof(JSON_COMMANDS), telegramType);
                return ConstructTelegram(tempType, data);
            }
            catch (Exception)
            {
                throw new InvalidTelegramException();
            }
        }

        /// <summary>
        /// This method simulates the port reply for given command
        /// </summary>
        /// <param name="telegramEnumType">The command for which reply is simulated</param>
        /// <returns></returns>
        public override string SimulatePortRead(JSON_COMMANDS telegramEnumType)
        {
            // A relative path, resolved against the process's current working directory rather
            // than the assembly folder.
            string sFilePath = "JsonReply.txt";
            string sDataTOReturn = string.Empty;
            string telegram = string.Empty;
            // File.ReadAllText throws if the file is missing or unreadable, and nothing here
            // catches that, so the exception reaches the caller.
            telegram = System.IO.File.ReadAllText(sFilePath);
            // The file's content is classified by plain substring search. Deserializing into the
            // matching class and serializing again keeps only the properties that class defines,
            // in its own layout.
            if (telegram.Contains("Clock"))
            {
                JSonGetClock jClock = JsonConvert.DeserializeObject<JSonGetClock>(telegram);
                sDataTOReturn = JsonConvert.SerializeObject(jClock);
            }
            // This check starts a separate if/else chain from the Clock check. A file that
            // contains both "Clock" and one of the later keys ends with the later key's result,
            // because that assignment runs second.
            if (telegram.Contains("CountryCode"))
            {
                JSonGetCountryCode jClock = JsonConvert.DeserializeObject<JSonGetCountryCode>(telegram);
                sDataTOReturn = JsonConvert.SerializeObject(jClock);
            }
            else if (telegram.Contains("OptionsCode"))
            {
                JSonGetOptionsCode jClock = JsonConvert.DeserializeObject<JSonGetOptionsCode>(telegram);
                sDataTOReturn = JsonConvert.SerializeObject(jClock);
            }
            else if (telegram.Contains("SensorProtection"))
            {
                JSonGetSensProtection jClock = JsonConvert.DeserializeObject<JSonGetSensProtection>(telegram);
                sDataTOReturn = JsonConvert.SerializeObject(jClock);
            }
            // Returns an empty string when none of the four keys appears in the file.
            return sDataTOReturn;
        }

        #endregion
    }
}
