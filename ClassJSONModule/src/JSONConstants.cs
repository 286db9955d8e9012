/*
 * Declares the enumerations that name each field of a group of calibrator settings. Every member
 * except those of MapMethEnum carries a TelegramLength attribute holding a number, a
 * CalibratorDataTypes value and an AccessModifiers value. Members take consecutive values from 0,
 * so each member's numeric value is its position in the declaration. Moving, removing or inserting
 * a member renumbers every member after it. The Sib port enums share one layout: a byte selector
 * at 0, then two same-shaped blocks for sensor 1 and sensor 2.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Fifteen members, valued 0 to 14. Each tolerance is an eAsciiString value with 6 followed by
    /// an eAsciiString unit with 3. The seconds fields are eInt with 5, and the enable flags are
    /// eBool with 1. For example, eXREFTolUnit is 2 and eSens2Enabled is 14.
    /// </summary>
    public enum JSON_Stability
    {
        [TelegramLength(5, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eIREFExtSeconds = 0,
        [TelegramLength(6, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eXREFTolValue,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eXREFTolUnit,
        [TelegramLength(5, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eXREFReqSeconds,
        [TelegramLength(6, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eIDIFFTolValue,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eIDIFFTolUnit,
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
        eXDiffEnabled,
        [TelegramLength(6, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSens1TolValue,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSens1TolUnit,
        [TelegramLength(5, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSensReqSeconds,
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
        eSens1Enabled,
        [TelegramLength(6, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSens2TolValue,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSens2TolUnit,
        [TelegramLength(5, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSens2ReqSeconds,
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
        eSens2Enabled,
    }

    /// <summary>
    /// Three members: eSlopeRate is 0, eSlopeUnit is 1 and eSlopeMaxSpeed is 2. The rate is the
    /// only eDouble, and the flag is the only eBool.
    /// </summary>
    public enum JSON_SlopeRate
    {
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eSlopeRate = 0,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] 
        eSlopeUnit,
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
        eSlopeMaxSpeed
    }

    /// <summary>
    /// The minimum and the maximum each appear as an eDouble value with 5 followed by an
    /// eAsciiString unit with 3. The maximum pair therefore starts at 2: eSetMaxVal is 2 and
    /// eSetMaxUnit is 3.
    /// </summary>
    public enum JSON_UserMinMax
    {
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eSetMinVal = 0,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] 
        eSetMinUnit,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eSetMaxVal,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetMaxUnit
    }

    /// <summary>
    /// eSibPortSelect is an eByte with 1 at position 0, the same shape as the selector that opens
    /// each of the other Sib port enums.
    /// </summary>
    public enum JSON_SibPort
    {
        [TelegramLength(1, CalibratorDataTypes.eByte, AccessModifiers.eReadWrite)]
        eSibPortSelect = 0,
        /// <summary>
        /// The two input-type members are the only members in this file tagged eReadOnly. Every
        /// other tagged member here is eReadWrite.
        /// </summary>
        [TelegramLength(9, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] 
        eSibInputType1,
        [TelegramLength(9, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibInputType2
    }

    /// <summary>
    /// After the selector at 0, each sensor has nine members, so a sensor-2 member equals its
    /// sensor-1 counterpart plus 9. For example, eMinTempVal1 is 1 and eMinTempVal2 is 10, and
    /// eSens1LoopPower is 9 and eSens2LoopPower is 18. This is the only port enum in the file with
    /// loop-power flags.
    /// </summary>
    public enum JSON_SibCurrentPort
    {
        [TelegramLength(1, CalibratorDataTypes.eByte, AccessModifiers.eReadWrite)]
        eSibCurrentPortSelect = 0,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)] 
        eMinTempVal1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMinTUnit1,
        [TelegramLength(3, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)] 
        eMaxTempVal1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMaxTUnit1,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMinCurrent1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMinIUnit1,
         [TelegramLength(3, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMaxCurrent1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMaxIUnit1,
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
        eSens1LoopPower,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMinTempVal2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMinTUnit2,
        [TelegramLength(3, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMaxTempVal2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMaxTUnit2,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMinCurrent2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMinIUnit2,
        [TelegramLength(3, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)] 
        eMaxCurrent2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMaxIUnit2,
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
        eSens2LoopPower
    }

    /// <summary>
    /// After the selector at 0, each sensor has eight members and no loop-power flag, so sensor-2
    /// members sit 8 above sensor 1. For example, eMinVoltage1 is 5 and eMinVoltage2 is 13. The
    /// unit member names differ between the two blocks, such as eSetMaxTUnit1 against eMaxUnit2,
    /// but they still pair by that offset.
    /// </summary>
    public enum JSON_SibVoltPort
    {
        [TelegramLength(1, CalibratorDataTypes.eByte, AccessModifiers.eReadWrite)]
        eSibVoltPortSelect = 0,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMinTempVal1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMinTUnit1,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMaxTempVal1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetMaxTUnit1,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMinVoltage1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetMinIUnit1,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMaxVoltage1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetMaxIUnit1,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMinTempVal2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetMinUnit2,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMaxTempVal2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMaxUnit2,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eMinVoltage2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetMinIUnit2,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)] 
        eMaxVoltage2,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetMaxIUnit2
    }

    /// <summary>
    /// Each sensor has four members: a compensation string with 10, a compensation eDouble with 8,
    /// a unit with 3 and a sensor type with 2. The sensor-2 block therefore starts at 5; for
    /// example, eSibTCCompValue1 is 2 and eSibTCCompValue2 is 6.
    /// </summary>
    public enum JSON_SibTCPort
    {
        [TelegramLength(1, CalibratorDataTypes.eByte, AccessModifiers.eReadWrite)]
            eSibTCPortSelect = 0,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            eSibTCCompensation1,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
            eSibTCCompValue1,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] 
            eSibTCCompUnit1,
        [TelegramLength(2, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            eSibSensorType1,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            eSibTCCompensation2,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
            eSibTCCompValue2, 
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            eSibTCCompUnit2,
        [TelegramLength(2, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] 
            eSibSensorType2
    }

    /// <summary>
    /// Each sensor has three members: a range string with 10, a wire count as eInt with 2, and a
    /// sensor type string with 15. As a result, eSibRtdWires1 is 2 and eSibRtdWires2 is 5.
    /// </summary>
    public enum JSON_SibRTDPort
    {
        [TelegramLength(1, CalibratorDataTypes.eByte, AccessModifiers.eReadWrite)]
        eSibRTDPortSelect = 0,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSibRtdRange1,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSibRtdWires1,
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSibSensorType1,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSibRtdRange2,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSibRtdWires2,
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSibSensorType2
    }

    /// <summary>
    /// Each slot has three members in the same order: status with 15, product with 20 and path with
    /// 50. Slot n's status member equals 3 × (n − 1), so eSlot3Status is 6 and eSlot3Path is 8.
    /// Appending new members after eSlot3Path leaves all existing values unchanged.
    /// </summary>
    public enum JSON_USBStatus
    {
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot1Status = 0,
        [TelegramLength(20, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot1Product,
        [TelegramLength(50, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot1Path,
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot2Status,
        [TelegramLength(20, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot2Product,
        [TelegramLength(50, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot2Path,
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot3Status,
        [TelegramLength(20, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot3Product,
        [TelegramLength(50, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSlot3Path
    }

    /// <summary>
    /// Three eAsciiString members, each tagged with 1 and eReadWrite: eWOType is 0, eWOGuid is 1
    /// and eResultGuid is 2.
    /// </summary>
    public enum JSON_WOResult
    {
        [TelegramLength(1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eWOType = 0,
        [TelegramLength(1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eWOGuid ,
        [TelegramLength(1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eResultGuid
    }

    /// <summary>
    /// This enum carries no TelegramLength attributes, and its members take the implicit values
    /// Linear 0 through Bridge 7. The first four members give formulas in their summaries, while
    /// the last four name thermocouple, thermistor, RTD and Wheatstone bridge methods. Reordering
    /// the members changes every stored or compared numeric value.
    /// </summary>
    public enum MapMethEnum
    {
        /// <summary>Y=mx+b</summary>
        Linear,

        /// <summary>x=y/m-b/m</summary>
        Inverse_m_xb,

        /// <summary>x=y/m-bm</summary>
        Inverse_bm_x,

        /// <summary>x=y-bm/m</summary>
        Inverse_x_bm,

        /// <summary>TC</summary>
        Thermocouple,

        /// <summary>Thermistor</summary>
        Thermistor,

        /// <summary>RTD</summary>
        RTD,

        /// <summary>Wheatstone</summary>
        Bridge        
    }
}
