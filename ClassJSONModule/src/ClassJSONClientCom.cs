using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ClassJSONModule
{
    /// <summary>
    /// Both the converted value and the raw reading are created up front, so the deserializer fills
    /// them in rather than leaving them null.
    /// </summary>
    public class SIBADC_CJ
    {
        public InputValueClass InputValue { get; set; }
        public InputValueClass InputRaw { get; set; }
        public TemperatureClass TemperatureValue { get; set; }
        public int ADC_ION { get; set; }                                 // ADC_ION
        public int ADC_IOFF { get; set; }                                // ADC_IOFF
        //
        public int ADC_REF1_ION { get; set; }                            // ADC_REF1_ON
        public int ADC_REF1_IOFF { get; set; }                           // ADC_REF1_OFF
        //
        public int ADC_REF2_ION { get; set; }                            // ADC_REF2_ON
        public int ADC_REF2_IOFF { get; set; }                           // ADC_REF2_OFF
        /// <summary>
        /// Allocates the nested objects so callers can set their values directly without a null
        /// check.
        /// </summary>
        public SIBADC_CJ()
        {
            InputValue = new InputValueClass();
            InputRaw = new InputValueClass();
            TemperatureValue = new TemperatureClass();
        }
    }

    public class JSonSibADConverterInfo
    {
        public string Name { get; set; }
        public bool ConvertToTemperature { get; set; }
        public SIBInputData Input { get; set; }
        /// <summary>
        /// Input is created up front so a request can be filled without allocating it.
        /// </summary>
        public JSonSibADConverterInfo()
        {
            Input = new SIBInputData();
        }
    }

    public class JSonReplySibADConverterInfo
    {
        public string GetResponse { get; set; }
        public JSonSibADConverterInfo SENSOR1 { get; set; }
        public JSonSibADConverterInfo SENSOR2 { get; set; }
        /// <summary>
        /// Both sensor slots are created up front, so a reply that leaves one out still has an
        /// object for it.
        /// </summary>
        public JSonReplySibADConverterInfo()
        {
            SENSOR1 = new JSonSibADConverterInfo();
            SENSOR2 = new JSonSibADConverterInfo();
        }
    }

    public class JSonSetStirrer
    {
        public string SET { get; set; }          // "SibStirrerSet" = 35,
        public int StirrerSpeed { get; set; }
    }

    public class JSonGetStirrer
    {
        public string GetResponse { get; set; }          // "SibStirrerResp" = 36,
        public int StirrerSpeed { get; set; }
    }

    public class JSonSetTone
    {
        public string SET { get; set; }
        /// <summary>
        /// Tone is a free-length string; the note says it cannot go to the wire because packets
        /// have a fixed size.
        /// </summary>
        public string Tone { get; set; }             // cannot send to wire since packets have fixed size
    }

    public class JSonSetVolume
    {
        public string SET { get; set; }          // "SibVolumeSet" = 37
        public int Volume { get; set; }
    }

    public class JSonGetVolume
    {
        public string GetResponse { get; set; }          // "SibVolumeResp" = 38

        public int Volume { get; set; }
    }

    // Silent Mode    
    public class JSonSetSilentMode
    {
        public string SET { get; set; }          // SibSilentModeSet = 56
        public bool SilentMode { get; set; }
    }

    public class JSonGetSilentMode
    {
        public string GetResponse { get; set; }          // "SibSilentModeResp" = 57
        public bool SilentMode { get; set; }
    }

    // Set mains freq
    public class JSonSetMainsFreq
    {
        public string SET { get; set; }          // "SibMainsFreqSet" = 58,
        public int MainsFrequency { get; set; }
        public string Code { get; set; }
    }

    public class JSonGetMainsFreq
    {
        public string GetResponse { get; set; }          // "SibMainsFreqResp" = 59
        public int MainsFrequency { get; set; }
    }

    // Get Sensor Protection
    public class JSonGetSensProtection
    {
        public string GetResponse { get; set; }          // "SibSensorProtectionResp"        71,
        public int SensorProtection { get; set;}
    }

    // SET Sensor Protection
    public class JSonSetSensProtection
    {
        public string SET { get; set; }          // set "SibSetSensorProtectionResp  SibSensorProtectionSet,  70
        public int SensorProtection { get; set; }
        public string Code { get; set; }
    }

    // Get Option Code
    public class JSonGetOptionsCode
    {
        public string GetResponse { get; set; }          // "SibOptionsCodeResp"
        public int OptionsCode { get; set; }
    }

    // SET Option Code
    public class JSonSetOptionsCode
    {
        public string SET { get; set; }          // "SibSetOptionCodeResp, SibOptionsCodeSet  =67,
        public int OptionsCode { get; set; }
        public string Code { get; set; }
    }

    // Get Country Code
    public class JSonGetCountryCode
    {
        public string GetResponse { get; set; }               // SibCountryCodeResp,
        public int CountryCode { get; set; }
    }

    // SET Country Code
    public class JSonSetCountryCode
    {
        public string SET { get; set; }              // SibSetCountryCodeResp  = SibCountryCodeSet    66
        public int CountryCode { get; set; }
        public string Code { get; set; }
    }

    // Get clock
    public class JSonGetClock
    {
        public string GetResponse { get; set; }         // SibClockResp  40
        public string DateAndTime { get; set; }
    }

    // SET clock
    public class JSonSetClock
    {
        public string SET { get; set; }         // SibClockSet,  39
        public string DateAndTime { get; set; }
    }

    // SIB calibration date
    public class JSonCalibrationDate
    {
        public string GetResponse { get; set; }         // SibCalibDateResp  42
        public string CalibrationDate { get; set; }
    }

    // SET to SIB calibration date
    public class JSonSetCalibDate
    {
        public string SET { get; set; }          // SibCalibDateSet,  41
        public string CalibrationDate { get; set; }
    }

    // RIB calibration date
    public class JSonRibCalibDate
    {
        public string GetResponse { get; set; }
        public string RibCalibrationDate { get; set; }
    }

    // SET to RIB calibration date
    public class JSonRibSetCalibDate
    {
        public string SET { get; set; }
        public string RibCalibrationDate { get; set; }
    }

    // SIB calibration date
    public class JSonSibCalibDate
    {
        public string GetResponse { get; set; }         // SibCalibDateResp  42
        public string SibCalibrationDate { get; set; }
    }

    // SET to SIB calibration date
    public class JSonSibSetCalibDate
    {
        public string SET { get; set; }           // SibCalibDateSet,  41
        public string SibCalibrationDate { get; set; }
    }

    // Get SIB Factory defaults
    public class JSonGetJSonFactoryDefaults
    {
        // "SibFactoryCalibArration values get"  
        public string GET { get; set; }        // //  GetSIBcalibrationValuesJson,  72
        public TemperatureClass FactoryMinSetTemperature { get; set; }
        public TemperatureClass FactoryMaxSetTemperature { get; set; }
        /// <summary>
        /// Both limits are created up front, so a reply missing one of them still leaves a usable
        /// object.
        /// </summary>
        public JSonGetJSonFactoryDefaults()
        {
            FactoryMinSetTemperature = new TemperatureClass();
            FactoryMaxSetTemperature = new TemperatureClass();
        }
    }

    public class JSonResolution
    {
        public int SETTEMP { get; set; }
        public int TRUE { get; set; }
        public int READ { get; set; }
        public int SENSOR { get; set; }
    }

    // Get and Set Resolution
    public class JSonGetResolution
    { 
        /// <summary>
        /// Type picks one of SETTEMP, TRUE, READ or SENSOR, matching the member names of
        /// JSonResolution.
        /// </summary>
        public string GET { get; set; }      // Set in C++  {"SibResolution", "Get", "Type":"SETTEMP"}
        public string Type { get; set; }     // Type is one of, SETTEMP, TRUE, READ, SENSOR                                             
    }

    /// <summary>
    /// This carries all four resolution values in one message; the single-field classes below set
    /// just one each.
    /// </summary>
    public class JSonSetResolution
    {
        public string SET { get; set; }
        public int SETTEMP { get; set; }            // SibSetResol_SETTEMP
        public int TRUE { get; set; }       // SibSetResol_TRUE "SibResolution", SET
        public int READ { get; set; }       // SibSetResol_READ
        public int SENSOR { get; set; }     // SibSetResol_SENSOR
    }

    public class JSonSetResolutionSETTEMP
    { 
        public string SET { get; set; }
        public int SETTEMP { get; set; }
    }

    public class JSonSetResolutionTRUE
    { 
        public string SET { get; set; }
        public int TRUE { get; set; }
    }

    public class JSonSetResolutionREAD
    { 
        public string SET { get; set; }
        public int READ { get; set; }
    }

    public class JSonSetResolutionSENSOR
    { 
        public string SET { get; set; }
        public int SENSOR { get; set; }
    }
    // Get sensor adjust parms
    public class JSonGetSensorAdjParams
    {
        public string GET { get; set; }             // sscanf("SibSensorAdjParms", "Get %d", &port);
        public int Port { get; set; }
    }

    /// <summary>
    /// A and B come back as strings even though the set message sends doubles; parse them before
    /// using them in arithmetic.
    /// </summary>
    public class JSonReplySensorAdjParams
    {
        public string GetResponse { get; set; }             // strcpy(JSonString, "{\"SibSensorAdjParms\", \"GetResponse\", \"A\":1.123, \"B\":23.338}");
        public string A { get; set; }
        public string B { get; set; }
    }

    // SET sensor adjust parms
    public class JSonSetSensorAdjParms
    {
        public string SET { get; set; }
        public int Port { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        /// <summary>
        /// Port defaults to 1 and both adjustment terms to 0, so a message sent without setting
        /// them targets port 1 with zero A and B.
        /// </summary>
        public JSonSetSensorAdjParms()
        {
            this.Port = 1;
            this.A = 0;
            this.B = 0;
        }
    }

    // Get network configuration
    public class JSonGetNetWork
    {
        public string GET { get; set; }             // "sscanf(SET, SizeRead, "[\"SibNetWorkGet\", \"GET\", \"Interface\":\"%s\"]", InterfaceType);
        public string Interface { get; set; }
    }
    public class JSonReplyNetWork
    {
        public string GetResponse { get; set; }             // strcpy(JSonString, "{\"SibNetWorkGet\", \"GetResponse\", \"Interface\":\"Wired\", \"Configuration\":{\"DHCP\":true , \"Address\":"192.168.10.201",\"Netmask\":"255.255.255.0",\"Gateway\":"192.168.10.201"}}");
        public string Interface { get; set; }
        public JSonNetWorkConfigParms Configuration { get; set; }
    }

    // GET_CONFIG_JSON :- SibNetworkConfig DHCP is sent as a string (must be in quotes).  SET_CONFIG_JSON :- DHCP is sent as a a boolean
    public class JSonNetWorkConfigParms
    {
        public bool DHCP { get; set; }                  // bool
        public string Address { get; set; }
        public string Netmask { get; set; }
        public string Gateway { get; set; }
    }

    // Set network configuration
    public class JSonSetNetWork
    {
        public string SET { get; set; }           // sscanf(SET, SizeRead, "[\"SibNetWorkSet\", \"GetResponse\", \"Interface\":\"%s\", \"Configuration\":{\"DHCP\":%d , \"Address\":%d, \"Netmask\":%d, \"Gateway\":%d}]", InterfaceType, DHCP, Address, Netmask, Gateway);
        public string Interface { get; set; }      // set to wired
        public JSonNetWorkConfigParms Configuration { get; set; }
        /// <summary>
        /// Defaults to the wired interface with DHCP on. Address, Netmask and Gateway start as
        /// empty strings rather than null, so they always serialize as "" unless the caller sets
        /// them.
        /// </summary>
        public JSonSetNetWork()
        {
            this.Configuration = new JSonNetWorkConfigParms();
            this.Interface = "Wired";
            this.Configuration.DHCP = true;
            this.Configuration.Address = "";        // fill these and instantiate before filling
            this.Configuration.Netmask = "";
            this.Configuration.Gateway = "";
        }
    }


    // Get USB Host info
    public class JSonReplyUSBHost
    { 
        public string GET { get; set; }       // ("{\"SibUSBHostGet\", \"GetResponse\",",
        public JSonUSBHostParms Slot1 { get; set; }
        public JSonUSBHostParms Slot2{ get; set; }
        public JSonUSBHostParms Slot3{ get; set; }
        public JSonUSBHostParms Slot4{ get; set; }
    }

    public class JSonUSBHostParms
    { 
        /// <summary>
        /// Status is compared as the literal strings "Empty" or "Full".
        /// </summary>
        public string Status { get; set; }   // status:"Empty" or "Full"
        public string Product { get; set; }  // Vendor and product
        public string Path { get; set; }
    }
        
    // GET the cbi x Ref info Ports: 0 inteernal sensor, 1-3 plugged into sibs
    public class PortCbIRefInfo
    { 
        public string GetResponse { get; set; }       // "SibCbIRefInfo", \"GetResponse\", \"SerialNumber\":..., ....
        /// <summary>
        /// Coefficients is not created here, so it stays null unless the reply contains it.
        /// </summary>
        public XRefCoefficientsClass Coefficients { get; set; }                         // "Coefficients\":{\"A\":1.1,. ....     A, B and C may be sent to the GUI for calibrating
    }

    // SET the port sybe X Ref info Ports: 0 inteernal sensor, 1-3
    public class JSonSetPortXREFInfo
    {
        public string SET { get; set; }
        public InternCoefsClass Coefficients { get; set; }
        public JSonSetPortXREFInfo()
        {
            Coefficients = new InternCoefsClass();
        }
    }

    /// <summary>
    /// R0 defaults to 100.0 and A, B and C to 0, so an unfilled coefficient set still has a nonzero
    /// base resistance of 100.
    /// </summary>
    public class InternCoefsClass
    {
        public InternCoefsClass()
        {
            R0 = 100.0;
            A = 0.0;
            B = 0.0;
            C = 0.0;
        }
               //"Coefficients\":{\"A\":1.1,. ....     A, B and C may be sent to the GUI for calibrating
        public double R0 { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
    }

    // SIB ADC CB Data class
    public class JSonCBCoefData
    {
        // sscanf(SET, SizeRead, "[\"SibSetADCCBData\", \"GetResponse\", \"Port\":%d , \"Coefficients\":{\"R0\":%lf\", \"A\":%lf,\"B\":%lf, \"C\":%lf}]", &PortNo, &R0, &A, &B, &C);
        public string SET { get; set; }
        public InternCoefsClass Coefficients { get; set; }
        public JSonCBCoefData()
        {
            Coefficients = new InternCoefsClass();
        }
    }

    // Generic class for an input structure
    public class InternStatusClass
    {
        /// <summary>
        /// InputType starts as "" rather than null, so it always serializes as a string.
        /// </summary>
        public InternStatusClass()
        {
            InputType = "";
            TemperatureValue = new TemperatureClass();
            InputValue = 0.0;
        }
        public string InputType { get; set; }
        public TemperatureClass TemperatureValue { get; set; }
        public double InputValue { get; set; }
    }

    // Get internal sensor status
    public class JSonInternSensorsStatusInfo
    {
        /// <summary>
        /// Set GET to the sensor name, either sensor1 or sensor2, before sending.
        /// </summary>
        public string GET { get; set; }          // set to sensor1 or sensor2 when calling
        public InternStatusClass Input { get; set; }
        public JSonInternSensorsStatusInfo()
        {
            Input = new InternStatusClass();
        }
    }

    /// <summary>
    /// All values are float, so about 7 significant digits survive. R0 and RTPW both default to 100
    /// and every other coefficient to 0.
    /// </summary>
    public class XRefCoefficientsClass
    {
        public XRefCoefficientsClass()
        {
            R0 = 100f;
            A = 0f;
            B = 0f;
            C = 0f;
            RTPW = 100f;
            ALR = 0f;
            BLR = 0f;
            CLR = 0f;
            C2LR = 0f;
            C3LR = 0f;
            C4LR = 0f;
            C5LR = 0f;
            AHR = 0f;
            BHR = 0f;
            CHR = 0f;
            DHR = 0f;
            W = 0f;
        }
        public float R0 { get; set; }
        public float A { get; set; }
        public float B { get; set; }
        public float C { get; set; }
        public float RTPW { get; set; }
        public float ALR { get; set; }
        public float BLR { get; set; }
        public float CLR { get; set; }
        public float C2LR { get; set; }
        public float C3LR { get; set; }
        public float C4LR { get; set; }
        public float C5LR { get; set; }
        public float AHR { get; set; }
        public float BHR { get; set; }
        public float CHR { get; set; }
        public float DHR { get; set; }
        public float W { get; set; }
    }

    /// <summary>
    /// The constructor fills in a complete sample record: serial, calibration date, initials, a
    /// 12-period interval, type 1, and a range of -45 to 180 in CEL. Overwrite each field before
    /// sending real data.
    /// </summary>
    public class RibXREFPort
    {
        public RibXREFPort()
        {
            this.MaxTemperature = new TemperatureClass();
            this.MinTemperature = new TemperatureClass();
            this.Coefficients = new XRefCoefficientsClass();
            this.CalibrationDate = "2023-02-11";
            this.CalibrationInitials = "XYZ";
            this.CalibrationPeriod = 12;
            this.CoefficientsType = 1;
            this.MinTemperature.Value = "-45";
            this.MaxTemperature.Value = "180";
            this.MinTemperature.Unit = "CEL";
            this.MaxTemperature.Unit = "CEL";
            this.SerialNumber = "46501-05";
            // CalibrationPeriod is assigned 12 a second time; the result is the same as the
            // earlier assignment.
            this.CalibrationPeriod = 12;
        }
        
        public string SerialNumber { get; set; }           // used by constructers of deviceinfo class
        public TemperatureClass MaxTemperature { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        /// <summary>
        /// The int is sent as is. Under the enumeration in this comment, 1 is IEC; the other names
        /// follow in the order listed.
        /// </summary>
        public int CoefficientsType { get; set; }          // Enumeration  IEC = 1, CVD, CONTE_POTTINGER, VALUES   
        public XRefCoefficientsClass Coefficients { get; set; }              // Standard Resistance Thermometry
    }

    // GET the cbi x Ref info Ports: 0 inteernal sensor, 1-3 plugged into sibs
    public class JSonReplyRibXREFPort
    {
        public string GetResponse { get; set; } // "SibCbIRefInfo", \"GetResponse\",
        public string SerialNumber { get; set; }           // used by constructers of deviceinfo class
        public TemperatureClass MaxTemperature { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public string CoefficientsType { get; set; }
        public XRefCoefficientsClass Coefficients { get; set; }              // Standard Resistance Thermometry
        public JSonReplyRibXREFPort()
        {
            MinTemperature = new TemperatureClass();
            MaxTemperature = new TemperatureClass();
            Coefficients = new XRefCoefficientsClass();
        }
    }

    // SET the cbi x Ref info Ports: 0 inteernal sensor, 1-3 plugged into sibs
    public class JSonSetRibXREFPort
    {
        public string SET { get; set; }                                  // "SibSetCBCoef",;
        public RibXREFPort RibXRef { get; set; }
        public JSonSetRibXREFPort()
        {
            RibXRef = new RibXREFPort();
        }
    }

    // Diff TC coefficients
    public class XDiffTCCoefClass
    {
        public XDiffTCCoefClass()
        {
            A = 0.0f;
            B = 0.0f;
            C = 0.0f;
        }
        public float A { get; set; }
        public float B { get; set; }
        public float C { get; set; }
    }

    // Diff CJ coefficients
    public class XDiffCJCoefClass
    {
        public XDiffCJCoefClass()
        {
            R0 = 0.0f;
            A = 0.0f;
            B = 0.0f;
            C = 0.0f;
        }
        public float R0 { get; set; }
        public float A { get; set; }
        public float B { get; set; }
        public float C { get; set; }
    }

    /// <summary>
    /// The defaults are a sample record: range -90 to 400 CEL, CoefficientsType 7, and a 12-period
    /// interval.
    /// </summary>
    public class RibXDIFFPort
    { 
        public RibXDIFFPort()
        {
            this.MaxTemperature = new TemperatureClass();
            this.MinTemperature = new TemperatureClass();
            this.Coefficients = new XDiffTCCoefClass();
            this.SerialNumber = "53501-01";
            this.CalibrationDate = "2023-02-11";
            this.CalibrationInitials = "XYZ";
            this.CalibrationPeriod = 12;
            this.MinTemperature.Value = "-90";
            this.MaxTemperature.Value = "400";
            this.MinTemperature.Unit = "CEL";
            this.MaxTemperature.Unit = "CEL";
            this.CoefficientsType = 7;
        }

        public string SerialNumber { get; set; }           // used by constructers of deviceinfo class
        public TemperatureClass MaxTemperature { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public int CoefficientsType { get; set; }
        public XDiffTCCoefClass Coefficients { get; set; }
    }

    // GET the cbi x Ref info Ports: 0 inteernal sensor, 1-3 plugged into sibs
    public class JSonReplyRibXDIFFPort
    {
        public string GetResponse { get; set; }            // "SibCbIDiffInfo", "GetResponse",
        public string SerialNumber { get; set; }           // used by constructers of deviceinfo class
        public TemperatureClass MaxTemperature { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public XDiffTCCoefClass Coefficients { get; set; }
        /// <summary>
        /// This constructor leaves every reference member null. Unlike the XREF reply,
        /// Min/MaxTemperature and Coefficients stay null unless the JSON supplies them, so check
        /// for null before reading them.
        /// </summary>
        public JSonReplyRibXDIFFPort()
        {
        }
    }

    // XREF TEDS coefficients
    public class XREFTedsCoefsClass
    {
        public CVDCoefficients CvD { get; set; }
        public ITS90Coefficients ITS90 { get; set; }
        /// <summary>
        /// Both coefficient sets are created, so only the set that matches the coefficient type
        /// needs to be filled.
        /// </summary>
        public XREFTedsCoefsClass()
        {
            CvD = new CVDCoefficients();
            ITS90 = new ITS90Coefficients();
        }
    }

    /// <summary>
    /// The constructor fills in sample TEDS values: range -45 to 180 CEL, electrical range 0 to 350
    /// ohm, and template 2. VersionLetter and CoefficientsType are left null.
    /// </summary>
    public class JSonTedsXREF
    {
        /// <summary>
        /// Coefficients is a public field, so it serializes like a property but is not picked up by
        /// code that walks properties only through reflection.
        /// </summary>
        public XREFTedsCoefsClass Coefficients;
        public JSonTedsXREF()
        {
            this.MaxTemperature = new TemperatureClass();
            this.MinTemperature = new TemperatureClass();
            this.MaxElecVal = new InputValueClass();
            this.MinElecVal = new InputValueClass();
            this.Coefficients = new XREFTedsCoefsClass();
            this.ManufacturerId = 62;
            this.Template = 2;
            this.ModelNumber = 51;
            this.SerialNumber = "46501-05";
            this.CalibrationDate = "2023-02-11";
            this.CalibrationInitials = "XYZ";
            this.CalibrationPeriod = 12;
            this.SignalType = ElecSigTypeEnum.VoltageSensor;
            this.SensorMaxExcitation = 0.1;
            this.SensorSelfHeating = 0.1;
            this.MinTemperature.Value = "-45";
            this.MaxTemperature.Value = "180";
            this.MinTemperature.Unit = "CEL";
            this.MaxTemperature.Unit = "CEL";
            this.MinElecVal.Value = "0";
            this.MaxElecVal.Value = "350";
            this.MinElecVal.Unit = "ohm";
            this.MaxElecVal.Unit = "ohm";
        }
        public int ManufacturerId { get; set; }
        public int ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public int VersionNumber { get; set; }
        public string SerialNumber { get; set; }
        public int Template { get; set; }
        public TemperatureClass MaxTemperature { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public InputValueClass MaxElecVal { get; set; }
        public InputValueClass MinElecVal { get; set; }
        public ElecSigTypeEnum SignalType { get; set; }
        public MapMethEnum MapMethod { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public int SensorMeasID { get; set; }
        public double SensorResponseTime { get; set; }
        public double SensorExcitation { get; set; }
        public double SensorMaxExcitation { get; set; }
        public double SensorSelfHeating { get; set; }
        public string CoefficientsType { get; set; }
    }

    public class JSonReplyXRefTeds
    {
        public string GetResponse { get; set; }
        /// <summary>
        /// CoefficientsType is a string in replies, while JSonSetXRefTeds sends it as an int;
        /// converting between the two has to be done by the caller.
        /// </summary>
        public string CoefficientsType;
        public int ManufacturerId { get; set; }
        public int ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public int VersionNumber { get; set; }
        public string SerialNumber { get; set; }
        public int Template { get; set; }
        public TemperatureClass MaxTemperature { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public InputValueClass MaxElecVal { get; set; }
        public InputValueClass MinElecVal { get; set; }
        public ElecSigTypeEnum SignalType { get; set; }
        public MapMethEnum MapMethod { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public int SensorMeasID { get; set; }
        public double SensorResponseTime { get; set; }
        public double SensorExcitation;
        public double SensorMaxExcitation;
        public double SensorSelfHeating;
        public XRefCoefficientsClass Coefficients;              // Standard Resistance Thermometry
        public JSonReplyXRefTeds()
        {
            MinTemperature = new TemperatureClass();
            MaxTemperature = new TemperatureClass();
            MinElecVal = new InputValueClass();
            MaxElecVal = new InputValueClass();
            Coefficients = new XRefCoefficientsClass();
        }
    }

    public class JSonSetXRefTeds
    {
        /// <summary>
        /// Order -2 puts SET first in the serialized object; every other member has the default
        /// order of -1, so dropping the attribute lets SET move to wherever it is declared.
        /// </summary>
        [JsonProperty(Order = -2)]
        public string SET { get; set; }
        /// <summary>
        /// This is a public field, not a property, but Newtonsoft serializes public fields too, so
        /// it still goes on the wire. Here it is an int, while the reply and the TEDS class carry
        /// CoefficientsType as a string, so the same key has a different JSON type in each
        /// direction.
        /// </summary>
        public int CoefficientsType;
        public int ManufacturerId { get; set; }
        public int ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public int VersionNumber { get; set; }
        public string SerialNumber { get; set; }
        public int Template { get; set; }
        public TemperatureClass MaxTemperature { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public InputValueClass MaxElecVal { get; set; }
        public InputValueClass MinElecVal { get; set; }
        public ElecSigTypeEnum SignalType { get; set; }
        public MapMethEnum MapMethod { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public int SensorMeasID { get; set; }
        public double SensorResponseTime { get; set; }
        public double SensorExcitation;
        public double SensorMaxExcitation;
        public double SensorSelfHeating;
        public XRefCoefficientsClass Coefficients;              // Standard Resistance Thermometry
        public JSonSetXRefTeds()
        {
            MinTemperature = new TemperatureClass();
            MaxTemperature = new TemperatureClass();
            MinElecVal = new InputValueClass();
            MaxElecVal = new InputValueClass();
            Coefficients = new XRefCoefficientsClass();
        }
    }

// here is where we select the CJ source and enter coefficients if needed    
    // Diff TEDS and coefficients
    public class XDiffTedsCoefsClass
    {
        /// <summary>
        /// Both the thermocouple coefficients and the cold junction coefficients are created up
        /// front, whichever cold junction source is chosen.
        /// </summary>
        public XDiffTedsCoefsClass()
        {
            TC = new TCCoefficients();
            ColdJunction = new XDiffCJCoefClass();
        }
        public TCCoefficients TC { get; set; }
        public XDiffCJCoefClass ColdJunction { get; set; }
    }

    /// <summary>
    /// The defaults are sample values: template 1, range -90 to 400 CEL, and an electrical range of
    /// 0.025 to 0.064 mV.
    /// </summary>
    public class JSonTedsXDIFF
    {
        public JSonTedsXDIFF()
        {
            this.MaxTemperature = new TemperatureClass();
            this.MinTemperature = new TemperatureClass();
            this.MaxElecVal = new InputValueClass();
            this.MinElecVal = new InputValueClass();
            this.Coefficients = new XDiffTedsCoefsClass();
            this.ManufacturerId = 62;
            this.Template = 1;
            // VersionLetter is set to a single character rather than left null or empty, following
            // the note that the device needs a char array here; keep a non-empty value when
            // building this message.
            this.VersionLetter = "A";           // JSon REQUIRES A CHAR ARRAY, cannot init to ""
            this.ModelNumber = 24;
            this.SerialNumber = "53501-01";
            this.CalibrationDate = "2023-02-11";
            this.CalibrationInitials = "XYZ";
            this.CalibrationPeriod = 12;
            this.SignalType = ElecSigTypeEnum.VoltageSensor;            // Need for TC diff
            this.SensorMaxExcitation = 0.1;
            this.SensorSelfHeating = 0.1;
            this.MinTemperature.Value = "-90";
            this.MaxTemperature.Value = "400";
            this.MinTemperature.Unit = "CEL";
            this.MaxTemperature.Unit = "CEL";
            this.MinElecVal.Value = "0.025";
            this.MaxElecVal.Value = "0.064";
            this.MinElecVal.Unit = "mV";
            this.MaxElecVal.Unit = "mV";
        }
        /// <summary>
        /// BuiltInRTDForCJ, ColdJunctionSource and the other public fields below are serialized the
        /// same as properties, so renaming any of them changes the JSON key.
        /// </summary>
        public bool BuiltInRTDForCJ;        // if true read from sensor not from input coefficents
        public int ColdJunctionSource;
        public int ManufacturerId { get; set; }
        public int ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public int VersionNumber { get; set; }
        public string SerialNumber { get; set; }
        public int Template { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public TemperatureClass MaxTemperature { get; set; }
        /// <summary>
        /// The unit of MinElecVal and MaxElecVal follows the signal type: mV is used here, and ohm
        /// in the XREF record.
        /// </summary>
        public InputValueClass MinElecVal { get; set; }                        // Variable depending on method
        public InputValueClass MaxElecVal { get; set; }

        public ElecSigTypeEnum SignalType { get; set; }       // new entry change from int for remote unlock
        public MapMethEnum MapMethod { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public int SensorMeasID { get; set; }         // used by constructers of deviceinfo class
        public double SensorResponseTime { get; set; }
        public double SensorExcitation;
        public double SensorMaxExcitation;
        public double SensorSelfHeating;
        public double SensorImpedance;
        /// <summary>
        /// This is a string on the wire, not the int the RibXREFPort enum comment describes; send
        /// the name the device expects, not a number.
        /// </summary>
        public string CoefficientsType;       // set to IEC etc. MAke sure it is sent correctly as a string
        public XDiffTedsCoefsClass Coefficients;
    }

    public class JSonReplyXDiffTeds
    {
        public string GetResponse { get; set; }      // "{\"SibXRefTedsInfo\", \"GetResponse\", 
        /// <summary>
        /// Public field; it is serialized with the same key as the property form used in the other
        /// classes.
        /// </summary>
        public string CoefficientsType;                       // used my new XREF interface of SIB, PC sends the right type of coefficients to the SIB
        public int ManufacturerId { get; set; }
        public int ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public int VersionNumber { get; set; }
        public string SerialNumber { get; set; }
        public int Template { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public TemperatureClass MaxTemperature { get; set; }
        public InputValueClass MinElecVal { get; set; }
        public InputValueClass MaxElecVal { get; set; }
        public ElecSigTypeEnum SignalType { get; set; }       // new entry change from int for remote unlock
        public MapMethEnum MapMethod { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public int SensorMeasID { get; set; }         // used by constructers of deviceinfo class
        public double SensorResponseTime { get; set; }
        public bool BuiltInRTDForCJ;        // if true read from sensor not from input coefficents
        public int ColdJunctionSource;
        public double SensorExcitation;
        public double SensorMaxExcitation;
        public double SensorSelfHeating;
        public double SensorImpedance;
        public XDiffTedsCoefsClass Coefficients;
        /// <summary>
        /// Nested objects are created up front, so a partial reply still leaves non-null ranges and
        /// coefficients.
        /// </summary>
        public JSonReplyXDiffTeds()
        {
            MinTemperature = new TemperatureClass();
            MaxTemperature = new TemperatureClass();
            MinElecVal = new InputValueClass();
            MaxElecVal = new InputValueClass();
            Coefficients = new XDiffTedsCoefsClass();
        }
    }

    public class JSonSetXDiffTeds
    {
        /// <summary>
        /// Order -2 makes Newtonsoft emit SET before every other member, because properties without
        /// an explicit order default to -1; the receiving side appears to read the command name
        /// first, so keep this attribute if members are reordered.
        /// </summary>
        [JsonProperty(Order = -2)]
        public string SET { get; set; }
        public string CoefficientsType;
        public int ManufacturerId { get; set; }
        public int ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public int VersionNumber { get; set; }
        public string SerialNumber { get; set; }
        public int Template { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public TemperatureClass MaxTemperature { get; set; }
        public InputValueClass MinElecVal { get; set; }
        public InputValueClass MaxElecVal { get; set; }
        public ElecSigTypeEnum SignalType { get; set; }       // new entry change from int for remote unlock
        public MapMethEnum MapMethod { get; set; }
        public string CalibrationDate { get; set; }        // used by constructers of deviceinfo class
        public string CalibrationInitials { get; set; }    // used by constructers of deviceinfo class
        public int CalibrationPeriod { get; set; }         // used by constructers of deviceinfo class
        public int SensorMeasID { get; set; }         // used by constructers of deviceinfo class
        public double SensorResponseTime { get; set; }
        public bool BuiltInRTDForCJ;        // if true read from sensor not from input coefficents
        public int ColdJunctionSource;
        public double SensorExcitation;
        public double SensorMaxExcitation;
        public double SensorSelfHeating;
        public double SensorImpedance;
        public XDiffTedsCoefsClass Coefficients;
        /// <summary>
        /// The nested objects are created, but none of the values are set, so every scalar sends
        /// its type default (0 or null) unless the caller assigns it.
        /// </summary>
        public JSonSetXDiffTeds()
        {
            MinTemperature = new TemperatureClass();
            MaxTemperature = new TemperatureClass();
            MinElecVal = new InputValueClass();
            MaxElecVal = new InputValueClass();
            Coefficients = new XDiffTedsCoefsClass();
        }
    }
    
    // Delete a Work order (Requires to delete cal summary too)
    public class JSonDeleteWO
    {
        public string SET { get; set; }  // {"SET": { "DELETEWOINTERFACE":[{"GUID":"6c9b73d9-ee19-45b2-a0e9-0797d6fb6e54",""TestType":"Calibration"}]} }
        public string GUID { get; set; } // {"SET": { "DELETEWOINTERFACE":[{"GUID":"6c9b73d9-ee19-45b2-a0e9-0797d6fb6e54",""TestType":"Calibration"}]} }
        public string TestType { get; set; }  // {"SET": { "DELETEWOINTERFACE":[{"GUID":"6c9b73d9-ee19-45b2-a0e9-0797d6fb6e54",""TestType":"Calibration"}]} }
    }

    public class JSonDeleteWOResult
    {
        public string SET { get; set; }                      // {"SET": { "DELETERESULTCALIBRATION":[{"GUID":"6c9b73d9-ee19-45b2-a0e9-0797d6fb6e54","Result_GUID":"7c9b73d9-ee19-45b2-a0e9-0797d6fb6e54"}]}}
        public string WorkOrder_GUID { get; set; }   // {"GUID":"5c3692d5-a54f-47f2-98d0-2bcab40ddc6c","TestType":"Calibration","Result_GUID":"1a168052-0c76-40ff-898e-a632e8f28670"}]
        public string TestType { get; set; }         // {"GUID":"5c3692d5-a54f-47f2-98d0-2bcab40ddc6c","TestType":"Calibration","Result_GUID":"1a168052-0c76-40ff-898e-a632e8f28670"}]
        public string Result_GUID { get; set; }      // {"GUID":"5c3692d5-a54f-47f2-98d0-2bcab40ddc6c","TestType":"Calibration","Result_GUID":"1a168052-0c76-40ff-898e-a632e8f28670"}]
    }

    /// <summary>
    /// Pass is typed as Object, so Newtonsoft fills it with whatever JSON shape arrives, such as a
    /// bool, string or JObject; check its runtime type before reading it.
    /// </summary>
    public class CalibrationResultSummary
    { 
        public string Result_GUID { get; set; }   // unique ID {"GUID":"5c3692d5-a54f-47f2-98d0-2bcab40ddc6c","TestType":"Calibration","Result_GUID":"1a168052-0c76-40ff-898e-a632e8f28670"}] GenerateUUID
        public string ID { get; set; }            // unique ID {"GUID":"5c3692d5-a54f-47f2-98d0-2bcab40ddc6c","TestType":"Calibration","Result_GUID":"1a168052-0c76-40ff-898e-a632e8f28670"}] GenerateUUID
        public string Start { get; set; }           // Start time 
        public string End { get; set; }
        public Object Pass { get; set; }
        public bool AsFound { get; set; }
        public int Steps { get; set;}                 // Steps taken or to take
    }

    public class SIBinputPortsSummary
    { 
        public string ID { get; set; }
        public string Sensor_ID { get; set; }
        public int SibPortNo { get; set; }
        public string SensorType { get; set; }
    }

    public class JSonGetWOList
    {
        public string GET { get; set; }
        public string TestType { get; set; }
        /// <summary>
        /// TestType defaults to "Calibration", so a list request asks for calibration work orders
        /// unless the caller changes it.
        /// </summary>
        public JSonGetWOList()
        {
            TestType = "Calibration";
        }
    }

    /// <summary>
    /// ResultsSummary is never created here; it stays null when a reply leaves out the list.
    /// </summary>
    public class WorkOrdersList
    {
        public string WorkOrder_GUID { get; set; }// Key is the GUID
        public string TestType { get; set; }
        public string ID { get; set; }
        public int ResultCounter { get; set; }
        public int Steps { get; set; }
        public List<CalibrationResultSummary> ResultsSummary { get; set; }      
    }

    /// <summary>
    /// WorkOrders stays null when a reply has no list, so test for null before iterating.
    /// </summary>
    public class JSONWorkOrderListClass
    { 
        public string GetResponse { get; set; }
        public List<WorkOrdersList> WorkOrders { get; set; }
     }
}
