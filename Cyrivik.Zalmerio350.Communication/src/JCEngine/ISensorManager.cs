using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    /// <summary>
    /// Contract for the calibrator's sensor side: live readings, display precision, port
    /// configuration and per-port adjustments, the set temperature, and service data collection.
    /// The Info types returned by the properties are snapshots, so changing one has no effect until
    /// it is assigned back through the property setter.
    /// </summary>
    public interface ISensorManager
    {
        /// <summary>
        /// Property-Method to get all the calibrator's sensor readings
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        LogicalSensorsInfo LiveSensors { get; }

        /// <summary>
        /// Property-Method to get and set the number of displayed decimal places for errors and set resolution
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        int NumberOfSetDecimals { get; set; }

        /// <summary>
        /// Property-Method to get and set the number of displayed decimal places for read values
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        int NumberOfReadDecimals { get; set; }

        /// <summary>
        /// Property-Method to get and set the number of displayed decimal places for true values
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        int NumberOfTrueDecimals { get; set; }

        /// <summary>
        /// Property-Method to get and set the number of displayed decimal places for Test Point
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        int NumberOfSensorDecimals { get; set; }

        /// <summary>
        /// Property-Method to get and set whether or not to use Celsius/Fahrenheit for the sensor units
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        bool SensorConvertToTemperature { get; set; }

        /// <summary>
        /// Property-Method to get and set whether or not to use Celsius/Fahrenheit for the XREF units
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        bool XRefConvertToTemperature { get; set; }

        /// <summary>
        /// Sets the set temperature
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        Temperature SETTemperature { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for SIB V(DC) port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortSibVoltageInfo SibVoltagePort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for SIB I(DC) port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortSibCurrentInfo SibCurrentPort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for SIB Thermocouple port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortSibTCInfo SibTCPort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for SIB RTD port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortSibRTDInfo SibRTDPort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for RIB XREF port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortRibXREFInfo RibXREFPort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for RIB XDIFFERENCE port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortRibXDIFFInfo RibXDIFFPort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the user limits for the set temperature.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        MinMaxTemperatureInfo UserMinMaxSetTemperature { get; set; }

        /// <summary>
        /// Property-Method to get the factory limits for the set temperature.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.NotDone, -1, "-", InterfaceStatusAttribute.UIStatus.NotImplemented)]
        MinMaxTemperatureInfo FactoryMinMaxSetTemperature { get; }

        /// <summary>
        /// These carry no arguments, so a handler has to re-read RibXREFPort to see the new
        /// configuration. They use the library's own MethodInvoker delegate, not the Windows Forms
        /// one.
        /// </summary>
        event MethodInvoker RibXREFPortChanged;
        /// <summary>
        /// This is the XDIFF counterpart of RibXREFPortChanged. A handler has to re-read
        /// RibXDIFFPort to get the new value.
        /// </summary>
        event MethodInvoker RibXDIFFPortChanged;

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for CB IREF port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortCbIREFInfo CbIREFPort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for CB TC1 port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortCbTC1Info CbTC1Port { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the Port Configuration for CB TC2 port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        PortCbTC2Info CbTC2Port { get; set; }

        /// <summary>
        /// Property-Method to get the SensorTC1 sensor status.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        SensorTC1StatusInfo SensorTC1Status { get; }

        /// <summary>
        /// Property-Method to get the SensorTC2 sensor status.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        SensorTC2StatusInfo SensorTC2Status { get; }

        /// <summary>
        /// Property-Method to get the SensorCB sensor status.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        SensorCBStatusInfo SensorCBStatus { get; }

        /// <summary>
        /// Property-Method to get the SensorCJAmbient sensor status.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        SensorCJAmbientStatusInfo SensorCJAmbientStatus { get; }

        /// <summary>
        /// ZalmerioCalc uses it
        /// Get SIB and RIB Sensor Counts without ADC adjustment, external TC cold junction or linearization adjustment.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        RegulatorRawDataInfo RegulatorRawData { get; }

        /// <summary>
        /// Property-Method to get the RIB A/D converter values.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        RIBADConverterInfo RIBADConverter { get; }

        /// <summary>
        /// This gives no payload either, so a handler re-reads SETTemperature. Whether the event
        /// also fires for changes made at the device itself is not defined here.
        /// </summary>
        event MethodInvoker SETTemperatureChanged;

        /// <summary>
        /// Property (get) Sensor Triac Value
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        TriacInfo Triac { get; }

        /// <summary>
        /// Property temperature control
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        TemperatureControlInfo TemperatureControl { get; }

        /// <summary>
        /// Start and Stop take arrays of collection types, so several streams can be switched in
        /// one call. Stop callers should pass the same types that were started, because the
        /// contract does not say whether stopping a type that was never started is allowed.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void StartServiceDataCollection(ServiceCollectionTypes[] types);
        /// <summary>
        /// This is the counterpart of StartServiceDataCollection. Passing an empty array has no
        /// stated meaning in this contract.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void StopServiceDataCollection(ServiceCollectionTypes[] types);

        /// <summary>
        /// Property-Method to get the SIB A/D converter values.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        SIBADConverterInfo SIBADConverter { get; }

        /// <summary>
        /// Property-Method to get the CB A/D converter values.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        CBADConverterInfo CBADConverter { get; }

        /// <summary>
        /// Property-Method to get the list of sensors under test.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        Sensor[] SUTSensorList { get; }

        /// <summary>
        /// Property-Method for Get and Set the sensor under test.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        string SensorUnderTest { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the read port on rear of the calibrator SIB module.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P2, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        SensorType SibPort { get; set; }

        /// <summary>
        /// Property-Method for Get and Set whether or not to use the external reference sensor.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        bool UseExternalReferenceSensor { get; set; }

        /// <summary>
        /// Property-Method for Get and Set whether or not to enable the XREF port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        bool EnableSetFollowsXREF { get; set; }

        /// <summary>
        /// Property-Method for Get and Set whether or not to enable the XDIFF port.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        bool EnableSetFollowsXDIFF { get; set; }

        /// <summary>
        /// Property-Method for Get and Set the StabilitySetup.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        StabilitySetupInfo StabilitySetup { get; set; }

        /// <summary>
        /// Visible state of the SUT sensor in the calibrator display
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, Priority.P4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        bool SensorVisible { get; set; }

        /// <summary>
        /// These are for changing the line resistance and gain and offset adjustments for the sib v(dc) port
        /// </summary>
        InputAdjustmentInfo SibVoltagePortAdjustment { get; set; }

        /// <summary>
        /// These are for changing the line resistance and gain and offset adjustments for the sib i(dc) port
        /// </summary>
        InputAdjustmentInfo SibCurrentPortAdjustment { get; set; }

        /// <summary>
        /// These are for changing the gain and offset adjustments for the sib thermocouple TC port
        /// </summary>
        InputAdjustmentInfo SibTCPortAdjustment { get; set; }

        /// <summary>
        /// These are for changing the gain and offset adjustments for the sib thermocouple CJ port
        /// </summary>
        InputAdjustmentInfo SibCJCPortAdjustment { get; set; }

        /// <summary>
        /// These are for changing the line resistance and gain and offset adjustments for the RTD 400 ohm port
        /// </summary>
        InputAdjustmentInfo SibRTD400PortAdjustment { get; set; }

        /// <summary>
        /// These are for changing the line resistance and gain and offset adjustments for the RTD 4000 ohm port
        /// </summary>
        InputAdjustmentInfo SibRTD4000PortAdjustment { get; set; }

        /// <summary>
        /// These are for changing the line resistance and gain and offset adjustments for the RTD xref port
        /// </summary>
        InputAdjustmentInfo RibXRefPortAdjustment { get; set; }

        /// <summary>
        /// These are for changing the line resistance and gain and offset adjustments for the RTD xdiff port
        /// </summary>
        InputAdjustmentInfo RibXDiffPortAdjustment { get; set; }
    }
}
