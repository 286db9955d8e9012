/*
 * Describes a temperature range, tests single values against it, and intersects two ranges into
 * the narrower one.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class MinMaxTemperatureInfo
    {
        #region Properties
        public Temperature MaxTemperature { get; set; }
        public Temperature MinTemperature { get; set; }
        #endregion

        #region Methods
        public bool WithinLimits(Temperature temp)
        {
            // Both bounds are inclusive with a 0.00001 K tolerance, so a maximum of 300 K still
            // accepts 300.000005 K.
            return (temp.Kelvin <= this.MaxTemperature.Kelvin + 0.00001 && temp.Kelvin >= this.MinTemperature.Kelvin - 0.00001);
        }

        public MinMaxTemperatureInfo GetNarrowestLimits(MinMaxTemperatureInfo info)
        {
            var restriction = new MinMaxTemperatureInfo();
            // Takes the lower maximum and the higher minimum. If the two ranges do not overlap,
            // the result has Min above Max and WithinLimits can reject every value.
            restriction.MaxTemperature = (this.MaxTemperature > info.MaxTemperature) ? info.MaxTemperature : this.MaxTemperature;
            restriction.MinTemperature = (this.MinTemperature < info.MinTemperature) ? info.MinTemperature : this.MinTemperature;
            return restriction;
        }


        public MinMaxTemperatureInfo Copy()
        {
            // Temperature is a struct, so the copy's bounds are independent values and changing
            // them does not touch this instance.
            return new MinMaxTemperatureInfo() { MaxTemperature = this.MaxTemperature, MinTemperature = this.MinTemperature };
        }
        #endregion
    }
}
