/*
 * Plain data holders for regulator readings. JSONInterReadingsClass gathers eight named sections,
 * and each JSONIntern…Sim class wraps just one of those sections under the same property name,
 * next to a GetResponse string. Section types nest an input holder (IntREADInputRawClass or
 * InputRawClass), and some add a StabilityStatus. Every constructor allocates its nested objects,
 * so a new instance can be filled in by assigning to leaf members without null checks. Scalar
 * members keep language defaults unless a constructor sets them, and nothing runs beyond
 * construction and property access.
 */
using System.Linq;
using System.Xml.Serialization;



namespace ClassJSONModule
{
    #region [ Packet classes Internals A ] /////////////////////////////////////////////////////////////////////

 
    #region [ Invernals - get all readings from regulator ]

 	/// <summary>
 	/// Each section gets its own instance, so SENSOR1 and SENSOR2, and likewise TC1 and TC2, start
 	/// out sharing no nested objects. READ, TC1 and TC2 all use the InternReadClass shape.
 	/// GetResponse is not set here and stays null until assigned.
 	/// </summary>
 	public class JSONInterReadingsClass
    {
        public JSONInterReadingsClass() 
        {
            READ = new InternReadClass();
            TRUE = new InternTrueClass();
            SENSOR1 = new InternSensorClass();
            SENSOR2 = new InternSensorClass();
            XDIFF = new InternXdiffClass();
            TC1 = new InternReadClass();
            TC2 = new InternReadClass();
            CBAMBIENT = new InternCBAmbientClass();
        }
        
        public string GetResponse { get; set; }

        public InternReadClass READ { get; set; }

        public InternTrueClass TRUE { get; set; }

        public InternSensorClass SENSOR1 { get; set; }

        public InternSensorClass SENSOR2 { get; set; }

        public InternXdiffClass XDIFF { get; set; }

        public InternReadClass TC1 { get; set; }

        public InternReadClass TC2 { get; set; }

        public InternCBAmbientClass CBAMBIENT { get; set; }
    }


    /// <summary>
    /// Input shape used under InternReadClass. Compared with InputRawClass it adds
    /// AverageTemperature and has no SwitchValue. InputValue and InputRaw share a type but get
    /// separate instances, and Inputtype stays null until assigned.
    /// </summary>
    public class IntREADInputRawClass
    {
        public IntREADInputRawClass()
        {
            InputValue = new InputValueClass();
            InputRaw = new InputValueClass();
            TemperatureValue = new TemperatureClass();
            AverageTemperature = new TemperatureClass();
		}

        public string Inputtype { get; set; }

        public InputValueClass InputValue { get; set; }

		public InputValueClass InputRaw { get; set; }

        public TemperatureClass TemperatureValue { get; set; }    	
        
		public TemperatureClass AverageTemperature { get; set; }    	
    }

    /// <summary>
    /// Value is a string that starts as null; the constructor sets nothing.
    /// </summary>
    public class SwitchClass
    { 		
		public SwitchClass() {}

        public string Value { get; set; }
    }

    /// <summary>
    /// Input shape used by the TRUE, sensor, XDIFF and CBAMBIENT sections, and also for CJOhms in
    /// InternSensorClass. All four object members are allocated here, including SwitchValue.
    /// </summary>
    public class InputRawClass
    {
        public InputRawClass()
        {
            InputValue = new InputValueClass();
            InputRaw = new InputValueClass();
            SwitchValue = new SwitchClass();
            TemperatureValue = new TemperatureClass();
		}

        public string Inputtype { get; set; }

        public InputValueClass InputValue { get; set; }

        public InputValueClass InputRaw { get; set; }

        public SwitchClass SwitchValue { get; set; }

        public TemperatureClass TemperatureValue { get; set; }    	
    }


    /// <summary>
    /// Used for READ, TC1 and TC2. Only Input is allocated, so Name starts as null,
    /// ConvertToTemperature as false and NumberOfDecimals as 0 until set.
    /// </summary>
    public class InternReadClass
    {
        public InternReadClass() { Input = new IntREADInputRawClass(); }

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public IntREADInputRawClass Input { get; set; }

        public int NumberOfDecimals { get; set; }
    }  
    
    
    /// <summary>
    /// The members input and stability are lower-case, while InternSensorClass spells Input with a
    /// capital. A case-sensitive name match treats the two spellings as different names, so keep
    /// them exactly as written. Name, ConvertToTemperature, NumberOfDecimals and SetFollows start
    /// at language defaults.
    /// </summary>
    public class InternTrueClass
    {
        public InternTrueClass() { input = new InputRawClass(); stability = new StabilityStatus(); }

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public InputRawClass input { get; set; }

        public StabilityStatus stability { get; set; }

        public int NumberOfDecimals { get; set; }

        public bool SetFollows { get; set; }
    }  

    /// <summary>
    /// Unlike the read, true and ambient sections, the constructor presets Name to "Dummy",
    /// ConvertToTemperature to true and NumberOfDecimals to 0, so an unfilled sensor section
    /// carries those values. CJOhms reuses the InputRawClass shape as a separate instance.
    /// </summary>
    public class InternSensorClass
    {
        public InternSensorClass() { Input = new InputRawClass(); CJOhms = new InputRawClass(); stability = new StabilityStatus(); NumberOfDecimals = 0; ConvertToTemperature = true; Name = "Dummy"; }

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public InputRawClass Input { get; set; }

        public InputRawClass CJOhms { get; set; }

        public StabilityStatus stability { get; set; }

        public int NumberOfDecimals { get; set; }
    }  

    /// <summary>
    /// Same presets as InternSensorClass but with no CJOhms. SetFollows is added and starts false,
    /// as it does in InternTrueClass.
    /// </summary>
    public class InternXdiffClass
    {
        public InternXdiffClass() { Input = new InputRawClass(); stability = new StabilityStatus(); NumberOfDecimals = 0; ConvertToTemperature = true; Name = "Dummy"; }

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public InputRawClass Input { get; set; }

        public StabilityStatus stability { get; set; }

        public int NumberOfDecimals { get; set; }

        public bool SetFollows { get; set; }
    }

    /// <summary>
    /// Has no stability member. Only Input is allocated, and Name, ConvertToTemperature and
    /// NumberOfDecimals start at language defaults.
    /// </summary>
    public class InternCBAmbientClass
    {
        public InternCBAmbientClass() { Input = new InputRawClass(); }

        public string Name { get; set; }

        public bool ConvertToTemperature { get; set; }

        public InputRawClass Input { get; set; }

        public int NumberOfDecimals { get; set; }
    }  
    #endregion

    #region [ Invernals - get primary from regulator ]
    /// <summary>
    /// Holds only the TRUE section, under the same property name JSONInterReadingsClass uses, so
    /// that section has one name whether it appears alone or in the full set. The wrappers below
    /// follow the same pattern for the other sections.
    /// </summary>
    public class JSONInternTrueSim
    {
        public JSONInternTrueSim() 
        { 
			TRUE = new InternTrueClass();
        }
        
        public string GetResponse { get; set; }

		public InternTrueClass TRUE { get; set; }

    }
    #endregion

    #region [ Invernals - get slave1 from regulator ]
    public class JSONInternSensor1Sim
    {
        public JSONInternSensor1Sim() 
        { 
			SENSOR1 = new InternSensorClass();
        }
        
        public string GetResponse { get; set; }

		public InternSensorClass SENSOR1 { get; set; }

    }
    #endregion

    #region [ Invernals - get slave2 from regulator ]
    public class JSONInternSensor2Sim
    {
        public JSONInternSensor2Sim() 
        { 
			SENSOR2 = new InternSensorClass();
        }
        
        public string GetResponse { get; set; }

		public InternSensorClass SENSOR2 { get; set; }

    }
    #endregion

    #region [ Invernals - get TC1 from regulator ]
    public class JSONInternSensorTC1Sim
    {
        public JSONInternSensorTC1Sim() 
        { 
			TC1 = new InternReadClass();
        }
        
        public string GetResponse { get; set; }

		public InternReadClass TC1 { get; set; }

    }
    #endregion

    #region [ Invernals - get TC2 from regulator ]
    public class JSONInternSensorTC2Sim
    {
        public JSONInternSensorTC2Sim() 
        { 
			TC2 = new InternReadClass();
        }
        
        public string GetResponse { get; set; }

		public InternReadClass TC2 { get; set; }

    }
    #endregion
    
    #region [ Invernals - get ambient from regulator ]
    public class JSONInternAmbientSim
    {
        public JSONInternAmbientSim() 
        { 
			CBAMBIENT = new InternCBAmbientClass();
        }
        
        public string GetResponse { get; set; }

		public InternCBAmbientClass CBAMBIENT { get; set; }
    }
    #endregion

    #region [ Invernals - get x-diff from regulator ]
    /// <summary>
    /// Wraps only XDIFF. As in every wrapper here, GetResponse is not set by the constructor.
    /// </summary>
    public class JSONInternXDifSim
    {
        public JSONInternXDifSim() { XDIFF = new InternXdiffClass(); }
        
        public string GetResponse { get; set; }

        public InternXdiffClass XDIFF { get; set; }

    }
    #endregion

    #region [ Invernals - get read from regulator ]
    
    public class JSONInternReadSim
    {
        public JSONInternReadSim() 
        { 
			READ = new InternReadClass();
        }
        
        public string GetResponse { get; set; }

		public InternReadClass READ { get; set; }

    }
    #endregion
    #endregion
}
