/*
 * Models a calibration work order as classes shaped for XmlSerializer. WorkOrderInfo gathers
 * nested descriptions of the sensor under test, the scenario, the calibrator, the manual heat
 * source, the manual true reading, the reference sensor and the sensor input, along with the test
 * procedure and its results. Scalar values map to XML attributes, and optional parts map to
 * nullable elements, so an absent part is written as an explicit nil element instead of being left
 * out. GenerateStepList, the one method beyond constructors, expands the procedure's steps into
 * the run sequence. WorkorderResultDeleteInfo pairs a Guid with an index.
 */
using System;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Procedure settings. StepList holds the ordered set points that
    /// WorkOrderInfo.GenerateStepList expands, and TwoWay decides whether that expansion runs back
    /// down again.
    /// </summary>
    public class TestProcedureInfo
    {
        [XmlAttribute]
        public bool TwoWay { get; set; }

        [XmlAttribute]
        public int HoldTime { get; set; }

        [XmlAttribute]
        public bool KeepLast { get; set; }

        public Temperature CoolingTemperature { get; set; }

        /// <summary>
        /// GenerateStepList reads this array directly, so it must be non-null before that call.
        /// </summary>
        public CalibratorStepInfo[] StepList { get; set; }

        [XmlAttribute]
        public bool UseSetFollowsTrue { get; set; }

        [XmlAttribute]
        public bool UseDLCCorrection { get; set; }

        [XmlAttribute]
        public bool UseSlope { get; set; }

        public StabilitySetupInfo Stability { get; set; }

        public TemperatureSpan SlopeRate { get; set; }
    }

    /// <summary>
    /// One set point: a target SetTemperature, an optional Slope, and a HeatSource of Manual or
    /// Calibrator, which is written by member name in an attribute.
    /// </summary>
    public class CalibratorStepInfo
    {
        public JCDouble Slope { get; set; }

        [XmlAttribute]
        public CalibrationHeatSource HeatSource { get; set; }

        public Temperature SetTemperature { get; set; }
    }

    /// <summary>
    /// Has no XML mapping attributes, so XmlSerializer writes all three properties as child
    /// elements.
    /// </summary>
    public class aTimeZoneInfo
    {
        public string ZoneName { get; set; }

        public int ZoneID { get; set; }

        public bool UseDaylightTimeSaving { get; set; }
    }

    [Serializable]
    public class WorkOrderInfo
    {
        [XmlAttribute]
        public CalibrationTestType TestType { get; set; } // Calibration = 0, AutoStep = 1, SwitchTest = 2

        /// <summary>
        /// Holds Guid.Empty from the constructor until a caller assigns a value; ICalibrationTest
        /// identifies work orders by this kind of Guid.
        /// </summary>
        [XmlAttribute]
        public Guid UniqueID { get; set; }

        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string NameOfCompany { get; set; }

        /// <summary>
        /// With IsNullable, a null value is written as an element marked xsi:nil instead of being
        /// left out. The same holds for every nullable element in these classes.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Notes { get; set; }

        [XmlElement(IsNullable = true)]
        public SUTDescription SensorUnderTest { get; set; }

        [XmlElement(IsNullable = true)]
        public ScenarioInfo Scenario { get; set; }

        [XmlElement(IsNullable = true)]
        public CalibratorDescription Calibrator { get; set; }

        [XmlElement(IsNullable = true)]
        public ManualHeatSourceDescription ManualHeatSource { get; set; }

        [XmlElement(IsNullable = true)]
        public ManualTrueReadInfo ManualTrueRead { get; set; }

        [XmlElement(IsNullable = true)]
        public ReferenceSensorDescription ReferenceSensor { get; set; }

        [XmlElement(IsNullable = true)]
        public SensorInputDescription SensorInput { get; set; }

        [XmlElement(IsNullable = true)]
        public TestProcedureInfo ProcedureInfo { get; set; }

        /// <summary>
        /// A public field rather than a property; XmlSerializer still writes it as an element.
        /// Unlike the string properties, the constructor does not initialize it, so it starts null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public CalibrationTestResultList CalibrationResults;

        /// <summary>
        /// Gives the string attributes empty values because XmlSerializer leaves out attributes
        /// whose value is null. The nested parts and ProcedureInfo stay null.
        /// </summary>
        public WorkOrderInfo()
        {
            UniqueID = Guid.Empty;
            ID = "";
            NameOfCompany="";
        }

        /// <summary>
        /// Returns the steps in run order. With StepList A, B, C, one-way gives A, B, C. TwoWay
        /// allocates 3*2-1 = 5 slots, copies A, B, C, then walks back from index 1 to 0 to append B
        /// and A, giving A, B, C, B, A. The entries are the same CalibratorStepInfo objects as in
        /// StepList, not copies. ProcedureInfo and StepList must be set. A single step gives a
        /// one-element array in either mode.
        /// </summary>
        public CalibratorStepInfo[] GenerateStepList()
        {
            var stepCount = ProcedureInfo.StepList.Length;
            // The two-way length is 2n-1 because the last step appears only once, at the turning
            // point.
            var result = ProcedureInfo.TwoWay ? new CalibratorStepInfo[stepCount*2 - 1] : new CalibratorStepInfo[stepCount];
            for (int i = 0; i < stepCount; i++)
                result[i] = ProcedureInfo.StepList[i];
            if (ProcedureInfo.TwoWay)
            {
                int j = stepCount;
                // Starts at stepCount-2 to skip the last step, which already sits at index
                // stepCount-1.
                for (int i = stepCount-2; i >= 0; i--)
                     result[j++] = ProcedureInfo.StepList[i];
            }
            return result;
        }

        /// <summary>
        /// Sensor under test; ID and SerialNumber start empty, so a new instance writes both as
        /// attributes.
        /// </summary>
        public class SUTDescription
        {
            public SUTDescription()
            {
                ID = "";
                SerialNumber = "";
            }

            [XmlAttribute]
            public string ID { get; set; }

            [XmlElement(IsNullable = true)]
            public string Manufacturer { get; set; }

            [XmlAttribute]
            public string SerialNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string TypeDescription { get; set; }

            /// <summary>
            /// Has no IsNullable, so a null JCDouble here is left out of the XML rather than
            /// written as nil.
            /// </summary>
            [XmlElement]
            public JCDouble PassFailTolerance { get; set; }

            [XmlElement]
            public JCDouble PassFailTolerancePercent { get; set; }

            [XmlElement(IsNullable = true)]
            public MinMaxTemperatureInfo TemperatureLimits { get; set; }

            [XmlElement(IsNullable = true)]
            public string TagNo1 { get; set; }

            [XmlElement(IsNullable = true)]
            public string TagNo1Info { get; set; }

            [XmlElement(IsNullable = true)]
            public string TagNo2 { get; set; }

            [XmlElement(IsNullable = true)]
            public string TagNo2Info { get; set; }

            [XmlElement(IsNullable = true)]
            public string TagNo3 { get; set; }

            [XmlElement(IsNullable = true)]
            public string TagNo3Info { get; set; }

            [XmlElement(IsNullable = true)]
            public string CertificateNotes { get; set; }

            [XmlElement(IsNullable = true)]
            public string Notes { get; set; }
        }

        /// <summary>
        /// Flags for the heat source, the reference sensor kind, the sensor-under-test kind and the
        /// unit. All are value types, so XmlSerializer writes every one of these attributes, even
        /// when it holds the default 0 member.
        /// </summary>
        public class ScenarioInfo
        {
            [XmlAttribute]
            public bool ManualHeatingSource { get; set; }

            /// <summary>
            /// Wraps m_RefSensor with a plain get and set, so it behaves like the auto-properties
            /// around it.
            /// </summary>
            [XmlAttribute]
            public RefSensorType RefSensor { 
                                                get { return m_RefSensor; }
                                                set
                                                    {
                                                    m_RefSensor = value;
                                                    }
                                           }

            private RefSensorType m_RefSensor;

            [XmlAttribute]
            public SutSensorType SutSensor { get; set; }

            [XmlAttribute]
            public TemperatureUnitType UnitType { get; set; }
        }

        /// <summary>
        /// NumSetDecimals and NumReadDecimals are separate counts for set and read values, and both
        /// default to 0.
        /// </summary>
        public class CalibratorDescription
        {
            public CalibratorDescription()
            {
                SerialNumber = "";
                Manufacturer = "";
                Type = "";
                ID = "";
            }

            [XmlAttribute]
            public string ID { get; set; }

            [XmlAttribute]
            public string SerialNumber { get; set; }

            [XmlAttribute]
            public string Manufacturer { get; set; }

            [XmlAttribute]
            public string Type { get; set; }

            [XmlAttribute]
            public int NumSetDecimals { get; set; }

            [XmlAttribute]
            public int NumReadDecimals { get; set; }

            [XmlElement(IsNullable = true)]
            public string Notes { get; set; }

            [XmlElement(IsNullable = true)]
            public MinMaxTemperatureInfo TemperatureLimits { get; set; }

            [XmlElement(IsNullable = true)]
            public string CertificateNotes { get; set; }

            [XmlElement(IsNullable = true)]
            public string Uncertainty { get; set; }
        }

        public class ManualHeatSourceDescription
        {
            public ManualHeatSourceDescription()
            {
                Manufacturer = "";
                Serial = "";
                Type = "";
                ID = "";
            }

            [XmlAttribute]
            public string Manufacturer { get; set; }

            [XmlAttribute]
            public string ID { get; set; }

            [XmlAttribute]
            public string Serial { get; set; }

            [XmlAttribute]
            public string Type { get; set; }

            [XmlElement(IsNullable = true)]
            public MinMaxTemperatureInfo TemperatureLimits { get; set; }

            [XmlAttribute]
            public int NumDecimals { get; set; }

            [XmlElement(IsNullable = true)]
            public string CertificateNotes { get; set; }

            [XmlElement(IsNullable = true)]
            public string Notes { get; set; }
        }

        public class ManualTrueReadInfo
        {
            public ManualTrueReadInfo()
            {
                Manufacturer = "";
                Serial = "";
                Type = "";
                ID = "";
            }

            [XmlAttribute]
            public string Manufacturer { get; set; }

            [XmlAttribute]
            public string Serial { get; set; }

            [XmlAttribute]
            public string Type { get; set; }

            [XmlAttribute]
            public string ID { get; set; }

            [XmlAttribute]
            public int NumDecimals { get; set; }

            [XmlElement(IsNullable = true)]
            public string CertificateNotes { get; set; }

            [XmlElement(IsNullable = true)]
            public string Notes { get; set; }
            
            /// <summary>
            /// An int attribute, so it is always written; it is 0 unless assigned.
            /// </summary>
            [XmlAttribute]
            public int ChannelNo { get; set; }
        }

        public class ReferenceSensorDescription
        {
            public ReferenceSensorDescription()
            {
                ID = "";
                Manufacturer = "";
                Serial = "";
            }

            [XmlAttribute]
            public string ID { get; set; }
            
            [XmlAttribute]
            public string Manufacturer { get; set; }

            [XmlAttribute]
            public string Serial { get; set; }

            [XmlElement(IsNullable = true)]
            public string Description { get; set; }

            [XmlElement(IsNullable = true)]
            public MinMaxTemperatureInfo TemperatureLimits { get; set; }

            [XmlAttribute]
            public int NumDecimals { get; set; }


            [XmlAttribute]
            public bool ConvertToTemp { get; set; }

            /// <summary>
            /// Uses the same PortRibXREFInfo type that ICalibratorConfig exposes as
            /// RefenceSensorSetup.
            /// </summary>
            [XmlElement(IsNullable = true)]
            public PortRibXREFInfo RefenceSensorSetup { get; set; }

            [XmlElement(IsNullable = true)]
            public string Notes { get; set; }

            [XmlElement(IsNullable = true)]
            public string CertificateNotes { get; set; }
        }

        /// <summary>
        /// Holds the same port fields as ICalibratorConfig: SibPort plus one nullable settings
        /// element for each port kind. These are independent properties, so any of them may be set
        /// at the same time.
        /// </summary>
        public class SensorInputDescription
        {
            public SensorInputDescription()
            {
                ID = "";
                Manufacturer = "";
                SerialNumber = "";
            }

            [XmlAttribute]
            public string ID { get; set; }

            [XmlAttribute]
            public string Manufacturer { get; set; }

            [XmlAttribute]
            public string SerialNumber { get; set; }

            [XmlElement(IsNullable = true)]
            public string TypeDescription { get; set; }

            [XmlElement(IsNullable = true)]
            public MinMaxTemperatureInfo TemperatureLimits { get; set; }

            [XmlElement(IsNullable = true)]
            public string CertificateNotes { get; set; }

            [XmlElement(IsNullable = true)]
            public string Notes { get; set; }

            [XmlElement(IsNullable = true)]
            public string Uncertainty { get; set; }

            [XmlElement(IsNullable = true)]
            public string InputText { get; set; }
            /// <summary>
            /// A non-nullable enum element, so it is written even when its value is None.
            /// </summary>
            [XmlElement]
            public SensorType SibPort { get; set; }

            [XmlElement(IsNullable = true)]
            public PortSibVoltageInfo VolSibPortType { get; set; }

            [XmlElement(IsNullable = true)]
            public PortSibCurrentInfo CurrentSibPortType { get; set; }

            [XmlElement(IsNullable = true)]
            public PortSibRTDInfo RTDSibPortType { get; set; }

            [XmlElement(IsNullable = true)]
            public PortSibTCInfo TCSibPortType { get; set; }

            [XmlAttribute]
            public bool ConvertToTemp { get; set; }

            [XmlAttribute]
            public int NumDecimals { get; set; }
        }
    }

    /// <summary>
    /// Holds a work order Guid and an index, the same two values that
    /// ICalibrationTest.WorkorderDeleteResult takes. The constructor sets both to their type
    /// defaults explicitly.
    /// </summary>
    public class WorkorderResultDeleteInfo
    {
        public Guid ID { get; set; }
        public int Index { get; set; }

        public WorkorderResultDeleteInfo()
        {
            ID = Guid.Empty;
            Index = 0;
        }
    }


}
