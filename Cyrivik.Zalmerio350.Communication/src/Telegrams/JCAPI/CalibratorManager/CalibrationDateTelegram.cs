using System;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager
{
    /// <summary>
    /// Returns the calibration date of the SIB and RIB.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibrationDate : TelegramValue<DateTime>
    {
    }

    /// <summary>
    /// Returns the calibration date of the RIB.
    /// Returns DateTime.MinValue if the calibration of the RIB has failed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class RIBCalibrationDate : TelegramValue<DateTime>
    {
    }

    /// <summary>
    /// Returns the calibration date of the SIB.
    /// Returns DateTime.MinValue if the calibration of the SIB has failed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SIBCalibrationDate : TelegramValue<DateTime>
    {
    }

    /// <summary>
    /// Returns the runtime of the current calibrator session, in ticks: XmlSerializer writes a
    /// TimeSpan as an empty element.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibratorUptime : TelegramValue<long>
    {
    }

    /// <summary>
    /// Returns the current time of the calibrator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibratorClock : TelegramValue<DateTime>
    {
    }

    /// <summary>
    /// Returns the converted CalibratorClock time according to the TimeZone currently set for the calibrator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibratorTimeToUtc : TelegramValue<DateTime>
    {
    }

    /// <summary>
    /// Returns the converted CalibratorClock time according to the TimeZone currently set for the calibrator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibratorTimeFromUtc : TelegramValue<DateTime>
    {
    }

    /// <summary>
    /// Returns a collection of all TimeZones available in Calibrator
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibratorAllTimeZones : TelegramValue<aTimeZoneInfo[]>
    {
    }

    /// <summary>
    /// Returns the currently set time zone of the calibrator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibratorTimeZone : TelegramValue<aTimeZoneInfo>
    {
    }

}
