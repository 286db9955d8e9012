/*
 * Data-only types for adding a work order. JSONSETAddWorkOrder wraps a string and a
 * JSONAddWorkOrderClass, which gathers sensors under test, a scenario, a calibrator, manual
 * heat-source and true-read devices, reference and DLC sensors, SibInputPorts and procedure
 * settings. CalibrationTestResult reuses these equipment and procedure types in the result model.
 * No type here validates or converts anything, so ranges, formats and agreement between fields are
 * left to the code that fills or reads them.
 */
using System;
using System.Collections.Generic;

namespace ClassJSONModule
{

    /// <summary>
    /// The same element types appear in CalibrationTestResult under other names: Sensors there is
    /// SensorUnderTest, and SibInputPorts there is SensorInput. Code that maps one model to the
    /// other must pair these properties by hand.
    /// </summary>
    public class JSONAddWorkOrderClass
    {

        public string TestType { get; set; }

        public string GUID { get; set; }
        public string ID { get; set; }

        public string CompanyName { get; set; }
        public string Notes { get; set; }


        public List<SensUnderTestClass> Sensors { get; set; }


        public ScenarioClass Scenario { get; set; }


        public CalibratorClass Calibrator { get; set; }


        public ManualHeatSourceClass ManualHeatSource { get; set; }


        public ManualTrueReadClass ManualTrueRead { get; set; }


        public ReferenceSensorClass ReferenceSensor { get; set; }


        public XDiffSensorClass DLCSensor { get; set; }


        public List<SibInputPortClass> SibInputPorts { get; set; }


        public ProcedureInfoClass Procedure { get; set; }


    } // End class JSONAddWorkOrderClass




    public class JSONSETAddWorkOrder
    {

        public string SET { get; set; }


        public JSONAddWorkOrderClass WorkOrder { get; set; }


        /// <summary>
        /// Creates an empty work order so callers can set its properties at once without a null
        /// check. SET, and every nested property of the new work order, still start null.
        /// </summary>
        public JSONSETAddWorkOrder()
        {

            WorkOrder = new JSONAddWorkOrderClass();

        } // End constructor


    } //  End class JSONSETAddWorkOrder





    /// <summary>
    /// Holds only a DateTime, which is DateTime.MinValue when never assigned.
    /// </summary>
    public class CalibrationDateClass
    {

        public DateTime CalibrationDate { get; set; }


    } // End class CalibrationDateClass



    /// <summary>
    /// Calibrator description with separate decimal counts for set and read values. They are plain
    /// ints with no range check, so a negative count is accepted. CalibrationDate is a DateTime
    /// here, but a string in the TEDS classes.
    /// </summary>
    public class CalibratorClass
    {
        public string ID { get; set; }

        public string SerialNumber { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }

        public string ModelID { get; set; }

        public int NumSetDecimals { get; set; }

        public int NumReadDecimals { get; set; }

        public TemperatureLimits TemperatureLimits { get; set; }

        public DateTime CalibrationDate { get; set; }


        public string CertificateNotes { get; set; }

        public string Notes { get; set; }

        public string Uncertainty { get; set; }


    } // End class CalibratorClass








    /// <summary>
    /// Shares most of its fields with ManualTrueReadClass, but the two have no common base, so a
    /// field change must be made in both.
    /// </summary>
    public class ManualHeatSourceClass
    {
        public string ID { get; set; }

        public string Serial { get; set; }

        public string Type { get; set; }

        public string Manufacturer { get; set; }

        public TemperatureLimits TemperatureLimits { get; set; }

        public Int32 NumDecimals { get; set; }

        public string CertificateNotes { get; set; }

        public string Notes { get; set; }

    } // End class ManualHeatSourceClass



    /// <summary>
    /// Same shape as ManualHeatSourceClass plus ChannelNo.
    /// </summary>
    public class ManualTrueReadClass
    {
        public string ID { get; set; }

        public string Serial { get; set; }

        public string Type { get; set; }

        public string Manufacturer { get; set; }

        public TemperatureLimits TemperatureLimits { get; set; }

        public Int32 NumDecimals { get; set; }

        public Int32 ChannelNo { get; set; }

        public string CertificateNotes { get; set; }

        public string Notes { get; set; }

    } // End class ManualTrueReadClass





    /// <summary>
    /// Procedure settings. HoldTime is a bare int with no unit given in the code, and StepList
    /// stays null until assigned.
    /// </summary>
    public class ProcedureInfoClass
    {

        public bool TwoWay { get; set; }

        public int HoldTime { get; set; }

        public bool KeepLast { get; set; }

        public bool UseSetFollowsTrue { get; set; }

        public bool UseDLCCorrection { get; set; }

        public List<StepListClass> StepList { get; set; }

        public TemperatureClass CoolingTemperature { get; set; }


    } // End class ProcedureInfoClass

    /// <summary>
    /// Every field is a string or wrapper object except CalibrationPeriod. XDiffSensorTedsClass
    /// types the same-named ModelNumber, VersionNumber, Template, SignalType, SensorMeasID,
    /// response time and excitation fields as Int32 or double, so values cannot move between the
    /// two classes without conversion.
    /// </summary>
    public class ReferenceSensorTedsClass
    {

        public string ManufacturerId { get; set; }
        public string ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public string VersionNumber { get; set; }
        public string SerialNumber { get; set; }

        public string Template { get; set; }
        public TemperatureClass MinTemperature { get; set; }
        public TemperatureClass MaxTemperature { get; set; }

        public InputValueClass MinElecVal { get; set; }
        public InputValueClass MaxElecVal { get; set; }

        public string CoefficientsType { get; set; }

        public string SignalType { get; set; }

        public string MapMethod { get; set; }

        public string CalibrationDate { get; set; }
        public string CalibrationInitials { get; set; }

        public int CalibrationPeriod { get; set; }
        public string SensorMeasID { get; set; }

        public string SensorResponseTime { get; set; }

        public string SensorExcitation { get; set; }
        public string SensorMaxExcitation { get; set; }
        public string SensorSelfHeating { get; set; }


        public XRefCoefficientsClass CoefficientsXREF { get; set; }


    } //  End class ReferenceSensorTedsClass


    public class ReferenceSensorClass
    {

        public string ID { get; set; }

        public string Manufacturer { get; set; }

        public string Serial { get; set; }

        public string Description { get; set; }

        public TemperatureLimits TemperatureLimits { get; set; }

        public StabilityClass Stability { get; set; }

        public Int32 NumDecimals { get; set; }

        public bool ConvertToTemp { get; set; }

        public ReferenceSensorTedsClass ReferenceSensorSetup { get; set; }

        public string CertificateNotes { get; set; }

        public string Notes { get; set; }



    } // End class ReferenceSensorClass
 

    /// <summary>
    /// Differs from ReferenceSensorClass in its limits and stability types. TemperatureLimits_alt
    /// names its bounds MinTemperature/MaxTemperature instead of TemperatureMin/TemperatureMax, and
    /// DLCStabilityClass has no RequiredSeconds.
    /// </summary>
    public class XDiffSensorClass

    {
        public bool Enabled { get; set; }
        public string ReferenceModel { get; set; }
        public string Serial { get; set; }

        public TemperatureLimits_alt TemperatureLimits { get; set; }

        public DLCStabilityClass Stability { get; set; }

        public XDiffSensorTedsClass ReferenceSensorSetup { get; set; }

        public Int32 NumDecimals { get; set; }

        public bool ConvertToTemp { get; set; }

        public string Notes { get; set; }

        public string CertificateNotes { get; set; }

    } // End class XDiffSensorClass



    public class XDiffSensorTedsClass


    {

        private string calibrationDate;


        public string ManufacturerId { get; set; }
        public Int32 ModelNumber { get; set; }
        public string VersionLetter { get; set; }
        public Int32 VersionNumber { get; set; }

        public string SerialNumber { get; set; }


        public Int32 Template { get; set; }

        public TemperatureClass MinTemperature { get; set; }
        public TemperatureClass MaxTemperature { get; set; }

        public InputValueClass MinElecVal { get; set; }
        public InputValueClass MaxElecVal { get; set; }

        public string CoefficientsType { get; set; }

        public Int32 SignalType { get; set; }

        /// <summary>
        /// Typed as object, so it can hold a value of any type, and readers must check its runtime
        /// type before use.
        /// </summary>
        public object MapMethod { get; set; }

        public string CalibrationDate { get; set; }

        public string CalibrationInitials { get; set; }

        public Int32 CalibrationPeriod { get; set; }





        public Int32 SensorMeasID { get; set; }

        public double SensorResponseTime { get; set; }        

        public bool BuiltInRTDForCJ { get; set; }

        public Int32 ColdJunctionSource { get; set; }

        public double SensorExcitation { get; set; }
        public double SensorMaxExcitation { get; set; }
        public double SensorSelfHeating { get; set; }

        public double SensorImpedance { get; set; }


        /// <summary>
        /// Holds XDiffTedsCoefsClass, whereas ReferenceSensorTedsClass holds XRefCoefficientsClass
        /// in CoefficientsXREF.
        /// </summary>
        public XDiffTedsCoefsClass CoefficientsXDIFF { get; set; }

    } // End class XDiffSensorTedsClass





    /// <summary>
    /// Four string slots with no typed link to the equipment objects, so nothing here checks that
    /// they match the work order's devices.
    /// </summary>
    public class ScenarioClass
    {
        public string ManualHeatingSource { get; set; }

        public string ReferenceSensor { get; set; }

        public string SutSensor1 { get; set; }

        public string SutSensor2 { get; set; }

    } // End class ScenarioClass





    /// <summary>
    /// Carries three tolerance forms: an InputValueClass and two doubles. Nothing here picks which
    /// one applies or checks that they agree. Tags are fixed pairs numbered 1 to 3 rather than a
    /// list.
    /// </summary>
    public class SensUnderTestClass
    {
        public string ID { get; set; }

        /// <summary>
        /// A string, like SibInputPortClass.SibPortNo, so any pairing of sensors to ports compares
        /// strings, not numbers.
        /// </summary>
        public string SibPortNo { get; set; }

        public string SerialNumber { get; set; }

        public string Manufacturer { get; set; }

        public string TypeDescription { get; set; }

        public InputValueClass PassFailTolerance { get; set; }

        public Double PassFailTolerancePercent { get; set; }

        public Double PassFailPercent { get; set; }


        public TemperatureLimits TemperatureLimits { get; set; }


        public string TagNo1 { get; set; }

        public string TagNo1Info { get; set; }

        public string TagNo2 { get; set; }

        public string TagNo2Info { get; set; }

        public string TagNo3 { get; set; }

        public string TagNo3Info { get; set; }

        public string CertificateNotes { get; set; }

        public string Notes { get; set; }


    } // End class SensUnderTestClass



    public class SibInputPortClass
    {
        public string ID { get; set; }

        public string Manufacturer { get; set; }

        public string SerialNumber { get; set; }

        public bool ConvertToTemp { get; set; }

        public StabilityClass Stability { get; set; }

        public Int32 NumDecimals { get; set; }

        public string SensorType { get; set; }


        public string SibPortNo { get; set; }




        /// <summary>
        /// One option property per port kind. Nothing enforces that only the one matching
        /// SensorType is set, so several may be non-null at once.
        /// </summary>
        public JSonSibVoltPort VoltageOption { get; set; }
        public JSonSibCurrentPort CurrentOption { get; set; }

        public JSonSibRTDPort RTDOption { get; set; }

        public JSonSibTCPort TCOption { get; set; }


        public string CertificateNotes { get; set; }

        public string Notes { get; set; }


    } // End class SibInputPortClass

    /// <summary>
    /// Like StabilityClass but without RequiredSeconds, so it has no time requirement.
    /// </summary>
    public class DLCStabilityClass
    {
        public InputValueClass Tolerance { get; set; }

        public bool Enabled { get; set; }

    }  // End class DLCStabilityClass



    public class StabilityClass
    {
        public InputValueClass Tolerance { get; set; }

        public Int32 RequiredSeconds { get; set; }

        public bool Enabled { get; set; }

    } // End class StabilityClass



    /// <summary>
    /// One procedure step. Slope reuses TemperatureClass, and HeatSource is a free string.
    /// </summary>
    public class StepListClass
    {
        public TemperatureClass SetTemperature { get; set; }

        public TemperatureClass Slope { get; set; }

        public string HeatSource { get; set; }

    } // End class StepListClass






    /// <summary>
    /// Bounds named TemperatureMin/TemperatureMax. Nothing checks that the minimum is below the
    /// maximum.
    /// </summary>
    public class TemperatureLimits
    {
        public TemperatureClass TemperatureMin { get; set; }

        public TemperatureClass TemperatureMax { get; set; }

    } // End class TemperatureLimits




    /// <summary>
    /// Same two bounds as TemperatureLimits under the names MinTemperature/MaxTemperature. Used by
    /// XDiffSensorClass, so copying limits between sensor types means mapping the names by hand.
    /// </summary>
    public class TemperatureLimits_alt
    {
        public TemperatureClass MinTemperature { get; set; }

        public TemperatureClass MaxTemperature { get; set; }

     
    } // End class TemperatureLimits_alt
}
