using System;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Information returned by the TEDS. Not all fields are set, depending on the received TEDS type.
    /// </summary>
    public class Teds
    {
        #region Properties
        /// 33 Registered Manufacturer Id
        public int ManufacturerId { get; set; }

        /// 3 Basic Manufacturers Model Number assigned, if not assigned, then 0
        public int ModelNumber { get; set; }

        /// 12 A=1, B=2, etc. /  /0 if no version letter assigned.
        public char VersionLetter { get; set; }

        /// 13 Numeric Revision
        public int VersionNumber { get; set; }

        /// 24 Serial Number assigned by the Manufacturer
        public int SerialNumber { get; set; }

        /// <summary>
        /// Holds the string exactly as received. The public getter trims it at the first null
        /// character.
        /// </summary>
        [XmlIgnore]
        // not used in serialization: caching raw data for getter with prefixed garbage removed
        public string SerialNumberExtendedRaw { get; set; }

        /// 25 ASCII Character Serial Number assigned by the Manufacturer, can be used in additional to or instead of numerical serial number
        public string SerialNumberExtended { 
            // Returns null for both a null and an empty raw value. Otherwise it returns the text
            // before the first '\0', for example "AB12\0xx" becomes "AB12".
            get {
                if (String.IsNullOrEmpty(SerialNumberExtendedRaw))
                    return null;

                var termination = SerialNumberExtendedRaw.IndexOf('\0');

                return (termination == -1) ? SerialNumberExtendedRaw : SerialNumberExtendedRaw.Substring(0, termination);
            }
            set {
                SerialNumberExtendedRaw = value;
            }
        }


        /// 82 32 Sensor template
        public SensorTemplate Sensor { get; set; }
        #endregion Properties


        #region Object methods
        /// <summary>
        /// Single-line diagnostic dump. The Sensor part uses the template's own ToString.
        /// </summary>
        public override string ToString()
        {
            return
                "[ManufacturerId:" +
                ManufacturerId.ToString() +
                ", ModelNumber:" + 
                ModelNumber.ToString() +
                ", Version:" + 
                VersionLetter.ToString() + 
                " " + 
                VersionNumber.ToString() +
                ", SerialNumber:" +
                SerialNumber.ToString() +
                ", SerialNumberExtended:" +
                SerialNumberExtended +
                ", Sensor:" +
                Sensor +
                "]";
        }
        #endregion Object methods
    }

    /// <summary>
    /// The derived templates are listed here so that XmlSerializer can round-trip a Sensor of
    /// either concrete type.
    /// </summary>
    [XmlInclude(typeof(SensorTemplateRtd))]
    [XmlInclude(typeof(SensorTemplateTc))]
    public abstract class SensorTemplate
    {
        #region Properties
        /// <summary>
        /// 32.0 Maximum physical value of sensor (Celsius)
        /// </summary>
        public double MaxPhysVal { get; set; }

        /// <summary>
        /// 32.1 Minimum physical value of sensor (Celsius)
        /// </summary>
        public double MinPhysVal { get; set; }

        /// <summary>
        /// 32.2 Sensor signal type
        /// </summary>
        public ElecSigTypeEnum ElecSigType { get; set; }

        /// <summary>
        /// 32.3 Minimum electrical value of sensor
        /// </summary>
        public double MinElecVal { get; set; }

        /// <summary>
        /// 32.4 Maximum electrical value of sensor
        /// </summary>
        public double MaxElecVal { get; set; }

        /// <summary>
        /// 32.5 Sensor mapping method
        /// </summary>
        public MapMethEnum MapMeth { get; set; }

        /// <summary>
        /// 32.6 Response time in seconds
        /// </summary>
        public double RespTime { get; set; }

        /// <summary>
        /// 32.7 Calibration date as recorded by sensor manufacturer
        /// </summary>
        public DateTime CalDate { get; set; }

        /// <summary>
        /// 32.8 Calibration technician initials as recorded by sensor manufacturer
        /// </summary>
        public string CalInitials { get; set; }

        /// <summary>
        /// 32.9 Calibration period in months as recorded by sensor manufacturer
        /// </summary>
        public int CalPeriod { get; set; }

        /// <summary>
        /// 32.10, UID of measurement (not used)
        /// </summary>
        public int MeasID { get; set; }

        #endregion Properties

        #region Object methods
        /// <summary>
        /// Diagnostic text for the common template fields. Derived templates replace it with their
        /// own fields.
        /// </summary>
        public override string ToString()
        {
            return
                "[MaxPhysVal:" + MaxPhysVal.ToString() +
                ", MinPhysVal:" + MinPhysVal.ToString() +
                ", ElecSigType:" + ElecSigType.ToString() +
                ", MinElecVal:" + MinElecVal.ToString() +
                ", MaxElecVal:" + MaxElecVal.ToString() +
                ", MapMeth:" + MapMeth.ToString() +
                ", CalDate:" + CalDate.ToString() +
                ", CalInitials:" + CalInitials +
                ", CalPeriod:" + CalPeriod.ToString() +
                ", MeasID:" + MeasID.ToString() +
                "]";
        }
        #endregion Object methods

        #region Enums
        /// <summary>
        /// The numeric values are fixed because they are exchanged as numbers, so do not renumber
        /// existing members.
        /// </summary>
        public enum ElecSigTypeEnum
        {
            VoltageSensor = 0,
            CurrentSensor = 1,
            ResistanceSensor = 2,
            BridgeSensor = 3,
            LVDTSensor = 4,
            PotentiometricVoltageDividerSensor = 5,
            PulseSensor = 6,
            VoltageActuator = 7,
            CurrentActuator = 8,
            PulseActuator = 9
        }

        /// <summary>
        /// The numeric values are fixed and exchanged as numbers. Keep them in step with the
        /// subclass constructors.
        /// </summary>
        public enum MapMethEnum
        {
            Linear = 0,
            Inverse_m_xb = 1,
            Inverse_bm_x = 2,
            Inverse_x_bm = 3,
            Thermocouple = 4,
            Thermistor = 5,
            RTD = 6,
            Bridge = 7,
        }
        #endregion Enums
    }

    /// <summary>
    /// 32.5 mapping method = RTD
    /// </summary>
    public class SensorTemplateRtd : SensorTemplate
    {
        /// <summary>
        /// Fixes the signal type and mapping method that identify an RTD template.
        /// </summary>
        public SensorTemplateRtd()
        {
            ElecSigType = ElecSigTypeEnum.ResistanceSensor;
            MapMeth = MapMethEnum.RTD;
        }

        #region Properties
        /// 32.16
        public RtdCoef Coef { get; set; }

        /// 32.17 excitation current of measurement
        public double ExciteAmplNom { get; set; }

        /// 32.18 maximum specified excitation current
        public double ExciteAmplMax { get; set; }

        /// 32.19
        public double SelfHeating { get; set; }

        #endregion Properties

        #region Object methods

        /// <summary>
        /// Lists only the RTD-specific fields plus RespTime. Coef can be null, and the
        /// null-conditional call prints an empty value in that case.
        /// </summary>
        public override string ToString()
        {
            return
                "[Coef:" + Coef?.ToString() +
                ", RespTime:" + RespTime.ToString() +
                ", ExciteAmplNom:" + ExciteAmplNom.ToString() +
                ", ExciteAmplMax:" + ExciteAmplMax.ToString() +
                ", SelfHeating:" + SelfHeating.ToString() +
                "]";
        }
        #endregion Object methods

        #region Inner classes

        /// <summary>
        /// Registers the coefficient subclasses so that an RtdCoef-typed property can be
        /// serialized.
        /// </summary>
        [XmlInclude(typeof(RtdCoefCvD))]
        [XmlInclude(typeof(RtdCoefIts90))]
        public abstract class RtdCoef
        {

        }

        /// <summary>
        /// 32.17.3.2
        /// Type 1 (Callendar-Van Dusen for sensors below 0 C)
        /// </summary>
        public class RtdCoefCvD : RtdCoef
        {
            /// Sensor resistance at T = 0 C
            public float R0 { get; set; }

            /// A coefficient
            public float A { get; set; }

            /// B coefficient
            public float B { get; set; }

            /// C coefficient
            public float C { get; set; }


            /// <summary>
            /// Diagnostic text for the four Callendar-Van Dusen coefficients.
            /// </summary>
            public override string ToString()
            {
                return "R0: " + R0.ToString() + ", A: " + A.ToString() + ", B: " + B.ToString() + ", C:" + C.ToString();
            }
        }

        /// <summary>
        /// 32.17.3.3
        /// </summary>
        public class RtdCoefIts90 : RtdCoef
        {

            #region Properties
            /// <summary>
            /// Coefficient set for the ITS-90 form: low-range (LR) and high-range (HR) terms.
            /// </summary>
            public float RTPW { get; set; }
            public float ALR { get; set; }
            public float BLR { get; set; }
            public float CLR { get; set; }
            public float C2LR { get; set; }
            public float C3LR { get; set; }
            public float C4LR { get; set; }
            public float C5LR { get; set; }
            public float AHR { get; set; }
            public float BHR { get; set; }
            public float CHR { get; set; }
            public float DHR { get; set; }
            public float W { get; set; }

            #endregion Properties

            #region Object methods
            /// <summary>
            /// Diagnostic text listing every ITS-90 coefficient.
            /// </summary>
            public override string ToString()
            {
                return
                    "[RTPW:" + RTPW.ToString() +
                    ", ALR:" + ALR.ToString() +
                    ", BLR:" + BLR.ToString() +
                    ", CLR:" + CLR.ToString() +
                    ", C2LR:" + C2LR.ToString() +
                    ", C3LR:" + C3LR.ToString() +
                    ", C4LR:" + C4LR.ToString() +
                    ", C5LR:" + C5LR.ToString() +
                    ", AHR:" + AHR.ToString() +
                    ", BHR:" + BHR.ToString() +
                    ", CHR:" + CHR.ToString() +
                    ", DHR:" + DHR.ToString() +
                    ", W:" + W.ToString() +
                    "]";
            }
            #endregion Object methods
        }
        #endregion Inner classes
    }

    /// <summary>
    /// 32.5 mapping method = Thermocouple
    /// </summary>
    [XmlInclude(typeof(TypeEnum))]
    [XmlInclude(typeof(CJSourceEnum))]
    [XmlInclude(typeof(ElecSigTypeEnum))]
    [XmlInclude(typeof(MapMethEnum))]
    public class SensorTemplateTc : SensorTemplate
    {
        /// <summary>
        /// Types from this value onward in TypeEnum are extensions beyond the standard letters, so
        /// ordering checks depend on the enum numbering.
        /// </summary>
        public const TypeEnum FirstCyrivikExtendedType = TypeEnum.L;

        /// <summary>
        /// Fixes the signal type and mapping method that identify a thermocouple template.
        /// </summary>
        public SensorTemplateTc()
        {
            ElecSigType = ElecSigTypeEnum.VoltageSensor;
            MapMeth = MapMethEnum.Thermocouple;
        }

        #region Properties

        /// <summary>
        /// 32.11 TC Type
        /// </summary>
        public TypeEnum Type { get; set; }

        /// <summary>
        /// 32.12 Is cold junction compensation using RTD build- in to sensor?
        /// </summary>
        public bool BuildInRtdForCjc { get; set; }

        /// <summary>
        /// 32.13 Cold junction compensation using RTD built-in to transducer: R0 quadratic constant
        /// </summary>
        public float RtdCoefR0 { get; set; }

        /// <summary>
        /// 32.14 Cold junction compensation using RTD built-in to transducer: A quadratic constant
        /// </summary>
        public float RtdCoefA { get; set; }

        /// <summary>
        /// 32.15 Cold junction compensation using RTD built-in to transducer: B quadratic constant
        /// </summary>
        public float RtdCoefB { get; set; }

        /// <summary>
        /// 32.16 Cold junction compensation using RTD built-in to transducer: C quadratic constant
        /// </summary>
        public float RtdCoefC { get; set; }

        /// <summary>
        /// 32.17 How is cold junction compensation to be achieved?
        /// </summary>
        public CJSourceEnum CJSource { get; set; }

        /// <summary>
        /// 32.18 Sensor coefficient A
        /// </summary>
        public float TcCoefA { get; set; }

        /// <summary>
        /// 32.19 Sensor coefficient B
        /// </summary>
        public float TcCoefB { get; set; }

        /// <summary>
        /// 32.20 Sensor coefficient C
        /// </summary>
        public float TcCoefC { get; set; }

        /// <summary>
        /// 32.21 Sensor Impedance
        /// </summary>
        public double SensorImped { get; set; }

        #endregion Properties

        #region Object methods
        /// <summary>
        /// Diagnostic text for the thermocouple-specific fields plus RespTime.
        /// </summary>
        public override string ToString()
        {
            return 
                "[Type:" + Type.ToString() +
                ", BuildInRtdForCjc:" + BuildInRtdForCjc.ToString() +
                ", RtdCoefR0:" + RtdCoefR0.ToString() +
                ", RtdCoefA:" + RtdCoefA.ToString() +
                ", RtdCoefB:" + RtdCoefB.ToString() +
                ", RtdCoefC:" + RtdCoefC.ToString() +
                ", CJSource:" + CJSource.ToString() +
                ", TcCoefA:" + TcCoefA.ToString() +
                ", TcCoefB:" + TcCoefB.ToString() +
                ", TcCoefC:" + TcCoefC.ToString() +
                ", SensorImped:" + SensorImped.ToString() +
                ", RespTime:" + RespTime.ToString() +
                "]";
        }
        #endregion Object methods

        #region Enums

        /// <summary>
        /// Numeric values are exchanged as they stand.
        /// </summary>
        public enum CJSourceEnum
        {
            CjcRequired = 0,
            Compensated = 1
        }

        /// <summary>
        /// Numbering is significant: NonStandard is 8, and the values from L (9) upward are the
        /// extended types that FirstCyrivikExtendedType marks.
        /// </summary>
        public enum TypeEnum
        {
            B = 0,
            E = 1,
            J = 2,
            K = 3,
            N = 4,
            R = 5,
            S = 6,
            T = 7,
            NonStandard = 8,
            L = 9,
            U = 10,
            XK = 11,
            BP = 12,
            C = 13,
            CjcOnly = 14
        }
        #endregion Enums
    }
}
