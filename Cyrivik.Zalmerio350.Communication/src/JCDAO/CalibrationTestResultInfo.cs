using System;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Wrapper class to store a list of calibrationTestResults
    /// </summary>
    [Serializable]
    public class CalibrationTestResultList
    {
        /// <summary>
        /// Kept as its own value and not derived from the array, so it is not guaranteed to match
        /// CalibrationTestResults.Length.
        /// </summary>
        public int ResultCounter { get; set; }
        public CalibrationTestResultInfo[] CalibrationTestResults { get; set; }
    }

    /// <summary>
    /// Contains the calibration result info for one full run of calibration test
    /// </summary>
    [Serializable]
    public class CalibrationTestResultInfo 
    {
        /// <summary>
        /// Ambient Temperature at the start of a run of the calibration test
        /// </summary>
        public Temperature AmbientTemperature { get; set; }

        /// <summary>
        /// Timestamp for when the calibration test was started
        /// </summary>
        [XmlAttribute]
        public DateTime Start { get; set; }

        /// <summary>
        /// Timestamp for when the calibration test was ended
        /// </summary>
        [XmlAttribute]
        public DateTime End { get; set; }
        
        /// <summary>
        /// Collection of the results of the individual steps
        /// </summary>
        public CalibrationResultStep[] StepResultList { get; set; }

        /// <summary>
        /// Contains a value of true if the AsFound and AsLeft should be checked against each other
        /// and false otherwise
        /// </summary>
        [XmlAttribute]
        public bool AsFoundAsLeft { get; set; }

        /// <summary>
        /// The Sensor used as sensor under test in the calibation test
        /// </summary>
        public WorkOrderInfo.SUTDescription SensorUnderTest { get; set; }

        /// <summary>
        /// Contains a value if manual temperatur during was used
        /// </summary>
        public bool ManualTemperatureDuring { get; set; }

        /// <summary>
        /// Manual temperatur during value
        /// </summary>
        public Temperature ManualCJTemperature { get; set; } 

        /// <summary>
        /// Serial number or name of the reference sensors used in the switch test
        /// </summary>
        public string ReferenceSensorSerial { get; set; }
    }

    /// <summary>
    ///  Contains the calibration result step info for one step of a run of a calibration test
    /// </summary>
    public class CalibrationResultStep
    {
        /// <summary>
        /// The measured temperature of the reference sensor
        /// </summary>
        public Measurement RefSensorTemp { get; set; }

        /// <summary>
        /// The measured temperature of the sensor under test
        /// </summary>
        public Measurement SUTTemp { get; set; }

        /// <summary>
        /// The input temperature of the step
        /// </summary>
        public Temperature SETTemperature { get; set; }

        /// <summary>
        /// Contains a value of true if the calibration step is successful and false otherwise
        /// </summary>
        [XmlAttribute]
        public bool Pass { get; set; }

        /// <summary>
        /// Timestamp for when the calibration step was started
        /// </summary>
        [XmlAttribute]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Contains a value of true if the calibration step was skipped and false otherwise
        /// </summary>
        [XmlAttribute]
        public bool StepSkipped { get; set; }

        /// <summary>
        /// status of the switch if switch test is run (true = closed/contact established, false = open/no contact)
        /// </summary>
        [XmlAttribute]
        public bool SwitchStateClosed { get; set; }


        /// <summary>
        /// calculates Pass value based on difference between SUT and RefTemp and given tolerance
        /// </summary>
        public void CalcPassFail(WorkOrderInfo info)
        {
            // The absolute tolerance and the percentage tolerance are added together further down,
            // so both are applied to every step.
            var passFailTolC = info.SensorUnderTest.PassFailTolerance;
            var passFailTolPercent = info.SensorUnderTest.PassFailTolerancePercent;
            // Both temperatures are converted to this unit before they are compared, so the
            // tolerances are read in the scenario's unit as well.
            var unitType = info.Scenario.UnitType;

            // A skipped step, or one with no valid reading from either sensor, is marked as failed
            // without any comparison being made.
            if (StepSkipped == true || SUTTemp.TemperatureValue == Temperature.NaN ||
                RefSensorTemp.TemperatureValue == Temperature.NaN)
            {
                Pass = false;
            }
            else
            {
                //round the single numbers to the appropriate decimals before calculating
                var decimals = Math.Min(info.SensorInput.NumDecimals, info.ReferenceSensor.NumDecimals);
                // Both sides are rounded to the coarser precision of the two sensors, so
                // display-level noise cannot change the verdict. With decimals = 1, a difference
                // of 1.05 rounds to 1.1.
                var ref1 = Round(Math.Abs((SUTTemp.TemperatureValue - RefSensorTemp.TemperatureValue).ToValue(unitType)), decimals);
                // The tolerance is the absolute part plus the percentage of the reference reading.
                // For example, 0.1 + 200 * 0.5 / 100 = 1.1.
                var tolerance = Round(
                    Math.Abs((double)passFailTolC) +
                    Math.Abs((RefSensorTemp.TemperatureValue.ToValue(unitType) * (double)passFailTolPercent) / 100), decimals);

                // The comparison is inclusive, so a difference equal to the rounded tolerance
                // passes. In the example above, 1.1 <= 1.1 is a pass.
                Pass = ref1 <= tolerance;
            }
        }

        /// <summary>
        /// This rounds half up for non-negative input, which is the only kind passed here. For
        /// example, with value = 0.125 and dec = 2: Floor(12.5 + 0.5) / 100 = 0.13. Unlike
        /// Math.Round's default, it does not round half to even.
        /// </summary>
        private static double Round(double value, int dec)
        {
            // Math.Pow returns a double, so it is cast to an integer scale factor. With dec = 0
            // the factor is 1 and the value is rounded to a whole number.
            var helper = (int)Math.Pow(10, dec);
            return Math.Floor((value * helper) + 0.5) / helper;
        }
    }
}
