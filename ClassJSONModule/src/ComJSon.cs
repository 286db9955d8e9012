using System;
using System.IO.Ports;
using System.Linq;

using Newtonsoft.Json;

namespace ClassJSONModule
{
    #region Exception classes

    /// <summary>
    /// Class JsonCommunicationManager Exception type.
    /// Has a public field returnCode for retrieving following codes
    /// </summary>
    /// <see cref="returnCodes"/>
    public class JsonCommunicationManagerException : Exception
    {
        /// <summary>
        /// Backing field for returnCode, and the only state these exceptions add.
        /// </summary>
        private returnCodes retCode;

        /// <summary>
        /// Get or Set the returnCode from the UUT communication.
        /// </summary>
        public returnCodes returnCode
        {
            get { return retCode; }
            set { retCode = value; }
        }

        /// <summary>
        /// Constructor used for creating the JsonCommunicationManagerException with a returnCode only
        /// </summary>
        /// <param name="retCode">return code that caused the exception</param>
        public JsonCommunicationManagerException(returnCodes retCode)
        {
            // No message is given, so Message falls back to the default text of Exception.
            this.returnCode = retCode;
        }

        /// <summary>
        /// Constructor used for creating a JsonCommunicationManagerException with a returnCode and a description
        /// </summary>
        /// <param name="retCode">return code that caused the exception</param>
        /// <param name="description">description of the returncode</param>
        public JsonCommunicationManagerException(returnCodes retCode, string description)
            : base(description)
        {
            // The description becomes Exception.Message.
            this.returnCode = retCode;
        }
    }

    /// <summary>
    /// Occurs when a serious unrecoverable error occur, contact support
    /// </summary>
    public class AppErrException : JsonCommunicationManagerException
    {
        /// <summary>
        /// AppErrException including reason.
        /// </summary>
        /// <param name="strReason"></param>
        public AppErrException(string strReason)
            : base(returnCodes.eAppError,
                   "!!! Critical error. " + strReason)
        {
        }
    }

    /// <summary>
    /// Occurs when trying to send a request with invalid telegram parameters
    /// </summary>
    public class InvalidTelegramParametersException : JsonCommunicationManagerException
    {
        /// <summary>
        /// Carries only the return code, with no message text. The subclasses below follow the same
        /// pattern.
        /// </summary>
        public InvalidTelegramParametersException()
            : base(returnCodes.eInvalidTelegramParameters)
        {
        }
    }

    /// <summary>
    /// Occurs when trying to send a data request with an invalid workorder
    /// </summary>
    public class InvalidWorkOrderException : JsonCommunicationManagerException
    {
        public InvalidWorkOrderException()
            : base(returnCodes.eInvalidWorkOrder)
        {
        }
    }

    /// <summary>
    /// Occures when the communication timeouts
    /// </summary>
    public class NoResponseFromDeviceException : JsonCommunicationManagerException
    {
        public NoResponseFromDeviceException()
            : base(returnCodes.eNoResponseFromDevice)
        {
        }
    }

    /// <summary>
    /// Occures if trying to do a request before initialize
    /// </summary>
    public class DeviceNotInitialisedException : JsonCommunicationManagerException
    {
        public DeviceNotInitialisedException()
            : base(returnCodes.eDeviceNotInitialised)
        {
        }
    }

    /// <summary>
    /// Already initialized 
    /// </summary>
    public class AlreadyInitializedException : JsonCommunicationManagerException
    {
        public AlreadyInitializedException()
            : base(returnCodes.eAlreadyInitialised)
        {
        }
    }

    /// <summary>
    /// Failed creating com port during initialize
    /// </summary>
    public class FailedCreatingComPortException : JsonCommunicationManagerException
    {
        public FailedCreatingComPortException()
            : base(returnCodes.eFailedCreatingComPort)
        {
        }
    }

    /// <summary>
    /// Config file for telegrams is not found. Specify the path in the constructor
    /// </summary>
    public class ConfigFileNotFoundException : JsonCommunicationManagerException
    {
        public ConfigFileNotFoundException()
            : base(returnCodes.eConfigFileNotFound)
        {
        }
    }

    /// <summary>
    /// Invalid response from device
    /// </summary>
    public class InvalidResponseException : JsonCommunicationManagerException
    {
        public InvalidResponseException()
            : base(returnCodes.eInvalidResponse)
        {
        }
    }

    /// <summary>
    /// Invalid telegram exception
    /// </summary>
    public class InvalidTelegramException : JsonCommunicationManagerException
    {
        public InvalidTelegramException()
            : base(returnCodes.eInvalidTelegram)
        {
        }
    }

    /// <summary>
    /// Parameter is empty exception
    /// </summary>
    public class EmptyParameterException : JsonCommunicationManagerException
    {
        public EmptyParameterException()
            : base(returnCodes.eEmptyParameters)
        {
        }
    }

    /// <summary>
    /// Provide valid int values from 1 and upwards
    /// </summary>
    public class InvalidTemperatureSteps : JsonCommunicationManagerException
    {
        public InvalidTemperatureSteps()
            : base(returnCodes.eInvalidTemperatureSteps)
        {
        }
    }

    /// <summary>
    /// Invlaid Protocol exception.
    /// </summary>
    public class InvalidProtocol : JsonCommunicationManagerException
    {
        public InvalidProtocol()
            : base(returnCodes.eInvalidProtocol)
        {
        }
    }

    /// <summary>
    /// Tel request that are not yet implemented exception.
    /// </summary>
    public class ToBeImplemented : JsonCommunicationManagerException
    {
        public ToBeImplemented()
            : base(returnCodes.eYetToBeImplemeneted)
        {
        }
    }
    #endregion
    #region TelegramParameterInfo class

    /// <summary>
    /// Telegram parameter info object used for the "Get All Parameters" request.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TelegramParameterInfo
    {
        /// <summary>
        /// The internal setters let only this assembly fill these fields. Outside callers see
        /// read-only properties.
        /// </summary>
        internal string m_ParamaterName;

        /// <summary>
        /// Name of the parameter
        /// </summary>
        public string Name
        {
            get { return m_ParamaterName; }
        }

        internal ushort m_ParameterLength;

        /// <summary>
        /// Length of the parameter
        /// </summary>
        public ushort Length
        {
            get { return m_ParameterLength; }
        }

        internal CalibratorDataTypes m_DataTypes;

        /// <summary>
        /// Datatype of the parameter see: <see cref="CalibratorDataTypes"/>
        /// </summary>
        public CalibratorDataTypes ParameterType
        {
            get { return m_DataTypes; }
        }

        internal AccessModifiers m_AccessMode;
        /// <summary>
        /// Read-only to consumers. The value is set through m_AccessMode inside the assembly.
        /// </summary>
        public AccessModifiers AccessMode
        {
            get { return m_AccessMode; }
        }
    }

    #endregion
    /// <summary>
    /// Identification data provided by the JSon protocol.
    /// See section 4.4.3.1 of the protocol document.
    /// </summary>     
    [System.Runtime.InteropServices.ComVisible(true)]
    public class JSonIdentify
    {
        /// <summary>
        /// The JSON property names match these names, so renaming a property breaks
        /// deserialization.
        /// </summary>
        public string GetResponse { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string SWVersion { get; set; }
        public string CBSWVersion { get; set; }
    }
    #region DeviceInfo class

    /// <summary>
    /// JSon get Device info data structure see section 4.4.3.2
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class JSONDeviceInfo
    {
        public string GetResponse { get; set; }
        public string SerialNumber { get; set; }
        public string ProtocolVersion { get; set; }
        public string SWVersion { get; set; }
        public string HWVersion { get; set; }
        public int ModelId { get; set; }
        public string Model { get; set; }
        public string ModelVariant { get; set; }
        public string CBSWVersion { get; set; }
        public string CBHWVersion { get; set; }
        public string RIBHWVersion { get; set; }
        public string SIBHWVersion { get; set; }
        public bool HasSilentMode { get; set; }
        public bool HasStirrer { get; set; }
        public bool HasFPSC { get; set; }
        public TemperatureClass FactoryMinSetTemperature { get; set; }
        public TemperatureClass FactoryMaxSetTemperature { get; set; }
        public TemperatureClass MinSetTemperature { get; set; }
        public TemperatureClass MaxSetTemperature { get; set; }
        public int MainsFrequency { get; set; }
        public bool MainsFrequencyAccepted { get; set; }
        public bool EnableReferenceInputBoardFailed { get; set; }
        public bool EnableSensorInputBoardFailed { get; set; }
        public bool IsReferenceInputBoardCalibrated { get; set; }
        public bool IsSensorInputBoardCalibrated { get; set; }
  
        /// <summary>
        /// Constructor Instantiate all var to empty strin
        /// </summary>
        public JSONDeviceInfo()
        {
            // Strings default to empty rather than null, so fields missing from a reply still read
            // as "".
            GetResponse = string.Empty;
            SerialNumber = string.Empty;
            ProtocolVersion = string.Empty;
            SWVersion = string.Empty;
            HWVersion = string.Empty;
            ModelId = 0;
            Model = string.Empty;
            ModelVariant = string.Empty;
            CBSWVersion = string.Empty;
            CBHWVersion = string.Empty;
            RIBHWVersion = string.Empty;
            SIBHWVersion = string.Empty;
            HasSilentMode = false;
            HasStirrer = false;
            HasFPSC = false;
            // Temperature objects are created up front so callers can read .Value without a null
            // check when the reply leaves them out.
            FactoryMinSetTemperature = new TemperatureClass();
            FactoryMaxSetTemperature = new TemperatureClass();
            MinSetTemperature = new TemperatureClass();
            MaxSetTemperature = new TemperatureClass();
            MainsFrequency = 0;
            MainsFrequencyAccepted = false;
            EnableReferenceInputBoardFailed = false;
            EnableSensorInputBoardFailed = false;
            IsReferenceInputBoardCalibrated = false;
            IsSensorInputBoardCalibrated = false;

        }
    }

    #endregion

    #region TEDS

    /// <summary>
    /// A TEDS describes a sensor connected to a sensor connector
    /// </summary>
    public class Teds
    {
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        public int ManufacturerId { get; set; }
        public int ModelNumber { get; set; }
        /// <summary>
        /// Either 'A' or 'B'
        /// </summary>
        public char VersionLetter { get; set; }
        public int VersionNumber { get; set; }
        public int SerialNumber { get; set; }
        public string SerialNumberExtendedRaw { get; set; }
        public string SerialNumberExtended
        {
            get
            {
                if (string.IsNullOrEmpty(SerialNumberExtendedRaw))
                {
                    return null;
                }
                // The raw text may carry padding from a fixed-length field. Only the text before
                // the first '\0' is returned. For example, "AB12\0\0" gives "AB12".
                int zeroIdx = SerialNumberExtendedRaw.IndexOf('\0');
                // The setter stores the raw value, so a stored '\0' tail stays in
                // SerialNumberExtendedRaw.
                return zeroIdx != -1 ? SerialNumberExtendedRaw.Substring(0, zeroIdx) : SerialNumberExtendedRaw;
            }
            set
            {
                SerialNumberExtendedRaw = value;
            }
        }
        public SensorTemplate Sensor { get; set; }

        public override string ToString()
        {
            return $"[ManufacturerId:{this.ManufacturerId}, " +
                $"ModelNumber:{this.ModelNumber}, " +
                $"Version:{this.VersionLetter} {this.VersionNumber}, " +
                $"SerialNumber:{this.SerialNumber}, " +
                $"SerialNumberExtended:{this.SerialNumberExtended}, " +
                $"Sensor:{this.Sensor}]";
        }
#pragma warning restore CS1591
    }

    /// <summary>
    /// Describs a sensor to which this template applies
    /// </summary>
    public abstract class SensorTemplate
    {
        /// <summary>
        /// All supported sensor types
        /// </summary>
#pragma warning disable CS1591
        public enum ElecSigTypeEnum
        {
            /// <summary>
            /// The numeric values are explicit, so keep them fixed if they are sent or stored as
            /// numbers.
            /// </summary>
            VoltageSensor = 0,
            CurrentSensor = 1,
            ResistanceSensor = 2,
            BridgeSensor = 3,
            LVDTSensor = 4,
            PotentiometricVoltageDividerSensor = 5,
            PulseSensor = 6,
            VoltageActuator = 7,
            CurrentActuator = 8,
            PulseActuator = 9,
        }
        /// <summary>
        /// All supported method of mapping the electric reponse to a physical value
        /// </summary>
        public enum MapMethEnum
        {
            /// <summary>
            /// Explicit values. Reordering the members would change the numbers they map to.
            /// </summary>
            Linear = 0,
            Inverse_m_xb = 1,
            Inverse_bm_x = 2,
            Inverse_x_bm = 3,
            Thermocouple = 4,
            Thermistor = 5,
            RTD = 6,
            Bridge = 7,
        }
#pragma warning restore CS1591

        public double MaxPhysVal { get; set; }
        public double MinPhysVal { get; set; }
        public ElecSigTypeEnum ElecSigType { get; set; }
        public double MinElecVal { get; set; }
        public double MaxElecVal { get; set; }
        public MapMethEnum MapMeth { get; set; }
        public double RespTime { get; set; }
        public DateTime CalDate { get; set; }
        public string CalInitials { get; set; }
        public int CalPeriod { get; set; }
        public int MeasID { get; set; }

        public override string ToString()
        {
            return $"[MaxPhysVal:{this.MaxPhysVal}, " +
                $"MinPhysVal:{this.MinPhysVal}, " +
                $"ElecSigType:{this.ElecSigType}, " +
                $"MinElecVal:{this.MinElecVal}, " +
                $"MaxElecVal:{this.MaxElecVal}, " +
                $"MapMeth:{this.MapMeth}, " +
                $"CalDate:{this.CalDate}, " +
                $"CalInitials:{this.CalInitials}, " +
                $"CalPeriod:{this.CalPeriod}, " +
                $"MeasID:{this.MeasID}]";
        }
    }

    /// <summary>
    /// A TEDS template applying to an external PRT
    /// </summary>
    public class SensorTemplateRtd : SensorTemplate
    {
        /// <summary>
        /// Coeficients to the polynom mapping the PRT resistance to a physical value
        /// </summary>
        public abstract class RtdCoef
        {
        }

        public class RtdCoefIts90 : RtdCoef
        {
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

            public override string ToString()
            {
                return $"[RTPW:{this.RTPW}, " +
                    $"ALR:{this.ALR}, " +
                    $"BLR:{this.BLR}, " +
                    $"CLR:{this.CLR}, " +
                    $"C2LR:{this.C2LR}, " +
                    $"C3LR:{this.C3LR}, " +
                    $"C4LR:{this.C4LR}, " +
                    $"C5LR:{this.C5LR}, " +
                    $"AHR:{this.AHR}, " +
                    $"BHR:{this.BHR}, " +
                    $"CHR:{this.CHR}, " +
                    $"DHR:{this.DHR}, " +
                    $"W:{this.W}]";
            }
        }

        public class RtdCoefCvD : RtdCoef
        {
            public float R0 { get; set; }
            public float A { get; set; }
            public float B { get; set; }
            public float C { get; set; }

            public override string ToString()
            {
                return $"R0: {this.R0}, "
                    + $"A: {this.A}, "
                    + $"B: {this.B}, "
                    + $"C:{this.C}";
            }
        }

        /// <summary>
        /// Coeficients to the polynom mapping the PRT resistance to a physical value
        /// </summary>
        public RtdCoef Coef { get; set; }
        public double ExciteAmplNom { get; set; }
        public double ExciteAmplMax { get; set; }
        public double SelfHeating { get; set; }

        public override string ToString()
        {
            return $"[Coef:{this.Coef}, " +
                $"RespTime:{this.RespTime}, " +
                $"ExciteAmplNom:{this.ExciteAmplNom}, " +
                $"ExciteAmplMax:{this.ExciteAmplMax}, " +
                $"SelfHeating:{this.SelfHeating}]";
        }

        /// <summary>
        /// An RTD template always starts as a resistance sensor with RTD mapping. Callers may still
        /// overwrite both.
        /// </summary>
        public SensorTemplateRtd()
        {
            this.ElecSigType = SensorTemplate.ElecSigTypeEnum.ResistanceSensor;
            this.MapMeth = SensorTemplate.MapMethEnum.RTD;
        }
    }

    /// <summary>
    /// A TEDS template applying to a  thermocouple
    /// </summary>
    public class SensorTemplateTc : SensorTemplate
    {
        /// <summary>
        /// The cyrivik specification decides thermocouple type offsets.
        /// </summary>
        public const TypeEnum FirstCyrivikExtendedType = TypeEnum.L;

        /// <summary>
        /// The values are explicit. FirstCyrivikExtendedType (L = 9) marks where types past
        /// NonStandard begin.
        /// </summary>
        public enum TypeEnum
        {
            B = 0,
            E = 1,
            J = 2,
            K = 3,
            N = 4,
            R = 5,
            S = 6,
            T = 7,
            NonStandard = 8,
            L = 9,
            U = 10,
            XK = 11,
            BP = 12,
            C = 13,
            CjcOnly = 14,
        }
        public TypeEnum Type { get; set; }
        public bool BuildInRtdForCjc { get; set; }

        public float RtdCoefR0 { get; set; }
        public float RtdCoefA { get; set; }
        public float RtdCoefB { get; set; }
        public float RtdCoefC { get; set; }

        public enum CJSourceEnum
        {
            CjcRequired = 0,
            Compensated = 1,
        }

        public CJSourceEnum CJSource { get; set; }
        
        /// <summary>
        /// Coeficients to the polynom mapping electric response to a physical value
        /// </summary>
        public float TcCoefA { get; set; }
        public float TcCoefB { get; set; }
        public float TcCoefC { get; set; }
        public double SensorImped { get; set; }

        public override string ToString()
        {
            return $"[Type:{this.Type}, " +
                $"BuildInRtdForCjc:{this.BuildInRtdForCjc}, " +
                $"RtdCoefR0:{this.RtdCoefR0}, " +
                $"RtdCoefA:{this.RtdCoefA}, " +
                $"RtdCoefB:{this.RtdCoefB}, " +
                $"RtdCoefC:{this.RtdCoefC}, " +
                $"CJSource:{this.CJSource}, " +
                $"TcCoefA:{this.TcCoefA}, " +
                $"TcCoefB:{this.TcCoefB}, " +
                $"TcCoefC:{this.TcCoefC}, " +
                $"SensorImped:{this.SensorImped}, " +
                $"RespTime:{this.RespTime}]";
        }

        /// <summary>
        /// A thermocouple template starts as a voltage sensor with thermocouple mapping.
        /// </summary>
        public SensorTemplateTc()
        {
            this.ElecSigType = SensorTemplate.ElecSigTypeEnum.VoltageSensor;
            this.MapMeth = SensorTemplate.MapMethEnum.Thermocouple;
        }
    }

    public class TCCoefficients
    {
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
#pragma warning restore CS1591

    }

    public class CVDCoefficients
    {
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        public double R0 { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
#pragma warning restore CS1591

    }

    public class ITS90Coefficients
    {
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        public double RTPW { get; set; }
        public double ALR { get; set; }
        public double BLR { get; set; }
        public double CLR { get; set; }
        public double C2LR { get; set; }
        public double C3LR { get; set; }
        public double C4LR { get; set; }
        public double C5LR { get; set; }
        public double AHR { get; set; }
        public double BHR { get; set; }
        public double CHR { get; set; }
        public double DHR { get; set; }
        public double W { get; set; }
#pragma warning restore CS1591

    }
    #endregion

    #region Input Class
    /// <summary>
    /// Json object for getting the Input of the Device under Test.
    /// </summary>
    public class InputValueClass
    {
        public InputValueClass(string val, string unit)
        {
            Value = val;
            Unit = unit;
        }

        public InputValueClass()
        {
            Value = "";
            Unit = "";
        }
        public string Value { get; set; }
        public string Unit { get; set; }
    }


    /// <summary>
    /// Inputclass 
    /// </summary>
    public class InputClass
    {
        public InputClass()
        {
            inputvalue = new InputValueClass();
            SwitchValue = new SwitchClass();
            TemperatureValue = new TemperatureClass();
        }

        /// <summary>
        /// Temperature Switch NoInput
        /// </summary>
        public string Inputtype { get; set; }
        public InputValueClass inputvalue { get; set; }
        public SwitchClass SwitchValue { get; set; }
        public TemperatureClass TemperatureValue { get; set; }
    }
    #endregion

    #region Temerature Class

    public class TemperatureClass
    {
        public string Value { get; set; }
        public string Unit { get; set; }

        public TemperatureClass(string val, string unit)
        {
            Value = val;
            Unit = unit;
        }

        public TemperatureClass()
        {
            // Value defaults to "0" and not "", so a temperature left out of a reply still reads
            // as a number.
            Value = "0";
            Unit = "";
        }
    }
    #endregion

    #region StatusStability class
    public class StabilityStatus
    {
        public StabilityStatus()
        {
            Tolerance = new TemperatureClass();
        }
        public TemperatureClass Tolerance { get; set; }
        public int RequiredSeconds { get; set; }
        public int Seconds { get; set; }
    }
    #endregion

    #region Get get Mode class
    public class JSonMode
    {
        public string GetResponse { get; set; }
        public string Mode { get; set; }

    }

    #endregion

    #region class LoggedOn

    /// <summary>
    /// Class LoggOn response from the temperature source
    /// </summary>
    public class LoggedOn
    {
        //Returned response
        public string GetResponse { get; set; }
        public bool IsLoggedOn { get; set; }
    }

    #endregion

    #region JSon Outgoing telegrams

    /// <summary>
    /// Class JSon Call::::::: sends keys etc... "KeyPress" : "Reset"
    /// </summary>
    public class JSonCall
    {
        public string CALL { get; set; }
    }

    public class JSonGet1
    {
        public string GET { get; set; }
    }

    /// <summary>
    /// General class for set 
    /// </summary>
    public class JSonSetMode
    {
        public string SET { get; set; }
        public string Mode { get; set; }
    }
    #endregion


    #region JSon Incomming Telegrams

    /// <summary>
    /// JSon class CallResponse response from the device from Call"JSon Class"
    /// </summary>
    public class JSonCallResponse
    {
        public string CallResponse { get; set; }
    }
    /// <summary>
    /// JSon class CallResponse response from the device from Set in general ::: SerialNumber = OK
    /// </summary>
    public class JSonSetResponse
    {
        public string SetResponse { get; set; }
    }
    /// <summary>
    /// Class JSon response from JSon Get class.
    /// </summary>
    public class JSonGetResponse
    {
        //Respond {"GetResponse" : "SetPoint", "SetTemperature" : { "Value" : "0.000", "Unit" : "degC"}}
        public string GetResponse { get; set; }
    }
    #endregion

    #region class JSonSerialNo & JSonSetSerialNo for setting and reading the serial number of the device
    /// <summary>
    /// Setting and reading serial number.
    /// see section 4.4.7.3 SerialNumber
    /// This section covers SERIALNUMBER
    /// </summary>
    public class JSonSerialNo
    {
        public string GetResponse { get; set; }
        public string SerialNumber { get; set; }
    }

    public class JSonSetSerialNo
    {
        public string SET { get; set; }
        public string SerialNumber { get; set; }
    }
    #endregion class SerialNo

    #region class JSonSetUnit & JSonGetUnit
    /// <summary>
    /// Setting and reading Unit temerature.
    /// see section 4.4.7.3 TemperatureUnit
    /// This section covers TEMPERATUREUNIT
    /// </summary>
    public class JSonSetTempUnit
    {
        public string SET { get; set; }
        public string Unit { get; set; }
    }


    public class JSonGetTempUnit
    {
        public string GetResponse { get; set; }
        /// <summary>
        /// The lowercase "unit" must match the reply's key as Newtonsoft binds it. It differs from
        /// Unit in JSonSetTempUnit.
        /// </summary>
        public string unit { get; set; }
    }
    #endregion class JSonGetSetUnit & JSonSetSetUnit

    #region class JSonSetTemp & JSonGetSetTemp
    /// <summary>
    /// Setting and getting temperatrue setpoint.
    /// see section 4.4.7.7 Temperature
    /// This section covers TEMPSETPOINT
    /// </summary>
    public class JSonSetTemp
    {
        //Set {302}[2]{"SET" : "SetPoint", "Value" : "-50.0000000000"}
        public string SET { get; set; }
        public TemperatureClass SetTemperature { get; set; }
        public JSonSetTemp()
        {
            SetTemperature = new TemperatureClass();
        }
    }



    public class JSonGetSetTemp
    {
        //Wait JSon get: {"GETResponse" : "SetPoint", "SetTemperature" : { "Value" : "0.000", "Unit" : "degC"}}
        public string GetResponse { get; set; }
        /// <summary>
        /// Pre-built, so a reply without SetTemperature leaves Value "0" instead of null.
        /// </summary>
        public TemperatureClass SetTemperature { get; set; }
        public JSonGetSetTemp()
        {
            SetTemperature = new TemperatureClass();
        }
    }
    #endregion class JSonSetTemp & JSonGetTemp

    #region JSonSetUseExtRef & JSonGetUseExtRef
    /// <summary>
    /// Java Script class for Setting use of External Reference.  Object : UseExtRef - Bool
    /// </summary>
    public class JSonSetUseExtRef
    {
        //Set{302}[2]{"SET" : "useExternalReferenceSensor", "Value" : false}
        public string SET { get; set; }
        public bool UseExternalReferenceSensor { get; set; }
    }



    public class JSonGetUseExtRef
    {
        public string GetResponse { get; set; }
        public bool UseExternalReferenceSensor { get; set; }

    }

    #endregion class JSonSetUseExtRef JSonGetUseExtRef

    #region EnableSetFollowsXREF & JSonGetEnableSFT
    /// <summary>
    /// Set and read the function where Setpoint track the Xref - External Reference 
    /// </summary>
    public class JSonSetEnableSFT
    {
        //Set{302}[2]{"SET" : "EnableSetFollowsXREF", "Value" : false}
        public string SET { get; set; }
        public bool EnableSetFollowsXREF { get; set; }
    }

    public class JSonGetEnableSFT
    {
        public string GetResponse { get; set; }
        public bool EnableSetFollowsXREF { get; set; }
    }
    #endregion JSonSetEnableSFT & JSonGetEnableSFT

    #region SlopeRate

    /// <summary>
    /// Setting slope rate for stepping and slewing
    /// see section 4.4.7.12
    /// This section covers SETSLOPERATE
    /// </summary>
    public class JSonSetSlope
    {
        //"SET" : "SlopeRate", "Value" : { "Value" : "1.000", "Unit" : "C/s"}}
        public string SET { get; set; }
        public TemperatureClass SlopeRate { get; set; }
        public bool MaxSpeed { get; set; }
        public JSonSetSlope()
        {
            SlopeRate = new TemperatureClass();
        }
    }


    public class JSonGetSlope
    {
        public string GetResponse { get; set; }
        public TemperatureClass SlopeRate { get; set; }
        public bool MaxSpeed { get; set; }
        public JSonGetSlope()
        {
            SlopeRate = new TemperatureClass();
        }
    }
    #endregion class JSonSetEnableXDiffn & JSonGetEnableXDiff

    #region EnableSetFollowsXDIFF
    /// <summary>
    /// Enable Set Follows XDiff true/false
    /// see section For the CTD9100,
    /// this section covers SETFOLLOWSXDIFF
    /// </summary>
    public class JSonSetEnableXDiff
    {
        public string SET { get; set; }
        public bool EnableSetFollowsXDIFF { get; set; }
    }
    public class JSonGetEnableXDiff
    {
        public string GetResponse { get; set; }
        public bool EnableSetFollowsXDIFF { get; set; }
    }

    #endregion class JSonSetEnableXDiff & JSonGetEnableXDiff

    #region XRefConvertToTemperature functions

    /// <summary>
    /// JSon get/set XRefToTemperature
    /// </summary>
    public class JSonSetXRefCnvrtToTemp
    {
        public string SET { get; set; }
        public bool XRefConvertToTemperature { get; set; }
    }


    public class JSonGetXRefCvrtToTemp
    {
        public string GetResponse { get; set; }
        public bool XRefConvertToTemperature { get; set; }
    }

    #endregion class JSonSetSanserCvrt & JSonGetSensCvrtToTemp
    #region class JsonGetSensCvrtToTemp & JSonReplySensCvrtTempPort1 & JSonReplySensCvrtTempPort2 & JSonReplySensCvrtTempPortBoth

    /// <summary>
    /// JSon get and reply sensor convert to temp.
    /// </summary>
    public class JSonGetSensCvrtToTemp
    {
        public string GET { get; set; }
        public int SibPort { get; set; }
    }



    public class JSonReplySensCvrtTempPort1
    {
        public string GetResponse { get; set; }
        /// <summary>
        /// Spelled "SibPort1" here but "SiBPort1/2" in the classes below. Each spelling is bound to
        /// its own property name.
        /// </summary>
        public bool SibPort1 { get; set; }
    }
    public class JSonReplySensCvrtTempPort2
    {
        public string GetResponse { get; set; }
        public bool SiBPort2 { get; set; }
    }
    public class JSonReplySensCvrtTempPortBoth
    {
        public string GetResponse { get; set; }
        public bool SiBPort1 { get; set; }
        public bool SiBPort2 { get; set; }
    }
    #endregion class JsonGetSensCvrtToTemp & JSonReplySensCvrtTempPort1 & JSonReplySensCvrtTempPort2 & JSonReplySensCvrtTempPortBoth

    #region class JSonSetCnvrtTempPort1 & JSonSetCnvrtTempPort2 & JSonSetCnvrtTempPortBoth

    /// <summary>
    /// JSon set classes for convert to temperature 1, 2 and both.
    /// </summary>
    public class JSonSetCnvrtTempPort1
    {
        public string SET { get; set; }
        public bool SibPort1 { get; set; }
        public JSonSetCnvrtTempPort1()
        {
            // The SET key is fixed in the constructor, so callers only choose the port flag. The
            // default false turns conversion off unless it is set.
            this.SET = "SensorConvertToTemperature";
            this.SibPort1 = false;
        }
    }


    public class JSonSetCnvrtTempPort2
    {
        public string SET { get; set; }
        public bool SibPort2 { get; set; }
        public JSonSetCnvrtTempPort2()
        {
            this.SET = "SensorConvertToTemperature";
            this.SibPort2 = false;
        }
    }


    public class JSonSetCnvrtTempPortBoth
    {
        public string SET { get; set; }
        public bool SibPort1 { get; set; }
        public bool SibPort2 { get; set; }
        public JSonSetCnvrtTempPortBoth()
        {
            this.SET = "SensorConvertToTemperature";
            this.SibPort1 = false;
            this.SibPort2 = false;
        }
    }

    #endregion class JSonSetCnvrtTempPort1 & JSonSetCnvrtTempPort2 & JSonSetCnvrtTempPortBoth

    #region class JSonGetSibPort
    /// <summary>
    /// JSon get SibPort
    /// </summary>
    public class JSonGetSibPort
    {
        public string GET { get; set; }
        public int SibPort { get; set; }
    }
    #endregion class JSonGetSibPort

    #region JSon reply to GetSibPort request
    /// <summary>
    /// JSon reply Sib port
    /// </summary>
    public class JSonReplySibPortBoth
    {
        public string GetResponse { get; set; }
        /// <summary>
        /// These are strings here, while the sensor conversion replies use bool for the same port
        /// names.
        /// </summary>
        public string SiBPort1 { get; set; }
        public string SiBPort2 { get; set; }
    }
    #endregion JSon reply to GetSibPort request

    #region class JSonSetSibPort1 & JSonSetSibPort2
    /// <summary>
    /// JSon set Sib port 1 and 2
    /// </summary>
    public class JSonSetSibPort1
    {
        public string SET { get; set; }
        public string SibPort1 { get; set; }
        public JSonSetSibPort1()
        {
            this.SET = "SibPort";
            // Defaults to the string "None" for port 1. The SET key is fixed to "SibPort".
            this.SibPort1 = "None";
        }
    }
    #endregion class JSonSetSibPort1 & JSonSetSibPort
}
