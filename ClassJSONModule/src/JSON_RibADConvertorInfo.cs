
/*
 * Names the read-only readings of the Rib converter, one enum member per value. Each member
 * carries a TelegramLength attribute that pairs a figure with a CalibratorDataTypes kind and an
 * AccessModifiers flag, and every member here is eReadOnly. The explicit values run from 0 to 15
 * with no gaps, so a member's integer equals its position in the list. Renumbering or reordering
 * members changes what any integer cast of them yields. Temperatures, inputs and units are ASCII
 * strings with a figure of 10. Converter counts are eInt with a figure of 8.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_RibADConvertorInfo
    {
        /***********************Body************************/

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibXRefTemperature = 0,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibXRefTempUnit = 1,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibXRefInputValue = 2,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibXRefInputUnit = 3,

        /// <summary>
        /// The converter counts come in pairs marked ADC1 and ADC0, one pair for each of three
        /// references (XRef, XRef1, XRef2) at values 4–9. The first member of the pair is spelled
        /// eSibXRefADC1 but sits in the same Rib block as the others.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibXRefADC1 = 4,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRibXRefADC0 = 5,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRibXRef1ADC1 = 6,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRibXRef1ADC0 = 7,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRibXRef2ADC1 = 8,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRibXRef2ADC0 = 9,

        /// <summary>
        /// Values 10–15 repeat the temperature, input and count layout of the XRef block for DLC.
        /// Here there is a single ADC count and a REFADC count instead of ADC1/ADC0 pairs.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibDLCTemperature = 10,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibDLCTempUnit = 11,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibDLCInputValue = 12,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRibDLCInputUnit = 13,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRibDLCADC = 14,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRibDLCREFADC = 15,
    }
}
