/*
 * Sets up a RemObjects Hydra module controller that hands two 16 by 16 image lists to its base
 * class. It also declares the cross-platform interface and the marshaled structs passed through
 * it. Reads mostly pass a struct by ref for the module to fill, and writes pass one by value.
 * Results come back as bool or int, or through the ref argument. Every struct uses sequential
 * layout, so field order and field types define the binary shape the other side sees. Several
 * structs nest others inline, so a change to an inner struct also shifts every outer one.
 */
using System;
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Drawing;


namespace JSONPluginModule
{
    /// <summary>
    /// The ModuleController attribute marks this class for the Hydra framework; the class itself
    /// only builds its image lists in the constructor and releases them in Dispose.
    /// </summary>
    [ModuleController]
    public class TheModuleController : ModuleController
    {
        /// <summary>
        /// Owned by components and handed to the base SmallImages property in InitializeComponent.
        /// </summary>
        private ImageList smallImages;
        private ImageList largeImages;
        /// <summary>
        /// Container that owns both image lists, so disposing it disposes them too.
        /// </summary>
        private IContainer components = null;

        public TheModuleController()
        {
            // Runs on every construction, so both image lists are created and assigned to the base
            // class as soon as an instance exists.
            InitializeComponent();
        }

        /// <summary>
        /// disposing is true for an explicit Dispose and false when called from a finalizer;
        /// managed objects are touched only in the true case, since during finalization they may
        /// already be collected.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check keeps Dispose from failing if construction stopped before the
            // container was created.
            if (disposing && (components != null))
            {
                // Disposes both ImageLists, because each was constructed with this container and
                // so registered itself in it.
                components.Dispose();
            }
            // Base disposal runs on every path, after this class has released its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The container is created first because the ImageList constructor adds each list to it.
        /// Both lists get 8-bit color, a 16 by 16 image size and a transparent color, and are then
        /// assigned to the base LargeImages and SmallImages properties. No images are added here,
        /// so both lists start empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.smallImages = new ImageList(this.components);
            this.largeImages = new ImageList(this.components);
            // 
            // smallImages
            // 
            this.smallImages.ColorDepth = ColorDepth.Depth8Bit;
            this.smallImages.ImageSize = new Size(16, 16);
            this.smallImages.TransparentColor = Color.Transparent;
            // 
            // largeImages
            // 
            this.largeImages.ColorDepth = ColorDepth.Depth8Bit;
            this.largeImages.ImageSize = new Size(16, 16);
            this.largeImages.TransparentColor = Color.Transparent;
            // 
            // TheModuleController
            // 
            this.LargeImages = this.largeImages;
            this.SmallImages = this.smallImages;
        }
    }

    #region Declarations

    #region GUIDS
    /// <summary>
    /// The fixed Guid is the identity callers bind to across the Hydra module boundary. As with
    /// COM-style interfaces, members are reached by position, so inserting or reordering methods
    /// changes what existing callers invoke.
    /// </summary>
    [Guid("C67098F7-3500-458B-A6D1-E1AC07E9560F")]
    public interface IJSONInterface : IHYCrossPlatformInterface, IDisposable
    {
        /// <summary>
        /// Sends the whole combined port record by value. ReadSibPortsConfig fills the same struct
        /// type by ref, so this pair is the whole-record counterpart to the per-section SIB read
        /// and write methods further down.
        /// </summary>
        bool ConfigureSibPorts(TJSONSibConfigData configdata);
        bool ReadSibPortsConfig(ref TJSONSibConfigData configdata);
        /// <summary>
        /// Open takes no arguments, while OpenBySerial and OpenByTCPIP take a port number or an
        /// address string; all three report success as bool.
        /// </summary>
        bool Open();
        bool OpenBySerial(int port);
        bool CheckLogonStatus();
        bool SaveSettings();
        bool IsLoggedOn();
        /// <summary>
        /// Logon is overloaded: one form fills a TCalibId with four name and version strings, the
        /// other fills a TCalibInfo with the fuller set of versions, capability flags and set-point
        /// limits.
        /// </summary>
        bool Logon(ref TCalibId DevID);
        bool Logon(ref TCalibInfo DevInfo);
        void Close();
        int SetMode(int NewMode);
        int ReadMode();
        bool ReadDeviceInfo(ref TCalibInfo DevInfo);
        void GetReadings(ref TJSONReadings jSONReadings);
        /// <summary>
        /// LiveSensors fills one TJsonLiveSensorDataInfo for the given select byte, while
        /// LiveSensorsAll fills the wrapper holding five such records plus a shared decimals field.
        /// </summary>
        void LiveSensors(ref TJsonLiveSensorDataInfo livesensorData, byte select);
        void LiveSensorsAll(ref TJSonLiveSensorsData livesensorData);
        void ProdCalLiveSensors(ref TJSONProdcalReadings ProdCalReadings);

        /// <summary>
        /// The setpoint write and read share TJsonSetTemp, so the value always travels with its
        /// unit string.
        /// </summary>
        bool WriteSetTemperature(TJsonSetTemp newSet);
        void ReadSetTemperature(ref TJsonSetTemp getSet);
        /// <summary>
        /// Here the unit goes each way as a bare string, unlike the structs that pair a value with
        /// a TUnit field.
        /// </summary>
        string ReadTempUnit();
        bool WriteTempUnit(string Tunit);
        void ReadUserMinMaxTemp(ref TJsonUserMinMax UserMinMax);
        bool WriteUserMinMaxTemp(TJsonUserMinMax UserMinMax);
        void ReadSlopeRate(ref TJsonSlope SlopeData);
        bool WriteSlopeRate(TJsonSlope SlopeData);
        void ReadStability(ref TJsonStability StabData);
        bool WriteStability(TJsonStability StabData);
        void ReadSIBPort(ref TJsonSIBConfig SutConfig);//sensors;probes; water sensors
        bool WriteSIBPort(TJsonSIBConfig SutConfig);
        void ReadSIBRtdConfig(ref TJsonSIBRtdConfig SIBRtdConfig);//sensors;probes; water sensors
        bool WriteSIBRtdConfig(TJsonSIBRtdConfig SIBRtdConfig);
        void ReadSIBTCConfig(ref TJsonSIBTCConfig SIBTCConfig);//sensors;probes; water sensors
        bool WriteSIBTCConfig(TJsonSIBTCConfig SIBTCConfig);
        /// <summary>
        /// Volt and mA both use TJsonSIBScalingConfig, so the two calls differ only in which method
        /// is invoked, not in the shape of the record.
        /// </summary>
        void ReadSIBVoltConfig(ref TJsonSIBScalingConfig SIBVoltConfig);//sensors;probes; water sensors
        bool WriteSIBVoltConfig(TJsonSIBScalingConfig SIBVoltConfig);
        void ReadSIBmAConfig(ref TJsonSIBScalingConfig SIBVmAConfig);//sensors;probes; water sensors
        bool WriteSIBmAConfig(TJsonSIBScalingConfig SIBmAConfig);
        bool ReadSibCnvrtToTemp(ref TJSONSibConvertToTemp SibCvrtTemp);
        bool WriteSibCnvrtToTemp(TJSONSibConvertToTemp sibCvrtToTemp);
        void ReadXRefXDiffStatus(ref TJSonStatusXRefXDiff XStatus);
        void ReadReferenceSetup(ref TJsonRefSensorType RefSensorConfig);
        bool WriteReferenceSetup(TJsonRefSensorType RefSensorConfig);
        /// <summary>
        /// Each of these takes a single int or bool rather than the full TJsonRefSensorType record
        /// that WriteReferenceSetup sends.
        /// </summary>
        bool WriteExtRefUse(int Extern);
        bool WriteRefConvertToTemp(bool On);
        bool WriteXDiffSFT(bool On);
        bool WriteRefSFT(bool On);
        int ReadStirrerSpeed();
        bool WriteStirrerSpeed(int speed);
        /// <summary>
        /// ReadCalDate fills every date in TAllCalDates at once, while WriteCalDate sends one
        /// TDatedef with a byte dateType beside it.
        /// </summary>
        bool ReadCalDate(ref TAllCalDates calDates);
        bool WriteCalDate(TDatedef dt, byte dateType);  
        bool ReadInternSensorStatus(ref TJsonIntSensorStatus JsonIntSensorStatus);
        bool ReadResolution(ref TJSONResolution Resolution);
        bool WriteResolution(TJSONResolution NResolution);
        void ReadXRefPort(ref TJsonXRefPort XRef);
        void ReadXDiffPort(ref TJsonXDiffPort XRef);
        /// <summary>
        /// Probe coefficients go through TJSonTedsData, a different record from the TJsonXRefPort
        /// and TJsonXDiffPort that the port reads fill; only the coefficient calls have a write
        /// side.
        /// </summary>
        void ReadXRefCoefProbe(ref TJSonTedsData XRefTeds);
        bool WriteXRefCoefProbe(TJSonTedsData XRefTeds);
        void ReadXDiffCoefProbe(ref TJSonTedsData XDiffTeds);
        bool WriteXDiffCoefProbe(TJSonTedsData XDiffTeds);
        void ReadSensorAdj(ref TJsonSensorAdj SensAdjCoefs);
        bool WriteSensorAdj(TJsonSensorAdj SensAdjCoefs);
        /// <summary>
        /// The work-order calls take paths and GUIDs as plain strings and return only a success
        /// flag.
        /// </summary>
        bool GetWorkOrderList(String WoPath);
        bool GetWorkOrderResult(String WoPath, String WO_GUID, String Result_GUID);
        bool AddWorkOrder(String WoPath);
        bool DeleteWorkOrder(String WOGuid);
        bool DeleteWorkOrderResults(String WOGUID, String ResultGUID);
        bool ReadFactoryDefaults(ref TJSONFactoryMinMax JSONFactoryMinMax);
        bool ReadSilentMode();
        bool ActivateSilent(bool On);
        string ReadSerialNo();
        bool ReadCbInternCoefData(ref TJsonInternCoef JsonInternCoef);
        bool WriteCbInternCoefData(TJsonInternCoef JsonInternCoef);
        int ReadVolume();
        bool WriteVolume(int Vol);
        bool WriteTone(string Vol);
        void ReadInternSensorData(ref TJsonInternReadData internalReadData, byte select);
        bool ReadPidParms(ref TJsonPidParms PidData);
        bool WritePidParms(TJsonPidParms PidData);
        bool ReadRegStatus(ref TJsonRegStatus RegStatus);
        bool WriteSerialNo(string sNo);
        int ReadMainsFrequency();
        /// <summary>
        /// Each of these four writes pairs the new value with a second int named code, while the
        /// matching reads return just the plain int.
        /// </summary>
        bool WriteMainsFrequency(int Freq, int code);
        int ReadOptionsCode();
        bool WriteOptionsCode(int options, int code);
        int ReadSensorProtection();
        bool WriteSensorProtection(int SensProt, int code);
        int ReadCountryCode();
        bool WriteCountryCode(int lang, int code);
        bool ReadCBADConverterData(ref TCBADConverter CBADConvData);
        bool ReadRIBADConverterData(ref TRibADConverter RibADConvData);
        bool ReadSIBADConverterData(ref TSibADConverter_data SibADConvData);
        bool CloseJSonPlugPort();
        bool SwitchChannelOnPlugin(int chan, int port);
        /// <summary>
        /// The clock reuses TDatedef, so it carries year through minute and has no seconds field.
        /// </summary>
        void ReadClock(ref TDatedef Clock);
        bool WriteClock(TDatedef Clock);
        bool emerg_BuildUsbDeviceList_400();
        bool BuildUsbDeviceList_400();
        /// <summary>
        /// Fills the four fixed S1 to S4 slots of TJsonUSBStatus.
        /// </summary>
        void ReadUSBStatus(ref TJsonUSBStatus USBPorts);
        /// <summary>
        /// The network read and write share TJsonNetWorkConfig, so the DHCP flag and the address
        /// strings always travel together.
        /// </summary>
        void ReadNetwork(ref TJsonNetWorkConfig NetConfig);
        bool WriteNetWork (TJsonNetWorkConfig NetConfig);
        bool OpenByTCPIP(string Ipaddr);


    }
    #endregion

    #region Structs

    /// <summary>
    /// Gathers into one record the settings spread over TJsonSIBConfig, TJsonSIBScalingConfig,
    /// TJsonSIBTCConfig, TJsonSIBRtdConfig and TJSONSibConvertToTemp, for ConfigureSibPorts and
    /// ReadSibPortsConfig. Editing one of those structs without this one lets the two paths drift
    /// apart.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [Guid("968A15F6-4C33-43E7-BA51-FC598BB88180")]
    public struct TJSONSibConfigData
    {
        /// <summary>
        /// Select leads, followed by paired settings suffixed 1 and 2.
        /// </summary>
        public int Select;
        /// <summary>
        /// LPWStr marshals each string as a pointer to a null-terminated UTF-16 buffer, so the
        /// struct holds a pointer-sized slot here rather than the characters.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SutInput1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SutInput2;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TempUnitSIB1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TempUnitSIB2;
        /// <summary>
        /// Default struct marshaling sends bool as a 4-byte Win32 BOOL rather than one byte, and
        /// the receiving side's layout has to match that.
        /// </summary>
        public bool ConvrtToTempSIB1;
        public bool ConvrtToTempSIB2;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SensorType1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SensorType2;
        /// <summary>
        /// Each channel's scaling is a low/high temperature pair and a low/high input pair: the
        /// same four doubles as in TJsonSIBScalingConfig.
        /// </summary>
        public double TemperatureLow1;
        public double TemperatureHigh1;
        public double InputLow1;
        public double InputHigh1;
        public bool LoopPower1;
        public double TemperatureLow2;
        public double TemperatureHigh2;
        public double InputLow2;
        public double InputHigh2;
        public bool LoopPower2;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CompensationMode1;
        public double ManualTemp1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CompensationMode2;
        public double ManualTemp2;
        public int Wires1;
        public int Wires2;
    }

    /// <summary>
    /// Select plus one bool per SIB; with each bool marshaled as 4 bytes, the record is 4 + 4 + 4 =
    /// 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSONSibConvertToTemp
    {
      public int Select;
      public bool Sib1Convert;
      public bool Sib2Convert;
    }


    /// <summary>
    /// Filled by GetReadings. Under the prodcalinfo heading it repeats every field of
    /// TJSONProdcalReadings, in the same relative order, but names the time field ReqTimeToStab
    /// where that struct uses TimeRequired.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSONReadings
    {
        //readings
        public Double Sut1InputVal;
        public Double Sut1TempVal;
        public Double Sut2InputVal;
        public Double Sut2TempVal;
        public Double AverageTemperature;
        public Double IRefTemp;
        public Double IRefOhm;
        public Double XRefOhm;
        public Double XDiff;
        public bool SwState;
        //prodcalinfo
        public Double SFT_Temp;
        public Double SFT_Ohm;
        public Double XDiffTemp;
        public Double XDiffInput;
        public int ReqTimeToStab;
        public int TimeElapsed;
        public Double SetTemp;
        public Double Sut1CJTempVal;
        public Double Sut2CJTempVal;
        public Double Sut1CJRawVal;
        public Double Sut2CJRawVal;
        public bool SwState2;
    }

    /// <summary>
    /// Filled by ProdCalLiveSensors; its eight fields are a subset of TJSONReadings, so the two
    /// records are not interchangeable in memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSONProdcalReadings 
    {
        //readings
        public Double IRefTemp;
        public Double IRefOhm;

        //prodcalinfo
        public Double SFT_Temp;
        public Double SFT_Ohm;
        public Double XDiffTemp;
        public Double XDiffInput;
        public int TimeRequired;
        public int TimeElapsed;
    }

    /// <summary>
    /// One sensor's live state, filled by LiveSensors and repeated five times inside
    /// TJSonLiveSensorsData. The input value and the temperature value each have their own unit
    /// string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonLiveSensorDataInfo
    {
        //common
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Name;
        public bool CnvrtToTemp;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputType;
        public double InputValue;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputUnit;
        public Double TempValue;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TempUnit;
        public double CJCInputValue;
        public Double CJCTemperature;
        public Double StabTol;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TolUnit;
        public int ReqTimeToStab;
        public int TimeElapsed;
        public int Decimals;
        public bool SetFollows;
        public bool SwState;
        public int SetTempDecimals;
    }

    /// <summary>
    /// Filled by ReadInternSensorData for a select byte. It adds raw values with their units and an
    /// average temperature to the live-sensor fields, but lacks SwState and SetTempDecimals, so it
    /// does not share TJsonLiveSensorDataInfo's layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonInternReadData
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Name;
        public bool CnvrtToTemp;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputType;
        public double InputValue;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputUnit;
        public double InputRaw;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputRawUnit;
        public double TempValue;
        public double AverageTemperature;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TempUnit;
        // just for useroutput functions
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CJInputUnit;
        public double CJCInputValue;
        public double CJCInputRaw;
        public double CJCTemperature;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CJOhmTempUnit;
        public double StabTol;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TolUnit;
        public int ReqTimeToStab;
        public int TimeElapsed;
        public int Decimals;
        public bool SetFollows;
    }

    /// <summary>
    /// SelDate leads three embedded TDatedef values of five ints each, so the whole record is 4 + 3
    /// × 20 = 64 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAllCalDates 
    {
        public int SelDate;
        public TDatedef CalDate;
        public TDatedef RibDate;
        public TDatedef SibDate;
    }

    /// <summary>
    /// Filled by ReadCBADConverterData. For each input group it holds a value and an input value
    /// with its unit string, plus int fields named ADC.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TCBADConverter
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
        public double RtdTemp;
        public double RtdInputVal;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string RtdInputUnit;
        public int RtdADC1;
        public int RtdADC0;
        public int REF1ADC1;
        public int REF1ADC0;
        public double TC1Temp;
        public double TC1InputVal;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TC1InputUnit;
        public int TC1ADC;
        public double TC2Temp;
        public double TC2InputVal;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TC2InputUnit;
        public int TC2ADC;
        public double CbAmbTemp;
    } 

    /// <summary>
    /// Nested structs are laid out inline in declaration order, Read first and XDiff last, so
    /// adding a field to TJsonLiveSensorDataInfo moves all five records and the trailing int.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSonLiveSensorsData
    {
        public TJsonLiveSensorDataInfo Read;
        public TJsonLiveSensorDataInfo True;
        public TJsonLiveSensorDataInfo Sensor1;
        public TJsonLiveSensorDataInfo Sensor2;
        public TJsonLiveSensorDataInfo XDiff;

        /// <summary>
        /// Each inner record also carries a SetTempDecimals field; this copy sits once, at the end
        /// of the wrapper.
        /// </summary>
        public int SetTempDecimals; 
    }

    /// <summary>
    /// Unlike the other structs, its strings use LPStr, one byte per character in the ANSI code
    /// page. Under the default ANSI character set, VersionLetter also marshals as a single byte.
    /// Fields after the template 1 comment hold the coefficient values, mostly as 4-byte floats.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSonTedsData
    {
        public int ManufacturerId;
        public int ModelNumber;
        public char VersionLetter;
        public int VersionNumber;
        [MarshalAs(UnmanagedType.LPStr)]
        public string SerialNumber;
        /// <summary>
        /// Template, CoefType and TempUnit are single bytes; under sequential layout the next
        /// double is padded up to its alignment.
        /// </summary>
        public byte Template;
        public byte CoefType;
        public byte TempUnit;
        public double Sens_MinTemp;
        public double Sens_MaxTemp;
        public double Sens_MinElecVal;
        public double Sens_MaxElecVal;
        /// <summary>
        /// The calibration date is three separate ints here, not a TDatedef.
        /// </summary>
        public int CalDate_day;
        public int CalDate_month;
        public int CalDate_year;
        public int Sens_CalPeriod;
        [MarshalAs(UnmanagedType.LPStr)]
        public string Sens_CalInitials;
        public double Sens_RespTime;
        public int Sens_Location;
        public int Sens_MeasID;
        // template 1
        public double MaxExcitation;
        public double Selfheating;
        public double Excitation;
        public byte Sens_ElecSigType;
        public byte Sens_MapMeth;
        public float ITS90_RTPW;
        public float ITS90_AHR;
        public float ITS90_BHR;
        public float ITS90_CHR;
        public float ITS90_DHR;
        public float ITS90_ALR;
        public float ITS90_BLR;
        public float ITS90_CLR;
        public float ITS90_C2LR;
        public float ITS90_C3LR;
        public float ITS90_C4LR;
        public float ITS90_C5LR;
        public float ITS90_WHR;
        public float CVD_R0;
        public float CVD_A;
        public float CVD_B;
        public float CVD_C;
        public float TCResistance;
        public byte Sens_CJ_ONOFF;
        public float CJC_Cvd_R0;
        public float CJC_Cvd_A;
        public float CJC_Cvd_B;
        public float CJC_Cvd_C;
        public double TC_Res;
        public float Correction_A;
        public float Correction_B;
        public float Correction_C;

    }
    
    /// <summary>
    /// Filled by ReadXRefPort. The Cvd-named floats and the RTPW through W floats sit side by side,
    /// after the CoefficientsType int.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonXRefPort
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SerialNumber;
        public Double MinTemperature;
        public Double MaxTemperature;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
        public int CalDate_day;
        public int CalDate_month;
        public int CalDate_year;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Initials;
        public int CalibrationPeriod;
        public int CoefficientsType;
        public float CvdR0;
        public float CvdA;
        public float CvdB;
        public float CvdC;
        public float RTPW;
        public float ALR;
        public float BLR;
        public float CLR;
        public float CLR2;
        public float CLR3;
        public float CLR4;
        public float CLR5;
        public float AHR;
        public float BHR;
        public float CHR;
        public float DHR;
        public float W;
    }

    /// <summary>
    /// Matches TJsonXRefPort field for field up to CalibrationPeriod, so those fields share offsets
    /// in both structs. Three floats, CoefA to CoefC, then take the place of the larger coefficient
    /// set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonXDiffPort
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SerialNumber;
        public Double MinTemperature;
        public Double MaxTemperature;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
        public int CalDate_day;
        public int CalDate_month;
        public int CalDate_year;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Initials;
        public int CalibrationPeriod;
        public float CoefA;
        public float CoefB;
        public float CoefC;
    }

    /// <summary>
    /// Read and written whole by ReadStability and WriteStability. XRef has a tolerance and a
    /// seconds count but no enabled flag, while XDiff has a tolerance and an enabled flag but no
    /// seconds count. The only unit is the single TUnit string at the end.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonStability
    {
        public int IRefExtendTime;
        public double XRefTolerance;
        public int XRefReqSeconds;
        public double XDiffTolerance;
        public bool XDiffEnabled;
        public double Sensor1Tolerance;
        public int Sensor1ReqSeconds;
        public bool Sensor1Enabled;
        public double Sensor2Tolerance;
        public int Sensor2ReqSeconds;
        public bool Sensor2Enabled;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
    }

    /// <summary>
    /// Five ints, 20 bytes in all, with the minute as the finest field; used for the clock and for
    /// each calibration date.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TDatedef
    {
        public int year;
        public int month;
        public int day;
        public int Hour;
        public int Minute;
    }

    /// <summary>
    /// Filled by ReadFactoryDefaults. The limits come back as strings here, whereas TCalibInfo
    /// carries FactoryMinSetTemp and FactoryMaxSetTemp as doubles with separate unit strings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSONFactoryMinMax
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string FactorySetUnit;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string FactoryMinSetTemp;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string FactoryMaxSetTemp;
    }

    /// <summary>
    /// Input-type section of the SIB settings, read and written by ReadSIBPort and WriteSIBPort.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonSIBConfig
    {
        public int Select;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SutInput1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SutInput2;
    }

    /// <summary>
    /// Shared by the volt and mA calls; each channel has its own unit, temperature range, input
    /// range and LoopPower flag.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonSIBScalingConfig
    {
        public int Select;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit1;
        public double TemperatureLow1;
        public double TemperatureHigh1;
        public double InputLow1;
        public double InputHigh1;
        public bool LoopPower1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit2;
        public double TemperatureLow2;
        public double TemperatureHigh2;
        public double InputLow2;
        public double InputHigh2;
        public bool LoopPower2;
    }

    /// <summary>
    /// Read and written by ReadSIBTCConfig and WriteSIBTCConfig; each channel has a compensation
    /// mode string, a manual temperature, a unit and a sensor type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonSIBTCConfig
    {
        public int Select;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CompensationMode1;
        public double ManualTemp1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SensorType1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CompensationMode2;
        public double ManualTemp2;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit2;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SensorType2;
    }

    /// <summary>
    /// TJSONSibConfigData holds only one SensorType1 and one SensorType2, although this struct and
    /// TJsonSIBTCConfig each carry their own pair.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonSIBRtdConfig
    {
        public int Select;
        public int Wires1;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SensorType1;
        public int Wires2;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SensorType2;
    }

    /// <summary>
    /// Filled by ReadInternSensorStatus, with Select leading the input type, temperature and unit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonIntSensorStatus
    {
        public int Select;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputType;
        public double TempValue;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TempUnit;
        public double InputValue;
    }

    /// <summary>
    /// Filled by the Logon overload that takes TCalibId: four strings and no other data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TCalibId
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InstrumentName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SerialNumber;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string MB_SWVersion;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CB_SWVersion;  
    }

    /// <summary>
    /// Filled by ReadDeviceInfo and by the other Logon overload. Each set-point limit is a Double
    /// followed by its own unit string, so the minimum and maximum can carry different units.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TCalibInfo
    {
        public bool InfoValid;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SerialNumber;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ProtocolVersion;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SoftwareVersion;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string HardwareVersion;
        public int ModelId;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Model;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string ModelVariant;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CBSWVersion;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CBHWVersion;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string RIBHWVersion;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string SIBHWVersion;
        /// <summary>
        /// Capability and status flags are bools, each marshaled as a 4-byte value.
        /// </summary>
        public bool HasSilentMode;
        public bool HasStirrer;
        public bool HasFPSC;
        public Double FactoryMinSetTemp;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string FactoryMinSetUnit;
        public Double FactoryMaxSetTemp;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string FactoryMaxSetUnit;
        public Double MinSetTemp;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string MinSetUnit;
        public Double MaxSetTemp;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string MaxSetUnit;
        public int MainsFrequency;
        public bool MainsFrequencyAccepted;
        public bool EnableReferenceInputBoardFailed;
        public bool EnableSensorInputBoardFailed;
        public bool IsReferenceInputBoardCalibrated;
        public bool IsSensorInputBoardCalibrated;
    }
   
    /// <summary>
    /// Select is a byte followed by ints, so default packing pads it to 4 bytes. SetDecimals
    /// therefore sits at offset 4, and the record is 1 + 3 + 4 × 4 = 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSONResolution
    {
        public byte Select;
        public int SetDecimals;
        public int TrueDecimals;
        public int ReadDecimals;
        public int SensorDecimals;
    }
    


    /// <summary>
    /// Four flags written together by WriteReferenceSetup, while WriteExtRefUse and
    /// WriteRefConvertToTemp change single values on their own.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonRefSensorType
    {
        public bool UseExternal;
        public bool SetFolTrue;
        public bool SetFolXDiff;
        public bool CvrtToTemp;
    }
    /// <summary>
    /// Three status bytes come before an int, so padding after XDiffStatus puts RefMakeId at offset
    /// 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJSonStatusXRefXDiff
    {
        public byte XRefStatus;
        public byte XRefCoefType;
        public byte XDiffStatus;
        public int RefMakeId;
        public int XDiffMakerId;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string RefSerialNo;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string XDiffSerialNo;
    }
    /// <summary>
    /// Select followed by ten doubles: an R0, A, B, C set, then two three-value sets named TC1 and
    /// TC2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonInternCoef
    {
        public int Select;
        public double R0Coef;
        public double ACoef;
        public double BCoef;
        public double CCoef;
        public double TC1A;
        public double TC1B;
        public double TC1C;
        public double TC2A;
        public double TC2B;
        public double TC2C;
    }

    /// <summary>
    /// Used by ReadSensorAdj and WriteSensorAdj. Under default packing, Select is padded to 8 bytes
    /// before CoefA, giving 8 + 2 × 8 = 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonSensorAdj
    {
        public int Select;
        public double CoefA;
        public double CoefB;
    }
    /// <summary>
    /// Shared by WriteSetTemperature and ReadSetTemperature, so the value and its unit string
    /// always cross together.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonSetTemp
    {
        public double Setval;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
    }
    /// <summary>
    /// Read and written by ReadSlopeRate and WriteSlopeRate; the MaxSpeed flag travels next to the
    /// rate and its unit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonSlope
    {
        public double SlopeRate;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
        public bool MaxSpeed;
    }
    /// <summary>
    /// Four fixed slots, S1 to S4, each holding a status, product and path string: twelve string
    /// pointers in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonUSBStatus
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S1_Status;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S1_Product;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S1_Path;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S2_Status;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S2_Product;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S2_Path;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S3_Status;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S3_Product;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S3_Path;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S4_Status;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S4_Product;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string S4_Path;
    }
    /// <summary>
    /// Shared by ReadNetwork and WriteNetWork; DHCP sits between the interface name and the three
    /// address strings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonNetWorkConfig
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string NetInterface;
        public bool DHCP;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string IPAddress;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string NetMask;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Gateway;

    }
    /// <summary>
    /// PidSelect followed by six embedded TPidParmStruct records of eight doubles each (64 bytes).
    /// After padding the int to 8 bytes, the record is 8 + 6 × 64 = 392 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonPidParms
    {
        public int PidSelect;
        public TPidParmStruct Primary;
        public TPidParmStruct Slave1;
        public TPidParmStruct Slave2;
        public TPidParmStruct FPSC;
        public TPidParmStruct SFT;
        public TPidParmStruct SFD;
    }
    /// <summary>
    /// Like TJsonPidParms but with a TempUnit string and only four embedded records, Primary to
    /// FPSC, so it has no SFT or SFD entry.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonRegStatus
    {
        public int PidSelect;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TempUnit;
        public TRegStatusStruct Primary;
        public TRegStatusStruct Slave1;
        public TRegStatusStruct Slave2;
        public TRegStatusStruct FPSC;
    }
    /// <summary>
    /// Read and written by ReadUserMinMaxTemp and WriteUserMinMaxTemp; both limits share the one
    /// TUnit string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TJsonUserMinMax
    {
        public Double MinTempVal;
        public Double MaxTempVal;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
    }

    /// <summary>
    /// Eight doubles per record; the same type fills each of the six named slots of TJsonPidParms.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TPidParmStruct
    {
        public double AL;
        public double TI;
        public double TD;
        public double K;
        public double RS;
        public double PA;
        public double PB;
        public double PC;
    }
    /// <summary>
    /// Eight doubles per record, used for each of the four named slots in TJsonRegStatus.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRegStatusStruct
    {
        public double SetTemp;
        public double ReadTemp;
        public double Error;
        public double U1;
        public double U2;
        public double I1;
        public double I2;
        public double Output;
    }

    #endregion
}

#endregion
