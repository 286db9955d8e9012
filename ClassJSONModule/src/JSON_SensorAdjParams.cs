
/*
 * Names three writable adjustment parameters: an integer sensor selector at 0 and two eDouble
 * coefficients, A at 1 and B at 2, each with a figure of 5.
 */
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_SensorAdjParams
    {
        /***********************Body************************/
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSensorSelect = 0,

        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eAdjustCoefA = 1,
        [TelegramLength(5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eAdjustCoefB = 2,
    }
}
