
namespace ClassJSONModule
{
    /// <summary>
    /// Define name of each command parameters
    /// </summary>
    public enum JSON_SetTemperature
    {
        /***********************Body************************/
        [TelegramLength( 5, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eSetVal = 0,
        /// <summary>
        /// The unit is three ASCII characters and is sent alongside a setpoint of length 5.
        /// </summary>
        [TelegramLength( 3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSetUnit = 1,
    }
}
