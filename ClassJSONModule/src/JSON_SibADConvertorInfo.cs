
/*
 * Names the read-only readings of the Sib converter for two sensors. Every member is eReadOnly.
 * Sensor 1 occupies values 0–22 and sensor 2 values 23–45. The second block repeats the first
 * member for member with identical attributes, so a sensor‑2 member equals its sensor‑1
 * counterpart plus 23. For example, eSibADCName 0 maps to eSibADCName2 23, and eSibRef2ADC_IOFF_CJ
 * 22 maps to eSibRef2ADC_IOFF_CJ2 45. Inserting a member into one block breaks that fixed offset.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_SibADConvertorInfo
    {
        /***********************Body************************/
        /// <summary>
        /// Sensor #1 Infomation
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCName = 0,
        /// <summary>
        /// CvrtTemp is the block's only eBool member, yet its TelegramLength figure is 10 like the
        /// string members around it.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eSibADCCvrtTemp = 1,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputType = 2,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputValue = 3,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputUnit = 4,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputRaw = 5,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCTemperature = 6,
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCTempUnit = 7,

        /// <summary>
        /// Values 8–13 hold three pairs of integer counts: the sensor's own ION/OFF pair, then
        /// ION/IOFF pairs for Ref1 and Ref2.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibADC_ION = 8,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibADC_OFF = 9,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_ION = 10,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_IOFF = 11,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_ION = 12,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_IOFF = 13,

        //The following telegrams are for CJ
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputValue_CJ = 14,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputUnit_CJ = 15,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputRaw_CJ = 16,
        /// <summary>
        /// In the CJ run (14–22), eSibADC_ION_CJ is declared as an ASCII string with a figure of
        /// 10. The other CJ counts from 18 onward are eInt with 8, so the type follows the
        /// attribute rather than the name pattern.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADC_ION_CJ = 17,

        /// <summary>
        /// The CJ counts continue with OFF, then the Ref1 and Ref2 ION/IOFF pairs through value 22,
        /// ending sensor 1.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibADC_OFF_CJ = 18,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_ION_CJ = 19,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_IOFF_CJ = 20,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_ION_CJ = 21,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_IOFF_CJ = 22,

        /// <summary>
        /// Sensor #2 Infomation
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCName2 = 23,
        /// <summary>
        /// Sensor 2 begins at 23 with the same name, flag and input members as sensor 1. The flag
        /// again is eBool with a figure of 10.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eSibADCCvrtTemp2 = 24,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputType2 = 25,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputValue2 = 26,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputUnit2 = 27,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputRaw2 = 28,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCTemperature2 = 29,
        /// <summary>
        /// As at 7, the temperature unit takes a figure of 4, the only one below 10 among the
        /// strings of this block.
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCTempUnit2 = 30,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibADC_ION2 = 31,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibADC_OFF2 = 32,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_ION2 = 33,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_IOFF2 = 34,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_ION2 = 35,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_IOFF2 = 36,

        //The following telegrams are for CJ
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputValue_CJ2 = 37,
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputUnit_CJ2 = 38,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADCInputRaw_CJ2 = 39,
        /// <summary>
        /// eSibADC_ION_CJ2 mirrors value 17 as an ASCII string of 10. The integer counts from 41 to
        /// 45 close sensor 2 and the enum.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSibADC_ION_CJ2 = 40,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibADC_OFF_CJ2 = 41,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_ION_CJ2 = 42,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef1ADC_IOFF_CJ2 = 43,
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_ION_CJ2 = 44,

        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSibRef2ADC_IOFF_CJ2 = 45,
    }
}
