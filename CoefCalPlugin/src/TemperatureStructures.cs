using System;

namespace CoefCalPlugin
{
    //+----------------------------------------------------------------------------------+
    //
    //                               Temperature Structure
    //
    //+----------------------------------------------------------------------------------+
    /// <summary>definition a structure of a temperature in °Kelvin.</summary>
    /// <remarks>the temperature is in fact a double ( equal Temperature.kelvin).
    ///          but used the temperature allow to create unit conversion in an easy way.</remarks>
    public struct Temperature : IEquatable<Temperature>
    {
        //------------------------------------------------------
        //
        //                     Fields
        //
        //------------------------------------------------------
        
        //---------------------------------------------------
        // zero Celsius in °Kelvin
        //---------------------------------------------------
        const double KelvinOffset = 273.15d;

        //---------------------------------------------------
        // the value of the structure (internally in °Kelvin)
        //---------------------------------------------------
        double m_Value;

        //------------------------------------------------------
        //
        //                     Private method
        //
        //------------------------------------------------------
        /// <summary>the function check if the value is valid</summary>
        /// <param name="value">the value to check</param>
        /// <returns>true if the value is valid else false</returns>
        static bool IsValid(double value)
        {
            // Rejects only the two extreme finite values and both infinities. NaN passes, so the
            // From* methods accept NaN and give an invalid temperature.
            return (value != double.MaxValue) && (value != double.MinValue) && (!double.IsInfinity(value));
        }

        //------------------------------------------------------
        //
        //                     Static properties
        //
        //------------------------------------------------------
        /// <summary>gets the default value</summary>
        public static Temperature NaN
        { get { return new Temperature(){Kelvin = double.NaN}; } }

        /// <summary>see if a temperature is valid</summary>
        public bool IsNaN
        { get { return (double.IsNaN(Kelvin)); } }

        //------------------------------------------------------
        //
        //                     Static method
        //
        //------------------------------------------------------
        /// <summary>get the min value of 2 temperatures</summary>
        /// <param name="a">temperature 1</param>
        /// <param name="b">temperature 2</param>
        /// <returns>the min value</returns>
        public static Temperature Min(Temperature a, Temperature b)
        {
            // A NaN side never wins: a NaN gives b, b NaN gives a, and both NaN gives b (NaN).
            // Otherwise the lower one wins, and a on a tie.
            return !(a.IsNaN || (!b.IsNaN && !(a <= b)))?a:b; 
        }

        /// <summary>get the max value of 2 temperatures</summary>
        /// <param name="a">temperature 1</param>
        /// <param name="b">temperature 2</param>
        /// <returns>the max value</returns>
        public static Temperature Max(Temperature a, Temperature b)
        {
            // Same NaN rule as Min: a non-NaN operand is preferred, and a is kept on a tie.
            return !((a.IsNaN || (!b.IsNaN && !(a >= b))))?a:b;
        }

        //------------------------------------------------------
        /// <summary>get a new temperature initialised in °Kelvin</summary>
        /// <param name="value">init value in °K.</param>
        /// <returns>the new temperature</returns>
        public static Temperature FromKelvin(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            // The setter applies the zero/NaN swap, so 0 K is stored as NaN and still reads back
            // as 0.
            return new Temperature() { Kelvin = value };
        }

        /// <summary>get a new temperature initialised in °Celsius</summary>
        /// <param name="value">init value in °C.</param>
        /// <returns>the new temperature</returns>
        public static Temperature FromCelsius(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            // Stored as Kelvin + 273.15; 0 °C gives 273.15 K. Validity is checked on the Celsius
            // input, not on the Kelvin result.
            return new Temperature() { Celsius = value };
        }

        /// <summary>get a new temperature initialised in °Fahrenheit</summary>
        /// <param name="value">init value in °F.</param>
        /// <returns>the new temperature</returns>
        public static Temperature FromFahrenheit(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            // Stored as (F + 459.67) * 5/9; 32 °F gives 491.67 * 5/9 = 273.15 K.
            return new Temperature() { Fahrenheit = value };
        }

        //------------------------------------------------------
        //
        //                     Public method
        //
        //------------------------------------------------------
        /// <summary>get the temperature in selected unit</summary>
        /// <param name="unit">unit to get</param>
        /// <returns>value of the temperature</returns>
        public double ToValue(TemperatureUnitType unit)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    return (Kelvin);

                case TemperatureUnitType.Celsius:
                    return (Celsius);

                case TemperatureUnitType.Fahrenheit:
                    return (Fahrenheit);

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>round the temperature</summary>
        /// <param name="unit">unit to round (will return the same unit)</param>
        /// <param name="dec">number of decimals.</param>
        /// <returns>the rounded value</returns>
        public double Round(TemperatureUnitType unit, int dec)
        {
            double v = ToValue(unit);
            if (double.IsNaN(v))
                return double.NaN;

            // pw is 10^dec held as an int; dec 2 gives 100. Negative dec gives a fraction that
            // truncates to 0.
            int pw = (int)Math.Pow(10.0, dec);
            // Adding 0.5 and flooring rounds halves upward. With dec 2, 21.455 becomes
            // floor(2146.0)/100 = 21.46, and -2.5 with dec 0 becomes -2.
            return (Math.Floor( (v * pw) + 0.5) / pw);
        }

        /// <summary>get the name of a unit of temperature</summary>
        /// <param name="unit">the unit to retrieve</param>
        /// <returns>name of the unit (ex °C)</returns>
        public static string UnitName(TemperatureUnitType unit)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    return ("K");

                case TemperatureUnitType.Celsius:
                    return ("°C");

                case TemperatureUnitType.Fahrenheit:
                    return ("°F");

                default:
                    throw new ArgumentException();
            }
        }

        //------------------------------------------------------
        //
        //                     Properties
        //
        //------------------------------------------------------
        public double Kelvin
        {
            // The stored field keeps 0 for NaN and NaN for 0, so default(Temperature), whose field
            // is 0, reads as NaN, while a real 0 K is held as NaN and reads back as 0.
            get { return (SwapZeroAndNan(m_Value)); }
            private set { m_Value = SwapZeroAndNan(value); }
        }

        static double SwapZeroAndNan(double v)
        { return (double.IsNaN(v))?0.0:(v == 0.0)?double.NaN:v; }

        public double Celsius
        {
            // Converts from the read-back Kelvin, so a NaN temperature gives NaN in every unit.
            get { return (Kelvin - KelvinOffset); }
            private set { Kelvin = value + KelvinOffset; }
        }

        public double Fahrenheit
        {
            // 273.15 K * 9/5 - 459.67 = 32 °F.
            get { return (Kelvin * 9.0 / 5.0 - 459.67); }
            private set { Kelvin = (value + 459.67) * 5.0 / 9.0; }
        }

        //------------------------------------------------------
        //
        //                     Operator
        //
        //------------------------------------------------------
        /// <summary>test is 2 temperature are equal</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>result of the test</returns>
        public static bool operator ==(Temperature t1, Temperature t2)
        { return ((t1.IsNaN && t2.IsNaN) || t1.Kelvin == t2.Kelvin); }

        /// <summary>test is 2 temperature are not equal</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>result of the test</returns>
        public static bool operator !=(Temperature t1, Temperature t2)
        { return ((!t1.IsNaN || !t2.IsNaN) && (t1.Kelvin != t2.Kelvin)); }

        /// <summary>test is object is the same as this object</summary>
        /// <param name="obj">the object to test it</param>
        /// <returns>result of the test</returns>
        public bool Equals(Temperature obj)
        { return ((obj.IsNaN && IsNaN) || obj.Kelvin == Kelvin); }

        /// <summary>test is object is same as this object</summary>
        /// <param name="obj">the object to test it</param>
        /// <returns>result of the test</returns>
        public override bool Equals(object obj)
        { return (obj != null) && (obj.GetType() == typeof(Temperature)) && Equals((Temperature)obj);}

        /// <summary>get the hashcode of this object</summary>
        /// <returns>hascode</returns>
        public override int GetHashCode()
        { return (Kelvin.GetHashCode()); }

        /// <summary>test if one temperature is lower than other</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>the test result</returns>
        public static bool operator <(Temperature t1, Temperature t2)
        { return (t1.Kelvin < t2.Kelvin); }

        /// <summary>test if one temperature is greater than other</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>the test result</returns>
        public static bool operator >(Temperature t1, Temperature t2)
        { return (t1.Kelvin > t2.Kelvin); }

        /// <summary>test if one temperature is greater or equal than other</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>the test result</returns>
        public static bool operator >=(Temperature t1, Temperature t2)
        { return (t1.Kelvin >= t2.Kelvin); }

        /// <summary>test if one temperature is lower or equal than other</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>the test result</returns>
        public static bool operator <=(Temperature t1, Temperature t2)
        { return (t1.Kelvin <= t2.Kelvin); }

        /// <summary>subtract 2 temperatures</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>the difference of term</returns>
        public static TemperatureSpan operator -(Temperature t1, Temperature t2)
        { return (TemperatureSpan.FromKelvin(t1.Kelvin - t2.Kelvin)); }

        /// <summary>Add a difference of term to temperature</summary>
        /// <param name="t1">temperature</param>
        /// <param name="t2">difference of term</param>
        /// <returns>the new temperature</returns>
        public static Temperature operator +(Temperature t1, TemperatureSpan t2)
        { return FromKelvin(t1.Kelvin + t2.Kelvin); }

        //------------------------------------------------------
        //
        //                     Override
        //
        //------------------------------------------------------
        /// <summary>Convert temperature to string</summary>
        /// <returns>the temperature as string</returns>
        public override string ToString()
        {return "{" + Kelvin.ToString() + "K ~ " + Celsius.ToString()+ "°C}";}

        /// <summary>Convert temperature to string</summary>
        /// <param name="unit">unit to display</param>
        /// <returns>the temperature as string</returns>
        public string ToString(TemperatureUnitType unit)
        {return (ToString(unit, 3));}

        /// <summary>convert temperature to string</summary>
        /// <param name="unit">unit to display</param>
        /// <param name="Precision">the number of decimals</param>
        /// <returns>the temperature as string</returns>
        public string ToString(TemperatureUnitType unit, int Precision)
        {return ToValue(unit).ToString("F0" + Precision.ToString()) + UnitName(unit);}

        /// <summary>
        /// Same mapping as ToValue; an unknown unit throws ArgumentException.
        /// </summary>
        public double ToUnit(TemperatureUnitType unit)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin: return Kelvin;
                case TemperatureUnitType.Celsius: return Celsius;
                case TemperatureUnitType.Fahrenheit: return Fahrenheit;
                default: throw new ArgumentException();
            }
        }
    }

    /// <summary>A structure that defines a temperature span.</summary>
    /// <remarks>the temperature is in fact a double ( equal TemperatureSpan.kelvin).
    ///          but used the temperature allow to create unit conversion in an easy way.</remarks>
    public struct TemperatureSpan : IEquatable<TemperatureSpan>
    {
        //------------------------------------------------------
        //
        //                     Fields
        //
        //------------------------------------------------------

        //---------------------------------------------------
        // the value of the structure (internally in °Kelvin)
        //---------------------------------------------------
        double m_Kelvin;

        //------------------------------------------------------
        //
        //                     Private method
        //
        //------------------------------------------------------
        /// <summary>the function check if the value is valid</summary>
        /// <param name="value">the value to check</param>
        /// <returns>true if the value is valid else false</returns>
        static bool IsValid(double value)
        {
            return (value != double.MaxValue) && (value != double.MinValue) && (!double.IsInfinity(value));
        }

        //------------------------------------------------------
        //
        //                     Static properties
        //
        //------------------------------------------------------
        /// <summary>gets the default value</summary>
        public static TemperatureSpan NaN
        { get { return (new TemperatureSpan(){ m_Kelvin = double.NaN }); }}

        /// <summary>see if a temperature is valid</summary>
        public bool IsNaN
        { get { return (double.IsNaN(m_Kelvin)); }}

        //------------------------------------------------------
        //
        //                     Static method
        //
        //------------------------------------------------------
        /// <summary>get a new temperature initialised in °Kelvin</summary>
        /// <param name="value">init value in °K.</param>
        /// <returns>the new temperature</returns>
        public static TemperatureSpan FromKelvin(double value)
        {
            // Unlike Temperature, a span has no zero/NaN swap. default(TemperatureSpan) is a zero
            // span and NaN is stored as it is.
            if (!IsValid(value))
                throw new ArgumentException();

            return (new TemperatureSpan(){ Kelvin = value });
        }

        /// <summary>get a new temperature initialised in °Celsius</summary>
        /// <param name="value">init value in °C.</param>
        /// <returns>the new temperature</returns>
        public static TemperatureSpan FromCelsius(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            return (new TemperatureSpan(){Celsius =  value });
        }

        /// <summary>get a new temperature initialised in °Fahrenheit</summary>
        /// <param name="value">init value in °F.</param>
        /// <returns>the new temperature</returns>
        public static TemperatureSpan FromFahrenheit(double value)
        {
            if (!IsValid(value))
                throw new ArgumentException();

            return (new TemperatureSpan(){Fahrenheit = value});
        }

        /// <summary>get a new Temperature from a value and a unit.</summary>
        /// <param name="value">the value of the temperature.</param>
        /// <param name="unit">the unit of the temperature.</param>
        /// <returns>the new Temperature.</returns>
        public static TemperatureSpan FromValue(double value, TemperatureUnitType unit)
        {
            // The check runs on the input value before unit conversion, in the same way as the
            // other From* methods.
            if (!IsValid(value))
                throw new ArgumentException();

            var t = new TemperatureSpan();
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    t.Kelvin = value;
                    break;
                case TemperatureUnitType.Celsius:
                    t.Celsius = value;
                    break;
                case TemperatureUnitType.Fahrenheit:
                    t.Fahrenheit = value;
                    break;
                default:
                    throw new ArgumentException();
            }
            return (t);
        }

        //------------------------------------------------------
        //
        //                     Public method
        //
        //------------------------------------------------------
        /// <summary>get the temperature in selected unit</summary>
        /// <param name="unit">unit to get</param>
        /// <returns>value of the temperature</returns>
        public double ToValue(TemperatureUnitType unit)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    return (Kelvin);

                case TemperatureUnitType.Celsius:
                    return (Celsius);

                case TemperatureUnitType.Fahrenheit:
                    return (Fahrenheit);

                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>Round for display the temperature.</summary>
        /// <param name="unit">the unit of the temperature.</param>
        /// <param name="dec">the decimals.</param>
        /// <returns>the value of the rounded temperature.</returns>
        public double Round(TemperatureUnitType unit, int dec)
        {
            double v = ToValue(unit);
            if (Double.IsNaN(v))
                return Double.NaN;

            // Same rounding as Temperature.Round: with dec 1, 0.25 becomes floor(3.0)/10 = 0.3.
            int pw = (int)Math.Pow(10.0, dec);
            return (Math.Floor((v * pw) + 0.5) / pw);
        }

        /// <summary>get the name of a unit</summary>
        /// <param name="unit">the unit</param>
        /// <returns>the name of the unit as string</returns>
        public static string UnitName(TemperatureUnitType unit)
        {
            switch (unit)
            {
                case TemperatureUnitType.Kelvin:
                    return ("K");

                case TemperatureUnitType.Celsius:
                    return ("°C");

                case TemperatureUnitType.Fahrenheit:
                    return ("°F");

                default:
                    throw new ArgumentException();
            }
        }

        //------------------------------------------------------
        //
        //                     Properties
        //
        //------------------------------------------------------
        public double Kelvin
        {
            get { return (m_Kelvin); }
            private set { m_Kelvin = value; }
        }

        public double Celsius
        {
            // A difference of one degree is the same size in Kelvin and Celsius, so no offset
            // applies and both read the same field.
            get { return (m_Kelvin); }
            private set { m_Kelvin = value; }
        }

        public double Fahrenheit
        {
            // Only the 9/5 scale applies to a difference: a 10 K span is 18 °F, with no 459.67
            // offset.
            get { return (m_Kelvin * 9.0 / 5.0);}
            private set { m_Kelvin = value * 5.0 / 9.0; }
        }

        //------------------------------------------------------
        //
        //                     Operator
        //
        //------------------------------------------------------
        /// <summary>test is 2 temperature are equal</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>result of the test</returns>
        public static bool operator ==(TemperatureSpan t1, TemperatureSpan t2)
        { return ((t1.IsNaN && t2.IsNaN) || (t1.Kelvin == t2.Kelvin)); }

        /// <summary>test is 2 temperature are not equal</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>result of the test</returns>
        public static bool operator !=(TemperatureSpan t1, TemperatureSpan t2)
        { return ((!t1.IsNaN || !t2.IsNaN) && (t1.Kelvin != t2.Kelvin)); }

        /// <summary>test is object is the same as this object</summary>
        /// <param name="obj">the object to test it</param>
        /// <returns>result of the test</returns>
        public bool Equals(TemperatureSpan obj)
        { return ((obj.IsNaN && IsNaN) || (obj.Kelvin == Kelvin)); }

        /// <summary>test is object is same as this object</summary>
        /// <param name="obj">the object to test it</param>
        /// <returns>result of the test</returns>
        public override bool Equals(object obj)
        { return ((obj != null) && (obj.GetType() == typeof(TemperatureSpan)) && Equals((TemperatureSpan)obj)); }

        /// <summary>get the hashcode of this object</summary>
        /// <returns>hascode</returns>
        public override int GetHashCode()
        { return m_Kelvin.GetHashCode(); }

        /// <summary>test if one temperature is lower than other</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>the test result</returns>
        public static bool operator <(TemperatureSpan t1, TemperatureSpan t2)
        {
            // Comparisons with NaN always return false, so neither < nor > orders a NaN span.
            return (t1.m_Kelvin < t2.m_Kelvin);
        }

        /// <summary>test if one temperature is greater than other</summary>
        /// <param name="t1">temperature 1</param>
        /// <param name="t2">temperature 2</param>
        /// <returns>the test result</returns>
        public static bool operator >(TemperatureSpan t1, TemperatureSpan t2)
        {
            return (t1.m_Kelvin > t2.m_Kelvin);
        }

        /// <summary>divide a temperature span by a value.</summary>
        /// <param name="t1">the temperature span.</param>
        /// <param name="t2">the value.</param>
        /// <returns>the result.</returns>
        public static TemperatureSpan operator /(TemperatureSpan t1, double t2)
        {
            // The result goes through FromKelvin, so dividing a non-zero span by 0 gives an
            // infinity and throws ArgumentException. A zero span divided by 0 gives NaN, which
            // passes the check.
            return FromKelvin(t1.m_Kelvin / t2);
        }

        /// <summary>multiplicate a temperature span by a value.</summary>
        /// <param name="t1">the temperature span.</param>
        /// <param name="t2">the value.</param>
        /// <returns>the result.</returns>
        public static TemperatureSpan operator *(TemperatureSpan t1, double t2)
        {
            // A product that overflows to infinity throws through FromKelvin.
            return FromKelvin(t1.m_Kelvin * t2);
        }

        /// <summary>Get the absolute value of this temperature span.</summary>
        /// <returns>The absolute value.</returns>
        public TemperatureSpan Abs()
        {
            // Built directly rather than through FromKelvin, so a NaN span stays NaN and nothing
            // throws.
            return new TemperatureSpan() { m_Kelvin = Math.Abs(m_Kelvin) };
        }

        //------------------------------------------------------
        //
        //                     Override
        //
        //------------------------------------------------------
        /// <summary>Convert temperature to string</summary>
        /// <returns>the temperature as string</returns>
        public override string ToString()
        { return "{" + Kelvin.ToString() + "∆K ~ " + Celsius.ToString() + "∆°C}"; }

        /// <summary>convert the temperature to a string</summary>
        /// <param name="unit">the unit of the string</param>
        /// <returns>the temperature as string</returns>
        public string ToString(TemperatureUnitType unit)
        { return (ToString(unit, 3)); }


        /// <summary>convert the temperature to a string</summary>
        /// <param name="unit">the unit of the string</param>
        /// <param name="Precision">the number of decimals</param>
        /// <returns>the temperature as string</returns>
        public string ToString(TemperatureUnitType unit, int Precision)
        { return (ToValue(unit).ToString("F0" + Precision.ToString()) + UnitName(unit)); }
    }
}
