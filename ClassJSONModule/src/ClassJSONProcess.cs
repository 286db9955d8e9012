/*
 * Data holders for live sensor readings and for analog-to-digital converter details.
 * JSONLiveSensors gathers READ, TRUE, SENSOR1, SENSOR2 and XDIFF sections built from READClass,
 * TrueClass and SensorClass, all of which use the InputClass input shape. The two reply classes
 * group ADCInfo variants that differ in which raw counts and value objects they carry.
 * Constructors allocate every nested object and preset a few scalars; nothing else runs.
 */
using System.Xml.Serialization;

using System.Diagnostics;
using System.Security.Permissions;


namespace ClassJSONModule
{
    #region [ Packet classes Process ] 
    
    #region [ Process - live sensors ]
    /// <summary>
    /// XDIFF uses TrueClass, the same shape as TRUE, rather than a class of its own.
    /// NumberOfSetDecimals is not set in the constructor and starts at 0.
    /// </summary>
    public class JSONLiveSensors
    {
        public JSONLiveSensors() 
        {
            READ = new READClass();
            TRUE = new TrueClass();
            SENSOR1 = new SensorClass();
            SENSOR2 = new SensorClass();
            XDIFF = new TrueClass();
        }

        public string GetResponse { get; set; }

		public READClass READ { get; set; }

		public TrueClass TRUE { get; set; }

        public SensorClass SENSOR1 { get; set; }

        public SensorClass SENSOR2 { get; set; }

        public TrueClass XDIFF  { get; set; }
        
        public int NumberOfSetDecimals { get; set;  }
    }

    public class READClass
    {
        public READClass() { Input = new InputClass(); }

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public InputClass Input { get; set; }

        public int NumberOfDecimals { get; set; }
    }

    /// <summary>
    /// Spells Stability with a capital, whereas SensorClass uses lower-case stability. A
    /// case-sensitive name match sees these as different names.
    /// </summary>
    public class TrueClass
    {
        public TrueClass() { Input = new InputClass(); Stability = new StabilityStatus(); }

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public InputClass Input { get; set; }

        public StabilityStatus Stability { get; set; }

        public int NumberOfDecimals { get; set; }

        public bool SetFollows { get; set; }
    }

    /// <summary>
    /// Presets Name to "Dummy", ConvertToTemperature to true and NumberOfDecimals to 0, matching
    /// InternSensorClass, so an unfilled sensor carries those values.
    /// </summary>
    public class SensorClass
    {
        public SensorClass() 
		{ 
			Input = new InputClass();
			CJOhms = new InputClass();
			stability = new StabilityStatus(); 
			NumberOfDecimals = 0;
			ConvertToTemperature = true;
			Name = "Dummy";
		}

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public InputClass Input { get; set; }

        public InputClass CJOhms { get; set; }

        public StabilityStatus stability { get; set; }

        public int NumberOfDecimals { get; set; }
    }
    #endregion

    #region [ Process - rib reply sib ] 
	/// <summary>
	/// REF1 and REF2 use ADCInfo_10, which holds only two raw counts starting at 0. XREF also
	/// carries value objects, and its counts are preset to 99. DLCREF holds a single count preset
	/// to 1.
	/// </summary>
	public class JSonReplyRibADConverterInfo
    {
        public JSonReplyRibADConverterInfo() 
		{ 
			XREF = new ADCInfo_Full();
			REF1 = new ADCInfo_10();
			REF2  = new ADCInfo_10();
            DLC = new ADCInfo_TIadc();
            DLCREF = new ADCInfo();
        }

        public string GetResponse { get; set; }

		public ADCInfo_Full XREF { get; set; }

		public ADCInfo_10 REF1 { get; set; }

		public ADCInfo_10 REF2 { get; set; }
        
        public ADCInfo_TIadc DLC { get; set; }

        public ADCInfo DLCREF { get; set; }


    }

	/// <summary>
	/// TC1 and TC2 get separate ADCInfo_TIadc instances with counts preset to 99. CB carries only a
	/// temperature value.
	/// </summary>
	public class JSonReplyCBADConverterInfo
    {
        public JSonReplyCBADConverterInfo() 
		{ 
			RTD = new ADCInfo_Full();
			TC1 = new ADCInfo_TIadc();
			TC2  = new ADCInfo_TIadc();
			CB = new CBInfo();
        }

        public string GetResponse { get; set; }

		public ADCInfo_Full RTD { get; set; }

		public ADCInfo_TIadc TC1 { get; set; }

		public ADCInfo_TIadc TC2 { get; set; }

		public CBInfo CB { get; set; }
    }

    public class CBInfo
    {
        public CBInfo() { TemperatureValue = new TemperatureClass(); }

        public TemperatureClass TemperatureValue { get; set; }
    }

    /// <summary>
    /// Both counts are preset to 99 rather than left at 0, so an instance whose counts are never
    /// assigned keeps 99.
    /// </summary>
    public class ADCInfo_Full
	{
		public ADCInfo_Full() 
		{ 
			TemperatureValue = new TemperatureClass();
			InputValue = new InputValueClass();
			ADC0 = 99;
			ADC1 = 99;
		}

		public TemperatureClass TemperatureValue { get; set; }

		public InputValueClass InputValue { get; set; }

		public int ADC1 { get; set; }

		public int ADC0 { get; set; }
    }
    
    /// <summary>
    /// Like ADCInfo_Full but with a single count, also preset to 99.
    /// </summary>
    public class ADCInfo_TIadc
    {
		public ADCInfo_TIadc() 
		{ 
			TemperatureValue = new TemperatureClass();
			InputValue = new InputValueClass();
			ADC = 99;
		}

		public TemperatureClass TemperatureValue { get; set; }

		public InputValueClass InputValue { get; set; }

		public int ADC { get; set; }
    }

    public class ADCInfo_TI
    {
		public ADCInfo_TI()
        {
            TemperatureValue = new TemperatureClass();
            InputValue = new InputValueClass();
		}

		public TemperatureClass TemperatureValue { get; set; }

		public InputValueClass InputValue { get; set; }
    }

    public class ADCInfo_10
	{
		public ADCInfo_10() { }

		public int ADC1 { get; set; }

		public int ADC0 { get; set; }
    }

    /// <summary>
    /// ADC starts at 1, unlike the 99 used by ADCInfo_Full and ADCInfo_TIadc.
    /// </summary>
    public class ADCInfo
    {
        public ADCInfo() { ADC = 1; }
        
        public int ADC { get; set; }
    }
    #endregion
    #endregion
}
