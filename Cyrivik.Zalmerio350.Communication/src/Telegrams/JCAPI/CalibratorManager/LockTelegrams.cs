using System;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager
{
    /// <summary>
    /// Sets the country code protection lock.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SetCountryProtection : TelegramValue<SetProtectionInfo>
    {
    }

    /// <summary>
    /// Returns the country code protection lock status.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CountryProtection : TelegramValue<UInt32>
    {
    }


    /// <summary>
    /// Sets the sensor protection lock.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SetSensorProtection : TelegramValue<SetProtectionInfo>
    {
    }


    /// <summary>
    /// Sets the optioncode for the Zalmerio.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SetOptionCode : TelegramValue<SetProtectionInfo>
    {
    }

    /// <summary>
    /// Returns the sensor protection lock status.
    /// 1 - conductors are stable
    /// 0 - conductors are not sable
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SensorProtection : TelegramValue<UInt32>
    {
    }

    /// <summary>
    /// Returns the optioncode
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class OptionCode : TelegramValue<UInt32>
    {
    }

    /// <summary>
    /// Sets the frequency protection lock.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SetFrequencyProtection : TelegramValue<SetFrequencyProtectionInfo>
    {
    }

    /// <summary>
    /// Returns the frequency protection lock status.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class FrequencyProtection : TelegramValue<MainsFrequencyType>
    {
    }

    /// <summary>
    /// Returns the Calibrator Access Code
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AccessCode : TelegramValue<int>
    {
    }
    
}
