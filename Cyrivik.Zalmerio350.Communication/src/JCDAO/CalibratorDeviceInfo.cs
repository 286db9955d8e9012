using System;
using System.Linq;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Holds the device descriptor for the connected calibrator.
    /// </summary>
    public class CalibratorDeviceInfo
    {
        /// <summary>
        /// Serial number of the calibrator in the format ASYY-WWN-XXXX, where:
        /// A = Assembling plant
        /// S = Series
        /// YY = Year of manufacture
        /// WW = Week of manufacture
        /// N = Product number per week
        /// XXXX = Serial number
        /// </summary>
        public String Serial { get; set; }

        /// <summary>
        /// Currently always 2
        /// </summary>
        public int ProtocolVersion { get; set; }

        /// <summary>
        /// Specifies the model of the calibrator:
        /// Zalmerio RTC_420A = 8420
        /// Zalmerio RTC_150A  = 7150
        /// Zalmerio RTC_150   = 4150
        /// Zalmerio RTC_350   = 4350
        /// Zalmerio RTC_420   = 8420
        /// Zalmerio RTC_850   = 4850
        /// Zalmerio TC_150    = 4151
        /// Zalmerio TSP_150    = 5151
        /// </summary>
        public int ModelId { get; set; }

        /// <summary>
        /// The current software revision of the calibrator.
        /// NB: this is not the same as revision id returned from firmware upgrades.
        /// The way to decode this id is as follows: YYWWNNPP
        /// YY = last two digits of the year it was compiled
        /// WW = the week number of the year
        /// NN = the revisions of the system during that week
        /// PP = No specific meaning
        /// </summary>
        public int CBSWVersion { get; set; }

        /// <summary>
        /// The hardware revision of the control board, should be a value from 0 to 10
        /// </summary>
        public int CBHWVersion { get; set; }

        /// <summary>
        /// Specifies the type of the calibrator. Internally the value is received
        /// from the calibrator and mapped to a value out of the enumeration.
        /// </summary>
        public int InstrumentType { get; set; }

        /// <summary>
        /// The calibrator supports a "Silent Mode" in which the buzzer
        /// controlled by the control board will not be activated any more.
        /// This is a configuration option which must be enabled by the field service engineers.
        /// </summary>
        public bool HasSilentMode { get; set; }

        /// <summary>
        /// Tells whether or not the Calibrator has the FPSC module installed as an option.
        /// </summary>
        public bool HasFPSC { get; set; }

        /// <summary>
        /// Tells whether or not the Calibrator has the built int heat stirrer installed
        /// </summary>
        public bool HasStirrer { get; set; }

        /// <summary>
        /// A plain backing field. The property accessors do no validation or range check against
        /// MinMaxSetTemperature.
        /// </summary>
        private MinMaxTemperatureInfo m_FactoryMinMaxSetTemperature;

        /// <summary>
        /// Holds the factory default minimum and maximum temperatures the calibrator(block)
        /// will support. These may vary between different instruments and the service
        /// engineers may configure the calibrator to a more narrow span than the default given.
        /// </summary>
        public MinMaxTemperatureInfo FactoryMinMaxSetTemperature
        {
            get { return m_FactoryMinMaxSetTemperature; }
            set { m_FactoryMinMaxSetTemperature = value; }
        }

        /// <summary>
        /// Holds the minimum and maximum set settemperature of this instance.
        /// </summary>
        public MinMaxTemperatureInfo MinMaxSetTemperature { get; set; }

        /// <summary>
        /// Identification flag, which corresponds with the frequency option of the mainboard.
        /// </summary>
        public MainsFrequencyType MainFreq { get; set; }

        /// <summary>
        /// Tells whether or not the accepted <see cref="MainsFrequencyType"/> is sent to another calibrator
        /// </summary>
        public bool MainFreqAccepted { get; set; }

        /// <summary>
        /// holds the <see cref="ModelType"/> extracted from the <see cref="ModelId"/>
        /// </summary>
        public ModelType Model { get { return (ModelType)(ModelId - (int)ModelVariant); } }

        /// <summary>
        /// holds the <see cref="ModelVariantType"/> extracted from the <see cref="ModelId"/>
        /// </summary>
        public ModelVariantType ModelVariant { get { return (ModelVariantType)(ModelId / 100 % 10 * 100); } }

        /// <summary>
        /// holds a string representation of the current <see cref="ModelType"/> and <see cref="ModelVariantType"/>
        /// </summary>
        public string ModelName
        {
            // ModelVariant is the hundreds digit of ModelId times 100, and Model is what remains
            // after subtracting it. For example, 4350 gives a variant of 4350 / 100 % 10 * 100 =
            // 300 and a model of 4050. If a value is not a defined enum member, ToString prints
            // the number instead. Underscores in the model name become hyphens.
            get { return Model.ToString().Replace("_", "-") + " " + ModelVariant; }
        }
        
        /// <summary>
        /// holds a boolean indicating whether reference input board is enabled
        /// </summary>
        public bool EnableReferenceInputBoard { get { return ModelVariant == ModelVariantType.B || ModelVariant == ModelVariantType.C; } }

        /// <summary>
        /// holds a boolean indicating whether sensor input board is enabled
        /// </summary>
        public bool EnableSensorInputBoard { get { return ModelVariant == ModelVariantType.B || ModelVariant == ModelVariantType.D; } }

        /// <summary>
        /// holds a boolean indicating whether workorders should be enabled
        /// </summary>
        public bool EnableWorkorders { get { return ModelVariant == ModelVariantType.B; } }

        /// <summary>
        /// holds a boolean indicating whether switchTest should be enabled
        /// </summary>
        public bool EnableSwitchTest { get { return ModelVariant == ModelVariantType.B; } }

        /// <summary>
        /// holds a boolean indicating whether reference input board initialize failed
        /// </summary>
        public bool EnableReferenceInputBoardFailed { get; set; }

        /// <summary>
        /// holds a boolean indicating whether sensor input board initialize failed
        /// </summary>
        public bool EnableSensorInputBoardFailed { get; set; }

        /// <summary>
        /// holds a boolean indicating whether reference input board is calibrated
        /// </summary>
        public bool IsReferenceInputBoardCalibrated { get; set; }

        /// <summary>
        /// holds a boolean indicating whether sensor input board is calibrated
        /// </summary>
        public bool IsSensorInputBoardCalibrated { get; set; }
    }

    /// <summary>
    /// Holds the current active mode of the calibrator.
    /// </summary>
    public class CalibratorStateInfo
    {
        /// <summary>
        /// if the calibrator is in simulated mode
        /// </summary>
        public bool IsSimulated { get; set; }

        /// <summary>
        /// The active mode of the calibrator.
        /// </summary>
        public CalibratorStateType CalibratorState { get; set; }

        /// <summary>
        /// Used when Jacalio is in control of calibrator. 
        /// Will hold the current state of the calibrator while Jacalio is used.
        /// </summary>
        public CalibratorRemoteStateType CalibratorRemoteState { get; set; }
    }

    /// <summary>
    /// Represents the cold junction compensation settings
    /// </summary>
    [Serializable]
    public class ColdJunctionCompensationInfo 
    {
        /// <summary>
        /// Represents the cold junction manner compensation mode
        /// </summary>
        public enum CompensationMode { Automatic, Manual }
        /// <summary>
        /// Holds the compensation mode
        /// </summary>
        public CompensationMode Mode { get; set; }

        /// <summary>
        /// Holds the manual temperature value
        /// </summary>
        public Temperature ManualTemp { get; set; }
        /// <summary>
        /// Returns a copy of the current object
        /// </summary>
        /// <returns></returns>
        public ColdJunctionCompensationInfo Copy()
        {
            // This is a shallow copy. ManualTemp is assigned as it stands rather than rebuilt.
            return new ColdJunctionCompensationInfo() { ManualTemp = ManualTemp, Mode = Mode };
        }
    }

    /// <summary>
    /// Represents a control board error reported by the calibrator
    /// </summary>
    public class ControlBoardErrorEventArgs : EventArgs
    {
        /// <summary>
        /// On tells whether the error identified by Code is being raised or cleared.
        /// </summary>
        public bool On { get; set; }
        public byte Code { get; set; }
    }

    /// <summary>
    /// Encapsulates the debugging information of the calibrator in addition to the heartbeat message
    /// </summary>
    public class DebugInfo
    {
        /// <summary>
        /// Holds timestamp for last succesful control board heartbeat message
        /// </summary>
        public DateTime LastControlBoardConnect { get; set; }

        /// <summary>
        /// Holds information about the last reason the control board reset
        /// </summary>
        public string ResetCause { get; set; }

        /// <summary>
        /// Holds CPU load
        /// </summary>
        public Int32 CpuLoad { get; set; }

    }

    /// <summary>
    /// Describes general firmware information
    /// </summary>
    public class FirmwareInfo
    {
        /// <summary>
        /// Version and Description start as empty strings, so readers get "" rather than null when
        /// the calibrator supplies nothing.
        /// </summary>
        public FirmwareInfo()
        {
            Version = "";
            Description = "";
        }

        /// <summary>
        /// Holds the date and time of the firmware - may not be used by the firmware in which case the value is DateTime.MinValue
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Holds the version number of the firmware
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// holds a textual description of the firmware
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// Holds the regulation factors used by the builtin FPSC.
    /// </summary>
    [Serializable]
    public class FPSCRegulationFactorsInfo
    {
        /// <summary>
        /// FPSC Regulation Factor for the first range
        /// </summary>
        public JCDouble F1 { get; set; }
        
        /// <summary>
        /// FPSC Regulation Factor for the second range
        /// </summary>
        public JCDouble F2 { get; set; }

        /// <summary>
        /// FPSC Regulation Factor for the third range
        /// </summary>
        public JCDouble F3 { get; set; }

        /// <summary>
        /// FPSC Regulation Factor for the fourth range
        /// </summary>
        public JCDouble F4 { get; set; }
    }

    /// <summary>
    /// Describes the hardware revision of the control board
    /// </summary>
    public class HWRevisionInfo
    {
        /// <summary>
        /// Holds the hardware revision of the main board
        /// </summary>
        public byte MainBoardRevision { get; set; }
        
        /// <summary>
        /// Holds the hardware revision of the sensor input board
        /// </summary>
        public byte SensorInputBoardRevision { get; set; }

        /// <summary>
        /// Holds the hardware revision of the reference input board
        /// </summary>
        public byte ReferenceInputBoardRevision { get; set; }

        /// <summary>
        /// Holds the hardware revision of the control board
        /// </summary>
        public int CBRevision { get; set; }

    }

    /// <summary>
    /// Holds the correction factors used for correcting readings measured through the
    /// calibration hardware.
    /// Internally always used microvolts
    /// </summary>
    [Serializable]
    public class InputAdjustmentInfo
    {
        /// <summary>
        /// Correction constant offset to apply to measured BitValue
        /// </summary>
        public JCDouble A { get; set; }
        /// <summary>
        /// Correction linear factor used as coefficient of BitValue (bit/bit)
        /// </summary>
        public JCDouble B { get; set; }
    }

    /// <summary>
    /// Encapsulates information about the volatage PORT Adjustments
    /// </summary>
    [Serializable]
    public class PortSibVoltageInfo
    {
        public LinearSensorConversion Conversion { get; set; }
    }

    /// <summary>
    /// Encapsulates information about the port Adjustments
    /// </summary>
    public class PortSibCurrentInfo
    {
        public LinearSensorConversion Conversion { get; set; }
    }

    /// <summary>
    /// Encapsulates information about a specific ZALMERIO sib thermocouple calibration channels such as
    /// e.g. Cold Junction Compensation
    /// </summary>
    public class PortSibTCInfo
    {
        /// <summary>
        /// Holds information about Cold Junctuion Compensation for thermocouple sensors to this channel
        /// Only used on sensor input calibration card
        /// </summary>
        public ColdJunctionCompensationInfo ColdJunction { get; set; }

        /// <summary>
        /// Holds information about the sensor typ currently connected to this channel
        /// </summary>
        public string SensorType { get; set; }

        /// <summary>
        /// Convienance method for creating a copy of this object. The client is (re)sposnbile for ensure no
        /// need for a deep copy which as of writing is not avaiable
        /// </summary>
        /// <returns></returns>
        public PortSibTCInfo Copy()
        {
            // ColdJunction is copied through its own Copy, and null stays null. SensorType is a
            // string, so sharing the reference is harmless.
            return new PortSibTCInfo() { ColdJunction = (this.ColdJunction == null) ? null : this.ColdJunction.Copy(), SensorType = this.SensorType };
        }
    }

    /// <summary>
    /// Encapsulates information about a specific ZALMERIO control card RTD calibration channels such as
    /// e.g. Config 
    /// </summary>
    public class PortSibRTDInfo
    {
        /// <summary>
        /// Holds information about Config for RTD sensors to this channel
        /// Only used on sensor input calibration card
        /// </summary>
        public RTDConfigInfo Config { get; set; }

        /// <summary>
        /// Holds information about the sensor typ currently connected to this channel
        /// </summary>
        public string SensorType { get; set; }
    }

    /// <summary>
    /// Encapsulates information about a specific ZALMERIO control card XREF calibration channels such as
    /// Coefficients and Calculation Method
    /// </summary>
    public class PortRibXREFInfo
    {
        public Teds Teds { get; set; }
    }

    /// <summary>
    /// Encapsulates information about a specific ZALMERIO control card XDIFF calibration channels such as
    /// Coefficients and Calculation Method
    /// </summary>
    public class PortRibXDIFFInfo
    {
        public Teds Teds { get; set; }
    }

    /// <summary>
    /// Encapsulates the calibration information for IREF
    /// </summary>
    public class PortCbIREFInfo
    {
        /// <summary>
        /// Holds information about Coefficients and Calculation Method for this channel
        /// </summary>
        public TemperatureCalcCoefficientsInfo Coefficients { get; set; }
    }

    /// <summary>
    /// Encapsulates the calibration information for TC1
    /// </summary>
    public class PortCbTC1Info
    {
        /// <summary>
        /// Holds information about Coefficients and Calculation Method for this channel
        /// </summary>
        public TemperatureCalcCoefficientsInfo Coefficients { get; set; }
    }

    /// <summary>
    /// Encapsulates the calibration information for TC2
    /// </summary>
    public class PortCbTC2Info
    {
        /// <summary>
        /// Holds information about Coefficients and Calculation Method for this channel
        /// </summary>
        public TemperatureCalcCoefficientsInfo Coefficients { get; set; }
    }


    /// <summary>
    /// Stores information on how to translate bit values in the calibration cards ADC to a volt value (or current value)
    /// </summary>
    public class LinearSensorConversion
    {
        /// <summary>
        /// The two temperature/input pairs are the end points of a straight-line conversion between
        /// measured input and temperature.
        /// </summary>
        public Temperature LowTemp { get; set; }
        public Temperature HighTemp { get; set; }
        public JCDouble LowInput { get; set; }
        public JCDouble HighInput { get; set; }
    }

    /// <summary>
    /// A product that can be mounted on the calibrator for measuring e.g. temperature 
    /// in validation card or the sensor under test in a sensor input card.
    /// </summary>
    public class Sensor
    {
        /// <summary>
        /// could be EAN number, the actual ID number or an empty string
        /// </summary>
        public String ID { get; set; }

        /// <summary>
        /// The descriptional name of the sensor.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// specifies the sensor type.
        /// </summary>
        public SensorType Type { get; set; }
    }

    /// <summary>
    /// Utility class to help fetching the Xml-schemas embedded of this assemble and deserialize
    /// and return an XmlSchemaComplexType, which can then be used to dynaically set a the MaxLength restrictions
    /// based on a variable in the GUI
    /// </summary>
    internal static class SchemaUtility
    {
        /// <summary>
        /// Gets the complex type defined by the schema and the given rule.
        /// </summary>
        /// <param name="schema"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static System.Xml.Schema.XmlSchemaComplexType GetComplexType(System.Xml.Schema.XmlSchema schema, string typeName)
        {
            // Both arguments are checked before the lookup. An empty type name throws the same
            // exception as a null one.
            if (schema == null)
                throw new ArgumentNullException("schema");

            if (string.IsNullOrEmpty(typeName))
                throw new ArgumentNullException("typeName");

            // The name is built without a namespace, so only types declared with no target
            // namespace will match.
            System.Xml.XmlQualifiedName schemaElement = new System.Xml.XmlQualifiedName(typeName);
            // The table returns null for an unknown name, and the cast passes that null through. A
            // type that exists but is not complex makes the cast throw InvalidCastException.
            return (System.Xml.Schema.XmlSchemaComplexType)schema.SchemaTypes[schemaElement];
        }

        /// <summary>
        /// Gets the schema specified by the given name.
        /// </summary>
        /// <param name="schemaName"></param>
        /// <returns></returns>
        public static System.Xml.Schema.XmlSchema GetSchema(string schemaName)
        {
            // The name must be the full manifest resource name of a resource embedded in this
            // assembly.
            if (string.IsNullOrEmpty(schemaName))
                throw new ArgumentNullException("schemaName");

            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Returns null when no resource has that name. Deserialize then throws instead of
            // returning a schema.
            System.IO.Stream schemaStream = assembly.GetManifestResourceStream(schemaName);
            // The XmlSerializer reads the resource as an XSD document and builds the XmlSchema
            // object model from it.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(System.Xml.Schema.XmlSchema));
            System.Xml.Schema.XmlSchema schema = (System.Xml.Schema.XmlSchema)serializer.Deserialize(schemaStream);
            return schema;
        }

    }
}
