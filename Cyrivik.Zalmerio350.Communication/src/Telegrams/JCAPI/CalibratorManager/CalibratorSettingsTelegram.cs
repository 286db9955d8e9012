using Cyrivik.Zalmerio350.App.Engine.Managers;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager
{
    /// <summary>
    /// Returns the network frequency of the calibrator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class MainsFrequency : TelegramValue<MainsFrequencyType>
    {
    }

    /// <summary>
    /// Returns the general PID coefficients
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class GlobalPIDCoefficient : TelegramValue<JCDouble>
    {
    }

    /// <summary>
    /// Returns the current calibrator PID Loop Parameters in all modes
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PIDLoopParameters : TelegramValue<PIDCollectionInfo>
    {
    }

    /// <summary>
    /// Returns the CJ coefficient for TC input measurements
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CJAdjustmentCoefficient: TelegramValue<JCDouble>
    {
    }

    /// <summary>
    /// Returns the calibrators internal FPSC regulation factor
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class FPSCRegulationFactors : TelegramValue<FPSCRegulationFactorsInfo>
    {
    }

    /// <summary>
    /// Returns the serial number 
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SerialNumber : TelegramValue<string>
    {
    }

    /// <summary>
    /// Returns the silent mode
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SilentMode : TelegramValue<bool>
    {
    }

    /// <summary>
    /// Returns information about all settings available on the calibrator
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SettingsList : TelegramValue<SettingsInfo[]>
    {
    }

    /// <summary>
    /// Returns true when a Relay output at the extension port is bound to
    /// generate a sync impulse when starting a sound otherwise return false.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class OutputSoundSyncRelay : TelegramValue<OutputSoundSyncRelayInfo>
    {
    }

    /// <summary>
    /// Returns the sound that is currently used  
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PlaySound : TelegramValue<SoundType>
    {
    }

    /// <summary>
    /// Returns the speed of the stirrer on all channels.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class StirrerSpeed : TelegramValue<int>
    {
    }

    /// <summary>
    /// Returns the unit currently used for all temperature values.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class TemperatureUnit : TelegramValue<TemperatureUnitType>
    {
    }

    /// <summary>
    /// Returns the size of the temperature step, in unit given by TemperatureUnit, applied for every second.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SlopeRate : TelegramValue<TemperatureSpan>
    {
    }
        
}
