
/*
 * Names the fields of the XRef port record in order. Each member's integer value gives its
 * position, and its TelegramLength attribute gives the field's length, data type and access; every
 * field here is read-write. Text fields carry the serial number, temperature limits and
 * calibration details, and the calibration coefficients follow as doubles of length 8.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_RibXRefPort
    {
        /***********************Body************************/
        [TelegramLength(25, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefSerialno = 0,

        /// <summary>
        /// Max precedes min, as on the Diff port, while the XRef probe lists min first, so the two
        /// cannot share one field order.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefMaxTemp = 1,
        /// <summary>
        /// Units here are ten characters wide, against four on the XRef probe.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefMaxTempUnit = 2,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefMinTemp = 3,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefMinTempUnit = 4,

        /// <summary>
        /// Date, initials and period have the same lengths and types as on the Diff port: 10, 3 and
        /// 2.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefCalDate = 5,
        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefCalInitials = 6,
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eRibXRefCalPeriod = 7,

        /// <summary>
        /// Coefficient type is text of length 15 here, while the XRef probe sends it as an integer
        /// of length 2.
        /// </summary>
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eRibXRefCoefType = 8,
        /// <summary>
        /// From R0 on every member is a double of length 8, so the coefficient block from 9 to 24
        /// spans sixteen fields.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefR0 = 9,

        /// <summary>
        /// R0 through CHR sit 16 below their XRef probe counterparts; for example, A is 10 here
        /// against 26 on the probe.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefA = 10,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefB = 11,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefC = 12,
        /// <summary>
        /// The low range set runs up to C5 and the high range set stops at C; W comes last.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefRTPW = 13,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefALR = 14,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefBLR = 15,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefCLR = 16,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefC2LR = 17,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefC3LR = 18,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefC4LR = 19,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefC5LR = 20,
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefAHR = 21,

        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefBHR = 22,
        /// <summary>
        /// CHR at 23 is the last member still 16 below its probe counterpart at 39, because the
        /// probe places DHR before W, leaving W 17 below.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefCHR = 23,

        /// <summary>
        /// W closes the enum at 24, giving 25 members counting from 0.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eRibXRefCoefW = 24,
    }
}
