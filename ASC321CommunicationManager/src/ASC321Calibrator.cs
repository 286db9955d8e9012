/*
 * Drives an ASC321 calibrator over a serial line with short ASCII command telegrams that each end
 * in a carriage return, and mirrors the work-order data it holds into XML files in a configurable
 * directory. Public methods fill a shared static command list, SendReceiveCommand writes it, and
 * ExtractResponse gathers reply lines into a shared response list that the list and free-slot XML
 * writers then read. Downloads load XmlWorkorderDownLoad_ASC.xml into a 179-entry field table and
 * send its first 81 fields one checksummed telegram at a time. Uploads request all 179 fields,
 * check each reply's length, sequence and checksum, and write XmlWorkorderUpLoad_ASC.xml. All
 * state is static, so every instance shares one port and one set of buffers, calls must not
 * overlap, and SetComPort has to open the port before any command is sent.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Text;

namespace ASC321CommunicationManager
{
    /// <summary>
    /// Because all fields are static, two instances share the same port and buffers; every public
    /// method leaves its results in those static fields or in XML files rather than in instance
    /// members.
    /// </summary>
    public class ASC321Calibrator : RemObjects.Hydra.NonVisualPlugin, IASC321Interface
    {
        #region Instance Variable

        /// <summary>
        /// Carriage return (0xD); every telegram built here ends with it, and WaitForResult treats
        /// it as the end of an upload reply.
        /// </summary>
        private static Char _EOL = Convert.ToChar(0xD);
        /// <summary>
        /// Created once by Open and reused afterwards; Close only closes it, so a later SetComPort
        /// reopens the same object with fresh settings.
        /// </summary>
        static SerialPort _SerialPort = null;
        /// <summary>
        /// Set by each operation before sending; ExtractResponse reads it to decide whether to keep
        /// reading after a chunk without a marker, and SendReceiveCommand logs it.
        /// </summary>
        static ASC321WorkOrderTelegram _CurrentTelegram;
        /// <summary>
        /// Outgoing telegrams for the current operation. Each operation clears it first, so it
        /// holds one operation's commands, and SendReceiveCommand resends the whole list on a
        /// retry.
        /// </summary>
        static List<string> _Command = new List<string>();
        /// <summary>
        /// Reply lines of the last SendReceiveCommand exchange, cleared at the start of each
        /// ExtractResponse attempt. FreeSlots leaves the counts here for GetAvailablePosition and
        /// WriteFreeSlotWorkorder, so those must run before the next exchange.
        /// </summary>
        static List<string> _ResponseData = new List<string>();
        /// <summary>
        /// Field table of 179 entries built by FillWorkorderDataList. Up to sequence 81 the list
        /// index is the sequence number minus one; after that it is minus 69, so index 81 holds
        /// sequence 150. Download_Workorder rebuilds it, and Upload_Workorder reuses whatever table
        /// exists.
        /// </summary>
        static List<Asc321Workorder> _WorkOrderDataList = null;
        /// <summary>
        /// Sequence ranges whose values carry a unit after a space. WriteWorkorderUploadData builds
        /// it and HandleDecimal reads it, so it must be set before HandleDecimal runs.
        /// </summary>
        static List<Range> ResRange;
        /// <summary>
        /// Directory for all XML files; it defaults to the directory of the executing assembly
        /// until SetXmlDirectory replaces it.
        /// </summary>
        static string _sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Filled by WriteFreeSlotWorkorder from the last WO_FREE? reply and copied out by
        /// Get_Free_Slots.
        /// </summary>
        public static TASCFreeSlots FreeSlotsStatus;

        #endregion

        #region Public Methods        

        /// <summary>
        /// Sets the Xml directory.
        /// </summary>
        /// <param name="sPath">The s path.</param>
        public void SetXmlDirectory(string sPath)
        {
            // Every XML reader and writer appends a backslash and its file name to this value when
            // it runs, so the change applies from the next such call on.
            _sPath = sPath;
        }

        /// <summary>
        /// Sets the command to lockout the device front panel and then sets it
        /// in the remote mode or else sets to local mode of the device.
        /// </summary>
        /// <param name="on">if set to <c>true</c> [on].</param>
        /// <returns></returns>
        public bool Remote(bool on)
        {
            // The telegram type only matters to SendReceiveCommand and ExtractResponse, and this
            // method uses neither.
            _CurrentTelegram = ASC321WorkOrderTelegram.List;
            _Command.Clear();
            try
            {                
                // LOCKOUT is queued before REMOTE, and SendCommand writes the list in that order.
                if (on)
                {
                    _Command.Add("LOCKOUT" + _EOL);
                    _Command.Add("REMOTE" + _EOL);
                }
                else
                {
                    _Command.Add("LOCAL" + _EOL);
                }

                // SendCommand only writes and reads no reply here, so true means every string was
                // written without an exception. Anything the device answers stays buffered until a
                // later ReadAvailable picks it up.
                return SendCommand(_Command);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the COM port.
        /// </summary>
        /// <param name="sPortName">Name of the s port.</param>
        /// <returns></returns>
        public bool SetComPort(string sPortName)
        {                       
            // Returns whether the port is open after the attempt; a port that is already open is
            // closed and reconfigured, even under the same name.
            return Open(sPortName);
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            try
            {
                // Nothing happens before SetComPort has created the port, and exceptions from
                // closing are logged, not thrown.
                if (_SerialPort != null)
                {
                    _SerialPort.Close();
                }                
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"Close\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
            }
        }
        /// <summary>
        /// Lists the work orders.
        /// </summary>
        /// <returns></returns>
        public int List_WorkOrders()
        {
            _CurrentTelegram = ASC321WorkOrderTelegram.List;
            _Command.Clear();
            string sCommand = "WO_LIST?" + _EOL.ToString();
            _Command.Add(sCommand);
            // 0 means the device ended the listing with <Complete> or <No Work Orders available>.
            // Any other value is a device error code or -1 and is returned unchanged.
            int iRetVal = SendReceiveCommand();
            if (iRetVal == 0)
            {
                // Writes XmlWorkordersList_ASC.xml from _ResponseData. Its result is not checked,
                // so the count is returned even if the file could not be written.
                WriteListWorkorder();
                // There is one reply line per work order, so two lines give 2; a device answering
                // <No Work Orders available> yields 0.
                iRetVal = _ResponseData.Count;
            }

            return iRetVal;
        }
        /// <summary>
        /// Erases the work orders.
        /// </summary>
        /// <returns></returns>
        public int Erase_WorkOrders()
        {            
            // The reply is read through SendReceiveCommand, which returns 0 when the reply carries
            // one of the end markers ExtractResponse recognises.
            _CurrentTelegram = ASC321WorkOrderTelegram.EraseAll;
            _Command.Clear();
            string sCommand = "WO_ERASE_ALL" + _EOL.ToString();
            _Command.Add(sCommand);
            return SendReceiveCommand();
        }
        /// <summary>
        /// Erases the single WO.
        /// </summary>
        /// <param name="sID">The s ID.</param>
        /// <returns></returns>
        public int Erase_Single_WO(string sID)
        {            
            _CurrentTelegram = ASC321WorkOrderTelegram.EraseSingle;
            _Command.Clear();
            // sID is inserted verbatim after one space, with no checksum, unlike the upload and
            // download telegrams.
            string sCommand = "WO_ERASE " + sID + _EOL.ToString();
            _Command.Add(sCommand);
            return SendReceiveCommand();
        }
        /// <summary>
        /// Gets the free slots.
        /// </summary>
        /// <param name="slotsStatus">The slots status.</param>
        /// <returns></returns>
        public int Get_Free_Slots(ref TASCFreeSlots slotsStatus)
        {            
            // Results go to the ref argument, the static FreeSlotsStatus and to
            // XmlWorkordersFree_ASC.xml.
            int iRetVal = FreeSlots();
            // On failure both the ref argument and FreeSlotsStatus are left as they were.
            if (iRetVal == 0)
            {
                WriteFreeSlotWorkorder();
                slotsStatus = FreeSlotsStatus;
            }

            return iRetVal;
        }

        /// <summary>
        /// Downloads the workorder.
        /// </summary>
        /// <returns></returns>
        public int Download_Workorder()
        {
            // -1 is returned when the free-slot query fails, even if the device reported its own
            // error code, and also when no slot is free.
            int iRetVal = -1;
            int iStatus = FreeSlots();
            if (iStatus == 0)
            {
                // Reads the second number of the WO_FREE? reply that FreeSlots has just left in
                // _ResponseData; 0 means that number was missing or could not be parsed.
                int iAvailPos = GetAvailablePosition();
                if (iAvailPos > 0)
                {
                    _CurrentTelegram = ASC321WorkOrderTelegram.Download;
                    _Command.Clear();
                    // A new table replaces any earlier one, so a later Upload_Workorder reuses
                    // this table instead of building its own.
                    _WorkOrderDataList = new List<Asc321Workorder>();
                    FillWorkorderDataList();
                    // Each download starts from the empty table, so fields absent from the XML go
                    // out empty. Without a readable file nothing is sent.
                    if (!ReadDownloadWorkorder())
                        return -1;
                    // Builds 81 WO_DNLD telegrams for sequences 1 to 81, all aimed at the slot
                    // found above.
                    ConstructDownloadWorkorder(iAvailPos);
                    // Returns 0 when no reply reported an error, a device error code, or -1 after
                    // an exception.
                    iRetVal = SendDownloadWorkorder();
                }
            }

            return iRetVal;
        }
        /// <summary>
        /// Uploads the workorder.
        /// </summary>
        /// <param name="iPos">The position.</param>
        /// <returns></returns>
        public int Upload_Workorder(int iPos)
        {
            _CurrentTelegram = ASC321WorkOrderTelegram.Upload;
            _Command.Clear();
            // An existing table, for example one from an earlier download, is reused; a fully
            // successful upload overwrites all 179 values.
            if (_WorkOrderDataList == null)
            {
                _WorkOrderDataList = new List<Asc321Workorder>();
                FillWorkorderDataList();
            }
            // Queues 179 WO_UPLD telegrams for slot iPos, one per table entry.
            ConstructUploadWorkorder(iPos);
            // Returns 0 after writing the upload XML, a device error code, 100 when a reply failed
            // validation, or -1 on an exception or a failed file write.
            return SendUploadWorkorder(iPos);                        
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the free slots.
        /// </summary>        
        /// <returns></returns>
        static int FreeSlots()
        {
            // With this telegram type ExtractResponse stops after the first chunk of reply text,
            // even when that chunk carries no end marker.
            _CurrentTelegram = ASC321WorkOrderTelegram.FreeSlot;
            _Command.Clear();
            string sCommand = "WO_FREE?" + _EOL.ToString();
            _Command.Add(sCommand);
            return SendReceiveCommand();            
        }

        /// <summary>
        /// Gets the first available position.
        /// </summary>
        /// <returns></returns>
        static int GetAvailablePosition()
        {
            int iAvailablePosition = 0;

            if (_ResponseData.Count > 0)
            {
                try
                {
                    // Example: a first reply line of "12 5" gives 5. A line without a second token
                    // makes the index throw, which is caught and leaves 0.
                    Int32.TryParse(_ResponseData[0].Split(' ')[1], out iAvailablePosition);
                }
                catch
                {
                    // do nothing
                }
            }

            return iAvailablePosition;
        }

        /// <summary>
        /// Reads what the port holds, or "" when it holds nothing: Mono's ReadExisting waits for
        /// ReadTimeout and throws on an empty buffer.
        /// </summary>
        static string ReadAvailable()
        {
            return _SerialPort.BytesToRead > 0 ? _SerialPort.ReadExisting() : "";
        }

        /// <summary>
        /// Waits for Result
        /// </summary>         
        /// <returns></returns>
        static string WaitForResult()
        {
            // Polls every 100 ms and appends whatever has arrived, returning the accumulated text
            // as soon as it contains a carriage return, so several small chunks of one reply are
            // joined.
            int iRetries = 0;
            string sData = "";
            do
            {               
                // Wait for Duration seconds                
                Thread.Sleep(100);

                // Check for data
                sData += ReadAvailable();

                // If Data is present jump to see if the rest of the data is available
                if (sData.Contains("\r") == true)
                {
                    return sData;
                }

            } while (iRetries < 3);
            return sData;
        }

        /// <summary>
        /// Sends the upload commands and reads the returned workorder data.
        /// </summary>        
        /// <param name="iWorkorderPosition"> </param>
        /// <returns></returns>
        static int SendUploadWorkorder(int iWorkorderPosition)
        {
            int iErrorCode = 0;
            try
            {
                // Send the telegram
                for (int iCode = 0; iCode < _Command.Count; iCode++)
                {
                    // Each telegram is sent and its reply awaited before the next one goes out, so
                    // reply number iCode belongs to command number iCode.
                    LogManager.Instance.WriteLog("Snd: " + _Command[iCode]);
                    _SerialPort.Write(_Command[iCode]);
                    string readLine = WaitForResult();
                    LogManager.Instance.WriteLog("Snd: " + _Command[iCode]);
                    if (readLine == "")
                    {
                        // Empty text: iCode-- followed by the loop's increment resends the same
                        // telegram.
                        iCode--;
                        continue;
                    }
                    else if (readLine.Contains("Error"))
                    {
                        // A device error stops the upload; fields filled so far stay in the table,
                        // but no XML is written.
                        iErrorCode = ExtractErrorCode(readLine);

                        break;
                    }
                    else
                    {
                        // Sequence numbers jump from 81 to 150, matching ConstructUploadWorkorder:
                        // iCode 80 gives 81, iCode 81 gives 82 + 68 = 150, and iCode 178 gives
                        // 247.
                        int iPosition = iCode + 1;
                        if (iPosition > 81)
                        {
                            iPosition += 68;
                        }
                        string sData = string.Empty;
                        if (IsValidResponse(iPosition, readLine, out sData))
                        {
                            // Sequences 10 and 19 are the input and output unit fields. These
                            // replacements undo the spacing that UpdateWorkorderDictionary adds
                            // before a download, e.g. "Hg " becomes "Hg" and "kPa" becomes "kPal".
                            if (iPosition == 10 || iPosition == 19)
                            {
                                sData = sData.Replace("Hg ", "Hg");
                                sData = sData.Replace("H2O ", "H2O");
                                sData = sData.Replace("kPa", "kPal");
                            }

                            // The table index equals iCode because the table and the command list
                            // follow the same order of 179 entries.
                            _WorkOrderDataList[iCode].FieldValue = sData;
                        }
                        else
                        {
                            // iErrorCode = 100 means retry WO_UPLD operation
                            iErrorCode = 100;
                            // One invalid reply abandons the remaining fields, and no XML is
                            // written.
                            break;
                        }
                    }
                }

                // The XML file is only written when every field arrived valid. Any error or retry
                // leaves the previous upload file untouched; a failed write returns -1.
                if (iErrorCode == 0 && !WriteWorkorderUploadData(iWorkorderPosition))
                {
                    iErrorCode = -1;
                }
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"SendUploadWorkorder\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                iErrorCode = -1;
            }

            return iErrorCode;
        }

        /// <summary>
        /// Determines whether [is valid response] [the specified i position].
        /// </summary>
        /// <param name="iPosition">The i position.</param>
        /// <param name="sResponseData">The s response data.</param>
        /// <param name="data"> </param>
        /// <returns></returns>
        static bool IsValidResponse(int iPosition, string sResponseData, out string data)
        {            
            // Reply format: data, then '[', a two-digit total length, a three-digit sequence
            // number and a three-digit checksum. Example: "ABC[12010533" is 12 characters long and
            // expects sequence 10, and the bytes of "ABC[12010" sum to 533, so it is valid and
            // data becomes "ABC".
            bool isValid = true;
            data = string.Empty;
            // The carriage return is removed first so that the length and the checksum cover only
            // the telegram text.
            sResponseData = sResponseData.Replace("\r", "");
            string[] responseDataParts = sResponseData.Split('[');
            if(responseDataParts.Length == 2)
            {
                try
                {
                    // The fields have fixed widths: characters 0-1 are the length, 2-4 the
                    // sequence and 5-7 the checksum. A shorter or non-numeric tail throws and is
                    // caught as invalid.
                    int iNoOfCharacters = Convert.ToInt32(responseDataParts[1].Substring(0, 2));
                    int iPositionSequence = Convert.ToInt32(responseDataParts[1].Substring(2, 3));
                    int iChecksum = Convert.ToInt32(responseDataParts[1].Substring(5, 3));
                    int iCalculatedChecksum = 0;
                    // Sums every character except the last three, which are the checksum itself,
                    // and then keeps the remainder modulo 1000.
                    for (int iSubstringIndex = 0; iSubstringIndex < sResponseData.Length - 3; iSubstringIndex++)
                    {
                        byte bValue = (byte)sResponseData[iSubstringIndex];
                        iCalculatedChecksum += bValue;
                    }
                    iCalculatedChecksum = iCalculatedChecksum % 1000;
                    // All three values must match; data is assigned only then and otherwise stays
                    // empty.
                    isValid = (iNoOfCharacters == sResponseData.Length) && (iPositionSequence == iPosition) && (iChecksum == iCalculatedChecksum);
                    if (isValid)
                    {
                        data = responseDataParts[0];
                    }
                }
                catch
                {
                    isValid = false;
                }                
            }

            return isValid;
        }
      
        /// <summary>
        /// Constructs the upload workorder.
        /// </summary>
        /// <param name="iPos">The i pos.</param>
        static void ConstructUploadWorkorder(int iPos)
        {
            // Runs sequences 1 to 81, then setting iSeq to 149 lets the increment continue at 150
            // up to 247. That gives 81 + 98 = 179 telegrams, one per table entry, e.g. "WO_UPLD
            // 150 3" plus its checksum for slot 3.
            for (int iSeq = 1; iSeq <= 247; iSeq++)
            {
                string sCommand = "WO_UPLD " + iSeq + " " + iPos;
                sCommand += GetChecksum(sCommand) + _EOL.ToString();
                _Command.Add(sCommand);
                if(iSeq == 81)
                {
                    iSeq = 149;
                }         
            }
        }

        /// <summary>
        /// Constructs the download workorder.
        /// </summary>
        /// <param name="iAvailPos">The i avail pos.</param>
        static void ConstructDownloadWorkorder(int iAvailPos)
        {
            // Only the first 81 table entries (sequences 1 to 81) are downloaded; sequence numbers
            // start at 1 while the table index starts at 0.
            for (int iSeq = 0; iSeq < 81; iSeq++)
            {                
                string  sCommand = "WO_DNLD " + (iSeq + 1) + " " + iAvailPos + " " + _WorkOrderDataList[iSeq].FieldValue;
                sCommand += GetChecksum(sCommand) + _EOL.ToString();
                _Command.Add(sCommand);
            }
        }

        /// <summary>
        /// Checksums the calculation logic
        /// </summary>
        /// <param name="sCommand">The command.</param>
        /// <returns></returns>
        static string GetChecksum(string sCommand)
        {
            // The stated length adds 6 for '[', two length digits and three checksum digits.
            // Example: "WO_UPLD 1 3" has 11 characters, so "[17" is added; the bytes of "WO_UPLD 1
            // 3[17" sum to 929, and the finished telegram "WO_UPLD 1 3[17929" is 17 characters
            // long.
            string sChecksum = "[" + (sCommand.Length + 6).ToString();            
            sCommand += sChecksum;    
            byte[] sCommandByteArray = Encoding.ASCII.GetBytes(sCommand);
            int iChecksunData = 0;
            for (int iSubstringIndex = 0; iSubstringIndex < sCommandByteArray.Length; iSubstringIndex++)
            {                
                iChecksunData += sCommandByteArray[iSubstringIndex];
            }
            // Keeps the last three digits of the sum. For sums of three digits or more, this is
            // the same value IsValidResponse gets with modulo 1000.
            sChecksum += iChecksunData.ToString().Remove(0, iChecksunData.ToString().Length - 3);
            return sChecksum;
        }

        /// <summary>
        /// Opens the specified sPortName.
        /// </summary>
        /// <param name="sPortName">Name of the s port.</param>
        /// <returns></returns>
        static bool Open(string sPortName)
        {            
            // One SerialPort object is kept for the life of the process and reconfigured on each
            // call.
            if (_SerialPort == null)
            {
                _SerialPort = new SerialPort();
            }

            try
            {
                // Settings such as PortName cannot be changed on an open port, so the port is
                // closed first.
                if (_SerialPort.IsOpen == true)
                {
                    _SerialPort.Close();
                }

                _SerialPort.BaudRate = 9600;
                _SerialPort.DataBits = 8;
                _SerialPort.StopBits = StopBits.One;
                _SerialPort.Parity = Parity.None;
                // XOn/XOff flow control is used on a 9600 8N1 line. Read and write timeouts only
                // affect blocking calls; ReadAvailable reads only what has arrived.
                _SerialPort.Handshake = Handshake.XOnXOff;
                _SerialPort.ReadTimeout = 2000;
                _SerialPort.WriteTimeout = 1000;
                _SerialPort.PortName = sPortName;
                _SerialPort.Open();
            }
            catch
            {
                // A failed Open leaves the port closed, so the caller gets false from IsOpen
                // instead of an exception.
                if (_SerialPort.IsOpen == true)
                    _SerialPort.Close();
            }

            return _SerialPort.IsOpen;
        }

        /// <summary>
        /// Sends the receive command.
        /// </summary>        
        /// <returns></returns>
        static int SendReceiveCommand()
        {
            // Returns 0 on success, the device's code for an error reply, or -1 when writing
            // fails, an exception occurs, or all three attempts time out.
            LogManager.Instance.WriteLog("Type: " + _CurrentTelegram.ToString());            
            int iRetVal = -1;
            // Up to 3 attempts, and only a reply timeout (100) consumes one. Each attempt resends
            // the whole _Command list; a device error code or -1 ends the loop.
            int iRetries = Convert.ToInt32(3);
            do
            {
                if (SendCommand(_Command) == true)
                {
                    iRetVal = ExtractResponse();
                    if (iRetVal == 0)
                    {
                        break;
                    }
                    else if (iRetVal == 100)
                    {
                        // A timeout is turned into -1 so that running out of attempts returns -1
                        // rather than 100.
                        iRetVal = -1;
                        iRetries -= 1;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            } while (iRetries > 0);

            return iRetVal;
        }

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="_Command">The command.</param>
        /// <returns></returns>
        static bool SendCommand(List<string> _Command)
        {
            // The parameter hides the static field of the same name, and callers pass that field.
            // The strings are written back to back, with no wait between them.
            bool isSent = true;            
            try
            {
                for (int iCode = 0; iCode < _Command.Count; iCode++)
                {
                    LogManager.Instance.WriteLog("Snd: " + _Command[iCode]);
                    _SerialPort.Write(_Command[iCode]);
                }
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"SendCommand\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                isSent = false;
            }

            return isSent;
        }

        /// <summary>
        /// Waits for response.
        /// </summary>        
        /// <returns></returns>
        static string WaitForResponse()
        {
            // Works like WaitForResult, but returns the accumulated text once it contains '>'
            // rather than a carriage return.
            int iRetries = 0;
            string sData = "";
            do
            {
                // Wait for Duration seconds                
                Thread.Sleep(100);

                // Check for data
                sData += ReadAvailable();

                // If Data is present jump to see if the rest of the data is available
                if (sData.Contains(">") == true)
                {
                    return sData;
                }

            } while (iRetries < 3);

            return sData;
        }

        /// <summary>
        /// Sends the download commands.
        /// </summary>        
        /// <returns></returns>
        static int SendDownloadWorkorder()
        {
            int iErrorCode = 0;
            try
            {
                // Send the telegram                
                for (int iCode = 0; iCode < _Command.Count; iCode++)
                {
                    byte[] sCommandByteArray = Encoding.ASCII.GetBytes(_Command[iCode]);
                    LogManager.Instance.WriteLog("Snd: " + _Command[iCode]);
                    _SerialPort.Write(_Command[iCode]);
                    // Each download telegram waits for its own reply before the next one is sent.
                    string readLine = WaitForResponse();
                    if (readLine == "")
                    {
                        // Empty text resends the same telegram, as in SendUploadWorkorder.
                        iCode--;
                        continue;
                    }
                    else if (readLine.Contains("Error"))
                    {
                        // Any reply without "Error" counts as accepted and its content is not
                        // checked; an error stops the remaining telegrams.
                        iErrorCode = ExtractErrorCode(readLine);

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"SendDownloadWorkorder\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                iErrorCode = -1;
            }

            return iErrorCode;
        }

        /// <summary>
        /// Extracts the response.
        /// </summary>        
        /// <returns></returns>
        static int ExtractResponse()
        {
            int iRetVal = -1;

            // Cleared on every attempt, so a retry from SendReceiveCommand never appends to the
            // lines of an earlier try.
            _ResponseData.Clear();

            try
            {
                // Read till the time we encounter the last line
                do
                {
                    // Wait for some time to read the data
                    Thread.Sleep(1000);
                    // Each read follows a full second of waiting, so a chunk holds whatever
                    // arrived during that second; a second with nothing new ends the exchange as a
                    // timeout.
                    string readLine = ReadAvailable();
                    LogManager.Instance.WriteLog("Rcv: " + readLine);
                    if (readLine == "")
                    {
                        // Returned as 100 even when earlier chunks already added lines;
                        // SendReceiveCommand then resends and this method reads from scratch.
                        iRetVal = 100;
                        return iRetVal;
                    }
                    else if (readLine.Contains("Error"))
                    {
                        iRetVal = ExtractErrorCode(readLine);
                        return iRetVal;
                    }
                    else if (readLine.Contains("<Complete>"))
                    {
                        // if any work order data is also present before the complete message 
                        // then only add that data to list.
                        if(readLine.Length > 16)
                        {
                            _ResponseData.AddRange(ExtractData(readLine));
                        }
                           
                        iRetVal = 0;
                        return iRetVal;
                    }
                    else if (readLine.Contains("<No Work Orders available>"))
                    {
                        iRetVal = 0;
                        return iRetVal;
                    }
                    else
                    {
                        // A chunk without a marker can hold several carriage-return-separated
                        // lines; each becomes one reply line, as in the last chunk.
                        _ResponseData.AddRange(ExtractData(readLine));
                    }
                } while (_CurrentTelegram != ASC321WorkOrderTelegram.FreeSlot);

                // Reached only for the FreeSlot telegram, whose loop condition ends after one
                // chunk without a marker; its lines are already in _ResponseData.
                iRetVal = 0;
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"ExtractResponse\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                iRetVal = -1;
            }

            return iRetVal;
        }

        /// <summary>
        /// Splits on carriage returns and drops empty pieces and the &lt;Complete&gt; marker, e.g.
        /// "a\rb\r&lt;Complete&gt;\r" gives "a" and "b".
        /// </summary>
        static string[] ExtractData(string readLine)
        {
            string[] splitData = readLine.Split(Convert.ToChar(13));
            List<string> data = new List<string>();
            for (int iCode = 0; iCode < splitData.Length; iCode++)
            {
                if (splitData[iCode] != "" && splitData[iCode].Contains("<Complete>") == false)
                {
                    data.Add(splitData[iCode]);
                }
            }
            return data.ToArray();
        }

        /// <summary>
        /// Extracts the error code.
        /// </summary>
        /// <param name="sErrorString">The s error string.</param>
        /// <returns></returns>
        static int ExtractErrorCode(string sErrorString)
        {
            int iRetVal = -1;            
            try
            {               
                // Takes the text from index 7 up to the first '>'. Example: "<Error 12>" has '>'
                // at 9, so Substring(7, 2) is "12" and 12 is returned. Without a '>' the length is
                // negative, so Substring throws and -1 is returned after logging.
                int iIndex = sErrorString.IndexOf('>');
                Int32.TryParse(sErrorString.Substring(7, iIndex - 7), out iRetVal);                
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"ExtractErrorCode\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
            }

            return iRetVal;
        }

        /// <summary>
        /// Writes the XML for work order list.
        /// </summary>
        static bool WriteListWorkorder()
        {
            bool bRetVal = true;
            // The file is overwritten on each successful listing; on an exception nothing is saved
            // and false is returned.
            string sXmlPath = _sPath + @"\XmlWorkordersList_ASC.xml";            
            XmlDocument xDoc = new XmlDocument();            
            try
            {
                xDoc.LoadXml("<Workordersummary xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" Seq=\"3\"> </Workordersummary>");
                XmlElement xRootNode = xDoc.DocumentElement;

                XmlDeclaration xmldecl;
                xmldecl = xDoc.CreateXmlDeclaration("1.0", null, null);
                xDoc.InsertBefore(xmldecl, xRootNode);

                XmlElement xWorkOrderCountNode = xDoc.CreateElement("WorkorderCount");                
                // The count is the number of reply lines, which List_WorkOrders also returns.
                xWorkOrderCountNode.InnerText = _ResponseData.Count.ToString();
                xRootNode.AppendChild(xWorkOrderCountNode);

                XmlElement xCalibrationResultNode = xDoc.CreateElement("CalibrationResults");                
                xRootNode.AppendChild(xCalibrationResultNode);

                XmlElement xASCWorkOrderNode = xDoc.CreateElement("ASCWorkOrderInfo");                
                xCalibrationResultNode.AppendChild(xASCWorkOrderNode);
                
                if (_ResponseData.Count > 0)
                {
                    for (int i = 0; i < _ResponseData.Count; i++)
                    {
                        // Each line is split on spaces: token 0 becomes Slot, token 1 becomes
                        // Status, and the rest, joined back with spaces, becomes the ID. For
                        // example, "4 U PUMP 7" gives Slot 4, Status U and ID "PUMP 7". A line
                        // with only one token throws, and the file is not written.
                        string[] sResponse = _ResponseData[i].Split(' ');
                        XmlElement sWorkOrderNode = xDoc.CreateElement("ASCWOInfoWorkOrderInfo");
                        XmlAttribute xAttribute = xDoc.CreateAttribute("Slot");
                        xAttribute.Value = sResponse[0];
                        sWorkOrderNode.Attributes.Append(xAttribute);                        
                        xAttribute = xDoc.CreateAttribute("Status");
                        xAttribute.Value = sResponse[1];
                        sWorkOrderNode.Attributes.Append(xAttribute);

                        xAttribute = xDoc.CreateAttribute("ID");
                        string sID = string.Empty;
                        for (int iResponse = 2; iResponse < sResponse.Length; iResponse++)
                        {
                            if (iResponse > 2)
                                sID += " ";
                            sID += sResponse[iResponse];
                        }
                        sID = sID.TrimEnd();
                        xAttribute.Value = sID;
                        sWorkOrderNode.Attributes.Append(xAttribute);

                        xASCWorkOrderNode.AppendChild(sWorkOrderNode);
                    }
                }
                xDoc.Save(sXmlPath);
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"WriteListWorkOrder\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Writes the free slot workorder.
        /// </summary>
        static bool WriteFreeSlotWorkorder()
        {
            bool bRetVal = true;
            string sXmlPath = _sPath + @"\XmlWorkordersFree_ASC.xml";            
            XmlDocument xDoc = new XmlDocument();            
            try
            {
                // Only the first reply line is used: token 0 is the number of free slots and token
                // 1 is the first free slot, as in "12 5". An empty response list throws and
                // returns false.
                string[] sResponse = _ResponseData[0].TrimEnd('\r').Split(' ');

                xDoc.LoadXml("<Workorderfree xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" Seq=\"3\"> </Workorderfree>");
                XmlElement xRootNode = xDoc.DocumentElement;
                
                XmlDeclaration xmldecl;
                xmldecl = xDoc.CreateXmlDeclaration("1.0", null, null);
                xDoc.InsertBefore(xmldecl, xRootNode);
                                
                XmlElement xAvailableSlotsNode = xDoc.CreateElement("AvailableSlots");
                xAvailableSlotsNode.InnerText = sResponse[0];
                xRootNode.AppendChild(xAvailableSlotsNode);
                
                XmlElement xFirstFreeSlotNode = xDoc.CreateElement("FirstFreeSlot");
                xFirstFreeSlotNode.InnerText = sResponse[1];
                xRootNode.AppendChild(xFirstFreeSlotNode);
                
                // Non-numeric tokens make int.Parse throw, so the file is not saved and false is
                // returned.
                FreeSlotsStatus.FirstFree = int.Parse(xFirstFreeSlotNode.InnerText);
                FreeSlotsStatus.SlotsFree = int.Parse(xAvailableSlotsNode.InnerText);
                xDoc.Save(sXmlPath);
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"WriteFreeSlotWorkorder\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Reads the download workorder.
        /// </summary>
        static bool ReadDownloadWorkorder()
        {
            bool bRetVal = false;
            // Each call reloads the download source file from _sPath.
            string sXmlPath = _sPath + @"\XmlWorkorderDownLoad_ASC.xml";            
            try
            {                
                XmlDocument xDoc = new XmlDocument();
                // A null resolver keeps the loader from fetching external DTDs or entities that
                // the file references.
                xDoc.XmlResolver = null;
                xDoc.Load(sXmlPath);
                // Walks the whole tree from the AscWorkorder root; if that root is missing, the
                // walk throws on null and false is returned.
                ParseXML(xDoc.SelectSingleNode("/AscWorkorder"), 0);
                bRetVal = true;
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"ReadDownloadWorkorder\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Parses the XML.
        /// </summary>
        /// <param name="xnod">The xnod.</param>
        /// <param name="level">The level.</param>
        static void ParseXML(XmlNode xnod, int level)
        {
            string indent = new string(' ', level * 2);

            if (xnod.NodeType == XmlNodeType.Element)
            {                
                XmlNamedNodeMap attribCol = xnod.Attributes;
                // Only elements with exactly two attributes count as fields. The first attribute
                // is taken as the sequence key and the second as the value, whatever their names,
                // so attribute order in the file matters.
                if (attribCol.Count == 2)
                {                  
                    UpdateWorkorderDictionary(attribCol.Item(0).Value, attribCol.Item(1).Value);                    
                }
            }

            if (xnod.HasChildNodes)
            {                
                for (XmlNode xcur = xnod.FirstChild; xcur != null; xcur = xcur.NextSibling)
                {
                    // Children are visited in document order, and UpdateWorkorderDictionary relies
                    // on this for sequences 10 and 19.
                    ParseXML(xcur, level + 1);
                }
            }
        }

        /// <summary>
        /// Updates the workorder dictionary.
        /// </summary>        
        static void UpdateWorkorderDictionary(string key, string value)
        {
            // Sequences 1 to 4 keep their commas as they are.
            int[] iRemoveDots = {1, 2, 3, 4};
            try
            {
                int iKey = 0;
                if(Int32.TryParse(key, out iKey) == true)
                {                    
                    // In a culture whose decimal separator is a comma, all commas become dots when
                    // the first comma is past position 0, e.g. "1,5" becomes "1.5".
                    if ((iRemoveDots.Contains(iKey) == false) && (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",") && (value.IndexOf(",") > 0))
                    {
                        value = value.Replace(",",".");
                    }

                    // The spacing of sequence 10 depends on sequence 9 (index 8), so that field
                    // must appear earlier in the file. For PRESSURE, "Hg" becomes "Hg ", "H2O"
                    // becomes "H2O " and "kPal" becomes "kPa"; for MANUAL only the last change
                    // applies.
                    if (iKey == 10)
                    {
                        if (_WorkOrderDataList[8].FieldValue == "PRESSURE")
                        {
                            value = value.Replace("Hg", "Hg ");
                            value = value.Replace("H2O", "H2O ");                            
                            value = value.Replace("kPal", "kPa");
                        }
                        if (_WorkOrderDataList[8].FieldValue == "MANUAL")
                        {
                            value = value.Replace("kPal", "kPa");
                        }
                    }
                    else if (iKey == 19)
                    {
                        // The same rule applies to sequence 19, keyed on sequence 18 (index 17).
                        if (_WorkOrderDataList[17].FieldValue == "PRESSURE")
                        {
                            value = value.Replace("Hg", "Hg ");
                            value = value.Replace("H2O", "H2O ");                            
                            value = value.Replace("kPal", "kPa");
                        }
                        if (_WorkOrderDataList[17].FieldValue == "MANUAL")
                        {
                            value = value.Replace("kPal", "kPa");
                        }
                    }
                    else
                    {
                        // Every other field has each '/' replaced by '_'.
                        value = value.Replace('/', '_');
                    }

                    // Sequence n is stored at index n - 1. A key of 0 or one past the table
                    // throws, and the catch below drops that field without logging.
                    _WorkOrderDataList[iKey - 1].FieldValue = value;
                }
            }
            catch
            {            
                // do nothing            
            }         
        }

        /// <summary>
        /// Writes the workorder upload data.
        /// </summary>
        /// <param name="iWorkorderPosition"> </param>
        static bool WriteWorkorderUploadData(int iWorkorderPosition)
        {
            // Rebuilt on every write so that HandleDecimal has its ranges: the AsFound and AsLeft
            // DeviceRead sequences.
            ResRange = new List<Range>();
            ResRange.Add(new Range(171, 191));
            ResRange.Add(new Range(219, 239));
            bool bRetVal = true;
            string sXmlPath = _sPath + @"\XmlWorkorderUpLoad_ASC.xml";            
            XmlDocument xDoc = new XmlDocument();
            try
            {
                xDoc.LoadXml("<AscWorkorder xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" Seq=\"3\"> </AscWorkorder>");
                XmlElement xRootNode = xDoc.DocumentElement;
                
                XmlDeclaration xmldecl;
                xmldecl = xDoc.CreateXmlDeclaration("1.0", null, null);
                xDoc.InsertBefore(xmldecl, xRootNode);
                
                // The layout below works with table indices, not sequence numbers. Indices 0-80
                // cover sequences 1-81, indices 81-178 cover 150-247, and each index appears in
                // exactly one group.
                CreateXMLElement(xDoc, xRootNode, "TelegramType", "WO-Upload");                
                CreateXMLElement(xDoc, xRootNode, "SlotNumber", iWorkorderPosition.ToString());

                XmlElement xGeneralInfo = CreateXMLElement(xDoc, xRootNode, "GeneralInfo", null);                
                // Indices 0-7 are sequences 1-8, from Ident to ModelNumber.
                CreateXMLSeqValAttrbute(xDoc, xGeneralInfo, 0, 7);

                XmlElement xInput = CreateXMLElement(xDoc, xRootNode, "Input", null);                
                CreateXMLSeqValAttrbute(xDoc, xInput, 8, 16);

                XmlElement xOutput = CreateXMLElement(xDoc, xRootNode, "Output", null);                
                CreateXMLSeqValAttrbute(xDoc, xOutput, 17, 21);

                XmlElement xPassFail = CreateXMLElement(xDoc, xRootNode, "PassFail", null);                
                CreateXMLSeqValAttrbute(xDoc, xPassFail, 22, 23);

                XmlElement xRanges = CreateXMLElement(xDoc, xRootNode, "Ranges", null);                
                CreateXMLSeqValAttrbute(xDoc, xRanges, 24, 27);

                XmlElement xScaling = CreateXMLElement(xDoc, xRootNode, "ScalingOutput", null);                
                CreateXMLSeqValAttrbute(xDoc, xScaling, 28, 31);

                XmlElement xProcedureInfo = CreateXMLElement(xDoc, xRootNode, "AscProcedureInfo", null);                
                // Index 32 is StepsCount, and its 21 steps (indices 33-53) nest inside this
                // element.
                CreateXMLSeqValAttrbute(xDoc, xProcedureInfo, 32, 32);

                XmlElement xAscSteps = CreateXMLElement(xDoc, xProcedureInfo, "AscSteps", null);                
                CreateXMLSeqValAttrbute(xDoc, xAscSteps, 33, 53);

                XmlElement xCalibrationInfo = CreateXMLElement(xDoc, xRootNode, "CalibrationInfo", null);                
                CreateXMLSeqValAttrbute(xDoc, xCalibrationInfo, 54, 61);

                XmlElement xSource = CreateXMLElement(xDoc, xRootNode, "Source", null);                
                CreateXMLSeqValAttrbute(xDoc, xSource, 62, 66);

                XmlElement xAsc321 = CreateXMLElement(xDoc, xRootNode, "ASC321", null);                
                CreateXMLSeqValAttrbute(xDoc, xAsc321, 67, 71);

                XmlElement xReference = CreateXMLElement(xDoc, xRootNode, "Reference", null);                
                CreateXMLSeqValAttrbute(xDoc, xReference, 72, 78);
                // Indices 79-80 (IsolatedmA and NonIsolatedmA) sit directly under the root.
                CreateXMLSeqValAttrbute(xDoc, xRootNode, 79, 80);

                XmlElement xResults = CreateXMLElement(xDoc, xRootNode, "Results", null);
                XmlElement xAsFound = CreateXMLElement(xDoc, xResults, "AsFound", null);
                XmlElement xDates = CreateXMLElement(xDoc, xAsFound, "Dates", null);                
                // Indices 171-172 are the first StartTime/EndTime pair (sequences 240-241).
                CreateXMLSeqValAttrbute(xDoc, xDates, 171, 172);

                XmlElement xSourcedInput = CreateXMLElement(xDoc, xAsFound, "SourcedInput", null);                
                // Indices 81-101 are sequences 150-170.
                CreateXMLSeqValAttrbute(xDoc, xSourcedInput, 81, 101);

                XmlElement xDevRead = CreateXMLElement(xDoc, xAsFound, "DeviceRead", null);                
                // Indices 102-122 are sequences 171-191, the first range in ResRange, so their
                // values are split into Val and Res.
                CreateXMLSeqValAttrbute(xDoc, xDevRead, 102, 122);
                // Indices 123-128 (CalibrationStatus to OutputDecimals) sit directly under
                // Results.
                CreateXMLSeqValAttrbute(xDoc, xResults, 123, 128);

                XmlElement xAsLeft = CreateXMLElement(xDoc, xResults, "AsLeft", null);
                XmlElement xDatesAs = CreateXMLElement(xDoc, xAsLeft, "Dates", null);                
                // Indices 173-174 are the second StartTime/EndTime pair (sequences 242-243).
                CreateXMLSeqValAttrbute(xDoc, xDatesAs, 173, 174);

                XmlElement xSourcedInputAs = CreateXMLElement(xDoc, xAsLeft, "SourcedInput", null);                
                CreateXMLSeqValAttrbute(xDoc, xSourcedInputAs, 129, 149);

                XmlElement xDeviceReadAs = CreateXMLElement(xDoc, xAsLeft, "DeviceRead", null);                
                // Indices 150-170 are sequences 219-239, the second range in ResRange.
                CreateXMLSeqValAttrbute(xDoc, xDeviceReadAs, 150, 170);
                // Indices 175-178 are sequences 244-247, from LastCalibCert to CalibrationResult.
                CreateXMLSeqValAttrbute(xDoc, xRootNode, 175, 178);

                xDoc.Save(sXmlPath);
            }
            catch (Exception ex)
            {
                string sMsg = "Exception in \"WriteWorkorderUploadData\": " + ex.Message;
                LogManager.Instance.WriteLog(sMsg);
                bRetVal = false;
            }

            return bRetVal;
        }

        /// <summary>
        /// Creates XML Element
        /// </summary>
        /// <param name="xDoc">The x doc.</param>
        /// <param name="xParentNode">The x parent node.</param>
        /// <param name="sNodeText">The s node text.</param>
        /// <param name="sValue">The s value.</param>
        /// <returns></returns>
        static XmlElement CreateXMLElement(XmlDocument xDoc, XmlElement xParentNode, string sNodeText, string sValue)
        {
            XmlElement xRootNode = xDoc.CreateElement(sNodeText);
            // A null value gives an empty element that serves only as a parent.
            xRootNode.InnerText = sValue;
            xParentNode.AppendChild(xRootNode);
            return xRootNode;
        }

        /// <summary>
        /// Returns true when the sequence falls in any ResRange entry; ResRange must already have
        /// been built by WriteWorkorderUploadData.
        /// </summary>
        public static bool HandleDecimal(int someValue) 
        {
            if (ResRange.Any(x => x.IsBetween(someValue)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Creates the XML sequence val attrbute.
        /// </summary>
        /// <param name="xDoc">The x doc.</param>
        /// <param name="xParentNode">The x parent node.</param>
        /// <param name="iStartIndex">Start index of the i.</param>
        /// <param name="iEndIndex">End index of the i.</param>
        public static void CreateXMLSeqValAttrbute(XmlDocument xDoc, XmlElement xParentNode, int iStartIndex, int iEndIndex)
        {
            // Read once per call; it decides whether dots become commas in numeric values.
            string customDecSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            for (; iStartIndex <= iEndIndex; iStartIndex++)
            {
                // Element names come from the table, so names such as AscStep and Identification
                // repeat, and the Seq attribute tells them apart.
                XmlElement xRootNode = xDoc.CreateElement(_WorkOrderDataList[iStartIndex].FieldName);
                XmlAttribute xAttribute = xDoc.CreateAttribute("Seq");
                xAttribute.Value = _WorkOrderDataList[iStartIndex].FieldIndex.ToString();
                xRootNode.Attributes.Append(xAttribute);

                XmlAttribute xAttrValue = xDoc.CreateAttribute("Val");
                xAttrValue.Value = _WorkOrderDataList[iStartIndex].FieldValue;
                int seqVal = 0;
                // Seq is read back as an integer from the attribute just written.
                int.TryParse(xAttribute.Value, out seqVal);
                // DeviceRead values carry a unit: "12.5 mA" in a comma culture becomes Val "12,5"
                // and Res "mA".
                if (HandleDecimal(seqVal))
                {

                    if (customDecSeparator == ",")
                    {
                        xAttrValue.Value = xAttrValue.Value.Replace(".", ",");
                    }
                    // A value containing NONE is written whole, without a Res attribute.
                    if (xAttrValue.Value.IndexOf("NONE") > -1)
                    {
                        xRootNode.Attributes.Append(xAttrValue);
                    }
                    else
                    {

                    // Other values here must contain a space; without one, dataSplit[1] throws and
                    // the whole upload file is not written. Tokens after the second are dropped.
                    string[] dataSplit = xAttrValue.Value.Split(' ');
                    XmlAttribute xUnitAddition = xDoc.CreateAttribute("Res");
                    xAttrValue.Value = dataSplit[0];
                    xUnitAddition.Value = dataSplit[1];
                    xRootNode.Attributes.Append(xAttrValue);
                    xRootNode.Attributes.Append(xUnitAddition);
                    }

                }
                else
                {
                    double testDbl;
                    // Values that parse as a double in the current culture have their dots turned
                    // into commas; text such as names stays as it is.
                    if (double.TryParse(xAttrValue.Value, out testDbl))
                    {
                    if(customDecSeparator == ",")
                    {
                        xAttrValue.Value = xAttrValue.Value.Replace(".", ",");
                        }
                    }
                    xRootNode.Attributes.Append(xAttrValue);
                }
                xParentNode.AppendChild(xRootNode);
            }
        }        

        /// <summary>
        /// Fills the workorder data list.
        /// </summary>
        private static void FillWorkorderDataList()
        {                        
            // The order of the additions defines the table index, and the counter gives each entry
            // its sequence number: 1 to 81 here, then 150 to 247 below.
            int i = 1;            
            _WorkOrderDataList.Add(new Asc321Workorder("Ident", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Manufacturer", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Serialno", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Operator", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("AmbientTemp", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("AmbientHumidity", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("ExtraDocumention", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("ModelNumber", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("InputParam", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("InputUnitType", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("InputMode", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Auxiliary", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("VoltAmplitude", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("FixedRateType", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("FixedRateCount", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("CertInputNotes", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("ManualCJ", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("OutPutParam", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("OutputUnitType", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("OutputMode", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Auxiliary", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("ManualCJ", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("PercOfRead", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("PercOfSpan", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("InputLow", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("InputHigh", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("OutputLow", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("OutputHigh", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("BaseUnitLow", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("BaseUnitHigh", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("BaseScaleLow", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("BaseScaleHigh", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("StepsCount", i++));
            // Sequences 34 to 54 are the 21 procedure steps.
            for (int iStep = 1; iStep <= 21; iStep++)
            {
                _WorkOrderDataList.Add(new Asc321Workorder("AscStep", i++));
            }
            _WorkOrderDataList.Add(new Asc321Workorder("Company", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("TagNo1", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("TagNo1Info", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("TagNo2", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("TagNo2Info", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("TagNo3", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("TagNo3Info", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("CertificateNotes", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Identification", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("SerialNumber", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Manufacturer", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Model", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("CertificateNotes", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Identification", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("SerialNumber", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Manufacturer", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Model", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("CertificateNotes", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Identification", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("SerialNumber", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Manufacturer", i++));            
            _WorkOrderDataList.Add(new Asc321Workorder("Model", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Maximum", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("Minimum", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("CertificateNotes", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("IsolatedmA", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("NonIsolatedmA", i++));
            // The counter jumps to 150 after sequence 81 (NonIsolatedmA), matching the gap in
            // ConstructUploadWorkorder and SendUploadWorkorder.
            i = 150;
            // Sequences 150-170 are source steps and 171-191 are read steps for the first result
            // set.
            for (int iStep = 0; iStep < 21; iStep++)
            {
                _WorkOrderDataList.Add(new Asc321Workorder("AscSrcStep", i++));
            }

            for (int iStep = 0; iStep < 21; iStep++)
            {
                _WorkOrderDataList.Add(new Asc321Workorder("AscReadStep", i++));
            }

            // These six entries are sequences 192 to 197.
            _WorkOrderDataList.Add(new Asc321Workorder("CalibrationStatus", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("PressureModule", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("PresModRange", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("PresModCalDate", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("InputDecimals", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("OutputDecimals", i++));

            // Sequences 198-218 and 219-239 hold the second result set.
            for (int iStep = 0; iStep < 21; iStep++)
            {
                _WorkOrderDataList.Add(new Asc321Workorder("AscSrcStep", i++));
            }

            for (int iStep = 0; iStep < 21; iStep++)
            {
                _WorkOrderDataList.Add(new Asc321Workorder("AscReadStep", i++));
            }
            // Sequences 240 to 247 end the table at index 178, for 179 entries in all.
            _WorkOrderDataList.Add(new Asc321Workorder("StartTime", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("EndTime", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("StartTime", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("EndTime", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("LastCalibCert", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("InputSource", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("ASC321Serial", i++));
            _WorkOrderDataList.Add(new Asc321Workorder("CalibrationResult", i++));
        }

        #endregion

        /// <summary>
        /// Only FreeSlot changes behaviour, through ExtractResponse's loop condition; the other
        /// values are only logged by SendReceiveCommand.
        /// </summary>
        private enum ASC321WorkOrderTelegram
        {
            List,
            EraseAll,
            EraseSingle,
            FreeSlot,
            Download,
            Upload
        }
    }
}
