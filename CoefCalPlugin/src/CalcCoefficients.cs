/*
 * Fits ITS-90 style deviation coefficients for a platinum resistance thermometer from calibration
 * points of temperature and resistance, and logs each stage to a text file. LoadRealData fills a
 * temperature-sorted point list. Run_SystemCalcCoefs_ITS90 then scans that list to find the point
 * nearest 0 °C, count low and high points and track the temperature extremes. From these,
 * ZENRILIO_CalcRtpw estimates the reference resistance rtpw and refines it by refitting and
 * checking the residual spread. Run then picks the sub-range fits by the extremes, solves their
 * normal equations by Cramer's rule in shared matrix fields, and stores each point's calculated
 * temperature and residual. All working values live in instance fields, so LoadRealData must come
 * before Run, and calls on one instance must run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CoefCalPlugin
{
   /// <summary>
   /// ITS90 Calculations
   /// 
   /// The Configuration is set up for calculations according to DIN IEC 751
   /// (The International Temperature Scale of 1990 = ITS-90) - it is the source to the
   /// definition of the platinium sensor coefficients R0, A, B and C.
   /// 
   /// -      Zone       Interval    R0        A           B           C
   /// Zone 1 ( -200 ..    0 degC )  100.0 ohm 3.90830e-3 -5.77500e-7 -4.18300e-12
   /// Zone 2 (    0 .. +850 degC )  100.0 ohm 3.90830e-3 -5.77500e-7  
   /// </summary>
   public class CalcCoefficients
   {



#region Constant and Record Types
      //*********
      //IEC 751 valid units
      //*****************
      public const double IECDefKoR0 = 100;       //(ohm)
      /// <summary>
      /// IEC 751 coefficients with R0 in ohm. C appears only in the below-zero term C·(t −
      /// IECDefKoR0)·t³, where IECDefKoR0 supplies the 100.
      /// </summary>
      public const double IECDefKoA = 0.00390830; //(1 st degree)
      public const double IECDefKoB = -0.0000005775; //(2 nd degree)
      public const double IECDefKoC = -0.000000000004183; //(4 th degree)


      /// <summary>
      /// Accepted range for the alpha estimated in ZENRILIO_CalcRtpw; an estimate outside
      /// 0.00375..0.00395 is replaced by Const_AlphaDefault, which is also the nominal slope that
      /// the IEC terms are scaled against.
      /// </summary>
      public const double Const_AlphaMinVal = 0.00375; //0.00375
      public const double Const_AlphaMaxVal = 0.00395; //0.00395
      public const double Const_AlphaDefault = 0.00385; //0.00385
      /// <summary>
      /// Calibration points, sorted ascending by temperature in LoadRealData; ZeroPoint_Indx and
      /// every loop over KalNoOfStep index into this sorted order.
      /// </summary>
      public List<TempData_Container> tempdata_container;
      /// <summary>
      /// Temperatures copied from tempdata_container after the sort, so SET_TEMPERATURE[n] belongs
      /// to tempdata_container[n].
      /// </summary>
      public List<double> SET_TEMPERATURE;
      /// <summary>
      /// Sorted on its own by value, so after LoadRealData an index here no longer matches the same
      /// index in tempdata_container.
      /// </summary>
      public List<double> RESISTANCE_VALUES;
      /// <summary>
      /// Filled with zeros by LoadRealData, one per reading; the calculated temperatures themselves
      /// are written to Calc_Temp of each container entry.
      /// </summary>
      public List<double> CALC_TEMP;
      public List<double> CURFIT_VALUES;
      public String ProbeName;
      /// <summary>
      /// When false and the point nearest 0.01 °C lies within ±1 °C, ZENRILIO_CalcRtpw returns
      /// after a single fit pass without correcting rtpw.
      /// </summary>
      public bool Iterate;
#endregion
      
#region Global variables
      /// <summary>
      /// Resistance and temperature of the points nearest 0.01 °C and 100 °C, chosen by
      /// Find_Zero_And_100Values; 999 means no point has been chosen.
      /// </summary>
      private double R001 = 999;
      private double T001 = 999;
      private double R100 = 999;
      private double T100 = 999;
      /// <summary>
      /// Holds the fitted rtpw and range coefficients; the fits read rtpw from here, so changing it
      /// changes the next fit.
      /// </summary>
      public CalcCoefExt_Data CoefResultsdata; 

      

      /// <summary>
      /// Appends one prefixed line to CoefCalc_Dump.txt and is used for progress and result logging
      /// as well as errors. If the file cannot be written, it tries an event-log entry and then
      /// asserts.
      /// </summary>
      public void DumpException(String Ermsg)
      {

         String DefaultDir = Directory.GetCurrentDirectory();
         // Relative to the current working directory, so the log location follows whatever
         // directory the host process has set.
         String TxtFileName = DefaultDir + "\\CoefCalc_Dump.txt";

         try
         {
            // Opened in append mode and closed after one line, so every call reopens the file and
            // earlier lines are kept.
            StreamWriter FileOut = new StreamWriter(TxtFileName, true);
            FileOut.WriteLine("CoefCalc plugin:" + Ermsg);
            FileOut.Close();
         }
         catch (Exception WriteErr)
         {
            try
            {
               // The event source is set to the file path; a failure of this fallback is
               // swallowed.
               EventLog EvtLog = new EventLog();
               EvtLog.Source = TxtFileName;
               EvtLog.WriteEntry(WriteErr.InnerException != null ? WriteErr.InnerException.Message : WriteErr.Message);
            }
            catch (Exception)
            {
            }
            // Debug.Assert is conditional on DEBUG, so release builds skip this line.
            Debug.Assert(false, WriteErr.Message);
         }
      }


      /// <summary>
      /// Warning text from the most recent sub-range fit that lacked points; read together with
      /// Mangler_Points by Run_SystemCalcCoefs_ITS90.
      /// </summary>
      String Mangler_Str = String.Empty;
      double DET = 0;
      double DM11 = 0;
      double DM21 = 0;
      double DM31 = 0;
      double DM41 = 0;
      /// <summary>
      /// Counts of used points filled by Run_SystemCalcCoefs_ITS90: Pos_steps counts points at or
      /// above +1 °C, Neg_Steps those at or below −5 °C; points between −5 and +1 °C other than the
      /// zero point are in neither.
      /// </summary>
      int Pos_steps = 0;
      int Neg_Steps = 0;
      /// <summary>
      /// Steps is the point count used by the sum loops. i is a shared loop index reused by
      /// Find_Zero_And_100Values, CalcMaxDeviation and Run_SystemCalcCoefs_ITS90, so none of these
      /// may be called from inside another's loop.
      /// </summary>
      int Steps = 0;
      int i = 0;
      /// <summary>
      /// Index of the used point nearest 0 °C within the ±1 °C window, or −1 when none; the
      /// high-range sums include it and the low-range sums exclude it.
      /// </summary>
      int ZeroPoint_Indx = 0;
      /// <summary>
      /// Save slots shared by the Find_Matrix*_E methods for the entries they replace temporarily.
      /// </summary>
      double Temp1 = 0;
      double Temp2 = 0;
      double Temp3 = 0;
      double Temp4 = 0;
      double ZeroTemp = 0;
      double NewTemp = 0;
      double ZeroOhms = 0;
      /// <summary>
      /// Running temperature extremes; Run starts them at +1 and −1, so MaxT never falls below 1
      /// and MinT never rises above −1, and the sub-range choice reads them.
      /// </summary>
      double MaxT = 0;
      double MinT = 0;
      bool Mangler_Points = false;
      /// <summary>
      /// Number of loaded readings, set by LoadRealData; the point loops run to this count,
      /// including points with Use_in_Calc false, which they then skip.
      /// </summary>
      public int KalNoOfStep = 0;
      /// <summary>
      /// V_Mat4 holds the right-hand side of the current normal equations and V_Inv4 its solution;
      /// S4Mat holds the symmetric coefficient matrix, of which each fit uses only the upper-left
      /// 2×2, 3×3 or 4×4 block.
      /// </summary>
      double[] V_Mat4 = new double[5];
      double[] V_Inv4 = new double[5];
      double[,] S4Mat = new double[4, 4];
      /// <summary>
      /// Augmented 3×4 system for the quadratic least-squares fit in CalcVanDusen;
      /// SensRefMatrixAddData adds to it.
      /// </summary>
      double[,] AdRefMatrix = new double[3, 4];
      /// <summary>
      /// Reference-function coefficients loaded by InitMatrixAndConstants; Sub4_RefFunc reads
      /// AConst and Sub7_RefFunc reads CConst.
      /// </summary>
      double[] AConst = new double[13];
      double[] CConst = new double[10];
      double SensOhm = 0;
      double SensTemp = 0;
      double X = 0;
      double B0 = 0;
      double B1 = 0;
      double B2 = 0;
      /// <summary>
      /// Working R0, A, B, C; ZENRILIO_CalcRtpw and CalcVanDusen reset them to the IEC values and
      /// aInputToTemperature reads them.
      /// </summary>
      double NewR0 = 0;
      double NewA = 0;
      double NewB = 0;
      double NewC = 0;
      double OldC = 0;

      double C1 = 0;
      double C2 = 0;

      
      #endregion

      public CalcCoefficients()
      {
         // Every fit writes into CoefCalc_Data of this object, so it must exist before any of them
         // runs.
         CoefResultsdata = new CalcCoefExt_Data();
      
      }



      /// <summary>
      /// Converts a resistance to °C with the working coefficients NewR0, NewA, NewB, NewC. At or
      /// above NewR0 it solves B·t² + A·t + (1 − R/R0) = 0 for the root near zero; below it
      /// iterates, because the C term makes the equation quartic. It returns Temperature.NaN when
      /// no real root exists or the iteration cannot finish.
      /// </summary>
      public Temperature aInputToTemperature(double ohm)
      {
         double Newdegc;
         int MaxIterations;
         double A;
         double B;
         double C;
         double R0;
         double Temp1;
         double dR;

         double Result = double.NaN;

         // A value equal to NewR0 gives radical = A², so the root is exactly 0 °C.
         if (ohm >= NewR0)                     
         {
            double radical = NewA * NewA - 4.0 * NewB * (1.0 - ohm / NewR0);
            if (radical >= 0)
            {
               Result = (-NewA + Math.Sqrt(radical)) / (2.0 * NewB);
            }
            else
            {
               return Temperature.NaN;
            }
         }
         /*** Below 0 Use iterative method for calc temp  ****/
         else
         {
            // Newdegc is used as a trial resistance, not a temperature: it starts at the measured
            // value and is moved by the residual each pass until the full equation, including C,
            // reproduces the measured ohm.
            Newdegc = ohm;
            A = NewA;
            B = NewB;
            C = NewC;
            R0 = NewR0;
            MaxIterations = 0;

            do
            {
               MaxIterations += 1;
               // Pass 50 stops the loop, so at most 49 trial solutions are made; R0 of 0 would
               // divide by zero below.
               if ((MaxIterations >= 50) || (R0 == 0))
               {
                  return Temperature.NaN; 
               }

               // Solves the quadratic part for the trial resistance, ignoring C; the C term is
               // then added back in Temp1 to test the result.
               double radical = A * A - ((4.0 * (1.0 - Newdegc / R0)) * B);

               if ((radical < 0.0) || (B == 0.0))
               {
                  return Temperature.NaN; 
               }

               Result = (-A + Math.Sqrt(radical)) / (2.0 * B);

               Temp1 = R0 * (1.0 + A * Result + B * Result * Result + C * (Result - IECDefKoR0) * Result * Result * Result);

               // dR is signed when added, so the trial moves toward the measured value, then made
               // absolute for the 0.0001 ohm stop test.
               dR = ohm - Temp1;

               Newdegc += dR;
               dR = Math.Abs(dR);
            }
            while (dR > 0.0001);
         }
         return Temperature.FromCelsius(Result);

      }


      /// <summary>
      /// Scans used points at or above −5 °C for the one nearest 0.01 °C and, among the rest, the
      /// one nearest 100 °C; a point that does not beat the current 0.01 °C best is tried against
      /// 100 °C. Example for 0.01, 50 and 100 °C: 0.01 is taken first, 50 becomes the 100 °C choice
      /// with distance 50, and 100 replaces it with distance 0.
      /// </summary>
      void Find_Zero_And_100Values()
      {
         double newval = 999;
         double highval = 999;
         double diff = 999;
         diff = 0;

         // Reset on each call so a rerun does not keep choices from earlier data; values still 999
         // afterwards mean no point qualified.
         R001 = 999;
         T001 = 999;
         R100 = 999;
         T100 = 999;

         for (i = 0; i < KalNoOfStep; i++)
         {
            if (tempdata_container[i].Use_in_Calc == false)
               continue;
            NewTemp = tempdata_container[i].Temperature_value;
            if (NewTemp < -5)
               continue;

            diff = Math.Abs(NewTemp - 0.01);
            if (newval > diff)
            {
               newval = diff;
               R001 = tempdata_container[i].Resistance_value;
               T001 = NewTemp;
            }
            else
            {
               diff = Math.Abs(NewTemp - 100.0);
               if (highval > diff)
               {
                  highval = diff;
                  R100 = tempdata_container[i].Resistance_value;
                  T100 = NewTemp;
               }
            }
         }

      }

      /// <summary>
      /// Converts every used point's resistance with the current coefficients, stores it in
      /// Calc_Temp and returns the middle of the residual spread, (max + min)/2 of calculated minus
      /// true. Example: residuals +0.02 and −0.01 give 0.015 + (−0.01) = 0.005. With no used
      /// points, the seeds −99 and 99 give 0.
      /// </summary>
      double CalcMaxDeviation()
      {
         String TransStr = String.Empty;
         Temperature Newdegc = Temperature.NaN;
         double MaxRemain = -99;
         double MinRemain = 99;
         List<double> FailList = new List<double>();

         // Built from the present CoefCalc_Data on every call, so it reflects the rtpw and range
         // coefficients of the latest fit pass.
         RtdSensor Cb1 = new RtdSensor(new SutConvRtdIts90(
            CoefResultsdata.CoefCalc_Data.rtpw,
            CoefResultsdata.CoefCalc_Data.aLr,
            CoefResultsdata.CoefCalc_Data.bLr,
            CoefResultsdata.CoefCalc_Data.cLr,
            0.0, 0.0, 0.0, 0.0,
            CoefResultsdata.CoefCalc_Data.aHr,
            CoefResultsdata.CoefCalc_Data.bHr,
            CoefResultsdata.CoefCalc_Data.cHr,
            CoefResultsdata.CoefCalc_Data.dHr,
            CoefResultsdata.CoefCalc_Data.w));

         TransStr = String.Format("RTPW={0}, AHR={1}, BHR={2},  CHR={3}, DHR={4}  ",
                               CoefResultsdata.CoefCalc_Data.rtpw,
                               CoefResultsdata.CoefCalc_Data.aHr,
                               CoefResultsdata.CoefCalc_Data.bHr,
                               CoefResultsdata.CoefCalc_Data.cHr,
                               CoefResultsdata.CoefCalc_Data.dHr);
         // Logged before the loop so each run records the coefficients its residuals belong to.
         DumpException("[CalcMaxDeviation] : Steps-> " + TransStr);

         for (i = 0; i < KalNoOfStep; i++)
         {
            if (tempdata_container[i].Use_in_Calc == false)
               continue;

            SensOhm = tempdata_container[i].Resistance_value;
            Newdegc = Cb1.InputToTemperature(SensOhm);
            // Overwritten on each pass, so after ZENRILIO_CalcRtpw it holds values from that
            // method's last pass.
            tempdata_container[i].Calc_Temp = Newdegc.Celsius;
            if ((Newdegc.Celsius - tempdata_container[i].Temperature_value) > MaxRemain)
               MaxRemain = Newdegc.Celsius - tempdata_container[i].Temperature_value;
            if ((Newdegc.Celsius - tempdata_container[i].Temperature_value) < MinRemain)
               MinRemain = Newdegc.Celsius - tempdata_container[i].Temperature_value;

            FailList.Add(Newdegc.Celsius - tempdata_container[i].Temperature_value);


            TransStr = String.Format("Ohm={0}, NewTemp={1}, -dev={2}  ",
                               SensOhm,
                               Newdegc.Celsius,
                               Newdegc.Celsius - tempdata_container[i].Temperature_value);
            DumpException("[CalcMaxDeviation] : Steps-> " + TransStr);
         }
         // Centring on the spread rather than the mean makes the rtpw correction balance the
         // largest positive and negative residuals.
         double Ave = ((MaxRemain - MinRemain) / 2.0) + MinRemain;

         return Ave;
      }


      /// <summary>
      /// Estimates rtpw and refines it. It fits alpha and R0 for R = R0·(1 + (A·t +
      /// B·t²)·alpha/0.00385), with IEC A and B, from the points nearest 0.01 and 100 °C, then
      /// scales R001 to 0.01 °C. It then repeats the sub-range fit and shifts rtpw by the mid
      /// residual until that residual is within 0.0001 °C or 11 passes have run. It reads MaxT,
      /// MinT, Pos_steps, Neg_Steps and ZeroPoint_Indx, so Run_SystemCalcCoefs_ITS90 must set them
      /// first.
      /// </summary>
      public double ZENRILIO_CalcRtpw()
      {
         int Count;
         double FactIEC = 0;
         double Factor001 = 0;
         double Kapa1;
         double Kapa2;
         double Kapa3;

         double CheckValue = 1;
         double newalpha = 0;
         NewA = IECDefKoA;
         NewB = IECDefKoB;
         NewC = IECDefKoC;
         NewR0 = IECDefKoR0;


         // Must run before the alpha formula, which reads R001, T001, R100 and T100.
         Find_Zero_And_100Values();

         Kapa1 = (Const_AlphaDefault) * (R100 - R001);
         Kapa2 = ((NewA * T001) + (NewB * T001 * T001)) / (Const_AlphaDefault);
         Kapa3 = NewA * (T100 - T001) + NewB * ((T100 * T100) - (T001 * T001));
         // Solves R100 − R001 = R0·alpha·Kapa3/0.00385 together with R001 = R0·(1 + alpha·Kapa2)
         // for alpha. Example with T001 = 0, T100 = 100, R001 = 100, R100 = 138.5055: Kapa2 = 0,
         // Kapa3 = 0.385055, Kapa1 = 0.148246, so alpha = 0.148246/38.5055 ≈ 0.00385.
         newalpha = Kapa1 / ((R001 * Kapa3) - (Kapa1 * Kapa2));

         // R0 from the same model at T001; with T001 = 0 it equals R001.
         NewR0 = R001 / (1.0 + ((NewA * T001 + NewB * T001 * T001) * newalpha) / Const_AlphaDefault);


         String TransStr = String.Format("ID={0}, Newalpha={1}, NewR0={2}, T001={3}, R001={4}, T100={5}, R100={6}, Factor={7}, Factor001={8}, K1{9}, K1{10} , K1{11}  ",
                                 ProbeName, newalpha, NewR0, T001, R001, T100, R100, FactIEC, Factor001, Kapa1, Kapa2, Kapa3);
         DumpException("[ZENRILIO_CalcRtpw] : Beregnede værdi " + TransStr);
         if ((newalpha < Const_AlphaMinVal) || (newalpha > Const_AlphaMaxVal))
         {
            DumpException("[ZENRILIO_CalcRtpw] : Beregnede alpha værdi outside accepted range. Set to default");
            newalpha = (Const_AlphaDefault);
         }

         // IEC slope at T001 relative to 0.00385; below 0 °C the C term is included, matching
         // TempToResist.
         if (T001 < 0)
            FactIEC = ((NewA + NewB * T001 + NewC * (T001 - IECDefKoR0) * Math.Pow(T001, 2.0))) / (Const_AlphaDefault);
         else
            FactIEC = (NewA + NewB * T001) / (Const_AlphaDefault);


         Factor001 = ((NewA + (NewB * 0.01))) / (Const_AlphaDefault);

         // Moves R001 from T001 to 0.01 °C with the scaled model. If T001 is exactly 0.01, FactIEC
         // equals Factor001 and rtpw equals R001; with T001 = 0 and alpha = 0.00385 it is R001·(1
         // + 1.01514·0.00385·0.01), about R001·1.0000391.
         CoefResultsdata.CoefCalc_Data.rtpw = R001 * (1.0 + (Factor001 * newalpha * 0.01)) / (1.0 + (FactIEC * newalpha * T001));
         Count = 0;

         while (Math.Abs(CheckValue) > 0.0001)
         {
            // Same sub-range choice as in Run_SystemCalcCoefs_ITS90; each fit reads the current
            // rtpw, so the coefficients follow every rtpw correction.
            if (MaxT < 5.0)
            {
               Calc_SubRange4();
            }
            else
            {
               if (MaxT <= 50.0)
               {
                  if (MinT < -60.0)
                  {
                     Calc_SubRange4();
                     Calc_SubRange1011();
                  }
                  else
                  {
                     if (MinT < -5.0)
                        Calc_SubRange589();
                     else
                        Calc_SubRange1011();
                  }
               }
               else
               {
                  if (MaxT <= 482.0)
                  {
                     Calc_SubRange589();
                     if (MinT < -5)
                        Calc_SubRange4();
                  }
                  else
                  {
                     Calc_SubRange7();
                     if (MinT < -5)
                        Calc_SubRange4();
                  }
               }
            }



            // Without iteration, the rtpw from R001 is kept when the near-zero point lies within
            // ±1 °C; CalcMaxDeviation still runs, so Calc_Temp of each used point is filled.
            if ((!Iterate) && ((T001 > -1.0) && (T001 < 1.0)))
            {

               CheckValue = CalcMaxDeviation();
               TransStr = String.Format("NO iterate - ID={0}, NewRptw={1}, alpha={2}, NewR0={3}, T001={4}, R001={5}, T100={6}, R100={7}, Factor={8} Factor001={9}",
                                 ProbeName,
                                 CoefResultsdata.CoefCalc_Data.rtpw, newalpha, NewR0, T001, R001, T100, R100, FactIEC, Factor001);
               DumpException("[ZENRILIO_CalcRtpw] : no iterate " + TransStr);

               return CoefResultsdata.CoefCalc_Data.rtpw;  //Iterate not desired
            }

            CheckValue = CalcMaxDeviation();

            // Converts the mid residual in °C to ohm at about 0.003908 ohm per °C per ohm of R0,
            // scaled by the ratio of nominal to fitted alpha. Example: 0.01 °C, NewR0 100 and
            // alpha 0.00385 add 0.003908 ohm.
            CoefResultsdata.CoefCalc_Data.rtpw = CoefResultsdata.CoefCalc_Data.rtpw +
                                                 CheckValue * 0.003908 * NewR0 * Const_AlphaDefault / newalpha;

            TransStr = String.Format("iterate - ID={0}, Ave={1}, NewRptw={2} ",
                              ProbeName, CheckValue, CoefResultsdata.CoefCalc_Data.rtpw);
            DumpException("[ZENRILIO_CalcRtpw] : " + TransStr);

            Count += 1;
            // Caps the loop at 11 passes even when the residual does not settle.
            if (Count > 10)
            {
               break;
            }
         }
         return CoefResultsdata.CoefCalc_Data.rtpw;

      }



      /// <summary>
      /// Converts a temperature difference, not a reading: Fahrenheit intervals are scaled by 5/9
      /// with no offset, and kelvin and Celsius intervals are equal, so 9 °F gives 5 and 1 K gives
      /// 1.
      /// </summary>
      public double CnvrtRelTempToC(double Temp, TTempUnit TempUnit)
      {
         switch (TempUnit)
         {
            case TTempUnit.tuDegC:
               break;
            case TTempUnit.tuDegF:
               Temp = (Temp * 5.0 / 9.0);
               break;
            case TTempUnit.tuDegK:
               break;
         }
         return Temp;
      }

      /// <summary>
      /// Converts an absolute Celsius reading: 100 °C gives 212 °F or 373.15 K; Celsius is returned
      /// unchanged.
      /// </summary>
      public double CnvrtTempFromC(double Temp, TTempUnit TempUnit)
      {
         switch (TempUnit)
         {
            case TTempUnit.tuDegC:
               break;
            case TTempUnit.tuDegF:
               Temp = (Temp * 9.0 / 5.0) + 32.0;
               break;
            case TTempUnit.tuDegK:
               Temp += 273.15;
               break;
         }
         return Temp;
      }



      /// <summary>
      /// Adds one point to the normal equations of R = b0 + b1·t + b2·t². Row 0 holds n, Σt, Σt²,
      /// ΣR; row 1 holds Σt, Σt², Σt³, Σt·R; row 2 holds Σt², Σt³, Σt⁴, Σt²·R. SensRefMatrixClear
      /// must run before the first point.
      /// </summary>
      public void SensRefMatrixAddData(double Resist, double temp)
      {
         double MedTemp = 0;
         //x1..xN
         AdRefMatrix[0, 0] = AdRefMatrix[0, 0] + 1.0;

         //k+1
         AdRefMatrix[0, 3] = AdRefMatrix[0, 3] + Resist;  //SUM(Ri)

         //x1..xN
         AdRefMatrix[0, 1] = AdRefMatrix[0, 1] + temp;

         //x1x2...xN  t  
         AdRefMatrix[1, 0] = AdRefMatrix[1, 0] + temp;

         //x1Ri+..+xnRn    t*Ri
         AdRefMatrix[1, 3] = AdRefMatrix[1, 3] + Resist * temp;

         MedTemp = temp * temp;


         AdRefMatrix[0, 2] = AdRefMatrix[0, 2] + MedTemp;   //Middle
         AdRefMatrix[1, 1] = AdRefMatrix[1, 1] + MedTemp;
         AdRefMatrix[2, 0] = AdRefMatrix[2, 0] + MedTemp;



         //t^2*Ri
         AdRefMatrix[2, 3] = AdRefMatrix[2, 3] + Resist * MedTemp;


         MedTemp = MedTemp * temp;

         AdRefMatrix[1, 2] = AdRefMatrix[1, 2] + MedTemp; //Height
         AdRefMatrix[2, 1] = AdRefMatrix[2, 1] + MedTemp;

         MedTemp = MedTemp * temp;
         AdRefMatrix[2, 2] = AdRefMatrix[2, 2] + MedTemp;

      }

      /// <summary>
      /// Forward IEC-form equation, with the C term only below 0 °C. Example with IEC values at 100
      /// °C: 100·(1 + 0.390830 − 0.005775) = 138.5055 ohm.
      /// </summary>
      public double TempToResist(double R0, double A, double B, double C, double temp)
      {
         double Resist = 0;

         if (temp < 0.0)
         {
            Resist = R0 * (1.0 + A * temp + B * temp * temp + C * (temp - IECDefKoR0) * temp * temp * temp);
         }
         else
         {
            Resist = R0 * (1.0 + A * temp + B * temp * temp);
         }
         return Resist;
      }

      void SensRefMatrixClear()
      {
         int LD = 0;
         int LJ = 0;

         for (LD = 0; LD < 3; LD++)
         {
            for (LJ = 0; LJ < 4; LJ++)
            {
               AdRefMatrix[LD, LJ] = 0.0;
            }
         }
      }

      /// <summary>
      /// Fits R0, A and B by quadratic least squares over points whose SET_TEMPERATURE is not
      /// negative, stopping at the first point with both temperature and resistance 0; C is kept at
      /// the IEC value. It eliminates column 0 from rows 0 and 1 using row 2, then solves the
      /// remaining 2×2 system by Cramer's rule for b1 and b2. It back-substitutes for b0 and
      /// divides by it to get A and B. It does not read Use_in_Calc.
      /// </summary>
      public bool CalcVanDusen()
      {

         bool Result = false;
         int n1 = 0;
         int Rind = 0;

         NewA = IECDefKoA;
         NewB = IECDefKoB;
         NewC = IECDefKoC;
         NewR0 = IECDefKoR0;

         SensRefMatrixClear();

         // Matrix
         for (n1 = 0; n1 < KalNoOfStep; n1++)
         {
            // SET_TEMPERATURE holds the temperatures of tempdata_container in the same order.
            if (SET_TEMPERATURE[n1] < 0.0)
               continue;  //Run only for temerature above 0.0

            SensTemp = tempdata_container[n1].Temperature_value;
            SensOhm = tempdata_container[n1].Resistance_value;

            if ((SensTemp == 0.0) && (SensOhm == 0.0))
            {
               break;
            }
            // A negative point has its C-term contribution removed first, so what remains fits the
            // quadratic.
            if (SensTemp < 0.0) //BS3G (lineær) IEC
            {
               SensRefMatrixAddData(SensOhm - NewR0 *
                  IECDefKoC * (SensTemp - IECDefKoR0) * SensTemp * SensTemp * SensTemp, SensTemp);
            }
            else
            {
               SensRefMatrixAddData(SensOhm, SensTemp);
            }
         }
         
         /********* Flytting af koefficienter   *************/
         for (n1 = 0; n1 < 2; n1++)
         {
            // Row n1 minus X times row 2 zeroes column 0 of rows 0 and 1; column 0 itself is not
            // rewritten because later steps never read it.
            X = AdRefMatrix[n1, 0] / AdRefMatrix[2, 0];
            for (Rind = 1; Rind < 4; Rind++)
               AdRefMatrix[n1, Rind] = AdRefMatrix[n1, Rind] - X * AdRefMatrix[2, Rind];
         }

         /********  Determinanten  **********/
         X = AdRefMatrix[0, 1] * AdRefMatrix[1, 2] - AdRefMatrix[1, 1] * AdRefMatrix[0, 2];

         /*********  Bestemmelse af koefficienterne  ********/
         B1 = (AdRefMatrix[1, 2] * AdRefMatrix[0, 3] - AdRefMatrix[0, 2] * AdRefMatrix[1, 3]) / X;
         B2 = (AdRefMatrix[0, 1] * AdRefMatrix[1, 3] - AdRefMatrix[1, 1] * AdRefMatrix[0, 3]) / X;
         // Back-substitutes into the unreduced row 2: b0 = (Σt²R − b1·Σt³ − b2·Σt⁴)/Σt².
         B0 = (AdRefMatrix[2, 3] - B1 * AdRefMatrix[2, 1] - B2 * AdRefMatrix[2, 2]) / AdRefMatrix[2, 0];

         ZeroOhms = B0;
         CoefResultsdata.CoefCalc_Data.R0 = B0;
         // Since R = R0 + R0·A·t + R0·B·t², dividing by b0 gives the IEC form R0·(1 + A·t + B·t²).
         CoefResultsdata.CoefCalc_Data.A = B1 / B0;
         CoefResultsdata.CoefCalc_Data.B = B2 / B0;
         CoefResultsdata.CoefCalc_Data.C = NewC;

         Result = true;
         return Result;
      }

      /// <summary>
      /// Sums W^pwr, or (ln W)^pwr for the low range, over used points, with W = R/rtpw. The high
      /// range takes points at or above 0 °C plus the zero point, even when that point is slightly
      /// below 0; the low range takes points at or below −5 °C and never the zero point. Example: W
      /// = 1.1 and pwr 2 adds 1.21.
      /// </summary>
      double Tmp_Ohm_Relation(int pwr, Boolean MinusRange)
      {
         double Result = 0;
         int Lines = 0;
         double RelTemp = 0.0;
         double Tmp_Ohm_Coef = 0.0;

         RelTemp = 0.0;

         for (Lines = 0; Lines < Steps; Lines++)
         {
            if (tempdata_container[Lines].Use_in_Calc == false)
               continue;

            if (Lines == ZeroPoint_Indx)
            {
               if (MinusRange == true)
                  continue;
            }
            else
            {
               // The low range uses only points at or below -5 degC, the same points counted in
               // Neg_Steps.
               if ((MinusRange == true) && (tempdata_container[Lines].Temperature_value > -5.0))
                  continue;

               if ((MinusRange == false) && (tempdata_container[Lines].Temperature_value < 0.0))
                  continue;
            }

            Tmp_Ohm_Coef = tempdata_container[Lines].Resistance_value / CoefResultsdata.CoefCalc_Data.rtpw;
            if (MinusRange)
               RelTemp = RelTemp + Math.Pow(Math.Log(Tmp_Ohm_Coef), pwr);
            else
               RelTemp = RelTemp + Math.Pow(Tmp_Ohm_Coef, pwr);
         }
         Result = RelTemp;
         return Result;
      }

      /// <summary>
      /// Zeroes S4Mat and loads the reference-function coefficients; Run_SystemCalcCoefs_ITS90
      /// calls it before any fit reads these arrays.
      /// </summary>
      void InitMatrixAndConstants()
      {
         int DX = 0;
         int JX = 0;

         for (DX = 0; DX < 4; DX++)
         {
            for (JX = 0; JX < 4; JX++)
            {
               S4Mat[DX, JX] = 0.0;
            }
         }

         //****COEFS FOR INVERSE OF REF. FUNC. FOR -60 to +5deg C
         AConst[0] = -2.13534729;
         AConst[1] = 3.1832472;
         AConst[2] = -1.80143597;
         AConst[3] = 0.71727204;
         AConst[4] = 0.50344027;
         AConst[5] = -0.61899395;
         AConst[6] = -0.05332322;
         AConst[7] = 0.28021362;
         AConst[8] = 0.10715224;
         AConst[9] = -0.29302865;
         AConst[10] = 0.04459872;
         AConst[11] = 0.11868632;
         AConst[12] = -0.05248134;

         //*****COEFS FOR INVERSE OF REF. FUNC. FOR 0-850deg C
         CConst[0] = 2.781572540e+00;
         CConst[1] = 1.646509160e+00;
         CConst[2] = -1.371439000e-01;
         CConst[3] = -6.497670000e-03;
         CConst[4] = -2.344440000e-03;
         CConst[5] = 5.118680000e-03;
         CConst[6] = 1.879820000e-03;
         CConst[7] = -2.044720000e-03;
         CConst[8] = -4.612200000e-04;
         CConst[9] = 4.572400000e-04;
      }

      /// <summary>
      /// Determinant of the 4×4 S4Mat by cofactor expansion over the entries with second index 0,
      /// using the minors DM11..DM41. With Swap ≥ 0 it first puts V_Mat4 into the entries with
      /// first index Swap and restores them afterwards. Because S4Mat is built symmetric, this
      /// equals replacing column Swap, so Find_Matrix4_E(k)/Find_Matrix4_E(−1) is the k-th unknown
      /// by Cramer's rule.
      /// </summary>
      double Find_Matrix4_E(int Swap)
      {
         double result = 0.0;
         /****SWAP RIGHT VECTOR WITH COL "SWAP"***/
         if (Swap > -1)
         {
            //Save column for replacement
            Temp1 = S4Mat[Swap, 0];
            //Insert new column
            S4Mat[Swap, 0] = V_Mat4[0];
            //Save column for replacement
            Temp2 = S4Mat[Swap, 1];
            //Insert new column
            S4Mat[Swap, 1] = V_Mat4[1];
            //Save column for replacement
            Temp3 = S4Mat[Swap, 2];
            //Insert new column
            S4Mat[Swap, 2] = V_Mat4[2];
            //Save column for replacement
            Temp4 = S4Mat[Swap, 3];
            //Insert new column
            S4Mat[Swap, 3] = V_Mat4[3];
         }
         DM11 = S4Mat[1, 1] * S4Mat[2, 2] * S4Mat[3, 3] - S4Mat[1, 1] * S4Mat[3, 2] * S4Mat[2, 3] -
            S4Mat[2, 1] * S4Mat[1, 2] * S4Mat[3, 3] + S4Mat[2, 1] * S4Mat[3, 2] * S4Mat[1, 3] +
            S4Mat[3, 1] * S4Mat[1, 2] * S4Mat[2, 3] - S4Mat[3, 1] * S4Mat[2, 2] * S4Mat[1, 3];

         DM21 = S4Mat[0, 1] * S4Mat[2, 2] * S4Mat[3, 3] - S4Mat[0, 1] * S4Mat[3, 2] * S4Mat[2, 3] -
            S4Mat[2, 1] * S4Mat[0, 2] * S4Mat[3, 3] + S4Mat[2, 1] * S4Mat[3, 2] * S4Mat[0, 3] +
            S4Mat[3, 1] * S4Mat[0, 2] * S4Mat[2, 3] - S4Mat[3, 1] * S4Mat[2, 2] * S4Mat[0, 3];

         DM31 = S4Mat[0, 1] * S4Mat[1, 2] * S4Mat[3, 3] - S4Mat[0, 1] * S4Mat[3, 2] * S4Mat[1, 3] -
            S4Mat[1, 1] * S4Mat[0, 2] * S4Mat[3, 3] + S4Mat[1, 1] * S4Mat[3, 2] * S4Mat[0, 3] +
            S4Mat[3, 1] * S4Mat[0, 2] * S4Mat[1, 3] - S4Mat[3, 1] * S4Mat[1, 2] * S4Mat[0, 3];

         DM41 = S4Mat[0, 1] * S4Mat[1, 2] * S4Mat[2, 3] - S4Mat[0, 1] * S4Mat[2, 2] * S4Mat[1, 3] -
            S4Mat[1, 1] * S4Mat[0, 2] * S4Mat[2, 3] + S4Mat[1, 1] * S4Mat[2, 2] * S4Mat[0, 3] +
            S4Mat[2, 1] * S4Mat[0, 2] * S4Mat[1, 3] - S4Mat[2, 1] * S4Mat[1, 2] * S4Mat[0, 3];

         result = S4Mat[0, 0] * DM11 - S4Mat[1, 0] * DM21 + S4Mat[2, 0] * DM31 - S4Mat[3, 0] * DM41;
         // Restoring the saved entries keeps S4Mat intact for the next Swap value.
         if (Swap > -1)
         {
            //Insert temporarily column to matrix
            S4Mat[Swap, 0] = Temp1;
            //Insert temporarily column to matrix
            S4Mat[Swap, 1] = Temp2;
            //Insert temporarily column to matrix
            S4Mat[Swap, 2] = Temp3;
            //Insert temporarily column to matrix
            S4Mat[Swap, 3] = Temp4;
         }
         return result;
      }

      /// <summary>
      /// Same Cramer step for the upper-left 3×3 block used by Calc_SubRange589, expanded over the
      /// entries with second index 0.
      /// </summary>
      double Find_Matrix3_E(int Swap)
      {
         double result = 0.0;
         /****SWAP RIGHT VECTOR WITH COL "SWAP"***/
         if (Swap > -1)
         {
            //save column for replacement
            Temp1 = S4Mat[Swap, 0];
            S4Mat[Swap, 0] = V_Mat4[0];
            //save column for replacement
            Temp2 = S4Mat[Swap, 1];
            S4Mat[Swap, 1] = V_Mat4[1];
            //save column for replacement
            Temp3 = S4Mat[Swap, 2];
            S4Mat[Swap, 2] = V_Mat4[2];
         }

         result = S4Mat[0, 0] * S4Mat[1, 1] * S4Mat[2, 2] - S4Mat[0, 0] * S4Mat[2, 1] * S4Mat[1, 2] -
                  S4Mat[1, 0] * S4Mat[0, 1] * S4Mat[2, 2] + S4Mat[1, 0] * S4Mat[2, 1] * S4Mat[0, 2] +
                  S4Mat[2, 0] * S4Mat[0, 1] * S4Mat[1, 2] - S4Mat[2, 0] * S4Mat[1, 1] * S4Mat[0, 2];

         if (Swap > -1)
         {
            //insert temporarily column to matrix
            S4Mat[Swap, 0] = Temp1;
            //insert temporarily column to matrix
            S4Mat[Swap, 1] = Temp2;
            //insert temporarily column to matrix
            S4Mat[Swap, 2] = Temp3;
            S4Mat[Swap, 3] = Temp4;
         }

         return result;
      }

      /// <summary>
      /// Same Cramer step for the upper-left 2×2 block used by Calc_SubRange1011: det = S00·S11 −
      /// S01·S10.
      /// </summary>
      double Find_Matrix2_E(int Swap)
      {
         double result = 0.0;
         /****SWAP RIGHT VECTOR WITH COL "SWAP"***/
         if (Swap > -1)
         {
            //save column for replacement
            Temp1 = S4Mat[Swap, 0];
            S4Mat[Swap, 0] = V_Mat4[0];
            //save column for replacement
            Temp2 = S4Mat[Swap, 1];
            S4Mat[Swap, 1] = V_Mat4[1];
         }
         result = S4Mat[0, 0] * S4Mat[1, 1] - S4Mat[0, 1] * S4Mat[1, 0];
         if (Swap > -1)
         {
            //insert temporarily column to matrix
            S4Mat[Swap, 0] = Temp1;
            //insert temporarily column to matrix
            S4Mat[Swap, 1] = Temp2;
         }

         return result;
      }

      /// <summary>
      /// Builds the high-range right-hand side. For each used point at or above 0 °C, or the zero
      /// point, it evaluates CConst[0] + Σ CConst[i]·x^i for i 1..9, with x = (T − 754.15)/481 and
      /// T in kelvin, and sums it alone or times W^pwr. At 0.01 °C, T = 273.16 K gives x =
      /// −480.99/481 ≈ −1. The local i hides the field i, so the shared loop index is not
      /// disturbed.
      /// </summary>
      double Sub7_RefFunc(int pwr, bool MedOhmsRel)
      {
         double Result = 0;
         int i = 0;
         int Lines = 0;
         double FuncTemp = 0;
         double FuncNomTemp = 0;
         double Tfunc = 0;
         double RelTemp = 0;
         double temp = 0;
         double MeasOhms = 0;
         double OhmsRatio = 0;

         RelTemp = 0;
         FuncNomTemp = 0;

         for (Lines = 0; Lines < Steps; Lines++)
         {
            if (tempdata_container[Lines].Use_in_Calc == false)
               continue;

            if ((Lines != ZeroPoint_Indx) && (tempdata_container[Lines].Temperature_value < 0.0))
               continue;

            temp = CnvrtTempFromC(tempdata_container[Lines].Temperature_value, TTempUnit.tuDegK);
            MeasOhms = tempdata_container[Lines].Resistance_value;


            OhmsRatio = tempdata_container[Lines].Resistance_value / CoefResultsdata.CoefCalc_Data.rtpw;

            FuncNomTemp = (temp - 754.15) / 481;
            FuncTemp = 0;

            for (i = 1; i <= 9; i++)
            {
               Tfunc = CConst[i] * Math.Pow(FuncNomTemp, i);
               FuncTemp += Tfunc;
            }

            FuncTemp += CConst[0];
            if (MedOhmsRel)
            {
               RelTemp += FuncTemp * Math.Pow(OhmsRatio, pwr);
            }
            else
            {
               RelTemp += FuncTemp;
            }
         }

         Result = RelTemp;
         return Result;
      }

      /// <summary>
      /// Low-range reference value exp(AConst[0] + Σ AConst[i]·x^i) for i 1..12, with x =
      /// (ln(T/273.16) + 1.5)/1.5 and T in kelvin. At T = 273.16 K, x is 1, so the result is the
      /// exponential of the sum of all thirteen constants.
      /// </summary>
      double Sub4_RefFunc(double temp, double Ohms, bool MedOhmsRel)
      {
         double Result = 0;
         int i = 0;
         double FuncTemp = 0;
         double HoldVar = 0;

         FuncTemp = 0;
         for (i = 1; i <= 12; i++)
         {
            HoldVar = (Math.Log(temp / 273.16) + 1.5) / 1.5;
            HoldVar = AConst[i] * Math.Pow(HoldVar, i);
            FuncTemp = FuncTemp + HoldVar;
         }

         Result = Math.Exp(AConst[0] + FuncTemp);
         return Result;
      }

      /// <summary>
      /// Builds the low-range right-hand side. Over used points at or below −5 °C, excluding the
      /// zero point, it sums (W − Wr)/(W − 1), multiplied by ln W when MedOhmsRel is true, with W =
      /// R/rtpw and Wr from Sub4_RefFunc. These sums pair with the Σ(ln W)^k sums from
      /// Tmp_Ohm_Relation in Calc_SubRange4.
      /// </summary>
      double Sub4_Vector(bool MedOhmsRel)
      {
         double Result = 0;
         int Lines = 0;
         double Med1 = 0;
         double DevTemp = 0;
         double tmp = 0;
         double MeasOhms = 0;
         double BasePlatRes = 0;


         DevTemp = 0;

         for (Lines = 0; Lines <= (Steps - 1); Lines++)
         {
            if (tempdata_container[Lines].Use_in_Calc == false)
               continue;

            // Points above -5 degC and the zero point are excluded, as in the low-range sums.
            if ((Lines == ZeroPoint_Indx) || (tempdata_container[Lines].Temperature_value > -5.0))
               continue;

            tmp = CnvrtTempFromC(tempdata_container[Lines].Temperature_value, TTempUnit.tuDegK);

            MeasOhms = tempdata_container[Lines].Resistance_value;
            BasePlatRes = MeasOhms / CoefResultsdata.CoefCalc_Data.rtpw;

            Med1 = Sub4_RefFunc(tmp, MeasOhms, MedOhmsRel);
            if (MedOhmsRel)
               DevTemp += (BasePlatRes - Med1) / (BasePlatRes - 1) * Math.Log(BasePlatRes);
            else
               DevTemp += (BasePlatRes - Med1) / (BasePlatRes - 1);
         }
         Result = DevTemp;
         return Result;
      }

      /// <summary>
      /// High-range fit for data above 482 °C. The 4×4 normal equations in W^0..W^6, with
      /// right-hand sides ΣWr·W^k, fit Wr as the cubic v0 + v1·W + v2·W² + v3·W³. The last lines
      /// rewrite W − Wr as a·(W − 1) + b·(W − 1)² + c·(W − 1)³. It flags fewer than 3 positive
      /// points but still solves.
      /// </summary>
      void Calc_SubRange7()
      {
         if (Pos_steps < 3)
         {
            Mangler_Points = true;
            Mangler_Str = "Requires at least 3 positive points";
         }
         /*look for zeropointdevice */
         if (ZeroPoint_Indx == -1)
            S4Mat[0, 0] = Pos_steps;
         else
            S4Mat[0, 0] = Pos_steps + 1;

         //Array indexes must start at 0 and not 1
         S4Mat[0, 1] = Tmp_Ohm_Relation(1, false);
         S4Mat[0, 2] = Tmp_Ohm_Relation(2, false);
         S4Mat[0, 3] = Tmp_Ohm_Relation(3, false);

         S4Mat[1, 0] = S4Mat[0, 1];
         S4Mat[1, 1] = S4Mat[0, 2];
         S4Mat[1, 2] = S4Mat[0, 3];
         S4Mat[1, 3] = Tmp_Ohm_Relation(4, false);

         S4Mat[2, 0] = S4Mat[0, 2];
         S4Mat[2, 1] = S4Mat[0, 3];
         S4Mat[2, 2] = S4Mat[1, 3];
         S4Mat[2, 3] = Tmp_Ohm_Relation(5, false);

         S4Mat[3, 0] = S4Mat[0, 3];
         S4Mat[3, 1] = S4Mat[1, 3];
         S4Mat[3, 2] = S4Mat[2, 3];
         S4Mat[3, 3] = Tmp_Ohm_Relation(6, false);

         V_Mat4[0] = Sub7_RefFunc(1, false);
         V_Mat4[1] = Sub7_RefFunc(1, true);
         V_Mat4[2] = Sub7_RefFunc(2, true);
         V_Mat4[3] = Sub7_RefFunc(3, true);

         DET = Find_Matrix4_E(-1);

         V_Inv4[0] = Find_Matrix4_E(0) / DET;
         V_Inv4[1] = Find_Matrix4_E(1) / DET;
         V_Inv4[2] = Find_Matrix4_E(2) / DET;
         V_Inv4[3] = Find_Matrix4_E(3) / DET;

         // Matching powers of W gives c = −v3, b = 3c − v2, a = 2b − 3c + 1 − v1. Example: v1 =
         // 0.2, v2 = 0.1, v3 = 0.05 gives c = −0.05, b = −0.25, a = 0.45.
         CoefResultsdata.CoefCalc_Data.cHr = V_Inv4[3] * -1.0;
         CoefResultsdata.CoefCalc_Data.bHr = 3.0 * CoefResultsdata.CoefCalc_Data.cHr - V_Inv4[2];
         CoefResultsdata.CoefCalc_Data.aHr = 2.0 * CoefResultsdata.CoefCalc_Data.bHr - 3.0 * CoefResultsdata.CoefCalc_Data.cHr + 1.0 - V_Inv4[1];
         CoefResultsdata.CoefCalc_Data.dHr = 0.0;

      }

      /// <summary>
      /// Low-range fit: solves the 2×2 normal equations for (W − Wr)/(W − 1) = aLr + bLr·ln W by
      /// Cramer's rule, so W − Wr = aLr·(W − 1) + bLr·(W − 1)·ln W. With fewer than 2 points at or
      /// below −5 °C it only records the warning and leaves aLr and bLr as they were.
      /// </summary>
      void Calc_SubRange4()
      {
         if (Neg_Steps < 2)
         {
            Mangler_Points = true;
            Mangler_Str = "Requires at least 2 negative points under -5.";
         }
         else
         {
            S4Mat[0, 0] = Neg_Steps;

            S4Mat[0, 1] = Tmp_Ohm_Relation(1, true);

            S4Mat[1, 0] = S4Mat[0, 1];
            S4Mat[1, 1] = Tmp_Ohm_Relation(2, true);

            V_Mat4[0] = Sub4_Vector(false);
            V_Mat4[1] = Sub4_Vector(true);

            // The matrix is symmetric, so S01·S01 stands for S01·S10.
            DET = S4Mat[0, 0] * S4Mat[1, 1] - S4Mat[0, 1] * S4Mat[0, 1];
            CoefResultsdata.CoefCalc_Data.aLr = (V_Mat4[0] * S4Mat[1, 1] - S4Mat[0, 1] * V_Mat4[1]) / DET;
            CoefResultsdata.CoefCalc_Data.bLr = (S4Mat[0, 0] * V_Mat4[1] - V_Mat4[0] * S4Mat[0, 1]) / DET;
         }
      }

      /// <summary>
      /// Narrow high range: fits Wr = v0 + v1·W from 2×2 normal equations and sets aHr = 1 − v1,
      /// the slope of W − Wr; bHr, cHr and dHr are not written here.
      /// </summary>
      void Calc_SubRange1011()
      {
         if (Pos_steps < 1)
         {
            Mangler_Points = true;
            Mangler_Str = "Requires at least 1 positive point.";
         }
         else
         {
            if (ZeroPoint_Indx == -1)
               S4Mat[0, 0] = (Pos_steps);
            else
               S4Mat[0, 0] = Pos_steps + 1;

            S4Mat[0, 1] = Tmp_Ohm_Relation(1, false);
            S4Mat[1, 0] = S4Mat[0, 1];
            S4Mat[1, 1] = Tmp_Ohm_Relation(2, false);
            V_Mat4[0] = Sub7_RefFunc(1, false);
            V_Mat4[1] = Sub7_RefFunc(1, true);

            DET = Find_Matrix2_E(-1);
            V_Inv4[0] = Find_Matrix2_E(0) / DET;
            V_Inv4[1] = Find_Matrix2_E(1) / DET;
            CoefResultsdata.CoefCalc_Data.aHr = 1.0 - V_Inv4[1];
         }
      }

      /// <summary>
      /// Mid range: fits Wr as a quadratic in W from the 3×3 normal equations and rewrites W − Wr
      /// as a·(W − 1) + b·(W − 1)², giving b = −v2 and a = 2b + 1 − v1.
      /// </summary>
      void Calc_SubRange589()
      {
         if ((Pos_steps + Neg_Steps) < 2)
         {
            Mangler_Points = true;
            Mangler_Str = "Requires minimum 2 points other than zero.";
         }
         else
         {
            if (ZeroPoint_Indx == -1)
               S4Mat[0, 0] = Pos_steps;
            else
               S4Mat[0, 0] = Pos_steps + 1;

            S4Mat[0, 1] = Tmp_Ohm_Relation(1, false);
            S4Mat[0, 2] = Tmp_Ohm_Relation(2, false);
            S4Mat[1, 0] = S4Mat[0, 1];
            S4Mat[1, 1] = S4Mat[0, 2];
            S4Mat[1, 2] = Tmp_Ohm_Relation(3, false);
            S4Mat[2, 0] = S4Mat[0, 2];
            S4Mat[2, 1] = S4Mat[1, 2];
            S4Mat[2, 2] = Tmp_Ohm_Relation(4, false);
            V_Mat4[0] = Sub7_RefFunc(1, false);
            V_Mat4[1] = Sub7_RefFunc(1, true);
            V_Mat4[2] = Sub7_RefFunc(2, true);
            DET = Find_Matrix3_E(-1);
            V_Inv4[0] = Find_Matrix3_E(0) / DET;
            V_Inv4[1] = Find_Matrix3_E(1) / DET;
            V_Inv4[2] = Find_Matrix3_E(2) / DET;

            CoefResultsdata.CoefCalc_Data.bHr = -V_Inv4[2];
            CoefResultsdata.CoefCalc_Data.aHr = 2.0 * CoefResultsdata.CoefCalc_Data.bHr + 1.0 - V_Inv4[1];
         }
      }


      /// <summary>
      /// Raises MaxT to NewTemp when it is larger and returns it; MinReal does the same for the
      /// minimum.
      /// </summary>
      double MaxReal(Double NewTemp)
      {

         if (NewTemp > MaxT)
         {
            MaxT = NewTemp;
         }
         return (MaxT);
      }

      double MinReal(Double NewTemp)
      {
         if (NewTemp < MinT)
         {
            MinT = NewTemp;
         }
         return (MinT);
      }


      /// <summary>
      /// Kald primær for load af realcæl
      /// </summary>
      public void LoadRealData(TResultobj Readings)
      {
         // Rebuilds the point lists from Readings: each reading's TrueTemp, mVOhm and UseInCalc go
         // into a new container entry, then the entries are sorted by temperature. Must run before
         // Run_SystemCalcCoefs_ITS90, which indexes these lists up to KalNoOfStep.
         tempdata_container = new List<TempData_Container>();
         RESISTANCE_VALUES = new List<double>();
         CURFIT_VALUES = new List<double>();
         CALC_TEMP = new List<double>();

         for (int lp = 0; lp < Readings.Meas_Steps; lp++)
         {
            TempData_Container Newdata = new TempData_Container();
            Newdata.Temperature_value = Readings.Meas_Data[lp].TrueTemp;
            Newdata.Resistance_value = Readings.Meas_Data[lp].mVOhm;
            Newdata.Use_in_Calc = Readings.Meas_Data[lp].UseInCalc;
            Newdata.Calc_Temp = 0.0;
            Newdata.Curfit_Values = 0.0;
            tempdata_container.Add(Newdata);
            RESISTANCE_VALUES.Add(Readings.Meas_Data[lp].mVOhm);
            CALC_TEMP.Add(0.0);
            CURFIT_VALUES.Add(0.0);

         }
         // List.Sort is not stable, so points with equal temperature may change order.
         tempdata_container.Sort(delegate(TempData_Container x, TempData_Container y)
         {
            return (x.Temperature_value.CompareTo(y.Temperature_value));
         });

         // KalNoOfStep equals the number of entries added above, so loops up to it stay inside the
         // lists.
         KalNoOfStep = Readings.Meas_Steps;
         RESISTANCE_VALUES.Sort();
         SET_TEMPERATURE = tempdata_container.ConvertAll(d => d.Temperature_value);
      }


      public void LoadTestData(ref TResultobj readings)
      {
         // Empty statement; readings is returned unchanged.
         ;
      }


      /// <summary>
      /// Runs the full fit on the loaded points, and returns false after logging the exception if
      /// any step throws. It classifies the used points, derives rtpw through ZENRILIO_CalcRtpw and
      /// runs one final sub-range fit chosen by MaxT and MinT. It then fills Calc_Temp and
      /// Curfit_Values for every point. A shortage of points is logged as a warning and does not
      /// change the returned value.
      /// </summary>
      public bool Run_SystemCalcCoefs_ITS90()
      {
         double TempMin = 0;
         double TempMax = 0;
         double Alfa = Const_AlphaDefault;

         String TransStr = String.Empty;

         try
         {
            // Must come first: it zeroes S4Mat and loads the constants that every fit reads.
            InitMatrixAndConstants();

            Steps = KalNoOfStep;
            ZeroPoint_Indx = -1;
            ZeroTemp = -9999.0;
            // With tuDegC the values are unchanged, so the zero-point window is the open interval
            // (−1, 1) °C.
            TempMin = CnvrtRelTempToC(-1.0, TTempUnit.tuDegC);
            TempMax = CnvrtRelTempToC(1.0, TTempUnit.tuDegC);
            Neg_Steps = 0;
            Pos_steps = 0;

            // With seeds of +1 and −1, a data set whose points all lie near 0 still counts as MaxT
            // < 5 and goes to the low-range fit.
            MaxT = 1.0;
            MinT = -1.0;

            for (i = 0; i < Steps; i++)
            {
               if (tempdata_container[i].Use_in_Calc == false)
                  continue;
               NewTemp = tempdata_container[i].Temperature_value;
               if (NewTemp > TempMin && NewTemp < TempMax)
               {
                  // ZeroTemp starts at −9999, so the first point in the window is always taken,
                  // and later ones only when closer to 0.
                  if (Math.Abs(NewTemp) < Math.Abs(ZeroTemp))
                  {
                     ZeroTemp = NewTemp;
                     // The zero-point resistance is taken from the same container entry.
                     ZeroOhms = tempdata_container[i].Resistance_value;
                     ZeroPoint_Indx = i;
                  }
               }
               else if (NewTemp < 0.0)
               {
                  // Neg_Steps counts the used points at or below -5 degC, as the low-range sums do.
                  if (NewTemp <= -5.0)
                     ++Neg_Steps;
               }
               else
               {
                  // Reached for used points at or above +1 °C.
                  ++Pos_steps;
               }

               MaxT = MaxReal(NewTemp);
               MinT = MinReal(NewTemp);

            }
            /************* Alfa ***************/
            CoefResultsdata.CoefCalc_Data.rtpw = ZENRILIO_CalcRtpw();

            // Cleared after ZENRILIO_CalcRtpw so that warnings raised while it iterated are
            // dropped and only the final pass below is reported.
            Mangler_Points = false;
            // Sub-range choice: MaxT below 5 fits the low range only. MaxT up to 50 fits low plus
            // narrow high when MinT < −60, the mid range when MinT < −5, else the narrow high
            // range. MaxT up to 482 fits the mid range, and above that the wide high range; each
            // of these adds the low range when MinT < −5.
            if (MaxT < 5.0)
            {
               Calc_SubRange4();
            }
            else
            {
               if (MaxT <= 50.0)
               {
                  if (MinT < -60.0)
                  {
                     Calc_SubRange4();
                     Calc_SubRange1011();
                  }
                  else
                  {
                     if (MinT < -5.0)
                        Calc_SubRange589();
                     else
                        Calc_SubRange1011();
                  }
               }
               else
               {
                  if (MaxT <= 482.0)
                  {
                     Calc_SubRange589();
                     if (MinT < -5)
                     {
                        Calc_SubRange4();
                     }
                  }
                  else
                  {
                     Calc_SubRange7();
                     if (MinT < -5)
                     {
                        Calc_SubRange4();
                     }
                  }
               }
            }
            // Only the text of the last failing fit in this final pass is logged, since each
            // failure overwrites Mangler_Str.
            if (Mangler_Points)
            {
               DumpException("[Run_SystemCalcCoefs_ITS90] : Obs " + Mangler_Str);
            }

            // Rebuilt from the final coefficients so the residuals below reflect the result being
            // returned.
            RtdSensor Cb1 = new RtdSensor(new SutConvRtdIts90(
               CoefResultsdata.CoefCalc_Data.rtpw,
               CoefResultsdata.CoefCalc_Data.aLr,
               CoefResultsdata.CoefCalc_Data.bLr,
               CoefResultsdata.CoefCalc_Data.cLr,
               0.0, 0.0, 0.0, 0.0,
               CoefResultsdata.CoefCalc_Data.aHr,
               CoefResultsdata.CoefCalc_Data.bHr,
               CoefResultsdata.CoefCalc_Data.cHr,
               CoefResultsdata.CoefCalc_Data.dHr,
               CoefResultsdata.CoefCalc_Data.w));
            Temperature Newdegc = Temperature.NaN;

            // Unlike the fits, this loop covers points with Use_in_Calc false too, so every point
            // gets a calculated temperature and residual.
            for (i = 0; i < KalNoOfStep; i++)
            {
               // Resistance and temperature are taken from the same container entry, so the
               // residual is per point.
               SensOhm = tempdata_container[i].Resistance_value;
               Newdegc = Cb1.InputToTemperature(SensOhm);
               tempdata_container[i].Calc_Temp = Newdegc.Celsius;
               // Calculated minus true; for example, true 100.000 °C and calculated 100.012 °C
               // store 0.012.
               tempdata_container[i].Curfit_Values = tempdata_container[i].Calc_Temp - tempdata_container[i].Temperature_value;
            }

            TransStr = String.Format("Rptw={0},ahr={1}, bhr={2}, chr={3}  alr={4} blr={5} clr={6}",
                               CoefResultsdata.CoefCalc_Data.rtpw,
                               CoefResultsdata.CoefCalc_Data.aHr,
                               CoefResultsdata.CoefCalc_Data.bHr,
                               CoefResultsdata.CoefCalc_Data.cHr,
                               CoefResultsdata.CoefCalc_Data.aLr,
                               CoefResultsdata.CoefCalc_Data.bLr,
                               CoefResultsdata.CoefCalc_Data.cLr);
            DumpException("[Run_SystemCalcCoefs_ITS90] : Results" + TransStr);
         }
         catch (Exception ex)
         {
            // Logs the full exception text, stack trace and inner message, then reports failure
            // through the return value instead of throwing.
            DumpException("[Run_SystemCalcCoefs_ITS90] Exception raised: " + ex.ToString() + "\r\n" + ex.StackTrace + "\r\n" +
                          (ex.InnerException != null ? ex.InnerException.Message : String.Empty));
            return false;
         }

         // Returns true when the calculation completed without an exception.
         return true;
      }

      /// <summary>
      /// Walks tempVals and counts them in a local only; no field is read or written.
      /// </summary>
      public void calib_ext_sensor_fillTemperature(List<double> tempVals)
      {
         int loopCount = 0;
         foreach (double d in tempVals)
         {
            loopCount++;
         }
      }

      /// <summary>
      /// Overwrites RESISTANCE_VALUES in place from index 0. The list must already hold at least as
      /// many entries as resVals, or the List indexer throws ArgumentOutOfRangeException.
      /// tempdata_container is not touched, so the fits do not see these values.
      /// </summary>
      public void calib_ext_sensor_fillResistance(List<double> resVals)
      {
         int loopCount = 0;
         foreach (double d in resVals)
         {
            // Writes from index 0 and on, one value per stored resistance.
            RESISTANCE_VALUES[loopCount] = d;
            loopCount++;
         }
      }


   }//Class calc coef
}//Namespace
