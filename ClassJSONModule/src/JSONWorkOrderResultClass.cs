/*
 * Data-only types for a work-order result. An outer object pairs a string with a
 * CalibrationTestResult, which holds identifiers, start and end strings, the operator, ambient
 * temperature, per-step results, and the same equipment and procedure types used when adding a
 * work order. There is no logic here, so every reference-typed property stays null until a caller
 * assigns it.
 */
using System;
using System.Collections.Generic;

namespace ClassJSONModule
{
    public class JSONWorkOrderResultClass
    {

        public string GetResponse { get; set; }

        public CalibrationTestResult WorkOrderResult { get; set; }


    } // End class JSONWorkOrderResultClass



    public class CalibrationTestResult
    {

        public string TestType { get; set; }

        public string Result_GUID { get; set; }

        public string WorkOrder_GUID { get; set; }

        /// <summary>
        /// Start and End are plain strings, while StepResultList.TimeStamp is a DateTime, so
        /// nothing here parses or checks the format of these two values.
        /// </summary>
        public string Start { get; set; }

        public string End { get; set; }

        public string AsFound { get; set; }

        public string Operator { get; set; }

        public TemperatureClass AmbientTemperature { get; set; }

        /// <summary>
        /// This is a bool, so it reads false when the caller never sets it, and cannot show that
        /// the value was missing.
        /// </summary>
        public bool ManualTemperatureDuring { get; set; }

        public string ID { get; set; }

        public string Company { get; set; }

        public string Notes { get; set; }








        /// <summary>
        /// No constructor creates these lists, so a new result has null collections rather than
        /// empty ones, and readers must check for null before enumerating.
        /// </summary>
        public List<StepResultList> StepResultList { get; set; }



        public List<SensUnderTestClass> SensorUnderTest { get; set; }



        public ScenarioClass Scenario { get; set; }



        public CalibratorClass Calibrator { get; set; }




        public ManualHeatSourceClass ManualHeatSource { get; set; }



        public ManualTrueReadClass ManualTrueRead { get; set; }



        public ReferenceSensorClass ReferenceSensor { get; set; }




        public XDiffSensorClass DLCSensor { get; set; }



        public List<SibInputPortClass> SensorInput { get; set; }


        public ProcedureInfoClass Procedure { get; set; }
    } // End class CalibrationTestResult



    public class StepResultList
    {

        public Int32 StepNumber { get; set; }

        public bool SwitchStateClosed { get; set; }

        /// <summary>
        /// StepSkipped and Pass are strings rather than bools, so any true/false meaning is left to
        /// the code that writes and reads them.
        /// </summary>
        public string StepSkipped { get; set; }

        public string Pass { get; set; }

        public DateTime TimeStamp { get; set; }

        public ResultTemperature RefSensorTemperature { get; set; }

        public ResultTemperature SUTTemperature { get; set; }

        public TemperatureClass SETTemperature { get; set; }



    } // End class StepResultList

    /// <summary>
    /// Stores the raw input reading and its type next to the temperature value, so a step can keep
    /// both the measured signal and its temperature form.
    /// </summary>
    public class ResultTemperature
    {
        public string InputType { get; set; }

        public double InputValue { get; set; }

        public TemperatureClass TemperatureValue { get; set; }



    } // End class ResultTemperature


} // End namespace
