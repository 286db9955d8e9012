
/*
 * Names the writable identity, range, calibration and coefficient parameters of the reference
 * probe. Values run 0–41 contiguously, and every member is eReadWrite. The first 24 members
 * parallel JSON_RibXRefProbe's differential counterpart in content but not in order. The rest is a
 * larger coefficient table selected alongside a CoefType integer.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_RibXRefProbe
    {
        /***********************Body************************/
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefManId = 0,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefModelNo = 1,
        /// <summary>
        /// VersionLetter (2) comes before VersionNo (3), a single ASCII character ahead of a
        /// two-figure integer. JSON_RibXDiffProbe orders these the other way.
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefVersionLetter = 2,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefVersionNo = 3,
        [TelegramLength(25, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefSerialno = 4,

        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefTemplate = 5,
        /// <summary>
        /// Minimum temperature and unit (6, 7) precede the maximum (8, 9), and the electrical range
        /// at 10–13 follows the same min-before-max order. This is opposite to the differential
        /// probe enum.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMinTemp = 6,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMinTempUnit = 7,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMaxTemp = 8,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMaxTempUnit = 9,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMinElecVal = 10,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMinElecUnit = 11,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMaxElecVal = 12,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefMaxElecUnit = 13,

        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefSignalType = 14,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefMapMethod = 15,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefCalDate = 16,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eTedXRefCalInitials = 17,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefCalPeriod = 18,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefMeasureId = 19,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefResponseTime = 20,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefExication = 21,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefMaxExication = 22,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefSelfHeating = 23,
        /// <summary>
        /// CoefType is the one eInt member inside the coefficient run from 24 to 41. All its
        /// neighbours are eDouble with a figure of 8.
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTedXRefCoefType = 24,
        /// <summary>
        /// Values 25–28 form the R0, A, B, C group. RTPW at 29 follows, then the LR-suffixed group
        /// begins at 30.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefR0 = 25,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefA = 26,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefB = 27,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefC = 28,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefRTPW = 29,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefALR = 30,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefBLR = 31,

        /// <summary>
        /// The LR group spans 30–36: ALR, BLR, CLR, then C2LR through C5LR.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefCLR = 32,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefC2LR = 33,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefC3LR = 34,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefC4LR = 35,


        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefC5LR = 36,
        /// <summary>
        /// The HR group spans 37–40 (AHR through DHR), and W at 41 closes the enum. Appending after
        /// 41 keeps every existing integer value unchanged.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefAHR = 37,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefBHR = 38,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefCHR = 39,


        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefDHR = 40,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eTedXRefCoefW = 41,
    }
}
