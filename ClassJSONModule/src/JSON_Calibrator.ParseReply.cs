/*
 * Turns a calibrator's raw reply bytes into a two-dimensional string table whose layout depends on
 * the command the caller says the reply answers. The bytes are decoded as ASCII. An empty result
 * is logged and thrown. Replies containing "not found" or "EVENT" are reduced to a one-row marker.
 * Otherwise a switch on commandid deserializes the text with Json.NET into a reply class and
 * copies its fields into fixed rows of column 1. Some cases parse the text again as a JObject to
 * see which blocks exist, or pick a reply shape by text length or substring. Device decimal points
 * are rewritten to the current culture's separator, and the two work-order cases also save JSON
 * files under WoPath.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ClassJSONModule
{
	/// <summary>
	///      Parses JSON replies and handles all receiving data from a connected calibrator
	/// </summary>
	internal partial class JSON_Calibrator : ZalmerioCalibrator
	{
		/// <summary>
		///      Parses the incoming JSON telegram and formats the correct reply
		/// </summary>
		/// <input>
		///      byte[] recievedData  : Received reply data from a calibrator
		/// </input>
		/// <output>
		///      string[,] parsedData : Receiced Data are returned But the data are not needed.
		/// </output>
		public override void ParseJSonTelegramData(byte[] recievedData, out string[,] parsedData, JSON_COMMANDS commandid)
		{             
			// The current culture's decimal separator, "," or ".", goes into every Replace(".",
			// editString) below. Device text that uses "." becomes "23,45" on a comma locale and
			// stays "23.45" on a dot locale.
			string    editString = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;      //   locale setting character , or . for under decimal point
			// NumberFormatInfo's parameterless constructor gives a writable, culture-independent
			// instance. Only its decimal separator is changed on the next line, so group
			// separators, signs and other symbols keep invariant defaults when Error values are
			// formatted with it.
			NumberFormatInfo nfi = new NumberFormatInfo();
			// This format info carries only the culture's decimal separator. It is used just for
			// the regulator Error values, so they match the strings rewritten with editString.
			nfi.NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;	// locale setting character , or . for under decimal point

			// The initial empty value is replaced at once. Encoding.ASCII turns each byte into one
			// character and maps bytes above 0x7F to '?', so a non-ASCII character in a reply
			// arrives as '?' in every string copied below.
			string data = string.Empty;
			// Convert the message from bytes to a string
			data = Encoding.ASCII.GetString(recievedData);
			// An empty reply is treated as a timeout. It is logged, then thrown, so no parsedData
			// is produced and the caller must handle the exception.
			if (data == string.Empty)
			{
				// The log entry is written before the throw, so the missing reply is recorded
				// whatever the caller then does with the exception.
				LogManager.Instance.WriteLog("No Reply - Possible timeout from calibrator: ");
				// A base Exception with a fixed message is thrown, so callers can only tell this
				// case apart by catching Exception or by the message text.
				throw new Exception("No reply from calibrator. + Exception.");
			}

		   // These substring checks run on the raw text before any deserialization. Any reply
		   // containing "not found" or "EVENT" anywhere, even inside a value, is reported this way
		   // whatever commandid was. "not found" is tested first, so it wins when both appear.
		   if (data.Contains("not found"))
			 {
				// Result is in column 1 of row 0. Column 0 is left null here and in almost every
				// case below.
				parsedData = new string[1, 2];
				// Contains is an ordinal, case-sensitive test, so "Not Found" in another case does
				// not match. A caller expecting a command's normal row count, such as 28 for
				// CalibratorInfo, gets a one-row array here and must check this marker first.
				parsedData[0, 1] = "unknown cmnd";
			 }
			else if (data.Contains("EVENT"))
			 {
				 parsedData = new string[1, 2];
				 // The event text itself is not deserialized or kept. Only the marker reaches the
				 // caller, and the reply is not parsed as an answer to commandid.
				 parsedData[0, 1] = "EVENT";
			 }
          else
          {
            // Each case fixes the row count and row order of parsedData. Callers read values by
            // row index, so inserting, removing or reordering rows changes what every later row
            // means to them.
            switch(commandid)
            {
                // Every case below assigns parsedData before it breaks, or throws, so the out
                // parameter is always set on a normal return. Json.NET ignores reply properties
                // that have no matching member under its default settings, so extra device fields
                // never cause an error here.
                case JSON_COMMANDS.Identify:
                {
					// The new instance is replaced at once by the deserialized one.
					// DeserializeObject throws on malformed JSON, and that exception leaves this
					// method.
					JSonIdentify idN = new JSonIdentify();
					// Rows are model, serial number, software version and CB software version. A
					// reply that lacks one of these fields leaves it null, and TrimEnd on that
					// null throws NullReferenceException out of the method.
					idN = JsonConvert.DeserializeObject<JSonIdentify>(data);
					parsedData = new string[4, 2];
					// Fields read from fixed-width device storage can carry trailing NUL
					// characters. TrimEnd strips only those, at the end of the string.
					parsedData[0, 1] = idN.Model.TrimEnd("\0".ToCharArray());
					parsedData[1, 1] = idN.SerialNumber.TrimEnd("\0".ToCharArray());
					parsedData[2, 1] = idN.SWVersion.TrimEnd("\0".ToCharArray());
					parsedData[3, 1] = idN.CBSWVersion.TrimEnd("\0".ToCharArray());
					break;

                }
                // LogOn, LogOff and Save all answer with the same CallResponse shape, so they
                // share one parse.
                case JSON_COMMANDS.LogOn:
                case JSON_COMMANDS.LogOff:
                case JSON_COMMANDS.Save:
                {
					// The row holds the CallResponse text as received. A negative or failure
					// answer from the device comes back as text in row 0 and is not turned into an
					// exception here.
					JSonCallResponse idCallResponse = new JSonCallResponse();
					idCallResponse = JsonConvert.DeserializeObject<JSonCallResponse>(data);

					parsedData = new string[1,2];
					parsedData[0, 1] = idCallResponse.CallResponse;
					break;
				}
                case JSON_COMMANDS.IsLoggedOn:
                {
					// Row 0 gets the ToString form of IsLoggedOn, not the raw JSON token, so
					// callers must compare against that form.
					LoggedOn loggeonData = new LoggedOn();
					loggeonData = JsonConvert.DeserializeObject<LoggedOn>(data);

					parsedData = new string[1, 2];
					parsedData[0, 1] = loggeonData.IsLoggedOn.ToString();
					break;

				}
                // GetMode returns the mode name exactly as the device sent it. It is not checked
                // against any known list here.
                case JSON_COMMANDS.GetMode:
                {
					JSonMode idMode = new JSonMode();
					idMode = JsonConvert.DeserializeObject<JSonMode>(data);

					parsedData = new string[1, 2];
					parsedData[0, 1] = idMode.Mode;
					break;
				}
                case JSON_COMMANDS.CalibratorInfo:
                {
					// A JSON null reply leaves idDeviceInfo null, so the first row assignment
					// throws NullReferenceException. The same holds for every case below that
					// dereferences without a null check.
					JSONDeviceInfo idDeviceInfo = new JSONDeviceInfo();
					idDeviceInfo = JsonConvert.DeserializeObject<JSONDeviceInfo>(data);

					// 28 rows in a fixed order: identity and versions in rows 0-10, feature flags
					// in 11-13, then value/unit pairs for factory and user min/max set temperature
					// in 14-21, then mains and board status in 22-27.
					parsedData = new string[28, 2];
					// Row 0 is the serial number with no TrimEnd. Any trailing NUL characters are
					// kept, unlike the Identify case.
					parsedData[0, 1] = idDeviceInfo.SerialNumber;
					// ProtocolVersion is formatted with the current culture, so a fractional
					// version shows the local decimal separator.
					parsedData[1, 1] = idDeviceInfo.ProtocolVersion.ToString(CultureInfo.CurrentCulture);
					parsedData[2, 1] = idDeviceInfo.SWVersion;
					parsedData[3, 1] = idDeviceInfo.HWVersion.ToString();
					parsedData[4, 1] = idDeviceInfo.ModelId.ToString();
					parsedData[5, 1] = idDeviceInfo.Model;
					parsedData[6, 1] = idDeviceInfo.ModelVariant;
					parsedData[7, 1] = idDeviceInfo.CBSWVersion;
					parsedData[8, 1] = idDeviceInfo.CBHWVersion.ToString();
					parsedData[9, 1] = idDeviceInfo.RIBHWVersion.ToString();
					parsedData[10, 1] = idDeviceInfo.SIBHWVersion.ToString();
					// Rows 11-13 hold the ToString form of the three feature flags, in the order
					// silent mode, stirrer, FPSC.
					parsedData[11, 1] = idDeviceInfo.HasSilentMode.ToString();
					parsedData[12, 1] = idDeviceInfo.HasStirrer.ToString();
					parsedData[13, 1] = idDeviceInfo.HasFPSC.ToString();
					// Temperatures are kept as the device's value strings. No culture conversion
					// is applied here, unlike the port cases further down.
					parsedData[14, 1] = idDeviceInfo.FactoryMinSetTemperature.Value;
					parsedData[15, 1] = idDeviceInfo.FactoryMinSetTemperature.Unit;
					parsedData[16, 1] = idDeviceInfo.FactoryMaxSetTemperature.Value;
					parsedData[17, 1] = idDeviceInfo.FactoryMaxSetTemperature.Unit;
					parsedData[18, 1] = idDeviceInfo.MinSetTemperature.Value;
					parsedData[19, 1] = idDeviceInfo.MinSetTemperature.Unit;
					parsedData[20, 1] = idDeviceInfo.MaxSetTemperature.Value;
					parsedData[21, 1] = idDeviceInfo.MaxSetTemperature.Unit;
					// Rows 22-27 hold mains frequency, whether it was accepted, the two board
					// enable-failure flags, and the two board calibration flags, reference board
					// before sensor board each time.
					parsedData[22, 1] = idDeviceInfo.MainsFrequency.ToString();
					parsedData[23, 1] = idDeviceInfo.MainsFrequencyAccepted.ToString();
					parsedData[24, 1] = idDeviceInfo.EnableReferenceInputBoardFailed.ToString();
					parsedData[25, 1] = idDeviceInfo.EnableSensorInputBoardFailed.ToString();
					parsedData[26, 1] = idDeviceInfo.IsReferenceInputBoardCalibrated.ToString();
					parsedData[27, 1] = idDeviceInfo.IsSensorInputBoardCalibrated.ToString();
					break;
				}
                case JSON_COMMANDS.LiveSensors:
				{
					// LiveSensors has no raw-input rows, unlike InternalReadings. Each group lists
					// name, conversion flag, input type, input value and unit, then temperature
					// value and unit, before any stability or decimal rows.
					JSONLiveSensors idLiveSensors = new JSONLiveSensors();
					idLiveSensors = JsonConvert.DeserializeObject<JSONLiveSensors>(data);

					// 70 rows in fixed groups: READ in 0-7, TRUE in 8-20, SENSOR1 in 21-38,
					// SENSOR2 in 39-56, XDIFF in 57-68, and NumberOfSetDecimals in 69.
					parsedData = new string[70, 2];
					// Every block is dereferenced without a presence check. If a reply lacks READ,
					// TRUE, SENSOR1, SENSOR2 or XDIFF, a NullReferenceException leaves the method.
					parsedData[0, 1] = idLiveSensors.READ.Name;
					// ConvertToTemperature is stored as its ToString form. The same pattern is
					// used for every group's conversion flag in this case.
					parsedData[1, 1] = idLiveSensors.READ.ConvertToTemperature.ToString();
					parsedData[2, 1] = idLiveSensors.READ.Input.Inputtype;
					parsedData[3, 1] = idLiveSensors.READ.Input.inputvalue.Value;
					parsedData[4, 1] = idLiveSensors.READ.Input.inputvalue.Unit;
					parsedData[5, 1] = idLiveSensors.READ.Input.TemperatureValue.Value;
					parsedData[6, 1] = idLiveSensors.READ.Input.TemperatureValue.Unit;
					parsedData[7, 1] = idLiveSensors.READ.NumberOfDecimals.ToString();
					// The TRUE group extends READ's eight-row pattern with stability tolerance,
					// unit, required and elapsed seconds in rows 15-18, decimals in 19 and
					// SetFollows in 20.
					parsedData[8, 1] = idLiveSensors.TRUE.Name;
					parsedData[9, 1] = idLiveSensors.TRUE.ConvertToTemperature.ToString();
					parsedData[10, 1] = idLiveSensors.TRUE.Input.Inputtype;
					parsedData[11, 1] = idLiveSensors.TRUE.Input.inputvalue.Value;
					parsedData[12, 1] = idLiveSensors.TRUE.Input.inputvalue.Unit;
					parsedData[13, 1] = idLiveSensors.TRUE.Input.TemperatureValue.Value;
					parsedData[14, 1] = idLiveSensors.TRUE.Input.TemperatureValue.Unit;
					parsedData[15, 1] = idLiveSensors.TRUE.Stability.Tolerance.Value;
					parsedData[16, 1] = idLiveSensors.TRUE.Stability.Tolerance.Unit;
					parsedData[17, 1] = idLiveSensors.TRUE.Stability.RequiredSeconds.ToString();
					parsedData[18, 1] = idLiveSensors.TRUE.Stability.Seconds.ToString();
					parsedData[19, 1] = idLiveSensors.TRUE.NumberOfDecimals.ToString();
					parsedData[20, 1] = idLiveSensors.TRUE.SetFollows.ToString();
					// SENSOR1 adds cold-junction rows 28-32 after its temperature rows, then
					// stability in 33-36, decimals in 37 and the switch value in 38.
					parsedData[21, 1] = idLiveSensors.SENSOR1.Name;
					parsedData[22, 1] = idLiveSensors.SENSOR1.ConvertToTemperature.ToString();
					parsedData[23, 1] = idLiveSensors.SENSOR1.Input.Inputtype;
					parsedData[24, 1] = idLiveSensors.SENSOR1.Input.inputvalue.Value;
					parsedData[25, 1] = idLiveSensors.SENSOR1.Input.inputvalue.Unit;
					parsedData[26, 1] = idLiveSensors.SENSOR1.Input.TemperatureValue.Value;
					parsedData[27, 1] = idLiveSensors.SENSOR1.Input.TemperatureValue.Unit;
					parsedData[28, 1] = idLiveSensors.SENSOR1.CJOhms.Inputtype;
					parsedData[29, 1] = idLiveSensors.SENSOR1.CJOhms.inputvalue.Value;
					parsedData[30, 1] = idLiveSensors.SENSOR1.CJOhms.inputvalue.Unit;
					parsedData[31, 1] = idLiveSensors.SENSOR1.CJOhms.TemperatureValue.Value;
					parsedData[32, 1] = idLiveSensors.SENSOR1.CJOhms.TemperatureValue.Unit;
					parsedData[33, 1] = idLiveSensors.SENSOR1.stability.Tolerance.Value;
					parsedData[34, 1] = idLiveSensors.SENSOR1.stability.Tolerance.Unit;
					parsedData[35, 1] = idLiveSensors.SENSOR1.stability.RequiredSeconds.ToString();
					parsedData[36, 1] = idLiveSensors.SENSOR1.stability.Seconds.ToString();
					parsedData[37, 1] = idLiveSensors.SENSOR1.NumberOfDecimals.ToString();
					// SwitchValue is read whatever the input type is, unlike InternalReadings,
					// which reads it only for SENS_Switch.
					parsedData[38, 1] = idLiveSensors.SENSOR1.Input.SwitchValue.Value;
					// SENSOR2 mirrors SENSOR1 at an offset of 18. For example, SENSOR1's name in
					// row 21 matches row 39 here, and its switch value in row 38 matches row 56.
					parsedData[39, 1] = idLiveSensors.SENSOR2.Name;
					parsedData[40, 1] = idLiveSensors.SENSOR2.ConvertToTemperature.ToString();
					parsedData[41, 1] = idLiveSensors.SENSOR2.Input.Inputtype;
					parsedData[42, 1] = idLiveSensors.SENSOR2.Input.inputvalue.Value;
					parsedData[43, 1] = idLiveSensors.SENSOR2.Input.inputvalue.Unit;
					parsedData[44, 1] = idLiveSensors.SENSOR2.Input.TemperatureValue.Value;
					parsedData[45, 1] = idLiveSensors.SENSOR2.Input.TemperatureValue.Unit;
					parsedData[46, 1] = idLiveSensors.SENSOR2.CJOhms.Inputtype;
					parsedData[47, 1] = idLiveSensors.SENSOR2.CJOhms.inputvalue.Value;
					parsedData[48, 1] = idLiveSensors.SENSOR2.CJOhms.inputvalue.Unit;
					parsedData[49, 1] = idLiveSensors.SENSOR2.CJOhms.TemperatureValue.Value;
					parsedData[50, 1] = idLiveSensors.SENSOR2.CJOhms.TemperatureValue.Unit;
					// Unlike SENSOR1's rows, these call ToString on the tolerance value and unit,
					// which throws on a null value instead of storing null.
					parsedData[51, 1] = idLiveSensors.SENSOR2.stability.Tolerance.Value.ToString();
					parsedData[52, 1] = idLiveSensors.SENSOR2.stability.Tolerance.Unit.ToString();
					parsedData[53, 1] = idLiveSensors.SENSOR2.stability.RequiredSeconds.ToString();
					parsedData[54, 1] = idLiveSensors.SENSOR2.stability.Seconds.ToString();
					parsedData[55, 1] = idLiveSensors.SENSOR2.NumberOfDecimals.ToString();
					parsedData[56, 1] = idLiveSensors.SENSOR2.Input.SwitchValue.Value;
					// The XDIFF group has no cold-junction or switch rows. Its rows 57-68 follow
					// the TRUE pattern without SetFollows.
					parsedData[57, 1] = idLiveSensors.XDIFF.Name;
					parsedData[58, 1] = idLiveSensors.XDIFF.ConvertToTemperature.ToString();
					parsedData[59, 1] = idLiveSensors.XDIFF.Input.Inputtype;
					parsedData[60, 1] = idLiveSensors.XDIFF.Input.inputvalue.Value.ToString();
					parsedData[61, 1] = idLiveSensors.XDIFF.Input.inputvalue.Unit;
					parsedData[62, 1] = idLiveSensors.XDIFF.Input.TemperatureValue.Value;
					parsedData[63, 1] = idLiveSensors.XDIFF.Input.TemperatureValue.Unit;
					parsedData[64, 1] = idLiveSensors.XDIFF.Stability.Tolerance.Value.ToString();
					parsedData[65, 1] = idLiveSensors.XDIFF.Stability.Tolerance.Unit.ToString();
					// The XDIFF RequiredSeconds row is always "0" and is not taken from the reply.
					// It keeps XDIFF's stability rows the same shape as the TRUE and SENSOR
					// groups.
					parsedData[66, 1] = "0";
					parsedData[67, 1] = idLiveSensors.XDIFF.Stability.Seconds.ToString();
					parsedData[68, 1] = idLiveSensors.XDIFF.NumberOfDecimals.ToString();
					// Row 69 is a top-level value of the reply, not part of any sensor group.
					parsedData[69, 1] = idLiveSensors.NumberOfSetDecimals.ToString();
					break;
					
				}
				case JSON_COMMANDS.InternalReadings:
				{
					// The reply is parsed twice. The JObject is used only to test which top-level
					// blocks exist. The typed object leaves absent blocks null, and touching them
					// would throw.
					JObject internRead = JObject.Parse(data);


					// The typed object supplies the values. The JObject above only decides which
					// blocks are read. A reply whose top level is not a JSON object fails at
					// JObject.Parse, before this line.
					JSONInterReadingsClass interRread = new JSONInterReadingsClass();
					interRread = JsonConvert.DeserializeObject<JSONInterReadingsClass>(data);

					// One token variable is reused for every block test. Each SelectToken call
					// overwrites it, so no test depends on an earlier one.
					JToken token = null;			

					// 115 fixed rows. A block missing from the reply leaves its rows null, so
					// callers must accept null as "not reported".
					parsedData = new string[115, 2];

					// SelectToken looks up the top-level property by name and returns null when it
					// is absent.
					token = internRead.SelectToken("READ");
					if (token != null)
					{
						// READ occupies rows 0-10. Row 10 is the average temperature.
						parsedData[0, 1] = interRread.READ.Name;
						// Unlike LiveSensors, each InternalReadings block also reports the raw
						// input value and unit, which shifts every later row of the block by two.
						parsedData[1, 1] = interRread.READ.ConvertToTemperature.ToString();
						parsedData[2, 1] = interRread.READ.Input.Inputtype;
						parsedData[3, 1] = interRread.READ.Input.InputValue.Value;
						parsedData[4, 1] = interRread.READ.Input.InputValue.Unit;
						// Rows 5-6 are the raw input value and unit, between the converted input
						// value in rows 3-4 and the temperature in rows 7-8.
						parsedData[5, 1] = interRread.READ.Input.InputRaw.Value;
						parsedData[6, 1] = interRread.READ.Input.InputRaw.Unit;
						parsedData[7, 1] = interRread.READ.Input.TemperatureValue.Value;
						parsedData[8, 1] = interRread.READ.Input.TemperatureValue.Unit;
						parsedData[9, 1] = interRread.READ.NumberOfDecimals.ToString();
						parsedData[10, 1] = interRread.READ.Input.AverageTemperature.Value;
					}

					token = internRead.SelectToken("TRUE");
					if (token != null)
					{
						// TRUE occupies rows 11-25.
						parsedData[11, 1] = interRread.TRUE.Name;
						parsedData[12, 1] = interRread.TRUE.ConvertToTemperature.ToString();
						// Rows 13-19 follow READ's rows 2-8 in the same order: input type, input
						// value and unit, raw value and unit, temperature value and unit.
						parsedData[13, 1] = interRread.TRUE.input.Inputtype;
						parsedData[14, 1] = interRread.TRUE.input.InputValue.Value;
						parsedData[15, 1] = interRread.TRUE.input.InputValue.Unit;
						parsedData[16, 1] = interRread.TRUE.input.InputRaw.Value;
						parsedData[17, 1] = interRread.TRUE.input.InputRaw.Unit;
						parsedData[18, 1] = interRread.TRUE.input.TemperatureValue.Value;
						parsedData[19, 1] = interRread.TRUE.input.TemperatureValue.Unit;
						parsedData[20, 1] = interRread.TRUE.NumberOfDecimals.ToString();
						// Rows 21-24 are the TRUE stability settings: tolerance value, tolerance
						// unit, required seconds and elapsed seconds.
						parsedData[21, 1] = interRread.TRUE.stability.Tolerance.Value;
						parsedData[22, 1] = interRread.TRUE.stability.Tolerance.Unit;
						parsedData[23, 1] = interRread.TRUE.stability.RequiredSeconds.ToString();
						parsedData[24, 1] = interRread.TRUE.stability.Seconds.ToString();
						parsedData[25, 1] = interRread.TRUE.SetFollows.ToString();
					}

					token = internRead.SelectToken("SENSOR1");
					if (token != null)
					{
						// SENSOR1 occupies rows 26-47. Rows 40-46 are its cold-junction resistance
						// data.
						parsedData[26, 1] = interRread.SENSOR1.Name;
						// A SENSOR1 block with no Input, CJOhms or stability object still throws
						// NullReferenceException, because only the block itself is checked for
						// presence.
						parsedData[27, 1] = interRread.SENSOR1.ConvertToTemperature.ToString();
						parsedData[28, 1] = interRread.SENSOR1.Input.Inputtype;
						parsedData[29, 1] = interRread.SENSOR1.Input.InputValue.Value;
						parsedData[30, 1] = interRread.SENSOR1.Input.InputValue.Unit;
						parsedData[31, 1] = interRread.SENSOR1.Input.InputRaw.Value;
						parsedData[32, 1] = interRread.SENSOR1.Input.InputRaw.Unit;
						parsedData[33, 1] = interRread.SENSOR1.Input.TemperatureValue.Value;
						parsedData[34, 1] = interRread.SENSOR1.Input.TemperatureValue.Unit;
						parsedData[35, 1] = interRread.SENSOR1.NumberOfDecimals.ToString();
						parsedData[36, 1] = interRread.SENSOR1.stability.Tolerance.Value;
						parsedData[37, 1] = interRread.SENSOR1.stability.Tolerance.Unit;
						parsedData[38, 1] = interRread.SENSOR1.stability.RequiredSeconds.ToString();
						parsedData[39, 1] = interRread.SENSOR1.stability.Seconds.ToString();

						// Cold-junction rows list input type, input value and unit, raw value and
						// unit, and temperature value and unit. They have no ADC rows.
						parsedData[40, 1] = interRread.SENSOR1.CJOhms.Inputtype;
						parsedData[41, 1] = interRread.SENSOR1.CJOhms.InputValue.Value;
						parsedData[42, 1] = interRread.SENSOR1.CJOhms.InputValue.Unit;
						parsedData[43, 1] = interRread.SENSOR1.CJOhms.InputRaw.Value;
						parsedData[44, 1] = interRread.SENSOR1.CJOhms.InputRaw.Unit;
						parsedData[45, 1] = interRread.SENSOR1.CJOhms.TemperatureValue.Value;
						parsedData[46, 1] = interRread.SENSOR1.CJOhms.TemperatureValue.Unit;

						// SwitchValue is only read for the "SENS_Switch" input type, so row 47
						// stays null for every other type.
						if (interRread.SENSOR1.Input.Inputtype == "SENS_Switch") parsedData[47, 1] = interRread.SENSOR1.Input.SwitchValue.Value;
					}
					token = internRead.SelectToken("SENSOR2");
					if (token != null)
					{
						// SENSOR2 occupies rows 48-69, in the same order as SENSOR1.
						parsedData[48, 1] = interRread.SENSOR2.Name;
						// For example, SENSOR1's input value in row 29 corresponds to row 51 here,
						// and SENSOR1's cold-junction type in row 40 to row 62.
						parsedData[49, 1] = interRread.SENSOR2.ConvertToTemperature.ToString();
						parsedData[50, 1] = interRread.SENSOR2.Input.Inputtype;
						parsedData[51, 1] = interRread.SENSOR2.Input.InputValue.Value;
						parsedData[52, 1] = interRread.SENSOR2.Input.InputValue.Unit;
						parsedData[53, 1] = interRread.SENSOR2.Input.InputRaw.Value;
						parsedData[54, 1] = interRread.SENSOR2.Input.InputRaw.Unit;
						parsedData[55, 1] = interRread.SENSOR2.Input.TemperatureValue.Value;
						parsedData[56, 1] = interRread.SENSOR2.Input.TemperatureValue.Unit;
						parsedData[57, 1] = interRread.SENSOR2.NumberOfDecimals.ToString();
						parsedData[58, 1] = interRread.SENSOR2.stability.Tolerance.Value;
						parsedData[59, 1] = interRread.SENSOR2.stability.Tolerance.Unit;
						parsedData[60, 1] = interRread.SENSOR2.stability.RequiredSeconds.ToString();
						parsedData[61, 1] = interRread.SENSOR2.stability.Seconds.ToString();
						parsedData[62, 1] = interRread.SENSOR2.CJOhms.Inputtype;
						parsedData[63, 1] = interRread.SENSOR2.CJOhms.InputValue.Value;
						parsedData[64, 1] = interRread.SENSOR2.CJOhms.InputValue.Unit;
						parsedData[65, 1] = interRread.SENSOR2.CJOhms.InputRaw.Value;
						parsedData[66, 1] = interRread.SENSOR2.CJOhms.InputRaw.Unit;
						parsedData[67, 1] = interRread.SENSOR2.CJOhms.TemperatureValue.Value;
						parsedData[68, 1] = interRread.SENSOR2.CJOhms.TemperatureValue.Unit;
						// As for SENSOR1, row 69 is filled only for a "SENS_Switch" input.
						if (interRread.SENSOR2.Input.Inputtype == "SENS_Switch") parsedData[69, 1] = interRread.SENSOR2.Input.SwitchValue.Value;
					}
					token = internRead.SelectToken("XDIFF");
					if (token != null)
					{
                    
                    // XDIFF occupies rows 70-84.
                    parsedData[70, 1] = interRread.XDIFF.Name;
                    // XDIFF has the raw rows like the other blocks, but no cold-junction rows. Its
                    // SetFollows lands in row 84, after the stability rows.
                    parsedData[71, 1] = interRread.XDIFF.ConvertToTemperature.ToString();
                    parsedData[72, 1] = interRread.XDIFF.Input.Inputtype;
                    parsedData[73, 1] = interRread.XDIFF.Input.InputValue.Value;
                    parsedData[74, 1] = interRread.XDIFF.Input.InputValue.Unit;
                    parsedData[75, 1] = interRread.XDIFF.Input.InputRaw.Value;
                    parsedData[76, 1] = interRread.XDIFF.Input.InputRaw.Unit;
                    parsedData[77, 1] = interRread.XDIFF.Input.TemperatureValue.Value;
                    parsedData[78, 1] = interRread.XDIFF.Input.TemperatureValue.Unit;
                    parsedData[79, 1] = interRread.XDIFF.NumberOfDecimals.ToString();
					parsedData[80, 1] = interRread.XDIFF.stability.Tolerance.Value.ToString();
					parsedData[81, 1] = interRread.XDIFF.stability.Tolerance.Unit.ToString();
					// RequiredSeconds for XDIFF is always "0" and is not read from the reply,
					// matching the LiveSensors layout.
					parsedData[82, 1] = "0";
					parsedData[83, 1] = interRread.XDIFF.stability.Seconds.ToString();
					parsedData[84, 1] = interRread.XDIFF.SetFollows.ToString();

					}

				    token = internRead.SelectToken("TC1");
				    if (token != null)
				    {
					    // TC1 occupies rows 85-94. It has no stability or cold-junction rows.
					    parsedData[85, 1] = interRread.TC1.Name;
					    parsedData[86, 1] = interRread.TC1.ConvertToTemperature.ToString();
					    // TC1, TC2 and CBAMBIENT each use the same ten-row pattern: name,
					    // conversion flag, input type, input value and unit, raw value and unit,
					    // temperature value and unit, decimals.
					    parsedData[87, 1] = interRread.TC1.Input.Inputtype;
					    parsedData[88, 1] = interRread.TC1.Input.InputValue.Value;
					    parsedData[89, 1] = interRread.TC1.Input.InputValue.Unit;
                    parsedData[90, 1] = interRread.TC1.Input.InputRaw.Value;
                    parsedData[91, 1] = interRread.TC1.Input.InputRaw.Unit;
                    parsedData[92, 1] = interRread.TC1.Input.TemperatureValue.Value;
                    parsedData[93, 1] = interRread.TC1.Input.TemperatureValue.Unit;
					    parsedData[94, 1] = interRread.TC1.NumberOfDecimals.ToString();
				    }

				    // TC2 is TC1's layout shifted by ten rows. For example, TC1's temperature
				    // value in row 92 corresponds to row 102 here.
				    token = internRead.SelectToken("TC2");
				    if (token != null)
				    {
					    // TC2 occupies rows 95-104.
					    parsedData[95, 1] = interRread.TC2.Name;
					    parsedData[96, 1] = interRread.TC2.ConvertToTemperature.ToString();
					    parsedData[97, 1] = interRread.TC2.Input.Inputtype;
					    parsedData[98, 1] = interRread.TC2.Input.InputValue.Value;
					    parsedData[99, 1] = interRread.TC2.Input.InputValue.Unit;
                    parsedData[100, 1] = interRread.TC2.Input.InputRaw.Value;
                    parsedData[101, 1] = interRread.TC2.Input.InputRaw.Unit;
                    parsedData[102, 1] = interRread.TC2.Input.TemperatureValue.Value;
                    parsedData[103, 1] = interRread.TC2.Input.TemperatureValue.Unit;
					    parsedData[104, 1] = interRread.TC2.NumberOfDecimals.ToString();
				    }

				    token = internRead.SelectToken("CBAMBIENT");
				    if (token != null)
				    {
					    // CBAMBIENT occupies rows 105-114.
					    parsedData[105, 1] = interRread.CBAMBIENT.Name;
					    parsedData[106, 1] = interRread.CBAMBIENT.ConvertToTemperature.ToString();
					    parsedData[107, 1] = interRread.CBAMBIENT.Input.Inputtype;
					    parsedData[108, 1] = interRread.CBAMBIENT.Input.InputValue.Value;
					    parsedData[109, 1] = interRread.CBAMBIENT.Input.InputValue.Unit;
                    parsedData[110, 1] = interRread.CBAMBIENT.Input.InputRaw.Value;
                    parsedData[111, 1] = interRread.CBAMBIENT.Input.InputRaw.Unit;
                    parsedData[112, 1] = interRread.CBAMBIENT.Input.TemperatureValue.Value;
                    parsedData[113, 1] = interRread.CBAMBIENT.Input.TemperatureValue.Unit;
					    parsedData[114, 1] = interRread.CBAMBIENT.NumberOfDecimals.ToString();
				    }

				    // Absent blocks never throw in this case, so an empty JSON object {} returns
				    // all 115 rows null.
				    break;
				}
                // The serial number is returned as sent. Unlike Identify and the port cases, no
                // trailing NUL characters are trimmed.
                case JSON_COMMANDS.GetSerialNumber:
				{
					JSonSerialNo idSerialNo = new JSonSerialNo();
					idSerialNo = JsonConvert.DeserializeObject<JSonSerialNo>(data);

					parsedData = new string[1,2];
					parsedData[0, 1] = idSerialNo.SerialNumber;
					break;

				}
                case JSON_COMMANDS.SetSerialNumber:
				{
					// Write and set commands answer with a SetResponse string, and only that
					// status reaches the caller.
					JSonSetResponse idSetResponse = new JSonSetResponse();
					idSetResponse = JsonConvert.DeserializeObject<JSonSetResponse>(data);

					parsedData = new string[1,2];
					parsedData[0, 1] = idSetResponse.SetResponse;
					break;

				}
                case JSON_COMMANDS.GetSetTemp:
                {
					JSonGetSetTemp idGetSetTemp = new JSonGetSetTemp();
					idGetSetTemp = JsonConvert.DeserializeObject<JSonGetSetTemp>(data);

					parsedData = new string[2,2];
					// Rows are the set temperature value and its unit. The value is not rewritten
					// to the local decimal separator.
					parsedData[0, 1] = idGetSetTemp.SetTemperature.Value.ToString();
					parsedData[1, 1] = idGetSetTemp.SetTemperature.Unit;

					break;
				}
                case JSON_COMMANDS.WriteSetTemp:
				{
					JSonSetResponse idSetResponse = new JSonSetResponse();
					idSetResponse = JsonConvert.DeserializeObject<JSonSetResponse>(data);

					parsedData = new string[1, 2];
					parsedData[0, 1] = idSetResponse.SetResponse;
					break;

				}
				// Row 0 is the temperature unit text as sent by the device.
				case JSON_COMMANDS.GetTempUnit:
				{
					JSonGetTempUnit idTempUnit = new JSonGetTempUnit();
					idTempUnit = JsonConvert.DeserializeObject<JSonGetTempUnit>(data);

					parsedData = new string[1, 2];
					parsedData[0, 1] = idTempUnit.unit;
					break;

				}
				case JSON_COMMANDS.ReadFactoryMinMaxTemperature:
				{
                    JSonGetJSonFactoryDefaults  idFactory = new JSonGetJSonFactoryDefaults ();
                    idFactory = JsonConvert.DeserializeObject<JSonGetJSonFactoryDefaults>(data);

					parsedData = new string[4, 2];
					// Rows 0-3 are factory minimum value and unit, then factory maximum value and
					// unit. Values keep the device's decimal point.
					parsedData[0, 1] = idFactory.FactoryMinSetTemperature.Value;
					parsedData[1, 1] = idFactory.FactoryMinSetTemperature.Unit;
					parsedData[2, 1] = idFactory.FactoryMaxSetTemperature.Value;
					parsedData[3, 1] = idFactory.FactoryMaxSetTemperature.Unit;
					break;

				}
				case JSON_COMMANDS.GetResolution:
                {
					// The typed object supplies the values, but a key's presence is decided only
					// by the JObject parse below.
					JSonResolution idResolution = new JSonResolution();
					idResolution = JsonConvert.DeserializeObject<JSonResolution>(data);

					// Five rows are allocated but only rows 0-3 are written, so row 4 stays null
					// in both columns. This is the only case that also fills column 0: the key
					// name when present, an empty string when absent.
					parsedData = new string[5, 2];

					// Key presence is tested on the raw JObject because a missing key deserializes
					// to a default value. Without this check, a missing key could not be told
					// apart from a real default.
					JObject resultData = JObject.Parse(data);
					// Example: for a reply with only READ and TRUE, rows 1 and 2 get their names
					// and values, while rows 0 and 3 get an empty column 0 and a null column 1.
					JToken token = null;
					token = resultData.SelectToken("SETTEMP");
					if (token != null)
					{
						parsedData[0, 0] = "SETTEMP";
						// The value is the ToString form of the deserialized number or flag, so
						// its text can differ from the JSON token. Formatting depends on the
						// property's type.
						parsedData[0, 1] = idResolution.SETTEMP.ToString();
					}
					else
						parsedData[0, 0] = string.Empty;

					token = resultData.SelectToken("TRUE");
					if (token != null)
					{
						parsedData[1, 0] = "TRUE";
						parsedData[1, 1] = idResolution.TRUE.ToString();
					}
					else
						parsedData[1, 0] = string.Empty;

					token = resultData.SelectToken("READ");
					if (token != null)
					{
						parsedData[2, 0] = "READ";
						parsedData[2, 1] = idResolution.READ.ToString();
					}
					else
						parsedData[2, 0] = string.Empty;

					token = resultData.SelectToken("SENSOR");
					if (token != null)
					{
						parsedData[3, 0] = "SENSOR";
						parsedData[3, 1] = idResolution.SENSOR.ToString();
					}
					else
						parsedData[3, 0] = string.Empty;

					break;

				}
				// SetMode has the same SetResponse shape as the grouped write commands further
				// down, but is handled as its own case.
				case JSON_COMMANDS.SetMode:
				{
					JSonSetResponse idSetResponse = new JSonSetResponse();
					idSetResponse = JsonConvert.DeserializeObject<JSonSetResponse>(data);

					parsedData = new string[1, 2];
					parsedData[0, 1] = idSetResponse.SetResponse;
					break;
				}
            	// Rows 0-3 are user minimum value and unit, then user maximum value and unit. The
            	// values are taken through ToString.
            	case JSON_COMMANDS.GetUserMinMaxTemp:
				{
					JSonUserMinMax idGetSys = new JSonUserMinMax();
					idGetSys = JsonConvert.DeserializeObject<JSonUserMinMax>(data);

					parsedData = new string[4, 2];
					parsedData[0, 1] = idGetSys.MinSetTemperature.Value.ToString();
					parsedData[1, 1] = idGetSys.MinSetTemperature.Unit;
					parsedData[2, 1] = idGetSys.MaxSetTemperature.Value.ToString();
					parsedData[3, 1] = idGetSys.MaxSetTemperature.Unit;
					break;

				}
                // Every command in this group answers with the SetResponse shape, and only that
                // status reaches row 0. A new write command with this reply shape needs a label
                // here. Otherwise it falls to the default case and returns an all-null 1x21 array.
                case JSON_COMMANDS.WriteTempUnit:
                case JSON_COMMANDS.WriteUserMinMaxTemp:
                case JSON_COMMANDS.WriteSlopeRate:
                case JSON_COMMANDS.WriteStabilitySetup:
                case JSON_COMMANDS.WriteSibPort:
                case JSON_COMMANDS.WriteSibTCPort:
                case JSON_COMMANDS.WriteSibRTDPort:
                case JSON_COMMANDS.WriteSibVoltPort:
                case JSON_COMMANDS.WriteSibCurrentPort:
                case JSON_COMMANDS.WriteUseExternalRef:
                case JSON_COMMANDS.WriteStirrer:
                case JSON_COMMANDS.WriteVolume:
                case JSON_COMMANDS.WriteTone:
                case JSON_COMMANDS.WriteSilentMode:
                case JSON_COMMANDS.WriteEnableSFT:
                case JSON_COMMANDS.WriteEnableXDiff:
                case JSON_COMMANDS.WriteSibCnvrtToTemp:
                case JSON_COMMANDS.WriteXRefCnvrtToTemp:
                case JSON_COMMANDS.WriteNetWork:
                case JSON_COMMANDS.WritePIDParms:
                case JSON_COMMANDS.WriteRibCalibrationDate:
                case JSON_COMMANDS.WriteSibCalibrationDate:
                case JSON_COMMANDS.WritePortCbIREFInfo:
                case JSON_COMMANDS.WritePortCbTC1Info:
                case JSON_COMMANDS.WritePortCbTC2Info:
					case JSON_COMMANDS.WriteResolution:
					case JSON_COMMANDS.WriteRibXREFPortProbe:
					case JSON_COMMANDS.WriteRibXDIFFPortProbe:
					case JSON_COMMANDS.WriteMainsFreq:
					case JSON_COMMANDS.WriteSensorProtection:
					case JSON_COMMANDS.WriteOptionsCode:
					case JSON_COMMANDS.WriteCountryCode:
					case JSON_COMMANDS.DeleteSingleWO:
					case JSON_COMMANDS.DeleteWOResult:
			    {
					// A reply without a SetResponse property still deserializes, and row 0 is then
					// null rather than an error.
					JSonSetResponse idSetResponse = new JSonSetResponse();
					idSetResponse = JsonConvert.DeserializeObject<JSonSetResponse>(data);

					parsedData = new string[1, 2];
					parsedData[0, 1] = idSetResponse.SetResponse;
					break;

				}

                case JSON_COMMANDS.GetStabilitySetup:
				{
                    // This placeholder instance is discarded if deserialization succeeds. Until
                    // then it is only what the catch block sees.
                    JSonReplyStabilitySetup idGetStabilitySet = new JSonReplyStabilitySetup();
					// Set before the try so the out parameter is assigned even when parsing fails.
					// On any exception the caller gets null instead of an exception.
					parsedData = null; 
                    try
                    {
						// Any deserialization or missing-block error in this case is caught,
						// logged and swallowed. This case never throws to the caller.
						idGetStabilitySet = JsonConvert.DeserializeObject<JSonReplyStabilitySetup>(data);
						// Reading SENSOR1 here, before the array is allocated, means a reply
						// without SENSOR1 throws at this point, and the caller gets parsedData as
						// null.
						bool enableIREF = idGetStabilitySet.SENSOR1.Enabled;
						bool enableXREF = idGetStabilitySet.SENSOR1.Enabled;

						// 15 rows: IREF extended time in row 0, XREF in 1-3, XDIFF in 4-6, SENSOR1
						// in 7-10, SENSOR2 in 11-14.
						parsedData = new string[15, 2];
						// A failure after the array is allocated, for example a missing XDIFF
						// block, leaves parsedData as a partly filled array rather than null,
						// because the assignment above has already happened.
						parsedData[0, 1] = idGetStabilitySet.IREF.ExtendedTime.ToString();
						parsedData[1, 1] = idGetStabilitySet.XREF.Tolerance.Value.ToString();
						parsedData[2, 1] = idGetStabilitySet.XREF.Tolerance.Unit;
						parsedData[3, 1] = idGetStabilitySet.XREF.RequiredSeconds.ToString();
						parsedData[4, 1] = idGetStabilitySet.XDIFF.Tolerance.Value.ToString();
						parsedData[5, 1] = idGetStabilitySet.XDIFF.Tolerance.Unit.ToString();
						// The XDIFF group has an enabled flag in row 6 but no required-seconds
						// row, unlike XREF and the two SENSOR groups.
						parsedData[6, 1] = idGetStabilitySet.XDIFF.Enabled.ToString();
						parsedData[7, 1] = idGetStabilitySet.SENSOR1.Tolerance.Value.ToString();
						parsedData[8, 1] = idGetStabilitySet.SENSOR1.Tolerance.Unit;
						parsedData[9, 1] = idGetStabilitySet.SENSOR1.RequiredSeconds.ToString();
						parsedData[10, 1] = idGetStabilitySet.SENSOR1.Enabled.ToString();
						parsedData[11, 1] = idGetStabilitySet.SENSOR2.Tolerance.Value.ToString();
						parsedData[12, 1] = idGetStabilitySet.SENSOR2.Tolerance.Unit;
						parsedData[13, 1] = idGetStabilitySet.SENSOR2.RequiredSeconds.ToString();
						parsedData[14, 1] = idGetStabilitySet.SENSOR2.Enabled.ToString();
                    }
                    catch (Exception ex)
                    {
					    // Only the exception message is logged. The reply text is not, so the log
					    // alone cannot show which reply failed.
					    LogManager.Instance.WriteLog("Exception! JSon GetStabilitySetup Telegram : " + ex.Message );
                    }

					break;

				}
				case JSON_COMMANDS.GetPIDParms:
				{
                    // Values come from the typed object, but each block is read only when the
                    // JObject below finds its upper-case key.
                    JSonReplyPIDParms idGetPIDParm = new JSonReplyPIDParms();
					idGetPIDParm = JsonConvert.DeserializeObject<JSonReplyPIDParms>(data);

				    // Parsed again as a JObject only to test which controller blocks are present.
				    // Absent blocks leave their eight rows null.
				    JObject pidParm = JObject.Parse(data);
				    JToken token = null;

					// 49 rows are allocated and rows 0-47 are used, eight per block: AL, TI, TD,
					// K, RS, PA, PB, PC. Block n starts at row 8n, for example SFT at 32. Row 48
					// is never written.
					parsedData = new string[49, 2];
				    
				    // The presence test uses the upper-case JSON key "PRIMARY", while the value is
				    // read from the Primary property. Renaming either side breaks the match
				    // between test and read.
				    token = pidParm.SelectToken("PRIMARY");
				    if (token != null)
				    {
				        // Numeric parameters are formatted with the current culture, so 0.5 reads
				        // "0,5" on a comma locale.
				        parsedData[0, 1] = idGetPIDParm.Primary.AL.ToString(CultureInfo.CurrentCulture);
				        parsedData[1, 1] = idGetPIDParm.Primary.TI.ToString(CultureInfo.CurrentCulture);
				        parsedData[2, 1] = idGetPIDParm.Primary.TD.ToString(CultureInfo.CurrentCulture);
				        parsedData[3, 1] = idGetPIDParm.Primary.K.ToString(CultureInfo.CurrentCulture);
				        parsedData[4, 1] = idGetPIDParm.Primary.RS.ToString(CultureInfo.CurrentCulture);
				        parsedData[5, 1] = idGetPIDParm.Primary.PA.ToString(CultureInfo.CurrentCulture);
				        parsedData[6, 1] = idGetPIDParm.Primary.PB.ToString(CultureInfo.CurrentCulture);
				        parsedData[7, 1] = idGetPIDParm.Primary.PC.ToString(CultureInfo.CurrentCulture);
				    }

				    // SLAVE1 fills rows 8-15 in the same AL-to-PC order as PRIMARY.
				    token = pidParm.SelectToken("SLAVE1");
				    if (token != null)
				    {
				        parsedData[8, 1] = idGetPIDParm.Slave1.AL.ToString(CultureInfo.CurrentCulture);
				        parsedData[9, 1] = idGetPIDParm.Slave1.TI.ToString(CultureInfo.CurrentCulture);
				        parsedData[10, 1] = idGetPIDParm.Slave1.TD.ToString(CultureInfo.CurrentCulture);
				        parsedData[11, 1] =idGetPIDParm.Slave1.K.ToString(CultureInfo.CurrentCulture);
				        parsedData[12, 1] = idGetPIDParm.Slave1.RS.ToString(CultureInfo.CurrentCulture);
				        parsedData[13, 1] = idGetPIDParm.Slave1.PA.ToString(CultureInfo.CurrentCulture);
				        parsedData[14, 1] = idGetPIDParm.Slave1.PB.ToString(CultureInfo.CurrentCulture);
				        parsedData[15, 1] = idGetPIDParm.Slave1.PC.ToString(CultureInfo.CurrentCulture);
				    }

				    token = pidParm.SelectToken("SLAVE2");
				    if (token != null)
				    {
				        parsedData[16, 1] = idGetPIDParm.Slave2.AL.ToString(CultureInfo.CurrentCulture);
				        parsedData[17, 1] = idGetPIDParm.Slave2.TI.ToString(CultureInfo.CurrentCulture);
				        parsedData[18, 1] = idGetPIDParm.Slave2.TD.ToString(CultureInfo.CurrentCulture);
				        parsedData[19, 1] = idGetPIDParm.Slave2.K.ToString(CultureInfo.CurrentCulture);
				        parsedData[20, 1] = idGetPIDParm.Slave2.RS.ToString(CultureInfo.CurrentCulture);
				        parsedData[21, 1] = idGetPIDParm.Slave2.PA.ToString(CultureInfo.CurrentCulture);
				        parsedData[22, 1] = idGetPIDParm.Slave2.PB.ToString(CultureInfo.CurrentCulture);
				        parsedData[23, 1] = idGetPIDParm.Slave2.PC.ToString(CultureInfo.CurrentCulture);
				    }

				    // FPSC is block 3 and starts at row 24, which is 3 times 8.
				    token = pidParm.SelectToken("FPSC");
				    if (token != null)
				    {
				        parsedData[24, 1] = idGetPIDParm.FPSC.AL.ToString(CultureInfo.CurrentCulture);
				        parsedData[25, 1] = idGetPIDParm.FPSC.TI.ToString(CultureInfo.CurrentCulture);
				        parsedData[26, 1] = idGetPIDParm.FPSC.TD.ToString(CultureInfo.CurrentCulture);
				        parsedData[27, 1] =idGetPIDParm.FPSC.K.ToString(CultureInfo.CurrentCulture);
				        parsedData[28, 1] = idGetPIDParm.FPSC.RS.ToString(CultureInfo.CurrentCulture);
				        parsedData[29, 1] = idGetPIDParm.FPSC.PA.ToString(CultureInfo.CurrentCulture);
				        parsedData[30, 1] = idGetPIDParm.FPSC.PB.ToString(CultureInfo.CurrentCulture);
				        parsedData[31, 1] = idGetPIDParm.FPSC.PC.ToString(CultureInfo.CurrentCulture);
				    }

				    token = pidParm.SelectToken("SFT");
				    if (token != null)
				    {
				        parsedData[32, 1] = idGetPIDParm.SFT.AL.ToString(CultureInfo.CurrentCulture);
				        parsedData[33, 1] = idGetPIDParm.SFT.TI.ToString(CultureInfo.CurrentCulture);
				        parsedData[34, 1] = idGetPIDParm.SFT.TD.ToString(CultureInfo.CurrentCulture);
				        parsedData[35, 1] = idGetPIDParm.SFT.K.ToString(CultureInfo.CurrentCulture);
				        parsedData[36, 1] = idGetPIDParm.SFT.RS.ToString(CultureInfo.CurrentCulture);
				        parsedData[37, 1] = idGetPIDParm.SFT.PA.ToString(CultureInfo.CurrentCulture);
				        parsedData[38, 1] = idGetPIDParm.SFT.PB.ToString(CultureInfo.CurrentCulture);
				        parsedData[39, 1] = idGetPIDParm.SFT.PC.ToString(CultureInfo.CurrentCulture);
				    }

				    // SFD is the last block, rows 40-47. A PID reply with every block present
				    // fills 48 rows, and row 48 still stays null.
				    token = pidParm.SelectToken("SFD");
				    if (token != null)
				    {
				        parsedData[40, 1] = idGetPIDParm.SFD.AL.ToString(CultureInfo.CurrentCulture);
				        parsedData[41, 1] = idGetPIDParm.SFD.TI.ToString(CultureInfo.CurrentCulture);
				        parsedData[42, 1] = idGetPIDParm.SFD.TD.ToString(CultureInfo.CurrentCulture);
				        parsedData[43, 1] = idGetPIDParm.SFD.K.ToString(CultureInfo.CurrentCulture);
				        parsedData[44, 1] = idGetPIDParm.SFD.RS.ToString(CultureInfo.CurrentCulture);
				        parsedData[45, 1] = idGetPIDParm.SFD.PA.ToString(CultureInfo.CurrentCulture);
				        parsedData[46, 1] = idGetPIDParm.SFD.PB.ToString(CultureInfo.CurrentCulture);
				        parsedData[47, 1] = idGetPIDParm.SFD.PC.ToString(CultureInfo.CurrentCulture);
				    }
				  // As in InternalReadings, absent blocks never throw, so a reply with none of the
				  // six keys returns 49 null rows.
				  break;
				}
				case JSON_COMMANDS.GetRegulatorStatus:
                {
					// The typed reply is read only for blocks that the JObject below reports as
					// present. An absent block is never touched.
					JSonReplyRegulatorStatus idRegustatus = new JSonReplyRegulatorStatus();
					idRegustatus = JsonConvert.DeserializeObject<JSonReplyRegulatorStatus>(data);

				    // Rows 32-47 and 49-58 are never written in this case, so callers must not
				    // read values from them.
				    JObject regState = JObject.Parse(data);
				    JToken token = null;

					// 59 rows. Rows 0-31 hold four blocks of eight: set temperature, read
					// temperature, Error, U1, U2, I1, I2 and Output. Row 48 holds the shared unit.
					// Other rows stay null.
					parsedData = new string[59, 2];					
				    
				    token = regState.SelectToken("PRIMARY");
				    if (token != null)
				    {
				        // Row 48 is written by every present block. The last present block in the
				        // order PRIMARY, SLAVE1, SLAVE2, FPSC decides the unit reported.
				        parsedData[48, 1] = idRegustatus.Primary.SetTemperature.Unit;
				        // The device sends "." as the decimal mark. For example, "120.50" becomes
				        // "120,50" when the culture uses a comma.
				        parsedData[0, 1] = idRegustatus.Primary.SetTemperature.Value.Replace(".", editString).ToString();
				        // The read temperature is rewritten the same way as the set temperature. A
				        // null Value string throws NullReferenceException at Replace.
				        parsedData[1, 1] = idRegustatus.Primary.ReadTemperature.Value.Replace(".", editString).ToString();
				        // Error is numeric and is formatted through nfi, so it gets the same local
				        // separator as the rewritten strings.
				        parsedData[2, 1] = idRegustatus.Primary.Error.ToString(nfi);
				        // U1, U2, I1, I2 and Output are formatted with the current culture
				        // directly, which gives the same decimal separator as nfi.
				        parsedData[3, 1] = idRegustatus.Primary.U1.ToString(CultureInfo.CurrentCulture);
				        parsedData[4, 1] = idRegustatus.Primary.U2.ToString(CultureInfo.CurrentCulture);
							  parsedData[5, 1] = idRegustatus.Primary.I1.ToString(CultureInfo.CurrentCulture);
							  parsedData[6, 1] = idRegustatus.Primary.I2.ToString(CultureInfo.CurrentCulture);
				        parsedData[7, 1] = idRegustatus.Primary.Output.ToString(CultureInfo.CurrentCulture);
				    }
				    // SLAVE1 rows 8-15 follow PRIMARY's eight-row order. For example, row 10 is
				    // SLAVE1's Error.
				    token = regState.SelectToken("SLAVE1");
				    if (token != null)
				    {
				        parsedData[48, 1] = idRegustatus.Slave1.SetTemperature.Unit;
				        parsedData[8, 1] = idRegustatus.Slave1.SetTemperature.Value.Replace(".", editString).ToString();
				        parsedData[9, 1] = idRegustatus.Slave1.ReadTemperature.Value.Replace(".", editString).ToString();
				        parsedData[10, 1] = idRegustatus.Slave1.Error.ToString(nfi);
				        parsedData[11, 1] = idRegustatus.Slave1.U1.ToString(CultureInfo.CurrentCulture);
				        parsedData[12, 1] = idRegustatus.Slave1.U2.ToString(CultureInfo.CurrentCulture);
							  parsedData[13, 1] = idRegustatus.Slave1.I1.ToString(CultureInfo.CurrentCulture);
							  parsedData[14, 1] = idRegustatus.Slave1.I2.ToString(CultureInfo.CurrentCulture);
				        parsedData[15, 1] = idRegustatus.Slave1.Output.ToString(CultureInfo.CurrentCulture);
				    }

				    token = regState.SelectToken("SLAVE2");
				    if (token != null)
				    {
				        parsedData[48, 1] = idRegustatus.Slave2.SetTemperature.Unit;
				        parsedData[16, 1] = idRegustatus.Slave2.SetTemperature.Value.Replace(".", editString).ToString();
				        parsedData[17, 1] = idRegustatus.Slave2.ReadTemperature.Value.Replace(".", editString).ToString();
				        parsedData[18, 1] = idRegustatus.Slave2.Error.ToString(nfi);
				        parsedData[19, 1] = idRegustatus.Slave2.U1.ToString(CultureInfo.CurrentCulture);
				        parsedData[20, 1] = idRegustatus.Slave2.U2.ToString(CultureInfo.CurrentCulture);
							  parsedData[21, 1] = idRegustatus.Slave2.I1.ToString(CultureInfo.CurrentCulture);
							  parsedData[22, 1] = idRegustatus.Slave2.I2.ToString(CultureInfo.CurrentCulture);
				        parsedData[23, 1] = idRegustatus.Slave2.Output.ToString(CultureInfo.CurrentCulture);
				    }

				    // Example: if the reply holds PRIMARY and FPSC only, rows 0-7 and 24-31 are
				    // filled, rows 8-23 stay null, and row 48 carries FPSC's unit.
				    token = regState.SelectToken("FPSC");
				    if (token != null)
				    {
				        parsedData[48, 1] = idRegustatus.FPSC.SetTemperature.Unit;
				        parsedData[24, 1] = idRegustatus.FPSC.SetTemperature.Value.Replace(".", editString).ToString();
				        parsedData[25, 1] = idRegustatus.FPSC.ReadTemperature.Value.Replace(".", editString).ToString();
				        parsedData[26, 1] = idRegustatus.FPSC.Error.ToString(nfi);
				        parsedData[27, 1] = idRegustatus.FPSC.U1.ToString(CultureInfo.CurrentCulture);
				        parsedData[28, 1] = idRegustatus.FPSC.U2.ToString(CultureInfo.CurrentCulture);
				        parsedData[29, 1] = idRegustatus.FPSC.I1.ToString(CultureInfo.CurrentCulture);
				        parsedData[30, 1] = idRegustatus.FPSC.I2.ToString(CultureInfo.CurrentCulture);
				        parsedData[31, 1] = idRegustatus.FPSC.Output.ToString(CultureInfo.CurrentCulture);
				    }


				    break;
				}
			    case JSON_COMMANDS.GetSensorAdjCoefs:
				{
					// Three rows are allocated. Only rows 0 and 1 are written, so row 2 stays
					// null.
					parsedData = new string[3, 2];
					// The array is allocated before deserializing. If DeserializeObject throws,
					// the exception leaves the method and the array never reaches the caller.
					JSonReplySensorAdjParams idAdjParams = new JSonReplySensorAdjParams();
					idAdjParams = JsonConvert.DeserializeObject<JSonReplySensorAdjParams>(data);
					// A missing A coefficient is stored as null in row 0. Only B gets a substitute
					// value below.
					parsedData[0, 1] = idAdjParams.A;

				    // A missing B coefficient is reported as "-9999" rather than null, so callers
				    // must treat that value as "absent".
				    if (idAdjParams.B != null)
				        parsedData[1, 1] = idAdjParams.B;
				    else
				        parsedData[1, 1] = "-9999";

					break;

				}
				case JSON_COMMANDS.GetSibPort:
				{
					parsedData = new string[3, 2];
					JSonReplySibPortBoth idSiBPort = new JSonReplySibPortBoth();
					// The same reply class is used whatever the length. A port missing from a long
					// reply leaves its row null instead of "N/A".
					idSiBPort = JsonConvert.DeserializeObject<JSonReplySibPortBoth>(data);

					// The port case is chosen by reply length. Above 55 characters both ports are
					// taken as present, and row 0 is "0". Shorter replies carry one port, and row
					// 0 is "1" or "2". Whitespace or field length changes on the device side move
					// this boundary.
					if(data.Length > 55)
					{
						// Row 0 encodes which ports the reply holds: "0" for both, "1" or "2" for
						// one. The SIB port cases below use the same code.
						parsedData[0, 1] = "0"; 
						parsedData[1, 1] = idSiBPort.SiBPort1 ;  
						parsedData[2, 1] = idSiBPort.SiBPort2;  
					}
					else
                    {
						// If neither port is present in a short reply, all three rows stay null.
						if(idSiBPort.SiBPort1 != null)
                    {
					// SiBPort1 wins when a short reply somehow holds both, so its rows are filled
					// and port 2 is shown as "N/A".
					parsedData[0, 1] = "1"; 
					parsedData[1, 1] = idSiBPort.SiBPort1;  
					// "N/A" marks the port that the reply did not include.
					parsedData[2, 1] = "N/A";  
                    }
						else if(idSiBPort.SiBPort2 != null)
                        {
					    parsedData[0, 1] = "2"; 
					    parsedData[1, 1] =  "N/A"; 
					    parsedData[2, 1] = idSiBPort.SiBPort2;  
                    }
                    }
					break;

				}

				// Rows 1-4 hold port 1 as compensation mode, manual temperature value and unit,
				// and sensor type. Rows 5-8 hold port 2 in the same order.
				case JSON_COMMANDS.GetSibTCPort:
                {
					parsedData = new string[9, 2];

					// Same length rule with a 180-character threshold. Longer replies are read as
					// carrying both TC ports.
					if (data.Length > 180)
					{
						JSonReplySibTCPortBoth idSiBTCPort = new JSonReplySibTCPortBoth();
						idSiBTCPort = JsonConvert.DeserializeObject<JSonReplySibTCPortBoth>(data);
						parsedData[0, 1] = "0";
						parsedData[1, 1] = idSiBTCPort.SibPort1.CompensationMode;
						// The manual temperature is rewritten to the local decimal separator. For
						// example, "23.5" becomes "23,5" on a comma locale. The unit row is copied
						// as sent.
						parsedData[2, 1] = idSiBTCPort.SibPort1.ManualTemp.Value.Replace(".", editString).ToString();
						parsedData[3, 1] = idSiBTCPort.SibPort1.ManualTemp.Unit;
						parsedData[4, 1] = idSiBTCPort.SibPort1.SensorType;
						parsedData[5, 1] = idSiBTCPort.SibPort2.CompensationMode;
						parsedData[6, 1] = idSiBTCPort.SibPort2.ManualTemp.Value.Replace(".", editString).ToString();
						parsedData[7, 1] = idSiBTCPort.SibPort2.ManualTemp.Unit;
						parsedData[8, 1] = idSiBTCPort.SibPort2.SensorType;
					}
					else
					{

						// A plain substring test. Any occurrence of "Port1" in the text selects
						// the port-1 shape. Otherwise the reply is assumed to be a port-2 shape,
						// which throws if SibPort2 is missing.
						if (data.Contains("Port1"))
						{
							// "SibPort1" also contains "Port1", so the port-1 shape is taken
							// whenever port 1's key appears in a short reply. Port 2 rows become
							// "N/A".
							JSonReplySibTCPort1 idSiBTCPort1 = new JSonReplySibTCPort1();
							idSiBTCPort1 = JsonConvert.DeserializeObject<JSonReplySibTCPort1>(data);
							parsedData[0, 1] = "1";
							parsedData[1, 1] = idSiBTCPort1.SibPort1.CompensationMode;
							parsedData[2, 1] = idSiBTCPort1.SibPort1.ManualTemp.Value.Replace(".", editString).ToString();
							parsedData[3, 1] = idSiBTCPort1.SibPort1.ManualTemp.Unit;
							parsedData[4, 1] = idSiBTCPort1.SibPort1.SensorType;
							parsedData[5, 1] = "N/A";
							parsedData[6, 1] = "N/A";
							parsedData[7, 1] = "N/A";
							parsedData[8, 1] = "N/A";
						}
						else
						{
							// In the port-2 shape, rows 5-8 carry port 2 in the same positions as
							// the both-port layout, so callers read port 2 from the same rows
							// either way.
							JSonReplySibTCPort2 idSiBTCPort2 = new JSonReplySibTCPort2();
							idSiBTCPort2 = JsonConvert.DeserializeObject<JSonReplySibTCPort2>(data);
							parsedData[0, 1] = "2";
							parsedData[1, 1] = "N/A";
							parsedData[2, 1] = idSiBTCPort2.SibPort2.ManualTemp.Unit;
							parsedData[3, 1] = "N/A";
							parsedData[4, 1] = "N/A";
							parsedData[5, 1] = idSiBTCPort2.SibPort2.CompensationMode;
							parsedData[6, 1] = idSiBTCPort2.SibPort2.ManualTemp.Value.Replace(".", editString).ToString();
							parsedData[7, 1] = idSiBTCPort2.SibPort2.ManualTemp.Unit;
							parsedData[8, 1] = idSiBTCPort2.SibPort2.SensorType;
						}
					}
                    break;

				}
				case JSON_COMMANDS.GetCBADConvertInfo:
				{
					// 22 rows are allocated. Rows 6, 7, 20 and 21 are never written and stay null.
					// RTD fills 0-5, TC1 fills 8-12, TC2 fills 13-17, CB fills 18-19.
					parsedData = new string[22, 2];
					// Every block, RTD, TC1, TC2 and CB, is dereferenced without a presence check,
					// so a reply missing any of them throws NullReferenceException.
					JSonReplyCBADConverterInfo idCBADConv = new JSonReplyCBADConverterInfo();
					idCBADConv = JsonConvert.DeserializeObject<JSonReplyCBADConverterInfo>(data);
					parsedData[0, 1] = idCBADConv.RTD.TemperatureValue.Value.Replace(".", editString).ToString();
					parsedData[1, 1] = idCBADConv.RTD.TemperatureValue.Unit;
					parsedData[2, 1] = idCBADConv.RTD.InputValue.Value.Replace(".", editString).ToString();
					parsedData[3, 1] = idCBADConv.RTD.InputValue.Unit;
					// Row 4 is ADC1 and row 5 is ADC0, in that order. The RIB case below follows
					// the same ADC1-then-ADC0 order.
					parsedData[4, 1] = idCBADConv.RTD.ADC1.ToString();
					parsedData[5, 1] = idCBADConv.RTD.ADC0.ToString();
					parsedData[8, 1] = idCBADConv.TC1.TemperatureValue.Value.Replace(".", editString).ToString();
					parsedData[9, 1] = idCBADConv.TC1.TemperatureValue.Unit;
					parsedData[10, 1] = idCBADConv.TC1.InputValue.Value.Replace(".", editString).ToString();
					parsedData[11, 1] = idCBADConv.TC1.InputValue.Unit;
					// Each thermocouple channel has one ADC value, so TC1 takes five rows, 8-12,
					// and TC2 the next five, 13-17.
					parsedData[12, 1] = idCBADConv.TC1.ADC.ToString();
					parsedData[13, 1] =idCBADConv.TC2.TemperatureValue.Value.Replace(".", editString).ToString();
					parsedData[14, 1] = idCBADConv.TC2.TemperatureValue.Unit;
					parsedData[15, 1] = idCBADConv.TC2.InputValue.Value.Replace(".", editString).ToString();
					parsedData[16, 1] = idCBADConv.TC2.InputValue.Unit;
					parsedData[17, 1] = idCBADConv.TC2.ADC.ToString();
					// The CB block reports only a temperature value and unit, with no input value
					// or ADC rows.
					parsedData[18, 1] = idCBADConv.CB.TemperatureValue.Value.Replace(".", editString).ToString();
					parsedData[19, 1] = idCBADConv.CB.TemperatureValue.Unit;
					break;

				}
				case JSON_COMMANDS.GetRibADConvertInfo:
				{
					// 16 rows: XREF in 0-5, the two reference channels in 6-9, DLC in 10-14,
					// DLCREF in 15.
					parsedData = new string[16, 2];
					// Every block is required here too. A missing XREF, REF1, REF2, DLC or DLCREF
					// throws NullReferenceException.
					JSonReplyRibADConverterInfo idRibADConv = new JSonReplyRibADConverterInfo();
					idRibADConv = JsonConvert.DeserializeObject<JSonReplyRibADConverterInfo>(data);
					parsedData[0, 1] = idRibADConv.XREF.TemperatureValue.Value.Replace(".", editString).ToString();
					parsedData[1, 1] = idRibADConv.XREF.TemperatureValue.Unit;
					parsedData[2, 1] = idRibADConv.XREF.InputValue.Value.Replace(".", editString).ToString();
					parsedData[3, 1] = idRibADConv.XREF.InputValue.Unit;
					parsedData[4, 1] = idRibADConv.XREF.ADC1.ToString();
					parsedData[5, 1] = idRibADConv.XREF.ADC0.ToString();
					// The reference channels report only ADC counts, ADC1 before ADC0: REF1 in
					// rows 6-7 and REF2 in rows 8-9.
					parsedData[6, 1] = idRibADConv.REF1.ADC1.ToString();
					parsedData[7, 1] = idRibADConv.REF1.ADC0.ToString();
					parsedData[8, 1] = idRibADConv.REF2.ADC1.ToString();
					parsedData[9, 1] = idRibADConv.REF2.ADC0.ToString();
					parsedData[10, 1] =idRibADConv.DLC.TemperatureValue.Value.Replace(".", editString).ToString();
					parsedData[11, 1] = idRibADConv.DLC.TemperatureValue.Unit;
					parsedData[12, 1] = idRibADConv.DLC.InputValue.Value.Replace(".", editString).ToString();
					parsedData[13, 1] = idRibADConv.DLC.InputValue.Unit;
					parsedData[14, 1] = idRibADConv.DLC.ADC.ToString();
					// DLCREF contributes only its single ADC count, in the last row.
					parsedData[15, 1] = idRibADConv.DLCREF.ADC.ToString();
					break;


				}
				case JSON_COMMANDS.GetSibADConvertInfo:
				{
					parsedData = new string[46, 2];
					// Unlike the RIB and CB cases, this one is sensitive to each sensor's input
					// type. The type decides which ADC rows hold readings and which hold "0".
					JSonReplySibADConverterInfo idSibADConv = new JSonReplySibADConverterInfo();
					idSibADConv = JsonConvert.DeserializeObject<JSonReplySibADConverterInfo>(data);
					// Every row starts as "" so that rows skipped by the input-type branches below
					// read as empty rather than null.
					for (int i = 0; i < 46; i++)
					{
						// Column 0 is not initialised and stays null. Only column 1 rows start as
						// "".
						parsedData[i, 1] = "";
					}
					// Row 0 holds the input type string that drives the branches below, row 1 the
					// temperature unit, and row 2 the conversion flag.
					parsedData[0, 1] = idSibADConv.SENSOR1.Input.InputType;
					parsedData[1, 1] = idSibADConv.SENSOR1.Input.TemperatureValue.Unit;
					parsedData[2, 1] = idSibADConv.SENSOR1.ConvertToTemperature.ToString();
					// Rows 0-22 describe SENSOR1. Rows 23-45 repeat the same layout for SENSOR2.
					parsedData[3, 1] = idSibADConv.SENSOR1.Input.InputValue.Value.Replace(".", editString);					  

					// A missing raw value is shown as the text "Nan". Replace is not called on
					// null, which would throw.
					if(idSibADConv.SENSOR1.Input.InputRaw.Value == null)
					  parsedData[4, 1] = "Nan";
				  else
						parsedData[4, 1] = idSibADConv.SENSOR1.Input.InputRaw.Value.Replace(".", editString);
					  
					// Row 5 is the input unit. It sits after the raw value, so the value, raw and
					// unit rows run 3, 4, 5 here, unlike the value-then-unit pairs in other cases.
					parsedData[5, 1] = idSibADConv.SENSOR1.Input.InputValue.Unit; 
					// Unlike the raw value, the temperature value has no null guard, so a missing
					// value throws NullReferenceException at Replace.
					parsedData[6, 1] = idSibADConv.SENSOR1.Input.TemperatureValue.Value.Replace(".", editString);

					// For input type "NA" the ADC reading is reported as "0" instead of being
					// read.
					if (idSibADConv.SENSOR1.Input.InputType != "NA")
                    parsedData[7, 1] = idSibADConv.SENSOR1.Input.ADC_ION.ToString();
					else
						parsedData[7, 1] = "0";

					// Current, voltage and thermocouple inputs report only the REF1 on-reading.
					// Their off and REF2 rows are fixed at "0".
					if (idSibADConv.SENSOR1.Input.InputType == "SENS_CURRENT" || idSibADConv.SENSOR1.Input.InputType == "SENS_Voltage" || idSibADConv.SENSOR1.Input.InputType == "SENS_TC") 
					{
						// For SENS_TC, for example, rows 8-12 read "0", the REF1 on-count, "0",
						// "0", "0".
						parsedData[8, 1] = "0";
					parsedData[9, 1] = idSibADConv.SENSOR1.Input.ADC_REF1_ION.ToString();
					parsedData[10, 1] = "0";
						parsedData[11, 1] = "0";
						parsedData[12, 1] = "0";
					}
					else if(idSibADConv.SENSOR1.Input.InputType == "SENS_Switch")
                    {
						// A switch input adds the REF2 on-reading in row 11. The off-readings stay
						// "0".
						parsedData[8, 1] = "0";
						parsedData[9, 1] = idSibADConv.SENSOR1.Input.ADC_REF1_ION.ToString();
						parsedData[10, 1] = "0";
						parsedData[11, 1] = idSibADConv.SENSOR1.Input.ADC_REF2_ION.ToString();
						parsedData[12, 1] = "0";

                    }
					else
					{
						// Only the 400 and 4000 ohm resistance inputs report the full on/off set
						// for the input and both references. Any other type gets "0" in rows 8-12.
						if (idSibADConv.SENSOR1.Input.InputType == "SENS_Ohm400" || idSibADConv.SENSOR1.Input.InputType == "SENS_Ohm4000") 
							{
                        // Rows 8-12 hold the input off-reading, REF1 on and off, and REF2 on and
                        // off. The input on-reading is already in row 7.
                        parsedData[8, 1] = idSibADConv.SENSOR1.Input.ADC_IOFF.ToString();
                        parsedData[9, 1] = idSibADConv.SENSOR1.Input.ADC_REF1_ION.ToString();
                        parsedData[10, 1] = idSibADConv.SENSOR1.Input.ADC_REF1_IOFF.ToString();
                        parsedData[11, 1] = idSibADConv.SENSOR1.Input.ADC_REF2_ION.ToString();
									parsedData[12, 1] = idSibADConv.SENSOR1.Input.ADC_REF2_IOFF.ToString();
							}
							else
							{
                        // Any input type not named above, including "NA", lands here with all five
                        // rows "0".
                        parsedData[8, 1] = "0";
                        parsedData[9, 1] = "0";
                        parsedData[10, 1] = "0";
                        parsedData[11, 1] = "0";
								parsedData[12, 1] = "0";
							}
					}

					// An empty cold-junction unit means no cold-junction data. Row 13 becomes "NA"
					// and rows 14-22 keep the "" they were initialised with.
					if (idSibADConv.SENSOR1.Input.CJOhms.InputValue.Unit == "")
                    parsedData[13, 1] = "NA"; // CJOhms Not Available
					else
						{
						// When cold-junction data is present, the raw value in row 14 has no null
						// guard, unlike the main input's raw value in row 4, so a missing value
						// throws.
						parsedData[13, 1] = idSibADConv.SENSOR1.Input.CJOhms.InputValue.Value.Replace(".", editString);
						parsedData[14, 1] = idSibADConv.SENSOR1.Input.CJOhms.InputRaw.Value.Replace(".", editString);
						parsedData[15, 1] = idSibADConv.SENSOR1.Input.CJOhms.InputValue.Unit;
						parsedData[16, 1] = idSibADConv.SENSOR1.Input.CJOhms.TemperatureValue.Value.Replace(".", editString);
						parsedData[17, 1] = idSibADConv.SENSOR1.Input.CJOhms.ADC_ION.ToString();
						parsedData[18, 1] = idSibADConv.SENSOR1.Input.CJOhms.ADC_IOFF.ToString();
						parsedData[19, 1] = idSibADConv.SENSOR1.Input.CJOhms.ADC_REF1_ION.ToString();
						parsedData[20, 1] = idSibADConv.SENSOR1.Input.CJOhms.ADC_REF1_IOFF.ToString();
						parsedData[21, 1] = idSibADConv.SENSOR1.Input.CJOhms.ADC_REF2_ION.ToString();
						parsedData[22, 1] = idSibADConv.SENSOR1.Input.CJOhms.ADC_REF2_IOFF.ToString();
                    }
					// SENSOR2 repeats SENSOR1's layout at an offset of 23. For example, row 0's
					// input type corresponds to row 23, and row 13's cold-junction value to row
					// 36.
					parsedData[23, 1] = idSibADConv.SENSOR2.Input.InputType;
                    parsedData[24, 1] = idSibADConv.SENSOR2.Input.TemperatureValue.Unit;    
					parsedData[25, 1] = idSibADConv.SENSOR2.ConvertToTemperature.ToString();
								

					// A missing SENSOR2 input value throws here, while a missing raw value below
					// becomes "Nan", as for SENSOR1.
					parsedData[26, 1] = idSibADConv.SENSOR2.Input.InputValue.Value.Replace(".", editString);
					// Row 27 gets the same "Nan" substitution as SENSOR1's row 4.
					if (idSibADConv.SENSOR2.Input.InputRaw.Value == null)
					  parsedData[27, 1] = "Nan";
				  else
						parsedData[27, 1] = idSibADConv.SENSOR2.Input.InputRaw.Value.Replace(".", editString);

					// Rows 28 and 29 are SENSOR2's input unit and temperature value, matching
					// SENSOR1's rows 5 and 6.
					parsedData[28, 1] = idSibADConv.SENSOR2.Input.InputValue.Unit;
					parsedData[29, 1] = idSibADConv.SENSOR2.Input.TemperatureValue.Value.Replace(".", editString);
				// Unlike SENSOR1, SENSOR2's ADC_ION is read even for input type "NA".
				parsedData[30, 1] = idSibADConv.SENSOR2.Input.ADC_ION.ToString();

					// These three types fill rows 31-35 the same way as SENSOR1's rows 8-12: only
					// REF1's on-reading is read.
					if (idSibADConv.SENSOR2.Input.InputType == "SENS_CURRENT" || idSibADConv.SENSOR2.Input.InputType == "SENS_Voltage" || idSibADConv.SENSOR2.Input.InputType == "SENS_TC")
                {
					// 	Vcorr_Ref1 ION-IOff Ref
					parsedData[31, 1] = "0"; 
					parsedData[32, 1] = idSibADConv.SENSOR2.Input.ADC_REF1_ION.ToString();
					parsedData[33, 1] = "0";  
					//  cj-sensor
					parsedData[34, 1] = "0";
					parsedData[35, 1] = "0";
					}
					else if (idSibADConv.SENSOR2.Input.InputType == "SENS_Switch")
					{
						// Row 34 takes REF2's on-reading, matching SENSOR1's row 11 for a switch
						// input.
						parsedData[31, 1] = "0"; 
					parsedData[32, 1] = idSibADConv.SENSOR2.Input.ADC_REF1_ION.ToString();
					parsedData[33, 1] = "0";
					parsedData[34, 1] = idSibADConv.SENSOR2.Input.ADC_REF2_ION.ToString();
					// cj-sensor
					parsedData[35, 1] = "0";
					}
					else
					{
						if (idSibADConv.SENSOR2.Input.InputType == "SENS_Ohm400" || idSibADConv.SENSOR2.Input.InputType == "SENS_Ohm4000")
						{
							// Resistance inputs fill all five rows from the reply, matching
							// SENSOR1's rows 8-12.
							parsedData[31, 1] = idSibADConv.SENSOR2.Input.ADC_IOFF.ToString();
							parsedData[32, 1] = idSibADConv.SENSOR2.Input.ADC_REF1_ION.ToString();
							parsedData[33, 1] = idSibADConv.SENSOR2.Input.ADC_REF1_IOFF.ToString();
							parsedData[34, 1] = idSibADConv.SENSOR2.Input.ADC_REF2_ION.ToString();
							parsedData[35, 1] = idSibADConv.SENSOR2.Input.ADC_REF2_IOFF.ToString();
						}
						else
						{
							// Other input types get "0" in all five rows, as for SENSOR1.
							parsedData[31, 1] = "0";
							parsedData[32, 1] = "0";
							parsedData[33, 1] = "0";
							parsedData[34, 1] = "0";
							parsedData[35, 1] = "0";
                    }
					}

					// Same cold-junction rule for SENSOR2. Row 36 becomes "NA" and rows 37-45 stay
					// "".
					if (idSibADConv.SENSOR2.Input.CJOhms.InputValue.Unit == "")
                    parsedData[36, 1] = "NA"; // CJOhms Not Available
					else
						{
						// Rows 36-45 repeat SENSOR1's cold-junction rows 13-22. Row 37's raw value
						// has no null guard here either.
						parsedData[36, 1] = idSibADConv.SENSOR2.Input.CJOhms.InputValue.Value.Replace(".", editString);
						parsedData[37, 1] = idSibADConv.SENSOR2.Input.CJOhms.InputRaw.Value.Replace(".", editString) ;
						parsedData[38, 1] = idSibADConv.SENSOR2.Input.CJOhms.InputValue.Unit;
						parsedData[39, 1] = idSibADConv.SENSOR2.Input.CJOhms.TemperatureValue.Value.Replace(".", editString) ;
					parsedData[40, 1] = idSibADConv.SENSOR2.Input.CJOhms.ADC_ION.ToString();
					parsedData[41, 1] = idSibADConv.SENSOR2.Input.CJOhms.ADC_IOFF.ToString();
					parsedData[42, 1] = idSibADConv.SENSOR2.Input.CJOhms.ADC_REF1_ION.ToString();
					parsedData[43, 1] = idSibADConv.SENSOR2.Input.CJOhms.ADC_REF1_IOFF.ToString();
					parsedData[44, 1] = idSibADConv.SENSOR2.Input.CJOhms.ADC_REF2_ION.ToString();
					parsedData[45, 1] = idSibADConv.SENSOR2.Input.CJOhms.ADC_REF2_IOFF.ToString();
					}

					break;

				}
                // The three internal sensor ports share one coefficient shape: R0, A, B, C.
                case JSON_COMMANDS.GetPortCbIREFInfo:
                case JSON_COMMANDS.GetPortCbTC1Info:
                case JSON_COMMANDS.GetPortCbTC2Info:
				{
					// Rows are R0, A, B and C, each as its ToString form, for whichever of the
					// three ports was queried. The port is not recorded in the array.
					parsedData = new string[4, 2];
					JSonCBCoefData idCBCoefData = new JSonCBCoefData();

					idCBCoefData = JsonConvert.DeserializeObject<JSonCBCoefData>(data);

					parsedData[0, 1] = idCBCoefData.Coefficients.R0.ToString();

					parsedData[1, 1] = idCBCoefData.Coefficients.A.ToString();
					parsedData[2, 1] = idCBCoefData.Coefficients.B.ToString();
					parsedData[3, 1] = idCBCoefData.Coefficients.C.ToString();
					break;

				}

                // The three internal sensor status replies share one shape. Row 3 is the ToString
                // of InputValue as deserialized.
                case JSON_COMMANDS.GetSensorCBStatusInfo:
                case JSON_COMMANDS.GetSensorTC1StatusInfo:
                case JSON_COMMANDS.GetSensorTC2StatusInfo:
				{
					parsedData = new string[4, 2];
					JSonInternSensorsStatusInfo idSersorsStatusInfo = new JSonInternSensorsStatusInfo();

					idSersorsStatusInfo = JsonConvert.DeserializeObject<JSonInternSensorsStatusInfo>(data);
					// A reply without an Input object throws NullReferenceException at the first
					// row.
					parsedData[0, 1] = idSersorsStatusInfo.Input.InputType;
				    parsedData[1, 1] = idSersorsStatusInfo.Input.TemperatureValue.Value.ToString();
					parsedData[2, 1] = idSersorsStatusInfo.Input.TemperatureValue.Unit;
					parsedData[3, 1] = idSersorsStatusInfo.Input.InputValue.ToString();
					break;

				}

                case JSON_COMMANDS.GetRibXREFPort:
				{
					// 26 rows: serial number, min/max temperature with units, calibration date,
					// initials and period, coefficient type, then 17 coefficients in rows 9-25.
					parsedData = new string[26, 2];
					// A reply with no Coefficients object deserializes without error but throws
					// when row 9 is filled.
					JSonReplyRibXREFPort idRibXREFPort = new JSonReplyRibXREFPort();
					idRibXREFPort = JsonConvert.DeserializeObject<JSonReplyRibXREFPort>(data);
					// A missing SerialNumber, CalibrationDate or CalibrationInitials throws here,
					// because TrimEnd is called on the value.
					parsedData[0, 1] = idRibXREFPort.SerialNumber.TrimEnd("\0".ToCharArray());
					// Minimum and maximum temperatures are rewritten to the local decimal
					// separator. Coefficients below are only converted through ToString.
					parsedData[1, 1] = idRibXREFPort.MinTemperature.Value.Replace(".", editString);
                    parsedData[2, 1] = idRibXREFPort.MinTemperature.Unit;
					parsedData[3, 1] = idRibXREFPort.MaxTemperature.Value.Replace(".", editString);
                    parsedData[4, 1] = idRibXREFPort.MaxTemperature.Unit;
					parsedData[5, 1] = idRibXREFPort.CalibrationDate.TrimEnd("\0".ToCharArray());
					parsedData[6, 1] = idRibXREFPort.CalibrationInitials.TrimEnd("\0".ToCharArray());
					// Rows 7 and 8 are the calibration period and the coefficient type, both as
					// ToString forms.
					parsedData[7, 1] =idRibXREFPort.CalibrationPeriod.ToString();
					parsedData[8, 1] = idRibXREFPort.CoefficientsType.ToString();
					// Rows 9-25 list the 17 coefficients in a fixed order, R0 through W. Callers
					// index them by position, so the order is part of the contract.
					parsedData[9, 1] = idRibXREFPort.Coefficients.R0.ToString();
					parsedData[10, 1] = idRibXREFPort.Coefficients.A.ToString();
					parsedData[11, 1] = idRibXREFPort.Coefficients.B.ToString();
					parsedData[12, 1] = idRibXREFPort.Coefficients.C.ToString();
					parsedData[13, 1] = idRibXREFPort.Coefficients.RTPW.ToString();
					parsedData[14, 1] = idRibXREFPort.Coefficients.ALR.ToString();
					parsedData[15, 1] = idRibXREFPort.Coefficients.BLR.ToString();
					parsedData[16, 1] = idRibXREFPort.Coefficients.CLR.ToString();
					parsedData[17, 1] = idRibXREFPort.Coefficients.C2LR.ToString();
					parsedData[18, 1] = idRibXREFPort.Coefficients.C3LR.ToString();
					parsedData[19, 1] = idRibXREFPort.Coefficients.C4LR.ToString();
					parsedData[20, 1] = idRibXREFPort.Coefficients.C5LR.ToString();
					parsedData[21, 1] = idRibXREFPort.Coefficients.AHR.ToString();
					parsedData[22, 1] = idRibXREFPort.Coefficients.BHR.ToString();
					parsedData[23, 1] = idRibXREFPort.Coefficients.CHR.ToString();
					parsedData[24, 1] = idRibXREFPort.Coefficients.DHR.ToString();
					parsedData[25, 1] = idRibXREFPort.Coefficients.W.ToString();
					break;

				}

				case JSON_COMMANDS.GetRibXDIFFPort:
				{
					// The XDIFF port uses the XREF layout for rows 0-7, then only the A, B and C
					// coefficients in rows 8-10.
					parsedData = new string[11, 2];
					JSonReplyRibXDIFFPort idRibXDIFFPort = new JSonReplyRibXDIFFPort();
					idRibXDIFFPort = JsonConvert.DeserializeObject<JSonReplyRibXDIFFPort>(data);
					parsedData[0, 1] = idRibXDIFFPort.SerialNumber.TrimEnd("\0".ToCharArray());
					parsedData[1, 1] = idRibXDIFFPort.MinTemperature.Value.Replace(".", editString);
                    parsedData[2, 1] = idRibXDIFFPort.MinTemperature.Unit;
					parsedData[3, 1] = idRibXDIFFPort.MaxTemperature.Value.Replace(".", editString);
                    parsedData[4, 1] = idRibXDIFFPort.MaxTemperature.Unit;
					parsedData[5, 1] =idRibXDIFFPort.CalibrationDate.TrimEnd("\0".ToCharArray());
					parsedData[6, 1] = idRibXDIFFPort.CalibrationInitials.TrimEnd("\0".ToCharArray());
					parsedData[7, 1] = idRibXDIFFPort.CalibrationPeriod.ToString();
					parsedData[8, 1] = idRibXDIFFPort.Coefficients.A.ToString();
					parsedData[9, 1] = idRibXDIFFPort.Coefficients.B.ToString();
					parsedData[10, 1] = idRibXDIFFPort.Coefficients.C.ToString();
					break;

				}
				case JSON_COMMANDS.GetRibXREFPortProbe:
				{
					parsedData = new string[42, 2];
					JSonReplyXRefTeds idRibXREFPort = new JSonReplyXRefTeds();
					// Only this probe case and the network and USB cases check the deserialized
					// object for null.
					idRibXREFPort = JsonConvert.DeserializeObject<JSonReplyXRefTeds>(data);
					// DeserializeObject returns null for a reply that is the JSON literal null.
					// Only row 0 is then set, to "Error", and the other 41 rows stay null.
					if (idRibXREFPort == null)
                    {
						parsedData[0, 1] = "Error";
                    }
					else
					{
						// The manufacturer, model and version fields occupy rows 0-3. Row 4 is the
						// serial number with trailing NULs removed, and row 5 the template.
						parsedData[0, 1] = idRibXREFPort.ManufacturerId.ToString();
						parsedData[1, 1] = idRibXREFPort.ModelNumber.ToString();
						parsedData[2, 1] = idRibXREFPort.VersionLetter;
						parsedData[3, 1] =idRibXREFPort.VersionNumber.ToString();
						parsedData[4, 1] = idRibXREFPort.SerialNumber.TrimEnd("\0".ToCharArray());
						parsedData[5, 1] = idRibXREFPort.Template.ToString();
						// Rows 6-13 are min and max temperature, then min and max electrical
						// value, each as a value row rewritten to the local separator followed by
						// a unit row.
						parsedData[6, 1] = idRibXREFPort.MinTemperature.Value.Replace(".", editString);
						parsedData[7, 1] = idRibXREFPort.MinTemperature.Unit;
					parsedData[8, 1] = idRibXREFPort.MaxTemperature.Value.Replace(".", editString);
						parsedData[9, 1] = idRibXREFPort.MaxTemperature.Unit;
						parsedData[10, 1] = idRibXREFPort.MinElecVal.Value.Replace(".", editString);
						parsedData[11, 1] = idRibXREFPort.MinElecVal.Unit;
					parsedData[12, 1] = idRibXREFPort.MaxElecVal.Value.Replace(".", editString);
						parsedData[13, 1] = idRibXREFPort.MaxElecVal.Unit;
						// SignalType and MapMethod are cast to int, so the row holds the numeric
						// code rather than a name.
						parsedData[14, 1] = ((int)idRibXREFPort.SignalType).ToString();
						parsedData[15, 1] = ((int)idRibXREFPort.MapMethod).ToString();
						parsedData[16, 1] = idRibXREFPort.CalibrationDate.TrimEnd("\0".ToCharArray());
						parsedData[17, 1] = idRibXREFPort.CalibrationInitials.TrimEnd("\0".ToCharArray());
                    parsedData[18, 1] = idRibXREFPort.CalibrationPeriod.ToString();
						// Row 19 is the measurement id. Rows 20-23 hold response time, excitation,
						// max excitation and self-heating.
						parsedData[19, 1] = idRibXREFPort.SensorMeasID.ToString();
					// Sensor data and coefficients are formatted with the current culture, so
					// fractional values use the local separator.
					parsedData[20, 1] = idRibXREFPort.SensorResponseTime.ToString(CultureInfo.CurrentCulture);
						parsedData[21, 1] = idRibXREFPort.SensorExcitation.ToString(CultureInfo.CurrentCulture);
						parsedData[22, 1] = idRibXREFPort.SensorMaxExcitation.ToString(CultureInfo.CurrentCulture);
						parsedData[23, 1] = idRibXREFPort.SensorSelfHeating.ToString(CultureInfo.CurrentCulture);
						// Row 24 is the coefficient type. Rows 25-41 list the same 17 coefficients
						// as GetRibXREFPort rows 9-25, but formatted with the current culture.
						parsedData[24, 1] = idRibXREFPort.CoefficientsType.ToString();
						parsedData[25, 1] = idRibXREFPort.Coefficients.R0.ToString(CultureInfo.CurrentCulture);
						parsedData[26, 1] = idRibXREFPort.Coefficients.A.ToString(CultureInfo.CurrentCulture);
						parsedData[27, 1] = idRibXREFPort.Coefficients.B.ToString(CultureInfo.CurrentCulture);
						parsedData[28, 1] = idRibXREFPort.Coefficients.C.ToString(CultureInfo.CurrentCulture);
						parsedData[29, 1] = idRibXREFPort.Coefficients.RTPW.ToString(CultureInfo.CurrentCulture);
						parsedData[30, 1] = idRibXREFPort.Coefficients.ALR.ToString(CultureInfo.CurrentCulture);
						parsedData[31, 1] = idRibXREFPort.Coefficients.BLR.ToString(CultureInfo.CurrentCulture);
						parsedData[32, 1] =idRibXREFPort.Coefficients.CLR.ToString(CultureInfo.CurrentCulture);
						parsedData[33, 1] = idRibXREFPort.Coefficients.C2LR.ToString(CultureInfo.CurrentCulture);
						parsedData[34, 1] = idRibXREFPort.Coefficients.C3LR.ToString(CultureInfo.CurrentCulture);
						parsedData[35, 1] = idRibXREFPort.Coefficients.C4LR.ToString(CultureInfo.CurrentCulture);
						parsedData[36, 1] = idRibXREFPort.Coefficients.C5LR.ToString(CultureInfo.CurrentCulture);
						parsedData[37, 1] = idRibXREFPort.Coefficients.AHR.ToString(CultureInfo.CurrentCulture);
						parsedData[38, 1] = idRibXREFPort.Coefficients.BHR.ToString(CultureInfo.CurrentCulture);
						parsedData[39, 1] = idRibXREFPort.Coefficients.CHR.ToString(CultureInfo.CurrentCulture);
						parsedData[40, 1] = idRibXREFPort.Coefficients.DHR.ToString(CultureInfo.CurrentCulture);
						parsedData[41, 1] = idRibXREFPort.Coefficients.W.ToString(CultureInfo.CurrentCulture);
					}
					break;

				}

				case JSON_COMMANDS.GetRibXDIFFPortProbe:
				{
					// 42 rows are allocated to match the XREF probe, but only rows 0-34 are
					// written. Rows 35-41 stay null.
					parsedData = new string[42, 2];
					JSonReplyXDiffTeds idRibXREFPort = new JSonReplyXDiffTeds();
					// Unlike the XREF probe case, the result is not checked for null, so a JSON
					// null reply throws NullReferenceException at row 0.
					idRibXREFPort = JsonConvert.DeserializeObject<JSonReplyXDiffTeds>(data);
					parsedData[0, 1] = idRibXREFPort.ManufacturerId.ToString();
					parsedData[1, 1] = idRibXREFPort.ModelNumber.ToString();
					parsedData[2, 1] = idRibXREFPort.VersionLetter;
					parsedData[3, 1] = idRibXREFPort.VersionNumber.ToString();
					parsedData[4, 1] =idRibXREFPort.SerialNumber.TrimEnd("\0".ToCharArray());
					parsedData[5, 1] = idRibXREFPort.Template.ToString();
					parsedData[6, 1] = idRibXREFPort.MinTemperature.Value.Replace(".", editString);
					parsedData[7, 1] = idRibXREFPort.MinTemperature.Unit;
					parsedData[8, 1] = idRibXREFPort.MaxTemperature.Value.Replace(".", editString);
					parsedData[9, 1] = idRibXREFPort.MaxTemperature.Unit;
					parsedData[10, 1] = idRibXREFPort.MinElecVal.Value.Replace(".", editString);
					parsedData[11, 1] = idRibXREFPort.MinElecVal.Unit;
					parsedData[12, 1] = idRibXREFPort.MaxElecVal.Value.Replace(".", editString);
					parsedData[13, 1] = idRibXREFPort.MaxElecVal.Unit;
					parsedData[14, 1] = ((int)idRibXREFPort.SignalType).ToString();
					parsedData[15, 1] = ((int)idRibXREFPort.MapMethod).ToString();
					parsedData[16, 1] = idRibXREFPort.CalibrationDate.TrimEnd("\0".ToCharArray());
					parsedData[17, 1] = idRibXREFPort.CalibrationInitials.TrimEnd("\0".ToCharArray());
					parsedData[18, 1] = idRibXREFPort.CalibrationPeriod.ToString();
					parsedData[19, 1] = idRibXREFPort.SensorMeasID.ToString();
					parsedData[20, 1] = idRibXREFPort.SensorResponseTime.ToString(CultureInfo.CurrentCulture);
					// Rows 21 and 22 are cold-junction fields that the XREF probe lacks, so
					// excitation and self-heating move to rows 23-25. The same row index therefore
					// means a different field in the two probe commands.
					parsedData[21, 1] = idRibXREFPort.BuiltInRTDForCJ.ToString();
					parsedData[22, 1] = idRibXREFPort.ColdJunctionSource.ToString();
					parsedData[23, 1] = idRibXREFPort.SensorExcitation.ToString(CultureInfo.CurrentCulture);
					parsedData[24, 1] = idRibXREFPort.SensorMaxExcitation.ToString(CultureInfo.CurrentCulture);
					parsedData[25, 1] = idRibXREFPort.SensorSelfHeating.ToString(CultureInfo.CurrentCulture);
					// Row 26 is the sensor impedance, a field the XREF probe layout does not have.
					parsedData[26, 1] = idRibXREFPort.SensorImpedance.ToString(CultureInfo.CurrentCulture);
					parsedData[27, 1] =idRibXREFPort.CoefficientsType.ToString();
					// Rows 28-31 are the cold-junction R0, A, B and C. Rows 32-34 are the
					// thermocouple A, B and C.
					parsedData[28, 1] = idRibXREFPort.Coefficients.ColdJunction.R0.ToString(CultureInfo.CurrentCulture);
					parsedData[29, 1] = idRibXREFPort.Coefficients.ColdJunction.A.ToString(CultureInfo.CurrentCulture);
					parsedData[30, 1] = idRibXREFPort.Coefficients.ColdJunction.B.ToString(CultureInfo.CurrentCulture);
					parsedData[31, 1] = idRibXREFPort.Coefficients.ColdJunction.C.ToString(CultureInfo.CurrentCulture);
					parsedData[32, 1] = idRibXREFPort.Coefficients.TC.A.ToString(CultureInfo.CurrentCulture);
					parsedData[33, 1] = idRibXREFPort.Coefficients.TC.B.ToString(CultureInfo.CurrentCulture);
					parsedData[34, 1] = idRibXREFPort.Coefficients.TC.C.ToString(CultureInfo.CurrentCulture);
					break;

				}

				case JSON_COMMANDS.GetNetWork:
				{
					// Rows are interface, DHCP flag, address, netmask and gateway.
					parsedData = new string[5, 2];
					JSonReplyNetWork idNetWork = new JSonReplyNetWork();
					idNetWork = JsonConvert.DeserializeObject<JSonReplyNetWork>(data);
					// A null result, from a JSON null reply, sets only row 0 to "Error".
					if (idNetWork == null)
				    {
						parsedData[0, 1] = "Error";
				    }
					else
					{
						if (idNetWork.Interface == null)
						{
							parsedData[0, 1] = "Error";
							parsedData[1, 1] = "N/A";
							parsedData[2, 1] = "0.0.0.0";
							parsedData[3, 1] = "0.0.0.0";
							parsedData[4, 1] = "0.0.0.0";

						}
						else
						{
							// Row 0 holds the interface text on success, so "Error" in row 0 is
							// the only failure marker callers can test for.
							parsedData[0, 1] = idNetWork.Interface;
							// Configuration is dereferenced without a check whenever Interface is
							// present.
							parsedData[1, 1] = idNetWork.Configuration.DHCP.ToString();
							parsedData[2, 1] = idNetWork.Configuration.Address;
							parsedData[3, 1] = idNetWork.Configuration.Netmask;
							parsedData[4, 1] = idNetWork.Configuration.Gateway;
						}
					}
					break;
				}
				case JSON_COMMANDS.GetUSBStatus:
				{
					// Each of four slots takes three rows, status, product and path, so slot n
					// starts at row 3(n-1), for example slot 3 at row 6.
					parsedData = new string[12, 2];
					JSonReplyUSBHost idUSBStatus = new JSonReplyUSBHost();
					idUSBStatus = JsonConvert.DeserializeObject<JSonReplyUSBHost>(data);
					// A JSON null reply sets only row 0 to "Error" and leaves rows 1-11 null.
					if (idUSBStatus == null)
					{
						parsedData[0, 1] = "Error";
					}
					else
					{
						// Slots 1-3 are required. Any of them missing throws a
						// NullReferenceException.
						parsedData[0, 1] = idUSBStatus.Slot1.Status;
						parsedData[1, 1] = idUSBStatus.Slot1.Product;
						parsedData[2, 1] = idUSBStatus.Slot1.Path; 
						parsedData[3, 1] = idUSBStatus.Slot2.Status;
						parsedData[4, 1] = idUSBStatus.Slot2.Product;
						parsedData[5, 1] = idUSBStatus.Slot2.Path;
						parsedData[6, 1] = idUSBStatus.Slot3.Status;
						parsedData[7, 1] = idUSBStatus.Slot3.Product;
						parsedData[8, 1] = idUSBStatus.Slot3.Path;
                        // Slot 4 may be absent from the reply. It is then shown as "Disconnected"
                        // with empty product and path.
                        if(idUSBStatus.Slot4 != null)
                        {
						  // Slot 4's values are copied as sent. Only its absence gets substitute
						  // text.
						  parsedData[9, 1] = idUSBStatus.Slot4.Status;
						  parsedData[10, 1] = idUSBStatus.Slot4.Product;
						  parsedData[11, 1] = idUSBStatus.Slot4.Path;
                        }
						else
						{
						  parsedData[9, 1] = "Disconnected";
						  parsedData[10, 1] = "";
						  parsedData[11, 1] = "";
						}
					}
                    break;
                }
                case JSON_COMMANDS.GetSibRTDPort:
                {
					// Rows are the port code, then wire count and sensor type for port 1, then the
					// same pair for port 2.
					parsedData = new string[5, 2];

					// Both RTD ports are assumed when the reply is longer than 90 characters.
					if (data.Length > 90)
					{
						// Unlike the short-reply branches, this one requires both SibPort1 and
						// SibPort2. A missing one throws NullReferenceException.
						JSonReplySibRTDPortBoth idSiBPort = new JSonReplySibRTDPortBoth();
						idSiBPort = JsonConvert.DeserializeObject<JSonReplySibRTDPortBoth>(data);
						parsedData[0, 1] = "0";
					parsedData[1, 1] = idSiBPort.SibPort1.Wires.ToString();
						parsedData[2, 1] = idSiBPort.SibPort1.SensorType;
					parsedData[3, 1] = idSiBPort.SibPort2.Wires.ToString();
						parsedData[4, 1] = idSiBPort.SibPort2.SensorType;
					}
					else
					{

						// As in the TC case, the substring "Port1" picks the port-1 shape, and any
						// short reply without it is taken as port 2.
						if (data.Contains("Port1"))
						{
							JSonReplySibRTDPort1 idSiBRTDPort1 = new JSonReplySibRTDPort1();
							idSiBRTDPort1 = JsonConvert.DeserializeObject<JSonReplySibRTDPort1>(data);
							parsedData[0, 1] = "1";
						parsedData[1, 1] = idSiBRTDPort1.SibPort1.Wires.ToString();
							parsedData[2, 1] = idSiBRTDPort1.SibPort1.SensorType;
							// The absent port is shown as 0 wires and "N/A" sensor type.
							parsedData[3, 1] = "0";
							parsedData[4, 1] = "N/A";
						}
						else
						{
							// The absent port 1 is shown as "0" wires and "N/A" in rows 1-2,
							// mirroring the port-1 branch.
							JSonReplySibRTDPort2 idSiBRTDPort2 = new JSonReplySibRTDPort2();
							idSiBRTDPort2 = JsonConvert.DeserializeObject<JSonReplySibRTDPort2>(data);
							parsedData[0, 1] = "2";
							parsedData[1, 1] = "0";
							parsedData[2, 1] = "N/A";
						parsedData[3, 1] = idSiBRTDPort2.SibPort2.Wires.ToString();
							parsedData[4, 1] = idSiBRTDPort2.SibPort2.SensorType;
						}
					}
					break;
				}

                case JSON_COMMANDS.GetSibVoltPort:
				{
					// Each port takes five rows: temperature low and high, temperature unit,
					// voltage low and high. Port 1 is rows 1-5 and port 2 rows 6-10.
					parsedData = new string[11, 2];

					// Both voltage ports are assumed above 300 characters.
					if (data.Length > 300)
                    {
						JSonReplySibVoltPortBoth idSiBVoltPort = new JSonReplySibVoltPortBoth();
						idSiBVoltPort = JsonConvert.DeserializeObject<JSonReplySibVoltPortBoth>(data);
						parsedData[0, 1] = "0";
						parsedData[1, 1] = idSiBVoltPort.SibPort1.TemperatureLow.Value.Replace(".", editString).ToString();
						parsedData[2, 1] = idSiBVoltPort.SibPort1.TemperatureHigh.Value.Replace(".", editString).ToString();
						// The unit row is taken from TemperatureLow only. TemperatureHigh's unit
						// is not read.
						parsedData[3, 1] = idSiBVoltPort.SibPort1.TemperatureLow.Unit;
						parsedData[4, 1] = idSiBVoltPort.SibPort1.VoltageLow.Value.Replace(".", editString).ToString();
						parsedData[5, 1] = idSiBVoltPort.SibPort1.VoltageHigh.Value.Replace(".", editString).ToString();
						parsedData[6, 1] = idSiBVoltPort.SibPort2.TemperatureLow.Value.Replace(".", editString).ToString();
						parsedData[7, 1] = idSiBVoltPort.SibPort2.TemperatureHigh.Value.Replace(".", editString).ToString();
						parsedData[8, 1] = idSiBVoltPort.SibPort2.TemperatureLow.Unit;
						parsedData[9, 1] = idSiBVoltPort.SibPort2.VoltageLow.Value.Replace(".", editString).ToString();
						parsedData[10, 1] = idSiBVoltPort.SibPort2.VoltageHigh.Value.Replace(".", editString).ToString();
					}
					else
                    {
						// This case tests for "SibPort1", while the TC, RTD and current cases test
						// for "Port1".
						if(data.Contains("SibPort1"))
						{
						    // Voltage and temperature bounds are rewritten to the local decimal
						    // separator. For example, a low voltage "0.5" becomes "0,5" on a comma
						    // locale.
						    JSonReplySibVoltPort1 idSiBVoltPort1 = new JSonReplySibVoltPort1();
						    idSiBVoltPort1 = JsonConvert.DeserializeObject<JSonReplySibVoltPort1>(data);
						    parsedData[0, 1] = "1";
						    parsedData[1, 1] = idSiBVoltPort1.SibPort1.TemperatureLow.Value.Replace(".", editString).ToString();
						    parsedData[2, 1] = idSiBVoltPort1.SibPort1.TemperatureHigh.Value.Replace(".", editString).ToString();
						    parsedData[3, 1] = idSiBVoltPort1.SibPort1.TemperatureLow.Unit;
						    parsedData[4, 1] = idSiBVoltPort1.SibPort1.VoltageLow.Value.Replace(".", editString).ToString();
						    parsedData[5, 1] = idSiBVoltPort1.SibPort1.VoltageHigh.Value.Replace(".", editString).ToString();

						    // Rows for the port not in the reply get neutral defaults: "0" for
						    // values and "CEL" for the unit. Callers cannot tell these apart from
						    // a real configuration by value alone.
						    parsedData[6, 1] = "0";
						    parsedData[7, 1] = "0";
						    parsedData[8, 1] = "CEL";
						    parsedData[9, 1] = "0";
						    parsedData[10, 1] = "0";
                    }
                else
                {
						    // Port 1's rows get the same neutral defaults, "0" and "CEL", that the
						    // port-1 branch gives port 2.
						    JSonReplySibVoltPort2 idSiBVoltPort2 = new JSonReplySibVoltPort2();
						    idSiBVoltPort2 = JsonConvert.DeserializeObject<JSonReplySibVoltPort2>(data);
						    parsedData[0, 1] = "2";
						    parsedData[1, 1] = "0";
						    parsedData[2, 1] = "0";
						    parsedData[3, 1] = "CEL";
						    parsedData[4, 1] = "0";
						    parsedData[5, 1] = "0";
						    parsedData[6, 1] = idSiBVoltPort2.SibPort2.TemperatureLow.Value.Replace(".", editString).ToString();
						    parsedData[7, 1] = idSiBVoltPort2.SibPort2.TemperatureHigh.Value.Replace(".", editString).ToString();
						    parsedData[8, 1] = idSiBVoltPort2.SibPort2.TemperatureLow.Unit;
						    parsedData[9, 1] = idSiBVoltPort2.SibPort2.VoltageLow.Value.Replace(".", editString).ToString();
						    parsedData[10, 1] = idSiBVoltPort2.SibPort2.VoltageHigh.Value.Replace(".", editString).ToString();
					    }
                }


					break;
				}

                case JSON_COMMANDS.GetSibCurrentPort:
				{
					// Each port takes six rows: temperature low and high, unit, current low and
					// high, and loop power. Port 1 is rows 1-6 and port 2 rows 7-12.
					parsedData = new string[13, 2];

					// Both current ports are assumed above 350 characters.
					if (data.Length > 350)
                    {
						JSonReplySibCurrentPortBoth idSiBCurrentPort = new JSonReplySibCurrentPortBoth();
					idSiBCurrentPort = JsonConvert.DeserializeObject<JSonReplySibCurrentPortBoth>(data);
						parsedData[0, 1] = "0";
					parsedData[1, 1] = idSiBCurrentPort.SibPort1.TemperatureLow.Value.Replace(".", editString).ToString();
					parsedData[2, 1] = idSiBCurrentPort.SibPort1.TemperatureHigh.Value.Replace(".", editString).ToString();
					parsedData[3, 1] = idSiBCurrentPort.SibPort1.TemperatureLow.Unit;
					parsedData[4, 1] = idSiBCurrentPort.SibPort1.CurrentLow.Value.Replace(".", editString).ToString();
					parsedData[5, 1] = idSiBCurrentPort.SibPort1.CurrentHigh.Value.Replace(".", editString).ToString();
						// LoopPower is stored as its ToString form. For a bool, that is "True" or
						// "False", matching the false.ToString() defaults below.
						parsedData[6, 1] =idSiBCurrentPort.SibPort1.LoopPower.ToString();
					parsedData[7, 1] = idSiBCurrentPort.SibPort2.TemperatureLow.Value.Replace(".", editString).ToString();
					parsedData[8, 1] = idSiBCurrentPort.SibPort2.TemperatureHigh.Value.Replace(".", editString).ToString();
					parsedData[9, 1] = idSiBCurrentPort.SibPort2.TemperatureLow.Unit;
					parsedData[10, 1] = idSiBCurrentPort.SibPort2.CurrentLow.Value.Replace(".", editString).ToString();
					parsedData[11, 1] = idSiBCurrentPort.SibPort2.CurrentHigh.Value.Replace(".", editString).ToString();
						parsedData[12, 1] = idSiBCurrentPort.SibPort2.LoopPower.ToString();
					}
					else
                    {
						if (data.Contains("Port1"))
						{
						    // The port-1 shape is chosen by the same "Port1" substring test as the
						    // TC and RTD cases.
						    JSonReplySibCurrentPort1 idSiBCurrentPort1 = new JSonReplySibCurrentPort1();
						    idSiBCurrentPort1 = JsonConvert.DeserializeObject<JSonReplySibCurrentPort1>(data);
						    parsedData[0, 1] = "1";
						    parsedData[1, 1] = idSiBCurrentPort1.SibPort1.TemperatureLow.Value.Replace(".", editString).ToString();
						    parsedData[2, 1] = idSiBCurrentPort1.SibPort1.TemperatureHigh.Value.Replace(".", editString).ToString();
						    parsedData[3, 1] = idSiBCurrentPort1.SibPort1.TemperatureLow.Unit;
						    parsedData[4, 1] = idSiBCurrentPort1.SibPort1.CurrentLow.Value.Replace(".", editString).ToString();
						    parsedData[5, 1] = idSiBCurrentPort1.SibPort1.CurrentHigh.Value.Replace(".", editString).ToString();
							parsedData[6, 1] =idSiBCurrentPort1.SibPort1.LoopPower.ToString();
						    parsedData[7, 1] = "0";
						    parsedData[8, 1] = "0";
						    parsedData[9, 1] = "CEL";
						    parsedData[10, 1] = "0";
						    parsedData[11, 1] = "0";
							// The absent port's loop power is reported as "False", written with
							// bool.ToString.
							parsedData[12, 1] = false.ToString();
                    }
                else
                {
						    // Port 1's six rows get neutral defaults. Row 6's loop power is
						    // "False" from bool.ToString, the same text a real false value would
						    // give.
						    JSonReplySibCurrentPort2 idSiBCurrentPort2 = new JSonReplySibCurrentPort2();
						    idSiBCurrentPort2 = JsonConvert.DeserializeObject<JSonReplySibCurrentPort2>(data);
						    parsedData[0, 1] = "2";
						    parsedData[1, 1] = "0";
						    parsedData[2, 1] = "0";
						    parsedData[3, 1] = "CEL";
						    parsedData[4, 1] = "0";
						    parsedData[5, 1] = "0";
							parsedData[6, 1] = false.ToString();
					    parsedData[7, 1] = idSiBCurrentPort2.SibPort2.TemperatureLow.Value.Replace(".", editString).ToString();
					    parsedData[8, 1] = idSiBCurrentPort2.SibPort2.TemperatureHigh.Value.Replace(".", editString).ToString();
					    parsedData[9, 1] = idSiBCurrentPort2.SibPort2.TemperatureLow.Unit;
					    parsedData[10, 1] = idSiBCurrentPort2.SibPort2.CurrentLow.Value.Replace(".", editString).ToString();
					    parsedData[11, 1] = idSiBCurrentPort2.SibPort2.CurrentHigh.Value.Replace(".", editString).ToString();
							parsedData[12, 1] = idSiBCurrentPort2.SibPort2.LoopPower.ToString();
					}
                    }
					break;
				}
				case JSON_COMMANDS.GetUseExternalRef:
				{
					JSonGetUseExtRef idGetUseExtRef = new JSonGetUseExtRef();
					// The single-value getters below each copy one property's ToString form into
					// row 0. A missing property gives its default or, for a reference type, a
					// NullReferenceException.
					idGetUseExtRef = JsonConvert.DeserializeObject<JSonGetUseExtRef>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetUseExtRef.UseExternalReferenceSensor.ToString();
					break;
				}

				case JSON_COMMANDS.GetEnableSFT:
				{
					JSonGetEnableSFT idGetEnableSFT = new JSonGetEnableSFT();
					idGetEnableSFT = JsonConvert.DeserializeObject<JSonGetEnableSFT>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetEnableSFT.EnableSetFollowsXREF.ToString();
					break;
				}

				case JSON_COMMANDS.GetEnableXDiff:
				{
					JSonGetEnableXDiff idGetEnableXDiff = new JSonGetEnableXDiff();
					idGetEnableXDiff = JsonConvert.DeserializeObject<JSonGetEnableXDiff>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetEnableXDiff.EnableSetFollowsXDIFF.ToString();
					break;
				}

				case JSON_COMMANDS.GetStirrer:  
				{
					JSonGetStirrer idGetStirrer = new JSonGetStirrer();
					idGetStirrer = JsonConvert.DeserializeObject<JSonGetStirrer>(data);
					parsedData = new string[1, 2];
					// Row 0 is the stirrer speed's ToString form, with no unit and no range check
					// here.
					parsedData[0, 1] = idGetStirrer.StirrerSpeed.ToString();
					break;
				}

				case JSON_COMMANDS.GetVolume:  
				{
					
					JSonGetVolume idGetVol = new JSonGetVolume();
					idGetVol = JsonConvert.DeserializeObject<JSonGetVolume>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetVol.Volume.ToString();
					break;
				}

				case JSON_COMMANDS.GetSilentMode: 
				{
					JSonGetSilentMode idGetSilentMode = new JSonGetSilentMode();
					idGetSilentMode = JsonConvert.DeserializeObject<JSonGetSilentMode>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetSilentMode.SilentMode.ToString();
					break;
				}

				case JSON_COMMANDS.GetMainsFreq:
                {
					JSonGetMainsFreq idGetMainsFreq = new JSonGetMainsFreq();
					idGetMainsFreq = JsonConvert.DeserializeObject<JSonGetMainsFreq>(data);
					parsedData = new string[1, 2];
					// Row 0 is the ToString form of the mains frequency. It is not compared with
					// the CalibratorInfo rows 22-23.
					parsedData[0, 1] = idGetMainsFreq.MainsFrequency.ToString();
					break;
				}
				case JSON_COMMANDS.GetSensorProtection:
				{
					JSonGetSensProtection idGetSensProtect = new JSonGetSensProtection();
					idGetSensProtect = JsonConvert.DeserializeObject<JSonGetSensProtection>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetSensProtect.SensorProtection.ToString();
					break;
				}
				case JSON_COMMANDS.GetOptionsCode:
				{
					JSonGetOptionsCode idGetOption = new JSonGetOptionsCode();
					idGetOption = JsonConvert.DeserializeObject<JSonGetOptionsCode>(data);
					parsedData = new string[1, 2];
					// The options code is copied as its ToString form. Its meaning is left to the
					// caller.
					parsedData[0, 1] = idGetOption.OptionsCode.ToString();
					break;
				}
				case JSON_COMMANDS.GetCountryCode:
				{
					JSonGetCountryCode idGetCountry = new JSonGetCountryCode();
					idGetCountry = JsonConvert.DeserializeObject<JSonGetCountryCode>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetCountry.CountryCode.ToString();
					break;
				}

				case JSON_COMMANDS.GetXRefCnvrtToTemp:
				{
					JSonGetXRefCvrtToTemp idGetXRef = new JSonGetXRefCvrtToTemp();
					idGetXRef = JsonConvert.DeserializeObject<JSonGetXRefCvrtToTemp>(data);
					parsedData = new string[1, 2];
					// Row 0 is the XREF conversion flag's ToString form, the counterpart of the
					// per-port flags in GetSIBCnvrtToTemp.
					parsedData[0, 1] = idGetXRef.XRefConvertToTemperature.ToString();
					break;
				}

				case JSON_COMMANDS.GetSIBCnvrtToTemp:
				{
					// Unlike the other SIB port cases, row 0 here is the GetResponse status, not a
					// port code.
					parsedData = new string[3, 2];
					JSonReplySensCvrtTempPortBoth idGetSibCvrtToTemp = new JSonReplySensCvrtTempPortBoth();
					idGetSibCvrtToTemp = JsonConvert.DeserializeObject<JSonReplySensCvrtTempPortBoth>(data);

                    // Row 0 carries the GetResponse status. Rows 1-2 hold the per-port values.
                    parsedData[0, 1] = idGetSibCvrtToTemp.GetResponse;

                    // Both ports are assumed when the reply is longer than 70 characters.
                    if(data.Length > 70)
                    {
						// Above 70 characters both ports are read, and a null port value throws
						// NullReferenceException at ToString.
						parsedData[1, 1] = idGetSibCvrtToTemp.SiBPort1.ToString();
						parsedData[2, 1] = idGetSibCvrtToTemp.SiBPort2.ToString();
                    }
					else
                    {
						// If neither "SibPort1" nor "SibPort2" appears, rows 1 and 2 stay null.
						if(data.Contains("SibPort1"))
                        {
						// This test uses the key text "SibPort1". Port 2's row becomes "N/A".
						parsedData[1, 1] = idGetSibCvrtToTemp.SiBPort1.ToString();
						parsedData[2, 1] = "N/A";
					    }
						else if(data.Contains("SibPort2"))
					    {
						  // Port 1's row becomes "N/A" when only port 2 appears.
						  parsedData[2, 1] = idGetSibCvrtToTemp.SiBPort2.ToString();
						parsedData[1, 1] = "N/A";
                        }
					}
					break;
				}
				case JSON_COMMANDS.GetSlopeRate:
				{
					JSonGetSlope idGetSlope = new JSonGetSlope();
					idGetSlope = JsonConvert.DeserializeObject<JSonGetSlope>(data);
					parsedData = new string[3, 2];
					// Value.ToString() keeps the deserialized text or number form. No locale
					// separator substitution is done here.
					parsedData[0, 1] = idGetSlope.SlopeRate.Value.ToString();
					parsedData[1, 1] = idGetSlope.SlopeRate.Unit;
					// Row 2 is MaxSpeed's ToString form. Rows 0-1 are the slope rate value and its
					// unit.
					parsedData[2, 1] = idGetSlope.MaxSpeed.ToString();
					break;
				}
				case JSON_COMMANDS.GetCalibratorClock:
				{
					JSonGetClock idGetClock = new JSonGetClock();
					idGetClock = JsonConvert.DeserializeObject<JSonGetClock>(data);
					parsedData = new string[1, 2];
					// The clock text is returned as sent. No date parsing or culture conversion
					// happens here.
					parsedData[0, 1] = idGetClock.DateAndTime;
					break;
				}

				case JSON_COMMANDS.GetCalibrationDate:
				{
					JSonCalibrationDate idGetDate = new JSonCalibrationDate();
					idGetDate = JsonConvert.DeserializeObject<JSonCalibrationDate>(data);
					parsedData = new string[1, 2];
					// The calibration date strings in these three cases are copied as sent, with
					// no NUL trimming, unlike the port calibration dates.
					parsedData[0, 1] = idGetDate.CalibrationDate;
					break;
				}

				case JSON_COMMANDS.GetRibCalibrationDate:
				{
					JSonRibCalibDate idGetDate = new JSonRibCalibDate();
					idGetDate = JsonConvert.DeserializeObject<JSonRibCalibDate>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetDate.RibCalibrationDate;
					break;
				}

				case JSON_COMMANDS.GetSibCalibrationDate:
				{
					JSonSibCalibDate idGetDate = new JSonSibCalibDate();
					idGetDate = JsonConvert.DeserializeObject<JSonSibCalibDate>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetDate.SibCalibrationDate;
					break;
				}
				case JSON_COMMANDS.WriteCalibratorClock:
				{
					JSonSetResponse idGetDate = new JSonSetResponse();
					idGetDate = JsonConvert.DeserializeObject<JSonSetResponse>(data);
					parsedData = new string[1, 2];
					// Both write cases below return only SetResponse, like the grouped write
					// commands above, but are kept as separate cases.
					parsedData[0, 1] = idGetDate.SetResponse;
					break;
				}
				case JSON_COMMANDS.WriteCalibrationDate:
				{
					JSonSetResponse idGetDate = new JSonSetResponse();
					idGetDate = JsonConvert.DeserializeObject<JSonSetResponse>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetDate.SetResponse;
					break;
				}
				case JSON_COMMANDS.GetWorkOrderList:
				{
					// The list is re-serialized from the typed object, so fields that the class
					// does not model are dropped from the saved file.
					JSONWorkOrderListClass idGetDate = new JSONWorkOrderListClass();
					idGetDate = JsonConvert.DeserializeObject<JSONWorkOrderListClass>(data);
					// The list is written back as re-serialized JSON, not the raw reply, to WoPath
					// plus a fixed name. Each call overwrites the previous file. I/O exceptions
					// leave this method.
					File.WriteAllText(WoPath + "ListWorkOrders.JSON", JsonConvert.SerializeObject(idGetDate));
					parsedData = new string[1, 2];
					// Row 0 is the GetResponse status. The list itself reaches callers only
					// through the saved file.
					parsedData[0, 1] = idGetDate.GetResponse;
					break;
				}
				case JSON_COMMANDS.GetWorkOrderResult:
				{
					JSONWorkOrderResultClass idGetResult = new JSONWorkOrderResultClass();
					// Every "-Infinity" in the text becomes -9999 before parsing, so the saved
					// file and parsed values carry -9999 as the marker. The substitution also hits
					// any string value containing that text.
					data = data.Replace("-Infinity", "-9999");
					// The substitution happens before deserializing, so the typed result sees
					// -9999 wherever the text had "-Infinity".
					idGetResult = JsonConvert.DeserializeObject<JSONWorkOrderResultClass>(data);
					// Re-serialized and saved under a fixed name, so the last result read replaces
					// any earlier file.
					File.WriteAllText(WoPath + "WorkOrderResult.JSON", JsonConvert.SerializeObject(idGetResult));
					parsedData = new string[1, 2];
					// As with the list, only the GetResponse status is returned. The result data
					// is available only in the saved file.
					parsedData[0, 1] = idGetResult.GetResponse;
					break;
				}
				case JSON_COMMANDS.AddWorkOrder:
				{
					// Declared and deserialized in one statement. A JSON null reply makes the
					// SetResponse read throw NullReferenceException.
					JSonSetResponse idGetResult = JsonConvert.DeserializeObject<JSonSetResponse>(data);
					parsedData = new string[1, 2];
					parsedData[0, 1] = idGetResult.SetResponse;
					break;
				}
				default:
                {
                    // An unhandled command gets a one-row, 21-column array with every cell null, a
                    // different shape from all other cases.
                    parsedData = new string[1,21];
					// No cell is written, so callers that read column 1 of row 0 get null for any
					// command not listed above.
					break;
				}

			}
          }
    	}
	}
}
