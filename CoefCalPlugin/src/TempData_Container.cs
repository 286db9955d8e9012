/*
 * Holds two kinds of data: one temperature and resistance point with a flag and two computed
 * values, and a set of calibration coefficients. The coefficient set starts from fixed defaults
 * and builds its text from coefType: 0 lists the ITS90 terms, 1 lists R0, A, B and C under CVD,
 * and any other value gives a fixed message.
 */
using System.Security;


namespace CoefCalPlugin
{
    public class TempData_Container
    {
        public double Temperature_value ;
        public double Resistance_value;

        public bool Use_in_Calc;
        public double Calc_Temp;
       public double Curfit_Values;



        public TempData_Container()
        { }

    }

    public class CalcCoefExt_Data
    {



        public Ceof_Data CoefCalc_Data;
        
        public CalcCoefExt_Data()
        {
            // Defaults: coefType 0 selects the ITS90 branch of ToString, and both R0 and rtpw
            // start at 100. Every other coefficient starts at zero.
            CoefCalc_Data.coefType = 0;
            CoefCalc_Data.R0 = 100;
            CoefCalc_Data.A = 0;

            CoefCalc_Data.B = 0;
            CoefCalc_Data.C = 0;

            CoefCalc_Data.TC_res = 0;

            CoefCalc_Data.A_Corr = 0;
            CoefCalc_Data.B_Corr = 0;
            CoefCalc_Data.C_Corr = 0;

            CoefCalc_Data.rtpw = 100;
            CoefCalc_Data.aLr = 0;
            CoefCalc_Data.bLr = 0;
            CoefCalc_Data.cLr = 0;
            CoefCalc_Data.c2Lr = 0;
            CoefCalc_Data.c3Lr = 0;
            CoefCalc_Data.c4Lr = 0;
            CoefCalc_Data.c5Lr = 0;

            CoefCalc_Data.aHr = 0;
            CoefCalc_Data.bHr = 0;
            CoefCalc_Data.cHr = 0;
            CoefCalc_Data.dHr = 0;

            CoefCalc_Data.w = 0;

        }

        public override string ToString()
        {
           string temp_string=string.Empty ;
           // The ITS90 text prints rtpw under the R0 label, not the R0 field. Each value uses the
           // 0.0######E+00 pattern, so 100 prints as 1.0E+02.
           if(CoefCalc_Data.coefType==0)
               temp_string= string.Format("ITS90 ; R0;{0:0.0######E+00}; alr;{1:0.0######E+00}; blr;{2:0.0######E+00} ;clr;{3:0.0######E+00} ;c2lr;{4:0.0######E+00} ;c3lr;{5:0.0######E+00} ;c4lr;{6:0.0######E+00} ;c5lr;{7:0.0######E+00} ;ahr; {8:0.0######E+00};bhr;{9:0.0######E+00} ;chr;{10:0.0######E+00} ;dhr ;{11:0.0######E+00} ;w;{12:0.0######E+00}",
                                            CoefCalc_Data.rtpw, CoefCalc_Data.aLr,CoefCalc_Data.bLr, CoefCalc_Data.cLr, CoefCalc_Data.c2Lr, CoefCalc_Data.c3Lr, CoefCalc_Data.c4Lr, CoefCalc_Data.c5Lr, CoefCalc_Data.aHr,
                                            CoefCalc_Data.bHr,CoefCalc_Data.cHr, CoefCalc_Data.dHr, CoefCalc_Data.w);
             else if(CoefCalc_Data.coefType==1)
                 temp_string = string.Format("CVD : R0;{0};A;{1};B;{2};C{3}",
                                             CoefCalc_Data.R0, CoefCalc_Data.A, CoefCalc_Data.B, CoefCalc_Data.C);
             else temp_string="unknow coef type";

            return temp_string;

        }
    }




}
