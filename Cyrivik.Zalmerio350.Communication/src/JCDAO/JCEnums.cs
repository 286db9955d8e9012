/*
 * Defines the enumerations used by the calibrator data objects, each member with an explicit
 * integer, so the number behind a name does not depend on where it is declared.
 * CalibrationTestType, CalibrationHeatSource, RefSensorType, SutSensorType, TemperatureUnitType
 * and SensorType appear as XML attributes or elements in the work order classes. XmlSerializer
 * writes the member name there, so renaming a member changes the XML text while its number does
 * not appear.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public enum CBStatus
    {
        Ready = 0,
        HexParsing = 1,
        Writing = 2,
        Verify = 3
    }

    public enum CalibrationHeatSource
    {
        Manual = 0,
        Calibrator = 1
    }

    /// <summary>
    /// The last three members give one clear command for each CalibrationTestType member, in the
    /// same order.
    /// </summary>
    public enum CalibrationTestCmd
    {
        Start = 0,
        Stop = 1,
        Next = 2,
        Prev = 3,
        Pause = 4,
        Save = 5,
        Stabil = 6,
        Discard = 7,
        HeatSourceOk = 8,
        ReferenceInput = 9,
        SensorInput = 10,
        ClearCalibrationResults = 11,
        ClearAutoStepResults = 12,
        ClearSwitchTestResults = 13
    }

    public enum CalibrationTestState
    {
        NotRunning = 0,
        Starting = 1,
        Running = 2,
        Completed = 3,
        RefInputRequired = 4,
        SutInputRequired = 5,
        ManualHeatSource = 6,
        InternalHeatSource = 7,
        Stopped = 8
    }

    public enum CalibrationTestType
    {
        Calibration = 0,
        AutoStep = 1,
        SwitchTest = 2
    }

    public enum CalibratorRemoteStateType
    {
        LocalConnected = 0,
        RemoteConnected = 1
    }

    /// <summary>
    /// Idle takes 0, so the other members are the CalibrationTestType members shifted up by one:
    /// Calibration 0 becomes 1, AutoStep 1 becomes 2, SwitchTest 2 becomes 3. Casting between the
    /// two enums without adding 1 picks the wrong member.
    /// </summary>
    public enum CalibratorStateType
    {
        Idle = 0,
        Calibration = 1,
        AutoStep = 2,
        SwitchTest = 3
    }

    public enum HardwareTestStorageResult
    {
        UnknownError = 0,
        NotFound = 1,
        NotReadAble = 2,
        NotWriteAble = 3,
        OK = 4
    }

    public enum HardwareTestStorageType
    {
        NandFlash = 0,
        USB = 1,
        MemoryCard = 2
    }

    public enum InputType
    {
        DUMMY = 0,
        DUT_RTD_400 = 1,
        DUT_RTD_4000 = 2,
        DUT_RTD_MC = 3,
        DUT_CJC = 4,
        DUT_TC = 5,
        DUT_U = 6,
        DUT_I = 7,
        REF_RTD = 8,
        REF_TC = 9,
        INT_RTD = 10,
        INT_TC1 = 11,
        INT_TC2 = 12,
        INT_CJ = 13
    }

    public enum Zalmerio350State
    {
        Ok = 0,
        Warning = 1,
        Error = 2
    }

    public enum MainsFrequencyType
    {
        Any = 0,
        Only50Hz = 1,
        Only60Hz = 2
    }

    /// <summary>
    /// Values fall in two blocks: 4021 to 4029 for the RTC_ members and 5021 to 5025 for the PTC_
    /// members. Inside the RTC block the numbers do not follow the name suffixes; for example,
    /// RTC_158 is 4022 and RTC_156 is 4023.
    /// </summary>
    public enum ModelType
    {
        RTC_159 = 4021,
        RTC_158 = 4022,
        RTC_156 = 4023,
        RTC_157 = 4024,
        RTC_250 = 4025,
        RTC_600 = 4026,
        RTC_700 = 4027,
        RTC_187 = 4028,
        RTC_168 = 4029,
        PTC_155 = 5021,
        PTC_350 = 5022,
        PTC_660 = 5023,
        PTC_125 = 5024,
        PTC_425 = 5025
    }

    /// <summary>
    /// By number the order is A, B, D, C (0, 100, 200, 300), not the declaration order, so sorting
    /// or comparing by value puts D before C.
    /// </summary>
    public enum ModelVariantType
    {
        A = 0,
        B = 100,
        C = 300,
        D = 200
    }

    /// <summary>
    /// Internal is 0, so ScenarioInfo.RefSensor reads as Internal until something sets it.
    /// </summary>
    public enum RefSensorType
    {
        Internal = 0,
        External = 1,
        ExternalManual = 2
    }

    public enum RemoteModeType
    {
        Local = 0,
        Remote = 1
    }

    /// <summary>
    /// None is 0, so a SensorType that is never assigned reads as None;
    /// SensorInputDescription.SibPort on a new instance is one example.
    /// </summary>
    public enum SensorType
    {
        None = 0,
        Voltage = 1,
        Ampere = 2,
        RTD = 3,
        TC = 4
    }

    public enum ServiceCollectionTypes
    {
        CBADConverter = 0,
        Triac = 1,
        TemperatureControl = 2,
        TriacOut = 3,
        Heat = 4
    }

    public enum ServiceUnitTypes
    {
        Percent = 0,
        MilliSeconds = 1
    }

    public enum SoundType
    {
        Test = 0,
        Welcome = 1,
        Ok = 2,
        Fault = 3,
        Stable = 4,
        StillStable = 5,
        Warning = 6,
        Error = 7
    }

    public enum SutSensorType
    {
        CalibratorInput = 0,
        SwitchInput = 1,
        ManualReading = 2,
        ManualDevice = 3
    }

    /// <summary>
    /// The values have gaps: 0 to 22 are the CB-prefixed members, 100 to 112 are the rest, and
    /// Undefined is 1000. Casting a number that falls in a gap, such as 50, yields a value with no
    /// name, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum SystemEvent
    {
        CBTempLow = 0,
        CBTempHight = 1,
        CBSetHight = 2,
        CBSlaveTempDiff = 3,
        CBIntMeasureCirc = 4,
        CBIntRefSensor = 5,
        CBLowerZoneSensor = 6,
        CBTopZoneSensor = 7,
        CBHeater1 = 8,
        CBHeater2 = 9,
        CBHeater3 = 10,
        CBHeater4 = 11,
        CBHeaterControlError = 12,
        CBTemperatureProtection = 13,
        CBTemperatureProtectionStirling = 14,
        CBStirlingUnitError = 15,
        CBStirlingUnitTempTooHigh = 16,
        CBTopZoneReadTempLowerThanCalibratorMin = 17,
        CBTopZoneReadTempHigherThanCalibratorMin = 18,
        CBBottomZoneReadTempLowerThanCalibratorMin = 19,
        CBBottomZoneReadTempHigherThanCalibratorMin = 20,
        CBBottomZoneTemperatureDeviation = 21,
        CBAmbientTemperatureSensorError = 22,
        SIBEnabled = 100,
        SIBNotCalibrated = 101,
        RIBEnabled = 102,
        RIBNotCalibrated = 103,
        HeatSourceCalibrationExpired = 104,
        SIBCalibrationExpired = 105,
        RIBCalibrationExpired = 106,
        ExtRefCalibrationExpired = 107,
        DLCCalibrationExpired = 108,
        HeatSourceNotCalibrated = 109,
        TCSensorError = 110,
        XREFSensorError = 111,
        CBSimulatorStartet = 112,
        Undefined = 1000
    }

    /// <summary>
    /// Kelvin is 0, so an unassigned TemperatureUnitType, such as ScenarioInfo.UnitType on a new
    /// instance, reads as Kelvin rather than Celsius.
    /// </summary>
    public enum TemperatureUnitType
    {
        Kelvin = 0,
        Celsius = 1,
        Fahrenheit = 2
    }
}
