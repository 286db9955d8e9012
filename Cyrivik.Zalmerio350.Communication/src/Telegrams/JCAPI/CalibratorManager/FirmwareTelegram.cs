using System;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager
{
    /// <summary>
    /// Returns the currently installed firmware
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CurrentFirmware : TelegramValue<FirmwareInfo>
    {
    }

    /// <summary>
    /// Returns the interval in days of how often a SIB and RIB calibration check should be performed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibrationCheckInterval : TelegramValue<Int32>
    {
    }
}
