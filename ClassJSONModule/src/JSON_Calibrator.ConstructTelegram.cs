/*
 * Turns a command name and an array of string arguments into the ASCII bytes of one JSON request
 * for the calibrator. ConstructTelegram parses the name into JSON_COMMANDS and reads that member's
 * TelegramLengthAttribute for the GET, SET or CALL text. A single switch case then fills a request
 * object from fixed positions in data and serializes it with Json.NET. A few cases also build a
 * canned reply string. Two cases serialize, parse back and strip unselected keys before sending.
 * Every case reads its arguments by fixed index, so the caller must lay out data exactly as that
 * case expects, and some cases write defaults back into the caller's array.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace ClassJSONModule
{
    partial class JSON_Calibrator : ZalmerioCalibrator
    {
        //
        // Telegram Construction from JSON payload
        //
        override public byte[] ConstructTelegram(string majorTelegramType, string minorTelegramType, string[] data)
        {
            // convert majorTelegramType to enum
            var majorTelegram = (JSON_COMMANDS)Enum.Parse(typeof(JSON_COMMANDS), majorTelegramType);
            // stringReply stays empty unless a case builds a canned reply, and that empty value is
            // what gets written to the reply file.
            string stringReply = string.Empty;
            // stringCmd stays empty if a nested switch matches no case. An empty byte array is
            // then returned without any exception.
            string stringCmd = string.Empty;

            // get length of destination telegram from Attribute
            TelegramLengthAttribute reqAtt;
            // The attribute on the enum value supplies the string sent as GET, SET or CALL for
            // each command.
            try
            {
                // The lookup runs for every command, including cases that never read reqAtt (the
                // SibPort writes) or that replace it with a literal (WriteTempUnit). A member
                // whose lookup throws is therefore rejected even when its case would not need the
                // attribute.
                reqAtt = TelegramLengthAttribute.ExtractAttribute(majorTelegram);
            }
            catch (Exception)
            {
                // Any failure to read the attribute, for any reason, is reported as an invalid
                // telegram rather than as the underlying exception.
                throw new InvalidTelegramException();
            }

            // Every exception raised inside the switch leaves the method. The catch below only
            // handles InvalidTelegramException, so FormatException, IndexOutOfRangeException,
            // ArgumentNullException and the others propagate exactly as thrown.
            try
            {

                // Each case is expected to end with stringCmd set. A case that breaks without
                // setting it yields a zero-length telegram. The group comments mark calls, gets
                // and sets, but further down gets and sets are interleaved by feature.
                switch (majorTelegram)
                {
                    // JSON Calls

                    case JSON_COMMANDS.Save:

                        // CALL commands carry only the attribute string and ignore data.
                        JSonCall JSEMS = new JSonCall();
                        JSEMS.CALL = reqAtt.StringValue;
                        // Serialization uses default JsonConvert settings, so property names,
                        // ordering and null handling come entirely from the JSonCall class and any
                        // attributes on it.
                        stringCmd = JsonConvert.SerializeObject(JSEMS);
                        break;

                    // Built exactly like Save. The only difference in the request is the attribute
                    // text placed in CALL.
                    case JSON_COMMANDS.LogOn:

                        JSonCall JSLON = new JSonCall();
                        JSLON.CALL = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSLON);
                        break;

                    case JSON_COMMANDS.LogOff:

                        // Same shape again. Any argument passed in data for this command is
                        // ignored.
                        JSonCall JSLOFF = new JSonCall();
                        JSLOFF.CALL = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSLOFF);
                        break;

                    // JSON Gets

                    case JSON_COMMANDS.Identify:

                        // JSonGet1 is the one-field GET request reused by most read commands
                        // below. Identify takes no arguments, so data may be empty here.
                        JSonGet1 JSIdent = new JSonGet1();
                        JSIdent.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSIdent);
                        break;

                    case JSON_COMMANDS.DeleteSingleWO:

                        JSonDeleteWO JSDelWO = new JSonDeleteWO();
                        JSDelWO.SET = reqAtt.StringValue;
                        // The GUID is sent as text with no format check. An empty string is sent
                        // as an empty GUID value, and the array needs at least one entry.
                        JSDelWO.GUID = data[0];
                        // Work orders deleted here are always addressed with the test type
                        // "Calibration".
                        JSDelWO.TestType = "Calibration";
                        stringCmd = JsonConvert.SerializeObject(JSDelWO);
                        break;

                    case JSON_COMMANDS.DeleteWOResult: 

                        // Needs two entries in data. Swapping the two GUIDs is not detected,
                        // because neither is validated.
                        JSonDeleteWOResult JSDelResult = new JSonDeleteWOResult();
                        JSDelResult.SET = reqAtt.StringValue;
                        // The order is work order GUID in data[0], then result GUID in data[1].
                        JSDelResult.WorkOrder_GUID = data[0];
                        JSDelResult.TestType = "Calibration";
                        JSDelResult.Result_GUID = data[1];
                        stringCmd = JsonConvert.SerializeObject(JSDelResult);
                        break;

                    case JSON_COMMANDS.SetMode:

                        JSonSetMode JSSCM = new JSonSetMode();
                        JSSCM.SET = reqAtt.StringValue;
                        // The mode text is forwarded unchanged. Validity is left to the receiving
                        // device.
                        JSSCM.Mode = data[0];
                        stringCmd = JsonConvert.SerializeObject(JSSCM);
                        break;

                    case JSON_COMMANDS.IsLoggedOn:

                        // No arguments. The reply to this request is parsed elsewhere, not here.
                        JSonGet1 JSILO = new JSonGet1();
                        JSILO.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSILO);
                        break;

                    case JSON_COMMANDS.GetCalibratorClock:

                        JSonGet1 JSGCCL = new JSonGet1();
                        JSGCCL.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSGCCL);

                        // A second object is built alongside the request, using the same attribute
                        // text as its GetResponse field, so the canned reply names the same item
                        // the request asked for.
                        JSonGetClock JSGetCCL = new JSonGetClock();
                        JSGetCCL.GetResponse = reqAtt.StringValue;
                        // The canned clock reply always carries this fixed timestamp, whatever the
                        // device holds.
                        JSGetCCL.DateAndTime = "2023-11-24 14:25:00";
                        // Only this case and a few others assign stringReply. Most cases leave it
                        // empty until the assignment after the switch.
                        stringReply = JsonConvert.SerializeObject(JSGetCCL);
                        break;

                    // Adding another argument-free read command only needs its enum name in this
                    // list, provided its attribute supplies the GET text.
                    case JSON_COMMANDS.GetMode:
                    case JSON_COMMANDS.GetSerialNumber:
                    case JSON_COMMANDS.GetSetTemp:
                    case JSON_COMMANDS.GetTempUnit:
                    case JSON_COMMANDS.GetUserMinMaxTemp:
                    case JSON_COMMANDS.GetUseExternalRef:
                    case JSON_COMMANDS.GetStirrer:
                    case JSON_COMMANDS.GetVolume:
                    case JSON_COMMANDS.GetSilentMode:
                    case JSON_COMMANDS.GetXRefCnvrtToTemp:
                    case JSON_COMMANDS.GetRibXREFPort:
                    case JSON_COMMANDS.GetRibXDIFFPort:
                    case JSON_COMMANDS.GetUSBStatus:
                    case JSON_COMMANDS.GetSibADConvertInfo:
                    case JSON_COMMANDS.GetRibADConvertInfo:
                    case JSON_COMMANDS.GetCalibrationDate:
                    case JSON_COMMANDS.GetRibCalibrationDate:
                    case JSON_COMMANDS.GetSibCalibrationDate:
                    case JSON_COMMANDS.GetPortCbIREFInfo:
                    case JSON_COMMANDS.GetPortCbTC1Info:
                    case JSON_COMMANDS.GetPortCbTC2Info:
                    case JSON_COMMANDS.GetSensorCBStatusInfo:
                    case JSON_COMMANDS.GetSensorTC1StatusInfo:
                    case JSON_COMMANDS.GetSensorTC2StatusInfo:
                    case JSON_COMMANDS.GetRibXREFPortProbe:
                    case JSON_COMMANDS.GetRibXDIFFPortProbe:
                    case JSON_COMMANDS.GetMainsFreq:


                        // All of these requests consist of the single GET string, so data is
                        // ignored.
                        JSonGet1 JSG1 = new JSonGet1();
                        JSG1.GET = reqAtt.StringValue;
                        // Every member of the group above produces a request of the same shape.
                        // Only the GET text differs between them.
                        stringCmd = JsonConvert.SerializeObject(JSG1);
                        break;

                    case JSON_COMMANDS.GetOptionsCode:

                        // Built exactly like the grouped reads above, but kept as its own case.
                        JSonGet1 JSGOC = new JSonGet1();
                        JSGOC.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSGOC);
                        break;

                    case JSON_COMMANDS.GetSensorProtection:

                        JSonGet1 JSGSP = new JSonGet1();
                        JSGSP.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSGSP);

                        // As with the clock read, a canned reply object is built next to the
                        // request. Its GetResponse repeats the attribute text.
                        JSonGetSensProtection JsGetSensProtect = new JSonGetSensProtection();
                        JsGetSensProtect.GetResponse = reqAtt.StringValue;
                        // The canned reply uses a fixed protection value rather than anything read
                        // from the device.
                        JsGetSensProtect.SensorProtection = 4096;
                        stringReply = JsonConvert.SerializeObject(JsGetSensProtect);
                        break;

                    case JSON_COMMANDS.GetCountryCode:

                        JSonGet1 JSGCC = new JSonGet1();
                        JSGCC.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSGCC);

                        // The canned reply mirrors the request's attribute text in GetResponse, as
                        // in the other canned cases.
                        JSonGetCountryCode JSGetCC = new JSonGetCountryCode();
                        JSGetCC.GetResponse = reqAtt.StringValue;
                        // The canned reply uses a fixed country code value.
                        JSGetCC.CountryCode = 2084;
                        stringReply = JsonConvert.SerializeObject(JSGetCC);
                        break;

                    // JSON Sets

                    case JSON_COMMANDS.SetSerialNumber: 

                        JSonSetSerialNo JSSSN = new JSonSetSerialNo();
                        JSSSN.SET = reqAtt.StringValue;
                        // The serial number is forwarded as text. No length or character check is
                        // made, and characters outside ASCII become '?' after encoding below.
                        JSSSN.SerialNumber = data[0];
                        stringCmd = JsonConvert.SerializeObject(JSSSN);
                        break;

                    case JSON_COMMANDS.WriteSetTemp:

                        // SetTemperature is written through without being created here, so
                        // JSonSetTemp must create it itself or the next assignment throws
                        // NullReferenceException. For example, data {"23,5","C"} sends Value
                        // "23.5" with Unit "C". data {"1,234.5","C"} sends "1.234.5", because
                        // every comma is replaced.
                        JSonSetTemp JSSST = new JSonSetTemp();
                        JSSST.SET = reqAtt.StringValue;
                        // A comma is replaced with a dot so that decimal-comma input is sent with
                        // a dot. The value stays a string and is not checked as a number.
                        JSSST.SetTemperature.Value = data[0].Replace(",", ".");
                        // The unit text is not checked against the unit set by WriteTempUnit.
                        JSSST.SetTemperature.Unit = data[1];
                        stringCmd = JsonConvert.SerializeObject(JSSST);
                        break;

                    case JSON_COMMANDS.WriteTempUnit:

                        JSonSetTempUnit JSSSTU = new JSonSetTempUnit();
                        // The SET text is the literal "Unit", not reqAtt.StringValue, so the
                        // attribute string of WriteTempUnit has no effect on this request even
                        // though it must still be readable above.
                        JSSSTU.SET = "Unit";
                        JSSSTU.Unit = data[0];
                        stringCmd = JsonConvert.SerializeObject(JSSSTU);
                        break;

                    case JSON_COMMANDS.WriteUserMinMaxTemp: 

                        // Needs four entries: minimum value and unit, then maximum value and unit.
                        // For example, {"-10,5","C","150","C"} sends Min "-10.5" and Max "150".
                        JSonSetUserMinMax JSSSTUM = new JSonSetUserMinMax();
                        JSSSTUM.SET = reqAtt.StringValue;
                        // The min and max temperatures are not compared with each other. Each pair
                        // is sent as given.
                        JSSSTUM.MinSetTemperature.Value = data[0].Replace(",", ".");
                        JSSSTUM.MinSetTemperature.Unit = data[1];
                        JSSSTUM.MaxSetTemperature.Value = data[2].Replace(",", ".");
                        JSSSTUM.MaxSetTemperature.Unit = data[3];
                        stringCmd = JsonConvert.SerializeObject(JSSSTUM);
                        break;

                    case JSON_COMMANDS.GetStabilitySetup:

                        // Argument-free read of the same setup that the next case writes.
                        JSonGet1 JSSSSGSS = new JSonGet1();
                        JSSSSGSS.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSSSSGSS);
                        break;

                    case JSON_COMMANDS.WriteStabilitySetup:

                        JSonSetStabilitySetup JSSSSS = new JSonSetStabilitySetup();
                        JSSSSS.SET = reqAtt.StringValue;
                        // Convert.ToInt32 throws FormatException on non-numeric text. The whole
                        // setup needs 15 entries, data[0] to data[14].
                        JSSSSS.IREF.ExtendedTime = Convert.ToInt32(data[0]);
                        // Index map for the rest of the setup: XREF uses data[1..3], XDIFF uses
                        // data[4..6], SENSOR1 uses data[7..10], SENSOR2 uses data[11..14]. XDIFF
                        // has no RequiredSeconds entry, so it holds three values while the sensors
                        // hold four.
                        JSSSSS.XREF.Tolerance.Value = data[1].Replace(",", ".");
                        JSSSSS.XREF.Tolerance.Unit = data[2];
                        // Unlike int.Parse, Convert.ToInt32 returns 0 for a null string, so a null
                        // entry here becomes 0 seconds rather than an exception.
                        JSSSSS.XREF.RequiredSeconds = Convert.ToInt32(data[3]);
                        JSSSSS.XDIFF.Tolerance.Value = data[4].Replace(",", ".");
                        JSSSSS.XDIFF.Tolerance.Unit = data[5];
                        // tmp is shared by the three flag parses. Each TryParse overwrites it, and
                        // it is read only when that same call returned true.
                        bool tmp;
                        // A flag that cannot be parsed defaults to enabled. bool.TryParse accepts
                        // "true" or "false" in any case.
                        if (Boolean.TryParse(data[6], out tmp)) JSSSSS.XDIFF.Enabled = tmp; else JSSSSS.XDIFF.Enabled = true;
                        JSSSSS.SENSOR1.Tolerance.Value = data[7].Replace(",", ".");
                        JSSSSS.SENSOR1.Tolerance.Unit = data[8];
                        JSSSSS.SENSOR1.RequiredSeconds = Convert.ToInt32(data[9]);
                        // For example, "False" gives false and "no" gives true, because of the
                        // enabled default.
                        if (Boolean.TryParse(data[10], out tmp)) JSSSSS.SENSOR1.Enabled = tmp; else JSSSSS.SENSOR1.Enabled = true;
                        JSSSSS.SENSOR2.Tolerance.Value = data[11].Replace(",", ".");
                        JSSSSS.SENSOR2.Tolerance.Unit = data[12];
                        JSSSSS.SENSOR2.RequiredSeconds = Convert.ToInt32(data[13]);
                        if (Boolean.TryParse(data[14], out tmp)) JSSSSS.SENSOR2.Enabled = tmp; else JSSSSS.SENSOR2.Enabled = true;
                        // The canned reply for this command is the request itself, serialized
                        // identically.
                        stringReply = JsonConvert.SerializeObject(JSSSSS);
                        // Serialization is repeated rather than copying stringReply. Both calls on
                        // the same object give the same text.
                        stringCmd = JsonConvert.SerializeObject(JSSSSS);
                        break;

                    case JSON_COMMANDS.GetRegulatorStatus:

                        // An empty string or "-1" requests the status of all types. Any other
                        // value must be an integer, or int.Parse throws FormatException.
                        if (data[0] == string.Empty || data[0] == "-1")
                        {
                            // JSGet1 is declared in both branches. This is legal because each
                            // branch is its own block scope.
                            JSonGetRegStatusAll JSGet1 = new JSonGetRegStatusAll();
                            JSGet1.GET = reqAtt.StringValue;
                            stringCmd = JsonConvert.SerializeObject(JSGet1);
                        }
                        else
                        {
                            JSonGetRegStatus JSGet1 = new JSonGetRegStatus();
                            // Only the exact text "-1" is special. "-2" parses and is sent as Type
                            // -2, and " 3" with surrounding spaces parses as 3.
                            JSGet1.Type = int.Parse(data[0]);
                            JSGet1.GET = reqAtt.StringValue;
                            stringCmd = JsonConvert.SerializeObject(JSGet1);
                        }

                        break;

                    case JSON_COMMANDS.GetPIDParms:

                        // An empty string or "-1" sends a plain GET for all types. Otherwise one
                        // type is written into Type[0], which requires the class to create that
                        // array with at least one element.
                        if (data[0] == string.Empty || data[0] == "-1")
                        {
                            // Unlike GetRegulatorStatus, the all-types request here uses the plain
                            // JSonGet1 shape rather than a dedicated class.
                            JSonGet1 JSGPP1 = new JSonGet1();
                            JSGPP1.GET = reqAtt.StringValue;
                            stringCmd = JsonConvert.SerializeObject(JSGPP1);
                        }
                        else
                        {
                            JSonGetPIDParms JSGPP1 = new JSonGetPIDParms();
                            JSGPP1.GET = reqAtt.StringValue;
                            // The parsed value goes into the first element of Type. Any further
                            // elements keep whatever the class puts there.
                            JSGPP1.Type[0] = int.Parse(data[0]);
                            stringCmd = JsonConvert.SerializeObject(JSGPP1);
                        }
                        break;

                    case JSON_COMMANDS.ReadFactoryMinMaxTemperature:

                        // No arguments are read. Minimum and maximum come back in the device
                        // reply.
                        JSonGet1 JSRFMMaxTemp = new JSonGet1();
                        JSRFMMaxTemp.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSRFMMaxTemp);
                        break;

                    case JSON_COMMANDS.GetResolution: //limited read only part

                        // Only an empty string means "all" here. "-1" is sent through as the Type
                        // text.
                        if (data[0] == string.Empty)
                        {
                            JSonGet1 JSGPR = new JSonGet1();
                            JSGPR.GET = reqAtt.StringValue;
                            stringCmd = JsonConvert.SerializeObject(JSGPR);
                        }
                        else
                        {
                            JSonGetResolution JSGetResltn = new JSonGetResolution();
                            JSGetResltn.GET = reqAtt.StringValue;
                            // Type stays text here, while GetRegulatorStatus and GetPIDParms parse
                            // theirs as integers. "abc" is sent as given.
                            JSGetResltn.Type = data[0];
                            stringCmd = JsonConvert.SerializeObject(JSGetResltn);
                        }
                        break;

                    case JSON_COMMANDS.WriteResolution:

                        JSonSetResolution JSSetResltn = new JSonSetResolution();
                        JSSetResltn.SET = reqAtt.StringValue;
                        // outParse is reused by every TryParse in this case. On failure TryParse
                        // sets it to 0, but a field is assigned only on success, so its class
                        // default stays.
                        int outParse = 0;
                        // data[0] selects a single resolution field, and its value is always read
                        // from data[1]. An unparseable value leaves the field at its default but
                        // still sends it.
                        if (data[0] == "SETTEMP")
                        {
                            // For example, {"SETTEMP","12"} sets SETTEMP to 12. {"SETTEMP","x"}
                            // leaves SETTEMP at its default, and that default is still sent.
                            if (Int32.TryParse(data[1], out outParse)) JSSetResltn.SETTEMP = outParse;
                        }
                        else
                        {
                            // Name matching is exact and case-sensitive. "true" or "Read" fall
                            // through to the all-fields branch and then need data[1] to data[4].
                            if (data[0] == "TRUE")
                            {
                                if (Int32.TryParse(data[1], out outParse)) JSSetResltn.TRUE = outParse;
                            }
                            else
                            {
                                if (data[0] == "READ")
                                {
                                    if (Int32.TryParse(data[1], out outParse)) JSSetResltn.READ = outParse;
                                }
                                else
                                {
                                    if (data[0] == "SENSOR")
                                    {
                                        if (Int32.TryParse(data[1], out outParse)) JSSetResltn.SENSOR = outParse;
                                    }
                                    else
                                    {
                                        // When data[0] names none of the four fields, all four are
                                        // taken from data[1] to data[4]. Any value that fails to
                                        // parse keeps the class default.
                                        if (Int32.TryParse(data[1], out outParse)) JSSetResltn.SETTEMP = outParse;
                                        // On this path data needs five entries. For example,
                                        // {"ALL","1","2","3","4"} sets SETTEMP 1, TRUE 2, READ 3
                                        // and SENSOR 4.
                                        if (Int32.TryParse(data[2], out outParse)) JSSetResltn.TRUE = outParse;
                                        if (Int32.TryParse(data[3], out outParse)) JSSetResltn.READ = outParse;
                                        if (Int32.TryParse(data[4], out outParse)) JSSetResltn.SENSOR = outParse;

                                        stringCmd = JsonConvert.SerializeObject(JSSetResltn);
                                        // This break leaves the case before the key stripping
                                        // below, so in this path all four fields are always sent.
                                        break;
                                    }
                                }
                            }
                        }


                        // The object is serialized with all four fields and then parsed back, so
                        // that fields not named in data[0] can be removed by key before sending.
                        stringCmd = JsonConvert.SerializeObject(JSSetResltn);
                        // This point is reached only when data[0] exactly equals one of the four
                        // names, because every other selector takes the break above. The removals
                        // below therefore leave exactly that one field beside SET, which is never
                        // removed.
                        var jsonObject = Newtonsoft.Json.Linq.JObject.Parse(stringCmd);
                        string ListName = string.Empty;

                        // Key selection uses a substring test on data[0]. A selector such as
                        // "SETTEMP,READ" keeps both keys, even though only one field was filled
                        // above. The keys that remain are exactly the field names that appear in
                        // data[0].
                        if (!data[0].Contains("SETTEMP")) jsonObject.Remove("SETTEMP");
                        // For example, data[0] "READ" removes SETTEMP, TRUE and SENSOR, giving a
                        // request with only SET and READ.
                        if (!data[0].Contains("TRUE")) jsonObject.Remove("TRUE");
                        if (!data[0].Contains("READ")) jsonObject.Remove("READ");
                        if (!data[0].Contains("SENSOR")) jsonObject.Remove("SENSOR");
                        // Serializing the JObject keeps the remaining properties in their original
                        // order.
                        stringCmd = JsonConvert.SerializeObject(jsonObject);

                        break;

                    case JSON_COMMANDS.WritePIDParms:

                        // only include selected parameters
                        JSonSetPIDParms JSWPIDP = new JSonSetPIDParms();
                        // The groups and their property names are fixed: 0 PRIMARY, 1 SLAVE1, 2
                        // SLAVE2, 3 FPSC, 4 SFT, 5 SFD. The digit tests below and the key removals
                        // further down must stay in step with this order.
                        JSWPIDP.SET = reqAtt.StringValue;

                        // dtmp is shared by all the parses below. It is read only as the result of
                        // the TryParse on the same line.
                        double dtmp = 0;
                        // "-1" is shorthand for all six parameter groups. It is rewritten in
                        // place, so the caller's array sees the change too.
                        if (data[0] == "-1") data[0] = "0,1,2,3,4,5";

                        // Group selection tests whether a single digit character appears anywhere
                        // in data[0]. "10" selects groups 0 and 1, and any separator works. Group
                        // g reads data[1 + 8g] to data[8 + 8g], so selecting group 5 needs at
                        // least 49 entries (data[41] to data[48]).
                        if (data[0].Contains('0'))
                        {
                            // PRIMARY values fall back to 0 when they cannot be parsed. The other
                            // groups keep the class default instead, because they are assigned
                            // only on a successful parse.
                            JSWPIDP.PRIMARY.AL = double.TryParse(data[1], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                            // NumberStyles.Any allows signs, exponents, group separators, currency
                            // symbols and parentheses. Which characters count as decimal point and
                            // group separator comes from nfi, not from the current culture.
                            JSWPIDP.PRIMARY.TI = double.TryParse(data[2], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                            JSWPIDP.PRIMARY.TD = double.TryParse(data[3], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                            JSWPIDP.PRIMARY.K = double.TryParse(data[4], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                            JSWPIDP.PRIMARY.RS = double.TryParse(data[5], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                            JSWPIDP.PRIMARY.PA = double.TryParse(data[6], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                            JSWPIDP.PRIMARY.PB = double.TryParse(data[7], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                            JSWPIDP.PRIMARY.PC = double.TryParse(data[8], System.Globalization.NumberStyles.Any, nfi, out dtmp) ? dtmp : 0;
                        }
                        // Only the exact text "-1" is expanded. "-2" contains only the digit 2, so
                        // it selects group 2 alone, and "12" selects groups 1 and 2, not a group
                        // twelve.
                        if (data[0].Contains('1'))
                        {
                            if (double.TryParse(data[9], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.AL = dtmp;
                            if (double.TryParse(data[10], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.TI = dtmp;
                            if (double.TryParse(data[11], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.TD = dtmp;
                            if (double.TryParse(data[12], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.K = dtmp;
                            if (double.TryParse(data[13], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.RS = dtmp;
                            if (double.TryParse(data[14], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.PA = dtmp;
                            if (double.TryParse(data[15], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.PB = dtmp;
                            if (double.TryParse(data[16], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE1.PC = dtmp;
                        }
                        // For example, data[0] "2" reads data[17] to data[24], so the array needs
                        // at least 25 entries even though groups 0 and 1 are not read.
                        if (data[0].Contains('2'))
                        {
                            if (double.TryParse(data[17], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.AL = dtmp;
                            if (double.TryParse(data[18], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.TI = dtmp;
                            if (double.TryParse(data[19], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.TD = dtmp;
                            if (double.TryParse(data[20], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.K = dtmp;
                            if (double.TryParse(data[21], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.RS = dtmp;
                            if (double.TryParse(data[22], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.PA = dtmp;
                            if (double.TryParse(data[23], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.PB = dtmp;
                            if (double.TryParse(data[24], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SLAVE2.PC = dtmp;
                        }
                        // FPSC reads data[25] to data[32]. An entry that fails to parse leaves
                        // that coefficient at the class default, and the group is still sent.
                        if (data[0].Contains('3'))
                        {
                            if (double.TryParse(data[25], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.AL = dtmp;
                            if (double.TryParse(data[26], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.TI = dtmp;
                            if (double.TryParse(data[27], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.TD = dtmp;
                            if (double.TryParse(data[28], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.K = dtmp;
                            if (double.TryParse(data[29], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.RS = dtmp;
                            if (double.TryParse(data[30], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.PA = dtmp;
                            if (double.TryParse(data[31], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.PB = dtmp;
                            if (double.TryParse(data[32], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.FPSC.PC = dtmp;
                        }
                        // SFT reads data[33] to data[40]. Like every group except PRIMARY, only
                        // successful parses overwrite the defaults.
                        if (data[0].Contains('4'))
                        {
                            if (double.TryParse(data[33], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.AL = dtmp;
                            if (double.TryParse(data[34], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.TI = dtmp;
                            if (double.TryParse(data[35], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.TD = dtmp;
                            if (double.TryParse(data[36], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.K = dtmp;
                            if (double.TryParse(data[37], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.RS = dtmp;
                            if (double.TryParse(data[38], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.PA = dtmp;
                            if (double.TryParse(data[39], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.PB = dtmp;
                            if (double.TryParse(data[40], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFT.PC = dtmp;
                        }
                        // SFD is the last group. It is read only when the digit 5 appears in
                        // data[0], which the "-1" shorthand includes.
                        if (data[0].Contains('5'))
                        {
                            if (double.TryParse(data[41], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.AL = dtmp;
                            if (double.TryParse(data[42], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.TI = dtmp;
                            if (double.TryParse(data[43], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.TD = dtmp;
                            if (double.TryParse(data[44], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.K = dtmp;
                            if (double.TryParse(data[45], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.RS = dtmp;
                            if (double.TryParse(data[46], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.PA = dtmp;
                            if (double.TryParse(data[47], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.PB = dtmp;
                            if (double.TryParse(data[48], System.Globalization.NumberStyles.Any, nfi, out dtmp)) JSWPIDP.SFD.PC = dtmp;
                        }

                        // All six groups are serialized first, whether selected or not. The
                        // JObject pass then removes the unselected ones by property name.
                        stringCmd = JsonConvert.SerializeObject(JSWPIDP);
                        var jsonObject1 = Newtonsoft.Json.Linq.JObject.Parse(stringCmd);
                        string ListName1 = string.Empty;

                        // Unselected groups are removed so the request carries only the blocks
                        // named in data[0]. Renaming a group property on the class would need the
                        // same change here.
                        if (!data[0].Contains('0')) jsonObject1.Remove("PRIMARY");
                        if (!data[0].Contains('1')) jsonObject1.Remove("SLAVE1");
                        if (!data[0].Contains('2')) jsonObject1.Remove("SLAVE2");
                        if (!data[0].Contains('3')) jsonObject1.Remove("FPSC");
                        if (!data[0].Contains('4')) jsonObject1.Remove("SFT");
                        if (!data[0].Contains('5')) jsonObject1.Remove("SFD");
                        // For example, data[0] "0,3" keeps SET, PRIMARY and FPSC and drops the
                        // other four groups.
                        stringCmd = JsonConvert.SerializeObject(jsonObject1);

                        break;

                    case JSON_COMMANDS.GetSensorAdjCoefs:

                        // Only the port is sent. It is not range-checked, unlike the SibPort reads
                        // further down.
                        JSonGetSensorAdjParams JSGSAP = new JSonGetSensorAdjParams();
                        JSGSAP.GET = reqAtt.StringValue;
                        int iTmp3;
                        // A port that cannot be parsed defaults to 1 here, whereas the port
                        // commands below default to 0.
                        iTmp3 = Int32.TryParse(data[0], out iTmp3) ? iTmp3 : 1;
                        // For example, "3" sends Port 3 and "" sends Port 1.
                        JSGSAP.Port = iTmp3;
                        stringCmd = JsonConvert.SerializeObject(JSGSAP);
                        break;

                    case JSON_COMMANDS.SetSensorAdjCoefs:

                        int iTmp2;
                        // A port that cannot be parsed defaults to 0. An A or B value that fails
                        // to parse keeps the class default.
                        iTmp2 = Int32.TryParse(data[0], out iTmp2) ? iTmp2 : 0;
                        // Port defaults to 0 and is not clamped. A and B are parsed with nfi, so
                        // what counts as a decimal point depends on it.
                        double dTmp = 0;
                        JSonSetSensorAdjParms JSSSAP = new JSonSetSensorAdjParms();
                        JSSSAP.SET = reqAtt.StringValue;
                        // iTmp2 declared here is reused by later cases. A switch block shares one
                        // scope, so those cases can name it, but each must assign it before use,
                        // which their TryParse lines do.
                        JSSSAP.Port = iTmp2;
                        if (double.TryParse(data[1], System.Globalization.NumberStyles.Any, nfi, out dTmp)) JSSSAP.A = dTmp;
                        // Needs three entries: port, A and B. A B that fails to parse is still
                        // sent with the class default.
                        if (double.TryParse(data[2], System.Globalization.NumberStyles.Any, nfi, out dTmp)) JSSSAP.B = dTmp;
                        stringCmd = JsonConvert.SerializeObject(JSSSAP);
                        break;

                    case JSON_COMMANDS.GetSibPort:

                        JSonGetSibPort JsGetSibPort = new JSonGetSibPort();
                        JsGetSibPort.GET = reqAtt.StringValue;
                        int iNTmp;
                        // TryParse writes iNTmp, and the conditional then keeps that value or
                        // replaces it with 0.
                        iNTmp = Int32.TryParse(data[0], out iNTmp) ? iNTmp : 0;
                        // Ports outside 0..2 are clamped to 0 instead of being rejected.
                        if (iNTmp > 2 || iNTmp < 0) iNTmp = 0;
                        // For example, "1" sends SibPort 1, while "5", "-1" and "x" all send
                        // SibPort 0.
                        JsGetSibPort.SibPort = iNTmp;
                        stringCmd = JsonConvert.SerializeObject(JsGetSibPort);
                        break;

                    case JSON_COMMANDS.WriteSibPort: //CanMeas Command

                        // Port selector: 0 means both ports, 1 means port 1 only, 2 means port 2
                        // only. Values outside 0..2 become 0. The argument positions are fixed
                        // whatever the selector, so port 2 is always data[2] and the array needs
                        // at least three entries even when only port 2 is set.
                        iTmp2 = Int32.TryParse(data[0], out iTmp2) ? iTmp2 : 0;
                        // For example, "7" becomes 0 and therefore writes both ports, so data[1]
                        // and data[2] must both exist.
                        if (iTmp2 > 2 || iTmp2 < 0) iTmp2 = 0;
                        // A break inside this inner switch only leaves the inner switch. The break
                        // after it then leaves the outer case.
                        switch (iTmp2)
                        {
                            case 0:
                                // None of these three request objects is given reqAtt.StringValue,
                                // so the attribute text does not appear in these requests unless
                                // the classes set it themselves.
                                JSonSetSibPortBoth JSCSSP0 = new JSonSetSibPortBoth();
                                JSCSSP0.SibPort1 = data[1];
                                JSCSSP0.SibPort2 = data[2];
                                stringCmd = JsonConvert.SerializeObject(JSCSSP0);
                                break;

                            case 1:
                                JSonSetSibPort1 JSCSSP1 = new JSonSetSibPort1();
                                JSCSSP1.SibPort1 = data[1];
                                stringCmd = JsonConvert.SerializeObject(JSCSSP1);
                                break;

                            case 2:
                                JSonSetSibPort2 JSCSSP2 = new JSonSetSibPort2();
                                // Port 2 alone still reads data[2], so data[1] must be present
                                // even though it is ignored.
                                JSCSSP2.SibPort2 = data[2];
                                stringCmd = JsonConvert.SerializeObject(JSCSSP2);
                                break;
                        }
                        break;

                    case JSON_COMMANDS.WriteSibTCPort:

                        // The layout is fixed: port 1 uses data[1] to data[4] and port 2 uses
                        // data[5] to data[8]. Nine entries are needed whenever port 2 is involved.
                        // Temperatures get a dot as decimal separator.
                        iTmp2 = Int32.TryParse(data[0], out iTmp2) ? iTmp2 : 0;
                        if (iTmp2 > 2 || iTmp2 < 0) iTmp2 = 0;
                        switch (iTmp2)
                        {
                            case 0:
                                JSonSetTCSibPortBoth JSSTSPB0 = new JSonSetTCSibPortBoth();
                                // SibPort1, SibPort2 and their ManualTemp members are written
                                // through without being created here, so the request classes must
                                // create them.
                                JSSTSPB0.SibPort1.CompensationMode = data[1];
                                JSSTSPB0.SibPort1.ManualTemp.Value = data[2].Replace(",", ".");
                                JSSTSPB0.SibPort1.ManualTemp.Unit = data[3];
                                JSSTSPB0.SibPort1.SensorType = data[4];
                                JSonSetTCSibPortBoth JSSTSPB1 = new JSonSetTCSibPortBoth();
                                // Port 2 uses data[5] to data[8] here, the same indexes as the
                                // port-2-only case below.
                                JSSTSPB0.SibPort2.CompensationMode = data[5];
                                JSSTSPB0.SibPort2.ManualTemp.Value = data[6].Replace(",", ".");
                                JSSTSPB0.SibPort2.ManualTemp.Unit = data[7];
                                JSSTSPB0.SibPort2.SensorType = data[8];
                                stringCmd = JsonConvert.SerializeObject(JSSTSPB0);
                                break;

                            case 1:
                                JSonSetTCSibPort1 JSSTSP0 = new JSonSetTCSibPort1();
                                // Selector 1 needs only five entries, data[0] to data[4].
                                JSSTSP0.SibPort1.CompensationMode = data[1];
                                JSSTSP0.SibPort1.ManualTemp.Value = data[2].Replace(",", ".");
                                JSSTSP0.SibPort1.ManualTemp.Unit = data[3];
                                JSSTSP0.SibPort1.SensorType = data[4];
                                stringCmd = JsonConvert.SerializeObject(JSSTSP0);
                                break;

                            case 2:
                                JSonSetTCSibPort2 JSSTSP1 = new JSonSetTCSibPort2();
                                // Selector 2 skips data[1] to data[4], so those positions must be
                                // present even when they are empty.
                                JSSTSP1.SibPort2.CompensationMode = data[5];
                                JSSTSP1.SibPort2.ManualTemp.Value = data[6].Replace(",", ".");
                                JSSTSP1.SibPort2.ManualTemp.Unit = data[7];
                                JSSTSP1.SibPort2.SensorType = data[8];
                                stringCmd = JsonConvert.SerializeObject(JSSTSP1);
                                break;
                        }
                        break;

                    case JSON_COMMANDS.WriteSibRTDPort:

                        // A selector that does not parse becomes 0, so "abc" writes both ports and
                        // needs data[1] to data[4].
                        iTmp2 = Int32.TryParse(data[0], out iTmp2) ? iTmp2 : 0;
                        // iTmp and iTmp1 receive the wire counts from ParamRangeCheck and are
                        // reused for the port selectors of the current and voltage writes below.
                        int iTmp, iTmp1;
                        // This selector is not clamped. A value other than 0, 1 or 2 matches no
                        // case, and an empty command is returned.
                        switch (iTmp2)
                        {
                            case 0:
                                // In the both-ports case, both wire counts are checked against
                                // 1..4 before anything is built, so an error leaves no partial
                                // request. Port 1 wires are data[1] with type data[2]; port 2
                                // wires are data[3] with type data[4].
                                if (ParamRangeCheck(data[1], 1, 4, out iTmp) == returnCodes.eInvalidTelegramParameters || ParamRangeCheck(data[3], 1, 4, out iTmp1) == returnCodes.eInvalidTelegramParameters)
                                {
                                    throw new InvalidTelegramParametersException();
                                }
                                JSonSetRTDSibPortBoth JSSRSPB0 = new JSonSetRTDSibPortBoth();
                                // iTmp holds the value produced by the first ParamRangeCheck, so
                                // the Wires written here are the checked numbers, not the raw
                                // text.
                                JSSRSPB0.SibPort1.Wires = iTmp;
                                JSSRSPB0.SibPort1.SensorType = data[2];
                                JSSRSPB0.SibPort2.Wires = iTmp1;
                                JSSRSPB0.SibPort2.SensorType = data[4];
                                stringCmd = JsonConvert.SerializeObject(JSSRSPB0);
                                break;

                            case 1:
                                // For example, {"1","3","x"} sends Wires 3 with SensorType "x".
                                // {"1","5","x"} throws InvalidTelegramParametersException.
                                if (ParamRangeCheck(data[1], 1, 4, out iTmp) == returnCodes.eInvalidTelegramParameters)
                                {
                                    throw new InvalidTelegramParametersException();
                                }
                                JSonSetRTDSibPort1 JSSRSP0 = new JSonSetRTDSibPort1();
                                JSSRSP0.SibPort1.Wires = iTmp;
                                JSSRSP0.SibPort1.SensorType = data[2];
                                stringCmd = JsonConvert.SerializeObject(JSSRSP0);
                                break;

                            case 2:
                                // Port 2 alone still reads data[3] and data[4], so the array needs
                                // five entries.
                                if (ParamRangeCheck(data[3], 1, 4, out iTmp1) == returnCodes.eInvalidTelegramParameters)
                                {
                                    throw new InvalidTelegramParametersException();
                                }
                                JSonSetRTDSibPort2 JSSRSP1 = new JSonSetRTDSibPort2();
                                JSSRSP1.SibPort2.Wires = iTmp1;
                                JSSRSP1.SibPort2.SensorType = data[4];
                                stringCmd = JsonConvert.SerializeObject(JSSRSP1);
                                break;
                        }
                        break;

                    case JSON_COMMANDS.WriteSibCurrentPort:

                        // Port 1 reads data[1] to data[5], data[7] and data[9]. Port 2 reads
                        // data[10] to data[14], data[16] and data[18], so 19 entries are needed
                        // for port 2. Current values are sent as given without comma replacement,
                        // and the unit is always "mA". LoopPower must be "true" or "false" (any
                        // case), or Boolean.Parse throws.
                        iTmp = Int32.TryParse(data[0], out iTmp) ? iTmp : 0;
                        // The selector clamps like the TC write. For example, "9" writes both
                        // ports and needs 19 entries.
                        if (iTmp > 2 || iTmp < 0) iTmp = 0;
                        switch (iTmp)
                        {
                            case 0:
                                JSonSetCurrentSibPortBoth JSSCSPB0 = new JSonSetCurrentSibPortBoth();
                                // Temperatures get a dot as decimal separator, but currents on the
                                // lines below do not. For example, "4,5" stays "4,5" in
                                // CurrentLow.
                                JSSCSPB0.SibPort1.TemperatureLow.Value = data[1].Replace(",", ".");
                                JSSCSPB0.SibPort1.TemperatureLow.Unit = data[2];
                                JSSCSPB0.SibPort1.TemperatureHigh.Value = data[3].Replace(",", ".");
                                JSSCSPB0.SibPort1.TemperatureHigh.Unit = data[4];
                                JSSCSPB0.SibPort1.CurrentLow.Value = data[5];
                                JSSCSPB0.SibPort1.CurrentLow.Unit = "mA";
                                JSSCSPB0.SibPort1.CurrentHigh.Value = data[7];
                                JSSCSPB0.SibPort1.CurrentHigh.Unit = "mA";
                                // Boolean.Parse allows surrounding whitespace but throws
                                // FormatException for "1", "0" or "yes".
                                JSSCSPB0.SibPort1.LoopPower = Boolean.Parse(data[9]);
                                JSSCSPB0.SibPort2.TemperatureLow.Value = data[10].Replace(",", ".");
                                JSSCSPB0.SibPort2.TemperatureLow.Unit = data[11];
                                JSSCSPB0.SibPort2.TemperatureHigh.Value = data[12].Replace(",", ".");
                                JSSCSPB0.SibPort2.TemperatureHigh.Unit = data[13];
                                JSSCSPB0.SibPort2.CurrentLow.Value = data[14];
                                JSSCSPB0.SibPort2.CurrentLow.Unit = "mA";
                                JSSCSPB0.SibPort2.CurrentHigh.Value = data[16];
                                JSSCSPB0.SibPort2.CurrentHigh.Unit = "mA";
                                JSSCSPB0.SibPort2.LoopPower = Boolean.Parse(data[18]);
                                stringCmd = JsonConvert.SerializeObject(JSSCSPB0);
                                break;

                            case 1:
                                JSonSetCurrentSibPort1 JSSCSP0 = new JSonSetCurrentSibPort1();
                                JSSCSP0.SibPort1.TemperatureLow.Value = data[1].Replace(",", ".");
                                JSSCSP0.SibPort1.TemperatureLow.Unit = data[2];
                                JSSCSP0.SibPort1.TemperatureHigh.Value = data[3].Replace(",", ".");
                                JSSCSP0.SibPort1.TemperatureHigh.Unit = data[4];
                                JSSCSP0.SibPort1.CurrentLow.Value = data[5];
                                JSSCSP0.SibPort1.CurrentLow.Unit = "mA";
                                JSSCSP0.SibPort1.CurrentHigh.Value = data[7];
                                JSSCSP0.SibPort1.CurrentHigh.Unit = "mA";
                                JSSCSP0.SibPort1.LoopPower = Boolean.Parse(data[9]);
                                stringCmd = JsonConvert.SerializeObject(JSSCSP0);
                                break;

                            case 2:
                                JSonSetCurrentSibPort2 JSSCSP1 = new JSonSetCurrentSibPort2();
                                // Port 2 alone reads data[10] onward, the same positions as in the
                                // both-ports case.
                                JSSCSP1.SibPort2.TemperatureLow.Value = data[10].Replace(",", ".");
                                JSSCSP1.SibPort2.TemperatureLow.Unit = data[11];
                                JSSCSP1.SibPort2.TemperatureHigh.Value = data[12].Replace(",", ".");
                                JSSCSP1.SibPort2.TemperatureHigh.Unit = data[13];
                                JSSCSP1.SibPort2.CurrentLow.Value = data[14];
                                JSSCSP1.SibPort2.CurrentLow.Unit = "mA";
                                JSSCSP1.SibPort2.CurrentHigh.Value = data[16];
                                JSSCSP1.SibPort2.CurrentHigh.Unit = "mA";
                                JSSCSP1.SibPort2.LoopPower = Boolean.Parse(data[18]);
                                stringCmd = JsonConvert.SerializeObject(JSSCSP1);
                                break;
                        }
                        break;

                    case JSON_COMMANDS.WriteSibVoltPort:

                        // Port 1 reads data[1] to data[5] and data[7]. Port 2 reads data[9] to
                        // data[13] and data[15]. The voltage unit is always "V", and voltage
                        // values are not comma-normalized.
                        iTmp = Int32.TryParse(data[0], out iTmp) ? iTmp : 0;
                        // Same clamping as the other port writes. Anything outside 0..2 writes
                        // both ports.
                        if (iTmp > 2 || iTmp < 0) iTmp = 0;
                        switch (iTmp)
                        {
                            case 0:
                                JSonSetVoltSibPortBoth JSSVSPB0 = new JSonSetVoltSibPortBoth();
                                // For example, with selector 1, data[1] "0,0" and data[3] "100,0"
                                // send "0.0" and "100.0". Voltages in data[5] and data[7] go out
                                // unchanged.
                                JSSVSPB0.SibPort1.TemperatureLow.Value = data[1].Replace(",", ".");
                                JSSVSPB0.SibPort1.TemperatureLow.Unit = data[2];
                                JSSVSPB0.SibPort1.TemperatureHigh.Value = data[3].Replace(",", ".");
                                JSSVSPB0.SibPort1.TemperatureHigh.Unit = data[4];
                                JSSVSPB0.SibPort1.VoltageLow.Value = data[5];
                                JSSVSPB0.SibPort1.VoltageLow.Unit = "V";
                                JSSVSPB0.SibPort1.VoltageHigh.Value = data[7];
                                JSSVSPB0.SibPort1.VoltageHigh.Unit = "V";
                                // Port 2 starts at data[9] here, while the current write starts
                                // port 2 at data[10].
                                JSSVSPB0.SibPort2.TemperatureLow.Value = data[9].Replace(",", ".");
                                JSSVSPB0.SibPort2.TemperatureLow.Unit = data[10];
                                JSSVSPB0.SibPort2.TemperatureHigh.Value = data[11].Replace(",", ".");
                                JSSVSPB0.SibPort2.TemperatureHigh.Unit = data[12];
                                JSSVSPB0.SibPort2.VoltageLow.Value = data[13];
                                JSSVSPB0.SibPort2.VoltageLow.Unit = "V";
                                JSSVSPB0.SibPort2.VoltageHigh.Value = data[15];
                                JSSVSPB0.SibPort2.VoltageHigh.Unit = "V";
                                stringCmd = JsonConvert.SerializeObject(JSSVSPB0);
                                break;

                            case 1:
                                JSonSetVoltSibPort1 JSSVSP0 = new JSonSetVoltSibPort1();
                                JSSVSP0.SibPort1.TemperatureLow.Value = data[1].Replace(",", ".");
                                JSSVSP0.SibPort1.TemperatureLow.Unit = data[2];
                                JSSVSP0.SibPort1.TemperatureHigh.Value = data[3].Replace(",", ".");
                                JSSVSP0.SibPort1.TemperatureHigh.Unit = data[4];
                                JSSVSP0.SibPort1.VoltageLow.Value = data[5];
                                JSSVSP0.SibPort1.VoltageLow.Unit = "V";
                                JSSVSP0.SibPort1.VoltageHigh.Value = data[7];
                                JSSVSP0.SibPort1.VoltageHigh.Unit = "V";
                                stringCmd = JsonConvert.SerializeObject(JSSVSP0);
                                break;

                            case 2:
                                JSonSetVoltSibPort2 JSSVSP1 = new JSonSetVoltSibPort2();
                                // Port 2 alone needs 16 entries, because VoltageHigh is read from
                                // data[15].
                                JSSVSP1.SibPort2.TemperatureLow.Value = data[9].Replace(",", ".");
                                JSSVSP1.SibPort2.TemperatureLow.Unit = data[10];
                                JSSVSP1.SibPort2.TemperatureHigh.Value = data[11].Replace(",", ".");
                                JSSVSP1.SibPort2.TemperatureHigh.Unit = data[12];
                                JSSVSP1.SibPort2.VoltageLow.Value = data[13];
                                JSSVSP1.SibPort2.VoltageLow.Unit = "V";
                                JSSVSP1.SibPort2.VoltageHigh.Value = data[15];
                                JSSVSP1.SibPort2.VoltageHigh.Unit = "V";
                                stringCmd = JsonConvert.SerializeObject(JSSVSP1);
                                break;
                        }
                        break;

                    case JSON_COMMANDS.GetSibTCPort:

                        JSonGetSibPort JsGetTCSibPort = new JSonGetSibPort();
                        JsGetTCSibPort.GET = reqAtt.StringValue;
                        int iITmp;
                        // Clamped exactly like GetSibPort. For example, "3" and "" both request
                        // port 0.
                        iITmp = Int32.TryParse(data[0], out iITmp) ? iITmp : 0;
                        if (iITmp > 2 || iITmp < 0) iITmp = 0;
                        JsGetTCSibPort.SibPort = iITmp;
                        stringCmd = JsonConvert.SerializeObject(JsGetTCSibPort);
                        break;

                    case JSON_COMMANDS.GetSibRTDPort:

                        JSonGetSibPort JsGetRTDSibPort = new JSonGetSibPort();
                        JsGetRTDSibPort.GET = reqAtt.StringValue;
                        // An empty port becomes "0" and is written back into the caller's array.
                        // Any other non-integer throws in int.Parse, and there is no range clamp
                        // here.
                        if (data[0] == string.Empty) data[0] = "0";
                        // Unlike GetSibTCPort, "5" is sent as 5 and "x" throws FormatException.
                        JsGetRTDSibPort.SibPort = int.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JsGetRTDSibPort);
                        break;

                    case JSON_COMMANDS.GetNetWork:

                        JSonGetNetWork JsGetNetWork = new JSonGetNetWork();
                        JsGetNetWork.GET = reqAtt.StringValue;
                        // An empty interface name defaults to "Wired".
                        if (data[0] == string.Empty) data[0] = "Wired";
                        JsGetNetWork.Interface = data[0];
                        stringCmd = JsonConvert.SerializeObject(JsGetNetWork);
                        break;

                    case JSON_COMMANDS.WriteNetWork:

                        JSonSetNetWork JSSSNW = new JSonSetNetWork();
                        JSSSNW.SET = reqAtt.StringValue;
                        // DHCP must be a valid boolean, or bool.Parse throws. Address, netmask and
                        // gateway are passed as text without checking.
                        JSSSNW.Configuration.DHCP = bool.Parse(data[0]);
                        // Address, netmask and gateway are independent of DHCP. All three are sent
                        // even when DHCP is true, so the array always needs four entries.
                        JSSSNW.Configuration.Address = data[1];
                        JSSSNW.Configuration.Netmask = data[2];
                        JSSSNW.Configuration.Gateway = data[3];
                        stringCmd = JsonConvert.SerializeObject(JSSSNW);
                        break;

                    case JSON_COMMANDS.GetSibVoltPort:

                        JSonGetSibPort JsGetVoltSibPort = new JSonGetSibPort();
                        JsGetVoltSibPort.GET = reqAtt.StringValue;
                        if (data[0] == string.Empty) data[0] = "0";
                        // Same rules as GetSibRTDPort: empty becomes "0" in the caller's array,
                        // there is no clamp, and non-integers throw.
                        JsGetVoltSibPort.SibPort = int.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JsGetVoltSibPort);
                        break;
                    case JSON_COMMANDS.GetSibCurrentPort:

                        JSonGetSibPort JsGetCurrentSibPort = new JSonGetSibPort();
                        JsGetCurrentSibPort.GET = reqAtt.StringValue;
                        if (data[0] == string.Empty) data[0] = "0";
                        // Same as the voltage read. For example, "-5" is sent as SibPort -5.
                        JsGetCurrentSibPort.SibPort = int.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JsGetCurrentSibPort);
                        break;

                    case JSON_COMMANDS.WriteUseExternalRef:

                        JSonSetUseExtRef JSSSUER = new JSonSetUseExtRef();
                        JSSSUER.SET = reqAtt.StringValue;
                        // bool.Parse accepts "true" or "false" in any case. "1" throws
                        // FormatException, which passes through the catch unchanged.
                        JSSSUER.UseExternalReferenceSensor = bool.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JSSSUER);
                        break;

                    case JSON_COMMANDS.WriteXRefCnvrtToTemp:

                        JSonSetXRefCnvrtToTemp JSSSXRCTT = new JSonSetXRefCnvrtToTemp();
                        JSSSXRCTT.SET = reqAtt.StringValue;
                        // Same parsing rule as the external reference flag: only the two boolean
                        // words are accepted.
                        JSSSXRCTT.XRefConvertToTemperature = bool.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JSSSXRCTT);
                        break;

                    case JSON_COMMANDS.GetSlopeRate:

                        JSonGet1 JSGSR = new JSonGet1();
                        // Argument-free read matching the slope write below.
                        JSGSR.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSGSR);
                        break;

                    case JSON_COMMANDS.WriteSlopeRate:

                        JSonSetSlope JSSSSR = new JSonSetSlope();
                        JSSSSR.SET = reqAtt.StringValue;
                        // Needs three entries: rate value, unit and the max-speed flag.
                        JSSSSR.SlopeRate.Value = data[0].Replace(",", ".");
                        JSSSSR.SlopeRate.Unit = data[1];
                        // MaxSpeed must be a valid boolean text, or bool.Parse throws.
                        JSSSSR.MaxSpeed = bool.Parse(data[2]);
                        stringCmd = JsonConvert.SerializeObject(JSSSSR);
                        break;

                    case JSON_COMMANDS.GetEnableSFT:

                        JSonGet1 JSGSFT = new JSonGet1();
                        // Argument-free read matching WriteEnableSFT.
                        JSGSFT.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSGSFT);
                        break;

                    case JSON_COMMANDS.WriteEnableSFT:

                        JSonSetEnableSFT JSSSEST = new JSonSetEnableSFT();
                        JSSSEST.SET = reqAtt.StringValue;
                        // A parse failure throws here, whereas WriteSilentMode falls back to true
                        // on bad text.
                        JSSSEST.EnableSetFollowsXREF = bool.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JSSSEST);
                        break;

                    case JSON_COMMANDS.GetEnableXDiff:

                        JSonGet1 JSGEXD = new JSonGet1();
                        // Argument-free read matching WriteEnableXDiff.
                        JSGEXD.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JSGEXD);
                        break;

                    case JSON_COMMANDS.WriteEnableXDiff:

                        JSonSetEnableXDiff JSSSEXD = new JSonSetEnableXDiff();
                        JSSSEXD.SET = reqAtt.StringValue;
                        // Same strict boolean parsing as WriteEnableSFT.
                        JSSSEXD.EnableSetFollowsXDIFF = bool.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JSSSEXD);
                        break;

                    case JSON_COMMANDS.GetSIBCnvrtToTemp:

                        JSonGetSensCvrtToTemp JsGetSensCvrtToTemp = new JSonGetSensCvrtToTemp();
                        JsGetSensCvrtToTemp.GET = reqAtt.StringValue;
                        // An empty port becomes "0". A non-integer throws, and the value is not
                        // range-checked.
                        if (data[0] == string.Empty) data[0] = "0";
                        // For example, "" is rewritten to "0" in the caller's array and sends
                        // SibPort 0. "2" sends 2 and "x" throws.
                        JsGetSensCvrtToTemp.SibPort = int.Parse(data[0]);
                        stringCmd = JsonConvert.SerializeObject(JsGetSensCvrtToTemp);
                        break;

                    case JSON_COMMANDS.WriteSibCnvrtToTemp:

                        // As with the other port writes, 0 means both ports, and values outside
                        // 0..2 fall back to 0. Port 2's flag is always data[2].
                        iTmp2 = Int32.TryParse(data[0], out iTmp2) ? iTmp2 : 0;
                        // Unlike WriteSibPort, every branch here sets SET from the attribute.
                        if (iTmp2 > 2 || iTmp2 < 0) iTmp2 = 0;
                        switch (iTmp2)
                        {
                            case 0:
                                JSonSetCnvrtTempPortBoth JSSCTPB0 = new JSonSetCnvrtTempPortBoth();
                                JSSCTPB0.SET = reqAtt.StringValue;
                                // Both flags are parsed before serialization, so one bad flag
                                // aborts the whole request.
                                JSSCTPB0.SibPort1 = Boolean.Parse(data[1]);
                                JSSCTPB0.SibPort2 = Boolean.Parse(data[2]);
                                stringCmd = JsonConvert.SerializeObject(JSSCTPB0);
                                break;

                            case 1:
                                JSonSetCnvrtTempPort1 JSSCTP0 = new JSonSetCnvrtTempPort1();
                                JSSCTP0.SET = reqAtt.StringValue;
                                JSSCTP0.SibPort1 = Boolean.Parse(data[1]);
                                stringCmd = JsonConvert.SerializeObject(JSSCTP0);
                                break;

                            case 2:
                                JSonSetCnvrtTempPort2 JSSCTP1 = new JSonSetCnvrtTempPort2();
                                JSSCTP1.SET = reqAtt.StringValue;
                                // Port 2 alone still reads data[2], so the array needs three
                                // entries.
                                JSSCTP1.SibPort2 = Boolean.Parse(data[2]);
                                stringCmd = JsonConvert.SerializeObject(JSSCTP1);
                                break;
                        }
                        break;

                    case JSON_COMMANDS.CalibratorInfo:

                        JSonGet1 JsCalibInfo = new JSonGet1();
                        // Argument-free information request.
                        JsCalibInfo.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JsCalibInfo);
                        break;

                    case JSON_COMMANDS.LiveSensors:

                        JSonGet1 JsLiveSensors = new JSonGet1();
                        // Argument-free request. Readings come back in the reply, not here.
                        JsLiveSensors.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JsLiveSensors);
                        break;


                   case JSON_COMMANDS.GetCBADConvertInfo:

                        JSonGetCBADConvertData JsgetADC = new JSonGetCBADConvertData();
                        JsgetADC = new JSonGetCBADConvertData();
                        // No arguments. The converter data arrives in the reply.
                        JsgetADC.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JsgetADC);
                        break;

                    case JSON_COMMANDS.InternalReadings:

                        // Only the empty string selects all readings. Any other text, including
                        // "-1", is sent as the sensor name.
                        if (data[0] == string.Empty)
                        {
                            JSonGetInternalDataAll JsGetItlData = new JSonGetInternalDataAll();
                            JsGetItlData = new JSonGetInternalDataAll();
                            JsGetItlData.GET = reqAtt.StringValue;
                            stringCmd = JsonConvert.SerializeObject(JsGetItlData);
                        }
                        else
                        {
                            JSonGetInternalData JsGetItlData = new JSonGetInternalData();
                            JsGetItlData.GET = reqAtt.StringValue;
                            // A non-empty data[0] is passed as the sensor name, and an empty one
                            // requests all readings.
                            JsGetItlData.Sensor = data[0];
                            stringCmd = JsonConvert.SerializeObject(JsGetItlData);
                        }
                        break;

                    case JSON_COMMANDS.WriteRibXREFPortProbe:

                        // fTmp is shared by all float parses in this case. A failed parse yields 0
                        // rather than the class default.
                        float fTmp;
                        JSonSetXRefTeds JSSXRT = new JSonSetXRefTeds();
                        JSSXRT.SET = reqAtt.StringValue;
                        // Integer fields use Int32.Parse and throw on bad input. Float fields use
                        // nfi and fall back to 0.
                        JSSXRT.ManufacturerId = Int32.Parse(data[0]);
                        JSSXRT.ModelNumber = Int32.Parse(data[1]);
                        JSSXRT.VersionLetter = data[2];
                        JSSXRT.VersionNumber = Int32.Parse(data[3]);
                        JSSXRT.SerialNumber = data[4];
                        JSSXRT.Template = Int32.Parse(data[5]);
                        JSSXRT.MinTemperature.Value = data[6].Replace(",", ".");
                        JSSXRT.MinTemperature.Unit = data[7];
                        JSSXRT.MaxTemperature.Value = data[8].Replace(",", ".");
                        JSSXRT.MaxTemperature.Unit = data[9];
                        JSSXRT.MinElecVal.Value = data[10].Replace(",", ".");
                        JSSXRT.MinElecVal.Unit = data[11];
                        JSSXRT.MaxElecVal.Value = data[12].Replace(",", ".");
                        JSSXRT.MaxElecVal.Unit = data[13];
                        // Casting an int to an enum accepts any number, including numbers with no
                        // named member, so these values are not validated.
                        JSSXRT.SignalType = (ElecSigTypeEnum)Int32.Parse(data[14]);
                        JSSXRT.MapMethod = (MapMethEnum)Int32.Parse(data[15]);
                        // Calibration date and initials are forwarded as text with no format
                        // check.
                        JSSXRT.CalibrationDate = data[16];
                        JSSXRT.CalibrationInitials = data[17];
                        JSSXRT.CalibrationPeriod = Int32.Parse(data[18]);
                        JSSXRT.SensorMeasID = Int32.Parse(data[19]);
                        // Float fields use NumberStyles.Any with nfi, so their decimal and group
                        // separators follow nfi, unlike the Replace calls used for the range
                        // values above.
                        JSSXRT.SensorResponseTime = float.TryParse(data[20], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                        JSSXRT.SensorExcitation = float.TryParse(data[21], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                        JSSXRT.SensorMaxExcitation = float.TryParse(data[22], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                        JSSXRT.SensorSelfHeating = float.TryParse(data[23], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                        // For example, "0" selects the four-coefficient set and needs 29 entries.
                        // "1" or any other integer selects the thirteen-coefficient set.
                        JSSXRT.CoefficientsType = Int32.Parse(data[24]);
                        // CoefficientsType 0 reads the four coefficients in data[25] to data[28].
                        // Any other type reads data[29] to data[41], so that path needs 42
                        // entries.
                        if (JSSXRT.CoefficientsType == 0)
                        {
                            // The coefficient set not chosen is left as the class creates it and
                            // is still serialized.
                            JSSXRT.Coefficients.R0 = float.TryParse(data[25], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.A = float.TryParse(data[26], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.B = float.TryParse(data[27], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.C = float.TryParse(data[28], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                        }
                        else
                        {
                            JSSXRT.Coefficients.RTPW = float.TryParse(data[29], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.ALR = float.TryParse(data[30], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.BLR = float.TryParse(data[31], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.CLR = float.TryParse(data[32], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.C2LR = float.TryParse(data[33], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.C3LR = float.TryParse(data[34], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.C4LR = float.TryParse(data[35], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.C5LR = float.TryParse(data[36], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.AHR = float.TryParse(data[37], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.BHR = float.TryParse(data[38], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.CHR = float.TryParse(data[39], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.DHR = float.TryParse(data[40], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                            JSSXRT.Coefficients.W = float.TryParse(data[41], System.Globalization.NumberStyles.Any, nfi, out fTmp) ? fTmp : 0;
                        }
                        stringCmd = JsonConvert.SerializeObject(JSSXRT);
                        break;

                    case JSON_COMMANDS.WriteRibXDIFFPortProbe:

                        float fatmp;
                        // The XDIFF layout matches XREF only up to data[20]. After the
                        // cold-junction source in data[21], the excitation and heating values
                        // shift to data[22] to data[25].
                        JSonSetXDiffTeds JSSXDT = new JSonSetXDiffTeds();
                        JSSXDT.SET = reqAtt.StringValue;
                        JSSXDT.ManufacturerId = Int32.Parse(data[0]);
                        JSSXDT.ModelNumber = Int32.Parse(data[1]);
                        JSSXDT.VersionLetter = data[2];
                        JSSXDT.VersionNumber = Int32.Parse(data[3]);
                        JSSXDT.SerialNumber = data[4];
                        JSSXDT.Template = Int32.Parse(data[5]);
                        JSSXDT.MinTemperature.Value = data[6].Replace(",", ".");
                        JSSXDT.MinTemperature.Unit = data[7];
                        JSSXDT.MaxTemperature.Value = data[8].Replace(",", ".");
                        JSSXDT.MaxTemperature.Unit = data[9];
                        JSSXDT.MinElecVal.Value = data[10].Replace(",", ".");
                        JSSXDT.MinElecVal.Unit = data[11];
                        JSSXDT.MaxElecVal.Value = data[12].Replace(",", ".");
                        JSSXDT.MaxElecVal.Unit = data[13];
                        JSSXDT.SignalType = (ElecSigTypeEnum)Int32.Parse(data[14]);
                        JSSXDT.MapMethod = (MapMethEnum)Int32.Parse(data[15]);
                        JSSXDT.CalibrationDate = data[16];
                        JSSXDT.CalibrationInitials = data[17];
                        JSSXDT.CalibrationPeriod = Int32.Parse(data[18]);
                        JSSXDT.SensorMeasID = Int32.Parse(data[19]);
                        JSSXDT.SensorResponseTime = float.TryParse(data[20], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        // ColdJunctionSource is parsed as an integer and also drives
                        // BuiltInRTDForCJ below. Only the value 1 sets it to true.
                        JSSXDT.ColdJunctionSource = Int32.Parse(data[21]);
                        // For example, "1" gives true, while "0" or "2" give false. Any
                        // non-integer has already thrown in Int32.Parse.
                        JSSXDT.BuiltInRTDForCJ = JSSXDT.ColdJunctionSource == 1;
                        JSSXDT.SensorExcitation = float.TryParse(data[22], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        JSSXDT.SensorMaxExcitation = float.TryParse(data[23], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        JSSXDT.SensorSelfHeating = float.TryParse(data[24], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        // SensorImpedance exists only in the XDIFF request.
                        JSSXDT.SensorImpedance = float.TryParse(data[25], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        // The XDIFF coefficient type is passed as text. Both coefficient sets are
                        // always filled, from data[27] to data[33], so 34 entries are needed.
                        JSSXDT.CoefficientsType = data[26];
                        JSSXDT.Coefficients.ColdJunction.R0 = float.TryParse(data[27], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        JSSXDT.Coefficients.ColdJunction.A = float.TryParse(data[28], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        JSSXDT.Coefficients.ColdJunction.B = float.TryParse(data[29], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        JSSXDT.Coefficients.ColdJunction.C = float.TryParse(data[30], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        // The thermocouple set has only A, B and C. The cold-junction set also has
                        // R0.
                        JSSXDT.Coefficients.TC.A = float.TryParse(data[31], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        JSSXDT.Coefficients.TC.B = float.TryParse(data[32], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        JSSXDT.Coefficients.TC.C = float.TryParse(data[33], System.Globalization.NumberStyles.Any, nfi, out fatmp) ? fatmp : 0;
                        stringCmd = JsonConvert.SerializeObject(JSSXDT);
                        break;

                    case JSON_COMMANDS.WriteStirrer:

                        // Stirrer speed is validated before anything is serialized, so a rejected
                        // value produces no request.
                        JSonSetStirrer JsSetStirrer = new JSonSetStirrer();
                        JsSetStirrer.SET = reqAtt.StringValue;
                        int tmpStir;
                        // Text that cannot be parsed becomes -1 and is rejected. The accepted
                        // speed is 0..100 inclusive.
                        tmpStir = int.TryParse(data[0], out tmpStir) ? tmpStir : -1;
                        // For example, "50" is sent, while "101", "-1" and "fast" all throw
                        // InvalidTelegramParametersException.
                        if (tmpStir > 100 || tmpStir < 0) throw new InvalidTelegramParametersException();
                        JsSetStirrer.StirrerSpeed = tmpStir;
                        stringCmd = JsonConvert.SerializeObject(JsSetStirrer);
                        break;

                    case JSON_COMMANDS.WriteVolume:

                        // Volume accepts 1..4. The unparseable default is chosen inside the range,
                        // so only explicit out-of-range numbers are rejected.
                        JSonSetVolume JsSetVol = new JSonSetVolume();
                        JsSetVol.SET = reqAtt.StringValue;
                        int tmpVol;
                        // Text that cannot be parsed becomes 4, which lies inside 1..4, so
                        // unparseable input sets the maximum volume instead of throwing.
                        tmpVol = int.TryParse(data[0], out tmpVol) ? tmpVol : 4;
                        // For example, "0" and "5" throw, while "" and "loud" both send Volume 4.
                        if (tmpVol > 4 || tmpVol < 1) throw new InvalidTelegramParametersException();
                        JsSetVol.Volume = tmpVol;
                        stringCmd = JsonConvert.SerializeObject(JsSetVol);
                        break;

                    case JSON_COMMANDS.WriteTone:

                        JSonSetTone JsSetTone = new JSonSetTone();
                        JsSetTone.SET = reqAtt.StringValue;
                        // The tone text is forwarded unchanged.
                        JsSetTone.Tone = data[0];
                        stringCmd = JsonConvert.SerializeObject(JsSetTone);
                        break;

                    case JSON_COMMANDS.WriteSilentMode:

                        JSonSetSilentMode JsSetSilMode = new JSonSetSilentMode();
                        JsSetSilMode.SET = reqAtt.StringValue;
                        bool tmpsiltmod;
                        // An unparseable value turns silent mode on.
                        tmpsiltmod = bool.TryParse(data[0], out tmpsiltmod) ? tmpsiltmod : true;
                        // For example, "False" turns silent mode off, while "0" or "off" turn it
                        // on.
                        JsSetSilMode.SilentMode = tmpsiltmod;
                        stringCmd = JsonConvert.SerializeObject(JsSetSilMode);
                        break;

                    case JSON_COMMANDS.WriteMainsFreq:

                        JSonSetMainsFreq JsSetMainsFreq = new JSonSetMainsFreq();
                        JsSetMainsFreq.SET = reqAtt.StringValue;
                        int tmpmfreq;
                        // Only 0, 1 and 2 are accepted. Unparseable text becomes -1 and is
                        // rejected. data[1] is sent as Code alongside.
                        tmpmfreq = int.TryParse(data[0], out tmpmfreq) ? tmpmfreq : -1;
                        // For example, "1" is accepted, and "3" or "" throw.
                        if (tmpmfreq < 0 || tmpmfreq > 2) throw new InvalidTelegramParametersException();
                        JsSetMainsFreq.MainsFrequency = tmpmfreq;
                        // data[1] is sent as Code with no check, so the array needs two entries.
                        JsSetMainsFreq.Code = data[1];
                        stringCmd = JsonConvert.SerializeObject(JsSetMainsFreq);
                        break;

                    case JSON_COMMANDS.WriteSensorProtection:

                        JSonSetSensProtection JsSetSenspro = new JSonSetSensProtection();
                        JsSetSenspro.SET = reqAtt.StringValue;

                        int tmpprot;
                        // Accepted range 0..999 inclusive. Unparseable text becomes -1 and throws.
                        tmpprot = int.TryParse(data[0], out tmpprot) ? tmpprot : -1;
                        if (tmpprot < 0 || tmpprot > 999) throw new InvalidTelegramParametersException();
                        JsSetSenspro.SensorProtection = tmpprot;
                        // Code comes from data[1] here too. It is sent as text without validation.
                        JsSetSenspro.Code = data[1];
                        stringCmd = JsonConvert.SerializeObject(JsSetSenspro);
                        break;

                    case JSON_COMMANDS.WriteOptionsCode:
                        JSonSetOptionsCode JsSetOptionsCode = new JSonSetOptionsCode();
                        JsSetOptionsCode.SET = reqAtt.StringValue;

                        int tmpoptCode;
                        // Accepted range 0..999 inclusive. Unparseable text becomes -1 and throws.
                        tmpoptCode = int.TryParse(data[0], out tmpoptCode) ? tmpoptCode : -1;
                        if (tmpoptCode < 0 || tmpoptCode > 999) throw new InvalidTelegramParametersException();
                        JsSetOptionsCode.OptionsCode = tmpoptCode;
                        // Same layout as the sensor protection write: the value in data[0] and
                        // Code in data[1].
                        JsSetOptionsCode.Code = data[1];
                        stringCmd = JsonConvert.SerializeObject(JsSetOptionsCode);
                        break;

                    case JSON_COMMANDS.WriteCountryCode:

                        JSonSetCountryCode JsSetCountryCode = new JSonSetCountryCode();
                        JsSetCountryCode.SET = reqAtt.StringValue;
                        int tmpctrycode;
                        // Accepted range 0..9999999 inclusive. Unparseable text becomes -1 and
                        // throws.
                        tmpctrycode = int.TryParse(data[0], out tmpctrycode) ? tmpctrycode : -1;
                        // For example, "9999999" is accepted. "10000000" is rejected here, and
                        // text beyond the int range fails TryParse and becomes -1.
                        if (tmpctrycode < 0 || tmpctrycode > 9999999) throw new InvalidTelegramParametersException();
                        JsSetCountryCode.CountryCode = tmpctrycode;
                        // Code again comes from data[1] unchecked.
                        JsSetCountryCode.Code = data[1];
                        stringCmd = JsonConvert.SerializeObject(JsSetCountryCode);
                        break;

                    case JSON_COMMANDS.WriteCalibratorClock: // JSON Set and JSON Reply

                        JSonSetClock JsSetCalClk = new JSonSetClock();
                        JsSetCalClk.SET = reqAtt.StringValue;
                        // The date and time text is forwarded without any format check.
                        JsSetCalClk.DateAndTime = data[0];
                        stringCmd = JsonConvert.SerializeObject(JsSetCalClk);

                        // Setting the clock also prepares a canned acknowledgement naming the same
                        // SET string.
                        JSonSetResponse JSSetResp = new JSonSetResponse();
                        // The acknowledgement repeats the attribute text in SetResponse.
                        JSSetResp.SetResponse = reqAtt.StringValue;
                        stringReply = JsonConvert.SerializeObject(JSSetResp);
                        break;

                    case JSON_COMMANDS.WriteCalibrationDate: //JSON Set

                        JSonSetCalibDate JsSetCalDate = new JSonSetCalibDate();
                        JsSetCalDate.SET = reqAtt.StringValue;
                        // Forwarded as text. No date validation is made for any of the three
                        // calibration-date writes.
                        JsSetCalDate.CalibrationDate = data[0];
                        stringCmd = JsonConvert.SerializeObject(JsSetCalDate);
                        break;

                    case JSON_COMMANDS.WriteRibCalibrationDate: //JSON Set

                        JSonRibSetCalibDate JsSetRibCalDate = new JSonRibSetCalibDate();
                        JsSetRibCalDate.SET = reqAtt.StringValue;
                        // Same as the main calibration date, but in the RibCalibrationDate
                        // property.
                        JsSetRibCalDate.RibCalibrationDate = data[0];
                        stringCmd = JsonConvert.SerializeObject(JsSetRibCalDate);
                        break;

                    case JSON_COMMANDS.WriteSibCalibrationDate: //JSON Set

                        JSonSibSetCalibDate JsSetSibCalDate = new JSonSibSetCalibDate();
                        JsSetSibCalDate.SET = reqAtt.StringValue;
                        // Same as the main calibration date, but in the SibCalibrationDate
                        // property.
                        JsSetSibCalDate.SibCalibrationDate = data[0];
                        stringCmd = JsonConvert.SerializeObject(JsSetSibCalDate);
                        break;

                    case JSON_COMMANDS.WritePortCbIREFInfo: //JSON Set
                    case JSON_COMMANDS.WritePortCbTC1Info: //JSON Set
                    case JSON_COMMANDS.WritePortCbTC2Info: //JSON Set
                        // Three commands share this case. The attribute text placed in SET is the
                        // only thing that tells the device which port's coefficients are being
                        // written.
                        JSonCBCoefData JsSetCBInfo = new JSonCBCoefData();
                        JsSetCBInfo.SET = reqAtt.StringValue;
                        string strParam = data[0];
                        double dparam;
                        // These coefficients are parsed with nfi. R0
                        // keeps its default when parsing fails, but A, B and C throw
                        // FormatException.
                        if (double.TryParse(strParam, System.Globalization.NumberStyles.Any, nfi, out dparam)) JsSetCBInfo.Coefficients.R0 = dparam;
                        strParam = data[1];
                        // Double.Parse with a format provider uses float-style parsing with group
                        // separators allowed, which is narrower than the NumberStyles.Any used for
                        // R0. Currency symbols or parentheses can parse for R0 yet throw here.
                        JsSetCBInfo.Coefficients.A = Double.Parse(strParam, nfi);
                        strParam = data[2];
                        JsSetCBInfo.Coefficients.B = Double.Parse(strParam, nfi);
                        strParam = data[3];
                        JsSetCBInfo.Coefficients.C = Double.Parse(strParam, nfi);
                        stringCmd = JsonConvert.SerializeObject(JsSetCBInfo);
                        break;

                    case JSON_COMMANDS.GetWorkOrderList:

                        JSonGetWOList JsGetWOList = new JSonGetWOList();
                        // No arguments. The list comes back in the reply.
                        JsGetWOList.GET = reqAtt.StringValue;
                        stringCmd = JsonConvert.SerializeObject(JsGetWOList);
                        break;

                    case JSON_COMMANDS.GetWorkOrderResult:

                        JSonGetWOResult JsGetWOResult = new JSonGetWOResult();
                        JsGetWOResult.GET = reqAtt.StringValue;
                        // The order here differs from the delete commands: test type in data[0],
                        // work order GUID in data[1], result GUID in data[2].
                        JsGetWOResult.TestType = data[0];
                        // Needs three entries. None of the three values is validated.
                        JsGetWOResult.WorkOrder_GUID = data[1];
                        JsGetWOResult.Result_GUID = data[2];
                        stringCmd = JsonConvert.SerializeObject(JsGetWOResult);
                        break;

                    case JSON_COMMANDS.AddWorkOrder:

                        // WoPath and the file name are joined by plain concatenation, so WoPath
                        // must end with a directory separator.
                        JSONSETAddWorkOrder JsAWO = new JSONSETAddWorkOrder();
                        // The request body comes from AddWorkOrder.JSON under WoPath.
                        // Round-tripping it through the class drops properties the class does not
                        // declare and reformats the JSON. A missing file throws outside the
                        // invalid-telegram path. The object created on the line above is
                        // discarded.
                        JsAWO = Newtonsoft.Json.JsonConvert.DeserializeObject<JSONSETAddWorkOrder>(File.ReadAllText(WoPath + "AddWorkOrder.JSON"));
                        // If the file contains only "null" or is empty, DeserializeObject returns
                        // null and this assignment throws NullReferenceException.
                        JsAWO.SET = reqAtt.StringValue;
                        // Whatever SET the file contained is replaced by the attribute text before
                        // serializing.
                        stringCmd = JsonConvert.SerializeObject(JsAWO);
                        break;

                    default:
                        {
                            // Enum values without a case here are rejected as invalid telegrams.
                            throw new InvalidTelegramException();
                        }
                }    //switch()
            }//try
            catch (InvalidTelegramException excep)
            {
                // Rethrowing with "throw excep" restarts the exception's stack trace at this line.
                throw excep;
            }

            // For every command, stringReply is replaced here by the command's enum name. That
            // name is what the second log line below prints.
            stringReply = majorTelegram.ToString();

            // The request is logged before encoding, so the log shows non-ASCII characters that
            // the sent bytes replace with '?'.
            LogManager.Instance.WriteLog("Construct Json Telegram ID " + majorTelegram.ToString() + " :" + stringCmd);

            // ASCII encoding turns every non-ASCII character into '?'. A unit or text field
            // outside ASCII reaches the calibrator altered.
            byte[] reqTelegram = Encoding.ASCII.GetBytes(stringCmd);

            // Only the log receives this text. The method itself writes no file.
            LogManager.Instance.WriteLog("Built answer JsonReply.txt  Telegram ID " + majorTelegram.ToString() + " :" + stringReply);

            // The caller gets a new array for each call. It is empty when no case set stringCmd.
            return reqTelegram;
        }
    }
}
