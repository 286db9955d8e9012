/*
 * Base type for converting a raw sensor reading into a Temperature within a declared input range.
 * Each instance carries a SensorGroup that starts as None and can only be changed through
 * SetSensorGroup.
 */
using System.Runtime.CompilerServices;

namespace CoefCalPlugin
{
    public abstract class ConvertionData
    {
        private SensorGroup sensorGroup = SensorGroup.None;
        
        public SensorGroup SensorGroup
        {
            get { return this.sensorGroup; }
            private set { this.sensorGroup = value; }
        }
        
        /// <summary>
        /// Returns the same instance typed as T, so it can wrap a constructor call inline.
        /// </summary>
        public static T SetSensorGroup<T>(SensorGroup sensorGroup, T convertionData) where T : ConvertionData
        {
            convertionData.SensorGroup = sensorGroup;
            return convertionData;
        }

        public abstract Temperature InputToTemperature(double inputData);
        public abstract double MinInput { get; }
        public abstract double MaxInput { get; }
    }
}
