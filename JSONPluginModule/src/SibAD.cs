/*
 * Sequential layout fixes native field order to declaration order, so these structs can cross the
 * interop boundary; reordering or adding fields changes what native code reads.
 */
using System.Runtime.InteropServices;

namespace JSONPluginModule
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TSibADConverter
    {
        /// <summary>
        /// Explicit LPWStr overrides the Ansi CharSet, so this string marshals as a UTF-16 pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputType;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string TUnit;
        /// <summary>
        /// Marshals by default as a 4-byte Win32 BOOL.
        /// </summary>
        public bool ConvertTemp;
        public double InputVal;
        public double InputRaw;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string InputUnit;
        public double Temperature;
        public int ADC_ION;
        public int ADC_IOFF;
        public int ADC_REF1_ION;
        public int ADC_REF1_IOFF;
        public int ADC_REF2_ION;
        public int ADC_REF2_IOFF;
        public double CJ_InputVal;
        public double CJ_InputRaw;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string CJ_InputUnit;
        public double CJ_Temp;
        public int CJ_ADC_ION;
        public int CJ_ADC_IOFF;
        public int CJ_ADC_REF1_ION;
        public int CJ_ADC_REF1_IOFF;
        public int CJ_ADC_REF2_ION;
        public int CJ_ADC_REF2_IOFF;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TSibADConverter_data
    {
        /// <summary>
        /// Embedded inline: two TSibADConverter records back to back.
        /// </summary>
        public TSibADConverter SIB1;
        public TSibADConverter SIB2;
    }
}
