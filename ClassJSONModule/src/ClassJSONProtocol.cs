/*
 * Message shapes for configuring and querying SIB ports, stability, PID parameters, user set-point
 * limits and regulator status. Set classes preset SET to a fixed command word. Their Port1, Port2
 * and Both variants differ only in which SibPort members they hold, each a fresh payload instance.
 * Reply classes pair GetResponse with the same payloads, and Get classes carry GET plus a
 * selector. Constructors allocate nested objects and preset defaults such as Control "Start";
 * there is no logic, so callers fill the remaining members themselves.
 */
using System;
using System.Xml.Serialization;





namespace ClassJSONModule
{
    #region [ Packet classes Protocol ] /////////////////////////////////////////////////////////////////////
    
    #region [ Protocol - Set Sib port ] 
    /// <summary>
    /// Only SibPort2 is present, so a serialized instance has no SibPort1 member.
    /// JSonSetSibPortBoth carries both ports with the same "None" preset and the same "SibPort"
    /// command word.
    /// </summary>
    public class JSonSetSibPort2
    {
        public JSonSetSibPort2()
        {
            this.SET = "SibPort";
            this.SibPort2 = "None";

        }
        public string SET { get; set; }
        
        public string SibPort2 { get; set; }
    }

    public class JSonSetSibPortBoth
    {
        public JSonSetSibPortBoth()
        {
            this.SET = "SibPort";
            this.SibPort1 = "None";
            this.SibPort2 = "None";
        }

        public string SET { get; set; }

        public string SibPort1 { get; set; }

        public string SibPort2 { get; set; }
    }
    #endregion
    
    #region [ Protocol - Set sib tc port ] 
    /// <summary>
    /// Shared payload for the TC set and reply classes. CompensationMode starts as "Auto" and
    /// SensorType as an empty string rather than null. ManualTemp is allocated even while the mode
    /// is "Auto", so it is present whichever mode is chosen.
    /// </summary>
    public class JSonSibTCPort
    {
        public JSonSibTCPort() { ManualTemp = new TemperatureClass(); CompensationMode = "Auto"; SensorType = ""; }
        
        public string CompensationMode { get; set; }
        
        public TemperatureClass ManualTemp { get; set; }

        public string SensorType { get; set; }
    }

    /// <summary>
    /// Reply for port 1 only; the port 2 and Both variants differ just in which SibPort members
    /// exist. GetResponse is left null by the constructor.
    /// </summary>
    public class JSonReplySibTCPort1 
    {
        public JSonReplySibTCPort1() { SibPort1 = new JSonSibTCPort(); }

        public string GetResponse { get; set; }
        
        public JSonSibTCPort SibPort1 { get; set; }
    }

    public class JSonReplySibTCPort2 
    {
        public JSonReplySibTCPort2() { SibPort2 = new JSonSibTCPort(); }
        
        public string GetResponse { get; set; }
        
        public JSonSibTCPort SibPort2 { get; set; }
    }

    public class JSonReplySibTCPortBoth 
    {
        public JSonReplySibTCPortBoth() { SibPort1 = new JSonSibTCPort(); SibPort2 = new JSonSibTCPort(); }
        
        public string GetResponse { get; set; }

        public JSonSibTCPort SibPort1 { get; set; }

        public JSonSibTCPort SibPort2 { get; set; }
    }

    /// <summary>
    /// SET is preset to "SibTCPort". The port 2 and Both variants below use the same command word
    /// and differ only in their port members.
    /// </summary>
    public class JSonSetTCSibPort1
    {
        public JSonSetTCSibPort1() { this.SET = "SibTCPort"; SibPort1 = new JSonSibTCPort(); }

        public string SET { get; set; }

        public JSonSibTCPort SibPort1 { get; set; }
    }
    public class JSonSetTCSibPort2
    {
        public JSonSetTCSibPort2() { this.SET = "SibTCPort"; SibPort2 = new JSonSibTCPort(); }

        public string SET { get; set; }

        public JSonSibTCPort SibPort2 { get; set; }
    }
    
    public class JSonSetTCSibPortBoth
    {
        public JSonSetTCSibPortBoth() { this.SET = "SibTCPort"; SibPort1 = new JSonSibTCPort(); SibPort2 = new JSonSibTCPort(); }

        public string SET { get; set; }

        public JSonSibTCPort SibPort1 { get; set; }

        public JSonSibTCPort SibPort2 { get; set; }
    }
    #endregion

    #region [ Protocol - Set sib rtd port ] 
    /// <summary>
    /// Wires starts at 0 and SensorType as an empty string, so an RTD payload that is never filled
    /// in still has a non-null SensorType.
    /// </summary>
    public class JSonSibRTDPort
    {
        public JSonSibRTDPort() { Wires = 0; SensorType = ""; }

        public int Wires { get; set; }

        public string SensorType { get; set; }
    }

    /// <summary>
    /// Same reply pattern as the TC replies: GetResponse starts null and only the named port
    /// payload is allocated.
    /// </summary>
    public class JSonReplySibRTDPort1 
    {
        public JSonReplySibRTDPort1() { SibPort1 = new JSonSibRTDPort(); }
        
        public string GetResponse { get; set; }

		public JSonSibRTDPort SibPort1 { get; set; }
    }

    public class JSonReplySibRTDPort2 
    {
        public JSonReplySibRTDPort2() { SibPort2 = new JSonSibRTDPort(); }
        
        public string GetResponse { get; set; }

		public JSonSibRTDPort SibPort2 { get; set; }
    }

    public class JSonReplySibRTDPortBoth
    {
        public JSonReplySibRTDPortBoth() { SibPort1 = new JSonSibRTDPort(); SibPort2 = new JSonSibRTDPort(); }
        
        public string GetResponse { get; set; }

		public JSonSibRTDPort SibPort1 { get; set; }

		public JSonSibRTDPort SibPort2 { get; set; }
    }

    /// <summary>
    /// SET is preset to "SibRTDPort", and the port 2 and Both variants share it.
    /// </summary>
    public class JSonSetRTDSibPort1
    {
        public JSonSetRTDSibPort1() { this.SET = "SibRTDPort"; SibPort1 = new JSonSibRTDPort(); }

        public string SET { get; set; }
        
        public JSonSibRTDPort SibPort1 { get; set; }
    }
    public class JSonSetRTDSibPort2
    {
        public JSonSetRTDSibPort2() { this.SET = "SibRTDPort"; SibPort2 = new JSonSibRTDPort(); }

        public string SET { get; set; }
        
        public JSonSibRTDPort SibPort2 { get; set; }
    }
    
    public class JSonSetRTDSibPortBoth
    {
        public JSonSetRTDSibPortBoth() { this.SET = "SibRTDPort"; SibPort1 = new JSonSibRTDPort(); SibPort2 = new JSonSibRTDPort(); }

        public string SET { get; set; }
        
        public JSonSibRTDPort SibPort1 { get; set; }

        public JSonSibRTDPort SibPort2 { get; set; }
    }
    #endregion

    #region [ Protocol - Sib voltage get ] 
    /// <summary>
    /// Selects the port with the integer SibPort, whereas set and reply classes select it by
    /// holding SibPort1, SibPort2 or both. Neither member is preset, so GET starts null and SibPort
    /// starts at 0.
    /// </summary>
    public class JSonGetSibVoltPort
    {
        public JSonGetSibVoltPort() { }

        public string GET { get; set; }

        public int SibPort { get; set; }
    }
    #endregion

    #region [ Protocol - Sib voltage port ] 
    public class JSonSibVoltPort
    {
        public JSonSibVoltPort() 
        { 
            TemperatureLow = new TemperatureClass(); 
            TemperatureHigh = new TemperatureClass(); 
            VoltageLow = new InputValueClass(); 
            VoltageHigh = new InputValueClass();
            
        }

        public TemperatureClass TemperatureLow { get; set; }

        public TemperatureClass TemperatureHigh { get; set; }

        /// <summary>
        /// VoltageLow and VoltageHigh are public fields, not properties like TemperatureLow and
        /// TemperatureHigh. Member lookups that go through properties alone, such as
        /// Type.GetProperties, do not return these two. The constructor still allocates them.
        /// </summary>
        public InputValueClass VoltageLow;

        public InputValueClass VoltageHigh;
    }

    /// <summary>
    /// Voltage replies follow the TC and RTD pattern: one class per port choice, with GetResponse
    /// left null.
    /// </summary>
    public class JSonReplySibVoltPort1
    {
        public JSonReplySibVoltPort1() { SibPort1 = new JSonSibVoltPort(); }

        public string GetResponse { get; set; }

        public JSonSibVoltPort SibPort1 { get; set; }
    }

    public class JSonReplySibVoltPort2
    {
        public JSonReplySibVoltPort2() { SibPort2 = new JSonSibVoltPort(); }

        public string GetResponse { get; set; }

        public JSonSibVoltPort SibPort2 { get; set; }
    }

    public class JSonReplySibVoltPortBoth
    {
        public JSonReplySibVoltPortBoth() { SibPort1 = new JSonSibVoltPort(); SibPort2 = new JSonSibVoltPort(); }

        public string GetResponse { get; set; }

        public JSonSibVoltPort SibPort1 { get; set; }

        public JSonSibVoltPort SibPort2 { get; set; }
    }

    /// <summary>
    /// SET is preset to "SibVoltagePort" here and in the port 2 and Both variants.
    /// </summary>
    public class JSonSetVoltSibPort1
    {
        public JSonSetVoltSibPort1() { this.SET = "SibVoltagePort"; SibPort1 = new JSonSibVoltPort(); }
        
        public string SET { get; set; }

        public JSonSibVoltPort SibPort1 { get; set; }
    }
    public class JSonSetVoltSibPort2
    {
        public JSonSetVoltSibPort2() { this.SET = "SibVoltagePort"; SibPort2 = new JSonSibVoltPort(); }

        public string SET { get; set; }
        
        public JSonSibVoltPort SibPort2 { get; set; }
    }
    
    public class JSonSetVoltSibPortBoth
    {
        public JSonSetVoltSibPortBoth() { this.SET = "SibVoltagePort"; SibPort1 = new JSonSibVoltPort(); SibPort2 = new JSonSibVoltPort(); }

        public string SET { get; set; }
        
        public JSonSibVoltPort SibPort1 { get; set; }

        public JSonSibVoltPort SibPort2 { get; set; }
    }
    #endregion

    #region [ Protocol - Sib current get ] 
    /// <summary>
    /// Same shape as JSonGetSibVoltPort: GET starts null and SibPort starts at 0.
    /// </summary>
    public class JSonGetSibCurrentPort
    {
        public JSonGetSibCurrentPort() { }

        public string GET { get; set; }

        public int SibPort { get; set; }
    }
    #endregion

    #region [ Protocol - Sib current port ] 
    /// <summary>
    /// Same layout as JSonSibVoltPort plus LoopPower, which starts false. Here all four value
    /// members are properties, and each gets its own instance.
    /// </summary>
    public class JSonSibCurrentPort
    {
        public JSonSibCurrentPort() { TemperatureLow = new TemperatureClass(); TemperatureHigh = new TemperatureClass(); CurrentLow  = new InputValueClass(); CurrentHigh = new InputValueClass(); }

        public TemperatureClass TemperatureLow { get; set; }

        public TemperatureClass TemperatureHigh { get; set; }

        public InputValueClass CurrentLow { get; set; }

        public InputValueClass CurrentHigh { get; set; }

        public bool LoopPower { get; set; }
    }

    public class JSonReplySibCurrentPort1
    {
        public JSonReplySibCurrentPort1() { SibPort1 = new JSonSibCurrentPort(); }
        
        public string GetResponse { get; set; }

        public JSonSibCurrentPort SibPort1 { get; set; }
    }

    public class JSonReplySibCurrentPort2
    {
        public JSonReplySibCurrentPort2() { SibPort2 = new JSonSibCurrentPort(); }
        
        public string GetResponse { get; set; }

        public JSonSibCurrentPort SibPort2 { get; set; }
    }

    public class JSonReplySibCurrentPortBoth
    {
        public JSonReplySibCurrentPortBoth() { SibPort1 = new JSonSibCurrentPort(); SibPort2 = new JSonSibCurrentPort(); }
        
        public string GetResponse { get; set; }

        public JSonSibCurrentPort SibPort1 { get; set; }

        public JSonSibCurrentPort SibPort2 { get; set; }
    }

    /// <summary>
    /// SET is preset to "SibCurrentPort", shared with the port 2 and Both variants below.
    /// </summary>
    public class JSonSetCurrentSibPort1
    {
        public JSonSetCurrentSibPort1() { this.SET = "SibCurrentPort"; SibPort1 = new JSonSibCurrentPort(); }
        
        public string SET { get; set; }

        public JSonSibCurrentPort SibPort1 { get; set; }
    }
    public class JSonSetCurrentSibPort2
    {
        public JSonSetCurrentSibPort2() { this.SET = "SibCurrentPort"; SibPort2 = new JSonSibCurrentPort(); }

        public string SET { get; set; }
        
        public JSonSibCurrentPort SibPort2 { get; set; }
    }
    
    public class JSonSetCurrentSibPortBoth
    {
        public JSonSetCurrentSibPortBoth() { this.SET = "SibCurrentPort"; SibPort1 = new JSonSibCurrentPort(); SibPort2 = new JSonSibCurrentPort(); }

        public string SET { get; set; }
        
        public JSonSibCurrentPort SibPort1 { get; set; }

        public JSonSibCurrentPort SibPort2 { get; set; }
    }
    #endregion

    #region [ Protocol - Set/Get user min/max ] 
    /// <summary>
    /// Bare min/max payload with neither SET nor GetResponse. The set and reply classes below
    /// repeat these two members directly rather than containing this class.
    /// </summary>
    public class JSonUserMinMax
    {
        public JSonUserMinMax() { MinSetTemperature = new TemperatureClass(); MaxSetTemperature = new TemperatureClass(); }

        public TemperatureClass MinSetTemperature { get; set; }

        public TemperatureClass MaxSetTemperature { get; set; }
    }

    /// <summary>
    /// SET starts as "UserMinMaxSetTemperature", and both limits are separate TemperatureClass
    /// instances.
    /// </summary>
    public class JSonSetUserMinMax
    {
        public JSonSetUserMinMax() { SET = "UserMinMaxSetTemperature"; MinSetTemperature = new TemperatureClass(); MaxSetTemperature = new TemperatureClass(); }

        public string SET { get; set; }

        public TemperatureClass MinSetTemperature { get; set; }

        public TemperatureClass MaxSetTemperature { get; set; }
    }

    /// <summary>
    /// Unlike the other reply classes here, GetResponse is preset, to "UserMinMaxGetTemperature",
    /// so a new instance already carries that string.
    /// </summary>
    public class JSonReplyUserMinMax
    {
        public JSonReplyUserMinMax() { GetResponse = "UserMinMaxGetTemperature";  MinSetTemperature = new TemperatureClass(); MaxSetTemperature = new TemperatureClass(); }

        public string GetResponse { get; set; }

        public TemperatureClass MinSetTemperature { get; set; }

        public TemperatureClass MaxSetTemperature { get; set; }
    }

    #endregion

    #region [ PROCESS - GET LIVE SENSOR ] 
    /// <summary>
    /// Sensor is a bool and starts false; GetResponse starts null.
    /// </summary>
    public class JSonGetLiveSensors 
    {
        public JSonGetLiveSensors() {}
        
        public string GetResponse { get; set; }

		public bool Sensor { get; set; }
    }
    #endregion
    
    #region [ Protocol - stability ] 
    
    /// <summary>
    /// ExtendedTime starts at 0, since the constructor sets nothing.
    /// </summary>
    public class JSonStabilityIREF
    {
        public JSonStabilityIREF() { }

        public int ExtendedTime { get; set; }
    }

    /// <summary>
    /// Tolerance is built with the two-argument InputValueClass constructor from "0" and "CEL",
    /// while JSonStabilitySENSOR uses the parameterless one. RequiredSeconds starts at 0.
    /// </summary>
    public class JSonStabilityXREF
    {
        public JSonStabilityXREF() { Tolerance = new InputValueClass("0", "CEL"); }

        public InputValueClass Tolerance { get; set; }

        public int RequiredSeconds { get; set; }
    }
    
    /// <summary>
    /// Same tolerance preset as XREF. Enabled starts false, the opposite of the sensor default.
    /// </summary>
    public class JSonStabilityXDIFF
    {
        public JSonStabilityXDIFF() { Tolerance = new InputValueClass("0", "CEL"); }

        public InputValueClass Tolerance { get; set; }

        public bool Enabled { get; set; }
    }

    /// <summary>
    /// Defaults differ from XREF and XDIFF: RequiredSeconds starts at 180, Enabled at true, and
    /// Tolerance comes from the parameterless InputValueClass constructor.
    /// </summary>
    public class JSonStabilitySENSOR
    {
        public JSonStabilitySENSOR() { Tolerance = new InputValueClass(); RequiredSeconds = 180; Enabled = true; }

        public InputValueClass Tolerance { get; set; }

        public int RequiredSeconds { get; set; }

        public bool Enabled { get; set; }
    }

    /// <summary>
    /// SET is not preset here, unlike the port set classes, so it stays null until assigned. The
    /// member layout matches JSonReplyStabilitySetup, and SENSOR1 and SENSOR2 start as separate
    /// instances carrying the 180-second, enabled defaults.
    /// </summary>
    public class JSonSetStabilitySetup
    {
        public JSonSetStabilitySetup() { IREF = new JSonStabilityIREF(); XREF = new JSonStabilityXREF(); XDIFF = new JSonStabilityXDIFF(); SENSOR1 = new JSonStabilitySENSOR(); SENSOR2 = new JSonStabilitySENSOR(); }
        
        public string SET { get; set; }

        public JSonStabilityIREF IREF { get; set; }

        public JSonStabilityXREF XREF { get; set; }

        public JSonStabilityXDIFF XDIFF { get; set; }

        public JSonStabilitySENSOR SENSOR1 { get; set; }

        public JSonStabilitySENSOR SENSOR2 { get; set; }
    }
    public class JSonReplyStabilitySetup
    {
        public JSonReplyStabilitySetup() { IREF = new JSonStabilityIREF(); XREF = new JSonStabilityXREF(); XDIFF = new JSonStabilityXDIFF(); SENSOR1 = new JSonStabilitySENSOR(); SENSOR2 = new JSonStabilitySENSOR(); }
        
        public string GetResponse { get; set; }
        
        public JSonStabilityIREF IREF { get; set; }

        public JSonStabilityXREF XREF { get; set; }

        public JSonStabilityXDIFF XDIFF { get; set; }

        public JSonStabilitySENSOR SENSOR1 { get; set; }

        public JSonStabilitySENSOR SENSOR2 { get; set; }
    }
    #endregion
    
    #region [ Protocol - PID ] 
    
    /// <summary>
    /// Type starts as a one-element array holding -1, so a request built without touching Type
    /// still carries exactly one entry. Replace the array to send other values. GET starts null.
    /// </summary>
    public class JSonGetPIDParms
    {
        public JSonGetPIDParms() { Type = new int[1]; Type[0] = -1; }
        
        public string GET { get; set; }

        public int[] Type { get; set; }
    }

    /// <summary>
    /// Eight doubles that are all 0.0 on construction; the constructor sets nothing.
    /// </summary>
    public class JSonPIDParms
    {
        public JSonPIDParms() { }

        public double AL { get; set; }
        
        public double TI { get; set; }
        
        public double TD { get; set; }
        
        public double K { get; set; }
        
        public double RS { get; set; }

        public double PA { get; set; }

        public double PB { get; set; }

        public double PC { get; set; }
    }

    /// <summary>
    /// PRIMARY, SLAVE1 and SLAVE2 are upper-case here, while JSonReplyPIDParms spells them Primary,
    /// Slave1 and Slave2; FPSC, SFT and SFD match in both. A case-sensitive name match treats the
    /// two spellings as different, so data in one class's layout does not fill the other's by name
    /// alone. SET is not preset.
    /// </summary>
    public class JSonSetPIDParms
    {
        public JSonSetPIDParms() { PRIMARY = new JSonPIDParms(); SLAVE1 = new JSonPIDParms(); SLAVE2 = new JSonPIDParms(); FPSC = new JSonPIDParms(); SFT = new JSonPIDParms(); SFD = new JSonPIDParms(); }
        
        public string SET { get; set; }

        public JSonPIDParms PRIMARY { get; set; }
        
        public JSonPIDParms SLAVE1 { get; set; }

        public JSonPIDParms SLAVE2 { get; set; }

        public JSonPIDParms FPSC { get; set; }

        public JSonPIDParms SFT { get; set; }

        public JSonPIDParms SFD { get; set; }
    }
    
    public class JSonReplyPIDParms
    {
        public JSonReplyPIDParms() { Primary = new JSonPIDParms(); Slave1 = new JSonPIDParms(); Slave2 = new JSonPIDParms(); FPSC = new JSonPIDParms(); SFT = new JSonPIDParms(); SFD = new JSonPIDParms(); }
        
        public string GetResponse { get; set; }
        
        public JSonPIDParms Primary { get; set; }
        
        public JSonPIDParms Slave1 { get; set; }

        public JSonPIDParms Slave2 { get; set; }

        public JSonPIDParms FPSC { get; set; }

        public JSonPIDParms SFT { get; set; }

        public JSonPIDParms SFD { get; set; }
    }
    
    #endregion 
    
    #region [ Protocol - regulator status ] 
    
    /// <summary>
    /// Control starts as "Start" and GET as null. The single-type variant below adds an integer
    /// Type that starts at 0.
    /// </summary>
    public class JSonGetRegStatusAll
    {
        public JSonGetRegStatusAll() { Control = "Start";  }

        public string GET { get; set; }

        public string Control { get; set; }
    }

    public class JSonGetRegStatus
    {
        public JSonGetRegStatus() { Control = "Start";  }

        public string GET { get; set; }

        public int Type { get; set; }

        public string Control { get; set; }
    }

    public class JSonGetInternalDataAll
    {
        public JSonGetInternalDataAll() { Control = "Start"; }

        public string GET { get; set; }

        public string Control { get; set; }
    }

    /// <summary>
    /// Adds a string Sensor, which starts null, beside the preset Control "Start".
    /// </summary>
    public class JSonGetInternalData
    {
        public JSonGetInternalData() { Control = "Start"; }

        public string GET { get; set; }

        public string Control { get; set; }

        public string Sensor { get; set; }
    }

    /// <summary>
    /// Both temperatures are allocated, and the six doubles start at 0.0.
    /// </summary>
    public class JSonRegStatusParms
    {
        public JSonRegStatusParms() { SetTemperature = new TemperatureClass(); ReadTemperature = new TemperatureClass(); }
        
        public TemperatureClass SetTemperature { get; set; }

        public TemperatureClass ReadTemperature { get; set; }
        
        public double Error { get; set; }
        
        public double U1 { get; set; }
        
        public double U2 { get; set; }
        
        public double I1 { get; set; }
        
        public double I2 { get; set; }

        public double Output { get; set; }
    }

    /// <summary>
    /// Carries SET rather than GetResponse, unlike the other reply classes. Its six groups are
    /// separate JSonRegStatusParms instances, capitalised the same way as in JSonReplyPIDParms.
    /// TempUnit starts null.
    /// </summary>
    public class JSonReplyRegulatorStatus
    {
        public JSonReplyRegulatorStatus() { Primary = new JSonRegStatusParms(); Slave1 = new JSonRegStatusParms(); Slave2 = new JSonRegStatusParms(); FPSC = new JSonRegStatusParms(); SFT = new JSonRegStatusParms(); SFD = new JSonRegStatusParms(); }

        public string SET { get; set; }

        public string TempUnit { get; set; }

        public JSonRegStatusParms Primary { get; set; }
        
        public JSonRegStatusParms Slave1 { get; set; }

        public JSonRegStatusParms Slave2 { get; set; }

        public JSonRegStatusParms FPSC { get; set; }

        public JSonRegStatusParms SFT { get; set; }

        public JSonRegStatusParms SFD { get; set; }
    }

    #endregion

    #region [ Protocol - CB/Rib ADC converter info ] 
    
    /// <summary>
    /// Control starts as "Start" and GET as null, the same preset as the regulator-status requests.
    /// </summary>
    public class JSonGetCBADConvertData
    {
        public JSonGetCBADConvertData() {Control = "Start";  }

        public string GET { get; set; }

        public string Control { get; set; }
    }

    #endregion
    
    #region [ Protocol - SIBs ]

    /// <summary>
    /// Here CJOhms is a SIBADC_CJ, not the input shape used for CJOhms in the sensor classes. The
    /// six counts form ION and IOFF pairs for the main input and for REF1 and REF2, all starting at
    /// 0. InputType starts null.
    /// </summary>
    public class SIBInputData
    {
        public SIBInputData() 
        {
            InputValue = new InputValueClass();
            InputRaw = new InputValueClass();
            TemperatureValue = new TemperatureClass();
            CJOhms = new SIBADC_CJ();
        }

        public string InputType { get; set; }

        public InputValueClass InputValue { get; set; }

        public InputValueClass InputRaw { get; set; }

        public TemperatureClass TemperatureValue { get; set; }

        public SIBADC_CJ CJOhms { get; set; }

        public int ADC_ION { get; set; }

        public int ADC_IOFF { get; set; }

        public int ADC_REF1_ION { get; set; }

        public int ADC_REF1_IOFF { get; set; }

        public int ADC_REF2_ION { get; set; }

        public int ADC_REF2_IOFF { get; set; }
    }
    #endregion

    
    #endregion
}
