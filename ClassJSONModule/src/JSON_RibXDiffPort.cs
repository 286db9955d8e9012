
/*
 * Names the writable settings of the Rib XDiff port. Every member is eReadWrite, and the explicit
 * values run 0–10 without gaps. Each TelegramLength attribute states the figure, data kind and
 * access of its member.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_RibXDiffPort
    {
        /***********************Body************************/
        [TelegramLength(25, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffSerialno = 0,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffMaxTemp = 1,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffMaxTempUnit = 2,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffMinTemp = 3,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffMinTempUnit = 4,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffCalDate = 5,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffCalInitials = 6,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eRibXDiffCalPeriod = 7,

        /// <summary>
        /// The three coefficients are not encoded alike. CoefA is an ASCII string with a figure of
        /// 15, while CoefB and CoefC are eDouble with 8. Code that reads them as a set has to go by
        /// each attribute, not assume one type.
        /// </summary>
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXDiffCoefA = 8,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXDiffCoefB = 9,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXDiffCoefC = 10,
    }
}
