/*
 * One sequentially laid-out record for interop; native code sees its fields in declaration order,
 * so changing order or types breaks the shared layout.
 */
using System.Runtime.InteropServices;

namespace JSONPluginModule
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TRibADConverter
    {
        /// <summary>
        /// LPWStr overrides the Ansi CharSet for every string field here, marshalling UTF-16
        /// pointers.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
        public double XRefTemp;
        public double XRefInputVal;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string XRefInputUnit;
        public int XRefADC1;
        public int XRefADC0;
        public int Ref1ADC1;
        public int Ref1ADC0;
        public int Ref2ADC1;
        public int Ref2ADC0;
        public double DCLTemp;
        public double DCLInputVal;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string DLCInputUnit;
        public int DCLADC;
        public int DCLREFADC;
    }
}
