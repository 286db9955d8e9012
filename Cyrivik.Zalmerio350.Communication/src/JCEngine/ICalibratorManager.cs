using System;
using Cyrivik.Zalmerio350.App.Engine.Managers;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    /// <summary>
    /// Contract for reading and writing calibrator-wide state: stored settings slots, identity,
    /// clock and time zone, calibration dates, control parameters and protection codes. Every
    /// getter and setter here is a device operation, so a read can return something different from
    /// what was last written if the calibrator itself changed it.
    /// </summary>
    public interface ICalibratorManager
    {
        /// <summary>
        /// Property-Method for Get the settings setup.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        SettingsInfo[] SettingsList { get; }

        /// <summary>
        /// Saves the current settings to given slot.
        /// </summary>        
        /// <param name="slot">Save to this slot</param>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void SaveSettings(int slot);

        /// <summary>
        /// Loads the settings from given slot.
        /// </summary>        
        /// <param name="slot">Load from this slot</param>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void LoadSettings(int slot);


        /// <summary>
        /// Returns the calibrator device information.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        CalibratorDeviceInfo CalibratorDevice { get; }


        /// <summary>
        /// Property-Method for Get and Set the date the calibrator was calibrated.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, -1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        DateTime CalibrationDate { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the date the RIB board was calibrated.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, -1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        DateTime RIBCalibrationDate { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the date the SIB board was calibrated.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, -1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        DateTime SIBCalibrationDate { get; set; }

        /// <summary>
        /// Gets and sets the calibrator's serial number
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, -1, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        String SerialNumber { get; set; }


        /// <summary>
        /// Property-Method for Get and Set the time.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        DateTime CalibratorClock { get; set; }


        /// <summary>
        /// Converts the given computer time to a Zalmerio time.
        /// </summary>        
        /// <param name="localTime">The computer time</param>  
        /// <returns>The Zalmerio time</returns>      
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        DateTime CalibratorTimeToUtc(DateTime localTime);

        /// <summary>
        /// Converts the given Zalmerio time to a computer time.
        /// </summary>        
        /// <param name="utcTime">The Zalmerio time</param>  
        /// <returns>The computer time</returns>    
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        DateTime CalibratorTimeFromUtc(DateTime utcTime);


        /// <summary>
        /// Returns Zalmerio available timezone information along with conversion to computer time 
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.NotDone, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        aTimeZoneInfo[] CalibratorAllTimeZones { get; }

        /// <summary>
        /// Property-Method to Get and Set the Zalmerio time zone
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.NotDone, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        aTimeZoneInfo CalibratorTimeZone { get; set; }


        /// <summary>
        /// Property-Method to Get and Set the Zalmerio mode
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.NotDone, -1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        CalibratorStateInfo CalibratorMode { get; set; }


        /// <summary>
        /// Property-Method for Get and Set the zalmerio silent mode.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        bool SilentMode { get; set; }


        /// <summary>
        /// Property-Method for Get and Set the Stirrer Speed.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        int StirrerSpeed { get; set; }


        /// <summary>
        /// Property-Method to Get and Set the temperature unit (Celsius/Fahrenheit)
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        TemperatureUnitType TemperatureUnit { get; set; }


        /// <summary>
        /// Property-Method to Get and Set the slope rate
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        TemperatureSpan SlopeRate { get; set; }
        /// <summary>
        /// The access code has no attribute or description here. Its relation to the short code
        /// taken by the protection setters is not defined by this interface, so callers should not
        /// assume they are the same value.
        /// </summary>
        int AccessCode { get; set; }

        /// <summary>
        /// This is read-only, so the firmware description can be read through this interface but
        /// not changed.
        /// </summary>
        FirmwareInfo CurrentFirmware { get; }

        /// <summary>
        /// Zalmerio Options installed (Country protection, IRT, XREF, XDIFF)
        /// </summary>

        uint OptionCode { get; }

        /// <summary>
        /// This function allows access to the factory settings, reset all settings to known state
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        void SetFactoryDefaults();

        /// <summary>
        /// This function returns the time since the last Zalmerio power up
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        TimeSpan CalibratorUptime { get; }

        /// <summary>
        /// Property-Method for Get the mains power frequency.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.NotDone, -1, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        MainsFrequencyType MainsFrequency { get; }

        /// <summary>
        /// This function returns the calculated Global PID Coefficient value
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.NotDone, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        JCDouble GlobalPIDCoefficient { get; }

        /// <summary>
        /// This function returns the PID loop parameters
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        PIDCollectionInfo PIDLoopParameters { get; set; }

        /// <summary>
        /// This function returns the FPSC Regulation Factors (Kp, Ki and Kd)
        /// </summary>           
        [InterfaceStatus(InterfaceStatusAttribute.Status.NotDone, -1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        FPSCRegulationFactorsInfo FPSCRegulationFactors { get; set; }

        /// <summary>
        /// This function returns the CJ adjustment slope value      
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        JCDouble CJAdjustmentCoefficient { get; set; }

        /// <summary>
        /// This function determines how the 2.3kHz frequency is to be used. 
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P5, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        OutputSoundSyncRelayInfo OutputSoundSyncRelay { get; set; }

        /// <summary>
        /// This function causes the calibrator to produce an identifying sequence of sound and magnetic field. 
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P5, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void PlaySound(SoundType sound);


        /// <summary>
        /// This function returns the options fitted in the hardware configuration
        /// </summary>        
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P5, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        HWRevisionInfo HardwareRevision { get; }


        /// <summary>
        /// The setters for country protection, sensor protection, option code and frequency
        /// protection all take a value plus a short code and report the outcome as a bool instead
        /// of throwing. Callers should check the result and read the matching property back,
        /// because a false return means the stored value may be unchanged.
        /// </summary>
        bool SetCountryProtection(uint value, short code);
        /// <summary>
        /// This is read-only, so SetCountryProtection is the only way to change it through this
        /// interface.
        /// </summary>
        uint CountryProtection { get; }

        /// <summary>
        /// This follows the same pattern as SetCountryProtection. The bool result tells the caller
        /// whether the device took the new value.
        /// </summary>
        bool SetSensorProtection(uint value, short code);
        /// <summary>
        /// This is read-only. Change it only through SetSensorProtection.
        /// </summary>
        uint SensorProtection { get; }
        /// <summary>
        /// OptionCode above has only a getter, so this method is the one path for writing it, and
        /// it uses the same value-and-code form as the other protection setters.
        /// </summary>
        bool SetOptionCode(uint value, short code);

        /// <summary>
        /// This function sets the mains protection frequency on the calibrator.
        /// </summary> 
        bool SetFrequencyProtection(MainsFrequencyType value, short code);
        /// <summary>
        /// This is read back separately from MainsFrequency. One is the protected setting and the
        /// other is a get-only measured or reported frequency, so the two can differ.
        /// </summary>
        MainsFrequencyType FrequencyProtection { get; }

        /// <summary>
        /// Neither a unit nor a valid range is given by this interface, so check the device or its
        /// implementation before writing new values.
        /// </summary>
        int CalibrationCheckInterval { get; set; }
    }
}
