/*
 * Converts a line of ASCII command text into a request telegram, and a reply telegram back into
 * one line of text. GetTelegramFromCmdLine normalises and splits the line, maps the first word
 * through translate to a telegram class and creates it by reflection. It then fills Value from the
 * arguments for set commands and stamps the request kind, protocol version, a sequence number and
 * the COM channel. CreateResponse works the other way: it picks a layout by error, by telegram
 * kind and by exact runtime type. Across calls, the only changing state is sequenceCounter;
 * translate is filled once in the constructor and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.AccessManager;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.SensorManager;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication
{
	internal class AsciiCom
	{
		/// <summary>
		/// These strings are not in translate. Passed to GetTelegramFromCmdLine, "ascii+" and
		/// "ascii-" throw "Unknown command", and "*IDN?" is lowercased and stripped to "*idn",
		/// which also throws.
		/// </summary>
		public const string AsciiComActivate = "ascii+";
		public const string AsciiComDeactivate = "ascii-";
		public const string AsciiComActivateAndReturnId = "*IDN?";
		/// <summary>
		/// Starts at 0 and is raised only after a telegram has been fully built. A line that throws
		/// during lookup or parsing therefore uses up no number.
		/// </summary>
		int sequenceCounter;
		/// <summary>
		/// Keys must be lowercase, because the command word is lowercased before lookup. A key
		/// containing capitals could never match. Some entries have no branch in the set chain
		/// below, so they only succeed as gets ending in "?". Adding a command usually needs a key
		/// here, a parse branch and a CreateResponse branch.
		/// </summary>
		readonly Dictionary<string, Type> translate;

		public AsciiCom()
		{
			// Uses the default ordinal string comparer. A duplicated key in this initializer would
			// throw ArgumentException when an AsciiCom is constructed.
			translate = new Dictionary<string, Type>() {
                { "logon", typeof(LogOn)},
                { "logoff", typeof(LogOff)},
                { "isloggedon", typeof(IsLoggedOn)},
                { "livesensors", typeof(LiveSensors)},
                { "settemperature", typeof(SETTemperature)},
                { "calibratordevice", typeof(CalibratorDevice)},
                { "temperatureunit", typeof(TemperatureUnit)},
                { "numberofsetdecimals", typeof(NumberOfSetDecimals)},
                { "numberofreaddecimals", typeof(NumberOfReadDecimals)},
                { "numberoftruedecimals", typeof(NumberOfTrueDecimals)},
                { "numberofsensordecimals", typeof(NumberOfSensorDecimals)},
                { "userminmaxsettemperature", typeof(UserMinMaxSetTemperature)},
                { "sloperate", typeof(SlopeRate)},
                { "stabilitysetup", typeof(StabilitySetup)},
                { "factoryminmaxsettemperature", typeof(FactoryMinMaxSetTemperature)},
                { "sibport", typeof(SibPort)},
                { "sibtcport", typeof(SibTCPort)},
                { "sibrtdport", typeof(SibRTDPort)},
                { "sibvoltageport", typeof(SibVoltagePort)},
                { "sibcurrentport", typeof(SibCurrentPort)},
                { "useexternalreferencesensor", typeof(UseExternalReferenceSensor)},
                { "enablesetfollowsxref", typeof(EnableSetFollowsXREF)},
                { "enablesetfollowsxdiff", typeof(EnableSetFollowsXDIFF)},
                { "sensorconverttotemperature", typeof(SensorConvertToTemperature)},
                { "xrefconverttotemperature", typeof(XRefConvertToTemperature)},
                { "stirrerspeed", typeof(StirrerSpeed)},
                { "calibrationdate", typeof(CalibrationDate)},
                { "ribcalibrationdate", typeof(RIBCalibrationDate)},
                { "sibcalibrationdate", typeof(SIBCalibrationDate)},
                { "ribxrefport", typeof(RibXREFPort)},
                { "ribxdiffport", typeof(RibXDIFFPort)},
            };
		}

        /// <summary>
        /// Walks up the base-type chain looking for a closed form of an open generic definition,
        /// e.g. SETTemperature : TelegramValue&lt;Temperature&gt; matches
        /// typeof(TelegramValue&lt;&gt;). It stops at object, or at null for interfaces, which have
        /// no base type. Interfaces the type implements are never examined.
        /// </summary>
        private static bool IsTypeDerivedFromGenericType(Type typeToCheck, Type genericType)
        {
            // Example: for a class X : TelegramValue<int>, the first pass sees X, which is not
            // generic, and moves to its base. The second pass sees TelegramValue<int>, whose
            // definition equals TelegramValue<>, and returns true.
            for(;;) {
                if(typeToCheck == typeof(object)) return false;
                if(typeToCheck == null) return false;
                // GetGenericTypeDefinition turns any closed form into its open definition, so any
                // type argument matches. If genericType is passed as a closed type, this never
                // matches.
                if(typeToCheck.IsGenericType && typeToCheck.GetGenericTypeDefinition() == genericType)
                    return true;
                typeToCheck = typeToCheck.BaseType;
            }
        }

        /// <summary>
        /// Returns null for null, empty or leading-space input. Throws ArgumentException for
        /// unknown commands or wrong argument counts. Parse failures surface as FormatException,
        /// and out-of-range ints as OverflowException.
        /// </summary>
        public Telegram GetTelegramFromCmdLine(string cmdLine)
        {
            // This check runs before Replace and ToLower, which would otherwise throw on null.
            if(string.IsNullOrEmpty(cmdLine)) return null;
            // Commas become dots so a decimal typed with a comma still parses, e.g.
            // "settemperature 300,5" gives "300.5". Lowercasing makes command names and enum names
            // case-insensitive. Splitting on single spaces means two spaces in a row yield an
            // empty argument, which changes the argument count and fails the count checks below.
            string[] args = cmdLine.Replace(',', '.').ToLower().Split(' ');
            // Split always returns at least one element, so the empty first element is what fires
            // in practice. Example: " logon" splits into "" and "logon" and yields null.
            if(args.Length == 0 || args[0].Equals(string.Empty)) return null;
            // Only the command word is checked for "?". A "?" inside an argument stays in that
            // argument and usually makes its parse fail.
            bool isGetCommand = args[0].EndsWith("?");
            // Strips the trailing "?" so a get and a set of the same command share one lookup key,
            // e.g. "sloperate?" becomes "sloperate".
            string fullCommand = isGetCommand ? args[0].Remove(args[0].Length-1, 1) : args[0];
            Type commandType;
            // TryGetValue leaves commandType null when the key is missing, and the next line turns
            // that into an ArgumentException.
            translate.TryGetValue(fullCommand, out commandType);
            // The message shows the lowercased name with any "?" already removed, e.g. "FOO?"
            // reports "Unknown command foo".
            if(commandType == null) throw new ArgumentException(string.Format("Unknown command {0}", fullCommand));
            Telegram command;
            // LogOn, LogOff and IsLoggedOn are created bare only when no arguments follow. With
            // arguments they reach the generic check below and are rejected there unless they
            // derive from TelegramValue<>. LogOn and LogOff are calls.
            if((commandType == typeof(LogOn) || commandType == typeof(LogOff) || commandType == typeof(IsLoggedOn)) && args.Length == 1){
                // Activator needs a public parameterless constructor on the telegram class, or the
                // call throws.
                command = (Telegram)Activator.CreateInstance(commandType);
            }else if(IsTypeDerivedFromGenericType(commandType, typeof(TelegramValue<>))){
                // The same parameterless constructor is needed for every TelegramValue<> command
                // in the table.
                command = (Telegram)Activator.CreateInstance(commandType);
                // A get ("name?") must have no arguments. The value stays at its default and only
                // the command type marks it as a query.
                if(isGetCommand){
                    // Example: "sloperate? 5" splits into two elements and throws, while
                    // "sloperate?" passes.
                    if(args.Length != 1) throw new ArgumentException("incorrect number of parameters");
                }else{
                    // The branch is chosen by both type and argument count, so the right type with
                    // the wrong count falls through to the final "incorrect number of parameters"
                    // error instead of throwing an index error.
                    if(commandType == typeof(SETTemperature) && args.Length == 2){
                        ((TelegramValue<Temperature>)command).Value = Temperature.FromKelvin(double.Parse(args[1], CultureInfo.InvariantCulture));
                    }else if(commandType == typeof(TemperatureUnit) && args.Length == 2){
                        ((TelegramValue<TemperatureUnitType>)command).Value = (TemperatureUnitType)Enum.Parse(typeof(TemperatureUnitType), args[1], true);
                    }else if((commandType == typeof(NumberOfSetDecimals) || 
                        commandType == typeof(NumberOfReadDecimals) || 
                        commandType == typeof(NumberOfTrueDecimals) || 
                        commandType == typeof(NumberOfSensorDecimals) ||
                        commandType == typeof(StirrerSpeed)) && 
                        args.Length == 2){
                        ((TelegramValue<int>)command).Value = int.Parse(args[1]);
                    }else if(commandType == typeof(UserMinMaxSetTemperature) && args.Length == 3){
                        ((TelegramValue<MinMaxTemperatureInfo>)command).Value = new MinMaxTemperatureInfo(){
                            MaxTemperature = Temperature.FromKelvin(double.Parse(args[1], CultureInfo.InvariantCulture)), 
                            MinTemperature = Temperature.FromKelvin(double.Parse(args[2], CultureInfo.InvariantCulture))
                        };
                    }else if(commandType == typeof(SlopeRate) && args.Length == 2){
                        ((TelegramValue<TemperatureSpan>)command).Value = TemperatureSpan.FromKelvin(double.Parse(args[1], CultureInfo.InvariantCulture));
                    }else if(commandType == typeof(StabilitySetup) && args.Length == 9){
                        ((TelegramValue<StabilitySetupInfo>)command).Value = new StabilitySetupInfo(){
                            IREFStabilityTime = double.Parse(args[1], CultureInfo.InvariantCulture),
                            IREFStabilityTolerance = TemperatureSpan.FromKelvin(double.Parse(args[2], CultureInfo.InvariantCulture)), 
                            IREFExtendedStabilityTime = double.Parse(args[3], CultureInfo.InvariantCulture),
                            XREFStabilityTime = double.Parse(args[4], CultureInfo.InvariantCulture), 
                            XREFStabilityTolerance = TemperatureSpan.FromKelvin(double.Parse(args[5], CultureInfo.InvariantCulture)),
                            SENSORStabilityTime = double.Parse(args[6], CultureInfo.InvariantCulture), 
                            SENSORStabilityTolerance = TemperatureSpan.FromKelvin(double.Parse(args[7], CultureInfo.InvariantCulture)),
                            SENSORStabilityEnabled = bool.Parse(args[8])
                        };
                    }else if(commandType == typeof(SibPort) && args.Length == 2){
                        ((TelegramValue<SensorType>)command).Value = (SensorType)Enum.Parse(typeof(SensorType), args[1], true);
                    }else if(commandType == typeof(SibTCPort) && args.Length == 4){
                        ((SibTCPort)command).Value = new PortSibTCInfo(){
                            ColdJunction = new ColdJunctionCompensationInfo(){ 
                                Mode = (ColdJunctionCompensationInfo.CompensationMode)Enum.Parse(typeof(ColdJunctionCompensationInfo.CompensationMode), args[1], true),
                                ManualTemp = Temperature.FromKelvin(double.Parse(args[2], CultureInfo.InvariantCulture))
                            },
                            SensorType = args[3].ToUpper()
                        };
                    }else if(commandType == typeof(SibRTDPort) && args.Length == 3){
                        ((TelegramValue<PortSibRTDInfo>)command).Value = new PortSibRTDInfo(){
                            Config = new RTDConfigInfo(){
                                Wires = int.Parse(args[1]),
                                MeasuringCurrent = 0.00025,
                                UseTrueOhm = true
                            }, 
                            SensorType = args[2].ToUpper()
                        };
                    }else if(commandType == typeof(SibVoltagePort) && args.Length == 5){
                        ((TelegramValue<PortSibVoltageInfo>)command).Value = new PortSibVoltageInfo(){
                            Conversion = new LinearSensorConversion(){
                                LowTemp = Temperature.FromKelvin(double.Parse(args[1], CultureInfo.InvariantCulture)),
                                HighTemp = Temperature.FromKelvin(double.Parse(args[2], CultureInfo.InvariantCulture)),
                                LowInput = double.Parse(args[3], CultureInfo.InvariantCulture),
                                HighInput = double.Parse(args[4], CultureInfo.InvariantCulture),
                            }
                        };
                    }else if(commandType == typeof(SibCurrentPort) && args.Length == 5){
                        ((TelegramValue<PortSibCurrentInfo>)command).Value = new PortSibCurrentInfo(){
                            Conversion = new LinearSensorConversion(){
                                LowTemp = Temperature.FromKelvin(double.Parse(args[1], CultureInfo.InvariantCulture)),
                                HighTemp = Temperature.FromKelvin(double.Parse(args[2], CultureInfo.InvariantCulture)),
                                LowInput = double.Parse(args[3], CultureInfo.InvariantCulture),
                                HighInput = double.Parse(args[4], CultureInfo.InvariantCulture),
                            }
                        };
                    }else if((commandType == typeof(UseExternalReferenceSensor) || 
                            commandType == typeof(EnableSetFollowsXDIFF) || 
                            commandType == typeof(EnableSetFollowsXREF) || 
                            commandType == typeof(SensorConvertToTemperature) || 
                            commandType == typeof(XRefConvertToTemperature)) && 
                            args.Length == 2){
                        ((TelegramValue<bool>)command).Value = bool.Parse(args[1]);
                    }else{
                        // Besides wrong counts, this also catches any table type that derives from
                        // TelegramValue<> but has no branch above, when it is sent without "?". A
                        // bare "livesensors" would end here in that case.
                        throw new ArgumentException("incorrect number of parameters");
                    }
                }
            }else{
                // Reached by a table type that neither derives from TelegramValue<> nor is a bare
                // LogOn, LogOff or IsLoggedOn, e.g. one of those three followed by arguments.
                throw new ArgumentException(string.Format("Class of type {0} does not take arguments", commandType.Name));
            }
			// A null command never reaches this point, because every path above either assigns
			// command or throws.
			if (command != null) {
				// The "?" test comes first, so "logon?" yields a GetRequest. Only LogOn and LogOff
				// become CallRequest, so a bare "isloggedon" is sent as a SetRequest.
				command.TelegramType = isGetCommand ? TelegramCommandType.GetRequest :
					(command is LogOn || command is LogOff) ? TelegramCommandType.CallRequest : TelegramCommandType.SetRequest;
                // Every request built here carries protocol version 1.
                command.ProtocolVersion = 1;
                // The pre-increment makes the first request numbered 1. The counter lives per
                // instance and is never reset.
                command.ReplySequenceNumber = ++sequenceCounter;
                // The member name ComChannnel is used as declared. Every telegram parsed here is
                // tagged as arriving over COM.
                command.ComChannnel = ZalmerioCommunicationSettings.TransportLayerType.COM;
			}
            // On success the result is never null. Null comes back only for the empty or
            // blank-first-word inputs rejected above.
            return command;
		}

		/// <summary>
		/// Produces one line of the form "&lt;Kind ...&gt;" followed by a newline. An error takes
		/// precedence over every other kind. A GetResponse of a type not listed below still yields
		/// "&lt;GetResponse Name &gt;" with no values. Any other telegram kind that matches none of
		/// the branches yields an empty string.
		/// </summary>
		public string CreateResponse(Telegram telegram)
		{
			// The builder stays empty unless a branch below writes to it. An empty builder is what
			// produces the empty-string result.
			StringBuilder sb = new StringBuilder();
			// All branches compare this runtime type with ==, so a subclass of a listed telegram
			// type matches none of them.
			Type telegramType = telegram.GetType();
            // Error.CaughtException must be non-null here, since its Message is read
            // unconditionally. A message "timeout" yields "<Error timeout>" plus a newline.
            if(telegram.Error != null){
                sb.Append("<Error ");
				// The exception message is inserted verbatim, so spaces or ">" inside it are not
				// escaped.
				sb.Append(telegram.Error.CaughtException.Message);
				sb.AppendLine(">");
            }else if (telegram.TelegramType == TelegramCommandType.Event){
				// Events carry only the type name, e.g. "<Event LiveSensors>", with no values.
				sb.AppendLine("<Event " + telegramType.Name + ">");
            }else if (telegram.TelegramType == TelegramCommandType.GetResponse){
				sb.Append("<GetResponse ");
				sb.Append(telegramType.Name);
				// This space is written before any value, so a GetResponse with no matching branch
				// ends as "Name >".
				sb.Append(" ");
                if (telegramType == typeof(LiveSensors)){
                    // Fields are space-separated and positional, so a reader relies on this exact
                    // order: READ, TRUE, SENSOR and XDIFF blocks, then switch, set decimals and
                    // unit. Names have spaces replaced by "_" and print "null" when missing, so
                    // they stay a single token.
                    sb.Append(((LiveSensors)telegram).Value.READData.ConvertToTemperature);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.Input.InputType);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.Input.InputValue);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.Input.TemperatureValue.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.Stability.Tolerance.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.Stability.RequiredSeconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.Stability.Seconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.NumberOfDecimals);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.READData.SetFollows);
                    sb.Append(" ");
                    // The TRUE and XDIFF blocks begin with a name token, while the READ and SENSOR
                    // blocks do not. That gives 9 + 10 + 9 + 10 block fields plus 3 trailing ones,
                    // so 41 tokens follow the type name.
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.Name != null ? ((LiveSensors)telegram).Value.TRUEData.Name.Replace(' ', '_') : "null");
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.ConvertToTemperature);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.Input.InputType);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.Input.InputValue);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.Input.TemperatureValue.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.Stability.Tolerance.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.Stability.RequiredSeconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.Stability.Seconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.NumberOfDecimals);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TRUEData.SetFollows);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.ConvertToTemperature);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.Input.InputType);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.Input.InputValue);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.Input.TemperatureValue.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.Stability.Tolerance.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.Stability.RequiredSeconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.Stability.Seconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.NumberOfDecimals);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SENSORData.SetFollows);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.Name != null ? ((LiveSensors)telegram).Value.XDIFFData.Name.Replace(' ', '_') : "null");
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.ConvertToTemperature);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.Input.InputType);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.Input.InputValue);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.Input.TemperatureValue.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.Stability.Tolerance.ToValue());
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.Stability.RequiredSeconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.Stability.Seconds);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.NumberOfDecimals);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.XDIFFData.SetFollows);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.SwitchData.IsClosed);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.NumberOfSetDecimals);
                    sb.Append(" ");
                    sb.Append(((LiveSensors)telegram).Value.TemperatureUnit);
				}else if (telegramType == typeof(SETTemperature)){
					// Only the value from ToValue is written, with no unit token after it.
					Temperature v = ((SETTemperature)telegram).Value;
					sb.Append(v.ToValue());
                }else if (telegramType == typeof(CalibratorDevice)){
                    // Twenty fields are written in this order. The factory limits come before the
                    // user limits, and each pair is max then min, matching the argument order of
                    // userminmaxsettemperature.
                    var v = ((CalibratorDevice)telegram).Value;
                    // The serial number has spaces turned into "_" so it remains one token, and
                    // prints "null" when absent.
                    sb.Append(v.Serial != null ? v.Serial.Replace(' ', '_') : "null");
                    sb.Append(" ");
                    sb.Append(v.ProtocolVersion);
                    sb.Append(" ");
                    sb.Append(v.ModelId);
                    sb.Append(" ");
                    sb.Append(v.CBSWVersion);
                    sb.Append(" ");
                    sb.Append(v.CBHWVersion);
                    sb.Append(" ");
                    sb.Append(v.Model);
                    sb.Append(" ");
                    sb.Append(v.ModelVariant);
                    sb.Append(" ");
                    sb.Append(v.HasSilentMode);
                    sb.Append(" ");
                    sb.Append(v.HasFPSC);
                    sb.Append(" ");
                    sb.Append(v.HasStirrer);
                    sb.Append(" ");
                    sb.Append(v.FactoryMinMaxSetTemperature.MaxTemperature.ToValue());
                    sb.Append(" ");
                    sb.Append(v.FactoryMinMaxSetTemperature.MinTemperature.ToValue());
                    sb.Append(" ");
                    sb.Append(v.MinMaxSetTemperature.MaxTemperature.ToValue());
                    sb.Append(" ");
                    sb.Append(v.MinMaxSetTemperature.MinTemperature.ToValue());
                    sb.Append(" ");
                    sb.Append(v.MainFreq);
                    sb.Append(" ");
                    sb.Append(v.MainFreqAccepted);
                    sb.Append(" ");
                    sb.Append(v.EnableReferenceInputBoardFailed);
                    sb.Append(" ");
                    sb.Append(v.EnableSensorInputBoardFailed);
                    sb.Append(" ");
                    sb.Append(v.IsReferenceInputBoardCalibrated);
                    sb.Append(" ");
                    sb.Append(v.IsSensorInputBoardCalibrated);
                }else if (telegramType == typeof(TemperatureUnit)){
                    var v = ((TemperatureUnit)telegram).Value;
                    // Appending an enum writes its member name, or a number when the value matches
                    // no member.
                    sb.Append(v);
                }else if (telegramType == typeof(NumberOfSetDecimals) || 
                          telegramType == typeof(NumberOfReadDecimals) || 
                          telegramType == typeof(NumberOfTrueDecimals) || 
                          telegramType == typeof(NumberOfSensorDecimals) || 
                          telegramType == typeof(StirrerSpeed)){
                    // These five types share the TelegramValue<int> cast. Each of them must really
                    // derive from TelegramValue<int>, or the cast throws.
                    int v = ((TelegramValue<int>)telegram).Value;
					sb.Append(v);
                }else if (telegramType == typeof(SlopeRate)){
                    TemperatureSpan v = ((SlopeRate)telegram).Value;
					sb.Append(v.ToValue());
                }else if (telegramType == typeof(StabilitySetup)){
                    var v = ((StabilitySetup)telegram).Value;
					// The fields follow the same order as the eight stabilitysetup arguments.
					// Appending a double uses the current culture, so a decimal-comma culture
					// prints "0,5", whereas the parser reads numbers with InvariantCulture.
					sb.Append(v.IREFStabilityTime);
                    sb.Append(" ");
                    sb.Append(v.IREFStabilityTolerance.ToValue());
                    sb.Append(" ");
                    sb.Append(v.IREFExtendedStabilityTime);
                    sb.Append(" ");
                    sb.Append(v.XREFStabilityTime);
                    sb.Append(" ");
                    sb.Append(v.XREFStabilityTolerance.ToValue());
                    sb.Append(" ");
                    sb.Append(v.SENSORStabilityTime);
                    sb.Append(" ");
                    sb.Append(v.SENSORStabilityTolerance.ToValue());
                    sb.Append(" ");
                    sb.Append(v.SENSORStabilityEnabled);
                }else if (telegramType == typeof(FactoryMinMaxSetTemperature) || 
                          telegramType == typeof(UserMinMaxSetTemperature)){
                    // Both limit types share one layout, with the maximum first, as in the set
                    // command.
                    sb.Append(((TelegramValue<MinMaxTemperatureInfo>)telegram).Value.MaxTemperature.ToValue());
                    sb.Append(" ");
                    sb.Append(((TelegramValue<MinMaxTemperatureInfo>)telegram).Value.MinTemperature.ToValue());
                }else if (telegramType == typeof(SibPort)){
					// The enum member name is written; setting it back with sibport accepts that
					// name in any case.
					sb.Append (((SibPort)telegram).Value);
                }else if (telegramType == typeof(SibTCPort)){
                    var v = ((SibTCPort)telegram).Value;
                    var sensorType = v.SensorType == null ? "null" : v.SensorType;
                    // The order is mode, manual temperature, sensor type, which is the same order
                    // sibtcport reads. A missing sensor type prints "null".
                    sb.AppendFormat("{0} {1} {2}",v.ColdJunction.Mode, v.ColdJunction.ManualTemp.ToValue(), sensorType);
                }else if (telegramType == typeof(SibRTDPort)){
                    var v = ((SibRTDPort)telegram).Value;
                    var sensorType = v.SensorType == null ? "null" : v.SensorType;
                    // Only the wire count and the sensor type are printed. The fixed measuring
                    // current and UseTrueOhm are not part of the reply.
                    sb.AppendFormat("{0} {1}", v.Config.Wires, sensorType);
                }else if (telegramType == typeof(SibVoltagePort)){
                    var v = ((SibVoltagePort)telegram).Value;
                    // The values appear in the same order that sibvoltageport reads them: low
                    // temperature, high temperature, low input, high input.
                    sb.AppendFormat("{0} {1} {2} {3}", 
                        v.Conversion.LowTemp.ToValue(), v.Conversion.HighTemp.ToValue(), 
                        v.Conversion.LowInput.Value, v.Conversion.HighInput.Value);
                }else if (telegramType == typeof(SibCurrentPort)){
                    var v = ((SibCurrentPort)telegram).Value;
                    // The layout is identical to the voltage port reply.
                    sb.AppendFormat("{0} {1} {2} {3}", 
                        v.Conversion.LowTemp.ToValue(), v.Conversion.HighTemp.ToValue(), 
                        v.Conversion.LowInput.Value, v.Conversion.HighInput.Value);
                }else if (telegramType == typeof(IsLoggedOn) || 
                          telegramType == typeof(UseExternalReferenceSensor) || 
                          telegramType == typeof(EnableSetFollowsXDIFF) || 
                          telegramType == typeof(EnableSetFollowsXREF) || 
                          telegramType == typeof(SensorConvertToTemperature) || 
                          telegramType == typeof(XRefConvertToTemperature)){
                    bool v = ((TelegramValue<bool>)telegram).Value;
                    // bool prints "True" or "False". bool.Parse accepts either case, so a reply
                    // value can be sent back unchanged in a set command.
                    sb.Append(v);
                }else if (telegramType == typeof(CalibrationDate) || 
                          telegramType == typeof(RIBCalibrationDate) || 
                          telegramType == typeof(SIBCalibrationDate)){
                    // The format has no time part, so the time of day is not shown.
                    DateTime v = ((TelegramValue<DateTime>)telegram).Value;
                    // The full month name depends on the current culture, e.g. "2020 March 05"
                    // under an English culture.
                    sb.Append(v.ToString("yyyy MMMM dd"));
                }else if (telegramType == typeof(RibXREFPort)){
                    PortRibXREFInfo v = ((RibXREFPort)telegram).Value;
                    // XREF layout: serial, max and min physical value, calibration date, initials
                    // and period, then optional coefficients.
                    sb.Append(v.Teds.SerialNumberExtended);
                    sb.Append(" ");
                    sb.Append(v.Teds.Sensor.MaxPhysVal);
                    sb.Append(" ");
                    sb.Append(v.Teds.Sensor.MinPhysVal);
                    sb.Append(" ");
                    // Uses the same culture-dependent date format as the calibration-date replies.
                    sb.Append(v.Teds.Sensor.CalDate.ToString("yyyy MMMM dd"));
                    sb.Append(" ");
                    // Trim removes padding from the initials. A null value here would throw.
                    sb.Append(v.Teds.Sensor.CalInitials.Trim());
                    sb.Append(" ");
                    sb.Append(v.Teds.Sensor.CalPeriod);
                    sb.Append(" ");
                    // Coefficients are printed only for RTD sensors with one of the two known
                    // coefficient types. Any other case ends the line after the calibration period
                    // and a trailing space.
                    if(v.Teds.Sensor.MapMeth == SensorTemplate.MapMethEnum.RTD) {
                        // This direct cast throws InvalidCastException if MapMeth says RTD but the
                        // object is not a SensorTemplateRtd.
                        SensorTemplateRtd template = (SensorTemplateRtd)v.Teds.Sensor;
                        // An exact type match is used, so a subclass of either coefficient type
                        // prints nothing.
                        if(template.Coef.GetType() == typeof(SensorTemplateRtd.RtdCoefCvD)) {
                            SensorTemplateRtd.RtdCoefCvD coef = template.Coef as SensorTemplateRtd.RtdCoefCvD;
                            // The class name is written as a token so a reader knows which
                            // coefficient list follows: four values for RtdCoefCvD, thirteen for
                            // RtdCoefIts90.
                            sb.Append(coef.GetType().Name);
                            sb.Append(" ");
                            sb.Append(coef.R0);
                            sb.Append(" ");
                            sb.Append(coef.A);
                            sb.Append(" ");
                            sb.Append(coef.B);
                            sb.Append(" ");
                            sb.Append(coef.C);
                        } else if(template.Coef.GetType() == typeof(SensorTemplateRtd.RtdCoefIts90)) {
                            SensorTemplateRtd.RtdCoefIts90 coef = template.Coef as SensorTemplateRtd.RtdCoefIts90;
                            // The class name comes first, then thirteen values from RTPW to W in
                            // the fixed order below.
                            sb.Append(coef.GetType().Name);
                            sb.Append(" ");
                            sb.Append(coef.RTPW);
                            sb.Append(" ");
                            sb.Append(coef.ALR);
                            sb.Append(" ");
                            sb.Append(coef.BLR);
                            sb.Append(" ");
                            sb.Append(coef.CLR);
                            sb.Append(" ");
                            sb.Append(coef.C2LR);
                            sb.Append(" ");
                            sb.Append(coef.C3LR);
                            sb.Append(" ");
                            sb.Append(coef.C4LR);
                            sb.Append(" ");
                            sb.Append(coef.C5LR);
                            sb.Append(" ");
                            sb.Append(coef.AHR);
                            sb.Append(" ");
                            sb.Append(coef.BHR);
                            sb.Append(" ");
                            sb.Append(coef.CHR);
                            sb.Append(" ");
                            sb.Append(coef.DHR);
                            sb.Append(" ");
                            sb.Append(coef.W);
                        }
                    }
                }else if (telegramType == typeof(RibXDIFFPort)){
                    PortRibXDIFFInfo v = ((RibXDIFFPort)telegram).Value;
                    // XDIFF layout: serial, max and min physical value, calibration date and
                    // period, then thermocouple fields when present.
                    sb.Append(v.Teds.SerialNumberExtended);
                    sb.Append(" ");
                    sb.Append(v.Teds.Sensor.MaxPhysVal);
                    sb.Append(" ");
                    sb.Append(v.Teds.Sensor.MinPhysVal);
                    sb.Append(" ");
                    sb.Append(v.Teds.Sensor.CalDate.ToString("yyyy MMMM dd"));
                    sb.Append(" ");
                    // Unlike the XREF branch, no calibration initials are printed here, so the two
                    // layouts differ by one field.
                    sb.Append(v.Teds.Sensor.CalPeriod);
                    sb.Append(" ");
                    // For any other mapping method, the line ends after the period and its
                    // trailing space.
                    if(v.Teds.Sensor.MapMeth == SensorTemplate.MapMethEnum.Thermocouple) {
                        // Thermocouple fields are printed only when the mapping method says
                        // thermocouple.
                        SensorTemplateTc template = v.Teds.Sensor as SensorTemplateTc;
                        // The "as" cast gives null for an object that is not a SensorTemplateTc,
                        // and reading Type then throws NullReferenceException.
                        sb.Append(template.Type);
                        sb.Append(" ");
                        sb.Append(template.TcCoefA);
                        sb.Append(" ");
                        sb.Append(template.TcCoefB);
                        sb.Append(" ");
                        sb.Append(template.TcCoefC);
                    }
                }
				// This closing bracket and newline are written for every GetResponse, including
				// those with no values.
				sb.AppendLine(">");
			}
			else if (telegram.TelegramType == TelegramCommandType.SetResponse)
			{
				// Set and call responses carry only the kind and the type name, with no value.
				sb.AppendFormat("<{0} {1}>{2}", TelegramCommandType.SetResponse.ToString(), telegramType.Name, Environment.NewLine);
			}
			else if (telegram.TelegramType == TelegramCommandType.CallResponse)
			{
				// A call response has the same value-less layout as a set response, e.g.
				// "<CallResponse LogOn>".
				sb.AppendFormat("<{0} {1}>{2}", TelegramCommandType.CallResponse.ToString(), telegramType.Name, Environment.NewLine);
			}
			// Request kinds and any other unmatched kind return an empty string rather than null.
			return sb.ToString();
		}
	}
}
