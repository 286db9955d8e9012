
/*
 * Names the writable identity, range, calibration and coefficient parameters of the differential
 * probe. Values run 0–33 without gaps, and every member is eReadWrite. The layout resembles
 * JSON_RibXRefProbe but does not match it member for member. Members at the same integer value in
 * the two enums can mean different things.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_RibXDiffProbe
    {
        /***********************Body************************/
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffManId = 0,
        /// <summary>
        /// ModelNo comes before VersionNo and VersionLetter here. In JSON_RibXRefProbe the letter
        /// (value 2) comes before the number (value 3), so the two enums swap those positions.
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffModelNo = 1,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffVersionNo = 2,
        [TelegramLength(1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffVersionLetter = 3,
        [TelegramLength(25, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffSerialno = 4,

        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffTemplate = 5,
        /// <summary>
        /// The maximum temperature and its unit (6, 7) come before the minimum (8, 9). The same
        /// max-before-min order holds for the electrical range at 10–13, which is the reverse of
        /// JSON_RibXRefProbe. Unit members carry a figure of 4 and values carry 10.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMaxTemp = 6,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMaxTempUnit = 7,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMinTemp = 8,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMinTempUnit = 9,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMaxElecVal = 10,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMaxElecUnit = 11,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMinElecVal = 12,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffMinElecUnit = 13,


        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffSignalType = 14,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffMapMethod = 15,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffCalDate = 16,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedDiffCalInitials = 17,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffCalPeriod = 18,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffMeasureId = 19,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedDiffResponseTime = 20,
        /// <summary>
        /// This is the only eBool member, with a figure of 1. It sits in this differential enum
        /// although its name uses the TedsXRef prefix.
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
        eTedsXRefBuiltInCJ = 21,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedDiffCJSource = 22,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedDiffExication = 23,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedDiffMaxExication = 24,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedDiffSelfHeating = 25,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedDiffSensorImpedance = 26,

        /// <summary>
        /// Values 27–30 hold one coefficient set (R0, A, B, C) tagged CJ. Values 31–33 hold a
        /// second set (A, B, C) tagged TC with no R0. All seven are eDouble with a figure of 8.
        /// </summary>
        [TelegramLength(8,CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXDiffCJCoef_R0 = 27,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXDiffCJCoef_A = 28,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXDiffCJCoef_B = 29,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXDiffCJCoef_C = 30,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXDiffTCCoef_A = 31,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXDiffTCCoef_B = 32,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXDiffTCCoef_C = 33,
    }

}
