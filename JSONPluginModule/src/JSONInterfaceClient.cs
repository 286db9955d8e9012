/*
 * Exposes a calibrator's JSON telegram protocol as a plug-in. Each public command method calls
 * SetupTelegram, which looks up the telegram name and parameter count in the device's own telegram
 * list, then fills telegramData, sends it through the inner client's m_JSONCom transport, and
 * copies reply values by fixed row number into the caller's struct or return value. majorTelegram,
 * telegramData, responseData and verifyWrite carry state from one step to the next, and every
 * command overwrites them, so each method must finish its setup, fill, send and read before the
 * next command starts. The open and logon methods come before the commands, and Close ends the
 * session. The class also builds a list of the PC's serial ports, tagged from registry or WMI
 * data, and writes it to an XML file beside the program. It also drives a separate box over its
 * own serial port to switch channels.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using Microsoft.Win32;
using System.IO;

using RemObjects.Hydra;
using ClassJSONModule;
using System.IO.Ports;
using System.Text.RegularExpressions;

using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Globalization;

namespace JSONPluginModule
{
    /// <summary>
    /// Plug-in front end for the calibrator. Each public method maps one or a few commands onto
    /// SendTelegram and copies reply fields by fixed row number into the caller's struct.
    /// </summary>
    public class JSONInterfaceClient : NonVisualPlugin, IJSONInterface
    {
        /// <summary>
        /// Sentinel stored in a double field when a reply value is missing or does not parse;
        /// callers test for this exact value rather than NaN.
        /// </summary>
        public const double InvalidFloat = -9999.0;
        /// <summary>
        /// Integer counterpart of InvalidFloat for counts and times that did not parse.
        /// </summary>
        public const int    InvalidInt =  -9999;
        /// <summary>
        /// Every device command here goes through this object's m_JSONCom member, while opening,
        /// logging on and closing go through the object's own methods. Methods without a try block
        /// let a null reference here reach their caller; those with one log it and return their
        /// failure value.
        /// </summary>
        private ClassJSONModule.ZalmerioJSONClient m_ZalmerioJsonClient;

       //serial port usage
        private List<ComObj> com = new List<ComObj>();

        /// <summary>
        /// Shared per-call state: every telegram method overwrites these fields, so two calls must
        /// never run at the same time on one instance.
        /// </summary>
        private string[] zalmerioTelegramList;
        /// <summary>
        /// Name of the telegram the next send uses. SetupTelegram copies it from the device's
        /// telegram list at the position given by the command's enum value, so it changes with
        /// every command and keeps its old value when that lookup fails.
        /// </summary>
        private string majorTelegram = string.Empty;
        /// <summary>
        /// Passed as the second name to every parameter lookup and every send. No code in this
        /// class assigns it after this initialiser, so it stays empty for the life of the instance.
        /// </summary>
        private string minorTelegram = string.Empty;
        /// <summary>
        /// Outgoing parameter values for the current command, one string per parameter position.
        /// Before each command SetupTelegram replaces it with an array of nulls sized to the
        /// command's parameter list, and the public methods then fill the positions they need.
        /// Positions they skip are passed on as null.
        /// </summary>
        private string[] telegramData;
        /// <summary>
        /// Replies are a two-column table: column 0 holds the field name and column 1 its value, so
        /// readers index [row, 1] for values and ReadResolution checks [row, 0] for names. Row
        /// numbers are fixed by the device's field order for each telegram.
        /// </summary>
        private string[,] responseData;
        /// <summary>
        /// Echo text expected for the current command, read from the command enum's
        /// TelegramLengthAttribute by SetupTelegram. WriteCalDate, WriteClock,
        /// WriteCbInternCoefData and the two probe writes compare reply row 0 with it; the other
        /// write methods compare with a literal string instead.
        /// </summary>
        private string verifyWrite;

        /// <summary>
        /// Separate serial link used only by SwitchChannelOnPlugin. OpenJSonPlugPort creates it
        /// once with fixed settings and sets a new port name on each open; CloseJSonPlugPort closes
        /// it but keeps the object for reuse.
        /// </summary>
        SerialPort JSonInputBoxSerialPort;
        /// <summary>
        /// Set true by a successful OpenJSonPlugPort and false by a failed one or by
        /// CloseJSonPlugPort. Close reads it to decide whether the box link needs closing as well.
        /// </summary>
        bool JsonBoxComsOpen = false;

        /// <summary>
        /// The inner client is created here; when creation throws, the failure is logged and the
        /// field stays null, so every later call throws a NullReferenceException.
        /// </summary>
        public JSONInterfaceClient()
        {
            // Only the creation is guarded, so constructing the plug-in does not fail when the
            // inner client cannot be created. The failure shows up later, when a method first uses
            // the field.
            try
            {
                m_ZalmerioJsonClient = new ClassJSONModule.ZalmerioJSONClient();
            }
            catch (Exception ex)
            {
                // The message joins the exception text, its stack trace and the inner exception's
                // message. When there is no inner exception the null-conditional yields null,
                // which string concatenation treats as empty. The same message pattern recurs in
                // the DumpException calls throughout this class.
                DumpException("[JSONInterfaceClient] Constructor Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }
        }

        /// <summary>
        /// Opens the inner client with its default transport. Returns true only for Success; a
        /// failure shows a message box, so this must run on a thread that may show UI.
        /// </summary>
        public bool Open()
        {
            try
            {
                // Only eSuccess counts as open. Any other return code produces a message box and
                // false, while an exception is logged instead of shown. The caller sees false in
                // both cases; only the screen or the log tells which one occurred.
                if (m_ZalmerioJsonClient.Open() == returnCodes.eSuccess)
                {
                    return true;
                }
                else
                    MessageBox.Show("[JSON Jofracom Open] m_JalmeTro.Open Fail");
                return false;
            }
            catch (System.Exception ex)
            {
                // Logged through LogManager rather than DumpException, so connection errors from
                // this method go to a different log than most errors in this class.
                LogManager.Instance.WriteLog("Error: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Opens a serial link on the given port number; any exception is swallowed and reported as
        /// false.
        /// </summary>
        public bool OpenBySerial(int port)
        {
            try
            {
                // The port number goes to the inner client unchanged. A false result shows a
                // message box and then falls through to the final return.
                if (m_ZalmerioJsonClient.OpenCOMConnection(port))
                    return true;
                else
                    MessageBox.Show("[OpenBySerial] m_JalmeTro.Open Fail");
            }
            catch (System.Exception)
            {
            }
            // Reached after the message box for a failed open, and after any exception. The empty
            // catch records nothing, so an open that throws leaves no trace apart from this false.
            return false;
        }

        /// <summary>
        /// A string that IPAddress.Parse rejects lands in the catch and shows the invalid-address
        /// message instead of the open-failure one.
        /// </summary>
        public bool OpenByTCPIP(string Ipaddr)
        {
            try
            {
                // IPAddress.Parse accepts numeric IPv4 or IPv6 text only and does not look up host
                // names, so a host name such as a machine name ends up in the catch below.
                IPAddress address = IPAddress.Parse(Ipaddr);
                if (m_ZalmerioJsonClient.OpenTCPIPConnection(address))
                    return true;
                else
                    MessageBox.Show("[OpenByTCPIP] m_ZalmerioJsonClient.Open Fail");
            }
            catch (System.Exception)
            {
                // This message also appears when the inner TCP open itself throws, so the address
                // it names may in fact be valid.
                MessageBox.Show("[OpenByTCPIP] m_ZalmerioJsonClient.Open Fail, invalid IP =" + Ipaddr);
            }
            return false;
        }

        /// <summary>
        /// Asks the inner client for its stored logon status instead of sending the IsLoggedOn
        /// telegram that CheckLogonStatus uses. There is no catch, so a null inner client or a
        /// status call that throws reaches the caller.
        /// </summary>
        public bool IsLoggedOn()
        {
            return m_ZalmerioJsonClient.LogonStatus() == returnCodes.eSuccess;
        }


        /// <summary>
        /// Short logon: copies the first four reply values into DevID and returns true only when
        /// the logon succeeded and returned data.
        /// </summary>
        public bool Logon(ref TCalibId DevID)
        {
            try
            {
                // The false argument picks the short logon. The reply lands in the shared
                // responseData field, so the four values below must be copied before any other
                // command runs on this instance.
                if (m_ZalmerioJsonClient.Logon(out responseData,false) == returnCodes.eSuccess)
                {
                    LogManager.Instance.WriteLog("[Logon] m_JalmeTro.Logon success");
                    // A successful logon with no reply table is only logged, and the method then
                    // falls through to false.
                    if (responseData != null)
                    {
                        // Rows 0 to 3 are copied as text. A reply with fewer than four rows throws
                        // IndexOutOfRangeException, which the catch logs; fields copied before the
                        // failing row keep their new values.
                        DevID.InstrumentName = responseData[0, 1];
                        DevID.SerialNumber = responseData[1, 1];
                        DevID.MB_SWVersion = responseData[2, 1];
                        DevID.CB_SWVersion = responseData[3, 1];

                        return true;
                    }
                    else
                        LogManager.Instance.WriteLog("[Jofracom Open] m_JalmeTro.Open Fai");
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Instance.WriteLog("Error: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Full logon used to fill TCalibInfo. It needs a valid transport layer first; without one
        /// it throws DeviceNotInitialisedException, which the catch logs. The method returns true
        /// once DevInfo is filled.
        /// </summary>
        public bool Logon(ref TCalibInfo DevInfo)
        {
            try
            {
               // The transport is checked before the logon is sent. The else branch throws only so
               // that the shared catch logs the refusal, and the method then returns false.
               if (m_ZalmerioJsonClient.m_JSONCom.TransportLayerValid)
               {
                    // The true argument asks for the full logon. Its reply is read with the same
                    // row layout that ReadDeviceInfo reads from the calibration-info command.
                    if (m_ZalmerioJsonClient.Logon(out responseData,true) == returnCodes.eSuccess)
                    {

                        LogManager.Instance.WriteLog("[Logon] m_JalmeTro.Logon success");
                        // Success with a null reply shows a message box here, while the short
                        // logon only logs the same case.
                        if (responseData != null)
                        {
                            // FormatCalibdeviceData reads the shared responseData, so it has to
                            // run before any other command replaces that field. A reply that is
                            // too short throws from there into the catch below, leaving DevInfo
                            // partly filled and InfoValid unchanged.
                            FormatCalibdeviceData(ref DevInfo);
                            return true;
                        }
                        else
                            MessageBox.Show("[Jofracom Open] m_JalmeTro.Open Fail");
                    }
                }
                else
                    throw new DeviceNotInitialisedException();
            }
                
            catch (System.Exception ex)
            {
                LogManager.Instance.WriteLog("Error: " + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Maps the calibration-info reply rows 0 to 26 onto DevInfo in order. Numbers that do not
        /// parse become InvalidInt or InvalidFloat and booleans become false, so a short or
        /// malformed reply still fills every field; only a reply with fewer rows throws. InfoValid
        /// is set last, after every row has been read.
        /// </summary>
        private void FormatCalibdeviceData(ref TCalibInfo DevInfo)
        {
            // Scratch outputs for the TryParse calls, reused for many rows. Each ternary copies
            // the scratch value only when that row parsed, so a value left over from an earlier
            // row does not leak into a field whose row failed.
            int _tempInt;
            bool _tempBool;
            double _tempFloat;
            
            // Rows 0 to 3 are copied as text with no checks, so an empty value reaches DevInfo as
            // it came.
            DevInfo.SerialNumber = responseData[0, 1];

            DevInfo.ProtocolVersion = responseData[1, 1];
            DevInfo.SoftwareVersion = responseData[2, 1];
            DevInfo.HardwareVersion = responseData[3, 1];

            // Example: a reply of "12" sets ModelId to 12; "x" or an empty value sets it to -9999.
            DevInfo.ModelId = Int32.TryParse(responseData[4, 1], out _tempInt) ? _tempInt : InvalidInt;
            // Model name and variant stay as text; of the three model rows only row 4 is converted
            // to a number.
            DevInfo.Model = responseData[5, 1];
            DevInfo.ModelVariant = responseData[6, 1];

            // Rows 7 to 10 are further version strings, copied unchanged.
            DevInfo.CBSWVersion = responseData[7, 1];
            DevInfo.CBHWVersion = responseData[8, 1];
            DevInfo.RIBHWVersion = responseData[9, 1];
            DevInfo.SIBHWVersion = responseData[10, 1];

            // bool.TryParse accepts only "True" or "False" in any letter case, with surrounding
            // white space allowed. A reply of "1" or "yes" therefore reads as false, the same as
            // an option the device reports as off.
            DevInfo.HasSilentMode = bool.TryParse(responseData[11, 1], out _tempBool) ? _tempBool : false;
            DevInfo.HasStirrer = bool.TryParse(responseData[12, 1], out _tempBool) ? _tempBool : false;
            DevInfo.HasFPSC = bool.TryParse(responseData[13, 1], out _tempBool) ? _tempBool : false;

            // double.TryParse here uses the current culture, so a decimal point the culture does
            // not accept yields InvalidFloat.
            DevInfo.FactoryMinSetTemp = double.TryParse(responseData[14, 1], out _tempFloat) ? _tempFloat : InvalidFloat;
            // Each temperature is followed by its unit row, so the four temperatures sit on rows
            // 14, 16, 18 and 20 and their units on rows 15, 17, 19 and 21. Units are kept as text
            // and the temperatures are not converted between units.
            DevInfo.FactoryMinSetUnit = responseData[15, 1];
            DevInfo.FactoryMaxSetTemp = double.TryParse(responseData[16, 1], out _tempFloat) ? _tempFloat : InvalidFloat;
            DevInfo.FactoryMaxSetUnit = responseData[17, 1];

            // The user limits use the same culture-dependent parse and the same -9999 fallback as
            // the factory limits above.
            DevInfo.MinSetTemp = double.TryParse(responseData[18, 1], out _tempFloat) ? _tempFloat : InvalidFloat;
            DevInfo.MinSetUnit = responseData[19, 1];
            DevInfo.MaxSetTemp = double.TryParse(responseData[20, 1], out _tempFloat) ? _tempFloat : InvalidFloat;
            DevInfo.MaxSetUnit = responseData[21, 1];

            // Example: "50" gives 50, while "50.0" or "50 Hz" fails the integer parse and gives
            // -9999.
            DevInfo.MainsFrequency = Int32.TryParse(responseData[22, 1], out _tempInt) ? _tempInt : InvalidInt;
            DevInfo.MainsFrequencyAccepted = bool.TryParse(responseData[23, 1], out _tempBool) ? _tempBool : false;

            // Rows 24 to 27 are four status flags parsed like the option flags. Row 27 is the last
            // row read, so the reply must have at least 28 rows or IndexOutOfRangeException is
            // thrown before InfoValid is set.
            DevInfo.EnableReferenceInputBoardFailed = bool.TryParse(responseData[24, 1], out _tempBool) ? _tempBool : false;
            DevInfo.EnableSensorInputBoardFailed = bool.TryParse(responseData[25, 1], out _tempBool) ? _tempBool : false;
            DevInfo.IsReferenceInputBoardCalibrated = bool.TryParse(responseData[26, 1], out _tempBool) ? _tempBool : false;
            DevInfo.IsSensorInputBoardCalibrated = bool.TryParse(responseData[27, 1], out _tempBool) ? _tempBool : false;

            // Because this is the last statement, an exception on any earlier row skips it and
            // InfoValid keeps the value it had before the call.
            DevInfo.InfoValid = true;
        }
        /// <summary>
        /// Sends the calibration-info command and, on Success, refills DevInfo. A non-success
        /// status leaves DevInfo untouched and returns false; an exception also clears InfoValid.
        /// </summary>
        public bool ReadDeviceInfo(ref TCalibInfo DevInfo)
        {
            SetupTelegram(JSON_COMMANDS.CalibratorInfo);
            try
            {
                // The reply goes into the shared responseData because FormatCalibdeviceData reads
                // that field rather than taking a parameter. An exception from the send itself
                // also lands in the catch below.
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;

                FormatCalibdeviceData(ref DevInfo);
            }
            catch (Exception)
            {
                // Reached when the reply has too few rows, is null, or the send throws. Fields
                // written before the failing row keep their new values and only InfoValid is
                // cleared, so InfoValid is the field that tells whether DevInfo can be used.
                DevInfo.InfoValid = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Temperature unit text to enum byte: CEL 0, FAR 1, KEL 2, anything else 3.
        /// </summary>
        private byte GetTempenum(string tunit)
        {
            // The comparison is exact and case-sensitive, so "cel" or "Celsius" maps to 3. The
            // result is stored in the TempUnit byte of the probe records read by ReadXRefCoefProbe
            // and ReadXDiffCoefProbe.
            if (tunit == "CEL") return 0;
            else if (tunit == "FAR") return 1;
            else if (tunit == "KEL") return 2;
            else return 3;
        }

        /// <summary>
        /// Reverse of GetTempenum, except that any unknown code, including 3, comes back as CEL, so
        /// a round trip through both maps 3 to 0.
        /// </summary>
        private string GetTempStr(int tunit)
        {
            // Used by the probe writes to turn the TempUnit byte back into unit text for the
            // outgoing record.
            if (tunit == 0) return "CEL";
            else if (tunit == 1) return "FAR";
            else if (tunit == 2) return "KEL";
            else return "CEL";
        } 

        /// <summary>
        /// Closes the inner client first; the plug-in serial port is closed only when that
        /// succeeds, because a failed close throws before reaching it.
        /// </summary>
        public void Close()
        {
            try
            {
                // A non-success close is converted to an exception so that the same catch logs it
                // as a thrown one. Close returns nothing, so the dump file is the only record of a
                // failed close.
                if (m_ZalmerioJsonClient.Close() != returnCodes.eSuccess)
                {
                    throw new NoResponseFromDeviceException();
                }
                // JsonBoxComsOpen is true only after a successful OpenJSonPlugPort, so a box link
                // that was never opened is not touched.
                if(JsonBoxComsOpen)
                    CloseJSonPlugPort();
            }
            catch (System.Exception ex)
            {
                DumpException("[ZalmerioInterfaceClient] Constructor Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }
        }

        /// <summary>
        /// Maps the caller's mode numbers 1, 2 and 3 onto device modes. Any other number sends
        /// nothing and is returned unchanged; -1 means the request threw.
        /// </summary>
        public int SetMode(int NewMode)
        {
            // Example: SetMode(2) sends eRemote and returns 2, while SetMode(7) sends nothing and
            // returns 7. The return value alone does not show whether a mode was actually sent.
            int ReturnMode = NewMode;

            try
            {
                if (NewMode == 1)
                {
                    // Nothing returned by SetDeviceMode is checked here; only an exception changes
                    // the outcome, turning it into -1.
                    m_ZalmerioJsonClient.m_JSONCom.SetDeviceMode(DeviceMode.eLocal);
                    ReturnMode = 1;
                }
                else if (NewMode == 2)
                {
                    m_ZalmerioJsonClient.m_JSONCom.SetDeviceMode(DeviceMode.eRemote);
                    ReturnMode = 2;
                }
                else if (NewMode == 3)
                {
                    m_ZalmerioJsonClient.m_JSONCom.SetDeviceMode(DeviceMode.eRemoteLockout);
                    ReturnMode = 3;
                }

                return ReturnMode;
            }
            catch (System.Exception ex)
            {
                // -1 is reachable only through this catch, because the try returns on every other
                // path.
                DumpException("[Jofracom Remote] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }

            return -1;
        }

        /// <summary>
        /// Returns the device mode as its integer enum value, or -1 when the query throws.
        /// </summary>
        public int ReadMode()
        {
            int ReturnMode = -1;

            try
            {
                // The enum value is cast straight to int, so the numbers returned are DeviceMode's
                // underlying values. SetMode's input numbering of 1 to 3 is a separate mapping
                // made inside that method.
                DeviceMode NewMode = m_ZalmerioJsonClient.m_JSONCom.GetDeviceMode();
                ReturnMode = (int)NewMode;
            }
            catch (System.Exception ex)
            {
                DumpException("[JSON GetMode] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }

            return ReturnMode;
        }

        /// <summary>
        /// Fetches the device's full telegram list, then the entry at indx. On success telegramData
        /// is sized to that entry's container, but SetupTelegram resizes it again from the
        /// parameter list, so only the list in zalmerioTelegramList outlives this call. A failed
        /// list read returns its code; an indx past the list end throws and is reported as eAppError.
        /// </summary>
        private returnCodes LoadTelegrams(int indx)
        {
            try
            {
                // The full list is requested again on every call and kept in zalmerioTelegramList,
                // which SetupTelegram indexes right afterwards with the same number. A success
                // status with a null list throws on the index below and becomes eAppError.
                returnCodes commsStatus = m_ZalmerioJsonClient.m_JSONCom.GetTelegramList(out zalmerioTelegramList);
                if (commsStatus == returnCodes.eSuccess)
                {
                    string[] telegramContainer;
                    // The chosen entry's name is looked up with the second overload, and only the
                    // length of the result is used.
                    commsStatus = m_ZalmerioJsonClient.m_JSONCom.GetTelegramList(zalmerioTelegramList[indx], out telegramContainer);
                    // If this second lookup fails or yields null, telegramData is left as it was
                    // and the method still returns eSuccess, because only the first lookup hands
                    // back its failure code.
                    if (commsStatus == returnCodes.eSuccess)
                        if (telegramContainer != null)
                            telegramData = new string[telegramContainer.Length];
                }
                else
                    return commsStatus;
            }
            catch
            {
                // The bare catch turns any exception, including a null inner client or an index
                // past the list end, into eAppError. SetupTelegram therefore sees a return code
                // instead of an exception.
                return returnCodes.eAppError;
            }
            return returnCodes.eSuccess;
        }

        /// <summary>
        /// Prepares the shared telegram state for one command and must run before telegramData is
        /// filled, because it replaces telegramData with a fresh array sized from the device's
        /// parameter list. The command enum value doubles as the index into the telegram list the
        /// device returns, so enum order must match the device's list order. A failed load returns
        /// Exception before majorTelegram is touched, leaving the previous command's names in
        /// place.
        /// </summary>
        private returnCodes SetupTelegram(JSON_COMMANDS telegramEnumType)
        {
            // Example: for a command whose enum value is 5, LoadTelegrams fetches the list and the
            // major name becomes list entry 5. A list with five or fewer entries makes
            // LoadTelegrams fail, and this method returns eAppError with the previous command's
            // names, parameters and echo text still in place.
            if (LoadTelegrams((int)telegramEnumType) != returnCodes.eSuccess)
                return returnCodes.eAppError;

            // Indexes the list that LoadTelegrams has just stored, with the same cast, so the name
            // taken here is the entry whose parameter count LoadTelegrams looked up.
            majorTelegram = zalmerioTelegramList[(int)telegramEnumType];

            // verifyWrite holds the reply text expected for this command, taken from the enum's
            // attribute; write methods compare the first reply value against it to confirm the
            // device accepted the write.
            TelegramLengthAttribute attr = TelegramLengthAttribute.ExtractAttribute(telegramEnumType);
            verifyWrite = attr.StringValue;

            // Cleared before the parameter lookup so telegramData stays null when the device
            // reports no parameter list; callers that then index telegramData throw.
            telegramData = null;

            // An empty major name falls back to the minor name, so the parameter lookup and the
            // send that follows always use a non-empty major name when a minor one is set.
            if (majorTelegram == "")
            {
                majorTelegram = minorTelegram;
            }


            TelegramParameterInfo[] paramContainer;
            // The parameter list fixes how many positions telegramData has. Example: a command
            // with three parameters gets a three-element array of nulls, and writing
            // telegramData[3] then throws IndexOutOfRangeException in the calling method.
            if (m_ZalmerioJsonClient.m_JSONCom.GetParameterList(majorTelegram, minorTelegram, out paramContainer) == returnCodes.eSuccess)
                telegramData = new string[paramContainer.Length];
            // eSuccess is returned even when the parameter lookup failed and telegramData stayed
            // null. Callers learn of that only when they index the array.
            return returnCodes.eSuccess;
        }

        /// <summary>
        /// True only when the first reply value is exactly "True"; the send status is ignored, and
        /// a null reply throws.
        /// </summary>
        public bool CheckLogonStatus()
        {
            // This sends the IsLoggedOn telegram to the device, unlike IsLoggedOn, which asks the
            // inner client for its own stored status. The return code of SetupTelegram is not
            // checked, as in the other command methods.
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.IsLoggedOn);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // A failed send returns false here, before the reply is read, which is the same value
            // a device reports when it is not logged on.
            if (DevStatus != returnCodes.eSuccess) return false;
            // Exact, case-sensitive comparison: "true" or "TRUE" give false, unlike the
            // bool.TryParse reads elsewhere in this class.
            return responseData[0, 1] == "True";
        }

        /// <summary>
        /// Each write method below confirms success by comparing the first reply value with the
        /// command's echo text, not by the returned status code.
        /// </summary>
        public bool SaveSettings()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.Save);

            // No parameters are filled, so the array goes out as SetupTelegram left it: all nulls,
            // or null when the command has no parameter list.
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            // Example: a first value of "Save" returns true; any other text, including an error
            // message, returns false. A null reply table throws NullReferenceException to the
            // caller, since there is no catch.
            return responseData[0, 1] == "Save";
        }

        /// <summary>
        /// Setval is formatted with the current culture, so the decimal separator sent depends on
        /// the PC's regional settings.
        /// </summary>
        public bool WriteSetTemperature(TJsonSetTemp newSet)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSetTemp);

            // Example: 23.5 goes out as "23.5" under an English culture but as "23,5" under a
            // culture that uses a decimal comma.
            telegramData[0] = newSet.Setval.ToString();
            // TUnit goes out as given, with no check against the unit names CEL, FAR or KEL.
            telegramData[1] = newSet.TUnit;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "SetTemperature";

        }

        /// <summary>
        /// Parsed with the invariant culture, so the device is expected to send "." as the decimal
        /// separator; a failed parse restores InvalidFloat.
        /// </summary>
        public void ReadSetTemperature(ref TJsonSetTemp getSet)
        {
            // Preset so that a failed send, which returns early, leaves the sentinel in Setval
            // instead of the caller's old value. TUnit is not preset and keeps the caller's value
            // in that case.
            getSet.Setval = InvalidFloat;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSetTemp);

            string[,] retTelegram;
            // The reply goes into a local table, so the shared responseData still holds the
            // previous command's reply after this call.
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            // NumberStyles.Any allows a sign, thousands separators, an exponent, a currency symbol
            // and surrounding spaces. With the invariant culture "1,000.5" reads as 1000.5 and
            // "2.5E1" as 25.
            if (!Double.TryParse(retTelegram[0, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out getSet.Setval))
                getSet.Setval = InvalidFloat;
            getSet.TUnit = retTelegram[1, 1];
        }

        /// <summary>
        /// Both coefficients are parsed with TryParse, which does not throw, so the catch only runs
        /// when a reply row is missing.
        /// </summary>
        public void ReadSensorAdj(ref TJsonSensorAdj SensAdj)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSensorAdjCoefs);

            // Select is the only parameter sent for this query.
            telegramData[0] = SensAdj.Select.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // On a failed send CoefA and CoefB keep the caller's values; neither is preset to the
            // sentinel.
            if (DevStatus != returnCodes.eSuccess) return;
            try
            {
                // TryParse writes 0 to its output when it fails, so an unparseable coefficient
                // comes back as 0 rather than InvalidFloat. Example: a reply of "n/a" gives CoefA
                // = 0.
                Double.TryParse(responseData[0, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out SensAdj.CoefA);
                Double.TryParse(responseData[1, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out SensAdj.CoefB);
            }
            catch
            {
                // Only a reply with fewer than two rows, or a null table, reaches here. Both
                // coefficients then get the sentinel, even if CoefA had already parsed.
                SensAdj.CoefA = InvalidFloat;
                SensAdj.CoefB = InvalidFloat;
            }
        }

        /// <summary>
        /// Returns false only when Select is -1; the device reply is not checked.
        /// </summary>
        public bool WriteSensorAdj(TJsonSensorAdj SensAdjCoefs)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.SetSensorAdjCoefs);

            // The three parameters are the selector and the two coefficients, formatted with the
            // current culture like the other numeric writes.
            telegramData[0] = SensAdjCoefs.Select.ToString();
            telegramData[1] = SensAdjCoefs.CoefA.ToString();
            telegramData[2] = SensAdjCoefs.CoefB.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;

            if (SensAdjCoefs.Select == -1) return false;
            return true;

        }

        /// <summary>
        /// The reply's first row is not read here; the two input types come from rows 1 and 2.
        /// </summary>
        public void ReadSIBPort(ref TJsonSIBConfig SutConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSibPort);

            // Select is the only parameter; the reply rows 1 and 2 carry the two input types.
            telegramData[0] = SutConfig.Select.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // On a failed send both input types keep the caller's values. ReadSibPortsConfig
            // passes a newly created struct, so there they stay at their defaults and its final
            // check returns false.
            if (DevStatus != returnCodes.eSuccess) return;

            // Row 1 is input 1's type and row 2 input 2's; a reply shorter than three rows throws
            // to the caller.
            SutConfig.SutInput1 = responseData[1,1];
            SutConfig.SutInput2 = responseData[2, 1];



        }

        /// <summary>
        /// Sends the selector and one type name per input, in that order. ConfigureSibPorts sends
        /// the same telegram as its first step.
        /// </summary>
        public bool WriteSIBPort(TJsonSIBConfig SutConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibPort);

            telegramData[0] = SutConfig.Select.ToString();
            telegramData[1] = SutConfig.SutInput1;
            telegramData[2] = SutConfig.SutInput2;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;

            // Exact comparison with "SibPort". A null reply table throws NullReferenceException to
            // the caller, since there is no catch.
            return responseData[0, 1] == "SibPort";

        }


        /// <summary>
        /// Reply rows come in groups of three, status, product and path, for four ports: port n
        /// uses rows 3(n-1) to 3(n-1)+2, so port 3 reads rows 6, 7 and 8.
        /// </summary>
        public void ReadUSBStatus(ref TJsonUSBStatus UsbPorts)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetUSBStatus);

            // Nothing is filled in; the reply carries all four ports.
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;

            // The reply must have twelve rows. A shorter one throws IndexOutOfRangeException to
            // the caller after the earlier ports have already been written.
            UsbPorts.S1_Status = responseData[0, 1];
            UsbPorts.S1_Product = responseData[1, 1];
            UsbPorts.S1_Path = responseData[2, 1];
            UsbPorts.S2_Status = responseData[3, 1];
            UsbPorts.S2_Product = responseData[4, 1];
            UsbPorts.S2_Path = responseData[5, 1];
            UsbPorts.S3_Status = responseData[6, 1];
            UsbPorts.S3_Product = responseData[7, 1];
            UsbPorts.S3_Path = responseData[8, 1];
            UsbPorts.S4_Status = responseData[9, 1];
            UsbPorts.S4_Product = responseData[10, 1];
            UsbPorts.S4_Path = responseData[11, 1];
        }

        /// <summary>
        /// NetInterface is sent to choose which interface to report and is then overwritten with
        /// the name the device returns.
        /// </summary>
        public void ReadNetwork(ref TJsonNetWorkConfig NetConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetNetWork);

            // The interface name is the only parameter sent.
            telegramData[0] = NetConfig.NetInterface;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // On a failed send all five fields keep the caller's values, including the
            // NetInterface that was sent.
            if (DevStatus != returnCodes.eSuccess) return;

            NetConfig.NetInterface = responseData[0, 1];
            // A DHCP value other than the .NET "True" or "False" spellings, case ignored, reads as
            // false.
            if (!bool.TryParse(responseData[1, 1], out NetConfig.DHCP)) NetConfig.DHCP = false;
            // Addresses stay as the device's text; nothing here checks that they are valid IP
            // addresses.
            NetConfig.IPAddress = responseData[2, 1];
            NetConfig.NetMask = responseData[3, 1];
            NetConfig.Gateway = responseData[4, 1];
        }

        /// <summary>
        /// NetInterface is not among the four parameters; only the DHCP flag and the three address
        /// strings are sent.
        /// </summary>
        public bool WriteNetWork(TJsonNetWorkConfig NetConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteNetWork);

            // bool.ToString gives "True" or "False", the spellings that ReadNetwork's
            // bool.TryParse reads back.
            telegramData[0] = NetConfig.DHCP.ToString();
            telegramData[1] = NetConfig.IPAddress;
            telegramData[2] = NetConfig.NetMask;
            telegramData[3] = NetConfig.Gateway;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;

            return responseData[0, 1] == "NetworkConfig";

           
        }

        /// <summary>
        /// Rows: 0 select, 1 wires and 2 type for input 1, 3 wires and 4 type for input 2. Wire
        /// counts that do not parse become -1.
        /// </summary>
        public void ReadSIBRtdConfig(ref TJsonSIBRtdConfig SIBRtdConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSibRTDPort);

            // Select is the only parameter, and the reply echoes a selector in row 0.
            telegramData[0] = SIBRtdConfig.Select.ToString();


            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;

            // Select is overwritten with the reply's value, or -1 when row 0 is not an integer, so
            // after the call the struct describes what the device returned.
            if(!Int32.TryParse(responseData[0, 1],out SIBRtdConfig.Select)) SIBRtdConfig.Select = -1;
            SIBRtdConfig.SensorType2 = responseData[4, 1];
            // Example: a reply of "4" gives Wires1 = 4, while "four" or an empty value gives -1.
            if (!Int32.TryParse(responseData[1, 1], out SIBRtdConfig.Wires1)) SIBRtdConfig.Wires1 = -1;
            SIBRtdConfig.SensorType1 = responseData[2, 1];
            if (!Int32.TryParse(responseData[3, 1], out SIBRtdConfig.Wires2)) SIBRtdConfig.Wires2 = -1;
            SIBRtdConfig.SensorType2 = responseData[4, 1];

        }

        /// <summary>
        /// Five parameters in the reply's row order: selector, then wire count and sensor type for
        /// each input. A -1 left by a failed read would be sent as "-1".
        /// </summary>
        public bool WriteSIBRtdConfig(TJsonSIBRtdConfig SIBRtdConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibRTDPort);

            telegramData[0] = SIBRtdConfig.Select.ToString();
            telegramData[1] = SIBRtdConfig.Wires1.ToString();
            telegramData[2] = SIBRtdConfig.SensorType1;
            telegramData[3] = SIBRtdConfig.Wires2.ToString();
            telegramData[4] = SIBRtdConfig.SensorType2;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;

            return responseData[0, 1] == "SibRTDPort";
        }

        /// <summary>
        /// Each input uses four rows, compensation mode, manual temperature, unit and sensor type,
        /// after the select row; input 2 starts at row 5.
        /// </summary>
        public void ReadSIBTCConfig(ref TJsonSIBTCConfig SIBTCConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSibTCPort);

            telegramData[0] = SIBTCConfig.Select.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;

            // Select and the two manual temperatures fall back to sentinels; the mode, unit and
            // type rows are plain text copies.
            if (!Int32.TryParse(responseData[0, 1], out SIBTCConfig.Select)) SIBTCConfig.Select = -1;
            SIBTCConfig.CompensationMode1 = responseData[1, 1];
            // The manual temperature uses double.TryParse with the current culture, unlike the
            // invariant parses in the live readings, so its result depends on the PC's regional
            // settings.
            if (!Double.TryParse(responseData[2, 1], out SIBTCConfig.ManualTemp1)) SIBTCConfig.ManualTemp1 = InvalidFloat;

            SIBTCConfig.TUnit1 = responseData[3, 1];

            SIBTCConfig.SensorType1 = responseData[4, 1];
            // Input 2's block, rows 5 to 8, has the same order as input 1's, rows 1 to 4.
            SIBTCConfig.CompensationMode2 = responseData[5, 1];
            if(!Double.TryParse(responseData[6, 1],out SIBTCConfig.ManualTemp2)) SIBTCConfig.ManualTemp2 = InvalidFloat;
            SIBTCConfig.TUnit2 = responseData[7,1];
            SIBTCConfig.SensorType2 = responseData[8, 1];
        }






        /// <summary>
        /// Nine parameters in the same order as the reply rows ReadSIBTCConfig reads: selector,
        /// then mode, manual temperature, unit and type for each input.
        /// </summary>
        public bool WriteSIBTCConfig(TJsonSIBTCConfig SIBTCConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibTCPort);

            telegramData[0] = SIBTCConfig.Select.ToString();
            telegramData[1] = SIBTCConfig.CompensationMode1;
            // ManualTemp1 and ManualTemp2 are formatted with the current culture.
            telegramData[2] = SIBTCConfig.ManualTemp1.ToString();
            telegramData[3] = SIBTCConfig.TUnit1;
            telegramData[4] = SIBTCConfig.SensorType1;
            telegramData[5] = SIBTCConfig.CompensationMode2;
            telegramData[6] = SIBTCConfig.ManualTemp2.ToString();
            telegramData[7] = SIBTCConfig.TUnit2;
            telegramData[8] = SIBTCConfig.SensorType2;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;

            return responseData[0, 1] == "SibTCPort";
        }

        /// <summary>
        /// Rows for each input: low and high temperature, unit, low and high input. Voltage inputs
        /// never report loop power, so both flags are forced to false.
        /// </summary>
        public void ReadSIBVoltConfig(ref TJsonSIBScalingConfig SIBVoltConfig)
        {
            // Select is the only parameter sent.
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSibVoltPort);

            telegramData[0] = SIBVoltConfig.Select.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;
            // Select is replaced by the device's selector from row 0, or -1 when that is not an
            // integer, as in the other SIB reads.
            if (!Int32.TryParse(responseData[0, 1], out SIBVoltConfig.Select)) SIBVoltConfig.Select = -1;
            // Temperatures and input limits use double.TryParse with the current culture and fall
            // back to InvalidFloat; only the two unit rows are copied as text.
            if (!Double.TryParse(responseData[1, 1], out SIBVoltConfig.TemperatureLow1)) SIBVoltConfig.TemperatureLow1 = InvalidFloat;
            if (!Double.TryParse(responseData[2, 1], out SIBVoltConfig.TemperatureHigh1)) SIBVoltConfig.TemperatureHigh1 = InvalidFloat;

            SIBVoltConfig.TUnit1 = responseData[3, 1];

            if (!Double.TryParse(responseData[4, 1], out SIBVoltConfig.InputLow1)) SIBVoltConfig.InputLow1 = InvalidFloat;
            if (!Double.TryParse(responseData[5, 1], out SIBVoltConfig.InputHigh1)) SIBVoltConfig.InputHigh1 = InvalidFloat;
            // Input 2's block starts at row 6, five rows after input 1's at row 1: low and high
            // temperature, unit, then low and high input.
            if (!Double.TryParse(responseData[6, 1], out SIBVoltConfig.TemperatureLow2)) SIBVoltConfig.TemperatureLow2 = InvalidFloat;
            if (!Double.TryParse(responseData[7, 1], out SIBVoltConfig.TemperatureHigh2)) SIBVoltConfig.TemperatureHigh2 = InvalidFloat;
            SIBVoltConfig.TUnit2 = responseData[8,1];
            if (!Double.TryParse(responseData[9, 1], out SIBVoltConfig.InputLow2)) SIBVoltConfig.InputLow2 = InvalidFloat;
            // Row 10 is the last one read, so the reply needs eleven rows.
            if (!Double.TryParse(responseData[10, 1], out SIBVoltConfig.InputHigh2)) SIBVoltConfig.InputHigh2 = InvalidFloat;


            SIBVoltConfig.LoopPower1 = false;
            SIBVoltConfig.LoopPower2 = false;

        }

        /// <summary>
        /// Units are sent next to every value, so the packet carries 17 fields; the input unit is
        /// always "V".
        /// </summary>
        public bool WriteSIBVoltConfig(TJsonSIBScalingConfig SIBVoltConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibVoltPort);

            // Each value is followed by its unit, so the temperature unit is sent twice per input
            // and "V" twice per input. TUnit1 fills positions 2 and 4.
            telegramData[0] = SIBVoltConfig.Select.ToString();
            telegramData[1] = SIBVoltConfig.TemperatureLow1.ToString();
            telegramData[2] = SIBVoltConfig.TUnit1;
            telegramData[3] = SIBVoltConfig.TemperatureHigh1.ToString();
            telegramData[4] = SIBVoltConfig.TUnit1;
            telegramData[5] = SIBVoltConfig.InputLow1.ToString();
            // The input unit is fixed text, whatever the caller's struct holds.
            telegramData[6] = "V";
            telegramData[7] = SIBVoltConfig.InputHigh1.ToString();
            telegramData[8] = "V";
            // Input 2 starts at position 9, eight positions after input 1's first value at
            // position 1.
            telegramData[9] = SIBVoltConfig.TemperatureLow2.ToString();
            telegramData[10] = SIBVoltConfig.TUnit2;
            telegramData[11] = SIBVoltConfig.TemperatureHigh2.ToString();
            telegramData[12] = SIBVoltConfig.TUnit2;
            telegramData[13] = SIBVoltConfig.InputLow2.ToString();
            telegramData[14] = "V";
            telegramData[15] = SIBVoltConfig.InputHigh2.ToString();
            telegramData[16] = "V";

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "SibVoltagePort";
        }

        /// <summary>
        /// Int32.Parse throws on an empty or non-numeric reply, and the exception reaches the
        /// caller; the same holds for the other single-integer reads below.
        /// </summary>
        public int ReadStirrerSpeed()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetStirrer);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // InvalidInt marks a failed send.
            if (DevStatus != returnCodes.eSuccess) return InvalidInt;
            // Int32.Parse accepts surrounding spaces and a leading sign in the current culture.
            // "1200" gives 1200, while "1200.0" throws FormatException.
            return Int32.Parse(responseData[0, 1]);

        }


        /// <summary>
        /// The speed is sent as its decimal text. No range check is made here, so limits are left
        /// to the device, whose echo "StirrerSpeed" is the only success test.
        /// </summary>
        public bool WriteStirrerSpeed(int speed)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteStirrer);

            telegramData[0] = speed.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "StirrerSpeed";
        }

        public int ReadMainsFrequency()
        {
            // No parameters are filled; the reply's first value is the frequency.
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetMainsFreq);


            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return InvalidInt;

            // Example: a reply of "60" returns 60, and a failed send returns -9999.
            return Int32.Parse(responseData[0, 1]);
        }

        /// <summary>
        /// The second argument is sent as a separate field after the value; the reply echo confirms
        /// the device accepted the pair.
        /// </summary>
        public bool WriteMainsFrequency(int Freq, int code)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteMainsFreq);

            // Freq and code are sent as decimal text, in that order.
            telegramData[0] = Freq.ToString();
            telegramData[1] = code.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "MainsFrequency";
        }


        public int ReadOptionsCode()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetOptionsCode);


            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return InvalidInt;

            // Same pattern as ReadStirrerSpeed: InvalidInt on a failed send, Int32.Parse
            // otherwise.
            return Int32.Parse(responseData[0, 1]);
        }

        /// <summary>
        /// The options value and the code go out as two decimal strings, and success is the
        /// "OptionsCode" echo.
        /// </summary>
        public bool WriteOptionsCode(int options, int code)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteOptionsCode);

            telegramData[0] = options.ToString();
            telegramData[1] = code.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "OptionsCode";
        }

        public int ReadSensorProtection()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSensorProtection);


            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return InvalidInt;

            return Int32.Parse(responseData[0, 1]);
        }

        /// <summary>
        /// SensProt is sent first and code second, the same two-field layout as the mains-frequency
        /// and options writes.
        /// </summary>
        public bool WriteSensorProtection(int SensProt, int code)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSensorProtection);

            telegramData[0] = SensProt.ToString();
            telegramData[1] = code.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "SensorProtection";
        }

        public int ReadCountryCode()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetCountryCode);


            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return InvalidInt;

            return Int32.Parse(responseData[0, 1]);
        }

        /// <summary>
        /// lang is sent as the first field and code as the second; the expected echo is
        /// "CountryCode".
        /// </summary>
        public bool WriteCountryCode(int lang, int code)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteCountryCode);

            telegramData[0] = lang.ToString();
            telegramData[1] = code.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "CountryCode";
        }

        /// <summary>
        /// Returns the volume as reported, or InvalidInt after a failed send.
        /// </summary>
        public int ReadVolume()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetVolume);


            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return InvalidInt;
            return Int32.Parse(responseData[0, 1]);
        }

        /// <summary>
        /// The single field carries the value passed in speed.
        /// </summary>
        public bool WriteVolume(int speed)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteVolume);

            telegramData[0] = speed.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "Volume";
        }

        /// <summary>
        /// The tone text goes out unchanged as the only parameter.
        /// </summary>
        public bool WriteTone(string tone)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteTone);
            telegramData[0] = tone;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "Tone";

        }

        /// <summary>
        /// Values are kept as text. Success means only that the first reply value is non-empty.
        /// </summary>
        public bool ReadFactoryDefaults(ref TJSONFactoryMinMax JSONFactoryMinMax)
        {

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.ReadFactoryMinMaxTemperature);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            // Row 1 holds the single unit, between the two values, so both limits share it. The
            // values stay as text because the struct keeps strings.
            JSONFactoryMinMax.FactoryMinSetTemp = responseData[0, 1];
            JSONFactoryMinMax.FactorySetUnit = responseData[1, 1];
            JSONFactoryMinMax.FactoryMaxSetTemp = responseData[2, 1];

            // A null in row 0 also counts as success, since only the empty string is tested.
            return responseData[0, 1] != "";
        }

        /// <summary>
        /// Returns false after a failed send, the same value as silent mode being off.
        /// </summary>
        public bool ReadSilentMode()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSilentMode);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            // Boolean.Parse accepts only "True" or "False", case ignored; any other reply throws
            // to the caller.
            return Boolean.Parse(responseData[0, 1]);
        }

        public bool ActivateSilent(bool On)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSilentMode);
            // bool.ToString sends "True" or "False".
            telegramData[0] = On.ToString();
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "SilentMode";
        }

        /// <summary>
        /// Same row layout as the voltage read plus a loop-power flag after each input's values, so
        /// input 2 starts at row 7 instead of 6.
        /// </summary>
        public void ReadSIBmAConfig(ref TJsonSIBScalingConfig SIBmAConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSibCurrentPort);

            telegramData[0] = SIBmAConfig.Select.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;
            // Select is overwritten with the reply's selector, or -1 when row 0 is not an integer.
            if (!Int32.TryParse(responseData[0, 1], out SIBmAConfig.Select)) SIBmAConfig.Select = -1;
            if (!Double.TryParse(responseData[1, 1], out SIBmAConfig.TemperatureLow1)) SIBmAConfig.TemperatureLow1 = InvalidFloat;
            if (!Double.TryParse(responseData[2, 1], out SIBmAConfig.TemperatureHigh1)) SIBmAConfig.TemperatureHigh1 = InvalidFloat;
            SIBmAConfig.TUnit1 = responseData[3, 1];
            if (!Double.TryParse(responseData[4, 1], out SIBmAConfig.InputLow1)) SIBmAConfig.InputLow1 = InvalidFloat;
            if (!Double.TryParse(responseData[5, 1], out SIBmAConfig.InputHigh1)) SIBmAConfig.InputHigh1 = InvalidFloat;
            // Boolean.Parse throws on anything but "True" or "False". The exception reaches the
            // caller after input 1's values were written; ReadSibPortsConfig catches it and
            // returns false.
            SIBmAConfig.LoopPower1 = Boolean.Parse(responseData[6, 1]);
            // Input 2 starts at row 7 because row 6 holds input 1's loop-power flag.
            if (!Double.TryParse(responseData[7, 1], out SIBmAConfig.TemperatureLow2)) SIBmAConfig.TemperatureLow2 = InvalidFloat;
            if (!Double.TryParse(responseData[8, 1], out SIBmAConfig.TemperatureHigh2)) SIBmAConfig.TemperatureHigh2 = InvalidFloat;
            SIBmAConfig.TUnit2 = responseData[9,1];
            if (!Double.TryParse(responseData[10, 1], out SIBmAConfig.InputLow2)) SIBmAConfig.InputLow2 = InvalidFloat;
            if (!Double.TryParse(responseData[11, 1], out SIBmAConfig.InputHigh2)) SIBmAConfig.InputHigh2 = InvalidFloat;
            // Row 12 is the last one read, so the reply needs thirteen rows.
            SIBmAConfig.LoopPower2 = Boolean.Parse(responseData[12, 1]);

        }

        /// <summary>
        /// Current inputs carry a loop-power field, so the packet is 19 fields and each input block
        /// is one field longer than in WriteSIBVoltConfig.
        /// </summary>
        public bool WriteSIBmAConfig(TJsonSIBScalingConfig SIBmAConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibCurrentPort);

            telegramData[0] = SIBmAConfig.Select.ToString();
            telegramData[1] = SIBmAConfig.TemperatureLow1.ToString();
            telegramData[2] = SIBmAConfig.TUnit1;
            telegramData[3] = SIBmAConfig.TemperatureHigh1.ToString();
            telegramData[4] = SIBmAConfig.TUnit1;
            telegramData[5] = SIBmAConfig.InputLow1.ToString();
            // The input unit for current is the fixed text "mA", placed after each input limit in
            // the same way "V" is in the voltage write.
            telegramData[6] = "mA";
            telegramData[7] = SIBmAConfig.InputHigh1.ToString();
            telegramData[8] = "mA";
            // LoopPower1 goes out as "True" or "False" after input 1's values, which is why input
            // 2 starts at position 10.
            telegramData[9] = SIBmAConfig.LoopPower1.ToString();
            telegramData[10] = SIBmAConfig.TemperatureLow2.ToString();
            telegramData[11] = SIBmAConfig.TUnit2;
            telegramData[12] = SIBmAConfig.TemperatureHigh2.ToString();
            telegramData[13] = SIBmAConfig.TUnit2;
            telegramData[14] = SIBmAConfig.InputLow2.ToString();
            telegramData[15] = "mA";
            telegramData[16] = SIBmAConfig.InputHigh2.ToString();
            telegramData[17] = "mA";
            telegramData[18] = SIBmAConfig.LoopPower2.ToString();

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "SibCurrentPort";
        }

        public string ReadTempUnit()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetTempUnit);

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            // An empty string marks a failed send; otherwise the unit text is returned exactly as
            // the device sent it.
            if (DevStatus != returnCodes.eSuccess) return string.Empty;
            return retTelegram[0, 1];
        }

        /// <summary>
        /// tUnit goes out unchanged, and the expected echo is "Unit".
        /// </summary>
        public bool WriteTempUnit(string tUnit)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteTempUnit);
            telegramData[0] = tUnit;

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;
            return retTelegram[0, 1] == "Unit";
        }

        /// <summary>
        /// MinTempVal is preset before the send so a throw during setup or send leaves the sentinel
        /// in place.
        /// </summary>
        public void ReadUserMinMaxTemp(ref TJsonUserMinMax UserMinMax)
        {
            UserMinMax.MinTempVal = InvalidFloat;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetUserMinMaxTemp);

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            // A failed parse writes 0 through the out parameter, so the preset sentinel survives
            // only a failed send; a bad reply value gives 0.
            Double.TryParse(retTelegram[0, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out UserMinMax.MinTempVal);
            UserMinMax.TUnit = retTelegram[1, 1];
            // MaxTempVal is not preset, so a failed send leaves the caller's value, while a bad
            // reply value gives 0.
            Double.TryParse(retTelegram[2, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out UserMinMax.MaxTempVal);
        }

        /// <summary>
        /// The single TUnit is sent after both values, since the device takes a unit per value.
        /// </summary>
        public bool WriteUserMinMaxTemp(TJsonUserMinMax UserMinMax)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteUserMinMaxTemp);

            // Four parameters: min value, unit, max value, unit. The values are formatted with the
            // current culture.
            telegramData[0] = UserMinMax.MinTempVal.ToString();
            telegramData[1] = UserMinMax.TUnit;
            telegramData[2] = UserMinMax.MaxTempVal.ToString();
            telegramData[3] = UserMinMax.TUnit;

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;
            return retTelegram[0, 1] == "UserMinMaxSetTemperature";
        }

        public void ReadSlopeRate(ref TJsonSlope SlopeData)
        {
            // Preset so that a failed send leaves the sentinel; a bad reply value still overwrites
            // it with 0 through TryParse.
            SlopeData.SlopeRate = InvalidFloat;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSlopeRate);

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            Double.TryParse(retTelegram[0, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out SlopeData.SlopeRate);

            SlopeData.TUnit = retTelegram[1, 1];
            // Boolean.Parse throws on any value other than "True" or "False".
            SlopeData.MaxSpeed = Boolean.Parse(retTelegram[2, 1]);
        }

        public bool WriteSlopeRate(TJsonSlope SlopeData)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSlopeRate);

            // SlopeRate is formatted with the current culture and MaxSpeed as "True" or "False".
            telegramData[0] = SlopeData.SlopeRate.ToString();
            telegramData[1] = SlopeData.TUnit;
            telegramData[2] = SlopeData.MaxSpeed.ToString();

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;
            return retTelegram[0, 1] == "SlopeRate";
        }

        /// <summary>
        /// A null reply keeps IRefExtendTime at InvalidInt as the marker that nothing was read.
        /// Rows 5, 8 and 12 hold the unit after each tolerance and are skipped; the shared TUnit
        /// comes from row 2.
        /// </summary>
        public void ReadStability(ref TJsonStability StabData)
        {
            StabData.IRefExtendTime = InvalidInt;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetStabilitySetup);

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            // A success status with a null table takes the else branch, so IRefExtendTime stays
            // InvalidInt.
            if (retTelegram != null)
            {
                // Int32.Parse throws on a non-numeric value. If row 0 is bad, the exception leaves
                // IRefExtendTime at InvalidInt and reaches the caller.
                StabData.IRefExtendTime = Int32.Parse(retTelegram[0, 1]);
                Double.TryParse(retTelegram[1, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out StabData.XRefTolerance);
                StabData.TUnit = retTelegram[2, 1];
                // Rows 3, 9 and 13 are required-seconds counts parsed with Int32.Parse, and the
                // three enabled flags use Boolean.Parse; both throw to the caller on bad text,
                // while the tolerances fall back to 0 through TryParse.
                StabData.XRefReqSeconds = Int32.Parse(retTelegram[3, 1]);
                Double.TryParse(retTelegram[4, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out StabData.XDiffTolerance);
                // XDiffEnabled is at row 6 because row 5 holds the unit after the XDIFF tolerance.
                StabData.XDiffEnabled = Boolean.Parse(retTelegram[6, 1]);
                Double.TryParse(retTelegram[7, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out StabData.Sensor1Tolerance);
                StabData.Sensor1ReqSeconds = Int32.Parse(retTelegram[9, 1]);
                StabData.Sensor1Enabled = Boolean.Parse(retTelegram[10, 1]);
                Double.TryParse(retTelegram[11, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out StabData.Sensor2Tolerance);
                StabData.Sensor2ReqSeconds = Int32.Parse(retTelegram[13, 1]);
                StabData.Sensor2Enabled = Boolean.Parse(retTelegram[14, 1]);
            }
            else
                StabData.IRefExtendTime = InvalidInt;
        }

        /// <summary>
        /// One TUnit is repeated after every tolerance value, so all four tolerances must be given
        /// in the same unit.
        /// </summary>
        public bool WriteStability(TJsonStability StabData)
        {
            // The parameter list must have fifteen positions, 0 to 14.
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteStabilitySetup);

            // The fifteen fields follow the same order as the reply rows ReadStability reads, with
            // TUnit written into each unit position: 2, 5, 8 and 12.
            telegramData[0] = StabData.IRefExtendTime.ToString();
            telegramData[1] = StabData.XRefTolerance.ToString();
            telegramData[2] = StabData.TUnit;
            telegramData[3] = StabData.XRefReqSeconds.ToString();
            telegramData[4] = StabData.XDiffTolerance.ToString();
            telegramData[5] = StabData.TUnit;
            telegramData[6] = StabData.XDiffEnabled.ToString();
            telegramData[7] = StabData.Sensor1Tolerance.ToString();
            telegramData[8] = StabData.TUnit;
            telegramData[9] = StabData.Sensor1ReqSeconds.ToString();
            telegramData[10] = StabData.Sensor1Enabled.ToString();
            telegramData[11] = StabData.Sensor2Tolerance.ToString();
            telegramData[12] = StabData.TUnit;
            telegramData[13] = StabData.Sensor2ReqSeconds.ToString();
            telegramData[14] = StabData.Sensor2Enabled.ToString();

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;
            return retTelegram[0, 1] == "StabilitySetup";

        }

        /// <summary>
        /// select picks which channel is asked for: 0 READ, 1 TRUE, 2 SENSOR1, 3 SENSOR2, 4 XDIFF.
        /// Any other value only clears Name and returns without sending, so an empty Name tells the
        /// caller nothing was read.
        /// </summary>
        public void LiveSensors(ref TJsonLiveSensorDataInfo livesensorData, byte select)
        {
            // Set up before the selector is checked, so even an unknown selector replaces the
            // shared telegram state.
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.LiveSensors);

            switch (select)
            {
                case 0:
                    telegramData[0] = "READ";
                    break;
                case 1:
                    telegramData[0] = "TRUE";
                    break;
                case 2:
                    telegramData[0] = "SENSOR1";
                    break;
                case 3:
                    telegramData[0] = "SENSOR2";
                    break;
                case 4:
                    telegramData[0] = "XDIFF";
                    break;
                default:
                    livesensorData.Name = "";
                    return;

            }

            string[,] retTelegram;
            // The reply goes into a local table, leaving responseData untouched.
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            // The device returns the full readings table whatever channel is asked for, in the
            // layout LiveSensorsAll reads; row 69 holds the set-temperature decimals and each case
            // reads its own block of rows.
            if (!Int32.TryParse(retTelegram[69, 1], out livesensorData.SetTempDecimals)) livesensorData.SetTempDecimals = 0;
            // Row 69 was read first, so every channel needs the full 70-row reply, even READ,
            // whose own block ends at row 18.
            switch (select)
            {
                // READ and TRUE share rows 15 to 18 for stability data; only TRUE has a
                // set-follows flag.
                case 0:
                    // READ's block is rows 0 to 7 plus the stability rows 15 to 18. Boolean.Parse
                    // on row 1 throws to the caller on anything but "True" or "False".
                    livesensorData.Name = retTelegram[0, 1];
                    livesensorData.CnvrtToTemp = Boolean.Parse(retTelegram[1, 1]);
                    livesensorData.InputType = retTelegram[2, 1];
                    Double.TryParse(retTelegram[3, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.InputValue);
                    livesensorData.InputUnit = retTelegram[4, 1];
                    Double.TryParse(retTelegram[5, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.TempValue);
                    livesensorData.TempUnit = retTelegram[6, 1];
                    if (!Int32.TryParse(retTelegram[7, 1], out livesensorData.Decimals)) livesensorData.Decimals = 0;
                    Double.TryParse(retTelegram[15, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.StabTol);
                    livesensorData.TolUnit = retTelegram[16, 1];
                    if (!Int32.TryParse(retTelegram[17, 1], out livesensorData.ReqTimeToStab)) livesensorData.ReqTimeToStab = InvalidInt;
                    if (!Int32.TryParse(retTelegram[18, 1], out livesensorData.TimeElapsed)) livesensorData.TimeElapsed = InvalidInt;

                    // READ has no cold-junction rows, so both values are zeroed rather than left
                    // over from an earlier call for a sensor channel.
                    livesensorData.CJCInputValue = 0;
                    livesensorData.CJCTemperature = 0;
                    livesensorData.SetFollows = false;
                    break;
                case 1:
                    // TRUE's block is rows 8 to 20: text and values at 8 to 14, stability at 15 to
                    // 18, its own decimals at 19 and the set-follows flag at 20.
                    livesensorData.Name = retTelegram[8, 1];
                    livesensorData.CnvrtToTemp = Boolean.Parse(retTelegram[9, 1]);
                    livesensorData.InputType = retTelegram[10, 1];
                    Double.TryParse(retTelegram[11, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.InputValue);
                    livesensorData.InputUnit = retTelegram[12, 1];
                    Double.TryParse(retTelegram[13, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.TempValue);
                    livesensorData.TempUnit = retTelegram[14, 1];
                    Double.TryParse(retTelegram[15, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.StabTol);
                    livesensorData.TolUnit = retTelegram[16, 1];
                    if(!Int32.TryParse(retTelegram[17, 1],out livesensorData.ReqTimeToStab)) livesensorData.ReqTimeToStab = InvalidInt;
                    if (!Int32.TryParse(retTelegram[18, 1], out livesensorData.TimeElapsed)) livesensorData.TimeElapsed = InvalidInt;
                    if (!Int32.TryParse(retTelegram[19, 1], out livesensorData.Decimals)) livesensorData.Decimals = 0;
                    if (!Boolean.TryParse(retTelegram[20, 1], out livesensorData.SetFollows)) livesensorData.SetFollows = false;

                    livesensorData.CJCInputValue = 0;
                    livesensorData.CJCTemperature = 0;
                    break;
                // Sensor channels carry cold-junction values at rows 29 and 31 with units in the
                // rows between, which is why the row numbers step by two.
                case 2:
                    livesensorData.Name = retTelegram[21, 1];
                    // Row 38, the last row of the SENSOR1 block, is the switch state; only the
                    // exact text "Closed" gives true.
                    livesensorData.SwState = (retTelegram[38, 1] == "Closed");
                    livesensorData.CnvrtToTemp = Boolean.Parse(retTelegram[22, 1]);
                    livesensorData.InputType = retTelegram[23, 1];
                    Double.TryParse(retTelegram[24, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.InputValue);
                    livesensorData.InputUnit = retTelegram[25, 1];
                    Double.TryParse(retTelegram[26, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.TempValue);
                    livesensorData.TempUnit = retTelegram[27, 1];
                    Double.TryParse(retTelegram[29, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.CJCInputValue);
                    Double.TryParse(retTelegram[31, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.CJCTemperature);
                    Double.TryParse(retTelegram[33, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.StabTol);
                    livesensorData.TolUnit = retTelegram[34, 1];
                    if (!Int32.TryParse(retTelegram[35, 1], out livesensorData.ReqTimeToStab)) livesensorData.ReqTimeToStab = InvalidInt;
                    if (!Int32.TryParse(retTelegram[36, 1], out livesensorData.TimeElapsed)) livesensorData.TimeElapsed = InvalidInt;
                    if (!Int32.TryParse(retTelegram[37, 1], out livesensorData.Decimals)) livesensorData.Decimals = 0;
                    break;
                case 3:
                    // SENSOR2's block, rows 39 to 56, is SENSOR1's layout shifted by 18 rows.
                    livesensorData.Name = retTelegram[39, 1];
                    livesensorData.SwState = (retTelegram[56, 1] == "Closed");
                    livesensorData.CnvrtToTemp = Boolean.Parse(retTelegram[40, 1]);
                    livesensorData.InputType = retTelegram[41, 1];
                    Double.TryParse(retTelegram[42, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.InputValue);
                    livesensorData.InputUnit = retTelegram[43, 1];
                    Double.TryParse(retTelegram[44, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.TempValue);
                    livesensorData.TempUnit = retTelegram[45, 1];
                    Double.TryParse(retTelegram[47, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.CJCInputValue);
                    Double.TryParse(retTelegram[49, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.CJCTemperature);
                    Double.TryParse(retTelegram[51, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.StabTol);
                    livesensorData.TolUnit = retTelegram[52, 1];
                    if (!Int32.TryParse(retTelegram[53, 1], out livesensorData.ReqTimeToStab)) livesensorData.ReqTimeToStab = InvalidInt;
                    if (!Int32.TryParse(retTelegram[54, 1], out livesensorData.TimeElapsed)) livesensorData.TimeElapsed = InvalidInt;
                    if (!Int32.TryParse(retTelegram[55, 1], out livesensorData.Decimals)) livesensorData.Decimals = 0;
                    break;
                case 4:
                    // XDIFF's block is rows 57 to 68, laid out like READ's but with its own
                    // stability rows 64 to 67 and decimals at row 68.
                    livesensorData.Name = retTelegram[57, 1];
                    livesensorData.CnvrtToTemp = Boolean.Parse(retTelegram[58, 1]);
                    livesensorData.InputType = retTelegram[59, 1];
                    Double.TryParse(retTelegram[60, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.InputValue);
                    livesensorData.InputUnit = retTelegram[61, 1];
                    Double.TryParse(retTelegram[62, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.TempValue);
                    livesensorData.TempUnit = retTelegram[63, 1];
                    Double.TryParse(retTelegram[64, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.StabTol);
                    livesensorData.TolUnit = retTelegram[65, 1];
                    if (!Int32.TryParse(retTelegram[66, 1], out livesensorData.ReqTimeToStab)) livesensorData.ReqTimeToStab = InvalidInt;
                    if (!Int32.TryParse(retTelegram[67, 1], out livesensorData.TimeElapsed)) livesensorData.TimeElapsed = InvalidInt;
                    if (!Int32.TryParse(retTelegram[68, 1], out livesensorData.Decimals)) livesensorData.Decimals = 0;

                    // XDIFF has no cold-junction rows, so both values are zeroed.
                    livesensorData.CJCInputValue = 0;
                    livesensorData.CJCTemperature = 0;
                    break;
            }
        }

        /// <summary>
        /// Reads every channel from one ALL reply, in the same rows as LiveSensors: each sensor
        /// block ends with its switch-state row, and the decimals row is 69.
        /// </summary>
        public void LiveSensorsAll(ref TJSonLiveSensorsData livesensorData)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.LiveSensors);
            // "ALL" is the only parameter, and one send fills all five channels.
            telegramData[0] = "ALL";

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            // Row 69 is read first, so a reply shorter than 70 rows throws
            // IndexOutOfRangeException before any channel is written.
            if (!Int32.TryParse(retTelegram[69,1], out livesensorData.SetTempDecimals)) livesensorData.SetTempDecimals = 0;

            livesensorData.Read.Name = retTelegram[0, 1];
            // Boolean.Parse throws on a bad flag, and the exception reaches the caller with the
            // channels before it already filled; the numeric fields use TryParse and do not throw.
            livesensorData.Read.CnvrtToTemp = Boolean.Parse(retTelegram[1, 1]);
            livesensorData.Read.InputType = retTelegram[2, 1];
            Double.TryParse(retTelegram[3, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Read.InputValue);
            livesensorData.Read.InputUnit = retTelegram[4, 1];
            Double.TryParse(retTelegram[5, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Read.TempValue);
            livesensorData.Read.TempUnit = retTelegram[6, 1];
            if (!Int32.TryParse(retTelegram[7, 1], out livesensorData.Read.Decimals)) livesensorData.Read.Decimals = 0;
            // READ and TRUE take their stability values from the same rows 15 to 18, so both
            // channels report the same tolerance and timing.
            Double.TryParse(retTelegram[15, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Read.StabTol);
            livesensorData.Read.TolUnit = retTelegram[16, 1];
            if (!Int32.TryParse(retTelegram[17, 1], out livesensorData.Read.ReqTimeToStab)) livesensorData.Read.ReqTimeToStab = InvalidInt;
            if (!Int32.TryParse(retTelegram[18, 1], out livesensorData.Read.TimeElapsed)) livesensorData.Read.TimeElapsed = InvalidInt;

            livesensorData.Read.CJCInputValue = 0;
            livesensorData.Read.CJCTemperature = 0;
            livesensorData.Read.SetFollows = false;

            // TRUE reads rows 8 to 20, as in case 1 of LiveSensors.
            livesensorData.True.Name = retTelegram[8, 1];
            livesensorData.True.CnvrtToTemp = Boolean.Parse(retTelegram[9, 1]);
            livesensorData.True.InputType = retTelegram[10, 1];
            Double.TryParse(retTelegram[11, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.True.InputValue);
            livesensorData.True.InputUnit = retTelegram[12, 1];
            Double.TryParse(retTelegram[13, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.True.TempValue);
            livesensorData.True.TempUnit = retTelegram[14, 1];
            Double.TryParse(retTelegram[15, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.True.StabTol);
            livesensorData.True.TolUnit = retTelegram[16, 1];
            if (!Int32.TryParse(retTelegram[17, 1], out livesensorData.True.ReqTimeToStab)) livesensorData.True.ReqTimeToStab = InvalidInt;
            if (!Int32.TryParse(retTelegram[18, 1], out livesensorData.True.TimeElapsed)) livesensorData.True.TimeElapsed = InvalidInt;
            if (!Int32.TryParse(retTelegram[19, 1], out livesensorData.True.Decimals)) livesensorData.True.Decimals = 0;
            if (!Boolean.TryParse(retTelegram[20, 1], out livesensorData.True.SetFollows)) livesensorData.True.SetFollows = false;

            livesensorData.True.CJCInputValue = 0;
            livesensorData.True.CJCTemperature = 0;

            // SENSOR1 reads rows 21 to 38. Rows 28, 30 and 32 are skipped, and its cold-junction
            // values come from rows 29 and 31.
            livesensorData.Sensor1.Name = retTelegram[21, 1];
            livesensorData.Sensor1.CnvrtToTemp = Boolean.Parse(retTelegram[22, 1]);
            livesensorData.Sensor1.InputType = retTelegram[23, 1];
            Double.TryParse(retTelegram[24, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor1.InputValue);
            livesensorData.Sensor1.InputUnit = retTelegram[25, 1];
            Double.TryParse(retTelegram[26, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor1.TempValue);
            livesensorData.Sensor1.TempUnit = retTelegram[27, 1];
            Double.TryParse(retTelegram[29, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor1.CJCInputValue);
            Double.TryParse(retTelegram[31, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor1.CJCTemperature);
            Double.TryParse(retTelegram[33, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor1.StabTol);
            livesensorData.Sensor1.TolUnit = retTelegram[34, 1];
            if (!Int32.TryParse(retTelegram[35, 1], out livesensorData.Sensor1.ReqTimeToStab)) livesensorData.Sensor1.ReqTimeToStab = InvalidInt;
            if (!Int32.TryParse(retTelegram[36, 1], out livesensorData.Sensor1.TimeElapsed)) livesensorData.Sensor1.TimeElapsed = InvalidInt;
            if (!Int32.TryParse(retTelegram[37, 1], out livesensorData.Sensor1.Decimals)) livesensorData.Sensor1.Decimals = 0;
            // Switch state is true only when the reply text is exactly "Closed".
            livesensorData.Sensor1.SwState = (retTelegram[38, 1] == "Closed");

            // SENSOR2 is the SENSOR1 layout shifted by 18: rows 39 to 56.
            livesensorData.Sensor2.Name = retTelegram[39, 1];
            livesensorData.Sensor2.CnvrtToTemp = Boolean.Parse(retTelegram[40, 1]);
            livesensorData.Sensor2.InputType = retTelegram[41, 1];
            Double.TryParse(retTelegram[42, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor2.InputValue);
            livesensorData.Sensor2.InputUnit = retTelegram[43, 1];
            Double.TryParse(retTelegram[44, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor2.TempValue);
            livesensorData.Sensor2.TempUnit = retTelegram[45, 1];
            Double.TryParse(retTelegram[47, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor2.CJCInputValue);
            Double.TryParse(retTelegram[49, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor2.CJCTemperature);
            Double.TryParse(retTelegram[51, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.Sensor2.StabTol);
            livesensorData.Sensor2.TolUnit = retTelegram[52, 1];
            if (!Int32.TryParse(retTelegram[53, 1], out livesensorData.Sensor2.ReqTimeToStab)) livesensorData.Sensor2.ReqTimeToStab = InvalidInt;
            if (!Int32.TryParse(retTelegram[54, 1], out livesensorData.Sensor2.TimeElapsed)) livesensorData.Sensor2.TimeElapsed = InvalidInt;
            if (!Int32.TryParse(retTelegram[55, 1], out livesensorData.Sensor2.Decimals)) livesensorData.Sensor2.Decimals = 0;
            livesensorData.Sensor2.SwState = (retTelegram[56, 1] == "Closed");

            // XDIFF reads rows 57 to 68 and has no cold-junction or switch values.
            livesensorData.XDiff.Name = retTelegram[57, 1];
            livesensorData.XDiff.CnvrtToTemp = Boolean.Parse(retTelegram[58, 1]);
            livesensorData.XDiff.InputType = retTelegram[59, 1];
            Double.TryParse(retTelegram[60, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.XDiff.InputValue);
            livesensorData.XDiff.InputUnit = retTelegram[61, 1];
            Double.TryParse(retTelegram[62, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.XDiff.TempValue);
            livesensorData.XDiff.TempUnit = retTelegram[63, 1];
            Double.TryParse(retTelegram[64, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out livesensorData.XDiff.StabTol);
            livesensorData.XDiff.TolUnit = retTelegram[65, 1];
            if (!Int32.TryParse(retTelegram[66, 1], out livesensorData.XDiff.ReqTimeToStab)) livesensorData.XDiff.ReqTimeToStab = InvalidInt;
            if (!Int32.TryParse(retTelegram[67, 1], out livesensorData.XDiff.TimeElapsed)) livesensorData.XDiff.TimeElapsed = InvalidInt;
            if (!Int32.TryParse(retTelegram[68, 1], out livesensorData.XDiff.Decimals)) livesensorData.XDiff.Decimals = 0;

            livesensorData.XDiff.CJCInputValue = 0;
            livesensorData.XDiff.CJCTemperature = 0;


        }

        /// <summary>
        /// Reads only the values needed for production calibration from the ALL reply, using the
        /// same row numbers as LiveSensorsAll.
        /// </summary>
        public void ProdCalLiveSensors(ref TJSONProdcalReadings ProdCalReadings)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.LiveSensors);
            // "ALL" is sent so that one reply carries the READ, TRUE and XDIFF values read below.
            telegramData[0] = "ALL";

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            // On a failed send every field keeps the caller's value.
            if (DevStatus != returnCodes.eSuccess) return;

            // Rows 3 and 5 are READ's input value and temperature in the LiveSensors layout,
            // stored here as IRefOhm and IRefTemp.
            Double.TryParse(retTelegram[3, 1],  NumberStyles.Any, CultureInfo.InvariantCulture, out ProdCalReadings.IRefOhm);
            Double.TryParse(retTelegram[5, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out ProdCalReadings.IRefTemp);

            // Rows 11 and 13 are TRUE's input value and temperature.
            Double.TryParse(retTelegram[11, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out ProdCalReadings.SFT_Ohm);
            Double.TryParse(retTelegram[13, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out ProdCalReadings.SFT_Temp);

            // Rows 60 and 62 are XDIFF's input value and temperature.
            Double.TryParse(retTelegram[60, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out ProdCalReadings.XDiffInput);
            Double.TryParse(retTelegram[62, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out ProdCalReadings.XDiffTemp);

            // Rows 17 and 18 are the timing rows shared by READ and TRUE. A bad value gives
            // InvalidInt here, while a bad reading above gives 0.
            if (!Int32.TryParse(retTelegram[17, 1], out ProdCalReadings.TimeRequired)) ProdCalReadings.TimeRequired = InvalidInt;
            if (!Int32.TryParse(retTelegram[18, 1], out ProdCalReadings.TimeElapsed)) ProdCalReadings.TimeElapsed = InvalidInt;


        }



        /// <summary>
        /// Uses the internal readings telegram, whose rows differ from the readings telegram; the
        /// empty parameter asks for all channels.
        /// </summary>
        public void GetReadings(ref TJSONReadings jSONReadings)
        {
            // The internal readings telegram uses the block layout ReadInternSensorData reads:
            // READ from row 0, TRUE from 11, SENSOR1 from 26, SENSOR2 from 48 and XDIFF from 70.
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.InternalReadings);
            // The empty parameter is set explicitly so the request does not go out with a null
            // selector.
            telegramData[0] = String.Empty;

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            // Row 5 is the raw input of the READ block and row 7 its temperature; row 10 is READ's
            // average temperature.
            Double.TryParse(retTelegram[5, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.IRefOhm);
            Double.TryParse(retTelegram[7, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.IRefTemp);
            Double.TryParse(retTelegram[10, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.AverageTemperature);
            // Rows 16 and 18 are the raw input and temperature of the TRUE block that starts at
            // row 11.
            Double.TryParse(retTelegram[16, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.SFT_Ohm);
            Double.TryParse(retTelegram[18, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.SFT_Temp);

            // Rows 23 and 24 are TRUE's required and elapsed times. These two TryParse calls have
            // no fallback, so a bad value gives 0 rather than InvalidInt.
            Int32.TryParse(retTelegram[23, 1], out jSONReadings.ReqTimeToStab);
            Int32.TryParse(retTelegram[24, 1], out jSONReadings.TimeElapsed);

            // Rows 75 and 77 are the raw input and temperature of the XDIFF block at row 70.
            Double.TryParse(retTelegram[75, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.XDiffInput);
            Double.TryParse(retTelegram[77, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.XDiffTemp);

            // The SENSOR1 block starts at row 26: raw input at 31, temperature at 33,
            // cold-junction raw value at 43 and cold-junction temperature at 45.
            Double.TryParse(retTelegram[31, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut1InputVal);
            Double.TryParse(retTelegram[33, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut1TempVal);
            Double.TryParse(retTelegram[43, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut1CJRawVal);
            Double.TryParse(retTelegram[45, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut1CJTempVal);
            // Row 47 is the row right after the SENSOR1 block, which ReadInternSensorData does not
            // read; only the exact text "Closed" gives true.
            jSONReadings.SwState = (retTelegram[47,1]== "Closed");

            // SENSOR2 is the SENSOR1 layout shifted by 22 rows: 53, 55, 65 and 67, with its switch
            // state at 69.
            Double.TryParse(retTelegram[53, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut2InputVal);
            Double.TryParse(retTelegram[55, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut2TempVal);
            Double.TryParse(retTelegram[65, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut2CJRawVal);
            Double.TryParse(retTelegram[67, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.Sut2CJTempVal);
            jSONReadings.SwState2 = (retTelegram[69, 1] == "Closed");

            // A caller that preset SetTemp to InvalidFloat skips the second request; any other
            // value triggers a set-temperature query. SetTemp is reset before the query so a
            // failed parse still leaves a defined value.
            if (jSONReadings.SetTemp != InvalidFloat)
            {
                jSONReadings.SetTemp = InvalidFloat;
                // This SetupTelegram replaces telegramData, so the readings request above must be
                // sent before it.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSetTemp);
                string[,] retTelegram2;
                // The set-temperature reply goes into a second local table, so the readings reply
                // above is not disturbed.
                returnCodes DevStatus2 = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram2);
                // A failed second send returns with SetTemp at InvalidFloat, so the next call with
                // the same struct skips this query unless the caller sets SetTemp to something
                // else first.
                if (DevStatus2 != returnCodes.eSuccess) return;
                // A bad value writes 0 through TryParse, overwriting the sentinel set above.
                Double.TryParse(retTelegram2[0, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out jSONReadings.SetTemp);
            }
            else
                jSONReadings.SetTemp = InvalidFloat;
        }

        /// <summary>
        /// Channel 0 to 7 picks the request text and the reply row where that channel's block
        /// starts. An unknown select returns before sending, leaving the struct untouched.
        /// </summary>
        public void ReadInternSensorData(ref TJsonInternReadData internalreadData, byte select)
        {
            // Prepared before the selector is examined, so even an unknown selector replaces the
            // shared telegram state.
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.InternalReadings);
            switch (select)
            {
                case 0:
                    telegramData[0] = "READ";
                    break;
                case 1:
                    telegramData[0] = "TRUE";
                    break;
                case 2:
                    telegramData[0] = "SENSOR1";
                    break;
                case 3:
                    telegramData[0] = "SENSOR2";
                    break;
                case 4:
                    telegramData[0] = "XDIFF";
                    break;
                case 5:
                    telegramData[0] = "TC1";
                    break;
                case 6:
                    telegramData[0] = "TC2";
                    break;
                case 7:
                    telegramData[0] = "CBAMBIENT";
                    break;
                default:
                    telegramData[0] = "READ";
                    return;

            }

            string[,] retTelegram;
            // Local reply table; responseData is left as it was.
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return;
            // The -1 is never used as an index, because every selector that gets this far matches
            // one case of the switch below.
            int index = -1;

            // Start rows of each channel's block. Example: TRUE starts at 11, right after READ's
            // eleven rows, which are the ten common fields plus the average. The two sensor blocks
            // are 22 rows apart while 21 rows are read from each; the unread last row is the
            // switch state that GetReadings takes from rows 47 and 69.
            switch (select)
            {
                case 0:
                    index = 0;
                    break;
                case 1:
                    index = 11;
                    break;
                case 2:
                    index = 26;
                    break;
                case 3:
                    index = 48;
                    break;
                case 4:
                    index = 70;
                    break;
                case 5:
                    index = 85;
                    break;
                case 6:
                    index = 95;
                    break;
                case 7:
                    index = 105;
                    break;
            }

            // All channels share the first ten fields in the same order, read by advancing index;
            // the optional groups below must keep this reading order because each one continues
            // from where the last stopped.
            internalreadData.Name = retTelegram[index++, 1];
            // Boolean.Parse throws on a bad conversion flag and the exception reaches the caller;
            // every other field in the block uses TryParse or a plain copy.
            internalreadData.CnvrtToTemp = Boolean.Parse(retTelegram[index++, 1]);
            internalreadData.InputType = retTelegram[index++, 1];
            // Raw and converted values use invariant parsing, and a bad value gives 0.
            Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.InputValue);
            internalreadData.InputUnit = retTelegram[index++, 1];
            Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.InputRaw);
            internalreadData.InputRawUnit = retTelegram[index++, 1];
            Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.TempValue);
            internalreadData.TempUnit = retTelegram[index++, 1];
            // Decimals is the tenth common field; after it index points at the first
            // channel-specific row.
            if (!Int32.TryParse(retTelegram[index++, 1], out internalreadData.Decimals)) internalreadData.Decimals = 0;

            // Only READ carries an average temperature after the common block.
            if (select == 0)//Read
            {
                // Example: for READ, index is 10 here, so the average comes from row 10, the same
                // row GetReadings reads.
                Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.AverageTemperature);
            }

            // Channels 1 to 4 carry stability data; of those, only TRUE and XDIFF have a
            // set-follows flag.
            if (select > 0 && select < 5)
            {
                // Four stability fields follow: tolerance, unit, required time and elapsed time.
                // Example: for TRUE they are rows 21 to 24, and the set-follows flag is row 25.
                Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.StabTol);
                internalreadData.TolUnit = retTelegram[index++, 1];
                if (!Int32.TryParse(retTelegram[index++, 1], out internalreadData.ReqTimeToStab)) internalreadData.ReqTimeToStab = InvalidInt;
                if (!Int32.TryParse(retTelegram[index++, 1], out internalreadData.TimeElapsed)) internalreadData.TimeElapsed = InvalidInt;
                if (select == 1 || select == 4)
                    if (!Boolean.TryParse(retTelegram[index++, 1], out internalreadData.SetFollows)) internalreadData.SetFollows = false;
            }

            // Sensor channels then carry cold-junction data. The two bare increments skip a field
            // the struct does not keep.
            if (select == 2 || select == 3)
            {
                index++;
                Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.CJCInputValue);
                internalreadData.CJInputUnit = retTelegram[index++, 1];
                Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.CJCInputRaw);
                index++;
                // Example: for SENSOR1, which starts at 26, the cold-junction fields are rows 40
                // to 46, with 40 and 44 skipped, leaving index at 47.
                Double.TryParse(retTelegram[index++, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out internalreadData.CJCTemperature);
                internalreadData.CJOhmTempUnit = retTelegram[index++, 1];
            }
        }

        /// <summary>
        /// PidSelect 0 to 5 reads one loop; -1 reads all six. Each loop uses eight consecutive rows
        /// starting at 8 × loop number, so loop 3 starts at row 24. Double.Parse throws on a bad
        /// value and the exception reaches the caller. Returns false when PidSelect matches no
        /// loop.
        /// </summary>
        public bool ReadPidParms(ref TJsonPidParms PidData)
        {
            // Starts false and becomes true as soon as one loop block is read.
            bool retVal = false;

            // Only Primary.AL is preset. With a selector other than 0 or -1 it keeps the sentinel
            // while the chosen loop's fields are filled.
            PidData.Primary.AL = InvalidFloat;
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetPIDParms);
            // PidSelect is sent as decimal text, so -1 goes out as "-1".
            telegramData[0] = PidData.PidSelect.ToString();

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            // A failed send returns before any loop is written, leaving Primary.AL at the
            // sentinel.
            if (DevStatus != returnCodes.eSuccess) return false;


            if ((PidData.PidSelect == 0) || (PidData.PidSelect == -1))
            {
                // Double.Parse uses the current culture and throws on bad text. There is no catch
                // here, so the exception reaches the caller with earlier loops already written.
                PidData.Primary.AL = Double.Parse(retTelegram[0, 1]);
                PidData.Primary.TI = Double.Parse(retTelegram[1, 1]);
                PidData.Primary.TD = Double.Parse(retTelegram[2, 1]);
                PidData.Primary.K = Double.Parse(retTelegram[3, 1]);
                PidData.Primary.RS = Double.Parse(retTelegram[4, 1]);
                PidData.Primary.PA = Double.Parse(retTelegram[5, 1]);
                PidData.Primary.PB = Double.Parse(retTelegram[6, 1]);
                PidData.Primary.PC = Double.Parse(retTelegram[7, 1]);
                retVal = true;
            }

            if ((PidData.PidSelect == 1) || (PidData.PidSelect == -1))
            {
                // Slave1 is loop 1, rows 8 to 15.
                PidData.Slave1.AL = Double.Parse(retTelegram[8, 1]);
                PidData.Slave1.TI = Double.Parse(retTelegram[9, 1]);
                PidData.Slave1.TD = Double.Parse(retTelegram[10, 1]);
                PidData.Slave1.K = Double.Parse(retTelegram[11, 1]);
                PidData.Slave1.RS = Double.Parse(retTelegram[12, 1]);
                PidData.Slave1.PA = Double.Parse(retTelegram[13, 1]);
                PidData.Slave1.PB = Double.Parse(retTelegram[14, 1]);
                PidData.Slave1.PC = Double.Parse(retTelegram[15, 1]);
                retVal = true;
            }

            if ((PidData.PidSelect == 2) || (PidData.PidSelect == -1))
            {
                // Slave2 values are read only when the reply has a value in row 17.
                if (retTelegram[17, 1] != null)
                {
                    PidData.Slave2.AL = Double.Parse(retTelegram[16, 1]);
                    PidData.Slave2.TI = Double.Parse(retTelegram[17, 1]);
                    PidData.Slave2.TD = Double.Parse(retTelegram[18, 1]);
                    PidData.Slave2.K = Double.Parse(retTelegram[19, 1]);
                    PidData.Slave2.RS = Double.Parse(retTelegram[20, 1]);
                    PidData.Slave2.PA = Double.Parse(retTelegram[21, 1]);
                    PidData.Slave2.PB = Double.Parse(retTelegram[22, 1]);
                    PidData.Slave2.PC = Double.Parse(retTelegram[23, 1]);
                    retVal = true;
                }
            }
                
                
            if ((PidData.PidSelect == 3) || (PidData.PidSelect == -1))
            {
                // FPSC is loop 3, rows 24 to 31.
                PidData.FPSC.AL = Double.Parse(retTelegram[24, 1]);
                PidData.FPSC.TI = Double.Parse(retTelegram[25, 1]);
                PidData.FPSC.TD = Double.Parse(retTelegram[26, 1]);
                PidData.FPSC.K = Double.Parse(retTelegram[27, 1]);
                PidData.FPSC.RS = Double.Parse(retTelegram[28, 1]);
                PidData.FPSC.PA = Double.Parse(retTelegram[29, 1]);
                PidData.FPSC.PB = Double.Parse(retTelegram[30, 1]);
                PidData.FPSC.PC = Double.Parse(retTelegram[31, 1]);
                retVal = true;
            }
                

            if ((PidData.PidSelect == 4) || (PidData.PidSelect == -1))
            {
                // SFT is loop 4, rows 32 to 39.
                PidData.SFT.AL = Double.Parse(retTelegram[32, 1]);
                PidData.SFT.TI = Double.Parse(retTelegram[33, 1]);
                PidData.SFT.TD = Double.Parse(retTelegram[34, 1]);
                PidData.SFT.K = Double.Parse(retTelegram[35, 1]);
                PidData.SFT.RS = Double.Parse(retTelegram[36, 1]);
                PidData.SFT.PA = Double.Parse(retTelegram[37, 1]);
                PidData.SFT.PB = Double.Parse(retTelegram[38, 1]);
                PidData.SFT.PC = Double.Parse(retTelegram[39, 1]);
                retVal = true;
            } 
                

            if ((PidData.PidSelect == 5) || (PidData.PidSelect == -1))
            {
                // SFD is loop 5, rows 40 to 47, so the reply must reach row 47 whenever this loop
                // is asked for.
                PidData.SFD.AL = Double.Parse(retTelegram[40, 1]);
                PidData.SFD.TI = Double.Parse(retTelegram[41, 1]);
                PidData.SFD.TD = Double.Parse(retTelegram[42, 1]);
                PidData.SFD.K = Double.Parse(retTelegram[43, 1]);
                PidData.SFD.RS = Double.Parse(retTelegram[44, 1]);
                PidData.SFD.PA = Double.Parse(retTelegram[45, 1]);
                PidData.SFD.PB = Double.Parse(retTelegram[46, 1]);
                PidData.SFD.PC = Double.Parse(retTelegram[47, 1]);
                retVal = true;
            }
               

            // False when PidSelect is outside -1 to 5, or when it is 2 and row 17 is null. With -1
            // it is true once any loop has been read.
            return retVal;
        }

        /// <summary>
        /// In the outgoing packet field 0 is the selector, so loop n starts at field 8n + 1, one
        /// field later than its reply row. Fields of loops not selected stay null.
        /// </summary>
        public bool WritePidParms(TJsonPidParms PidData)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WritePIDParms);
            // PidSelect goes out as decimal text in field 0, and the loop values follow from field
            // 1.
            telegramData[0] = PidData.PidSelect.ToString();

            // Primary is loop 0, fields 1 to 8.
            if ((PidData.PidSelect == 0) || (PidData.PidSelect == -1))
            {
                telegramData[1] = PidData.Primary.AL.ToString();
                telegramData[2] = PidData.Primary.TI.ToString();
                telegramData[3] = PidData.Primary.TD.ToString();
                telegramData[4] = PidData.Primary.K.ToString();
                telegramData[5] = PidData.Primary.RS.ToString();
                telegramData[6] = PidData.Primary.PA.ToString();
                telegramData[7] = PidData.Primary.PB.ToString();
                telegramData[8] = PidData.Primary.PC.ToString();
            }
            if ((PidData.PidSelect == 1) || (PidData.PidSelect == -1))
            {
                telegramData[9] = PidData.Slave1.AL.ToString();
                telegramData[10] = PidData.Slave1.TI.ToString();
                telegramData[11] = PidData.Slave1.TD.ToString();
               telegramData[12] = PidData.Slave1.K.ToString();
                telegramData[13] = PidData.Slave1.RS.ToString();
                telegramData[14] = PidData.Slave1.PA.ToString();
                telegramData[15] = PidData.Slave1.PB.ToString();
                telegramData[16] = PidData.Slave1.PC.ToString();
            }
            // Example: loop 2, Slave2, fills fields 17 to 24, one past its reply rows 16 to 23.
            if ((PidData.PidSelect == 2) || (PidData.PidSelect == -1))
            {
                telegramData[17] = PidData.Slave2.AL.ToString();
                telegramData[18] = PidData.Slave2.TI.ToString();
                telegramData[19] = PidData.Slave2.TD.ToString();
                telegramData[20] = PidData.Slave2.K.ToString();
                telegramData[21] = PidData.Slave2.RS.ToString();
                telegramData[22] = PidData.Slave2.PA.ToString();
                telegramData[23] = PidData.Slave2.PB.ToString();
                telegramData[24] = PidData.Slave2.PC.ToString();
            }
            if ((PidData.PidSelect == 3) || (PidData.PidSelect == -1))
            {
                telegramData[25] = PidData.FPSC.AL.ToString();
                telegramData[26] = PidData.FPSC.TI.ToString();
                telegramData[27] = PidData.FPSC.TD.ToString();
                telegramData[28] = PidData.FPSC.K.ToString();
                telegramData[29] = PidData.FPSC.RS.ToString();
                telegramData[30] = PidData.FPSC.PA.ToString();
                telegramData[31] = PidData.FPSC.PB.ToString();
                telegramData[32] = PidData.FPSC.PC.ToString();
            }

            if ((PidData.PidSelect == 4) || (PidData.PidSelect == -1))
            {
                telegramData[33] = PidData.SFT.AL.ToString();
                telegramData[34] = PidData.SFT.TI.ToString();
                telegramData[35] = PidData.SFT.TD.ToString();
                telegramData[36] = PidData.SFT.K.ToString();
                telegramData[37] = PidData.SFT.RS.ToString();
                telegramData[38] = PidData.SFT.PA.ToString();
                telegramData[39] = PidData.SFT.PB.ToString();
                telegramData[40] = PidData.SFT.PC.ToString();
            }
            // SFD fills fields 41 to 48, so the parameter list must have at least 49 positions
            // when loop 5 or -1 is chosen.
            if ((PidData.PidSelect == 5) || (PidData.PidSelect == -1))
            {
                telegramData[41] = PidData.SFD.AL.ToString();
                telegramData[42] = PidData.SFD.TI.ToString();
                telegramData[43] = PidData.SFD.TD.ToString();
                telegramData[44] = PidData.SFD.K.ToString();
                telegramData[45] = PidData.SFD.RS.ToString();
                telegramData[46] = PidData.SFD.PA.ToString();
                telegramData[47] = PidData.SFD.PB.ToString();
                telegramData[48] = PidData.SFD.PC.ToString();
            }
            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;
            // Exact comparison with "PidParms".
            return retTelegram[0, 1] == "PidParms";
        }

        /// <summary>
        /// An empty selector asks for all loops. Rows follow the PID layout, eight per loop, with
        /// the temperature unit at row 48. The parse uses the current culture.
        /// </summary>
        public bool ReadRegStatus(ref TJsonRegStatus RegStatus)
        {
            // Starts false and becomes true once any of loops 0 to 3 is read.
            bool retVal = false;
            // Only Primary.SetTemp is preset to the sentinel; it keeps that value only when loop 0
            // is not read or the send fails.
            RegStatus.Primary.SetTemp = InvalidFloat;
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRegulatorStatus);
            // -1 is sent as an empty selector here, unlike ReadPidParms, which sends "-1" as text.
            if(RegStatus.PidSelect == -1)
                telegramData[0] = String.Empty;
            else
            telegramData[0] = RegStatus.PidSelect.ToString();

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;

            // Row 48 is read whatever PidSelect is, so even a single-loop reply must reach row 48,
            // or IndexOutOfRangeException reaches the caller.
            RegStatus.TempUnit = retTelegram[48, 1];

            if ((RegStatus.PidSelect == 0) || (RegStatus.PidSelect == -1))
            {
                // TryParse with the current culture; a bad value writes 0, overwriting the
                // sentinel.
                Double.TryParse(retTelegram[0, 1], out RegStatus.Primary.SetTemp);
                Double.TryParse(retTelegram[1, 1], out RegStatus.Primary.ReadTemp);
                Double.TryParse(retTelegram[2, 1], out RegStatus.Primary.Error);
                Double.TryParse(retTelegram[3, 1], out RegStatus.Primary.U1);
                Double.TryParse(retTelegram[4, 1], out RegStatus.Primary.U2);
                Double.TryParse(retTelegram[5, 1], out RegStatus.Primary.I1);
                Double.TryParse(retTelegram[6, 1], out RegStatus.Primary.I2);
                Double.TryParse(retTelegram[7, 1], out RegStatus.Primary.Output);
                retVal = true;
            }
            if ((RegStatus.PidSelect == 1) || (RegStatus.PidSelect == -1))
            {
                
                Double.TryParse(retTelegram[8, 1], out RegStatus.Slave1.SetTemp);
                Double.TryParse(retTelegram[9, 1], out RegStatus.Slave1.ReadTemp);
                Double.TryParse(retTelegram[10, 1], out RegStatus.Slave1.Error);
                Double.TryParse(retTelegram[11, 1], out RegStatus.Slave1.U1);
                Double.TryParse(retTelegram[12, 1], out RegStatus.Slave1.U2);
                Double.TryParse(retTelegram[13, 1], out RegStatus.Slave1.I1);
                Double.TryParse(retTelegram[14, 1], out RegStatus.Slave1.I2);
                Double.TryParse(retTelegram[15, 1], out RegStatus.Slave1.Output);
                retVal = true;
            }
                

            if ((RegStatus.PidSelect == 2) || (RegStatus.PidSelect == -1))
            {
                Double.TryParse(retTelegram[16, 1], out RegStatus.Slave2.SetTemp);
                Double.TryParse(retTelegram[17, 1], out RegStatus.Slave2.ReadTemp);
                Double.TryParse(retTelegram[18, 1], out RegStatus.Slave2.Error);
                Double.TryParse(retTelegram[19, 1], out RegStatus.Slave2.U1);
                Double.TryParse(retTelegram[20, 1], out RegStatus.Slave2.U2);
                Double.TryParse(retTelegram[21, 1], out RegStatus.Slave2.I1);
                Double.TryParse(retTelegram[22, 1], out RegStatus.Slave2.I2);
                Double.TryParse(retTelegram[23, 1], out RegStatus.Slave2.Output);
                retVal = true;
            }

            // Only loops 0 to 3 are read; selectors 4 and 5 send the request but return false with
            // only TempUnit filled.
            if ((RegStatus.PidSelect == 3) || (RegStatus.PidSelect == -1))
            {

                Double.TryParse(retTelegram[24, 1], out RegStatus.FPSC.SetTemp);
                Double.TryParse(retTelegram[25, 1], out RegStatus.FPSC.ReadTemp);
                Double.TryParse(retTelegram[26, 1], out RegStatus.FPSC.Error);
                Double.TryParse(retTelegram[27, 1], out RegStatus.FPSC.U1);
                Double.TryParse(retTelegram[28, 1], out RegStatus.FPSC.U2);
                Double.TryParse(retTelegram[29, 1], out RegStatus.FPSC.I1);
                Double.TryParse(retTelegram[30, 1], out RegStatus.FPSC.I2);
                Double.TryParse(retTelegram[31, 1], out RegStatus.FPSC.Output);
                retVal = true;
            }


           


            return retVal;
        }

        public string ReadSerialNo()
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSerialNumber);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // An empty string marks a failed send.
            if (DevStatus != returnCodes.eSuccess) return string.Empty;
            return responseData[0, 1];
        }

        public bool WriteSerialNo(string sNo)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.SetSerialNumber);
            // The serial text goes out unchanged as the only parameter.
            telegramData[0] = sNo;

            string[,] retTelegram;
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;
            return retTelegram[0, 1] == "SerialNumber";

        }

        /// <summary>
        /// Select 1 to 4 asks for one display resolution; any other value sends an empty selector,
        /// which asks for all of them. Each value is taken only when its reply row names it, so
        /// rows absent from a single-value reply keep -1.
        /// </summary>
        public bool ReadResolution(ref TJSONResolution Resolution)
        {
            try
            {
                // Inside the try, so a failure to index telegramData ends in the catch and false.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetResolution);

                // All four values start at -1 so that any the device does not report stay -1.
                Resolution.SetDecimals = -1;
                Resolution.TrueDecimals = -1;
                Resolution.ReadDecimals = -1;
                Resolution.SensorDecimals = -1;
                byte ret = Resolution.Select;
                // Example: Select 3 sends "READ", while Select 0 or 9 sends an empty selector.
                if (Resolution.Select == 1)
                    telegramData[0] = "SETTEMP";
                else if (Resolution.Select == 2)
                    telegramData[0] = "TRUE";
                else if (Resolution.Select == 3)
                    telegramData[0] = "READ";
                else if (Resolution.Select == 4)
                    telegramData[0] = "SENSOR";
                else
                    telegramData[0] = string.Empty;

                returnCodes DevStatus3 = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus3 != returnCodes.eSuccess) return false;

                // Column 0 is the field name. Contains accepts any name that includes the text, so
                // a longer name containing "SETTEMP" matches too.
                if (responseData[0, 0].Contains("SETTEMP"))
                {
                    if (!Int32.TryParse(responseData[0, 1], out Resolution.SetDecimals))
                        Resolution.SetDecimals = -1;
                }
                if (responseData[1, 0].Contains("TRUE"))
                {

                    if (!Int32.TryParse(responseData[1, 1], out Resolution.TrueDecimals))
                        Resolution.TrueDecimals = -1;
                }
                if (responseData[2, 0].Contains("READ"))
                {
                    if (!Int32.TryParse(responseData[2, 1], out Resolution.ReadDecimals))
                        Resolution.ReadDecimals = -1;
                }
                if (responseData[3, 0].Contains("SENSOR"))
                {
                    if (!Int32.TryParse(responseData[3, 1], out Resolution.SensorDecimals))
                        Resolution.SensorDecimals = -1;
                }
                // true means the telegram was answered; values the device did not name stay -1.
                return true;
            }
            catch (System.Exception ex)
            {
                DumpException("[ReadResolution] Exception raised: " + ex.ToString() + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }
        }

        /// <summary>
        /// A single value is sent as a name and number pair; for all values the empty name is
        /// followed by the four numbers in the order SETTEMP, TRUE, READ, SENSOR.
        /// </summary>
        public bool WriteResolution(TJSONResolution Resolution)
        {
            string[,] retTelegram=null;
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteResolution);
            byte ret = Resolution.Select;
            // Select 1 to 4 sends one name and one value; any other Select sends an empty name
            // followed by all four values.
            if (Resolution.Select == 1)
            {
                telegramData[0] = "SETTEMP";
                telegramData[1] = Resolution.SetDecimals.ToString();
            }
            else if (Resolution.Select == 2)
            {
                telegramData[0] = "TRUE";
                telegramData[1] = Resolution.TrueDecimals.ToString();
            }
            else if (Resolution.Select == 3)
            {
                telegramData[0] = "READ";
                telegramData[1] = Resolution.ReadDecimals.ToString();
            }
            else if (Resolution.Select == 4)
            {
                telegramData[0] = "SENSOR";
                telegramData[1] = Resolution.SensorDecimals.ToString();
            }
            else
            {
                // The all-values form needs five parameter positions, while the single forms use
                // two.
                telegramData[0] = String.Empty;
                telegramData[1] = Resolution.SetDecimals.ToString();
                telegramData[2] = Resolution.TrueDecimals.ToString();
                telegramData[3] = Resolution.ReadDecimals.ToString();
                telegramData[4] = Resolution.SensorDecimals.ToString();
            }


            // Sent through a local table; the expected echo is "DisplayResolution".
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
            if (DevStatus != returnCodes.eSuccess) return false;
            return retTelegram[0, 1] == "DisplayResolution";
        }

        /// <summary>
        /// SelDate 0, 1 or 2 reads one board's date and -1 reads all three. A year of 0 means that
        /// date was not read or did not parse. DateTime.TryParse uses the current culture.
        /// </summary>
        public bool ReadCalDate(ref TAllCalDates calDates)
        {
            // Only the years are cleared; month and day keep the caller's values until a date
            // parses.
            calDates.CalDate.year = 0;
            calDates.RibDate.year = 0;
            calDates.SibDate.year = 0;

            DateTime dt;

            if ((calDates.SelDate == 0) || (calDates.SelDate == -1))
            {
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetCalibrationDate);
                // SelDate itself is sent, so with -1 each of the three queries carries "-1" as its
                // parameter.
                telegramData[0] = calDates.SelDate.ToString();
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                // A failed send stops the method. Dates already read keep their values and later
                // ones keep year 0.
                if (DevStatus != returnCodes.eSuccess) return false;


                // DateTime.TryParse uses the current culture. A reply such as "2024-03-07" gives
                // year 2024, month 3 and day 7.
                if (DateTime.TryParse(responseData[0, 1], out dt))
                {
                    calDates.CalDate.year = dt.Year;
                    calDates.CalDate.month = dt.Month;
                    calDates.CalDate.day = dt.Day;
                }
            }

            if ((calDates.SelDate == 1) || (calDates.SelDate == -1))
            {
                // Each board uses its own command, so telegramData is replaced before SelDate is
                // filled in again.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibCalibrationDate);
                telegramData[0] = calDates.SelDate.ToString();
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;
             
                if (DateTime.TryParse(responseData[0, 1], out dt))
                {
                    calDates.RibDate.year = dt.Year;
                    calDates.RibDate.month = dt.Month;
                    calDates.RibDate.day = dt.Day;
                }
            }

            if ((calDates.SelDate == 2) || (calDates.SelDate == -1))
            {
                // This replaces the RIB query's responseData before the SIB date is read.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSibCalibrationDate);
                telegramData[0] = calDates.SelDate.ToString();
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;

                if (DateTime.TryParse(responseData[0, 1], out dt))
                {
                    calDates.SibDate.year = dt.Year;
                    calDates.SibDate.month = dt.Month;
                    calDates.SibDate.day = dt.Day;
                }
            }
            return true;
        }

        /// <summary>
        /// dateType picks the board; any other value leaves the previous command's telegram setup
        /// in place.
        /// </summary>
        public bool WriteCalDate(TDatedef dt, byte dateType)
        {
            // Stays false unless the echo check below runs and matches.
            bool ret = false;
            try
            {
                // Each dateType sets up its own command and verifyWrite, so the echo compared
                // below follows the board that was chosen.
                if (dateType == 0)
                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteCalibrationDate);
                else if (dateType == 1)
                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteRibCalibrationDate);
                else if (dateType == 2)
                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibCalibrationDate);

                // Dates go out as yyyy-MM-dd; for example year 2024, month 3, day 7 becomes
                // "2024-03-07".
                telegramData[0] = String.Format("{0:d4}-{1:d2}-{2:d2}", dt.year, dt.month, dt.day);
                string[,] retTelegram;
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
                if (DevStatus != returnCodes.eSuccess) return false;

                // verifyWrite comes from the SetupTelegram call above. A null reply throws and is
                // logged, leaving ret false.
                ret = (retTelegram[0, 1] == verifyWrite);
            }
            catch (System.Exception ex)
            {
                DumpException("[WriteCalDate] Exception raised: Type =" + dateType.ToString() + " " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }
            return ret;
        }


        public void ReadClock(ref TDatedef Clock)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetCalibratorClock);
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // On a failed send Clock keeps the caller's values.
            if (DevStatus != returnCodes.eSuccess) return;

            DateTime dt;
            // Seconds in the reply are dropped, and a value that does not parse leaves Clock
            // unchanged. Example: "2024-03-07 09:05:41" gives Hour 9 and Minute 5.
            if (DateTime.TryParse(responseData[0, 1], out dt))
            {
                Clock.year = dt.Year;
                Clock.month = dt.Month;
                Clock.day = dt.Day;
                Clock.Hour = dt.Hour;
                Clock.Minute = dt.Minute;
            }
        }

        public bool WriteClock(TDatedef Clock)
        {
            bool ret = false;
            try
            {
                // Inside the try, so a missing parameter list is logged and gives false.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteCalibratorClock);
                // Seconds are always sent as 0; 9:05 on that day becomes "2024-03-07 09:05:00".
                telegramData[0] = String.Format("{0:d4}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}", Clock.year, Clock.month, Clock.day, Clock.Hour, Clock.Minute, 0);
                string[,] retTelegram;

                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
                if (DevStatus != returnCodes.eSuccess) return false;

                // The expected echo comes from verifyWrite, which the SetupTelegram call above
                // set.
                ret = (retTelegram[0, 1] == verifyWrite);
            }
            catch (System.Exception ex)
            {
                DumpException("[WriteClock] Exception raised: Type =" + telegramData[0] + " " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }
            return ret;
        }

        /// <summary>
        /// Row 11 holds the unit for the DCL temperature and is skipped. Any parse failure lands in
        /// the catch and returns false, with fields before the failing row already written.
        /// </summary>
        public bool ReadRIBADConverterData(ref TRibADConverter RibADConvData)
        {

            try
            {
                // Setup and send are inside the try, so any exception from them also ends in the
                // dump file and false.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibADConvertInfo);
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;

                // Double.Parse and Int32.Parse use the current culture and throw on bad text. The
                // catch then returns false with the earlier fields already written.
                RibADConvData.XRefTemp = Double.Parse(responseData[0, 1]);
                RibADConvData.TUnit = responseData[1, 1];
                RibADConvData.XRefInputVal = Double.Parse(responseData[2, 1]);
                RibADConvData.XRefInputUnit = responseData[3, 1];
                // Rows 4 to 9 are three pairs of integer converter counts, XRef, Ref1 and Ref2,
                // each stored in the order ADC1 then ADC0.
                RibADConvData.XRefADC1 = Int32.Parse(responseData[4, 1]);
                RibADConvData.XRefADC0 = Int32.Parse(responseData[5, 1]);
                RibADConvData.Ref1ADC1 = Int32.Parse(responseData[6, 1]);
                RibADConvData.Ref1ADC0 = Int32.Parse(responseData[7, 1]);
                RibADConvData.Ref2ADC1 = Int32.Parse(responseData[8, 1]);
                RibADConvData.Ref2ADC0 = Int32.Parse(responseData[9, 1]);
                RibADConvData.DCLTemp = Double.Parse(responseData[10, 1]);
                // Row 11 is skipped, so the DCL input value comes from row 12 and the reply needs
                // sixteen rows.
                RibADConvData.DCLInputVal = Double.Parse(responseData[12, 1]);
                RibADConvData.DLCInputUnit = responseData[13, 1];
                RibADConvData.DCLADC = Int32.Parse(responseData[14, 1]);
                RibADConvData.DCLREFADC = Int32.Parse(responseData[15, 1]);
                return true;

            }
            catch (System.Exception ex)
            {
                DumpException("[ReadRIBADConverterData] Exception raised: " + ex.ToString() + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }
        }


        /// <summary>
        /// Select below 1 reads the internal reference coefficients; 1 and 2 read one thermocouple;
        /// -1 reads all three. Row 0 of each thermocouple reply is not a coefficient and is
        /// skipped.
        /// </summary>
        public bool ReadCbInternCoefData(ref TJsonInternCoef JsonInternCoef)
        {
            try
            {

                // Any Select below 1 reads the reference coefficients. -1 then continues to both
                // thermocouples, while 0 or another negative value stops after this block.
                if (JsonInternCoef.Select < 1)
                {

                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetPortCbIREFInfo);
                    returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                    if (DevStatus != returnCodes.eSuccess) return false;

                    // Rows 0 to 3 hold R0, A, B and C in that order, parsed with the current
                    // culture.
                    JsonInternCoef.R0Coef = Double.Parse(responseData[0, 1]);
                    JsonInternCoef.ACoef = Double.Parse(responseData[1, 1]);
                    JsonInternCoef.BCoef = Double.Parse(responseData[2, 1]);
                    JsonInternCoef.CCoef = Double.Parse(responseData[3, 1]);
                }

                if ((JsonInternCoef.Select == -1) || (JsonInternCoef.Select == 1))
                {
                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetPortCbTC1Info);
                    returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                    if (DevStatus != returnCodes.eSuccess) return false;

                    // Rows 1 to 3 hold A, B and C.
                    JsonInternCoef.TC1A = Double.Parse(responseData[1, 1]);
                    JsonInternCoef.TC1B = Double.Parse(responseData[2, 1]);
                    JsonInternCoef.TC1C = Double.Parse(responseData[3, 1]);

                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetPortCbTC2Info);
                }

                if ((JsonInternCoef.Select == -1) || (JsonInternCoef.Select == 2))
                {
                    // TC2 gets its own setup before its send.
                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetPortCbTC2Info);
                    returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                    if (DevStatus != returnCodes.eSuccess) return false;

                    JsonInternCoef.TC2A = Double.Parse(responseData[1, 1]);
                    JsonInternCoef.TC2B = Double.Parse(responseData[2, 1]);
                    JsonInternCoef.TC2C = Double.Parse(responseData[3, 1]);
                }

                // Select 3 or above matches no block and returns true without sending anything.
                return true;

            }
            catch (System.Exception ex)
            {
                DumpException("[ReadCbIREFCoefData] Exception raised: " + ex.ToString() + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }
        }

        /// <summary>
        /// Select 0, 1 or 2 writes one coefficient set; thermocouple packets start with a "0" field
        /// before the three coefficients.
        /// </summary>
        public bool WriteCbInternCoefData(TJsonInternCoef JsonInternCoef)
        {
            bool ret = false;
            try
            {
                // Select outside 0 to 2 matches no case. The send below then uses the telegram and
                // parameters the previous command left, and the echo is compared with that
                // command's verifyWrite.
                switch (JsonInternCoef.Select)
                {
                    case 0:
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WritePortCbIREFInfo);
                        // R0, A, B and C go out in the order ReadCbInternCoefData reads them,
                        // formatted with the current culture.
                        telegramData[0] = JsonInternCoef.R0Coef.ToString();
                        telegramData[1] = JsonInternCoef.ACoef.ToString();
                        telegramData[2] = JsonInternCoef.BCoef.ToString();
                        telegramData[3] = JsonInternCoef.CCoef.ToString();
                        break;
                    case 1:
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WritePortCbTC1Info);
                        telegramData[0] = "0";
                        telegramData[1] = JsonInternCoef.TC1A.ToString();
                        telegramData[2] = JsonInternCoef.TC1B.ToString();
                        telegramData[3] = JsonInternCoef.TC1C.ToString();
                        break;
                    case 2:
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WritePortCbTC2Info);
                        telegramData[0] = "0";
                        telegramData[1] = JsonInternCoef.TC2A.ToString();
                        telegramData[2] = JsonInternCoef.TC2B.ToString();
                        telegramData[3] = JsonInternCoef.TC2C.ToString();
                        break;
                }
                string[,] retTelegram;
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out retTelegram);
                if (DevStatus != returnCodes.eSuccess) return false;
                // Success means the reply echo matches the chosen command's verifyWrite.
                ret = (retTelegram[0, 1] == verifyWrite);
            }
            catch (System.Exception ex)
            {
                DumpException("[WriteCBCoefData] Exception raised: Type =" + JsonInternCoef.Select.ToString() + " " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }
            return ret;
        }

        /// <summary>
        /// Select 0, 1 and 2 map to TC1, TC2 and the ambient sensor.
        /// </summary>
        public bool ReadInternSensorStatus(ref TJsonIntSensorStatus JsonIntSensorStatus)
        {

            try
            {
                // Select 0, 1 or 2 picks the command; any other value sends the previous command's
                // telegram unchanged.
                switch (JsonIntSensorStatus.Select)
                {
                    case 0:
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSensorTC1StatusInfo);
                        break;
                    case 1:
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSensorTC2StatusInfo);
                        break;
                    case 2:
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSensorCBStatusInfo);
                        break;
                }
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;
                // Rows 0 to 3 hold input type, temperature, unit and input value. The two numbers
                // use Double.Parse and throw into the catch on bad text.
                JsonIntSensorStatus.InputType = responseData[0, 1];
                JsonIntSensorStatus.TempValue = Double.Parse(responseData[1, 1]);
                JsonIntSensorStatus.TempUnit = responseData[2, 1];
                JsonIntSensorStatus.InputValue = Double.Parse(responseData[3, 1]);
                return true;

            }
            catch (System.Exception ex)
            {
                DumpException("[ReadCbIREFCoefData] Exception raised: " + ex.ToString() + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }
        }







        /// <summary>
        /// Each input occupies 23 rows, so input 2 starts at row 23. A cold-junction value of "NA"
        /// means the input has no cold junction and its ten cold-junction fields are skipped,
        /// keeping their previous values.
        /// </summary>
        public bool ReadSIBADConverterData(ref TSibADConverter_data SibADConvData)
        {
            try
            {
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSibADConvertInfo);
                
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;
                SibADConvData.SIB1.InputType = responseData[0, 1];
                SibADConvData.SIB1.TUnit = responseData[1, 1];
                // Boolean.Parse throws on a bad flag, which the catch turns into false with the
                // earlier fields already written.
                SibADConvData.SIB1.ConvertTemp = Boolean.Parse(responseData[2, 1]);
                // Unparseable values become NaN here instead of InvalidFloat, so callers must test
                // them with double.IsNaN; NaN compares unequal even to itself.
                if (!Double.TryParse(responseData[3, 1],out  SibADConvData.SIB1.InputVal)) SibADConvData.SIB1.InputVal = double.NaN;
                if (!Double.TryParse(responseData[4, 1], out  SibADConvData.SIB1.InputRaw)) SibADConvData.SIB1.InputRaw = double.NaN;
                SibADConvData.SIB1.InputUnit = responseData[5, 1];
                if (!Double.TryParse(responseData[6, 1], out  SibADConvData.SIB1.Temperature)) SibADConvData.SIB1.Temperature = double.NaN;
                // Rows 7 to 12 are six integer counts parsed with Int32.Parse, which throws on bad
                // text.
                SibADConvData.SIB1.ADC_ION = Int32.Parse(responseData[7, 1]);
                SibADConvData.SIB1.ADC_IOFF = Int32.Parse(responseData[8, 1]);
                SibADConvData.SIB1.ADC_REF1_ION = Int32.Parse(responseData[9, 1]);
                SibADConvData.SIB1.ADC_REF1_IOFF = Int32.Parse(responseData[10, 1]);
                SibADConvData.SIB1.ADC_REF2_ION = Int32.Parse(responseData[11, 1]);
                SibADConvData.SIB1.ADC_REF2_IOFF = Int32.Parse(responseData[12, 1]);

                // Exact comparison with "NA"; any other value, including an empty one, goes into
                // the cold-junction branch.
                if (responseData[13, 1] != "NA")
                {
                    if (!Double.TryParse(responseData[13, 1], out  SibADConvData.SIB1.CJ_InputVal)) SibADConvData.SIB1.CJ_InputVal = double.NaN;
                    if (!Double.TryParse(responseData[14, 1], out  SibADConvData.SIB1.CJ_InputRaw)) SibADConvData.SIB1.CJ_InputRaw = double.NaN;
                    SibADConvData.SIB1.CJ_InputUnit = responseData[15, 1];
                    // CJ_Temp uses Double.Parse, so a bad value here throws, unlike the two
                    // TryParse rows just above it.
                    SibADConvData.SIB1.CJ_Temp = Double.Parse(responseData[16, 1]);
                    SibADConvData.SIB1.CJ_ADC_ION = Int32.Parse(responseData[17, 1]);
                    SibADConvData.SIB1.CJ_ADC_IOFF = Int32.Parse(responseData[18, 1]);
                    SibADConvData.SIB1.CJ_ADC_REF1_ION = Int32.Parse(responseData[19, 1]);
                    SibADConvData.SIB1.CJ_ADC_REF1_IOFF = Int32.Parse(responseData[20, 1]);
                    SibADConvData.SIB1.CJ_ADC_REF2_ION = Int32.Parse(responseData[21, 1]);
                    SibADConvData.SIB1.CJ_ADC_REF2_IOFF = Int32.Parse(responseData[22, 1]);
                }

                // Input 2's block starts at row 23 and mirrors input 1's field for field, with its
                // "NA" test at row 36.
                SibADConvData.SIB2.InputType = responseData[23, 1];
                SibADConvData.SIB2.TUnit = responseData[24, 1];
                SibADConvData.SIB2.ConvertTemp = Boolean.Parse(responseData[25, 1]);
                if (!Double.TryParse(responseData[26, 1], out  SibADConvData.SIB2.InputVal)) SibADConvData.SIB2.InputVal = double.NaN;
                if (!Double.TryParse(responseData[27, 1], out  SibADConvData.SIB2.InputRaw)) SibADConvData.SIB2.InputRaw = double.NaN;
                SibADConvData.SIB2.InputUnit = responseData[28, 1];
                if (!Double.TryParse(responseData[29, 1], out  SibADConvData.SIB2.Temperature)) SibADConvData.SIB2.Temperature = double.NaN;
                SibADConvData.SIB2.ADC_ION = Int32.Parse(responseData[30, 1]);
                SibADConvData.SIB2.ADC_IOFF = Int32.Parse(responseData[31, 1]);
                SibADConvData.SIB2.ADC_REF1_ION = Int32.Parse(responseData[32, 1]);
                SibADConvData.SIB2.ADC_REF1_IOFF = Int32.Parse(responseData[33, 1]);
                SibADConvData.SIB2.ADC_REF2_ION = Int32.Parse(responseData[34, 1]);
                SibADConvData.SIB2.ADC_REF2_IOFF = Int32.Parse(responseData[35, 1]);
                if (responseData[36, 1] != "NA")
                {
                    if (!Double.TryParse(responseData[36, 1], out  SibADConvData.SIB2.CJ_InputVal)) SibADConvData.SIB2.CJ_InputVal = double.NaN;
                    if (!Double.TryParse(responseData[37, 1], out  SibADConvData.SIB2.CJ_InputRaw)) SibADConvData.SIB2.CJ_InputRaw = double.NaN;
                    SibADConvData.SIB2.CJ_InputUnit = responseData[38, 1];
                    SibADConvData.SIB2.CJ_Temp = Double.Parse(responseData[39, 1]);
                    SibADConvData.SIB2.CJ_ADC_ION = Int32.Parse(responseData[40, 1]);
                    SibADConvData.SIB2.CJ_ADC_IOFF = Int32.Parse(responseData[41, 1]);
                    SibADConvData.SIB2.CJ_ADC_REF1_ION = Int32.Parse(responseData[42, 1]);
                    SibADConvData.SIB2.CJ_ADC_REF1_IOFF = Int32.Parse(responseData[43, 1]);
                    SibADConvData.SIB2.CJ_ADC_REF2_ION = Int32.Parse(responseData[44, 1]);
                    SibADConvData.SIB2.CJ_ADC_REF2_IOFF = Int32.Parse(responseData[45, 1]);
                }
                return true;

            }
            catch (System.Exception ex)
            {
                DumpException("[ReadSIBADConverterData] Exception raised: " + ex.ToString() + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }
        }

        /// <summary>
        /// Rows 6, 7, 9 and 14 are not read.
        /// </summary>
        public bool ReadCBADConverterData(ref TCBADConverter CBADConvData)
        {

            try
            {
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetCBADConvertInfo);
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;

                // Double.Parse and Int32.Parse throw on bad text; the catch logs it and returns
                // false with the earlier fields written.
                CBADConvData.RtdTemp = Double.Parse(responseData[0, 1]);
                CBADConvData.TUnit = responseData[1, 1];
                CBADConvData.RtdInputVal = Double.Parse(responseData[2, 1]);
                CBADConvData.RtdInputUnit = responseData[3, 1];
                CBADConvData.RtdADC1 = Int32.Parse(responseData[4, 1]);
                CBADConvData.RtdADC0 = Int32.Parse(responseData[5, 1]);
                CBADConvData.REF1ADC1 = 0;  //Currently not implemented
                CBADConvData.REF1ADC0 = 0;  //Currently not implemented
                // Rows 6 and 7 are not read. TC1's temperature is row 8 and its input value row
                // 10, with row 9 skipped between them.
                CBADConvData.TC1Temp = Double.Parse(responseData[8, 1]);
                CBADConvData.TC1InputVal = Double.Parse(responseData[10, 1]);
                CBADConvData.TC1InputUnit = responseData[11, 1];
                CBADConvData.TC1ADC = Int32.Parse(responseData[12, 1]);
                // TC2's block, rows 13 to 17, has the same shape as TC1's, rows 8 to 12, with row
                // 14 skipped as row 9 is.
                CBADConvData.TC2Temp = Double.Parse(responseData[13, 1]);
                CBADConvData.TC2InputVal = Double.Parse(responseData[15, 1]);
                CBADConvData.TC2InputUnit = responseData[16, 1];
                CBADConvData.TC2ADC = Int32.Parse(responseData[17, 1]);
                // Row 18 is the last one read, so the reply needs nineteen rows.
                CBADConvData.CbAmbTemp = Double.Parse(responseData[18, 1]);

                return true;

            }
            catch (System.Exception ex)
            {
                DumpException("[ReadSIBADConverterData] Exception raised: " + ex.ToString() + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }
        }

        /// <summary>
        /// Four separate queries, each replacing responseData; each flag is read immediately after
        /// its own send, before the next SetupTelegram.
        /// </summary>
        public void ReadReferenceSetup(ref TJsonRefSensorType RefSensorConfig)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetUseExternalRef);
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // A failed send stops the method, and flags not yet read keep the caller's values.
            if (DevStatus != returnCodes.eSuccess) return;
            // Boolean.Parse throws on anything but "True" or "False". There is no catch, so the
            // exception reaches the caller.
            RefSensorConfig.UseExternal = Boolean.Parse(responseData[0, 1]);

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetEnableSFT);
            DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;
            RefSensorConfig.SetFolTrue = Boolean.Parse(responseData[0, 1]);

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetEnableXDiff);
            DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;
            RefSensorConfig.SetFolXDiff = Boolean.Parse(responseData[0, 1]);

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetXRefCnvrtToTemp);
            DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;
            RefSensorConfig.CvrtToTemp = Boolean.Parse(responseData[0, 1]);
        }

        /// <summary>
        /// The four settings are written in order and the method stops at the first one whose echo
        /// does not match, so earlier settings stay written on the device.
        /// </summary>
        public bool WriteReferenceSetup(TJsonRefSensorType RefSensorType)
        {
            // Stays false only if a status or echo check fails.
            bool retVal = false;
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteUseExternalRef);
            // Each flag goes out as "True" or "False" in its own telegram.
            telegramData[0] = RefSensorType.UseExternal.ToString();
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            // Each echo is an exact comparison with that command's literal name.
            retVal = responseData[0, 1] == "UseExternalReferenceSensor";
            if (!retVal) return retVal;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteEnableSFT);
            telegramData[0] = RefSensorType.SetFolTrue.ToString();
            DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            retVal = responseData[0, 1] == "EnableSetFollowsXREF";
            if (!retVal) return retVal;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteEnableXDiff);
            telegramData[0] = RefSensorType.SetFolXDiff.ToString();
            DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            retVal = responseData[0, 1] == "EnableSetFollowsXDIFF";
            if (!retVal) return retVal;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteXRefCnvrtToTemp);
            telegramData[0] = RefSensorType.CvrtToTemp.ToString();
            DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            retVal = responseData[0, 1] == "XRefConvertToTemperature";
            return retVal;
        }

        public bool WriteExtRefUse(int Extern)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteUseExternalRef);
            // Example: Extern 0 sends "False", while 1, 2 or -1 all send "True".
            telegramData[0] = (Extern != 0).ToString();
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "UseExternalReferenceSensor";
        }

        /// <summary>
        /// Sends the flag on its own, with the same telegram and echo as the second step of
        /// WriteReferenceSetup.
        /// </summary>
        public bool WriteRefSFT(bool On)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteEnableSFT);
            telegramData[0] = On.ToString();
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "EnableSetFollowsXREF";
        }

        /// <summary>
        /// Same telegram and echo as the third step of WriteReferenceSetup.
        /// </summary>
        public bool WriteXDiffSFT(bool On)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteEnableXDiff);
            telegramData[0] = On.ToString();
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "EnableSetFollowsXDIFF";
        }

        /// <summary>
        /// Same telegram and echo as the last step of WriteReferenceSetup.
        /// </summary>
        public bool WriteRefConvertToTemp(bool On)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteXRefCnvrtToTemp);
            telegramData[0] = On.ToString();
            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "XRefConvertToTemperature";
        }

 
        /// <summary>
        /// A ManufacturerId of 1000 on entry makes the method fill XRefTeds with fixed values
        /// instead of the reply. Otherwise fields are read by row, with rows 9, 11 and 13 holding
        /// units that are skipped. Any exception is logged and the struct keeps what was filled up
        /// to that row.
        /// </summary>
        public void ReadXRefCoefProbe(ref TJSonTedsData  XRefTeds)
        {
            try
            {
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibXREFPortProbe);
                
                // Captured before anything is written, because the fixed-value branch overwrites
                // ManufacturerId.
                bool DefTeds = XRefTeds.ManufacturerId == 1000;

                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                // The request is sent in both branches, so a failed send also skips the fixed
                // values and leaves the struct as it was passed.
                if (DevStatus != returnCodes.eSuccess) return;
                if (DefTeds)
                {
                    // Every field is set from constants, and the reply in responseData is not read
                    // on this path.
                    XRefTeds.ManufacturerId = 62;
                    XRefTeds.ModelNumber = 8;
                    XRefTeds.VersionLetter = 'A';
                    XRefTeds.VersionNumber = 0;
                    XRefTeds.SerialNumber = "64505-02";
                    XRefTeds.Template = 1;
                    XRefTeds.Sens_MaxTemp = 350;
                    XRefTeds.TempUnit = 0;
                    XRefTeds.Sens_MinTemp = -45;
                    XRefTeds.Sens_MaxElecVal = 5.49684e-3;
                    XRefTeds.Sens_MinElecVal = 1.5813e-3;
                    XRefTeds.Sens_ElecSigType = 2;
                    XRefTeds.Sens_MapMeth = 2;
                    XRefTeds.CalDate_year = 2023;
                    XRefTeds.CalDate_month = 5;
                    XRefTeds.CalDate_day = 27;
                    XRefTeds.Sens_CalInitials = "ABC";
                    XRefTeds.Sens_CalPeriod = 12;
                    XRefTeds.Sens_MeasID = -1;
                    XRefTeds.Sens_RespTime = 0.13691e0;
                    XRefTeds.Excitation = 0.00069741e0;
                    XRefTeds.MaxExcitation = 7.78441e-3;
                    XRefTeds.Selfheating = 5.487e-3;
                    XRefTeds.CoefType = 0;
                    XRefTeds.CVD_R0 = 100;
                    XRefTeds.CVD_A = 3.854E-3F;
                    XRefTeds.CVD_B = 0.05481E-3F;
                    XRefTeds.CVD_C = 0.088474E-3F;
                    XRefTeds.ITS90_RTPW = 100;
                    XRefTeds.ITS90_ALR = 0.1F;
                    XRefTeds.ITS90_BLR = 0.2F;
                    XRefTeds.ITS90_CLR = 0.3F;
                    XRefTeds.ITS90_C2LR = 0.4F;
                    XRefTeds.ITS90_C3LR = 0.5F;
                    XRefTeds.ITS90_C4LR = 0.6F;
                    XRefTeds.ITS90_C5LR = 0.7F;
                    XRefTeds.ITS90_AHR = 0.8F;
                    XRefTeds.ITS90_BHR = 0.9F;
                    XRefTeds.ITS90_CHR = 0.10F;
                    XRefTeds.ITS90_DHR = 0.11F;
                    XRefTeds.ITS90_WHR = 0.12F;
                }
                else
                {

                    // Int32.Parse throws on a non-numeric row 0, so the read stops before any
                    // other field is written and the catch logs it.
                    XRefTeds.ManufacturerId = Int32.Parse(responseData[0, 1]);
                    if(!Int32.TryParse(responseData[1, 1], out XRefTeds.ModelNumber)) XRefTeds.ModelNumber = -1;
                    // Char.TryParse succeeds only for a string of exactly one character, so "AB"
                    // or an empty value gives 'A'.
                    if(!Char.TryParse(responseData[2, 1], out XRefTeds.VersionLetter)) XRefTeds.VersionLetter = 'A';
                    if(!Int32.TryParse(responseData[3,1],out XRefTeds.VersionNumber)) XRefTeds.VersionNumber = -1;
                    XRefTeds.SerialNumber = responseData[4, 1];
                    // Failed parses fall back to fixed values per field rather than a common
                    // sentinel.
                    if(!Byte.TryParse(responseData[5, 1],out XRefTeds.Template)) XRefTeds.Template = 2;
                    // The limits use Double.Parse with the current culture; a bad value throws and
                    // ends the read.
                    XRefTeds.Sens_MinTemp = Double.Parse(responseData[6, 1]);
                    // Row 7's unit text goes through GetTempenum: "CEL" stores 0, "FAR" 1, "KEL"
                    // 2, and anything else 3.
                    XRefTeds.TempUnit = GetTempenum(responseData[7, 1]);
                    XRefTeds.Sens_MaxTemp = Double.Parse(responseData[8, 1]);
                    XRefTeds.Sens_MinElecVal = Double.Parse(responseData[10, 1]);
                    XRefTeds.Sens_MaxElecVal = Double.Parse(responseData[12, 1]);
                    if(!Byte.TryParse(responseData[14, 1], out XRefTeds.Sens_ElecSigType)) XRefTeds.Sens_ElecSigType = 2;
                    if(!Byte.TryParse(responseData[15, 1], out XRefTeds.Sens_MapMeth)) XRefTeds.Sens_MapMeth = 2;

                    DateTime dt;

                    // Row 16 is the calibration date; a value that does not parse leaves the three
                    // date fields unchanged.
                    if (DateTime.TryParse(responseData[16, 1], out dt))
                    {
                        XRefTeds.CalDate_year = dt.Year;
                        XRefTeds.CalDate_month = dt.Month;
                        XRefTeds.CalDate_day = dt.Day;
                    }

                    XRefTeds.Sens_CalInitials = responseData[17, 1];
                    if(!Int32.TryParse(responseData[18,1], out XRefTeds.Sens_CalPeriod)) XRefTeds.Sens_CalPeriod = 2;
                    if(!Int32.TryParse(responseData[19,1], out XRefTeds.Sens_MeasID)) XRefTeds.Sens_MeasID = -1;
                    // Rows 20 to 23 are parsed with Double.Parse and throw on bad text.
                    XRefTeds.Sens_RespTime = Double.Parse(responseData[20, 1]);
                    XRefTeds.Excitation = Double.Parse(responseData[21, 1]);
                    XRefTeds.MaxExcitation = Double.Parse(responseData[22, 1]);
                    XRefTeds.Selfheating = Double.Parse(responseData[23, 1]);
                    if(!Byte.TryParse(responseData[24, 1], out XRefTeds.CoefType)) XRefTeds.CoefType = 0;
                    // Coefficient rows 25 to 41 use Single.Parse with the current culture. The
                    // first bad one throws and leaves the later coefficients untouched.
                    XRefTeds.CVD_R0 = Single.Parse(responseData[25, 1]);
                    XRefTeds.CVD_A = Single.Parse(responseData[26, 1]);
                    XRefTeds.CVD_B = Single.Parse(responseData[27, 1]);
                    XRefTeds.CVD_C = Single.Parse(responseData[28, 1]);
                    XRefTeds.ITS90_RTPW = Single.Parse(responseData[29, 1]);
                    XRefTeds.ITS90_ALR = Single.Parse(responseData[30, 1]);
                    XRefTeds.ITS90_BLR = Single.Parse(responseData[31, 1]);
                    XRefTeds.ITS90_CLR = Single.Parse(responseData[32, 1]);
                    XRefTeds.ITS90_C2LR = Single.Parse(responseData[33, 1]);
                    XRefTeds.ITS90_C3LR = Single.Parse(responseData[34, 1]);
                    XRefTeds.ITS90_C4LR = Single.Parse(responseData[35, 1]);
                    XRefTeds.ITS90_C5LR = Single.Parse(responseData[36, 1]);
                    XRefTeds.ITS90_AHR = Single.Parse(responseData[37, 1]);
                    XRefTeds.ITS90_BHR = Single.Parse(responseData[38, 1]);
                    XRefTeds.ITS90_CHR = Single.Parse(responseData[39, 1]);
                    XRefTeds.ITS90_DHR = Single.Parse(responseData[40, 1]);
                    XRefTeds.ITS90_WHR = Single.Parse(responseData[41, 1]);
                }

            }
            catch (System.Exception ex)
            {
                DumpException("[ReadXRefCoefProbe] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);

            }
        }

        /// <summary>
        /// Reads the XDIFF probe record; the unit rows 9, 11 and 13 and row 21 (the built-in RTD
        /// flag, which follows from the CJ source in row 22) are not read, and the row layout
        /// differs from the XREF record after row 20.
        /// </summary>
        public void ReadXDiffCoefProbe(ref TJSonTedsData XDiffTeds)
        {
            try
            {
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibXDIFFPortProbe);
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return;

                // ManufacturerId uses Int32.Parse, so a non-numeric row 0 stops the read before
                // anything else is written.
                XDiffTeds.ManufacturerId = Int32.Parse(responseData[0, 1]);
                if (!Int32.TryParse(responseData[1, 1], out XDiffTeds.ModelNumber)) XDiffTeds.ModelNumber = -1;
                if (!Char.TryParse(responseData[2, 1], out XDiffTeds.VersionLetter)) XDiffTeds.VersionLetter = 'A';
                if (!Int32.TryParse(responseData[3, 1], out XDiffTeds.VersionNumber)) XDiffTeds.VersionNumber = -1;
                XDiffTeds.SerialNumber = responseData[4, 1];
                // The fallbacks differ from the XREF read: Template 1 here, and map method 6
                // below.
                if (!Byte.TryParse(responseData[5, 1], out XDiffTeds.Template)) XDiffTeds.Template = 1;
                XDiffTeds.Sens_MinTemp = Double.Parse(responseData[6, 1]);
                XDiffTeds.TempUnit = GetTempenum(responseData[7, 1]);
                XDiffTeds.Sens_MaxTemp = Double.Parse(responseData[8, 1]);
                XDiffTeds.Sens_MinElecVal = Double.Parse(responseData[10, 1]);
                XDiffTeds.Sens_MaxElecVal = Double.Parse(responseData[12, 1]);
                if (!Byte.TryParse(responseData[14, 1], out XDiffTeds.Sens_ElecSigType)) XDiffTeds.Sens_ElecSigType = 2;
                if (!Byte.TryParse(responseData[15, 1], out XDiffTeds.Sens_MapMeth)) XDiffTeds.Sens_MapMeth = 6;

                DateTime dt;

                if (DateTime.TryParse(responseData[16, 1], out dt))
                {
                    XDiffTeds.CalDate_year = dt.Year;
                    XDiffTeds.CalDate_month = dt.Month;
                    XDiffTeds.CalDate_day = dt.Day;
                }

                XDiffTeds.Sens_CalInitials = responseData[17, 1];
                if (!Int32.TryParse(responseData[18, 1], out XDiffTeds.Sens_CalPeriod)) XDiffTeds.Sens_CalPeriod = 2;
                if (!Int32.TryParse(responseData[19, 1], out XDiffTeds.Sens_MeasID)) XDiffTeds.Sens_MeasID = -1;
                XDiffTeds.Sens_RespTime = Double.Parse(responseData[20, 1]);
                // The cold-junction flag is row 22; row 21 is not read.
                if (!Byte.TryParse(responseData[22, 1], out XDiffTeds.Sens_CJ_ONOFF)) XDiffTeds.Sens_CJ_ONOFF = 0;
                XDiffTeds.Excitation = Double.Parse(responseData[23, 1]);
                XDiffTeds.MaxExcitation = Double.Parse(responseData[24, 1]);
                XDiffTeds.Selfheating = Double.Parse(responseData[25, 1]);
                // CoefType is taken from row 27 before TC_Res is taken from row 26; the order of
                // these two statements does not change the result.
                if (!Byte.TryParse(responseData[27, 1], out XDiffTeds.CoefType)) XDiffTeds.CoefType = 3;
                XDiffTeds.TC_Res = Single.Parse(responseData[26, 1]);
                // Rows 28 to 34 hold the cold-junction coefficients and the three corrections,
                // parsed with Single.Parse.
                XDiffTeds.CJC_Cvd_R0 = Single.Parse(responseData[28, 1]);
                XDiffTeds.CJC_Cvd_A = Single.Parse(responseData[29, 1]);
                XDiffTeds.CJC_Cvd_B = Single.Parse(responseData[30, 1]);
                XDiffTeds.CJC_Cvd_C = Single.Parse(responseData[31, 1]);
                XDiffTeds.Correction_A = Single.Parse(responseData[32, 1]);
                XDiffTeds.Correction_B = Single.Parse(responseData[33, 1]);
                XDiffTeds.Correction_C = Single.Parse(responseData[34, 1]);

            }
            catch (System.Exception ex)
            {
                DumpException("[ReadXDiffCoefProbe] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);

            }
        }

        public void InitXRef(ref ReferenceSensorClass XRef)
        {
        }

 
        /// <summary>
        /// Sends the XREF probe record as 42 fields in the device's order, with the unit text after
        /// each temperature and "RTD" after each electrical limit. Trailing NUL characters are
        /// stripped from text fields copied from fixed-size buffers.
        /// </summary>
        public bool WriteXRefCoefProbe(TJSonTedsData RibXRefTeds)
        {
            // Starts true and is replaced by the echo result, or set false by the catch.
            bool retVal = true;
            try
            {
                // Inside the try, so a short parameter list or a null text field is logged and
                // gives false.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteRibXREFPortProbe);
                telegramData[0] = RibXRefTeds.ManufacturerId.ToString();
                telegramData[1] = RibXRefTeds.ModelNumber.ToString();
                // VersionLetter goes out as a one-character string.
                telegramData[2] = Char.ToString(RibXRefTeds.VersionLetter);
                telegramData[3] = RibXRefTeds.VersionNumber.ToString();
                // TrimEnd removes only trailing NUL characters; a NUL in the middle stays in the
                // text that is sent.
                telegramData[4] = RibXRefTeds.SerialNumber.TrimEnd("\0".ToCharArray());
                telegramData[5] = RibXRefTeds.Template.ToString();
                telegramData[6] = RibXRefTeds.Sens_MinTemp.ToString();
                // TempUnit is turned back into unit text by GetTempStr and sent after both
                // temperature limits.
                telegramData[7] = GetTempStr(RibXRefTeds.TempUnit);
                telegramData[8] = RibXRefTeds.Sens_MaxTemp.ToString();
                telegramData[9] = GetTempStr(RibXRefTeds.TempUnit);
                telegramData[10] = RibXRefTeds.Sens_MinElecVal.ToString();
                telegramData[11] = "RTD";
                telegramData[12] = RibXRefTeds.Sens_MaxElecVal.ToString();
                telegramData[13] = "RTD";
                telegramData[14] = RibXRefTeds.Sens_ElecSigType.ToString();
                telegramData[15] = RibXRefTeds.Sens_MapMeth.ToString();
                // Example: year 2021, month 9, day 4 is sent as "2021-09-04".
                telegramData[16] = String.Format("{0:d4}-{1:d2}-{2:d2}", RibXRefTeds.CalDate_year, RibXRefTeds.CalDate_month, RibXRefTeds.CalDate_day);
                telegramData[17] = RibXRefTeds.Sens_CalInitials.TrimEnd("\0".ToCharArray());
                telegramData[18] = RibXRefTeds.Sens_CalPeriod.ToString();
                telegramData[19] = RibXRefTeds.Sens_MeasID.ToString();
                telegramData[20] = RibXRefTeds.Sens_RespTime.ToString();
                telegramData[21] = RibXRefTeds.Excitation.ToString();
                telegramData[22] = RibXRefTeds.MaxExcitation.ToString();
                telegramData[23] = RibXRefTeds.Selfheating.ToString();
                telegramData[24] = RibXRefTeds.CoefType.ToString();
                telegramData[25] = RibXRefTeds.CVD_R0.ToString();
                telegramData[26] = RibXRefTeds.CVD_A.ToString();
                telegramData[27] = RibXRefTeds.CVD_B.ToString();
                telegramData[28] = RibXRefTeds.CVD_C.ToString();
                telegramData[29] = RibXRefTeds.ITS90_RTPW.ToString();
                telegramData[30] = RibXRefTeds.ITS90_ALR.ToString();
                telegramData[31] = RibXRefTeds.ITS90_BLR.ToString();
                telegramData[32] = RibXRefTeds.ITS90_CLR.ToString();
                telegramData[33] = RibXRefTeds.ITS90_C2LR.ToString();
                telegramData[34] = RibXRefTeds.ITS90_C3LR.ToString();
                telegramData[35] = RibXRefTeds.ITS90_C4LR.ToString();
                telegramData[36] = RibXRefTeds.ITS90_C5LR.ToString();
                telegramData[37] = RibXRefTeds.ITS90_AHR.ToString();
                telegramData[38] = RibXRefTeds.ITS90_BHR.ToString();
                telegramData[39] = RibXRefTeds.ITS90_CHR.ToString();
                telegramData[40] = RibXRefTeds.ITS90_DHR.ToString();
                telegramData[41] = RibXRefTeds.ITS90_WHR.ToString();

                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;

                // Exact comparison of row 0 with the command's verifyWrite.
                retVal = responseData[0, 1] == verifyWrite;
            }
            catch (System.Exception ex)
            {
                DumpException("[WriteXRefCoefProbe] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The XDIFF record carries extra fields, a cold-junction switch and a resistance, so its
        /// field numbers after 20 differ from the XREF record.
        /// </summary>
        public bool WriteXDiffCoefProbe(TJSonTedsData XDiffTeds)
        {
            bool retVal = true;
            try
            {
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteRibXDIFFPortProbe);
                telegramData[0] = XDiffTeds.ManufacturerId.ToString();
                telegramData[1] = XDiffTeds.ModelNumber.ToString();
                telegramData[2] = Char.ToString(XDiffTeds.VersionLetter);
                telegramData[3] = XDiffTeds.VersionNumber.ToString();
                telegramData[4] = XDiffTeds.SerialNumber.TrimEnd("\0".ToCharArray());
                telegramData[5] = XDiffTeds.Template.ToString();
                telegramData[6] = XDiffTeds.Sens_MinTemp.ToString();
                telegramData[7] = GetTempStr(XDiffTeds.TempUnit);
                telegramData[8] = XDiffTeds.Sens_MaxTemp.ToString();
                telegramData[9] = GetTempStr(XDiffTeds.TempUnit);
                telegramData[10] = XDiffTeds.Sens_MinElecVal.ToString();
                // Unlike the XREF record, the electrical limits here carry the temperature unit
                // text instead of "RTD".
                telegramData[11] = GetTempStr(XDiffTeds.TempUnit);
                telegramData[12] = XDiffTeds.Sens_MaxElecVal.ToString();
                telegramData[13] = GetTempStr(XDiffTeds.TempUnit);
                telegramData[14] = XDiffTeds.Sens_ElecSigType.ToString();
                telegramData[15] = XDiffTeds.Sens_MapMeth.ToString();
                telegramData[16] = String.Format("{0:d4}-{1:d2}-{2:d2}", XDiffTeds.CalDate_year, XDiffTeds.CalDate_month, XDiffTeds.CalDate_day);
                telegramData[17] = XDiffTeds.Sens_CalInitials.TrimEnd("\0".ToCharArray());
                telegramData[18] = XDiffTeds.Sens_CalPeriod.ToString();
                telegramData[19] = XDiffTeds.Sens_MeasID.ToString();
                telegramData[20] = XDiffTeds.Sens_RespTime.ToString();
                // Field 21 is the cold-junction switch, which the read takes from row 22; from
                // here on the field numbers differ from the reply rows.
                telegramData[21] = XDiffTeds.Sens_CJ_ONOFF.ToString();
                telegramData[22] = XDiffTeds.Excitation.ToString();
                telegramData[23] = XDiffTeds.MaxExcitation.ToString();
                telegramData[24] = XDiffTeds.Selfheating.ToString();
                // TC_Res goes before CoefType, matching the read's rows 26 and 27.
                telegramData[25] = XDiffTeds.TC_Res.ToString();
                telegramData[26] = XDiffTeds.CoefType.ToString();
                telegramData[27] = XDiffTeds.CJC_Cvd_R0.ToString();
                telegramData[28] = XDiffTeds.CJC_Cvd_A.ToString();
                telegramData[29] = XDiffTeds.CJC_Cvd_B.ToString();
                telegramData[30] = XDiffTeds.CJC_Cvd_C.ToString();
                telegramData[31] = XDiffTeds.Correction_A.ToString();
                telegramData[32] = XDiffTeds.Correction_B.ToString();
                telegramData[33] = XDiffTeds.Correction_C.ToString();
                // 34 fields, 0 to 33, so the XDIFF parameter list must have at least 34 positions.
                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;

                retVal = responseData[0, 1] == verifyWrite;
            }
            catch (System.Exception ex)
            {
                DumpException("[WriteXDiffCoefProbe] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// XRefStatus and XDiffStatus of 1 on entry ask for that port to be checked; on return 1
        /// means the probe answered with something other than "Error". Both are cleared first, so a
        /// port not asked for always comes back as 0 with its placeholder serial number.
        /// </summary>
        public void ReadXRefXDiffStatus(ref TJSonStatusXRefXDiff XStatus)
        {
            // The requests are captured before the status fields are cleared below.
            bool bXDiff = XStatus.XDiffStatus == 1;
            bool bXRef = (XStatus.XRefStatus == 1);
            XStatus.XRefStatus = 0;
            XStatus.XDiffStatus = 0;
            XStatus.XRefCoefType = 0;
            XStatus.XRefCoefType = 0;
            XStatus.RefMakeId = 0;
            XStatus.XDiffMakerId = 0;
            // Placeholder serial numbers for both ports. A port that is asked for clears its own
            // to empty before its request.
            XStatus.RefSerialNo = "999999";
            XStatus.XDiffSerialNo = "111111";

            try
            {
                if (bXRef)
                {
                    XStatus.RefSerialNo = string.Empty;
                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibXREFPort);

                    returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                    // A failed XREF send returns before the XDIFF port is tried, leaving
                    // XDiffStatus at 0.
                    if (DevStatus != returnCodes.eSuccess) return;
                    // Any first value other than exactly "Error" counts as an answer and is taken
                    // as the serial number.
                    if (responseData[0, 1] != "Error")
                    {
                        XStatus.RefSerialNo = responseData[0, 1];
                        // Row 8 of the port reply is the coefficient type, the same row
                        // ReadXRefPort reads as CoefficientsType; a non-numeric value gives 2.
                        if (!Byte.TryParse(responseData[8, 1], out XStatus.XRefCoefType)) XStatus.XRefCoefType = 2;
                        XStatus.XRefStatus = 1;
                    }
                }

                if (bXDiff)
                {
                    XStatus.XDiffSerialNo = string.Empty;
                    SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibXDIFFPort);

                    returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                    if (DevStatus != returnCodes.eSuccess) return;
                    // The XDIFF check stores only the serial number and the status; no coefficient
                    // type is read for it.
                    if (responseData[0, 1] != "Error")
                    {
                        XStatus.XDiffSerialNo = responseData[0, 1];
                        XStatus.XDiffStatus = 1;
                    }
                }
            }
            catch (System.Exception ex)
            {
                DumpException("[GetXRefXDiffStatus_60] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
            }
        }
    

        /// <summary>
        /// Row 4 holds the unit for the maximum temperature and is skipped; Single.Parse throws on
        /// a bad value and the exception reaches the caller.
        /// </summary>
        public void ReadXRefPort(ref TJsonXRefPort XRef)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibXREFPort);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            // On a failed send every field keeps the caller's value. There is no catch, so parse
            // errors below reach the caller.
            if (DevStatus != returnCodes.eSuccess) return;
            XRef.SerialNumber = responseData[0, 1];
            // Double.Parse uses the current culture and throws on bad text.
            XRef.MinTemperature = Double.Parse(responseData[1, 1]);
            XRef.TUnit = responseData[2, 1];
            XRef.MaxTemperature = Double.Parse(responseData[3, 1]);

            DateTime dt;
            // Row 5 is the calibration date; row 4, the unit after the maximum, is skipped.
            if (DateTime.TryParse(responseData[5, 1], out dt))
            {
                XRef.CalDate_year = dt.Year;
                XRef.CalDate_month = dt.Month;
                XRef.CalDate_day = dt.Day;
            }

            XRef.Initials = responseData[6, 1];

            if(!Int32.TryParse(responseData[7, 1],out XRef.CalibrationPeriod)) XRef.CalibrationPeriod = -1;
            // Falls back to 1 when row 8 is not numeric.
            if(!Int32.TryParse(responseData[8, 1],out XRef.CoefficientsType)) XRef.CoefficientsType = 1;
            // Rows 9 to 25 are seventeen coefficients parsed with Single.Parse; the first bad one
            // throws.
            XRef.CvdR0 = Single.Parse(responseData[9, 1]);
            XRef.CvdA = Single.Parse(responseData[10, 1]);
            XRef.CvdB = Single.Parse(responseData[11, 1]);
            XRef.CvdC = Single.Parse(responseData[12, 1]);
            XRef.RTPW = Single.Parse(responseData[13, 1]);
            XRef.ALR = Single.Parse(responseData[14, 1]);
            XRef.BLR = Single.Parse(responseData[15, 1]);
            XRef.CLR = Single.Parse(responseData[16, 1]);
            XRef.CLR2 = Single.Parse(responseData[17, 1]);
            XRef.CLR3 = Single.Parse(responseData[18, 1]);
            XRef.CLR4 = Single.Parse(responseData[19, 1]);
            XRef.CLR5 = Single.Parse(responseData[20, 1]);
            XRef.AHR = Single.Parse(responseData[21, 1]);
            XRef.BHR = Single.Parse(responseData[22, 1]);
            XRef.CHR = Single.Parse(responseData[23, 1]);
            XRef.DHR = Single.Parse(responseData[24, 1]);
            XRef.W = Single.Parse(responseData[25, 1]);
        }

        /// <summary>
        /// The XDIFF port reply ends sooner than the XREF one: after the calibration period at row
        /// 7 come three coefficients at rows 8 to 10.
        /// </summary>
        public void ReadXDiffPort(ref TJsonXDiffPort XDiff)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetRibXDIFFPort);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return;
            XDiff.SerialNumber = responseData[0, 1];
            // Min and max use invariant TryParse, unlike ReadXRefPort's Double.Parse, so a bad
            // value gives 0 instead of an exception.
            Double.TryParse(responseData[1, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out XDiff.MinTemperature);
            XDiff.TUnit = responseData[2, 1];
            Double.TryParse(responseData[3, 1], NumberStyles.Any, CultureInfo.InvariantCulture, out XDiff.MaxTemperature);

            DateTime dt;
            if (DateTime.TryParse(responseData[5, 1], out dt))
            {
                XDiff.CalDate_year = dt.Year;
                XDiff.CalDate_month = dt.Month;
                XDiff.CalDate_day = dt.Day;
            }
            XDiff.Initials = responseData[6, 1];
            if(!Int32.TryParse(responseData[7, 1],out XDiff.CalibrationPeriod)) XDiff.CalibrationPeriod = -1;

            // The coefficients use Single.Parse with the current culture and throw to the caller
            // on bad text.
            XDiff.CoefA = Single.Parse(responseData[8, 1]);
            XDiff.CoefB = Single.Parse(responseData[9, 1]);
            XDiff.CoefC = Single.Parse(responseData[10, 1]);
        }

        /// <summary>
        /// The "0" parameter is sent as the selector; row 0 of the reply is the echo and rows 1 and
        /// 2 the two flags.
        /// </summary>
        public bool ReadSibCnvrtToTemp(ref TJSONSibConvertToTemp SibCvrtTemp)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetSIBCnvrtToTemp);
            telegramData[0] = "0";

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            // Both flags are parsed before the echo is checked, so a bad flag throws to the caller
            // even when the echo would have failed.
            SibCvrtTemp.Sib1Convert = Boolean.Parse(responseData[1, 1]);
            SibCvrtTemp.Sib2Convert = Boolean.Parse(responseData[2, 1]);

            return responseData[0, 1] == "SensorConvertToTemperature";

        }
        /// <summary>
        /// Sends the caller's selector, unlike ReadSibCnvrtToTemp, which always sends "0".
        /// </summary>
        public bool WriteSibCnvrtToTemp(TJSONSibConvertToTemp sibCvrtToTemp)
        {
            bool retVal = false;

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibCnvrtToTemp);
            // Three parameters: the selector and one flag per input, each as "True" or "False".
            telegramData[0] = sibCvrtToTemp.Select.ToString();
            telegramData[1] = sibCvrtToTemp.Sib1Convert.ToString();
            telegramData[2] = sibCvrtToTemp.Sib2Convert.ToString();


            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;

            retVal = responseData[0, 1] == "SensorConvertToTemperature";

            return retVal;
        }

        /// <summary>
        /// Writes port types first, then conversion flags, then the settings for each input's type.
        /// It stops at the first failed echo; the second input's result overwrites the first's, so
        /// the return value reflects the last telegram sent. Types "None" and "Switch" need no
        /// settings telegram.
        /// </summary>
        public bool ConfigureSibPorts(TJSONSibConfigData configdata)
        {
            try
            {
                // Step one sends the two input types. SetupTelegram is called again before each
                // later step, so every step gets a fresh parameter array.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibPort);
                telegramData[0] = configdata.Select.ToString();
                telegramData[1] = configdata.SutInput1;
                telegramData[2] = configdata.SutInput2;

                returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;

                // Each step stops the method on a failed status or a wrong echo, so later steps
                // are not sent.
                bool retVal = responseData[0, 1] == "SibPort";
                if (!retVal) return retVal;
                // The convert flags are sent with the same selector as the type step.
                SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibCnvrtToTemp);
                telegramData[0] = configdata.Select.ToString();
                telegramData[1] = configdata.ConvrtToTempSIB1.ToString();
                telegramData[2] = configdata.ConvrtToTempSIB2.ToString();

                DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                if (DevStatus != returnCodes.eSuccess) return false;
                retVal = responseData[0, 1] == "SensorConvertToTemperature";

                if (!retVal) return retVal;
                
                // Matching is exact and case-sensitive. A type not listed, such as "voltage",
                // sends nothing and leaves retVal true from the convert step.
                switch (configdata.SutInput1)
                {
                    case "None": break;
                    case "Voltage":
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibVoltPort);
                        // "1" selects input 1, and only its block, positions 1 to 8, is filled;
                        // later positions of the array stay null.
                        telegramData[0] = 1.ToString();
                        telegramData[1] = configdata.TemperatureLow1.ToString();
                        telegramData[2] = configdata.TempUnitSIB1;
                        telegramData[3] = configdata.TemperatureHigh1.ToString();
                        telegramData[4] = configdata.TempUnitSIB1;
                        telegramData[5] = configdata.InputLow1.ToString();
                        telegramData[6] = "V";
                        telegramData[7] = configdata.InputHigh1.ToString();
                        telegramData[8] = "V";
                        
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibVoltagePort";
                        break;
                    case "Current":
                        // Current adds the loop-power flag at position 9, one past the voltage
                        // layout.
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibCurrentPort);
                        telegramData[0] = 1.ToString();
                        telegramData[1] = configdata.TemperatureLow1.ToString();
                        telegramData[2] = configdata.TempUnitSIB1;
                        telegramData[3] = configdata.TemperatureHigh1.ToString();
                        telegramData[4] = configdata.TempUnitSIB1;
                        telegramData[5] = configdata.InputLow1.ToString();
                        telegramData[6] = "mA";
                        telegramData[7] = configdata.InputHigh1.ToString();
                        telegramData[8] = "mA";
                        telegramData[9] = configdata.LoopPower1.ToString();
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibCurrentPort";
                        break;
                    case "RTD":
                        // Only the wires and type of input 1 are sent, at positions 1 and 2 as in
                        // WriteSIBRtdConfig.
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibRTDPort);
                        telegramData[0] = 1.ToString();
                        telegramData[1] = configdata.Wires1.ToString();
                        telegramData[2] = configdata.SensorType1;
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibRTDPort";
                        break;
                    case "TC":
                        // Input 1's TC values fill positions 1 to 4, in the WriteSIBTCConfig
                        // order.
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibTCPort);
                        telegramData[0] = 1.ToString();
                        telegramData[1] = configdata.CompensationMode1.ToString();
                        telegramData[2] = configdata.ManualTemp1.ToString();
                        telegramData[3] = configdata.TempUnitSIB1;
                        telegramData[4] = configdata.SensorType1;
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibTCPort";
                        break;
                    case "Switch": break;
                }
                switch (configdata.SutInput2)
                {
                    case "None": break;
                    case "Voltage":
                        // For input 2 only the fields of the second block are filled, at the same
                        // positions WriteSIBVoltConfig uses; fields of the first block stay null.
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibVoltPort);
                        telegramData[0] = 2.ToString();
                        telegramData[9] = configdata.TemperatureLow2.ToString();
                        telegramData[10] = configdata.TempUnitSIB2;
                        telegramData[11] = configdata.TemperatureHigh2.ToString();
                        telegramData[12] = configdata.TempUnitSIB2;
                        telegramData[13] = configdata.InputLow2.ToString();
                        telegramData[14] = "V";
                        telegramData[15] = configdata.InputHigh2.ToString();
                        telegramData[16] = "V";
                        
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibVoltagePort";

                        break;
                    case "Current":
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibCurrentPort);
                        // Input 2's current block starts at position 10, as in WriteSIBmAConfig,
                        // and positions 1 to 9 stay null.
                        telegramData[0] = 2.ToString();
                        telegramData[10] = configdata.TemperatureLow2.ToString();
                        telegramData[11] = configdata.TempUnitSIB2;
                        telegramData[12] = configdata.TemperatureHigh2.ToString();
                        telegramData[13] = configdata.TempUnitSIB2;
                        telegramData[14] = configdata.InputLow2.ToString();
                        telegramData[15] = "mA";
                        telegramData[16] = configdata.InputHigh2.ToString();
                        telegramData[17] = "mA";
                        telegramData[18] = configdata.LoopPower2.ToString();
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibCurrentPort";


                        break;
                    case "RTD":
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibRTDPort);
                        // Input 2's RTD fields sit at positions 3 and 4, as in WriteSIBRtdConfig.
                        telegramData[0] = 2.ToString();
                        telegramData[3] = configdata.Wires2.ToString();
                        telegramData[4] = configdata.SensorType2;
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibRTDPort";

                        break;
                    case "TC":
                        SetupTelegram(ClassJSONModule.JSON_COMMANDS.WriteSibTCPort);
                        // Input 2's TC values fill positions 5 to 8.
                        telegramData[0] = 2.ToString();
                        telegramData[5] = configdata.CompensationMode2.ToString();
                        telegramData[6] = configdata.ManualTemp2.ToString();
                        telegramData[7] = configdata.TempUnitSIB2;
                        telegramData[8] = configdata.SensorType2;
                        DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
                        if (DevStatus != returnCodes.eSuccess) return false;
                        retVal = responseData[0, 1] == "SibTCPort";


                        break;

                    case "Switch":
                        {
                            break;
                        }
                }
                // retVal holds the last echo compared; with "None" or "Switch" on both inputs that
                // is the convert step's echo.
                return retVal;
            }
            catch(Exception)
            {
                // Any exception, such as a position beyond the parameter count or a null parameter
                // array, gives false without a log entry.
                return false;
            }
        }

        /// <summary>
        /// The mirror of ConfigureSibPorts: reads the input types and the convert flags of both
        /// inputs, then each input's settings from the read of its type.
        /// </summary>
        public bool ReadSibPortsConfig(ref TJSONSibConfigData configdata)
        {
            try
            {
                TJsonSIBConfig ports = new TJsonSIBConfig();
                // ReadSIBPort's result is not checked. On a failed send the types stay null, the
                // reads below are still attempted, and the final test returns false.
                ReadSIBPort(ref ports);
                // Both input types are copied first, because they choose which of the reads below
                // run.
                configdata.SutInput1 = ports.SutInput1;
                configdata.SutInput2 = ports.SutInput2;
                TJSONSibConvertToTemp convert = new TJSONSibConvertToTemp();
                // A failed send or a mismatched echo from the convert read stops here with false.
                if (!ReadSibCnvrtToTemp(ref convert)) return false;
                configdata.ConvrtToTempSIB1 = convert.Sib1Convert;
                configdata.ConvrtToTempSIB2 = convert.Sib2Convert;

                // One scaling struct is used per input and replaced before input 2, so values read
                // for input 1 cannot carry over into input 2.
                TJsonSIBScalingConfig scaling = new TJsonSIBScalingConfig();
                // Voltage and Current reads fill the same scaling struct, and the block below
                // copies its fields whichever was read; for a voltage input LoopPower1 comes back
                // false.
                if (configdata.SutInput1 == "Voltage") ReadSIBVoltConfig(ref scaling);
                if (configdata.SutInput1 == "Current") ReadSIBmAConfig(ref scaling);
                if (configdata.SutInput1 == "Voltage" || configdata.SutInput1 == "Current")
                {
                    configdata.TempUnitSIB1 = scaling.TUnit1;
                    configdata.TemperatureLow1 = scaling.TemperatureLow1;
                    configdata.TemperatureHigh1 = scaling.TemperatureHigh1;
                    configdata.InputLow1 = scaling.InputLow1;
                    configdata.InputHigh1 = scaling.InputHigh1;
                    configdata.LoopPower1 = scaling.LoopPower1;
                }
                scaling = new TJsonSIBScalingConfig();
                if (configdata.SutInput2 == "Voltage") ReadSIBVoltConfig(ref scaling);
                if (configdata.SutInput2 == "Current") ReadSIBmAConfig(ref scaling);
                if (configdata.SutInput2 == "Voltage" || configdata.SutInput2 == "Current")
                {
                    configdata.TempUnitSIB2 = scaling.TUnit2;
                    configdata.TemperatureLow2 = scaling.TemperatureLow2;
                    configdata.TemperatureHigh2 = scaling.TemperatureHigh2;
                    configdata.InputLow2 = scaling.InputLow2;
                    configdata.InputHigh2 = scaling.InputHigh2;
                    configdata.LoopPower2 = scaling.LoopPower2;
                }

                // A single RTD read serves both inputs and is skipped when neither input is RTD.
                TJsonSIBRtdConfig rtd = new TJsonSIBRtdConfig();
                if (configdata.SutInput1 == "RTD" || configdata.SutInput2 == "RTD") ReadSIBRtdConfig(ref rtd);
                if (configdata.SutInput1 == "RTD")
                {
                    configdata.Wires1 = rtd.Wires1;
                    configdata.SensorType1 = rtd.SensorType1;
                }
                if (configdata.SutInput2 == "RTD")
                {
                    configdata.Wires2 = rtd.Wires2;
                    configdata.SensorType2 = rtd.SensorType2;
                }

                TJsonSIBTCConfig tc = new TJsonSIBTCConfig();
                if (configdata.SutInput1 == "TC" || configdata.SutInput2 == "TC") ReadSIBTCConfig(ref tc);
                if (configdata.SutInput1 == "TC")
                {
                    configdata.CompensationMode1 = tc.CompensationMode1;
                    configdata.ManualTemp1 = tc.ManualTemp1;
                    configdata.TempUnitSIB1 = tc.TUnit1;
                    configdata.SensorType1 = tc.SensorType1;
                }
                if (configdata.SutInput2 == "TC")
                {
                    configdata.CompensationMode2 = tc.CompensationMode2;
                    configdata.ManualTemp2 = tc.ManualTemp2;
                    configdata.TempUnitSIB2 = tc.TUnit2;
                    configdata.SensorType2 = tc.SensorType2;
                }
                // Success is judged only by the first input type being set.
                return configdata.SutInput1 != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The work-order path is passed to the transport layer before the request.
        /// </summary>
        public bool GetWorkOrderList(string WoPath)
        {
            m_ZalmerioJsonClient.m_JSONCom.SetWOPath(WoPath);

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetWorkOrderList);
            
            // "Calibrator" is the only parameter.
            telegramData[0] = "Calibrator";

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
           // true means the echo matched; the list content itself stays in responseData.
           return responseData[0, 1] == "ListWorkOrders";
        }
        /// <summary>
        /// The path is set first, then "Calibration" and the two identifiers are sent as given,
        /// with no format check.
        /// </summary>
        public bool GetWorkOrderResult(string WoPath, string WO_GUID, string Result_GUID)
        {
            m_ZalmerioJsonClient.m_JSONCom.SetWOPath(WoPath);

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.GetWorkOrderResult);
            telegramData[0] = "Calibration";
            telegramData[1] = WO_GUID;
            telegramData[2] = Result_GUID;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
           return responseData[0, 1] == "WorkOrderResult";
        }

        /// <summary>
        /// Only the path is passed, through SetWOPath; the telegram's parameters are left as
        /// SetupTelegram created them.
        /// </summary>
        public bool AddWorkOrder(string WoPath)
        {
            m_ZalmerioJsonClient.m_JSONCom.SetWOPath(WoPath);

            SetupTelegram(ClassJSONModule.JSON_COMMANDS.AddWorkOrder);

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "WorkOrder";
        }

        /// <summary>
        /// The identifier is the only parameter; the delete methods do not call SetWOPath.
        /// </summary>
        public bool DeleteWorkOrder(string WOGuid)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.DeleteSingleWO);

            telegramData[0] = WOGuid;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "DeleteWorkOrder";
        }


        /// <summary>
        /// Both identifiers are sent as given, and the expected echo is "DeleteWorkOrderResult".
        /// </summary>
        public bool DeleteWorkOrderResults(string WOGUID, string ResultGUID)
        {
            SetupTelegram(ClassJSONModule.JSON_COMMANDS.DeleteWOResult);

            telegramData[0] = WOGUID;
            telegramData[1] = ResultGUID;

            returnCodes DevStatus = m_ZalmerioJsonClient.m_JSONCom.SendTelegram(majorTelegram, minorTelegram, telegramData, out responseData);
            if (DevStatus != returnCodes.eSuccess) return false;
            return responseData[0, 1] == "DeleteWorkOrderResult";
        }


        /// <summary>
        /// Returns Success with a null reply without contacting the device; the public methods call
        /// the transport layer's SendTelegram directly.
        /// </summary>
        private returnCodes SendTelegram(string majorTelegram, string minorTelegram, string[,] telegramData, out string[,] responseData)
        {
            responseData = null;
            returnCodes DevStatus = returnCodes.eSuccess;
            return DevStatus;
        }

 
        /// <summary>
        /// Appends to a dump file in the current working directory, so the file location follows
        /// whatever directory the process is running in. When the file cannot be written, the error
        /// goes to the Windows event log instead.
        /// </summary>
        public void DumpException(string Ermsg)
        {
            // Directory.GetCurrentDirectory can differ from the program folder, unlike the
            // BaseDirectory used for UsbDevList.xml.
            string DumpPath = Directory.GetCurrentDirectory() + "\\ZALMERIO_Dump.txt";
            StreamWriter sw = null;

            try
            {
                // The true argument appends, so the file keeps growing across calls and runs;
                // nothing here truncates it.
                sw = new StreamWriter(DumpPath, true);
                sw.WriteLine("JalmeTro plugin:" + Ermsg);
                sw.Close();
            }
            catch (Exception ex)
            {
                // Closes the writer when the failure came after it was opened, such as during
                // WriteLine.
                if (sw != null)
                    sw.Close();
                // The built-in Application source needs no registration.
                EventLog FileErrorLog = new EventLog();
                FileErrorLog.Source = "Application";
                // Logs the inner exception's message when there is one, otherwise the exception's
                // own message.
                FileErrorLog.WriteEntry(ex.InnerException != null ? ex.InnerException?.Message : ex.Message);
                // Debug.Assert runs only in builds with DEBUG defined; in release builds the call
                // is removed.
                Debug.Assert(false, ex.Message);
            }
        }

        /// <summary>
        /// Returns the PortName values of registry entries under the USB enum key whose names start
        /// with the given VID and PID. The check before the registry scan returns an empty list
        /// when no matching device is connected.
        /// </summary>
        private List<string> ComPortNames(String VID, String PID, bool debug)
        {
            // The "." matches any single character between the two parts of the key name.
            String pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);
            // IgnoreCase lets lower-case registry key names match upper-case VID and PID
            // arguments.
            Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
            List<string> comports = new List<string>();

            // IsUsbDeviceConnected takes its arguments as pid then vid, but it only checks that
            // both strings appear, so passing VID first gives the same result.
            if (!IsUsbDeviceConnected(VID, PID)) // Do not bother trying to get name of USB device if not connected
                return comports;

            RegistryKey rk1 = Registry.LocalMachine;
            // Opened read-only; each matching device key below holds one subkey per device
            // instance.
            RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB");

            foreach (String s3 in rk2.GetSubKeyNames())
            {
                if (_rx.Match(s3).Success)
                {
                    // One VID and PID pair can yield several port names, one for each instance
                    // subkey.
                    RegistryKey rk3 = rk2.OpenSubKey(s3);
                    foreach (String s in rk3.GetSubKeyNames())
                    {

                        RegistryKey rk4 = rk3.OpenSubKey(s);
                        if (debug)
                            MessageBox.Show("rK4 name=" + rk3.Name);

                        // Instances without a Device Parameters key are skipped.
                        RegistryKey rk5 = rk4.OpenSubKey("Device Parameters");

                        if (debug)
                            MessageBox.Show("rk5 Name=" + rk4.Name);

                        if (rk5 != null)
                        {
                            if (debug)
                                MessageBox.Show("rk6 Name=" + rk5.Name + "PORTNAME =" + (string)rk5.GetValue("PortName"));
                            // A missing PortName value adds null to the list.
                            comports.Add((string)rk5.GetValue("PortName"));
                        }
                        else
                            if (debug)
                                MessageBox.Show("rk6 Null");
                    }
                }
            }
            return comports;
        }

        /// <summary>
        /// Compares port numbers only, against the ports gathered so far in the current build.
        /// </summary>
        public bool Duplicate(int port)
        {
            return (com.Exists(x => x.PortNo == port));
        }

        /// <summary>
        /// Matches when the WMI object's text contains both strings, in any order and anywhere in
        /// it.
        /// </summary>
        public bool IsUsbDeviceConnected(String pid, String vid)
        {
            // The query lists every USB controller-to-device link; each object is turned into text
            // and searched.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_USBControllerDevice"))
            {
                using (ManagementObjectCollection collection = searcher.Get())
                {
                    foreach (ManagementBaseObject usb in collection)
                    {
                        String usbident = Convert.ToString(usb);
                        // Stops at the first object whose text contains both strings; when nothing
                        // matches, every object is checked and false is returned.
                        if (usbident.Contains(pid) && usbident.Contains(vid))
                            return true;

                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Lists every serial port, tags known devices by their registry port names, and writes the
        /// list to UsbDevList.xml beside the program. Ports already in the list are skipped.
        /// </summary>
        public bool emerg_BuildUsbDeviceList_400()
        {
            try
            {

                // Each list holds the registry port names for one VID and PID pair, and stays
                // empty when that device is not connected.
                List<string> ttcs = ComPortNames("1FA2", "0064", false);
                List<string> rtcs = ComPortNames("1FA2", "0066", false);
               
                List<string> asc400s = ComPortNames("1FA2", "2400", false); // ASC400
                List<string> ctcs = ComPortNames("1FA2", "0065", false);    // CTC
                List<string> crystal = ComPortNames("0403", "9FA8", false);

                string portno;
                int spaceCount, index1, iCount, strx;
                // Every serial port name the system reports, whether or not it appears in one of
                // the lists above.
                string[] ports = SerialPort.GetPortNames();
                ComObj comObj;
                foreach (string port1 in ports)
                {
                    comObj = new ComObj();

                    spaceCount = port1.Length;
                    portno = string.Empty;

                    // Reset for each port: index1 marks the first digit's position, strx counts
                    // digits starting with that first one, and iCount is the position being
                    // examined.
                    index1 = -1;
                    strx = 1;
                    iCount = 0;
                    // Finds the first digit and counts the digits after it, so "COM12" gives index
                    // 3 and length 2. The count includes digits after any non-digit, and a name
                    // with no digits gives index -1, which makes Substring throw.
                    foreach (Char chx in port1)
                    {
                        // Extract number
                        if (Char.IsNumber(chx))
                        {
                            // The first digit sets the start, and each later digit adds one to the
                            // length.
                            if (index1 == -1)
                                index1 = iCount;
                            else
                                strx++;
                        }
                        iCount++;
                    }

                    // Example: "COM3" gives Substring(3, 1), which is "3".
                    portno = port1.Substring(index1, strx);

                    // An exception here ends the build through the catch before the XML file is
                    // written.
                    comObj.PortNo = int.Parse(portno);
                    


                    // The first matching list wins, so a port in two lists gets the earlier tag.
                    if (ttcs.Contains("COM" + portno))
                    {
                        comObj.PortNameID = "RTC";
                    }
                    else if (rtcs.Contains("COM" + portno))
                    {
                        comObj.PortNameID = "RTCt";
                    }
                    else if (asc400s.Contains("COM" + portno))
                    {
                        comObj.PortNameID = "ASC400";

                    }
                    else if (ctcs.Contains("COM" + portno))
                    {
                        comObj.PortNameID = "CTC";
                    }
                    else if (crystal.Contains("COM" + portno))
                    {
                        comObj.PortNameID = "Crystal";
                    }
                    else
                        comObj.PortNameID = "Serial";

                    // The full name from GetPortNames is kept alongside the parsed number.
                    comObj.DeviceListName = port1;
                    // A port number already gathered is dropped, so a number reported twice is
                    // listed once.
                    if (Duplicate(comObj.PortNo)) comObj = null;
                    else com.Add(comObj);

                 

                }

                XmlSerializer writer = new XmlSerializer(typeof(List<ComObj>));
                // BaseDirectory normally ends with a directory separator, so the file lands beside
                // the program's files. StreamWriter without the append flag overwrites the file on
                // each build.
                TextWriter filx = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "UsbDevList.xml");
                writer.Serialize(filx, com);
                filx.Close();

                // The list is emptied after the file is written, ready for the next build.
                for (int i = com.Count - 1; i >= 0; i--)
                {
                    com.RemoveAt(i);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                DumpException("[ZalmerioInterfaceClient] Constructor Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }


        }
        /// <summary>
        /// Tries the registry-based list first and returns as soon as it succeeds; the WMI query of
        /// port-class devices runs only when that fails.
        /// </summary>
        public bool BuildUsbDeviceList_400()
        {
            try
            {
                // The WMI path below runs only when the registry path returned false, which
                // happens only through that method's catch.
                if (emerg_BuildUsbDeviceList_400()) return true;

                string name;
                string ports;
                string comports;

                int len, index;

                ManagementObjectCollection items;

                

                // Win32_PnPEntity is filtered to a single device class by its GUID, and each
                // entry's Name carries the COM number.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2",
                      "SELECT * FROM Win32_PnPEntity WHERE ClassGuid=\"{4d36e978-e325-11ce-bfc1-08002be10318}\"");

              
                items = searcher.Get();
                ComObj comObj;
               

                foreach (ManagementObject items1 in items)
                {
                    comObj = new ComObj();

                    // A device with a null Name throws here, and the catch then retries the
                    // registry path once more.
                    name = items1["Name"].ToString();
                    len = name.Length;
                    ports = String.Empty;

                    // Port numbers come from the "(COMn)" part of the device's friendly name; for
                    // "USB Serial (COM7)" the first digit run gives 7.
                    index = name.IndexOf("(COM");
                    // Devices whose name has no "(COM" part are skipped.
                    if (index < 0) continue;

                    // Example: "Port (COM12)" gives "(COM12)", which Regex.Split on runs of
                    // non-digits turns into "", "12" and ""; the first non-empty part is 12.
                    comports = name.Substring(index, len - index);

                    string[] words = Regex.Split(comports, @"\D+");
                    int portno = 0;
                    foreach (string wordx in words)
                    {
                        if (!string.IsNullOrEmpty(wordx))
                        {
                            portno = int.Parse(wordx);
                            break;
                        }
                    }

                    // portno 0 means no digits followed "(COM", and such devices are not listed.
                    if (portno > 0)
                    {
                        comObj.PortNo = portno;

                        index = name.IndexOf("ZALMERIO Temperature");

                        index = name.IndexOf("CTC");
                        index = name.IndexOf("Signal Calibrator");

                        // Checks run in this order, so a name containing both "CTC" and a later
                        // tag is recorded as CTC.
                        if (name.Contains("CTC"))
                        {
                            comObj.PortNameID = "CTC";
                        }
                        else if (name.Contains("MTC"))
                        {
                            comObj.PortNameID = "MTC";
                        }
                        else if (name.Contains("ZALMERIO Temperature"))
                        {
                            comObj.PortNameID = "RTC";
                        }
                        else if (name.Contains("Signal Calibrator"))
                        {
                            comObj.PortNameID = "ASC400";
                        }
                        else if (name.Contains("Crystal"))
                        {
                            comObj.PortNameID = "Crystal";
                        }
                        else
                            comObj.PortNameID = "Serial";


                        // The full friendly name is stored as the list name.
                        comObj.DeviceListName = items1["Name"].ToString();
                        // Ports already gathered are dropped, as in the registry path.
                        if (Duplicate(comObj.PortNo)) comObj = null;
                        else com.Add(comObj);
                    }
                    else
                        comObj = null;

                }

                // The WMI list is written to the same file name as the registry path, overwriting
                // it.
                XmlSerializer serializer = new XmlSerializer(typeof(List<ComObj>));
                
                TextWriter filx = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "UsbDevList.xml");
                serializer.Serialize(filx, com);
                filx.Close();

                for (int i = com.Count - 1; i >= 0; i--)
                {
                    com.RemoveAt(i);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // On any failure the registry path is tried once more before the error is logged;
                // if that succeeds, the WMI failure is not logged.
                if (emerg_BuildUsbDeviceList_400()) return true;
                DumpException("[ZalmerioInterfaceClient] Constructor Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + ex.InnerException?.Message);
                return false;
            }

        }

        /// <summary>
        /// Settings are applied when the port object is first created; the port name is set on
        /// every call. Returns whether the port opened, as JsonBoxComsOpen does.
        /// </summary>
        private bool OpenJSonPlugPort(int portno)
        {
            try
            {
                // Settings are applied once, when the object is created, and later opens reuse
                // them.
                if (JSonInputBoxSerialPort == null)
                {
                    JSonInputBoxSerialPort = new SerialPort();

                    // 115200 baud, 8 data bits and one stop bit; parity stays at SerialPort's
                    // default of none.
                    JSonInputBoxSerialPort.BaudRate = 115200;
                    JSonInputBoxSerialPort.DataBits = 8;
                    JSonInputBoxSerialPort.StopBits = StopBits.One;
                    // DTR and RTS are held on while the port is open.
                    JSonInputBoxSerialPort.DtrEnable = true;
                    JSonInputBoxSerialPort.RtsEnable = true;
                    // Timeouts are in milliseconds, so a read or write that does not finish within
                    // one second throws TimeoutException.
                    JSonInputBoxSerialPort.ReadTimeout = 1000;
                    JSonInputBoxSerialPort.WriteTimeout = 1000;
                    // ReceivedBytesThreshold keeps its default of 1: Mono's setter is not implemented
                    // and throws.
                    JSonInputBoxSerialPort.BaudRate = 115200;

                }
                // Setting PortName on a port that is already open throws
                // InvalidOperationException, which the catch reports as a failure to open.
                JSonInputBoxSerialPort.PortName = "COM" + portno.ToString();
                JSonInputBoxSerialPort.Open();
                JsonBoxComsOpen = true;
            }
            catch
            {
                // A failed open leaves the port object in place, so a later call tries again with
                // the same settings.
                JsonBoxComsOpen = false;
                DumpException("Exception [OpenJSonPlugPort] - unable to open create InputPlugin Port -> " + portno.ToString());
            }
            return JsonBoxComsOpen;

        }
        /// <summary>
        /// The port object is kept after closing, so the next OpenJSonPlugPort only changes the
        /// name.
        /// </summary>
        public bool CloseJSonPlugPort()
        {
            if (JSonInputBoxSerialPort != null)
                JSonInputBoxSerialPort.Close();
            // Cleared even when no port object exists, and the method returns true in every case.
            JsonBoxComsOpen = false;
            return true;
        }

        /// <summary>
        /// Sends the channel number followed by a space and a carriage return, waits 500 ms for the
        /// box to answer, and logs both the command and whatever reply arrived by then through the
        /// dump file. Returns true without checking the reply.
        /// </summary>
        public bool SwitchChannelOnPlugin(int chan, int port)
        {
            // The port is opened on demand; a port that is already open is reused even when the
            // port argument names a different one.
            if (JSonInputBoxSerialPort == null || !JSonInputBoxSerialPort.IsOpen)
            {
                if (!OpenJSonPlugPort(port))
                {
                    DumpException("Error - unable to open JSonPluginPort -> " + port.ToString());
                    return false;
                }
            }
            // Example: channel 3 becomes "3", a space and a carriage return, three characters.
            string l_TinymPackageSize = chan.ToString() + " " + Convert.ToChar(13).ToString();
            DumpException("Send JsonPlugin chan :" + l_TinymPackageSize);
            // ASCII encoding gives one byte per character, so the example sends three bytes.
            byte[] buf = Encoding.ASCII.GetBytes(l_TinymPackageSize);
            // Write is outside any try, so a write timeout after one second throws to the caller.
            JSonInputBoxSerialPort.Write(buf, 0, buf.Length);
            // The fixed 500 ms wait blocks the calling thread.
            System.Threading.Thread.Sleep(500);
            // Mono's ReadExisting waits ReadTimeout and throws when nothing came back
            string retStr = JSonInputBoxSerialPort.BytesToRead > 0 ? JSonInputBoxSerialPort.ReadExisting() : "";
            // The reply is logged through DumpException, so normal traffic shares the dump file
            // with errors; an empty string means nothing arrived in time.
            DumpException("Send JsonPlugin chan :" + retStr);
            return true;
        }


    }
}
