using System;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
	/// <summary>
	/// Represents the RTD configuration
	/// </summary>
	[Serializable]
	public class RTDConfigInfo
	{
        #region Properties
        /// <summary>
        /// The number of wires.
        /// </summary>
        public int Wires { get; set; }

        /// <summary>
        /// The measurement current.
        /// </summary>
        public JCDouble MeasuringCurrent { get; set; }

        /// <summary>
        /// Equals compares all three settings, with the current compared as a double. GetHashCode
        /// is not overridden.
        /// </summary>
        public bool UseTrueOhm { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var r = (obj as RTDConfigInfo);
            if (r == null)
                return false;
            // Uses the explicit JCDouble to double conversion, so the comparison is exact and has
            // no tolerance.
            return r.UseTrueOhm == UseTrueOhm && r.Wires == Wires && (double)r.MeasuringCurrent == (double)MeasuringCurrent;
        }
        #endregion
    } 
}
