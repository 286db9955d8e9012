/*
 * Shared data shapes: the coefficient record kept in each probe, the numbering behind the integer
 * CoefType, sensor-group flags, and a fixed-layout result block for unmanaged interop.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CoefCalPlugin
{
    //ITS_90
    public struct Ceof_Data
    {
        /// <summary>
        /// Holds every coefficient family at once, and which fields matter depends on coefType.
        /// CalcCoefs copies back only the family it fitted.
        /// </summary>
        public byte coefType;	// eCoeftyp
        public double R0;

        //RTD, ITS
        public double A;
        public double B;
        public double C;

        //RTD, Cv4 -->A,B,C

        //Thermo
        public double TC_res;
        public double A_Corr;
        public double B_Corr;
        public double C_Corr;

        //for ITS90
        public double rtpw;
        public double aLr;
        public double bLr;
        public double cLr;
        public double c2Lr;
        public double c3Lr;
        public double c4Lr;
        public double c5Lr;
        public double aHr;
        public double bHr;
        public double cHr;
        public double dHr;
        public double w;
    }

    public enum CoefTypeEnum
    {
        /// <summary>
        /// Stored as plain ints in TResultobj.CoefType, so these values must stay stable. CalcCoefs
        /// treats anything at or above Thermo as having no fit.
        /// </summary>
        RTD_ITS90 = 0,
        RTD_CvD = 1,
        Thermo = 2,
        DLC = 3
    }

    [Flags]
    public enum SensorGroup
    {
        None = 0,
        Group1 = 1,
        Group2 = 2,
        Group3 = 4,
        Group4 = 8,
        Group5 = 16,
        Group6 = 32,
        Group7 = 64,
        Group8 = 128,
        /// <summary>
        /// Equals int.MaxValue, with every bit set except the sign bit, so it includes Group1
        /// through Group8 and any other positive flag value.
        /// </summary>
        All = 2147483647
    }
    
    /// <summary>
    /// Pack=1 with inline arrays gives a 401-byte block: one byte for steps, then five arrays of 10
    /// doubles. Each array must hold exactly 10 elements when marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct RetData
    {
        public byte steps;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)] public double[] True;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)] public double[] Temp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)] public double[] mVOhm;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)] public double[] CalcTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=10)] public double[] Curfit;
	}
}
