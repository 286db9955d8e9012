/*
 * Wraps one device engine object and exposes its settings and live readings as plain methods that
 * copy values into and out of flat value structs, always in Celsius. The constructor creates the
 * engine, Open connects it, and Close logs off and disposes it, so every other member sits between
 * those two calls and shares that single engine field. Reads follow one of three failure styles: a
 * -99999.0 or zero sentinel, a bool false with a line in the dump file, or an exception passed to
 * the caller. Writes mostly fetch an engine object, change some of its fields and assign the whole
 * object back. A separate group scans the registry or WMI for serial ports, keeps them in a shared
 * list, writes that list to UsbDevList.xml and then empties it.
 */
using System;

using System.Collections.Generic;

using System.Drawing.Imaging;

using RemObjects.Hydra;
using Cyrivik.Zalmerio350.Communication.JCDAO;



using System.Runtime.InteropServices;


namespace Cyrivik.Zalmerio350.Communication
{
    /// <summary>
    /// Every member reaches the device through m_JalmeTro. The T-prefixed types are structs, as the
    /// field-by-field filling of unassigned locals shows, so ref parameters are the only way many
    /// methods hand results back.
    /// </summary>
    public class ZalmerioInterfaceClient : NonVisualPlugin, IZalmerioInterface
    {
        /// <summary>
        /// Set only in the constructor. If creating the engine throws, the field stays null, and
        /// each later member that uses it raises an exception; Open turns that exception into a
        /// message box.
        /// </summary>
        private readonly Cyrivik.Zalmerio350.Communication.JCEngine.JalmeTro m_JalmeTro;

        public string pWorkfolder;


  /// <summary>
  /// Shows a fixed message box and touches no device state.
  /// </summary>
  public  void Test()
        { System.Windows.Forms.MessageBox.Show("Plugin Test call!");}
   /// <summary>
   /// Appends one line to ZALMERIO_Dump.txt in the current working directory. That directory can
   /// differ from the application folder.
   /// </summary>
   void DumpException(string Ermsg) {
      // The path is rebuilt on every call, so a change of working directory between two calls
      // sends later lines to a different file. The backslash separator assumes Windows paths.
      string dumppath = System.IO.Directory.GetCurrentDirectory();
      dumppath += @"\ZALMERIO_Dump.txt";
          System.IO.StreamWriter sw = null;
          try
          {
           // The second argument opens the file in append mode, so lines build up across runs and
           // the file is created when missing.
           sw = new System.IO.StreamWriter(dumppath, true);
           sw.WriteLine("JalmeTro plugin:" + Ermsg);
            sw.Close();
          } catch (System.Exception ex)
          {
            // Closes the writer when it was opened but the write failed, so the file handle is
            // released before falling back to the event log.
            if(sw != null) sw.Close();
              // If the file cannot be written, the error goes to the Windows event log with the
              // built-in Application source.
              System.Diagnostics.EventLog el = new System.Diagnostics.EventLog();
              el.Source = "Application";
            // When the exception wraps another, the inner message is logged because it is usually
            // the more specific one.
            el.WriteEntry(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
              // Debug.Assert is conditional on the DEBUG symbol, so this dialog appears only in
              // debug builds; release builds just keep the event log entry.
              System.Diagnostics.Debug.Assert(false, ex.Message);
          }
    }

    /// <summary>
    /// Maps the integer unit codes used by callers to the engine enum: 0 Celsius, 1 Fahrenheit, 2
    /// Kelvin. Any other code, for example 7 or -1, falls back to Celsius instead of failing.
    /// </summary>
    TemperatureUnitType TempUnitToXTC( int Tunit)
    {
        switch (Tunit)
        {
            case 0:{return TemperatureUnitType.Celsius;}
            case 1:{return TemperatureUnitType.Fahrenheit;}
            case 2:{return TemperatureUnitType.Kelvin;}
            default:{return TemperatureUnitType.Celsius;}
        }
    }
    /// <summary>
    /// The inverse of TempUnitToXTC, with the same pairs, so each of the three units survives a
    /// round trip through both methods. Unknown enum values report 0.
    /// </summary>
    int TempUnitFromXTC(TemperatureUnitType Tunit)
    {
      switch (Tunit)
      {
          case TemperatureUnitType.Celsius: { return 0; }
          case TemperatureUnitType.Kelvin: { return 2; }
          case TemperatureUnitType.Fahrenheit: { return 1; }
          default: { return 0; }
      }
    }



    /// <summary>
    /// Shared scratch list for the port scan. The list builders fill it, Duplicate checks it so
    /// that one port number appears only once, and each builder empties it after writing the XML
    /// file.
    /// </summary>
    private List<ComObj> com = new List<ComObj>();



/// <summary>
/// Catches every exception, so construction itself never fails. The only sign of success or failure
/// is the line written to the dump file, and on failure m_JalmeTro remains null.
/// </summary>
public ZalmerioInterfaceClient()
    {
       try{
      m_JalmeTro = new Cyrivik.Zalmerio350.Communication.JCEngine.JalmeTro();
      DumpException("[ZalmerioInterfaceClient] Constructor - Success");
      }catch(Exception e){
      DumpException("[ZalmerioInterfaceClient] Constructor Exception raised: " + e.ToString() + "\r\n" + e.StackTrace + "\r\n" + (e.InnerException != null ? e.InnerException.Message : ""));
      }
    }

        /// <summary>
        /// Errors from the logoff check are logged and swallowed so Dispose still runs. Dispose
        /// sits outside the try, so an exception from it reaches the caller.
        /// </summary>
        public void Close()
    {
     try{
        if(m_JalmeTro.AccessManager.IsLoggedOn) m_JalmeTro.AccessManager.LogOff();
     }catch(Exception e1){
     DumpException("[ZalmerioInterfaceClient] Constructor Exception raised: " + e1.ToString() + "\r\n" + e1.StackTrace + "\r\n" + (e1.InnerException != null ? e1.InnerException.Message : ""));
     }
     m_JalmeTro.Dispose();
    }

   /// <summary>
   /// Returns the engine's own result. Both a false result and an exception give false, each with a
   /// blocking message box, so this should be called from a thread that may show UI.
   /// </summary>
   public bool Open()
   {
   bool Ret = false;
   try {
     Ret = m_JalmeTro.Open();
     if(!Ret) System.Windows.Forms.MessageBox.Show("[Jofracom Open] m_JalmeTro.Open Fail");
      }catch(Exception) {
        System.Windows.Forms.MessageBox.Show("[Jofracom Open] m_JalmeTro is = null - exception");
      }
   return Ret;
   }

   /// <summary>
   /// With Change false this only reports the current access mode. With Change true, NewMode 0 logs
   /// off when logged on, and any other value logs on, but only while the calibrator is Idle. For
   /// example, Change true, NewMode 1 and a non-idle state returns -1 without touching the session.
   /// </summary>
   public int Remote_2(bool Change, int NewMode)
   {
      try{
   if(Change)
     {
       if(NewMode == 0)
       { if(m_JalmeTro.AccessManager.IsLoggedOn)
         {
             m_JalmeTro.AccessManager.LogOff();
         }
       }else{
               // The idle check runs before LogOn, so a session is never opened while the
               // calibrator is in another state.
               if( m_JalmeTro.CalibratorManager.CalibratorMode.CalibratorState == CalibratorStateType.Idle)
                 {if(!m_JalmeTro.AccessManager.IsLoggedOn)
                        {
                            m_JalmeTro.AccessManager.LogOn();
                        }
                 }else
                 {
                 DumpException("[Jofracom Remote_2]Not idle Exception raised: ");
                 return -1;
                 }
         }
       }
     // The mode is read after any change, so the caller gets the resulting mode as an int, or -1
     // when an exception occurred.
     return (int)m_JalmeTro.AccessManager.Mode;
     }catch(Exception ex){
    DumpException("[Jofracom Remote_2] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
      return -1;
    }
  }

/// <summary>
/// Treats the given fields as UTC and rewrites them in local time. The DateTime is built with
/// Unspecified kind, which ToLocalTime handles as UTC. Seconds are dropped. For example, 10:00
/// becomes 12:00 in a UTC+2 zone, and the day, month or year fields can change when the shift
/// crosses midnight.
/// </summary>
public void ConvrtFromUtc(ref TCalDate Wo_Date)
    {
     DateTime xx = new DateTime(Wo_Date.year, Wo_Date.month, Wo_Date.day, Wo_Date.Hour, Wo_Date.Minute, 0);
     DateTime yy = DateTime.Now;
     yy = xx.ToLocalTime();
     Wo_Date.year = yy.Year;
     Wo_Date.month = (byte)yy.Month;
     Wo_Date.day = (byte)yy.Day;
     Wo_Date.Hour = (byte)yy.Hour;
     Wo_Date.Minute = (byte)yy.Minute;
    }

   /// <summary>
   /// Despite the name, this never calls LogOn or LogOff. It fills info with device identity,
   /// limits and versions, one guarded step at a time. A failing step logs and returns early, so
   /// info can come back partly filled. On is used only for the early exit below.
   /// </summary>
   public void Logon_1(bool On, ref TCalibInfo info)
   {
     // A placeholder serial is set first so that even the early returns carry a value. It is
     // replaced by the device serial further down.
     info.DeviceSerial = "13246548";
     DumpException("[ZalmerioCom Logon_1] Call AccessManager.loggedOn : On=" + On.ToString());
        try
       {

         // The only early exit that reports success: already logged off and the caller asks for
         // off. No device fields are read on this path.
         if((!m_JalmeTro.AccessManager.IsLoggedOn) && (!On))
         {
            DumpException("[ZalmerioCom Logon_1] AccessManager.loggedOff - Already LoggedOff");
            info.InfoValid = true;
            return;
         }

       }catch(Exception ex){
           DumpException("[Jofracom Logon_1] AccessManager.Islogged Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          // InfoValid is not yet reset here, so on this path it keeps whatever value the caller
          // passed in.
          return;
       }
     // From here on, every early return leaves InfoValid false and Calibrated at this placeholder
     // unless the calibration date step has already run.
     info.InfoValid = false;
     info.Calibrated = "2000-01-01";
     info.ProtocolVersion = 0;

      CalibratorDeviceInfo CDevInfo;
      HWRevisionInfo HWInfo;

      DumpException("[ZalmerioCom Logon_1] Call JCDAO.CalibratorDeviceInfo.");
      try
      {
        // Both properties are read in one try, so a failure in either one aborts the whole method.
        CDevInfo =  m_JalmeTro.CalibratorManager.CalibratorDevice;
        HWInfo = m_JalmeTro.CalibratorManager.HardwareRevision;

      }catch(Exception ex){
           DumpException("[Jofracom Logon_1] get JCDAO.CalibratorDeviceInfo. Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          return;
       }

        Cyrivik.Zalmerio350.Communication.JCEngine.ICalibratorManager CMan;

      DumpException("[ZalmerioCom Logon_1] Call JCEngine.ICalibratorManager.");
      try
      {

        CMan = m_JalmeTro.CalibratorManager;
      }catch(Exception ex){
           DumpException("[Jofracom Logon_1] get JCEngine.ICalibratorManager. Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          return;
       }


     // CDevInfo is definitely assigned here because each catch above returns.
     info.DeviceSerial = CDevInfo.Serial;

DumpException("[ZalmerioCom Logon_1] Call CMan.CalibrationDate.Date.");
      try
      {
     // The date is formatted with the fixed pattern yyyy-MM-dd, independent of culture. The time
     // part is discarded.
     info.Calibrated = CMan.CalibrationDate.Date.ToString("yyyy-MM-dd");

      }catch(Exception ex){
           DumpException("[Jofracom Logon_1] Calib Date Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          return;
       }

      try
      {
         // Packs two numbers into one: hardware version plus software version times 10000. For
         // example, HW 3 and SW 12 give 120003. Decoding with /10000 and %10000 works only while
         // the hardware version stays below 10000.
         info.CBVersion = CDevInfo.CBHWVersion+ (CDevInfo.CBSWVersion*10000);
      }catch(Exception ex){
           DumpException("[Jofracom Logon_1] ControlBoardVersion Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          return;
       }

       try
       {
           // The protocol version is the number after the last dot, for example "2.5.17" gives 17.
           // Without a dot LastIndexOf returns -1 and the whole string is parsed. Text that is not
           // numeric throws, which leads to the upgrade message box and an early return.
           string ver = CMan.CurrentFirmware.Version;
           int indx = ver.LastIndexOf(".");
           string xx = ver.Substring(indx + 1);
           info.ProtocolVersion = Convert.ToInt32(xx);

       }catch(Exception ex){
            DumpException("[Jofracom Logon_1] FirmwareVers Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
            System.Windows.Forms.MessageBox.Show("Firmware version on RTC is less than 1.0.542. Please upgrade to the latest release");
            return;
       }


DumpException("[ZalmerioCom Logon_1] move data to info struct and exit");
     info.DeviceType = CDevInfo.ModelId;
     // All limits are copied in Celsius, whatever temperature unit the device currently displays.
     info.FactoryMinTemp = CDevInfo.FactoryMinMaxSetTemperature.MinTemperature.Celsius;
     info.FactoryMaxTemp = CDevInfo.FactoryMinMaxSetTemperature.MaxTemperature.Celsius;
     info.UserSetMinTemp = CDevInfo.MinMaxSetTemperature.MinTemperature.Celsius;
     info.UserSetMaxTemp = CDevInfo.MinMaxSetTemperature.MaxTemperature.Celsius;
     info.HasFPSC = CDevInfo.HasFPSC;
     info.HasSilentMode = CDevInfo.HasSilentMode;
     // Validity is a model id range check with both ends excluded: 4000 gives false, 4001 and 5399
     // give true, and 5400 gives false.
     if((info.DeviceType > 4000)&&(info.DeviceType < 5400)) info.InfoValid = true;
     else info.InfoValid = false;


   }



   /// <summary>
   /// Copies the main, RIB and SIB calibration dates to the minute. The main date falls back to the
   /// fixed values below when it cannot be read. RIB and SIB share one try, so a failure on RIB
   /// also skips SIB, and the skipped fields keep the caller's values. The method always returns
   /// true.
   /// </summary>
   public bool GetCalibrationDates_10(ref TAllCaldates CalDates)
    {
      Cyrivik.Zalmerio350.Communication.JCEngine.ICalibratorManager CMan = m_JalmeTro.CalibratorManager;
      DateTime compTime;
      try{
           // No time zone conversion is done here, unlike the clock read in ReadClockDate_38.
           compTime = CMan.CalibrationDate.Date;
           CalDates.Caldate.year = compTime.Year;
           CalDates.Caldate.month = (byte)compTime.Month;
           CalDates.Caldate.day = (byte)compTime.Day;
           CalDates.Caldate.Hour = (byte)compTime.Hour;
           CalDates.Caldate.Minute = (byte)compTime.Minute;
      }catch{
           CalDates.Caldate.year = 2000;
           CalDates.Caldate.month = 1;
           CalDates.Caldate.day = 1;
           CalDates.Caldate.Hour = 0;
           CalDates.Caldate.Minute = 0;
      }
      try{
           compTime = CMan.RIBCalibrationDate.Date;
           CalDates.Ribdate.year = compTime.Year;
           CalDates.Ribdate.month = (byte)compTime.Month;
           CalDates.Ribdate.day = (byte)compTime.Day;
           CalDates.Ribdate.Hour = (byte)compTime.Hour;
           CalDates.Ribdate.Minute = (byte)compTime.Minute;
           compTime = CMan.SIBCalibrationDate.Date;
           CalDates.Sibdate.year = compTime.Year;
           CalDates.Sibdate.month = (byte)compTime.Month;
           CalDates.Sibdate.day = (byte)compTime.Day;
           CalDates.Sibdate.Hour = (byte)compTime.Hour;
           CalDates.Sibdate.Minute = (byte)compTime.Minute;
        }catch{
        }
    return true;
    }

 /// <summary>
 /// Four live values from the TRUE and XDIFF logical sensors. NaN readings and any exception both
 /// become -99999.0, so callers test for that one sentinel.
 /// </summary>
 public TXREFReadings ReadXRefValues_300()
     {
      TXREFReadings ret;
      try{
      LogicalSensorsInfo  ILogSensor= m_JalmeTro.SensorManager.LiveSensors;
         ret.SFT_Temp = ILogSensor.TRUEData.Input.TemperatureValue.Celsius;
         // InputValue is an engine numeric type, so it is cast explicitly to double.
         ret.SFT_Ohm  =(double)ILogSensor.TRUEData.Input.InputValue;
         ret.XDiffValue = ILogSensor.XDIFFData.Input.TemperatureValue.Celsius;
         ret.XDiffInput =(double) ILogSensor.XDIFFData.Input.InputValue;
         if(Double.IsNaN(ret.SFT_Temp)) ret.SFT_Temp = -99999.0;
         if(Double.IsNaN(ret.SFT_Ohm)) ret.SFT_Ohm= -99999.0;
         if(Double.IsNaN(ret.XDiffValue)) ret.XDiffValue = -99999.0;
         if(Double.IsNaN(ret.XDiffInput)) ret.XDiffInput= -99999.0;
      }catch{
         ret.SFT_Temp = -99999.0;
         ret.SFT_Ohm  =-99999.0;
         ret.XDiffValue = -99999.0;
         ret.XDiffInput = -99999.0;

      }
     return ret;
     }

  /// <summary>
  /// The full set of live readings for one poll. On any exception the catch overwrites every field,
  /// including ones already filled, with -99999.0, and reports the switch as closed.
  /// </summary>
  public TReadings ReadInput_3()
   {
       TReadings Rd;
       try{

       LogicalSensorsInfo  ILogSensor= m_JalmeTro.SensorManager.LiveSensors;
         Rd.SutValue= ILogSensor.SENSORData.Input.TemperatureValue.Celsius;
         Rd.SutInpuValue =(double) ILogSensor.SENSORData.Input.InputValue;
         Rd.XRefValue  = ILogSensor.TRUEData.Input.TemperatureValue.Celsius;
         Rd.IRefValue = ILogSensor.READData.Input.TemperatureValue.Celsius;
         Rd.XDiffValue = ILogSensor.XDIFFData.Input.TemperatureValue.Celsius;
         Rd.SwState = ILogSensor.SwitchData.IsClosed;
         // The set point comes from SensorManager, not from the logical sensor snapshot, so it is
         // a separate engine read.
         Temperature ss = m_JalmeTro.SensorManager.SETTemperature;
         Rd.SetValue = ss.Celsius;
      } catch{
               Rd.SetValue  = -99999.0;
               Rd.SutValue = -99999.0;
               Rd.SutInpuValue = -99999.0;
               Rd.IRefValue = -99999.0;
               Rd.XRefValue = -99999.0;
               Rd.XDiffValue = -99999.0;
               Rd.SwState = true;
          }
        return Rd;
   }

   /// <summary>
   /// Returns the set point in Celsius, or -99999.0 when the read throws.
   /// </summary>
   public double GetSetTemperature()
   {
       try {
         Temperature Set = m_JalmeTro.SensorManager.SETTemperature;
         return Set.Celsius;
         } catch {
        return -99999.0;
        }
   }

  /// <summary>
  /// Writes the new set point and returns the value read back from the engine, not NewSet, so the
  /// caller sees what the engine actually holds. Any exception gives -99999.0.
  /// </summary>
  public double SetSetTemperature_4(double NewSet)//Mode interne
   {
       try {
        m_JalmeTro.SensorManager.SETTemperature = Temperature.FromCelsius(NewSet);
        Temperature ReadSet = m_JalmeTro.SensorManager.SETTemperature;
        Temperature Set = m_JalmeTro.SensorManager.SETTemperature;
        return Set.Celsius;
          } catch{
              return -99999.0;
         }
   }

    /// <summary>
    /// Reads the coefficients of all three ports on every call. CoefType is only echoed into
    /// CoefSelect so that the struct can be passed straight to WriteCalibCoef. There is no try, so
    /// engine exceptions reach the caller. Only the IREF port has an R0 value.
    /// </summary>
    public TCalCoef ReadCalibCoef(byte CoefType)
    {
     TCalCoef Coef;
     Coef.CoefR0 = 0.0;
     Coef.CoefA = 0.0;
     Coef.CoefB = 0.0;
     Coef.CoefC = 0.0;
     Coef.CoefSelect = CoefType;
     PortCbIREFInfo IrefPort =  m_JalmeTro.SensorManager.CbIREFPort;

           Coef.CoefR0 = (double)IrefPort.Coefficients.R0;
           Coef.CoefA = (double)IrefPort.Coefficients.A;
           Coef.CoefB = (double)IrefPort.Coefficients.B;
           Coef.CoefC = (double)IrefPort.Coefficients.C;

     PortCbTC1Info tc1Port =  m_JalmeTro.SensorManager.CbTC1Port;
           Coef.TC1A = (double)tc1Port.Coefficients.A;
           Coef.TC1B = (double)tc1Port.Coefficients.B;
           Coef.TC1C = (double)tc1Port.Coefficients.C;

     PortCbTC2Info tc2Port =  m_JalmeTro.SensorManager.CbTC2Port;
           Coef.TC2A = (double)tc2Port.Coefficients.A;
           Coef.TC2B = (double)tc2Port.Coefficients.B;
           Coef.TC2C = (double)tc2Port.Coefficients.C;

      // Logs the TC1 values with a timestamp whichever port was asked for.
      DumpException( DateTime.Now.ToString() + " [ReadCalibCoef] Values TC1A="+Coef.TC1A.ToString()+" TC1B="+Coef.TC1B.ToString()+" TC1C="+Coef.TC1C.ToString());

    return Coef;
    }

    /// <summary>
    /// CoefSelect picks one port: 0 IREF with R0, A, B and C, 1 TC1, and 2 TC2 with A, B and C.
    /// Each case reads the port object, changes only its coefficients and assigns it back, so the
    /// port's other settings are kept. An unknown selector is logged and returns false without
    /// writing.
    /// </summary>
    public bool WriteCalibCoef(TCalCoef Coef)
    {
   DumpException( DateTime.Now.ToString() + " [WriteCalibCoef] Values TC1A="+Coef.TC1A.ToString()+" TC1B="+Coef.TC1B.ToString()+" TC1C="+Coef.TC1C.ToString());
   try{
    switch(Coef.CoefSelect)
    {
       case (0):
           {       PortCbIREFInfo IrefPort =  m_JalmeTro.SensorManager.CbIREFPort;
                   IrefPort.Coefficients.R0 = (JCDouble)Coef.CoefR0;
                   IrefPort.Coefficients.A = (JCDouble)Coef.CoefA;
                   IrefPort.Coefficients.B = (JCDouble)Coef.CoefB;
                   IrefPort.Coefficients.C = (JCDouble)Coef.CoefC;
                   // The changes to the local port object reach the engine only through this
                   // setter. Without it the new coefficients would not be stored.
                   m_JalmeTro.SensorManager.CbIREFPort=IrefPort;
                   break;
            }

       case(1):
           {       PortCbTC1Info tc1Port =  m_JalmeTro.SensorManager.CbTC1Port;
                   tc1Port.Coefficients.A = (JCDouble)Coef.TC1A;
                   tc1Port.Coefficients.B = (JCDouble)Coef.TC1B;
                   tc1Port.Coefficients.C = (JCDouble)Coef.TC1C;
                   m_JalmeTro.SensorManager.CbTC1Port=tc1Port;
                   break;
            }

       case(2):
           {       PortCbTC2Info tc2Port =  m_JalmeTro.SensorManager.CbTC2Port;
                   tc2Port.Coefficients.A = (JCDouble)Coef.TC2A;
                   tc2Port.Coefficients.B = (JCDouble)Coef.TC2B;
                   tc2Port.Coefficients.C = (JCDouble)Coef.TC2C;
                   m_JalmeTro.SensorManager.CbTC2Port=tc2Port;
                   break;
            }

      default:
            {
             DumpException("bad coefSelect parameter 0,1,2 Parm=" + Coef.CoefSelect.ToString());
             return false;
            }

    }//switch
   } catch(Exception ex){
   DumpException("[WriteCalibCoef] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
   return false;
   }
     return true;
    }

    /// <summary>
    /// DateType 0, 1 and 2 write the main, RIB and SIB calibration date. Any other value returns
    /// false without writing. The DateTime is built before the switch, so impossible fields such as
    /// month 13 throw ArgumentOutOfRangeException to the caller even for an unknown DateType.
    /// </summary>
    public bool WriteCalibrationDate_12(TCalDate CalDate)   //Mode intern
    {
        Cyrivik.Zalmerio350.Communication.JCEngine.ICalibratorManager CMan = m_JalmeTro.CalibratorManager;
        DateTime comptime = new DateTime((int)CalDate.year,
                                   (int)CalDate.month,
                                   (int)CalDate.day,
                                   (int)CalDate.Hour,
                                   (int)CalDate.Minute,0);

        switch(CalDate.DateType)
         {
            case(0)://Cal
                 {
                   CMan.CalibrationDate = comptime;
                  break;
                 }

            case(1):
                {
                  CMan.RIBCalibrationDate = comptime;
                  break;
                  }

            case(2):
                {
                   CMan.SIBCalibrationDate = comptime;
                  break;
                 }
            default:
                {
                    return false;
                }
         } // switch
        return true;
    } // WriteCalibDate

    /// <summary>
    /// Unit and decimal settings in one struct. The unit goes through TempUnitFromXTC, so it comes
    /// back as 0, 1 or 2.
    /// </summary>
    public TUnitResolution ReadTempUnitRes_13()
   {
    TUnitResolution Res;
     Res.TempUnit = TempUnitFromXTC(m_JalmeTro.CalibratorManager.TemperatureUnit);
     Res.SetDecimals = m_JalmeTro.SensorManager.NumberOfSetDecimals;
     Res.ReadDecimals = m_JalmeTro.SensorManager.NumberOfReadDecimals;
     Res.TrueDecimals = m_JalmeTro.SensorManager.NumberOfTrueDecimals;
     Res.DutDecimals = m_JalmeTro.SensorManager.NumberOfSensorDecimals;
     return Res;
    }

   /// <summary>
   /// The stored unit comes from TempUnitToXTC, so codes outside 0 to 2 write Celsius. The method
   /// always returns true.
   /// </summary>
   public bool SetTempUnit_14(int TempUnit)
    {
      TemperatureUnitType temp = m_JalmeTro.CalibratorManager.TemperatureUnit;
      temp = TempUnitToXTC(TempUnit);
      m_JalmeTro.CalibratorManager.TemperatureUnit = (TemperatureUnitType)temp;
      return true;
    }

    /// <summary>
    /// Writes the four decimal counts one after another. An exception part-way through leaves the
    /// earlier ones already written.
    /// </summary>
    public  bool WriteResolutions_15(TUnitResolution Res)   //Mode intern
  {
      m_JalmeTro.SensorManager.NumberOfSetDecimals = Res.SetDecimals;
      m_JalmeTro.SensorManager.NumberOfReadDecimals = Res.ReadDecimals;
      m_JalmeTro.SensorManager.NumberOfTrueDecimals = Res.TrueDecimals;
      m_JalmeTro.SensorManager.NumberOfSensorDecimals = Res.DutDecimals;
      return true;
  }

/// <summary>
/// User limits in Celsius. Exceptions are not caught.
/// </summary>
public bool ReadMinMaxTemp_17(ref TMinMaxTemperatures MinMax)
   {
        MinMaxTemperatureInfo minMax = m_JalmeTro.SensorManager.UserMinMaxSetTemperature;
        MinMax.User_MinTemp = minMax.MinTemperature.Celsius;
        MinMax.User_MaxTemp = minMax.MaxTemperature.Celsius;
        return true;
   }

/// <summary>
/// Read-modify-write: only the two limits change on the fetched object, which is then assigned back
/// whole.
/// </summary>
public bool WriteMinMaxTemp_18(TMinMaxTemperatures MinMax)   //Mode intern
  {
        MinMaxTemperatureInfo  minMax= m_JalmeTro.SensorManager.UserMinMaxSetTemperature;
        minMax.MinTemperature=Temperature.FromCelsius(MinMax.User_MinTemp);
        minMax.MaxTemperature=Temperature.FromCelsius(MinMax.User_MaxTemp);
        m_JalmeTro.SensorManager.UserMinMaxSetTemperature = minMax;
        return true;
  }

  /// <summary>
  /// The slope rate is a temperature span, so Celsius here means a size of change, not an absolute
  /// temperature.
  /// </summary>
  public double ReadSlopeRate_19()//Mode intern
  {
     return m_JalmeTro.CalibratorManager.SlopeRate.Celsius;
  }

  /// <summary>
  /// TemperatureSpan.FromCelsius builds a span, so for example 2.0 means 2 degrees Celsius of
  /// change with no offset applied.
  /// </summary>
  public bool WriteSlopeRate_20(double NewSlope)    //Mode intern
  {
   TemperatureSpan Span =  m_JalmeTro.CalibratorManager.SlopeRate;
     Span = TemperatureSpan.FromCelsius(NewSlope);
   m_JalmeTro.CalibratorManager.SlopeRate = Span;
   return true;
  }

 /// <summary>
 /// The engine keeps stability times in seconds, and this method reports whole minutes, truncated.
 /// For example, 150 s becomes 2. WriteStability_22 multiplies by 60, so that value comes back as
 /// 120 s.
 /// </summary>
 public bool ReadStabiliy_21(ref TStability StabDef)
    {
       StabilitySetupInfo idStabSet =  m_JalmeTro.SensorManager.StabilitySetup;
        StabDef.Dut_Active = idStabSet.SENSORStabilityEnabled;
        StabDef.DUT_Tol = idStabSet.SENSORStabilityTolerance.Celsius;
        StabDef.DUT_Time = (int)((double)idStabSet.SENSORStabilityTime/60);
        StabDef.IRef_Time = (int)(((double)idStabSet.IREFStabilityTime)/60);
        StabDef.IRef_Tol = idStabSet.IREFStabilityTolerance.Celsius ;
        StabDef.IRef_ExtTime = (int)((double)idStabSet.IREFExtendedStabilityTime/60);
        StabDef.XRef_Time = (int)((double)idStabSet.XREFStabilityTime/60);
        StabDef.XRef_Tol = idStabSet.XREFStabilityTolerance.Celsius;
        return true;
   }

 /// <summary>
 /// Selector 0 to 5 picks the Primary, Slave1, Slave2, FPSC, SFT or SFD loop. Any other value fills
 /// every field with -99999.0. The parameter collection is fetched from the engine again for each
 /// field read.
 /// </summary>
 public TPidParms ReadPidParms(byte PidType)
 {

  TPidParms Parms;
   Parms.PIDSelect = PidType;
  switch(PidType)
         {
              case (0):
                     {
                      Parms.AL = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.AL;
                      Parms.TI = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.TI;
                      Parms.TD = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.TD;
                      Parms.K = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.K;
                      Parms.RS = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.RS;
                      Parms.PA = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.PA;
                      Parms.PB = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.PB;
                      Parms.PC = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Primary.PC;
                      break;
                     }
              case (1):
                     {
                      Parms.AL = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.AL;
                      Parms.TI = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.TI;
                      Parms.TD = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.TD;
                      Parms.K = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.K;
                      Parms.RS = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.RS;
                      Parms.PA = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.PA;
                      Parms.PB = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.PB;
                      Parms.PC = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave1.PC;
                      break;
                     }
              case (2):
                     {
                      Parms.AL = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.AL;
                      Parms.TI = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.TI;
                      Parms.TD = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.TD;
                      Parms.K = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.K;
                      Parms.RS = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.RS;
                      Parms.PA = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.PA;
                      Parms.PB = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.PB;
                      Parms.PC = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.Slave2.PC;
                      break;
                     }
              case (3):
                     {
                      Parms.AL = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.AL;
                      Parms.TI = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.TI;
                      Parms.TD = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.TD;
                      Parms.K = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.K;
                      Parms.RS = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.RS;
                      Parms.PA = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.PA;
                      Parms.PB = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.PB;
                      Parms.PC = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.FPSC.PC;
                      break;
                     }
              case (4):
                {
                      Parms.AL = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.AL;
                      Parms.TI = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.TI;
                      Parms.TD = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.TD;
                      Parms.K = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.K;
                      Parms.RS = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.RS;
                      Parms.PA = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.PA;
                      Parms.PB = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.PB;
                      Parms.PC = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFT.PC;
                      break;
                     }
              case (5):
                     {
                      Parms.AL = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.AL;
                      Parms.TI = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.TI;
                      Parms.TD = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.TD;
                      Parms.K = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.K;
                      Parms.RS = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.RS;
                      Parms.PA = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.PA;
                      Parms.PB = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.PB;
                      Parms.PC = (double)m_JalmeTro.CalibratorManager.PIDLoopParameters.SFD.PC;
                      break;
                     }
                    default:
                   {
                      Parms.AL = -99999.0;
                      Parms.TI = -99999.0;
                      Parms.TD = -99999.0;
                      Parms.K  = -99999.0;
                      Parms.RS = -99999.0;
                      Parms.PA = -99999.0;
                      Parms.PB = -99999.0;
                      Parms.PC = -99999.0;
                      break;
                     }

         }
    return Parms;

 }

 /// <summary>
 /// The collection is fetched once and only the chosen loop is changed, but the whole collection is
 /// assigned back, so the other loops are rewritten with the values just read. The selector
 /// numbering matches ReadPidParms, and an unknown selector returns false with nothing written.
 /// </summary>
 public bool WritePidPars(TPidParms Parms)
 {
      PIDCollectionInfo Pollection = m_JalmeTro.CalibratorManager.PIDLoopParameters;
     switch(Parms.PIDSelect)
         {
             case(0):{
                   Pollection.Primary.AL = (JCDouble)Parms.AL;
                   Pollection.Primary.TI = (JCDouble)Parms.TI;
                   Pollection.Primary.TD = (JCDouble)Parms.TD;
                   Pollection.Primary.K = (JCDouble)Parms.K;
                   Pollection.Primary.RS = (JCDouble)Parms.RS;
                   Pollection.Primary.PA = (JCDouble)Parms.PA;
                   Pollection.Primary.PB = (JCDouble)Parms.PB;
                   Pollection.Primary.PC = (JCDouble)Parms.PC;
                   m_JalmeTro.CalibratorManager.PIDLoopParameters = Pollection;
                   break;
                }
              case(1):{
                      Pollection.Slave1.AL  = (JCDouble)Parms.AL;
                      Pollection.Slave1.TI  = (JCDouble)Parms.TI;
                      Pollection.Slave1.TD  = (JCDouble)Parms.TD;
                      Pollection.Slave1.K  = (JCDouble)Parms.K;
                      Pollection.Slave1.RS  = (JCDouble)Parms.RS;
                      Pollection.Slave1.PA  = (JCDouble)Parms.PA;
                      Pollection.Slave1.PB  = (JCDouble)Parms.PB;
                      Pollection.Slave1.PC  = (JCDouble)Parms.PC;
                                     m_JalmeTro.CalibratorManager.PIDLoopParameters = Pollection;
                      break;
                     }
              case(2):
                   {
                     Pollection.Slave2.AL = (JCDouble)Parms.AL;
                     Pollection.Slave2.TI = (JCDouble)Parms.TI;
                     Pollection.Slave2.TD = (JCDouble)Parms.TD;
                     Pollection.Slave2.K = (JCDouble)Parms.K;
                     Pollection.Slave2.RS = (JCDouble)Parms.RS;
                     Pollection.Slave2.PA = (JCDouble)Parms.PA;
                     Pollection.Slave2.PB = (JCDouble)Parms.PB;
                     Pollection.Slave2.PC = (JCDouble)Parms.PC;
                     m_JalmeTro.CalibratorManager.PIDLoopParameters = Pollection;
                     break;
                    }
              case(3):
                   {
                     Pollection.FPSC.AL = (JCDouble)Parms.AL;
                     Pollection.FPSC.TI = (JCDouble)Parms.TI;
                     Pollection.FPSC.TD = (JCDouble)Parms.TD;
                     Pollection.FPSC.K = (JCDouble)Parms.K;
                     Pollection.FPSC.RS = (JCDouble)Parms.RS;
                     Pollection.FPSC.PA = (JCDouble)Parms.PA;
                     Pollection.FPSC.PB = (JCDouble)Parms.PB;
                     Pollection.FPSC.PC = (JCDouble)Parms.PC;
                     m_JalmeTro.CalibratorManager.PIDLoopParameters = Pollection;
                     break;
                    }
             case(4):
                   {
                     Pollection.SFT.AL = (JCDouble)Parms.AL;
                     Pollection.SFT.TI = (JCDouble)Parms.TI;
                     Pollection.SFT.TD = (JCDouble)Parms.TD;
                     Pollection.SFT.K = (JCDouble)Parms.K;
                     Pollection.SFT.RS = (JCDouble)Parms.RS;
                     Pollection.SFT.PA = (JCDouble)Parms.PA;
                     Pollection.SFT.PB = (JCDouble)Parms.PB;
                     Pollection.SFT.PC = (JCDouble)Parms.PC;
                     m_JalmeTro.CalibratorManager.PIDLoopParameters = Pollection;
                     break;
                    }
            case(5):
                  {
                     Pollection.SFD.AL = (JCDouble)Parms.AL;
                     Pollection.SFD.TI = (JCDouble)Parms.TI;
                     Pollection.SFD.TD = (JCDouble)Parms.TD;
                     Pollection.SFD.K = (JCDouble)Parms.K;
                     Pollection.SFD.RS = (JCDouble)Parms.RS;
                     Pollection.SFD.PA = (JCDouble)Parms.PA;
                     Pollection.SFD.PB = (JCDouble)Parms.PB;
                     Pollection.SFD.PC = (JCDouble)Parms.PC;
                     m_JalmeTro.CalibratorManager.PIDLoopParameters = Pollection;
                     break;
                    }
            default:return false;
          }
  return true;
 }


    /// <summary>
    /// Returns the serial read back through the device info after the write, so the caller can
    /// compare it with Sn.
    /// </summary>
    public string WriteSerialNo_9(string Sn)
    {
     m_JalmeTro.CalibratorManager.SerialNumber = Sn;
     return m_JalmeTro.CalibratorManager.CalibratorDevice.Serial;
    }

 /// <summary>
 /// Copies the factory limits into the User_ fields of the caller's struct. Nothing is written to
 /// the device; passing the struct to WriteMinMaxTemp_18 would apply them.
 /// </summary>
 public bool FactoryDefaults(ref TMinMaxTemperatures MinMax)
   {
        MinMaxTemperatureInfo minMax = m_JalmeTro.CalibratorManager.CalibratorDevice.FactoryMinMaxSetTemperature;
        MinMax.User_MinTemp = minMax.MinTemperature.Celsius;
        MinMax.User_MaxTemp = minMax.MaxTemperature.Celsius;
    return true;
   }

  /// <summary>
  /// Selector 0 to 5 picks the READ, TC1, TC2, FPCS, SFT or SFD regulator from a single raw data
  /// snapshot. Unknown selectors return zeros, not the -99999.0 sentinel used elsewhere. Selector 3
  /// is read from the member named FPCS.
  /// </summary>
  public TRegulatorStatus ReadRegulators_30(byte RegVarType)
   {
       TRegulatorStatus RValue;

        RValue.RegSelect = RegVarType;
        RegulatorRawDataInfo regRaw = m_JalmeTro.SensorManager.RegulatorRawData;

        switch(RegVarType)
        {
            case(0):
            {
                 RValue.RegVar_Set=(double)regRaw.READ.SetTemperature;
                 RValue.RegVar_Read=(double)regRaw.READ.ReadTemperature;
                 RValue.RegVar_U1=(double)regRaw.READ.U1;      //INT;
                 RValue.RegVar_U2=(double)regRaw.READ.U2;      //INT;
                 RValue.RegVar_I1=(double)regRaw.READ.I1;     // UINT;
                 RValue.RegVar_I2=(double)regRaw.READ.I2;      //INT;
                 RValue.RegVar_Error=(double)regRaw.READ.Error;
                 RValue.RegVar_OutPerc=(double)regRaw.READ.Output;     // UINT
                 break;
            }
            case(1):
            {
                 RValue.RegVar_Set = (double)regRaw.TC1.SetTemperature;
                 RValue.RegVar_Read = (double)regRaw.TC1.ReadTemperature;
                 RValue.RegVar_U1=(double)regRaw.TC1.U1;      //INT;
                 RValue.RegVar_U2=(double)regRaw.TC1.U2;      //INT;
                 RValue.RegVar_I1=(double)regRaw.TC1.I1;     // UINT;
                 RValue.RegVar_I2=(double)regRaw.TC1.I2;      //INT;
                 RValue.RegVar_Error=(double)regRaw.TC1.Error;
                 RValue.RegVar_OutPerc=(double)regRaw.TC1.Output;      //UINT
                 break;
            }
           case(2):
            {
                 RValue.RegVar_Set=(double)regRaw.TC2.SetTemperature;
                 RValue.RegVar_Read=(double)regRaw.TC2.ReadTemperature;
                 RValue.RegVar_U1=(double)regRaw.TC2.U1;      //INT;
                 RValue.RegVar_U2=(double)regRaw.TC2.U2;      //INT;
                 RValue.RegVar_I1=(double)regRaw.TC2.I1;     // UINT;
                 RValue.RegVar_I2=(double)regRaw.TC2.I2;      //INT;
                 RValue.RegVar_Error=(double)regRaw.TC2.Error;
                 RValue.RegVar_OutPerc=(double)regRaw.TC2.Output;      //UINT
                 break;
            }
            case (3):
            {
                 RValue.RegVar_Set=(double)regRaw.FPCS.SetTemperature;
                 RValue.RegVar_Read=(double)regRaw.FPCS.ReadTemperature;
                 RValue.RegVar_U1=(double)regRaw.FPCS.U1;      //INT;
                 RValue.RegVar_U2=(double)regRaw.FPCS.U2;      //INT;
                 RValue.RegVar_I1=(double)regRaw.FPCS.I1;     // UINT;
                 RValue.RegVar_I2=(double)regRaw.FPCS.I2;      //INT;
                 RValue.RegVar_Error=(double)regRaw.FPCS.Error;
                 RValue.RegVar_OutPerc=(double)regRaw.FPCS.Output;      //UINT
                 break;
            }
          case(4):
            {
                 RValue.RegVar_Set=(double)regRaw.SFT.SetTemperature;
                 RValue.RegVar_Read=(double)regRaw.SFT.ReadTemperature;
                 RValue.RegVar_U1=(double)regRaw.SFT.U1;      //INT;
                 RValue.RegVar_U2=(double)regRaw.SFT.U2;      //INT;
                 RValue.RegVar_I1=(double)regRaw.SFT.I1;     // UINT;
                 RValue.RegVar_I2=(double)regRaw.SFT.I2;      //INT;
                 RValue.RegVar_Error=(double)regRaw.SFT.Error;
                 RValue.RegVar_OutPerc=(double)regRaw.SFT.Output;      //UINT
                 break;
            }
            case(5):{
                 RValue.RegVar_Set=(double)regRaw.SFD.SetTemperature;
                 RValue.RegVar_Read=(double)regRaw.SFD.ReadTemperature;
                 RValue.RegVar_U1=(double)regRaw.SFD.U1;      //INT;
                 RValue.RegVar_U2=(double)regRaw.SFD.U2;      //INT;
                 RValue.RegVar_I1=(double)regRaw.SFD.I1;     // UINT;
                 RValue.RegVar_I2=(double)regRaw.SFD.I2;      //INT;
                 RValue.RegVar_Error=(double)regRaw.SFD.Error;
                 RValue.RegVar_OutPerc=(double)regRaw.SFD.Output;      //UINT
                 break;
                    }
            default:{
                 RValue.RegVar_Set=0.0;
                 RValue.RegVar_Read=0.0;
                 RValue.RegVar_U1=0.0;
                 RValue.RegVar_U2=0.0;
                 RValue.RegVar_I1=0.0;
                 RValue.RegVar_I2=0.0;
                 RValue.RegVar_Error=0.0;
                 RValue.RegVar_OutPerc=0.0;
                 break;
                    }

     } //switch
     return RValue;
  } //ReadRegulators_30

/// <summary>
/// Fills four regulator blocks from one raw data snapshot, so they come from the same moment. Their
/// RegSelect values 0 to 3 match the selectors of ReadRegulators_30. The SFT and SFD regulators are
/// not part of this set.
/// </summary>
public bool ReadPIDDebugParms_31(ref TPIDDebugParms PidDebugParms)
    {
        RegulatorRawDataInfo regRaw = m_JalmeTro.SensorManager.RegulatorRawData;

                 PidDebugParms.Prim.RegSelect = 0;
                 PidDebugParms.Prim.RegVar_Set=(double)regRaw.READ.SetTemperature;
                 PidDebugParms.Prim.RegVar_Read=(double)regRaw.READ.ReadTemperature;
                 PidDebugParms.Prim.RegVar_U1=(double)regRaw.READ.U1;      //INT;
                 PidDebugParms.Prim.RegVar_U2=(double)regRaw.READ.U2;      //INT;
                 PidDebugParms.Prim.RegVar_I1=(double)regRaw.READ.I1;     // UINT;
                 PidDebugParms.Prim.RegVar_I2=(double)regRaw.READ.I2;      //INT;
                 PidDebugParms.Prim.RegVar_Error=(double)regRaw.READ.Error;
                 PidDebugParms.Prim.RegVar_OutPerc=(double)regRaw.READ.Output;     // UINT

                 PidDebugParms.TC1.RegSelect = 1;
                 PidDebugParms.TC1.RegVar_Set=(double)regRaw.TC1.SetTemperature;
                 PidDebugParms.TC1.RegVar_Read=(double)regRaw.TC1.ReadTemperature;
                 PidDebugParms.TC1.RegVar_U1=(double)regRaw.TC1.U1;      //INT;
                 PidDebugParms.TC1.RegVar_U2=(double)regRaw.TC1.U2;      //INT;
                 PidDebugParms.TC1.RegVar_I1=(double)regRaw.TC1.I1;     // UINT;
                 PidDebugParms.TC1.RegVar_I2=(double)regRaw.TC1.I2;      //INT;
                 PidDebugParms.TC1.RegVar_Error=(double)regRaw.TC1.Error;
                 PidDebugParms.TC1.RegVar_OutPerc=(double)regRaw.TC1.Output;      //UINT

                 PidDebugParms.TC2.RegSelect = 2;
                 PidDebugParms.TC2.RegVar_Set=(double)regRaw.TC2.SetTemperature;
                 PidDebugParms.TC2.RegVar_Read=(double)regRaw.TC2.ReadTemperature;
                 PidDebugParms.TC2.RegVar_U1=(double)regRaw.TC2.U1;      //INT;
                 PidDebugParms.TC2.RegVar_U2=(double)regRaw.TC2.U2;      //INT;
                 PidDebugParms.TC2.RegVar_I1=(double)regRaw.TC2.I1;     // UINT;
                 PidDebugParms.TC2.RegVar_I2=(double)regRaw.TC2.I2;      //INT;
                 PidDebugParms.TC2.RegVar_Error=(double)regRaw.TC2.Error;
                 PidDebugParms.TC2.RegVar_OutPerc=(double)regRaw.TC2.Output;      //UINT

                 PidDebugParms.FPSC.RegSelect = 3;
                 PidDebugParms.FPSC.RegVar_Set=(double)regRaw.FPCS.SetTemperature;
                 PidDebugParms.FPSC.RegVar_Read=(double)regRaw.FPCS.ReadTemperature;
                 PidDebugParms.FPSC.RegVar_U1=(double)regRaw.FPCS.U1;      //INT;
                 PidDebugParms.FPSC.RegVar_U2=(double)regRaw.FPCS.U2;      //INT;
                 PidDebugParms.FPSC.RegVar_I1=(double)regRaw.FPCS.I1;     // UINT;
                 PidDebugParms.FPSC.RegVar_I2=(double)regRaw.FPCS.I2;      //INT;
                 PidDebugParms.FPSC.RegVar_Error=(double)regRaw.FPCS.Error;
                 PidDebugParms.FPSC.RegVar_OutPerc=(double)regRaw.FPCS.Output;      //UINT
    return true;
  }


/// <summary>
/// The device clock is converted with ToLocalTime. A value of Local kind is left as it is, and an
/// Unspecified one is handled as UTC. Seconds are dropped.
/// </summary>
public bool ReadClockDate_38(ref TCalDate SystemDate)
  {

    DateTime Myet = m_JalmeTro.CalibratorManager.CalibratorClock;
     DateTime Loc = Myet.ToLocalTime();
    SystemDate.year = Loc.Year;
    SystemDate.month = (byte)Loc.Month;
    SystemDate.day = (byte)Loc.Day;
    SystemDate.Hour = (byte)Loc.Hour;
    SystemDate.Minute = (byte)Loc.Minute;
     return true;
  }

   /// <summary>
   /// The fields are taken as local time: the DateTime has Unspecified kind, which ToUniversalTime
   /// handles as local, so the device receives UTC. Together with ReadClockDate_38, callers work in
   /// local time at both ends.
   /// </summary>
   public bool WriteClockDate_39(TCalDate SetDate)
  {
       DateTime utc = new DateTime(SetDate.year,
                                   SetDate.month,
                                   SetDate.day,
                                   SetDate.Hour,
                                   SetDate.Minute,0);
       utc = utc.ToUniversalTime();
       m_JalmeTro.CalibratorManager.CalibratorClock = utc;
       return true;
    }

 /// <summary>
 /// Selector 0 to 7 picks one internal source and copies its input type, raw input and Celsius
 /// value. Selector 7 is the only one that also fills CJTempToInput. Unknown selectors and any
 /// exception both return selector 8 with all values zero.
 /// </summary>
 public TInternReadData ReadInternData_70(byte IntDataSelect)
   {

  try{
  DumpException(DateTime.Now.ToString() + " Telegram enter..");

   LogicalSensorsInfo LSens;
   SensorTC1StatusInfo Tc1Port;
   SensorTC2StatusInfo Tc2Port;
   SensorCBStatusInfo CBPort;
   SensorCJAmbientStatusInfo CJPort;
   CBADConverterInfo CBPort2;

    TInternReadData  idata;
    idata.IntDataSelect = IntDataSelect;

       switch(IntDataSelect)
       {
         // Case 0 mixes two sources: the input type and the temperature come from the READ logical
         // sensor, while the raw input comes from the CB AD converter's RTD channel.
         case(0):
            {
              LSens = m_JalmeTro.SensorManager.LiveSensors;
              CBPort2 = m_JalmeTro.SensorManager.CBADConverter;
              // When the converter info comes back null it is fetched once more. A second null
              // leads to an exception at the RTD access, which the catch turns into the selector 8
              // result.
              if (CBPort2 == null)
              CBPort2 = m_JalmeTro.SensorManager.CBADConverter;
              idata.MeasureUnitType = (byte)LSens.READData.Input.InputType;
              idata.Input = (double)CBPort2.RTD.Value.InputValue;
              idata.TempCelcius = LSens.READData.Input.TemperatureValue.Celsius;
              idata.CJTempToInput = 0.0;
              break;
            }
         case(1):
            {
              LSens = m_JalmeTro.SensorManager.LiveSensors;
              idata.MeasureUnitType = (byte)LSens.TRUEData.Input.InputType;
              idata.Input = (double)LSens.TRUEData.Input.InputValue;
              idata.TempCelcius = LSens.TRUEData.Input.TemperatureValue.Celsius;
              idata.CJTempToInput = 0.0;
              break;
            }

         case(2):
            {
              LSens = m_JalmeTro.SensorManager.LiveSensors;
              idata.MeasureUnitType = (byte)LSens.SENSORData.Input.InputType;
              idata.Input = (double)LSens.SENSORData.Input.InputValue;
              idata.TempCelcius = LSens.SENSORData.Input.TemperatureValue.Celsius ;
              idata.CJTempToInput = 0.0;
              break;
            }

          case(3):
             {
              Tc1Port = m_JalmeTro.SensorManager.SensorTC1Status;
              idata.MeasureUnitType = (byte)Tc1Port.Input.InputType;
              idata.Input = (double)Tc1Port.Input.InputValue;
              idata.TempCelcius = Tc1Port.Input.TemperatureValue.Celsius;
              idata.CJTempToInput = 0.0;
              break;
              }

          case(4):
             {
              Tc2Port = m_JalmeTro.SensorManager.SensorTC2Status;
              idata.MeasureUnitType = (byte)Tc2Port.Input.InputType;
              idata.Input = (double)Tc2Port.Input.InputValue;
              idata.TempCelcius = Tc2Port.Input.TemperatureValue.Celsius;
              idata.CJTempToInput = 0.0;
              break;
              }

          case(5):
             {
              LSens = m_JalmeTro.SensorManager.LiveSensors;
              idata.MeasureUnitType = (byte)LSens.XDIFFData.Input.InputType;
              idata.Input = (double)LSens.XDIFFData.Input.InputValue;
              idata.TempCelcius = LSens.XDIFFData.Input.TemperatureValue.Celsius;
              idata.CJTempToInput = 0.0;
              break;
              }

           case(6):
             {
              CBPort = m_JalmeTro.SensorManager.SensorCBStatus;
              idata.MeasureUnitType = (byte)CBPort.Input.InputType;
              idata.Input = (double)CBPort.Input.InputValue;
              idata.TempCelcius = CBPort.Input.TemperatureValue.Celsius;
              idata.CJTempToInput = 0.0;
              break;
              }

           case(7):
             {
              CJPort = m_JalmeTro.SensorManager.SensorCJAmbientStatus;
              idata.MeasureUnitType = (byte)CJPort.Input.InputType;
              idata.Input = (double)CJPort.Input.InputValue;
              idata.TempCelcius = CJPort.Input.TemperatureValue.Celsius;
              // For the cold junction source, the raw input value is also copied unconverted into
              // CJTempToInput.
              idata.CJTempToInput = CJPort.Input.InputValue.Value;
              break;
              }

            default:
              {
               // 8 marks an unsupported selector, so callers can tell it apart from a real reading
               // of zero.
               idata.IntDataSelect = 8;
               idata.MeasureUnitType = 0;
               idata.Input = 0.0;
               idata.TempCelcius = 0.0;
               idata.CJTempToInput = 0.0;
              break;
              }

        } //Switch

  DumpException(DateTime.Now.ToString() + "Telegram exit..");
   return idata;

        }catch(Exception ex) {
           DumpException(DateTime.Now.ToString() + "Telegram exit ved exception..");
       DumpException("[Jofracom Open] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
            // A fresh struct is built here because the one in the try block is out of scope.
            TInternReadData idata;
             idata.Input = 0.0;
             idata.TempCelcius = 0.0;
             idata.CJTempToInput = 0.0;
             idata.MeasureUnitType = 0;
             idata.IntDataSelect = 8;
                 return idata;
      }

   }

/// <summary>
/// The mains frequency enum is cast to a byte, so the caller receives its numeric value.
/// </summary>
public byte ReadFrequency_93()
   {
       return (byte)m_JalmeTro.CalibratorManager.MainsFrequency;
   }

 /// <summary>
 /// Passes the frequency, cast to the engine enum, and the code to the engine. The result is true
 /// only when the engine accepts the pair.
 /// </summary>
 public  bool WriteFrequency_94(TFrequency Freq)
   {

      if(m_JalmeTro.CalibratorManager.SetFrequencyProtection((Cyrivik.Zalmerio350.Communication.JCDAO.MainsFrequencyType) Freq.Frequency,
                                                                   (short)Freq.FreqCode)) return true;
         else return false;
   }

 /// <summary>
 /// Returns the country protection value as the engine stores it.
 /// </summary>
 public uint ReadCountry_95()
   {
       uint Countryid = m_JalmeTro.CalibratorManager.CountryProtection;
       return Countryid;
   }

/// <summary>
/// Returns the engine's answer on whether the country and code were accepted.
/// </summary>
public bool WriteCountry_96(TLanguage Lang)
   {
      return m_JalmeTro.CalibratorManager.SetCountryProtection(Lang.Language , (short)Lang.LangCode);
   }
/// <summary>
/// Calls LogOn on every call and reads the SENSOR temperature only when it returns true. A refused
/// logon returns 0.0, which a caller cannot tell apart from a real 0 °C.
/// </summary>
public double GetInput()
   {
        if(m_JalmeTro.AccessManager.LogOn()){
         LogicalSensorsInfo LSens = m_JalmeTro.SensorManager.LiveSensors;
         return LSens.SENSORData.Input.TemperatureValue.Celsius;
        }else return 0.0;
   }


   /// <summary>
   /// Returns the sensor protection code unchanged.
   /// </summary>
   public uint ReadSensorCode_97()
   {
       uint SensorCode = m_JalmeTro.CalibratorManager.SensorProtection;
       return SensorCode;
   }

 /// <summary>
 /// Returns whether the device took the sensor code.
 /// </summary>
 public  bool WriteSensorCode_98(TSensCode SensCode)
   {
       return m_JalmeTro.CalibratorManager.SetSensorProtection(SensCode.Sensgroup , (short)SensCode.Code);
   }

 /// <summary>
 /// Returns the plain value of the global PID coefficient.
 /// </summary>
 public double ReadTSPidParm_100()
     {
          return m_JalmeTro.CalibratorManager.GlobalPIDCoefficient.Value;
     }

 public bool WriteTSPidParm_101(double TS)
     {
       return true;
     }

 /// <summary>
 /// Each converter channel is null-checked separately, and a missing channel gives zeros instead of
 /// an error. The RTD reference values are taken inside the RTD branch, so they are zeroed whenever
 /// RTD is absent. The method always returns true.
 /// </summary>
 public  bool ReadCB_ADConverterValues_104(ref TCB_AdConvData CB_ADData)
   {

      CBADConverterInfo CBadDat = m_JalmeTro.SensorManager.CBADConverter;

      if(CBadDat.RTD!= null)
      {
          CB_ADData.Rtd_Temperature = CBadDat.RTD.Value.TemperatureValue.Celsius;
          CB_ADData.Rtd_ScaledValue = (double)CBadDat.RTD.Value.InputValue;
          CB_ADData.Rtd_ConverterOn = CBadDat.RTD.ConverterOn;
          CB_ADData.Rtd_ConverterOff = CBadDat.RTD.ConverterOff;
          CB_ADData.Rtd_RefConverterOn = CBadDat.REF1.ConverterOn;
          CB_ADData.Rtd_RefConverterOff = CBadDat.REF1.ConverterOff;
       }else
        {
          CB_ADData.Rtd_Temperature = 0.0;
          CB_ADData.Rtd_ScaledValue = 0.0;
          CB_ADData.Rtd_ConverterOn = 0;
          CB_ADData.Rtd_ConverterOff = 0;
          CB_ADData.Rtd_RefConverterOn = 0;
          CB_ADData.Rtd_RefConverterOff = 0;
        }

      if(CBadDat.TC1 != null)
       {
          CB_ADData.TC1_Temperature = CBadDat.TC1.Value.TemperatureValue.Celsius;
          CB_ADData.TC1_ScaledValue = (double)CBadDat.TC1.Value.InputValue;
          CB_ADData.TC1_Converter = CBadDat.TC1.ConverterOn;
       }else
        {
          CB_ADData.TC1_Temperature =0.0;
          CB_ADData.TC1_ScaledValue =0.0;
          CB_ADData.TC1_Converter =0;
        }

      if(CBadDat.TC2 != null)
       {
          CB_ADData.TC2_Temperature = CBadDat.TC2.Value.TemperatureValue.Celsius;
          CB_ADData.TC2_ScaledValue = (double)CBadDat.TC2.Value.InputValue;
          CB_ADData.TC2_Converter = CBadDat.TC2.ConverterOn;
      }else
        {
          CB_ADData.TC2_Temperature = 0.0;
          CB_ADData.TC2_ScaledValue = 0.0;
          CB_ADData.TC2_Converter = 0;
        }

      if(CBadDat.CB != null)
       {
          CB_ADData.Amb_Temperature = CBadDat.CB.Value.TemperatureValue.Celsius;
          CB_ADData.Amb_Converter = CBadDat.CB.ConverterOn;
      }else
        {
          CB_ADData.Amb_Temperature=0.0;
          CB_ADData.Amb_Converter=0;
        }
      return true;
 }

 /// <summary>
 /// Same pattern for the sensor input board: five channels, each either copied or zeroed when
 /// absent. The method always returns true.
 /// </summary>
 public  bool ReadSIB_ADConverterValues_105(ref TSIB_ADConvData SIB_ADData)
  {
      SIBADConverterInfo SIBadDat = m_JalmeTro.SensorManager.SIBADConverter;

      if(SIBadDat.RTD != null)
      {
          SIB_ADData.Rtd_Temperature = SIBadDat.RTD.Value.TemperatureValue.Celsius;
          SIB_ADData.Rtd_ScaledValue = (double)SIBadDat.RTD.Value.InputValue;
          SIB_ADData.Rtd_ConverterOn = SIBadDat.RTD.ConverterOn;
          SIB_ADData.Rtd_ConverterOff = SIBadDat.RTD.ConverterOff;
       }else
        {
          SIB_ADData.Rtd_Temperature = 0.0;
          SIB_ADData.Rtd_ScaledValue = 0.0;
          SIB_ADData.Rtd_ConverterOn = 0;
          SIB_ADData.Rtd_ConverterOff = 0;
        }

      if(SIBadDat.TC != null)
       {
          SIB_ADData.TC_Temperature = SIBadDat.TC.Value.TemperatureValue.Celsius;
          SIB_ADData.TC_ScaledValue = (double)SIBadDat.TC.Value.InputValue;
          SIB_ADData.TC_Converter = SIBadDat.TC.ConverterOn;
       }else
        {
          SIB_ADData.TC_Temperature = 0.0;
          SIB_ADData.TC_ScaledValue = 0.0;
          SIB_ADData.TC_Converter = 0;
        }

      if(SIBadDat.Volt != null)
       {
          SIB_ADData.Volt_Temperature = SIBadDat.Volt.Value.TemperatureValue.Celsius;
          SIB_ADData.Volt_ScaledValue = (double)SIBadDat.Volt.Value.InputValue;
          SIB_ADData.Volt_Converter = SIBadDat.Volt.ConverterOn;
      }else
        {
          SIB_ADData.Volt_Temperature = 0.0;
          SIB_ADData.Volt_ScaledValue = 0.0;
          SIB_ADData.Volt_Converter = 0;
        }

      if(SIBadDat.Current!= null)
       {
          SIB_ADData.Cur_Temperature = SIBadDat.Current.Value.TemperatureValue.Celsius;
          SIB_ADData.Cur_ScaledValue = (double)SIBadDat.Current.Value.InputValue;
          SIB_ADData.Cur_Converter = SIBadDat.Current.ConverterOn;
      }else
        {
          SIB_ADData.Cur_Temperature = 0.0;
          SIB_ADData.Cur_ScaledValue = 0.0;
          SIB_ADData.Cur_Converter = 0;
        }

      if(SIBadDat.CJAmbient != null)
       {
          SIB_ADData.CJ_Temperature = SIBadDat.CJAmbient.Value.TemperatureValue.Celsius;
          SIB_ADData.CJ_ScaledValue = (double)SIBadDat.CJAmbient.Value.InputValue;
          SIB_ADData.CJ_ConverterOn = SIBadDat.CJAmbient.ConverterOn;
          SIB_ADData.CJ_ConverterOff = SIBadDat.CJAmbient.ConverterOff;
      }else
        {
          SIB_ADData.CJ_Temperature=0.0;
          SIB_ADData.CJ_ScaledValue=0.0;
          SIB_ADData.CJ_ConverterOn=0;
          SIB_ADData.CJ_ConverterOff=0;
        }
      return true;
   }

 /// <summary>
 /// Same pattern for the reference input board. The XDIFF block needs both the XDIFF channel and
 /// its first reference, otherwise all four XDIFF values are zero.
 /// </summary>
 public  bool ReadRIB_ADConverterValues_106(ref TRIB_ADConvData RIB_ADData)
  {
      RIBADConverterInfo RIBadDat = m_JalmeTro.SensorManager.RIBADConverter;

      if(RIBadDat.XREF != null)
      {
          RIB_ADData.XRef_Temperature = RIBadDat.XREF.Value.TemperatureValue.Celsius;
          RIB_ADData.XRef_ScaledValue = (double)RIBadDat.XREF.Value.InputValue;
          RIB_ADData.XRef_ConverterOn = RIBadDat.XREF.ConverterOn;
          RIB_ADData.XRef_ConverterOff = RIBadDat.XREF.ConverterOff;
       }else
        {
          RIB_ADData.XRef_Temperature = 0.0;
          RIB_ADData.XRef_ScaledValue = 0.0;
          RIB_ADData.XRef_ConverterOn = 0;
          RIB_ADData.XRef_ConverterOff = 0;
        }

      if(RIBadDat.XREF_REF1 != null)
       {
          RIB_ADData.XRef1_RefConverterOn = RIBadDat.XREF_REF1.ConverterOn;
        RIB_ADData.XRef1_RefConverterOff = RIBadDat.XREF_REF1.ConverterOff;
       }else
        {
          RIB_ADData.XRef1_RefConverterOn = 0;
          RIB_ADData.XRef1_RefConverterOff = 0;
        }

      if(RIBadDat.XREF_REF2 != null)
       {
          RIB_ADData.XRef2_RefConverterOn = RIBadDat.XREF_REF2.ConverterOn;
          RIB_ADData.XRef2_RefConverterOff  = RIBadDat.XREF_REF2.ConverterOff;
      }else
        {
          RIB_ADData.XRef2_RefConverterOn = 0;
          RIB_ADData.XRef2_RefConverterOff  = 0;
        }

      if(RIBadDat.XDIFF != null && RIBadDat.XDIFF_REF1 != null)
       {
          RIB_ADData.Diff_Temperature = RIBadDat.XDIFF.Value.TemperatureValue.Celsius;
          RIB_ADData.Diff_ScaledValue = (double)RIBadDat.XDIFF.Value.InputValue;
          RIB_ADData.Diff_Converter = RIBadDat.XDIFF.ConverterOn;
          RIB_ADData.Diff_RefConverter = RIBadDat.XDIFF_REF1.ConverterOn;
      }else
        {
          RIB_ADData.Diff_Temperature = 0.0;
          RIB_ADData.Diff_ScaledValue = 0.0;
          RIB_ADData.Diff_Converter = 0;
          RIB_ADData.Diff_RefConverter = 0;
        }

      return true;
   }

 /// <summary>
 /// The factor set is fetched from the engine again for each of the four reads. Exceptions are not
 /// caught.
 /// </summary>
 public bool ReadFpscFactors_114(ref TFPSCfactors fpsc)
 {
    fpsc.Factor1 = m_JalmeTro.CalibratorManager.FPSCRegulationFactors.F1.Value;
    fpsc.Factor2 = m_JalmeTro.CalibratorManager.FPSCRegulationFactors.F2.Value;
    fpsc.Factor3 = m_JalmeTro.CalibratorManager.FPSCRegulationFactors.F3.Value;
    fpsc.Factor4 = m_JalmeTro.CalibratorManager.FPSCRegulationFactors.F4.Value;
    return true;
 }

 /// <summary>
 /// The factors are set on the object read from the device, which is then written back.
 /// </summary>
 public bool WriteFpscFactors_115(TFPSCfactors fpsc)
 {
     FPSCRegulationFactorsInfo Fpsc = m_JalmeTro.CalibratorManager.FPSCRegulationFactors;
     Fpsc.F1 = (JCDouble)fpsc.Factor1;
     Fpsc.F2 = (JCDouble)fpsc.Factor2;
     Fpsc.F3 = (JCDouble)fpsc.Factor3;
     Fpsc.F4 = (JCDouble)fpsc.Factor4;
     m_JalmeTro.CalibratorManager.FPSCRegulationFactors = Fpsc;
     return true;
 }

 //'Calibrations

 public bool WriteStability_22(TStability StabDef)
    {
        StabilitySetupInfo idStabSet = m_JalmeTro.SensorManager.StabilitySetup;

        idStabSet.SENSORStabilityTime = (JCDouble)(double)(StabDef.DUT_Time * 60);
        idStabSet.SENSORStabilityTolerance =  TemperatureSpan.FromCelsius(StabDef.DUT_Tol);
        idStabSet.SENSORStabilityEnabled = StabDef.Dut_Active;

        idStabSet.XREFStabilityTime = (JCDouble)(double)(StabDef.XRef_Time * 60);
        idStabSet.XREFStabilityTolerance = TemperatureSpan.FromCelsius(StabDef.XRef_Tol);

        idStabSet.IREFStabilityTime = (JCDouble)(double)(StabDef.IRef_Time * 60);
        idStabSet.IREFStabilityTolerance =TemperatureSpan.FromCelsius(StabDef.IRef_Tol);
        idStabSet.IREFExtendedStabilityTime = (JCDouble)(double)(StabDef.IRef_ExtTime * 60);

        m_JalmeTro.SensorManager.StabilitySetup = idStabSet;
        return true;
   }


  /// <summary>
  /// Serializes every work order into one XML array at XmlPath, replacing any file already there.
  /// Failures are logged and give false.
  /// </summary>
  public bool GetReadWorkOrder_33(string XmlPath)
   {
     try {
       WorkOrderInfo[] workorders = m_JalmeTro.CalibrationTest.Workorders;
       System.Xml.Serialization.XmlSerializer writer =
       new System.Xml.Serialization.XmlSerializer(typeof(WorkOrderInfo[]));
       System.IO.TextWriter writer1 = new System.IO.StreamWriter(XmlPath);
       writer.Serialize(writer1, workorders);
       writer1.Close();
       return true;
      } catch(Exception ex) {
      DumpException("[GetWorkorders_33] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
      return false;
      }
   }


   /// <summary>
   /// Reads a single WorkOrderInfo from the XML file and adds it to the engine. Any failure,
   /// including a missing file or bad XML, returns false without a log line.
   /// </summary>
   public bool AddReadWorkOrder_34(string XmlPath)
    {
      try{
       WorkOrderInfo wo;
       System.Xml.Serialization.XmlSerializer reader = new
       System.Xml.Serialization.XmlSerializer(typeof(WorkOrderInfo));
       System.IO.FileStream file = new System.IO.FileStream(
       XmlPath, System.IO.FileMode.Open);
       wo = (WorkOrderInfo)reader.Deserialize(file);
        m_JalmeTro.CalibrationTest.WorkorderAdd(wo);
        file.Close();
        return true;
      }catch{
      return false;}
     }


   /// <summary>
   /// Always returns true. Engine exceptions reach the caller.
   /// </summary>
   public  bool DeleteWorkOrder_35(Guid WoId)
   {
     m_JalmeTro.CalibrationTest.WorkorderDelete(WoId);
     return true;
   }
/// <summary>
/// A negative index deletes every result of the work order, and 0 or more deletes one result at
/// that index.
/// </summary>
public  bool DeleteWorkOrderResults_36( Guid WoId, int Indx)
  {
       if(Indx < 0)
          m_JalmeTro.CalibrationTest.DeleteAllWorkorderResults(WoId);
       else
            m_JalmeTro.CalibrationTest.WorkorderDeleteResult(WoId, Indx);
       return true;
   }

 /// <summary>
 /// IUnit 0 or 1 reads the voltage conversion and reports IUnit 0 with "V". IUnit 2 reads the
 /// current conversion, multiplies the input ends by 1000 and labels them "mA", so 0.004 becomes 4.
 /// Any other IUnit leaves the four values at zero, keeps InputType as it was, and still returns
 /// true.
 /// </summary>
 public bool ReadTempConversion_50(ref TInputConversion ConvData)
  {
     ConvData.InputMinTemp=0.0;
     ConvData.InputMaxTemp=0.0;
     ConvData.InputMinInput=0.0;
     ConvData.InputMaxInput=0.0;
      switch(ConvData.IUnit)
      {

          case(0):
          case(1):
              {

                  ConvData.IUnit = 0;
                  ConvData.InputMinTemp=m_JalmeTro.SensorManager.SibVoltagePort.Conversion.LowTemp.Celsius;
                  ConvData.InputMaxTemp=m_JalmeTro.SensorManager.SibVoltagePort.Conversion.HighTemp.Celsius;
                  ConvData.InputMinInput=(double)m_JalmeTro.SensorManager.SibVoltagePort.Conversion.LowInput.Value;
                  ConvData.InputMaxInput=(double)m_JalmeTro.SensorManager.SibVoltagePort.Conversion.HighInput.Value;
                  ConvData.InputType = "V";
                  return true;
              }
          case(2):
              {
                  ConvData.IUnit = 2;
                  ConvData.InputMinTemp=m_JalmeTro.SensorManager.SibCurrentPort.Conversion.LowTemp.Celsius;
                  ConvData.InputMaxTemp=m_JalmeTro.SensorManager.SibCurrentPort.Conversion.HighTemp.Celsius;
                  ConvData.InputMinInput=(double)m_JalmeTro.SensorManager.SibCurrentPort.Conversion.LowInput.Value*1000.0;
                  ConvData.InputMaxInput=(double)m_JalmeTro.SensorManager.SibCurrentPort.Conversion.HighInput.Value*1000.0;
                  ConvData.InputType = "mA";
                  return true;
              }
          default: break;
      }
   //bad IUnit param in
     return true;
  }

   /// <summary>
   /// The inverse of ReadTempConversion_50: 0 or 1 writes the voltage conversion, and 2 writes the
   /// current conversion after dividing the inputs by 1000, so 20 becomes 0.02. Each port is read,
   /// changed and assigned back. Other IUnit values return false with nothing written.
   /// </summary>
   public bool WriteTempConversion_51(TInputConversion ConvData)
   {
    SensorCBStatusInfo  Port = m_JalmeTro.SensorManager.SensorCBStatus;
    PortSibVoltageInfo SibVoltagePort;
    PortSibCurrentInfo SibCurrPort;

    switch(ConvData.IUnit)
      {
        case 0:
        case 1:
            {
                Port.Input.InputType = Cyrivik.Zalmerio350.Communication.JCDAO.InputType.DUT_U;
                SibVoltagePort = m_JalmeTro.SensorManager.SibVoltagePort;
                SibVoltagePort.Conversion.LowTemp = Temperature.FromCelsius(ConvData.InputMinTemp);
                SibVoltagePort.Conversion.HighTemp = Temperature.FromCelsius(ConvData.InputMaxTemp);
                SibVoltagePort.Conversion.LowInput =(JCDouble) ConvData.InputMinInput;
                SibVoltagePort.Conversion.HighInput = (JCDouble)ConvData.InputMaxInput;
                m_JalmeTro.SensorManager.SibVoltagePort = SibVoltagePort;
                return true;
            }

        case 2:
            {
                Port.Input.InputType = Cyrivik.Zalmerio350.Communication.JCDAO.InputType.DUT_I;
                SibCurrPort = m_JalmeTro.SensorManager.SibCurrentPort;
                SibCurrPort.Conversion.LowTemp = Temperature.FromCelsius(ConvData.InputMinTemp);
                SibCurrPort.Conversion.HighTemp =Temperature.FromCelsius(ConvData.InputMaxTemp);
                SibCurrPort.Conversion.LowInput = (JCDouble)(ConvData.InputMinInput/1000.0);
                SibCurrPort.Conversion.HighInput = (JCDouble)(ConvData.InputMaxInput/1000.0);
                m_JalmeTro.SensorManager.SibCurrentPort = SibCurrPort;
                return true;
            }
      }

     return false;

   }

 /// <summary>
 /// Mode and manual temperature come from the thermocouple port's cold junction settings.
 /// CJValueAuto is filled with the constant 99.0, not a device reading.
 /// </summary>
 public bool ReadCJ_52(ref TColdJunction CJData)
   {
        CJData.CJMode = (int)m_JalmeTro.SensorManager.SibTCPort.ColdJunction.Mode;
        CJData.CJValueMan = m_JalmeTro.SensorManager.SibTCPort.ColdJunction.ManualTemp.Celsius;
        CJData.CJValueAuto = 99.0;
        return true;
   }
/// <summary>
/// The cold junction object is changed and assigned back with its port, so the mode and manual
/// value are written together.
/// </summary>
public bool WriteCJ_53(TColdJunction CJData)
   {
     PortSibTCInfo TCPort = m_JalmeTro.SensorManager.SibTCPort;
     ColdJunctionCompensationInfo CJStat = TCPort.ColdJunction;
     CJStat.Mode = (ColdJunctionCompensationInfo.CompensationMode)CJData.CJMode;
     CJStat.ManualTemp = Temperature.FromCelsius(CJData.CJValueMan);
     TCPort.ColdJunction = CJStat;
     m_JalmeTro.SensorManager.SibTCPort = TCPort;
     return true;
   }

  /// <summary>
  /// Reports the SENSOR input type and, depending on it, wires, cold junction data and sensor name.
  /// The fields are reset first so unused ones read as zero. InputName is set only for the types
  /// listed, so for DUMMY or an unlisted type it keeps the caller's value. An exception returns
  /// false with InputName set to a marker text.
  /// </summary>
  public bool ReadSutConfiguration_54(ref TSutConfig obj)
  {
     obj.InputTyp = 0;
     obj.ConvrtToTemp=false;
     obj.Wires =0;
     obj.CJMode = 0;
     obj.CJComp = 0.0;
  try {

      LogicalSensorStatus Lstat = m_JalmeTro.SensorManager.LiveSensors.SENSORData;
      InputType Typ = Lstat.Input.InputType;
      obj.ConvrtToTemp = Lstat.ConvertToTemperature;

      switch(Typ)
      {
          case(InputType.DUT_TC):
                 {
                   // InputTyp carries the engine enum's numeric value, which the write side must
                   // interpret with the same numbers.
                   obj.InputTyp = (int)InputType.DUT_TC;
                   obj.CJMode = (int)m_JalmeTro.SensorManager.SibTCPort.ColdJunction.Mode;
                   obj.CJComp = m_JalmeTro.SensorManager.SibTCPort.ColdJunction.ManualTemp.Celsius;
                   obj.InputName = m_JalmeTro.SensorManager.SibTCPort.SensorType;
                   break;
                 }

          case(InputType.DUT_RTD_400):
                 {
                   obj.InputTyp = (int)InputType.DUT_RTD_400;
                   obj.Wires = m_JalmeTro.SensorManager.SibRTDPort.Config.Wires;
                   obj.InputName = m_JalmeTro.SensorManager.SibRTDPort.SensorType;
                   break;
                 }

          case(InputType.DUT_RTD_4000):
                 {
                   obj.InputTyp = (int)InputType.DUT_RTD_4000;
                   obj.Wires = m_JalmeTro.SensorManager.SibRTDPort.Config.Wires;
                   obj.InputName = m_JalmeTro.SensorManager.SibRTDPort.SensorType;
                   break;
                 }

           case(InputType.DUT_I):
                 {
                   obj.InputTyp = (int)InputType.DUT_I;
                   obj.InputName = "mA";
                   break;
                 }
           case(InputType.DUT_U):
                 {
                   obj.InputTyp = (int)InputType.DUT_U;
                   obj.InputName = "Volt"; //Internal format-show in GUI
                   break;
                 }

            case(InputType.DUMMY):
                 {
                   obj.InputTyp = (int)InputType.DUMMY;
                   break;
                 }

         }//switch InputType
     } catch{
       obj.InputName = "exception thrown";
       return false;
      }
    return true;
   } //ReadSutConfiguration_54

   /// <summary>
   /// Applies a sensor configuration by integer code: 0 none, 1 and 2 RTD, 5 thermocouple, 6
   /// voltage and 7 current. The read side reports (int)InputType, so a read-then-write round trip
   /// works only when those enum values equal these literals. Other codes keep the current port
   /// type and write it back unchanged.
   /// </summary>
   public bool WriteSutConfiguration_55(TSutConfig obj)
  {
       SensorType Typ = m_JalmeTro.SensorManager.SibPort;
       LogicalSensorStatus LStat=m_JalmeTro.SensorManager.LiveSensors.SENSORData;
       // Written before the switch, so the conversion flag changes even when the code is not
       // recognised.
       m_JalmeTro.SensorManager.SensorConvertToTemperature = obj.ConvrtToTemp;

       switch(obj.InputTyp)
        {
            case(0): //InputType.DUMMY:
                {
                  Typ = SensorType.None;
                  break;
                }

            case(1):
                {
                   PortSibRTDInfo RtdPort = m_JalmeTro.SensorManager.SibRTDPort;
                   RtdPort.SensorType = obj.InputName;
                   // The same RTD port holds both RTD ranges, so cases 1 and 2 write the name and
                   // wire count the same way.
                   RtdPort.Config.Wires = obj.Wires;
                   m_JalmeTro.SensorManager.SibRTDPort = RtdPort;
                   Typ = SensorType.RTD; //Rtd;
                   break;
                }

            case(2): //InputType.DUT_RTD_4000:
                {
                   PortSibRTDInfo RtdPort = m_JalmeTro.SensorManager.SibRTDPort;
                   RtdPort.SensorType = obj.InputName;
                   RtdPort.Config.Wires = obj.Wires;
                   m_JalmeTro.SensorManager.SibRTDPort = RtdPort;
                   Typ = SensorType.RTD; //Rtd;
                   break;
                }

            case(7): // InputType.DUT_I:
                {
                   PortSibCurrentInfo CurPort = m_JalmeTro.SensorManager.SibCurrentPort;
                   // The port is reassigned as it was read, with no field changed. Only the port
                   // type assigned below differs.
                   m_JalmeTro.SensorManager.SibCurrentPort = CurPort;
                   Typ = SensorType.Ampere; //Current;
                   break;
                }
            case(6): //InputType.DUT_U:
                {
                   PortSibVoltageInfo VoltPort = m_JalmeTro.SensorManager.SibVoltagePort;
                   m_JalmeTro.SensorManager.SibVoltagePort = VoltPort;
                   Typ = SensorType.Voltage; //VoltageTyp;
                   break;
                }

            case(5): //InputType.DUT_TC:
                {
                   PortSibTCInfo TCPort = m_JalmeTro.SensorManager.SibTCPort;
                   Typ = SensorType.TC; //TemperatureTyp;
                   TCPort.SensorType = obj.InputName;
                   // The cold junction mode and manual value are set on the port's own object
                   // before the port is assigned back, so they are stored together with the sensor
                   // name.
                   TCPort.ColdJunction.Mode = (ColdJunctionCompensationInfo.CompensationMode)obj.CJMode;
                   TCPort.ColdJunction.ManualTemp = Temperature.FromCelsius(obj.CJComp);
                   m_JalmeTro.SensorManager.SibTCPort = TCPort;
                   break;
                }

         }  //Select input
       // The port type is written last, after the chosen port's settings have been stored.
       m_JalmeTro.SensorManager.SibPort = Typ;
     return true;
 } // WriteSutConfiguration_55

   //'Xtras
   public TRefSensType ReadRefSensType_57()
     {
         TRefSensType Setting;
         try {
         Setting.CnvrtReftoTemp = m_JalmeTro.SensorManager.XRefConvertToTemperature;
         Setting.UseExtReference = m_JalmeTro.SensorManager.UseExternalReferenceSensor;
         Setting.SetFollowsTrue = m_JalmeTro.SensorManager.EnableSetFollowsXREF;
         CalibratorDeviceInfo info =  m_JalmeTro.CalibratorManager.CalibratorDevice;
         if(info.ModelId < 5000)
            Setting.SetFollowsDiff = m_JalmeTro.SensorManager.EnableSetFollowsXDIFF;
         else
             Setting.SetFollowsDiff = false;
         return Setting;
         }catch {
            Setting.CnvrtReftoTemp = false;
            Setting.SetFollowsDiff = false;
            Setting.UseExtReference = false;
            Setting.SetFollowsTrue = false;
            return Setting;
         }
     }

    /// <summary>
    /// Writes the three common flags. The XDIFF follow flag is written only for model ids below
    /// 5000 and is ignored for others. An exception returns false, and flags written before it stay
    /// changed.
    /// </summary>
    public bool WriteRefSensType_57(TRefSensType RSens)
    {
    try {
      m_JalmeTro.SensorManager.XRefConvertToTemperature = RSens.CnvrtReftoTemp;
      m_JalmeTro.SensorManager.UseExternalReferenceSensor = RSens.UseExtReference;
      m_JalmeTro.SensorManager.EnableSetFollowsXREF = RSens.SetFollowsTrue;
      CalibratorDeviceInfo info =  m_JalmeTro.CalibratorManager.CalibratorDevice;
      if(info.ModelId < 5000) //AMI5000
        m_JalmeTro.SensorManager.EnableSetFollowsXDIFF = RSens.SetFollowsDiff;

      return true;
      }catch {
      return false;
      }
    }

   /// <summary>
   /// The incoming status fields are requests: 1 in XRefStatus or XDiffStatus asks for that port to
   /// be checked. Both are then reset to 0 and set to 1 only when the port's TEDS describes the
   /// expected sensor kind: RTD for XREF, thermocouple for XDIFF.
   /// </summary>
   public bool GetXRefXDiffStatus_60(ref TStatusXRefXDiff XStatus)
     {
        bool RibPortFound;
        bool XDifPortFound;
        RibPortFound = XStatus.XRefStatus==1;
        XDifPortFound = XStatus.XDiffStatus ==1;
        XStatus.XRefStatus=0;
        XStatus.XDiffStatus=0;
        XStatus.XRefCoefType=0;

      try {

         if(RibPortFound)
         {
             Teds  XRt = m_JalmeTro.SensorManager.RibXREFPort.Teds;
             if(XRt!=null)
             {
                 SensorTemplateRtd RTD = XRt.Sensor as SensorTemplateRtd;
                 SensorTemplateTc RTC = XRt.Sensor as SensorTemplateTc;

            if(RTD!= null)
            {
                // The serial and maker of the XREF sensor are copied only when its template is
                // RTD. For XDIFF they are copied whenever a TEDS is present.
                XStatus.RefSerialNo = XRt.SerialNumberExtended;
                XStatus.RefMaker = XRt.ManufacturerId;
                XStatus.XRefStatus =1;
                SensorTemplateRtd.RtdCoefIts90 ITSCoef = RTD.Coef as SensorTemplateRtd.RtdCoefIts90;
                SensorTemplateRtd.RtdCoefCvD CVDCoef = RTD.Coef as SensorTemplateRtd.RtdCoefCvD;
                // The coefficient type uses 2 for ITS-90 and 1 for Callendar-Van Dusen, with 0
                // meaning neither. ReadXRefCoef_62 numbers them differently: 0 CvD and 1 ITS-90.
                if(ITSCoef!=null)
                  XStatus.XRefCoefType = 2; // ITS 90
                if(CVDCoef!=null)
                   XStatus.XRefCoefType = 1; // Cvd
            }

           } // Teds
        } // Rib Port

         if(XDifPortFound)
         {
             Teds  XDi = m_JalmeTro.SensorManager.RibXDIFFPort.Teds;
             if(XDi!=null)
             {
                 XStatus.XDifSerialNo = XDi.SerialNumberExtended;
                 XStatus.XDifMakerId = XDi.ManufacturerId;
                 SensorTemplateTc RTC = XDi.Sensor as SensorTemplateTc;
                 if(RTC!= null)
                 {
                    XStatus.XDiffStatus=1;
                  } // RTC
              } // Teds
         } // Xdiff Port

       return true;

         }catch(Exception ex){
            DumpException("[GetXRefXDiffStatus_60] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
         return false;
         }
      } //GetXRefXDiffStatus_60

       /// <summary>
       /// Fills a TEDS header with placeholder identity values. The thermocouple fields are reset
       /// only when the TEDS already holds a thermocouple template.
       /// </summary>
       private void InitXDiff( ref Teds XDif)
       {
                      XDif.ManufacturerId = 0;
                      XDif.ModelNumber = 0;
                      XDif.VersionLetter = (char)'A';
                      XDif.VersionNumber = 0;
                      XDif.SerialNumberExtended ="Dummy";
                      XDif.SerialNumber = 0;
                      SensorTemplateTc RTC = XDif.Sensor as SensorTemplateTc;
                      if(RTC!= null)
                      {
                        // The placeholder cold junction source is Compensated, and the RTD
                        // coefficients describe a plain R0 of 100 with no curvature terms.
                        RTC.CJSource = SensorTemplateTc.CJSourceEnum.Compensated;
                        RTC.RtdCoefR0 = 100.0f;
                        RTC.RtdCoefA = 0.0f;
                        RTC.RtdCoefB = 0.0f;
                        RTC.RtdCoefC = 0.0f;
                        RTC.SensorImped = 0.0;
                        RTC.TcCoefA = 0.0f;
                        RTC.TcCoefB = 0.0f;
                        RTC.TcCoefC = 0.0f;
                      }

       }


  /// <summary>
  /// Resets every field first so that a missing TEDS or a failed read returns zeros instead of the
  /// caller's old data. Exceptions are logged, and the fields filled so far are kept.
  /// </summary>
  public void ReadXRefCoef_62(ref TTedsData XRef)
   {
      XRef.ManufacturerId = 0;  XRef.ModelNumber = 0;
      XRef.VersionLetter = '0';  XRef.VersionNumber = 0;
      XRef.SerialNumberExtended ="";  XRef.CoefType = 0;
      XRef.Template = 2;  XRef.TempUnit = 0;
      XRef.Sens_MinTemp = 0.0; XRef.Sens_MaxTemp = 0.0;
      XRef.Sens_MinElecVal = 0.0; XRef.Sens_MaxElecVal = 0.0;
      XRef.Sens_CalInitials = "";  XRef.CalDate_day = 0;
      XRef.CalDate_month = 0;  XRef.CalDate_year = 0;
      XRef.Sens_CalPeriod = 0; XRef.Sens_RespTime = 0.0;
      XRef.Sens_Location = 0; XRef.Sens_MeasID = 0;
      XRef.MaxExcitation = 0.0; XRef.Excitation = 0.0;
      XRef.Selfheating = 0.0; XRef.Sens_ElecSigType = 0;
      XRef.Sens_MapMeth = 0; XRef.ITS90_RTPW = 0.0f;
      XRef.ITS90_AHR= 0.0f; XRef.ITS90_BHR= 0.0f;
      XRef.ITS90_CHR= 0.0f; XRef.ITS90_DHR= 0.0f;
      XRef.ITS90_ALR = 0.0f; XRef.ITS90_BLR= 0.0f;
      XRef.ITS90_CLR= 0.0f; XRef.ITS90_C2LR= 0.0f;
      XRef.ITS90_C3LR= 0.0f; XRef.ITS90_C4LR= 0.0f;
      XRef.ITS90_C5LR= 0.0f; XRef.ITS90_WHR = 0.0f;
      XRef.CVD_R0= 0.0f; XRef.CVD_A= 0.0f;
      XRef.CVD_B= 0.0f; XRef.CVD_C = 0.0f;
      XRef.Sens_CJ_ONOFF = 0; XRef.CJC_Cvd_R0 = 0.0f;
      XRef.CJC_Cvd_A = 0.0f; XRef.CJC_Cvd_B = 0.0f;
      XRef.CJC_Cvd_C = 0.0f; XRef.TC_Res = 0.0;
      XRef.Correction_A= 0.0f; XRef.Correction_B= 0.0f;
      XRef.Correction_C = 0.0f;
              try {

                      Teds  XXr = m_JalmeTro.SensorManager.RibXREFPort.Teds;
                      if(XXr != null)
                      {
                      XRef.ManufacturerId = XXr.ManufacturerId;
                      XRef.ModelNumber = XXr.ModelNumber;
                      XRef.VersionLetter = XXr.VersionLetter;
                      XRef.VersionNumber = XXr.VersionNumber;
                      XRef.SerialNumberExtended =XXr.SerialNumberExtended;
                      // The template code 2 marks an XREF record, and ReadXDiffCoef_64 uses 1 for
                      // XDIFF. Sens_Location is fixed at 1 in both.
                      XRef.Template=2;
                      XRef.TempUnit=0;
                      XRef.Sens_CalInitials= XXr.Sensor.CalInitials;
                      DateTime xxg = XXr.Sensor.CalDate;
                      XRef.CalDate_day = xxg.Day;
                      XRef.CalDate_month = xxg.Month;
                      XRef.CalDate_year = xxg.Year;
                      XRef.Sens_CalPeriod = XXr.Sensor.CalPeriod;
                      XRef.Sens_MinTemp = XXr.Sensor.MinPhysVal;
                      XRef.Sens_MaxTemp = XXr.Sensor.MaxPhysVal;
                      XRef.Sens_ElecSigType = (byte)XXr.Sensor.ElecSigType;
                      XRef.Sens_MapMeth = (byte)XXr.Sensor.MapMeth;
                      XRef.Sens_MaxElecVal = XXr.Sensor.MaxElecVal;
                      XRef.Sens_MinElecVal = XXr.Sensor.MinElecVal;
                      XRef.Sens_RespTime = XXr.Sensor.RespTime;
                      XRef.Sens_Location = 1;
                      XRef.Sens_MeasID = XXr.Sensor.MeasID;

                      SensorTemplateRtd RTD = XXr.Sensor as SensorTemplateRtd;
                      if(RTD != null)
                      {
                        XRef.MaxExcitation = RTD.ExciteAmplMax;
                        // Both excitation fields are filled from the same ExciteAmplMax value.
                        XRef.Excitation = RTD.ExciteAmplMax;
                        XRef.Selfheating= RTD.SelfHeating;

                        SensorTemplateRtd.RtdCoefCvD CVDCoef = RTD.Coef as SensorTemplateRtd.RtdCoefCvD;
                        SensorTemplateRtd.RtdCoefIts90 ITSCoef = RTD.Coef as SensorTemplateRtd.RtdCoefIts90;

                       // CvD is checked first, so CoefType is 0 for CvD and 1 for ITS-90. Any
                       // other coefficient kind leaves CoefType at 0 with every coefficient zero.
                       if(CVDCoef!=null)
                       {
                          XRef.CoefType = 0;
                          XRef.CVD_R0 = CVDCoef.R0;
                          XRef.CVD_A = CVDCoef.A;
                          XRef.CVD_B = CVDCoef.B;
                          XRef.CVD_C = CVDCoef.C;
                       }else
                       {
                         if(ITSCoef!=null)
                         {
                          XRef.CoefType = 1;
                          XRef.ITS90_RTPW = ITSCoef.RTPW;
                          XRef.ITS90_AHR = ITSCoef.AHR;
                          XRef.ITS90_BHR = ITSCoef.BHR;
                          XRef.ITS90_CHR = ITSCoef.CHR;
                          XRef.ITS90_DHR = ITSCoef.DHR;
                          XRef.ITS90_ALR = ITSCoef.ALR;
                          XRef.ITS90_BLR = ITSCoef.BLR;
                          XRef.ITS90_CLR = ITSCoef.CLR;
                          XRef.ITS90_C2LR = ITSCoef.C2LR;
                          XRef.ITS90_C3LR = ITSCoef.C3LR;
                          XRef.ITS90_C4LR = ITSCoef.C4LR;
                          XRef.ITS90_C5LR = ITSCoef.C5LR;
                          XRef.ITS90_WHR = ITSCoef.W;
                         }

                       }
                      } //RTD
                     } // Teds
                } catch(Exception ex) {
                DumpException("[ReadXRefCoef_62] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
                }

   }

   /// <summary>
   /// Fills a new TEDS with placeholder identity and then assigns coefficient sets. The CvD set is
   /// assigned last, so the sensor ends with CvD and R0 100. Sensor must already be an RTD
   /// template, which WriteXRefCoef_63 sets up before calling this.
   /// </summary>
   public void  InitXRef( ref Teds XRef)
      {
                      XRef.ManufacturerId = 0;
                      XRef.ModelNumber = 0;
                      XRef.VersionLetter = (char)'A';
                      XRef.VersionNumber = 0;
                      XRef.SerialNumberExtended ="Dummy";
                      XRef.SerialNumber = 0;
                      SensorTemplateRtd RTD = XRef.Sensor as SensorTemplateRtd;
                      SensorTemplateRtd.RtdCoefIts90 New = new SensorTemplateRtd.RtdCoefIts90();
                      New.RTPW = 100.0f;
                      New.AHR = 0.0f;
                      New.BHR = 0.0f;
                      New.CHR = 0.0f;
                      New.DHR = 0.0f;
                      New.ALR = 0.0f;
                      New.BLR = 0.0f;
                      New.CLR = 0.0f;
                      New.C2LR = 0.0f;
                      New.C3LR = 0.0f;
                      New.C4LR = 0.0f;
                      New.C5LR = 0.0f;
                      New.W = 0.0f;
                      RTD.Coef = New;
                      SensorTemplateRtd.RtdCoefCvD New1 = new SensorTemplateRtd.RtdCoefCvD();
                      New1.R0 = 100.0f;
                      New1.A = 0.0f;
                      New1.B = 0.0f;
                      New1.C = 0.0f;
                      RTD.Coef = New1;
      }


  /// <summary>
  /// Uses the port's TEDS, or builds a new RTD one, and writes the caller's identity, calibration,
  /// range and coefficient data into it. CoefType 1 stores ITS-90 and 0 stores CvD. Any other
  /// value, or a sensor that is not RTD, makes the result false, but the TEDS is still written back
  /// to the port.
  /// </summary>
  public bool WriteXRefCoef_63(TTedsData XRef)
     {
        bool Valid = true;
       try {
           Teds XXr;
           if(m_JalmeTro.SensorManager.RibXREFPort.Teds!=null)
               XXr = m_JalmeTro.SensorManager.RibXREFPort.Teds;
           else
           {
              XXr = new Cyrivik.Zalmerio350.Communication.JCDAO.Teds();
              XXr.Sensor = new Cyrivik.Zalmerio350.Communication.JCDAO.SensorTemplateRtd();
              InitXRef(ref XXr);
           }
           if(XXr!=null)
           {
             XXr.ManufacturerId=XRef.ManufacturerId;
             XXr.SerialNumberExtended=XRef.SerialNumberExtended;
             XXr.ModelNumber=XRef.ModelNumber;
             XXr.VersionNumber=XRef.VersionNumber;
             // This assignment only changes the local copy of the parameter, so the caller's
             // struct is not affected.
             XRef.TempUnit = 0;
             XXr.Sensor.CalInitials=XRef.Sens_CalInitials;
             // An impossible date, for example day 0, throws here, which the catch logs before
             // returning false.
             DateTime Gg = new DateTime(XRef.CalDate_year,XRef.CalDate_month,XRef.CalDate_day);
             XXr.Sensor.CalDate=Gg;
             XXr.Sensor.CalPeriod=XRef.Sens_CalPeriod;
             XXr.Sensor.MinPhysVal=XRef.Sens_MinTemp;
             XXr.Sensor.MaxPhysVal=XRef.Sens_MaxTemp;
             // The signal type is fixed at code 2 whatever the caller supplied in
             // Sens_ElecSigType.
             XXr.Sensor.ElecSigType = (SensorTemplate.ElecSigTypeEnum)2;
             XXr.Sensor.MapMeth = (SensorTemplate.MapMethEnum)XRef.Sens_MapMeth;
             XXr.Sensor.MaxElecVal = XRef.Sens_MaxElecVal;
             XXr.Sensor.MinElecVal= XRef.Sens_MinElecVal;
             XXr.Sensor.RespTime= XRef.Sens_RespTime;
             XXr.Sensor.MeasID= XRef.Sens_MeasID;

             SensorTemplateRtd RTD = XXr.Sensor as SensorTemplateRtd;
             if(RTD != null)
             {
                RTD.ExciteAmplMax=XRef.MaxExcitation;
                RTD.ExciteAmplMax=XRef.Excitation;
                RTD.SelfHeating= XRef.Selfheating;
                if(XRef.CoefType==1)
                {
                    SensorTemplateRtd.RtdCoefIts90 ITSCoef = new SensorTemplateRtd.RtdCoefIts90();
                    ITSCoef.RTPW = XRef.ITS90_RTPW;
                    ITSCoef.AHR= XRef.ITS90_AHR;
                    ITSCoef.BHR = XRef.ITS90_BHR;
                    ITSCoef.CHR = XRef.ITS90_CHR;
                    ITSCoef.DHR = XRef.ITS90_DHR;
                    ITSCoef.ALR = XRef.ITS90_ALR;
                    ITSCoef.BLR = XRef.ITS90_BLR;
                    ITSCoef.CLR = XRef.ITS90_CLR;
                    ITSCoef.C2LR = XRef.ITS90_C2LR;
                    ITSCoef.C3LR = XRef.ITS90_C3LR;
                    ITSCoef.C4LR = XRef.ITS90_C4LR;
                    ITSCoef.C5LR = XRef.ITS90_C5LR;
                    ITSCoef.W = XRef.ITS90_WHR;
                    RTD.Coef = ITSCoef;
                }else if (XRef.CoefType == 0)
                {
                   SensorTemplateRtd.RtdCoefCvD CVDCoef = new SensorTemplateRtd.RtdCoefCvD();
                   CVDCoef.R0 = XRef.CVD_R0;
                   CVDCoef.A = XRef.CVD_A ;
                   CVDCoef.B = XRef.CVD_B;
                   CVDCoef.C = XRef.CVD_C;
                   RTD.Coef = CVDCoef;
                }else Valid=false;
            }else Valid=false;  //NO RTD

                // The port object is fetched again, given the TEDS and assigned back, so the TEDS
                // reaches the engine together with the port's other settings.
                PortRibXREFInfo XXStds = m_JalmeTro.SensorManager.RibXREFPort;
                XXStds.Teds = XXr;
                m_JalmeTro.SensorManager.RibXREFPort = XXStds;

                bool Uref = m_JalmeTro.SensorManager.UseExternalReferenceSensor;
                // Each of the two flags is set to false and then back to its saved value. Both
                // setters run twice, and the final values equal the starting ones.
                m_JalmeTro.SensorManager.UseExternalReferenceSensor = false;
                m_JalmeTro.SensorManager.UseExternalReferenceSensor = Uref;

                bool Crtf= m_JalmeTro.SensorManager.XRefConvertToTemperature;
                m_JalmeTro.SensorManager.XRefConvertToTemperature = false;
                m_JalmeTro.SensorManager.XRefConvertToTemperature = Crtf;

                } else Valid=false;  // No Teds
                      return Valid;
            } catch(Exception ex) {
                DumpException("[WriteXRefCoef_63] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
                return false;
            }
     }

   /// <summary>
   /// Resets every field first, then copies the XDIFF TEDS with template code 1. A missing TEDS is
   /// logged and leaves the zeros. Exceptions are also logged, and the fields filled so far are
   /// kept.
   /// </summary>
   public void ReadXDiffCoef_64(ref TTedsData XDif)
     {
        XDif.ManufacturerId = 0;  XDif.ModelNumber = 0;
        XDif.VersionLetter = (char)'0';  XDif.VersionNumber = 0;
        XDif.SerialNumberExtended ="";  XDif.CoefType = 0;
        XDif.Template = 0;  XDif.TempUnit=0;
        XDif.Sens_MinTemp = 0.0; XDif.Sens_MaxTemp = 0.0;
        XDif.Sens_MinElecVal = 0.0; XDif.Sens_MaxElecVal = 0.0;
        XDif.Sens_CalInitials ="";  XDif.CalDate_day = 0;
        XDif.CalDate_month = 0;  XDif.CalDate_year = 0;
        XDif.Sens_CalPeriod =0; XDif.Sens_RespTime = 0.0;
        XDif.Sens_Location =0; XDif.Sens_MeasID=0;
        XDif.MaxExcitation = 0.0; XDif.Excitation = 0.0;
        XDif.Selfheating = 0.0; XDif.Sens_ElecSigType= 0;
        XDif.Sens_MapMeth = 0; XDif.ITS90_RTPW = 0.0f;
        XDif.ITS90_AHR= 0.0f; XDif.ITS90_BHR= 0.0f;
        XDif.ITS90_CHR= 0.0f; XDif.ITS90_DHR= 0.0f;
        XDif.ITS90_ALR= 0.0f; XDif.ITS90_BLR= 0.0f;
        XDif.ITS90_CLR= 0.0f; XDif.ITS90_C2LR= 0.0f;
        XDif.ITS90_C3LR= 0.0f; XDif.ITS90_C4LR= 0.0f;
        XDif.ITS90_C5LR= 0.0f; XDif.ITS90_WHR = 0.0f;
        XDif.CVD_R0= 0.0f; XDif.CVD_A= 0.0f;
        XDif.CVD_B= 0.0f; XDif.CVD_C = 0.0f;
        XDif.Sens_CJ_ONOFF = 0; XDif.CJC_Cvd_R0= 0.0f;
        XDif.CJC_Cvd_A= 0.0f; XDif.CJC_Cvd_B= 0.0f;
        XDif.CJC_Cvd_C = 0.0f; XDif.TC_Res= 0.0;
        XDif.Correction_A= 0.0f; XDif.Correction_B= 0.0f;
        XDif.Correction_C = 0.0f;

        try {
               Teds  X = m_JalmeTro.SensorManager.RibXDIFFPort.Teds;
               if(X!=null)
               {
               XDif.ManufacturerId = X.ManufacturerId;
               XDif.ModelNumber = X.ModelNumber;
               XDif.VersionLetter = X.VersionLetter;
               XDif.VersionNumber = X.VersionNumber;
               XDif.SerialNumberExtended = X.SerialNumberExtended;
               XDif.Template=1;
               XDif.TempUnit = 0;
               XDif.Sens_CalInitials= X.Sensor.CalInitials;
               DateTime Ref = X.Sensor.CalDate;
               XDif.CalDate_day = Ref.Day;
               XDif.CalDate_month = Ref.Month;
               XDif.CalDate_year = Ref.Year;
               XDif.Sens_CalPeriod = X.Sensor.CalPeriod;
               XDif.Sens_MinTemp = X.Sensor.MinPhysVal;
               XDif.Sens_MaxTemp = X.Sensor.MaxPhysVal;
               XDif.Sens_ElecSigType = (byte) X.Sensor.ElecSigType;
               XDif.Sens_MapMeth = (byte)X.Sensor.MapMeth;
               XDif.Sens_MaxElecVal= X.Sensor.MaxElecVal;
               XDif.Sens_MinElecVal= X.Sensor.MinElecVal;
                XDif.Sens_Location=1;
               XDif.Sens_RespTime= X.Sensor.RespTime;
               XDif.Sens_MeasID = X.Sensor.MeasID;

               SensorTemplateTc TC = X.Sensor as SensorTemplateTc;
               if(TC != null)
               {
                  // For a thermocouple, CoefType carries the engine's thermocouple type number,
                  // not the RTD coefficient codes used by the XREF methods.
                  XDif.CoefType = (byte)TC.Type;
                  // Sens_CJ_ONOFF encodes the cold junction setup: 1 built-in RTD, 0 compensation
                  // required, 2 any other source. WriteXDiffCoef_65 uses the same numbers.
                  if(TC.BuildInRtdForCjc)
                  {XDif.Sens_CJ_ONOFF = 1;
                  }else
                  {
                    if(TC.CJSource == SensorTemplateTc.CJSourceEnum.CjcRequired) XDif.Sens_CJ_ONOFF = 0;
                      else XDif.Sens_CJ_ONOFF = 2; //External
                   }
                 XDif.CJC_Cvd_R0 = TC.RtdCoefR0;
                 XDif.CJC_Cvd_A = TC.RtdCoefA;
                 XDif.CJC_Cvd_B = TC.RtdCoefB;
                 XDif.CJC_Cvd_C = TC.RtdCoefC;
                 XDif.TC_Res = TC.SensorImped;
                 XDif.Correction_A = TC.TcCoefA;
                 XDif.Correction_B = TC.TcCoefB;
                 XDif.Correction_C = TC.TcCoefC;

                  }
            }else DumpException("[ReadXDiffCoef_64] bad read: Teds T = m_JalmeTro.SensorManager.RibXDIFFPort.Teds");
       }catch(Exception ex){
       DumpException("[ReadXDiffCoef_64] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
       }
      }

  /// <summary>
  /// An existing TEDS always gets a brand-new thermocouple template, so sensor fields not supplied
  /// here start over. Without a TEDS, a placeholder header is made first. The identity, calibration
  /// and thermocouple data are then written, and the TEDS goes back to the port even when Valid
  /// ends false.
  /// </summary>
  public bool WriteXDiffCoef_65(TTedsData XDif)
     {
         bool Valid=true;
          try {
              Teds Xpp;
             if(m_JalmeTro.SensorManager.RibXDIFFPort.Teds!=null)
             {
                Xpp = m_JalmeTro.SensorManager.RibXDIFFPort.Teds;
                Xpp.Sensor = new Cyrivik.Zalmerio350.Communication.JCDAO.SensorTemplateTc();
             }
             else
             {
                Xpp = new Cyrivik.Zalmerio350.Communication.JCDAO.Teds();
                // InitXDiff runs before a sensor is attached, so only its header defaults take
                // effect. The thermocouple template is attached on the next lines.
                InitXDiff(ref Xpp);
                SensorTemplateTc TC = new SensorTemplateTc();
                Xpp.Sensor = TC;
             }
             if(Xpp!=null)
             {
                 Xpp.ManufacturerId = XDif.ManufacturerId;
                 Xpp.ModelNumber = XDif.ModelNumber;
                 Xpp.VersionNumber = XDif.VersionNumber;
                 Xpp.SerialNumberExtended = XDif.SerialNumberExtended;
                 Xpp.Sensor.CalInitials = XDif.Sens_CalInitials;
                 DateTime Gg = new DateTime(XDif.CalDate_year, XDif.CalDate_month, XDif.CalDate_day);
                 Xpp.Sensor.CalDate = Gg;
                 Xpp.Sensor.CalPeriod =XDif.Sens_CalPeriod;
                 Xpp.Sensor.MinPhysVal = XDif.Sens_MinTemp;
                 Xpp.Sensor.MaxPhysVal = XDif.Sens_MaxTemp;
                 // The signal type and mapping method are fixed at codes 0 and 4 for the XDIFF
                 // sensor, whatever the caller sent.
                 Xpp.Sensor.ElecSigType = (SensorTemplate.ElecSigTypeEnum)0;
                 Xpp.Sensor.MapMeth = (SensorTemplate.MapMethEnum)4;
                 Xpp.Sensor.MaxElecVal = XDif.Sens_MaxElecVal;
                 Xpp.Sensor.MinElecVal = XDif.Sens_MinElecVal;
                 Xpp.Sensor.RespTime = XDif.Sens_RespTime;
                 Xpp.Sensor.MeasID = XDif.Sens_MeasID;

                 SensorTemplateTc TC = Xpp.Sensor as SensorTemplateTc;
                 if(TC!=null)
                 {
                   // The first cast is replaced for codes 0 to 2 by the switch below, which is the
                   // inverse of ReadXDiffCoef_64. A read of 1 therefore writes CjcRequired with
                   // the built-in RTD, and reads back as 1. Other codes keep the plain cast value.
                   TC.CJSource = (SensorTemplateTc.CJSourceEnum) XDif.Sens_CJ_ONOFF;
                   switch(XDif.Sens_CJ_ONOFF)
                   {
                    case(0):
                          {
                            TC.CJSource= SensorTemplateTc.CJSourceEnum.CjcRequired;
                            TC.BuildInRtdForCjc =false;
                            break;
                           }
                    case(1):
                          {
                            TC.CJSource= SensorTemplateTc.CJSourceEnum.CjcRequired;
                            TC.BuildInRtdForCjc =true;
                            break;
                          }
                     case(2):
                          {
                             TC.CJSource= SensorTemplateTc.CJSourceEnum.Compensated;
                             TC.BuildInRtdForCjc =false;
                             break;
                           }
                    }// Cj_onoff
                           TC.RtdCoefR0 = XDif.CJC_Cvd_R0;
                            TC.RtdCoefA = XDif.CJC_Cvd_A;
                            TC.RtdCoefB= XDif.CJC_Cvd_B;
                            TC.RtdCoefC = XDif.CJC_Cvd_C;
                            TC.SensorImped = XDif.TC_Res;
                            TC.TcCoefA = XDif.Correction_A ;
                            TC.TcCoefB = XDif.Correction_B;
                            TC.TcCoefC = XDif.Correction_C;
                            TC.Type = (SensorTemplateTc.TypeEnum)XDif.CoefType;

                 }else Valid = false;
                 PortRibXDIFFInfo  XXStds = m_JalmeTro.SensorManager.RibXDIFFPort;
                 XXStds.Teds = Xpp;
                 m_JalmeTro.SensorManager.RibXDIFFPort = XXStds;

             // The flag is assigned its own current value, so its setter runs once without a
             // change.
             bool Uref = m_JalmeTro.SensorManager.UseExternalReferenceSensor;
             m_JalmeTro.SensorManager.UseExternalReferenceSensor = Uref;

            } else Valid = false;

                return Valid;
         } catch(Exception ex) {
           DumpException("[WriteXDiffCoef_65] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          return false;
         }
     }

   /// <summary>
   /// Selector 0 to 7 picks a port adjustment: SIB current, TC, voltage and CJC, RIB XREF and
   /// XDIFF, then the two RTD ranges. An unknown selector returns A and B as -99999.0 without
   /// reading the engine.
   /// </summary>
   public TInputAdjustment ReadSensorAdj_68(byte InpSelect)
   {
       TInputAdjustment adj;
       adj.InputSelect = InpSelect;
       adj.A_Coef = -99999.0;
       adj.B_Coef = -99999.0;

       InputAdjustmentInfo adjInfo;

          switch(InpSelect)
            {
                case 0: adjInfo = m_JalmeTro.SensorManager.SibCurrentPortAdjustment; break;
                case 1: adjInfo = m_JalmeTro.SensorManager.SibTCPortAdjustment; break;
                case 2: adjInfo = m_JalmeTro.SensorManager.SibVoltagePortAdjustment; break;
                case 3: adjInfo = m_JalmeTro.SensorManager.SibCJCPortAdjustment; break;
                case 4: adjInfo = m_JalmeTro.SensorManager.RibXRefPortAdjustment; break;
                case 5: adjInfo = m_JalmeTro.SensorManager.RibXDiffPortAdjustment; break;
                case 6: adjInfo = m_JalmeTro.SensorManager.SibRTD400PortAdjustment; break;
                case 7: adjInfo = m_JalmeTro.SensorManager.SibRTD4000PortAdjustment; break;
                default:
                       {
                        return adj;
                       }
            }

             adj.A_Coef = (double)adjInfo.A;
             adj.B_Coef = (double)adjInfo.B;

             return adj;
    }


   /// <summary>
   /// Same selector numbering as ReadSensorAdj_68. Each case reads the adjustment, sets A and B and
   /// assigns it back. An unknown selector returns false with nothing written.
   /// </summary>
   public bool WriteSensorAdj_69(int InpSelect, double ACoef, double BCoef)
         {
             switch(InpSelect)
            {
                case 0:
                  {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.SibCurrentPortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B = (JCDouble)BCoef;
                     m_JalmeTro.SensorManager.SibCurrentPortAdjustment = adjInfo;
                     return true;
                  }
                case 1:
                   {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.SibTCPortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B = (JCDouble)BCoef;
                     m_JalmeTro.SensorManager.SibTCPortAdjustment = adjInfo;
                     return true;
                   }
                case 2:
                   {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.SibVoltagePortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B =(JCDouble)BCoef;
                     m_JalmeTro.SensorManager.SibVoltagePortAdjustment = adjInfo;
                     return true;
                    }
                case 3:
                   {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.SibCJCPortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B = (JCDouble)BCoef;
                     m_JalmeTro.SensorManager.SibCJCPortAdjustment = adjInfo;
                     return true;
                   }
                case 4:
                   {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.RibXRefPortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B =(JCDouble)BCoef;
                     m_JalmeTro.SensorManager.RibXRefPortAdjustment = adjInfo;
                     return true;
                   }
                case 5:
                   {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.RibXDiffPortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B = (JCDouble)BCoef;
                     m_JalmeTro.SensorManager.RibXDiffPortAdjustment = adjInfo;
                     return true;
                   }
                case 6:
                   {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.SibRTD400PortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B = (JCDouble)BCoef;
                     m_JalmeTro.SensorManager.SibRTD400PortAdjustment = adjInfo;
                     return true;
                   }
                case 7:
                   {
                     InputAdjustmentInfo adjInfo = m_JalmeTro.SensorManager.SibRTD4000PortAdjustment;
                     adjInfo.A = (JCDouble)ACoef;
                     adjInfo.B = (JCDouble)BCoef;
                     m_JalmeTro.SensorManager.SibRTD4000PortAdjustment= adjInfo;
                     return true;
                   }
             }
            return false;
      }

   public double ReadCJInputAdjustment_78()
   {
    double CJAdjust = -99999.0;
    // The engine value replaces the initial sentinel. An exception is not caught, so the caller
    // gets the exception instead of -99999.0.
    CJAdjust = m_JalmeTro.CalibratorManager.CJAdjustmentCoefficient.Value;
    return CJAdjust;
  }

 /// <summary>
 /// The double is converted to the engine numeric type and assigned in one step. The method always
 /// returns true.
 /// </summary>
 public bool WriteCJInputAdjustment_79(double CJAdjust)
   {
      JCDouble adj = (JCDouble)CJAdjust;
      m_JalmeTro.CalibratorManager.CJAdjustmentCoefficient = adj;
      return true;
   }

 /// <summary>
 /// Returns the stirrer speed as the engine stores it.
 /// </summary>
 public int ReadStirrer_110()
    {
       return m_JalmeTro.CalibratorManager.StirrerSpeed;
    }

 /// <summary>
 /// Always returns true. Engine exceptions reach the caller.
 /// </summary>
 public bool WriteStirrer_111(int speed)
       {
           m_JalmeTro.CalibratorManager.StirrerSpeed = speed;
           return true;
      }

  public bool ReadSilent_112()
      {
         return m_JalmeTro.CalibratorManager.SilentMode;
      }

   /// <summary>
   /// An exception is logged and gives false, so the caller can tell that the mode did not change.
   /// </summary>
   public bool ActivateSilent_113(bool mode)
     {
      try {
          m_JalmeTro.CalibratorManager.SilentMode = mode;
       return true;
       } catch(Exception ex) {
       DumpException(DateTime.Now.ToString() + "Telegram exit ved exception..");
       DumpException("[ActivateSilent_113] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          return false;

       }
      }


 /// <summary>
 /// The four stability values start at 9999.0, a different sentinel from the -99999.0 used by the
 /// readings. They stay at 9999.0 if the read fails. InterStabTime is the IREF stability time in
 /// seconds, not converted to minutes as in ReadStabiliy_21, and it keeps the caller's value on
 /// failure.
 /// </summary>
 public bool CheckStability_116(ref TStabStatus StabStatus)
  {
      StabStatus.ReadStable = 9999.0;
      StabStatus.TrueStable = 9999.0;
      StabStatus.SensorStable = 9999.0;
      StabStatus.XDiffStable  = 9999.0;
    try{
       StabilitySetupInfo StabSet = m_JalmeTro.SensorManager.StabilitySetup;
       StabStatus.InterStabTime = (double) StabSet.IREFStabilityTime;
       LogicalSensorsInfo LogSense = m_JalmeTro.SensorManager.LiveSensors;
       // The Seconds value of each logical sensor's stability is copied as a double.
       StabStatus.ReadStable = (double)LogSense.READData.Stability.Seconds;
       StabStatus.TrueStable = (double)LogSense.TRUEData.Stability.Seconds;
       StabStatus.SensorStable = (double)LogSense.SENSORData.Stability.Seconds;
       StabStatus.XDiffStable = (double)LogSense.XDIFFData.Stability.Seconds;
       return true;
       }catch(Exception ex){
       DumpException(DateTime.Now.ToString() + "Telegram exit ved exception..");
       DumpException("[CheckStability_116] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
          return false;

          }
 }


    /// <summary>
    /// Works only on an existing XREF TEDS; without one it returns false and changes nothing. It
    /// updates the model number, the calibration initials and the date, and, when coef is true and
    /// the sensor is RTD, replaces its coefficients, then writes the TEDS back through the port.
    /// </summary>
    public bool UpdateSysCalibData_301(bool coef, TTedsData SysCal)
     {
         bool Valid=true;

     try{
       Teds T;
       if(m_JalmeTro.SensorManager.RibXREFPort.Teds!=null)
           T = m_JalmeTro.SensorManager.RibXREFPort.Teds;
       else
        {
          Valid=false;
          return false;
        }
      if(T!=null)
      {
      T.ModelNumber = SysCal.ModelNumber;
      T.Sensor.CalInitials = SysCal.Sens_CalInitials;
      // The date is built without a time part. An impossible date throws into the catch, which
      // logs and returns false.
      DateTime Gg = new DateTime(SysCal.CalDate_year, SysCal.CalDate_month, SysCal.CalDate_day);
      T.Sensor.CalDate = Gg;
      // The ITS-90 set is built from the caller's values and attached to an RTD sensor.
      if(coef)                                                           //en gang mindst
      {
        SensorTemplateRtd.RtdCoefIts90 ITSCoef = new SensorTemplateRtd.RtdCoefIts90();
        ITSCoef.RTPW = SysCal.ITS90_RTPW;
        ITSCoef.AHR= SysCal.ITS90_AHR;
        ITSCoef.BHR = SysCal.ITS90_BHR;
        ITSCoef.CHR = SysCal.ITS90_CHR;
        ITSCoef.DHR = SysCal.ITS90_DHR;
        ITSCoef.ALR = SysCal.ITS90_ALR;
        ITSCoef.BLR = SysCal.ITS90_BLR;
        ITSCoef.CLR = SysCal.ITS90_CLR;
        ITSCoef.C2LR = SysCal.ITS90_C2LR;
        ITSCoef.C3LR = SysCal.ITS90_C3LR;
        ITSCoef.C4LR = SysCal.ITS90_C4LR;
        ITSCoef.C5LR = SysCal.ITS90_C5LR;
        ITSCoef.W = SysCal.ITS90_WHR;
        SensorTemplateRtd RTD = T.Sensor as SensorTemplateRtd;
        if(RTD != null) RTD.Coef = ITSCoef;
      }
      PortRibXREFInfo XRb = m_JalmeTro.SensorManager.RibXREFPort;
      XRb.Teds = T;
      m_JalmeTro.SensorManager.RibXREFPort = XRb;
     }else Valid=false;  //No Teds
     return Valid;
    }catch(Exception ex){
    DumpException("[UpdateSysCalibDato_301] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
     return false;
     }
   }


/// <summary>
/// Walks HKLM\SYSTEM\CurrentControlSet\Enum three levels deep: enumerator, device key, instance. At
/// each device key whose name matches the VID and PID, it collects the PortName value of every
/// instance's Device Parameters key. The result holds names such as COM5 and may be empty.
/// </summary>
private List<string> ComPortNames(String VID, String PID)
   {
    // The pattern is anchored at the start and the dot matches any one character, so with VID ABCD
    // and PID 0001 a key named VID_ABCD&PID_0001 matches, in either letter case.
    String pattern = String.Format(@"^VID_{0}.PID_{1}", VID, PID);
    System.Text.RegularExpressions.Regex _rx = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    List<string> comports = new List<string>();

    Microsoft.Win32.RegistryKey rk1 = Microsoft.Win32.Registry.LocalMachine;
    Microsoft.Win32.RegistryKey rk2 = rk1.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");


      foreach (String s3 in rk2.GetSubKeyNames())
       {
         Microsoft.Win32.RegistryKey rk3 = rk2.OpenSubKey(s3);
          foreach (String s in rk3.GetSubKeyNames())
          {
            if (_rx.Match(s).Success)
             {
            Microsoft.Win32.RegistryKey rk4 = rk3.OpenSubKey(s);
            foreach (String s2 in rk4.GetSubKeyNames())
              {
                Microsoft.Win32.RegistryKey rk5 = rk4.OpenSubKey(s2);
                Microsoft.Win32.RegistryKey rk6 = rk5.OpenSubKey("Device Parameters");
                // An instance without a Device Parameters key is skipped. When that key exists but
                // has no PortName value, a null entry is added.
                if (rk6 != null) comports.Add((string)rk6.GetValue("PortName"));
              }
           }
          }
       }
    return comports;
  }


    /// <summary>
    /// True when the shared list already holds an entry with this port number.
    /// </summary>
    public bool Duplicate(int port)
    {
      return com.Exists( x => x.PortNo==port);
    }

     /// <summary>
     /// Lists every serial port the system reports and tags each one by checking which registry VID
     /// and PID list contains its COM name, with Serial as the default. The list goes to
     /// UsbDevList.xml in the application base folder, replacing any older file. Any exception is
     /// logged and gives false.
     /// </summary>
     public bool emerg_BuildUsbDeviceList_400()
     {
    try
    {
     // Each call walks the whole registry tree once, so this method scans it five times.
     List<string> rtcPort = ComPortNames("1FA2", "0064");       //rtc RTC
     List<string> rtcQPort = ComPortNames("1FA2", "0066");      //2.gen RTC
     List<string> Ascptc = ComPortNames("1FA2", "2400");
     List<string> Ctcp5p6p8 = ComPortNames("1FA2", "0065");

      List<string> crystal = ComPortNames("0403", "9FA8");
      string[] port = System.IO.Ports.SerialPort.GetPortNames();

      string PortNo;
      int  i;
      foreach (var s in port)
      {
         ComObj cp = new ComObj();
         i= s.Length;
         PortNo = string.Empty;
         // The port number starts at the first digit, and every later digit adds one to the
         // length. For example, COM12 gives place 3 and count 1, so Substring reads 12. A name
         // without digits leaves place at -1, Substring throws, and the method returns false.
         int place=-1;
         int count = 0;
         int indx = 0;
         foreach (var k in s)
         {
          if(char.IsNumber(k))
            {
               if(place==-1) place = indx;
               else count++;
            }
           indx++;
         }

         PortNo = s.Substring(place, count+1);
         cp.PortNo = int.Parse(PortNo);
         // The lists are checked in a fixed order, so a port found in several lists gets the first
         // matching tag.
         if (rtcPort.Contains("COM" + PortNo))
         {
            cp.PortNameID = "RTC";
         }
         else
         if (rtcQPort.Contains("COM" + PortNo))
         {
            cp.PortNameID = "RTCt";   //2.generation already at FW level 1.4

         }else
          if (Ascptc.Contains("COM" + PortNo))
         {
            cp.PortNameID = "ASC400";

         }else
          if (Ctcp5p6p8.Contains("COM" + PortNo))
         {
            cp.PortNameID = "CTC";

         }
         else if (crystal.Contains("COM" + PortNo))
         {
            cp.PortNameID = "Crystal";

         }  else  cp.PortNameID = "Serial";
            cp.DeviceListName = s;
            // Entries are kept unique by port number within one build.
            if(!Duplicate(cp.PortNo)) com.Add(cp);
         }
        // OK - we've got the ports - now send the xml file.

         var serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ComObj>));
         // The file goes to the application base directory, not the current directory used by the
         // dump file.
         System.IO.TextWriter textWriter = new System.IO.StreamWriter(AppDomain.CurrentDomain.BaseDirectory+"UsbDevList.xml");
         serializer.Serialize(textWriter, com);
         textWriter.Close();
         // The shared list is emptied after the file is written, ready for the next build.
         for( int ii=com.Count-1; ii >= 0; --ii )
         { com.RemoveAt(ii );  }
         return true;
   }catch(Exception ex){
       DumpException("[ZalmerioInterfaceClient] Constructor Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
      return false;
      }
  }

        /// <summary>
        /// Runs the registry scan first and returns as soon as it succeeds, so the WMI query below
        /// runs only when that scan returns false. The WMI path takes the COM number from each
        /// device's display name and tags it by words in that name, then writes and clears the list
        /// in the same way.
        /// </summary>
        public bool BuildUsbDeviceList_400()
        {

          try  {
              if(emerg_BuildUsbDeviceList_400()) return true;


              System.Management.ManagementObjectCollection mbsList = null;
              System.Management.ManagementObjectSearcher mbs = new
              System.Management.ManagementObjectSearcher
                ("root\\CIMV2", "SELECT * FROM Win32_PnPEntity WHERE ClassGuid=\"{4d36e978-e325-11ce-bfc1-08002be10318}\"");
                mbsList = mbs.Get();

              string PortNo, DevList;
              int i,indx,len;


              foreach (System.Management.ManagementObject mo in mbsList)
                {
                  ComObj cp = new ComObj();
                  DevList = mo["Name"].ToString();
                  len = DevList.Length;
                  PortNo = string.Empty;
                  indx = DevList.IndexOf("(COM");

                  // Devices whose name has no "(COM" part are skipped.
                  if(indx < 0) continue;
                  PortNo = DevList.Substring(indx,len-indx);

                   // Splitting on runs of non-digits leaves the digits between them. For example,
                   // "(COM7)" splits into an empty string, 7 and an empty string, and the first
                   // non-empty piece is taken as the port.
                   string[] tall = System.Text.RegularExpressions.Regex.Split(PortNo,"\\D+");
                   int pPort = 0;
                   foreach(string xz in tall){
                     if(!string.IsNullOrEmpty(xz)){
                       pPort = int.Parse(xz);
                        break;}}

                   // A port number of 0 or no digits at all leaves pPort at 0, and the device is
                   // skipped.
                   if(pPort > 0){
                   cp.PortNo = pPort;
                   indx = DevList.IndexOf("ZALMERIO Temperature");
                   indx = DevList.IndexOf("CTC");
                   indx = DevList.IndexOf("Signal Calibrator");

                  // The name checks run in this order and the first match wins, so a name
                  // containing both CTC and MTC is tagged CTC.
                  if(DevList.Contains("CTC"))
                  {
                    cp.PortNameID = "CTC";}
                    else if(DevList.Contains("MTC"))
                    {cp.PortNameID = "MTC";}
                    else if(DevList.Contains("ZALMERIO Temperature"))
                    { string yy = mo["PNPDeviceID"].ToString();
                      string ggG = mo["DeviceID"].ToString();
                      // For this device the tag is RTC followed by the PNP device id and the
                      // device id, so each such device gets its own tag text.
                      cp.PortNameID  = "RTC"+yy+ggG;  //Hack: 2.gen RTC
                    }
                    else if(DevList.Contains("Signal Calibrator")) {cp.PortNameID = "ASC400";}
                    else if(DevList.Contains("Crystal")) {cp.PortNameID = "Crystal";
                    }  else cp.PortNameID = "Serial";
                    cp.DeviceListName = mo["Name"].ToString();
                    if(!Duplicate(cp.PortNo)) com.Add(cp);
                  }
                }


         var serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ComObj>));
         System.IO.TextWriter textWriter = new System.IO.StreamWriter(AppDomain.CurrentDomain.BaseDirectory+"UsbDevList.xml");
         serializer.Serialize(textWriter, com);
         textWriter.Close();
         for( int ii=com.Count-1; ii >= 0; --ii )
         { com.RemoveAt(ii );  }

         return true;
   }catch(Exception ex){
       // An exception on the WMI path runs the registry scan again, and only if that also fails is
       // the error logged and false returned.
       if(emerg_BuildUsbDeviceList_400()) return true;
       DumpException("[ZalmerioInterfaceClient] Constructor Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" + (ex.InnerException != null ? ex.InnerException.Message : ""));
      return false;
      }
 }
  }
}
