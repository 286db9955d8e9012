using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ASC321CommunicationManager
{
    /// <summary>
    /// Input specific info for ASC Interop
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321InputInfo
    {
        /// <summary>
        /// Gets or sets the input param.
        /// </summary>
        /// <value>The input param.</value>
        [Description("ASC Input Param")]
        public string InputParam { get; set; }
        /// <summary>
        /// Gets or sets the type of the input unit.
        /// </summary>
        /// <value>The type of the input unit.</value>
        [Description("ASC Input Unit Type")]
        public string InputUnitType { get; set; }
        /// <summary>
        /// Gets or sets the input mode.
        /// </summary>
        /// <value>The input mode.</value>
        [Description("ASC Input Mode")]
        public string InputMode { get; set; }
        /// <summary>
        /// Gets or sets the auxilllary.
        /// </summary>
        /// <value>The auxilllary.</value>
        [Description("ASC Input Auxilllary")]
        public string Auxilllary { get; set; }
        /// <summary>
        /// Gets or sets the volt amplitude.
        /// </summary>
        /// <value>The volt amplitude.</value>
        [Description("ASC Input Volt Amplitude")]
        public string VoltAmplitude { get; set; }      
        /// <summary>
        /// Gets or sets the cert input notes.
        /// </summary>
        /// <value>The cert input notes.</value>
        [Description("ASC Input Notes")]
        public string CertInputNotes { get; set; }        
        /// <summary>
        /// Gets or sets the range perc read.
        /// </summary>
        /// <value>The range perc read.</value>
        [Description("ASC Input %Range Read")]
        public string RangePerRead { get; set; }
        /// <summary>
        /// Gets or sets the range perc span.
        /// </summary>
        /// <value>The range perc span.</value>
        [Description("ASC Input %Range Span")]
        public string RangePerSpan { get; set; }
        /// <summary>
        /// Gets or sets the input low value.
        /// </summary>
        /// <value>The input low value.</value>
        [Description("ASC Input Low Range Value")]
        public string InputLow { get; set; }
        /// <summary>
        /// Gets or sets the input high value.
        /// </summary>
        /// <value>The input high value.</value>
        [Description("ASC Input High Range Value")]
        public string InputHigh { get; set; }
    };
    /// <summary>
    /// Output specific Info for ASC Interop
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321OutputInfo
    {
        /// <summary>
        /// Gets or sets the output param.
        /// </summary>
        /// <value>The output param.</value>
        [Description("ASC Output Param")]
        public string OutputParam { get; set; }
        /// <summary>
        /// Gets or sets the type of the output unit.
        /// </summary>
        /// <value>The type of the output unit.</value>
        [Description("ASC Output Unit Type")]
        public string OutputUnitType { get; set; }
        /// <summary>
        /// Gets or sets the output mode.
        /// </summary>
        /// <value>The output mode.</value>
        [Description("ASC Output Mode")]
        public string OutputMode { get; set; }
        /// <summary>
        /// Gets or sets the auxilllary.
        /// </summary>
        /// <value>The auxilllary.</value>
        [Description("ASC Output Auxilllary")]
        public string Auxilllary { get; set; }        
        /// <summary>
        /// Gets or sets the output low value.
        /// </summary>
        /// <value>The output low value.</value>
        [Description("ASC Output Low Range Value")]
        public string OutputLow { get; set; }
        /// <summary>
        /// Gets or sets the output high value.
        /// </summary>
        /// <value>The output high value.</value>
        [Description("ASC Output High Range Value")]
        public string OutputHigh { get; set; }
    };
    /// <summary>
    /// Procedure info for ASC Interop
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321ProcedureInfo
    {
        /// <summary>
        /// Gets or sets the record number.
        /// </summary>
        /// <value>The record number.</value>
        [Description("ASC Record Number")]
        public string RecordNumber { get; set; }
        /// <summary>
        /// Gets or sets the unit number.
        /// </summary>
        /// <value>The unit number.</value>
        [Description("ASC Unit Number")]
        public string UnitNumber { get; set; }
        /// <summary>
        /// Gets or sets the tech name.
        /// </summary>
        /// <value>The tech name.</value>
        [Description("ASC Tech Name")]
        public string TechName { get; set; }
        /// <summary>
        /// Gets or sets the calibrator.
        /// </summary>
        /// <value>The calibrator.</value>
        [Description("ASC Calibrator")]
        public string Calibrator { get; set; }
        /// <summary>
        /// Gets or sets the calibration steps.
        /// </summary>
        /// <value>The calibration steps.</value>
        [Description("ASC Calibration Steps")]
        public TAscCalibrationStepInfo[] calibrationSteps;
    };
    /// <summary>
    /// Per Step info for Procedure
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAscCalibrationStepInfo
    {
        /// <summary>
        /// Field order is fixed by LayoutKind.Sequential, so reordering these fields changes the
        /// layout that interop callers see. stepDetail is the only numeric field here; the per-step
        /// values are carried as strings.
        /// </summary>
        public int stepDetail;
        /// <summary>
        /// Source value for one step, kept as text as it was exchanged, so no culture-specific
        /// number parsing happens at this level.
        /// </summary>
        public string source;
        /// <summary>
        /// As-found reading for the same step as source. The pair belongs together; the as-left
        /// value is not carried in this struct.
        /// </summary>
        public string asFound;
    };

    /// <summary>
    /// Company Info for ASC Interop
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321CompanyInfo
    {        
        /// <summary>
        /// Gets or sets the tag info1.
        /// </summary>
        /// <value>The tag info1.</value>
        [Description("ASC Tag Info 1")]
        public string TagInfo1 { get; set; }
        /// <summary>
        /// Gets or sets the tag info2.
        /// </summary>
        /// <value>The tag info2.</value>
        [Description("ASC Tag Info 2")]
        public string TagInfo2 { get; set; }
        /// <summary>
        /// Gets or sets the tag info3.
        /// </summary>
        /// <value>The tag info3.</value>
        [Description("ASC Tag Info 3")]
        public string TagInfo3 { get; set; }
        /// <summary>
        /// Gets or sets the cert notes.
        /// </summary>
        /// <value>The cert notes.</value>
        [Description("ASC Cert Notes")]
        public string CertNotes { get; set; }
    };
    /// <summary>
    /// Calibrator Info for ASC Interop
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321CalibratorInfo
    {        
        /// <summary>
        /// Gets or sets the cert notes.
        /// </summary>
        /// <value>The cert notes.</value>
        [Description("Calibrator Cert Notes")]
        public string CertNotes { get; set; }
        /// <summary>
        /// Gets or sets the identification.
        /// </summary>
        /// <value>The identification.</value>
        [Description("Calibrator Identification")]
        public string Identification { get; set; }
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        [Description("Calibrator Serial Number")]
        public string SerialNumber { get; set; }
        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        /// <value>The manufacturer.</value>
        [Description("Calibrator Manufacturer")]
        public string Manufacturer { get; set; }
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        [Description("Calibrator Model")]
        public string Model { get; set; }
    };
    /// <summary>
    /// Pressure info for ASC Interop
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321PressureInfo
    {        
        /// <summary>
        /// Gets or sets the cert notes.
        /// </summary>
        /// <value>The cert notes.</value>
        [Description("Calibrator Pressure Cert Notes")]
        public string CertNotes { get; set; }
        /// <summary>
        /// Gets or sets the identification.
        /// </summary>
        /// <value>The identification.</value>
        [Description("Calibrator Pressure Identification")]
        public string Identification { get; set; }
        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        [Description("Calibrator Pressure Serial Number")]
        public string SerialNumber { get; set; }
        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        /// <value>The manufacturer.</value>
        [Description("Calibrator Pressure Manufacturer")]
        public string Manufacturer { get; set; }
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        [Description("Calibrator Pressure Model")]
        public string Model { get; set; }
        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        [Description("Calibrator Pressure Maximum")]
        public string Maximum { get; set; }
        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        [Description("Calibrator Pressure Minimum")]
        public string Minimum { get; set; }
    };
    /// <summary>
    /// Step info for ASC Procedures
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321ProcedureStepInfo
    {
        /// <summary>
        /// The steps
        /// </summary>
        [Description("Procedure Steps")]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public double[] Steps;
    };  
    /// <summary>
    /// Step info for Source and Read
    /// </summary> 
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321SrcReadInfo
    {
        /// <summary>
        /// The asc SRC steps
        /// </summary>
        [Description("Source Steps")]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public double[] AscSRCSteps;
        /// <summary>
        /// The asc read steps
        /// </summary>
        [Description("Read Steps")]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public double[] AscReadSteps;
    };
    /// <summary>
    /// Time info for start and end time for procedure execution
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321TimeInfo
    {
        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        /// <value>The start time.</value>
        [Description("Start Time")]
        public string StartTime { get; set; }
        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>The end time.</value>
        [Description("End Time")]
        public string EndTime { get; set; }
    };

    /// <summary>
    /// ASC Results Info.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321ResultsInfo
    {
        /// <summary>
        /// Gets or sets the asfund start time.
        /// </summary>
        /// <value>The asfund start time.</value>
        [Description("As Found Start Time")]
        public string AsfundStartTime { get; set; }
        /// <summary>
        /// Gets or sets the asfund end time.
        /// </summary>
        /// <value>The asfund end time.</value>
        [Description("As Found End Time")]
        public string AsfundEndTime { get; set; }
        /// <summary>
        /// Gets or sets the asleft start time.
        /// </summary>
        /// <value>The asleft start time.</value>
        [Description("As Left Start Time")]
        public string AsleftStartTime { get; set; }
        /// <summary>
        /// Gets or sets the asleft end time.
        /// </summary>
        /// <value>The asleft end time.</value>
        [Description("As Left End Time")]
        public string AsleftEndTime { get; set; }
        /// <summary>
        /// The s Srcs
        /// </summary>
        public double[] sSrcs;
        /// <summary>
        /// The s As found
        /// </summary>
        public double[] sAsFound;
        /// <summary>
        /// The s As left
        /// </summary>
        public double[] sAsLeft;
    };

    /// <summary>
    /// Qualification Info
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321Qualification
    {
        /// <summary>
        /// Gets or sets the met status.
        /// </summary>
        /// <value>The met status.</value>
        [Description("Cert Status")]
        public bool MetStatus { get; set; }
        /// <summary>
        /// Gets or sets the met value.
        /// </summary>
        /// <value>The met value.</value>
        [Description("Cert Value")]
        public double MetValue { get; set; }
    };
    /// <summary>
    /// Asc Individual Info
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAscIndividualInfo
    {
        /// <summary>
        /// Position of this entry within the print list. Being the first field in a sequential
        /// layout, it must stay ahead of the strings that follow.
        /// </summary>
        public int index;
        /// <summary>
        /// Source value for the step, as text. The work order holds its source steps in 21-entry
        /// blocks, one for as-found and one for as-left.
        /// </summary>
        public string source;
        /// <summary>
        /// Step value as text. Any separator or unit formatting is not normalised here.
        /// </summary>
        public string step;
        /// <summary>
        /// As-found reading for this step. In the upload XML, device readings take the form "value
        /// unit", and the unit is split into a separate Res attribute.
        /// </summary>
        public string asFound;
        /// <summary>
        /// As-left reading for this step. It sits next to asFound so one entry can describe both
        /// passes of the same step.
        /// </summary>
        public string asLeft;
        /// <summary>
        /// Qualification result for the step, stored as text. TAsc321Qualification carries the same
        /// idea as a bool/double pair.
        /// </summary>
        public string qual;
    };
    /// <summary>
    /// Asc Print Info
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TAsc321PrintInfo
    {
        /// <summary>
        /// Gets or sets the input source.
        /// </summary>
        /// <value>The input source.</value>
        [Description("ASC Input Source")]
        public string InputSource { get; set; }
        /// <summary>
        /// The asc as found indicidual
        /// </summary>
        public TAscIndividualInfo[] AscAsFoundIndicidual;
        /// <summary>
        /// The asc left individual
        /// </summary>
        public TAscIndividualInfo[] AscLeftIndividual;
    };

    /// <summary>
    /// Free Slot Info
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TASCFreeSlots
    {
        /// <summary>
        /// Gets or sets the free slots count.
        /// </summary>
        /// <value>The free slots count.</value>
        [Description("ASC Workorder Slots Free")]
        public int SlotsFree { get; set; }
        /// <summary>
        /// Gets or sets the first free.
        /// </summary>
        /// <value>The first free.</value>
        [Description("ASC Workorder First Free Slot")]
        public int FirstFree { get; set; }
    };
}
