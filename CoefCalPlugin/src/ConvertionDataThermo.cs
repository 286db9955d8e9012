/*
 * Two RTD conversions from resistance to temperature. SutConvRtd uses Callendar–Van Dusen
 * coefficients: at or above R0 it solves the quadratic form directly, and below R0 it iterates
 * that quadratic against the full equation until the residual drops under 0.0001. SutConvRtdIts90
 * divides the reading by the triple-point resistance to get a ratio W and subtracts a deviation
 * built from the supplied coefficients. It then evaluates one of two fixed-coefficient
 * polynomials, one per range. Failed root or range checks come back as Temperature.NaN rather than
 * as exceptions.
 */
using System;
using System.Windows.Forms;

namespace CoefCalPlugin
{
    public class SutConvRtd : ConvertionData
    {
        protected double m_CoeffAlpha;
        protected double m_CoeffA;
        protected double m_CoeffB;
        protected double m_CoeffC;
        protected double m_CoeffR0;
        /// <summary>
        /// The limits are returned unchanged by MinInput and MaxInput; InputToTemperature does not
        /// check its argument against them.
        /// </summary>
        protected double m_InputDataMin;
        protected double m_InputDataMax;
        protected double m_SutTempMin;
        protected double m_SutTempMax;

        public SutConvRtd(double coeffAlpha, double coeffA, double coeffB, double coeffC, double coeffR0, double inputDataMin, double inputDataMax, double sutTempMin, double sutTempMax)
        {
            m_CoeffAlpha = coeffAlpha;
            m_SutTempMax = sutTempMax;
            m_SutTempMin = sutTempMin;
            m_InputDataMax = inputDataMax;
            m_InputDataMin = inputDataMin;
            m_CoeffR0 = coeffR0;
            m_CoeffC = coeffC;
            m_CoeffB = coeffB;
            m_CoeffA = coeffA;
        }

        public override Temperature InputToTemperature(double ohm)
        {
            double tempn = double.NaN;
            // At or above R0, R = R0(1 + A·T + B·T²) is solved as a quadratic. Example: R0 = 100,
            // A = 0.0039083, B = -5.775e-7 and ohm = 138.5 give a discriminant of 1.5275e-5 -
            // 8.894e-7 = 1.4385e-5, and a root of (-0.0039083 + 0.0037928) / -1.155e-6 ≈ 100 °C.
            if (ohm >= this.m_CoeffR0)
            {
                double discriminant;

                discriminant = this.m_CoeffA * this.m_CoeffA - 4 * this.m_CoeffB * (1 - ohm / this.m_CoeffR0);
                // A negative discriminant has no real root, so NaN is returned directly.
                if (discriminant >= 0)
                {
                    tempn =
                        (-this.m_CoeffA + Math.Sqrt(discriminant)) / (2 * this.m_CoeffB);
                }
                else
                {
                    return Temperature.NaN;
                }
            }
            else	// for T < 0
            {
                // Local copies hold the coefficients for the loop. resistance is the adjusted
                // target fed to the quadratic, while ohm stays the measured value that each guess
                // is compared with.
                double resistance = ohm;
                var tcoeffA = m_CoeffA;
                var tcoeffB = m_CoeffB;
                var tcoeffC = m_CoeffC;
                var tcoeffR0 = m_CoeffR0;
                int count = 0;
                double del_res;

                // Each pass solves the quadratic for the adjusted resistance and evaluates the
                // full equation, with the C term, at that temperature. It then shifts the adjusted
                // resistance by the miss, so the quadratic root moves toward the root of the full
                // equation. Passes are counted from 1, and the 50th returns NaN, so at most 49
                // solves are made.
                do
                {
                    count++;
                    // A zero R0 would divide by zero in the discriminant below.
                    if ((count >= 50) || (tcoeffR0 == 0))
                    {
                        return Temperature.NaN;
                    }
                    
                    //get the temperature with second order esxstimate
                    double discriminant = tcoeffA * tcoeffA - 4 * (1 - resistance / tcoeffR0) * tcoeffB;
                    // A zero B would divide by zero in the root.
                    if (discriminant < 0 || (tcoeffB == 0))
                      {
                          return Temperature.NaN;
                      }
                    
                    tempn = (-tcoeffA + Math.Sqrt(discriminant)) / (2 * tcoeffB);

                    //Solve eqn (4) for T >= 0
                    //Get the resistance at this estimate of temperature
                    //save r(T) in  resT
                    double resT = tcoeffR0 *
                                (1 + tcoeffA * tempn + tcoeffB * tempn * tempn +
                                 tcoeffC * (tempn - 100) * tempn * tempn * tempn);
            
                    //get the difference between measured and calculated and save
                    del_res = ohm - resT;

                    //add residual to estimate
                    resistance = resistance + del_res;

                    //set the "delta" in a useable form
                    del_res = Math.Abs(del_res);

                    //check for difference within acceptable limits.
                } while (del_res > 0.0001);
            }

            return Temperature.FromCelsius(tempn);
        }

        public override double MinInput
        {
            get { return m_InputDataMin; }
        }

        public override double MaxInput
        {
            get { return m_InputDataMax; }
        }
    }

    /// <summary>
    /// Holds the triple-point resistance Rtpw, the low-range deviation coefficients Al, bl and
    /// C1l..c5l, the high-range ones Ah..Dh, and the ratio w660 beyond which the Dh term applies.
    /// Which coefficients are zero decides the deviation form used.
    /// </summary>
    public class SutConvRtdIts90 : ConvertionData
    {
        #region fields
        public double Rtpw;
        public double Al;
        public double bl;
        public double C1l;
        public double c2l;
        public double c3l;
        public double c4l;
        public double c5l;
        public double Ah;
        public double Bh;
        public double Ch;
        public double Dh;
        public double w660;

        // fields that store coefficients

        // for the low-range deviation function
        readonly double[] ITS90_B_coeff = 
        { 
            0.183324722E+00, 
            0.240975303E+00, 
            0.209108771E+00, 
            0.190439972E+00, 
            0.14264850318431854E+00,
            0.77993467450141900E-01,  
            0.12475610710680485E-01,
            -0.32267127186059950E-01,
            -0.75291521847248080E-01,
            -0.05647066980600357E+00,
            0.07620128244161606E+00, 
            0.12389320135116577E+00,
            -0.29201192781329155E-01,
            -0.91173544526100160E-01, 
            0.13176959473639727E-02,
            0.26025526225566864E-01
        };

        // for the high-range deviation function
        readonly double[] ITS90_D_coeff = 
        { 
            0.439932854E+03, 
            0.472418020E+03, 
            0.37684491E+02f, 
            0.74720178E+01f, 
            0.29208281E+01f, 
            0.518400E-02f, 
            -0.96386403E+00f, 
            -0.18873200E+00f, 
            0.1912030E+00f, 
            0.490250E-01f 
        };
        #endregion fields

        #region constructor
        public SutConvRtdIts90(double Rtpw, double Al, double bl, double C1l, double c2l,
                               double c3l, double c4l, double c5l, double Ah, double Bh,
                               double Ch, double Dh, double w660)
        {
            this.Rtpw = Rtpw;
            this.Al = Al;
            this.bl = bl;
            this.C1l = C1l;
            this.c2l = c2l;
            this.c3l = c3l;
            this.c4l = c4l;
            this.c5l = c5l;
            this.Ah = Ah;
            this.Bh = Bh;
            this.Ch = Ch;
            this.Dh = Dh;
            this.w660 = w660;
            return;
        }
        #endregion constructor

        /// <summary>
        /// Reduces the reading to W = input / Rtpw. The high-range path runs when W &gt;= 1, or
        /// when Al, bl, C1l, Ch and Dh are all zero; otherwise the low-range path runs. Example:
        /// Rtpw = 100.018 and an input of 100.018 give W = 1, which takes the high-range path.
        /// </summary>
        public override Temperature InputToTemperature(double InputData)
        {
            double w;
            double T90;
            double reduced_resistance = InputData / this.Rtpw;

            double reduced_resistance_p663 = reduced_resistance - 1;
            double t0 = (reduced_resistance - 2.64f) / 1.64f;
            double t1 = (Math.Pow(reduced_resistance, (1 / 6.0)) - 0.65) / 0.35;

            //for use with reported coefficients
            if (((reduced_resistance >= 1) || this.Al == 0 && bl == 0 && C1l == 0 && Ch == 0 && Dh == 0))
            {
                // The deviation is Ah·(W-1) + Bh·(W-1)² + Ch·(W-1)³, plus Dh·(W-w660)² only when W
                // exceeds w660. With all of these coefficients at zero, w is 0 and W is used
                // unchanged.
                w = Ah * (reduced_resistance_p663) + Bh *
                        Math.Pow((reduced_resistance_p663), 2) + Ch *
                        Math.Pow((reduced_resistance_p663), 3) +
                        (reduced_resistance > w660 ? Dh * Math.Pow((reduced_resistance - w660), 2) : 0);

                //for use with reported coefficients
                reduced_resistance = reduced_resistance - w;
                reduced_resistance_p663 = reduced_resistance - 1;
                t0 = (reduced_resistance - 2.64f) / 1.64f;
                t1 = (Math.Pow(reduced_resistance, (1D/6)) - 0.65) / 0.35;
                // Evaluates D0 + Σ Di·t0^i for i = 1..9, using all ten entries of ITS90_D_coeff.
                // Here t0 = (W-2.64)/1.64 comes from the corrected W, and t1_exponent holds t0^i.
                T90 = ITS90_D_coeff[0];
                double t1_exponent = t0;
                for (int b_index = 1; b_index <= 9; b_index++)
                {
                    T90 = T90 + ITS90_D_coeff[b_index] * t1_exponent;
                    t1_exponent = t1_exponent * t0;
                }

                // Shifts the polynomial result by 273.15 so that the value returned at the end is
                // in kelvin.
                T90 = T90 + 273.15f;

                // With no deviation coefficients set, results outside 0..1250 K are rejected.
                // Otherwise the 273.15..1250 K window applies only to the three Ah/Bh/Ch/Dh
                // patterns below, and any other mix of zero and non-zero coefficients is returned
                // unchecked.
                if (this.Al == 0 && bl == 0 && C1l == 0 && Ch == 0 && Dh == 0)
                {
                    if ((T90 < 0) || (T90 > 1250)) return Temperature.NaN;
                }
                else
                {
                    if (this.Ah != 0 && Bh != 0 && Ch != 0 && Dh != 0 && (T90 < 273.15 || T90 > 1250)) return Temperature.NaN;
                    if (this.Ah != 0 && Bh != 0 && Ch != 0 && Dh == 0 && (T90 < 273.15 || T90 > 1250)) return Temperature.NaN;
                    if (this.Ah != 0 && Bh != 0 && Ch == 0 && Dh == 0 && (T90 < 273.15 || T90 > 1250)) return Temperature.NaN;
                }
            }
            else
            {
                // The first zero among C1l, c2l and c4l picks the form. A zero C1l gives Al(W-1) +
                // bl(W-1)·ln W. A zero c2l gives Al(W-1) + bl(W-1)² + C1l·ln²W. A zero c4l adds ln
                // W up to the cube. Otherwise powers 3 to 7 of ln W are used. For W <= 0, Math.Log
                // yields NaN or -Infinity.
                if (C1l == 0)
                    w = Al * reduced_resistance_p663 +
                        bl * reduced_resistance_p663 * Math.Log(reduced_resistance);
                else
                if (c2l == 0)
                {
                    w = Al * reduced_resistance_p663 +
                        bl * Math.Pow(reduced_resistance_p663, 2) +
                        C1l * Math.Pow(Math.Log(reduced_resistance), 2);
                }
                else
                    if (c4l == 0)
                    {
                        w = Al * reduced_resistance_p663 +
                            bl * Math.Pow(reduced_resistance_p663, 2) +
                            C1l * Math.Pow(Math.Log(reduced_resistance), 1) +
                            c2l * Math.Pow(Math.Log(reduced_resistance), 2) +
                            c3l * Math.Pow(Math.Log(reduced_resistance), 3);
                    }
                    else
                    {
                        w = Al * reduced_resistance_p663 +
                            bl * Math.Pow(reduced_resistance_p663, 2) +
                            C1l * Math.Pow(Math.Log(reduced_resistance), 3) +
                            c2l * Math.Pow(Math.Log(reduced_resistance), 4) +
                            c3l * Math.Pow(Math.Log(reduced_resistance), 5) +
                            c4l * Math.Pow(Math.Log(reduced_resistance), 6) +
                            c5l * Math.Pow(Math.Log(reduced_resistance), 7);
                    }

                //used with given coefficients
                reduced_resistance = reduced_resistance - w;
                reduced_resistance_p663 = reduced_resistance - 1;
                t0 = (reduced_resistance - 2.64f) / 1.64f;
                t1 = (Math.Pow(reduced_resistance, (1D/6)) - 0.65) / 0.35;

                // Evaluates B0 + Σ Bi·t1^i for i = 1..15, using all sixteen entries of
                // ITS90_B_coeff, with t1 = (W^(1/6) - 0.65)/0.35 taken from the corrected W. The
                // sum is then multiplied by 273.16 and returned as kelvin.
                T90 = ITS90_B_coeff[0];
                double t1_pow = t1;
                for (int b_index = 1; b_index <= 15; b_index++)
                {
                    T90 = T90 + ITS90_B_coeff[b_index] * t1_pow;
                    t1_pow = t1_pow * t1;
                }

                T90 = T90 * 273.16f;

                // Both branches check the same thing. When Al and bl are both non-zero, results
                // outside 0..273.161 K become NaN; if either one is zero, the value is returned
                // unchecked.
                if (C1l == 0)
                {
                    if (this.Al != 0 && bl != 0 && (T90 < 0 || T90 > 273.161)) return Temperature.NaN;
                }
                else
                {
                    if (this.Al != 0 && bl != 0 && (T90 < 0 || T90 > 273.161)) return Temperature.NaN;
                }
            }

            return Temperature.FromKelvin(T90);
        }
        /// <summary>
        /// No input limits are declared for this conversion, so both bounds are infinite.
        /// </summary>
        public override double MinInput
        {
            get { return double.NegativeInfinity; }
        }
        public override double MaxInput
        {
            get { return double.PositiveInfinity; }
        }
    }
}
