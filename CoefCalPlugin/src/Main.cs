/*
 * Plugin entry point for a host that loads it through RemObjects Hydra: TheModuleController
 * registers the module, and CoefCalcInterfaceClient implements IPluginCalcCoef. Each probe is one
 * XML file holding a serialized TResultobj. CreateNew writes a default probe with 20 empty steps.
 * CalcCoefs reloads the file, hands it to a CalcCoefficients object, copies the fitted
 * coefficients and per-step results back, and rewrites the same file. DumpException appends
 * messages to a text file in the current directory and falls back to the Windows event log.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;

namespace CoefCalPlugin
{
    [ModuleController]
    public class TheModuleController : ModuleController
    {
        public TheModuleController()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Disposing the designer container also releases both image lists it owns.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private System.Windows.Forms.ImageList smallImages;
		private System.Windows.Forms.ImageList largeImages;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.smallImages = new System.Windows.Forms.ImageList(this.components);
			this.largeImages = new System.Windows.Forms.ImageList(this.components);
			// 
			// smallImages
			// 
			this.smallImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.smallImages.ImageSize = new System.Drawing.Size(16, 16);
			this.smallImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// largeImages
			// 
			this.largeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.largeImages.ImageSize = new System.Drawing.Size(16, 16);
			this.largeImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// TheModuleController
			// 
			this.LargeImages = this.largeImages;
			this.SmallImages = this.smallImages;
		}
		#endregion
	}

	/// <summary>
	/// The host finds the interface by this GUID, so the value must match the host side.
	/// </summary>
	[Guid("43B38E27-6159-49A8-A9FA-AC633CCA3158")]
    public interface IPluginCalcCoef : IDisposable, IHYCrossPlatformInterface
    {
        /// <summary>
        /// Returns false when the ITS-90 fit fails or the coefficient type has no fit here, and in
        /// those cases the file is left as it was. Otherwise the probe file is rewritten and true
        /// is returned.
        /// </summary>
        bool CalcCoefs(string ProbeName, bool UseTestData);
        bool CreateNew(string ProbeName);
        void DumpException(string Ermsg);
    }

    /// <summary>
    /// Temperature unit
    /// </summary>
    public enum TemperatureUnitType
    {
        Kelvin,
        Celsius,
        Fahrenheit,
    }

	/// <summary>
	/// SenosrID is marshaled as a pointer to a null-terminated UTF-16 string.
	/// </summary>
	[Guid("0EF5C850-6505-47B4-83BC-D7ED9BF302F4")]
	public struct TCoefReqData
	{
		public byte SensType;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string SenosrID;
		public bool Gen_Curfit;
	}

    public enum TTempUnit
    {
        tuDegC,
        tuDegF,
        tuDegK
    }

    /// <summary>
    /// Each row is serialized under the element names given here, so Step appears as STEP.
    /// </summary>
    [Serializable]
    public class TResultDataClass
    {
        [XmlElement("STEP")]
        public byte Step { get; set; }
        [XmlElement("TrueTemp")]
        public double TrueTemp { get; set; }
        [XmlElement("Input")]
        public double Input { get; set; }
        [XmlElement("CalcTemp")]
        public double CalcTemp { get; set; }
        [XmlElement("Curfit")]
        public double Curfit { get; set; }
    }
    
    /// <summary>
    /// One measurement step. XmlSerializer writes its public fields under their own names, and
    /// CalcCoefs fills mVOhm from the calculator's Resistance_value.
    /// </summary>
    public class TResult_Item
    {
        public byte step;
        public bool UseInCalc;
        public double SetTemp;
        public double TrueTemp;
        public double mVOhm;
        public double CalcTemp;
        public double Curfit;
    }

    /// <summary>
    /// Root of the probe file. XmlSerializer builds it with the parameterless constructor and then
    /// assigns whatever the file contains, so the defaults below survive only for elements the file
    /// lacks.
    /// </summary>
    public class TResultobj
    {
        public string serialno;
        public int CoefType; // eCoefType --> Meas.coef_type
        public int PtZeroVal; // match with eMeasType in Meas
        public int Meas_Steps;
        public List<TResult_Item> Meas_Data; // --> meas_results
        public CalcCoefExt_Data Coefs;

        public TResultobj()
        {
            // CalcCoefs reads Meas_Data up to this count, so the count must not exceed the number
            // of items. CreateNew raises it to 20 to match the items it adds.
            Meas_Steps = 10;
            CoefType = 0; // Meas_ITS90;
            Coefs = new CalcCoefExt_Data();
            Meas_Data = new List<TResult_Item>();
        }
    }

    /// <summary>
    /// Resultobj is the probe most recently read by LoadFromXml. m_CalcCoefObj is created once and
    /// reused, with Iterate, ProbeName and its data set again on every CalcCoefs call.
    /// </summary>
    public class CoefCalcInterfaceClient : NonVisualPlugin, IPluginCalcCoef
    {
        public      TResultobj Resultobj;
        public List<TResultDataClass> CoefData;
        private readonly CalcCoefficients m_CalcCoefObj;

        #region constructor
        public CoefCalcInterfaceClient()
        {
            // Construction errors are logged rather than thrown, so a client can exist with
            // m_CalcCoefObj still null.
            try
            {
                this.CoefData = new List<TResultDataClass>();
                this.m_CalcCoefObj = new CalcCoefficients();
            }
            catch (System.Exception _err)
            {
                DumpException("[CoefCalcInterfaceClient] Constructor Exception raised: " + _err.ToString() + "\r\n" + _err.StackTrace + "\r\n" + (_err.InnerException != null ? _err.InnerException.Message : ""));
            }
        }

        #endregion constructor

        #region public methods

        public void Close()
        {
        }

        /// <summary>
        /// Overwrites the file at ProbeName with the current Resultobj, using the path exactly as
        /// given.
        /// </summary>
        public void WriteToXml(string ProbeName)
        {
            var serializer = new XmlSerializer(typeof(TResultobj));
            TextWriter textWriter = new StreamWriter(ProbeName);
            serializer.Serialize(textWriter, Resultobj);
            textWriter.Close();
        }

        public bool CreateNew(string ProbeName)
        {
            // The serial number is the file name without folder or extension; for example,
            // probes\PT100-7.xml gives PT100-7.
            string sno = Path.GetFileNameWithoutExtension(ProbeName);
            TResultobj _Resultobj = new TResultobj();
            _Resultobj.Meas_Steps = 20;
            _Resultobj.PtZeroVal = 100;
            _Resultobj.serialno = sno;
            _Resultobj.CoefType = 0; // Meas_ITS90
            // The new probe starts as ITS-90 (type 0) with every ITS-90 deviation coefficient at
            // zero.
            _Resultobj.Coefs.CoefCalc_Data.coefType = 0;
            _Resultobj.Coefs.CoefCalc_Data.R0 = 100.025;
            _Resultobj.Coefs.CoefCalc_Data.A = 0.0039083;
            _Resultobj.Coefs.CoefCalc_Data.B = -0.0000005775;
            _Resultobj.Coefs.CoefCalc_Data.C = -0.000000000004183;
            _Resultobj.Coefs.CoefCalc_Data.TC_res = 100.025;
            _Resultobj.Coefs.CoefCalc_Data.A_Corr = 0.001115;
            _Resultobj.Coefs.CoefCalc_Data.B_Corr = 0.002215;
            _Resultobj.Coefs.CoefCalc_Data.C_Corr = 0.003315;
            _Resultobj.Coefs.CoefCalc_Data.rtpw = 100.018;
            _Resultobj.Coefs.CoefCalc_Data.aLr = 0;
            _Resultobj.Coefs.CoefCalc_Data.bLr = 0;
            _Resultobj.Coefs.CoefCalc_Data.cLr = 0;
            _Resultobj.Coefs.CoefCalc_Data.c2Lr = 0;
            _Resultobj.Coefs.CoefCalc_Data.c3Lr = 0;
            _Resultobj.Coefs.CoefCalc_Data.c4Lr = 0;
            _Resultobj.Coefs.CoefCalc_Data.c5Lr = 0;
            _Resultobj.Coefs.CoefCalc_Data.aHr = 0;
            _Resultobj.Coefs.CoefCalc_Data.bHr = 0;
            _Resultobj.Coefs.CoefCalc_Data.cHr = 0;
            _Resultobj.Coefs.CoefCalc_Data.dHr = 0;
            _Resultobj.Coefs.CoefCalc_Data.w = 0;

            // Steps are numbered 1 to 20. Each one is enabled for calculation, with SetTemp at
            // -999 and every reading at zero.
            for (byte t = 1; t < 21; t++)
            {
                TResult_Item res_item = new TResult_Item();
                res_item.step = t;
                res_item.SetTemp = -999;
                res_item.UseInCalc = true;
                res_item.TrueTemp = 0;
                res_item.mVOhm = 0;
                res_item.CalcTemp = 0;
                res_item.Curfit = 0;
                _Resultobj.Meas_Data.Add(res_item);
            }

            // Write errors are shown in a message box and reported as false rather than thrown.
            try
            {
                var serializer = new XmlSerializer(typeof(TResultobj));
                TextWriter textWriter = new StreamWriter(ProbeName);
                serializer.Serialize(textWriter, _Resultobj);
                textWriter.Close();


            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.InnerException != null ? err.InnerException.Message : err.Message);
                return false;
            }
            return true;
        }

        // Writes the current results to the given probe file
        public bool test(string ProbeName)
        {
            WriteToXml(ProbeName);

            return true;
        }

        // Appends the message to the dump file in the current directory
        public void DumpException(string Ermsg)
        {
            // The path is built from the process's current directory, so where the dump ends up
            // depends on how the host was started.
            string ExePath = Directory.GetCurrentDirectory() + @"\ZALMERIO_Dump.txt";

            try
            {
                // Append mode keeps earlier messages, and each message is written on its own line
                // with a plugin prefix.
                StreamWriter sw = new StreamWriter(ExePath, true);
                sw.WriteLine("CoefCalc plugin:" + Ermsg);
                sw.Close();
            }
            catch (Exception _err)
            {
                // If the dump file cannot be written, the message goes to the Windows event log
                // with the built-in Application source.
                EventLog evlog = new EventLog();
                evlog.Source = "Application";
                evlog.WriteEntry(_err.InnerException != null ? _err.InnerException.Message : _err.Message);
                // Debug.Assert takes effect only in Debug builds, where it shows the failure
                // message.
                Debug.Assert(false, _err.Message);
            }
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// If reading or deserializing throws, the exception propagates and Resultobj is left as a
        /// fresh default object, because the assignment happens only on success.
        /// </summary>
        public bool LoadFromXml(string ProbeName)
        {
            Resultobj = new TResultobj();
            using(var reader = new StreamReader(ProbeName))
            {
                var serializer = new XmlSerializer(typeof(TResultobj), "");
                Resultobj = (TResultobj)serializer.Deserialize(reader);
            }
            return true;
            
        }

        public bool CalcCoefs(string ProbeName, bool UseTestData)
        {
            // UseTestData is passed straight into the calculator's Iterate flag.
            m_CalcCoefObj.Iterate = UseTestData;

            //current coef-type
            LoadFromXml(ProbeName);

            // Errors from LoadFromXml are not caught here and reach the caller before the
            // calculator is touched.
            m_CalcCoefObj.LoadRealData(this.Resultobj);
            m_CalcCoefObj.ProbeName = ProbeName;

            //now check for each supportet coef-type  which coef-type
            if(Enum.IsDefined(typeof(CoefTypeEnum), this.Resultobj.CoefType))
            {
                // Only ITS-90 and CvD have a fit here. Thermo and DLC would copy whatever values
                // CoefResultsdata already holds, so they return false and leave the file as it was.
                if (this.Resultobj.CoefType >= (int)CoefTypeEnum.Thermo) return false;
                switch(this.Resultobj.CoefType)
                {
                    case (int)CoefTypeEnum.RTD_ITS90:
                        // A failed ITS-90 fit returns false before anything is copied or written,
                        // so the probe file is left unchanged.
                        if (!m_CalcCoefObj.Run_SystemCalcCoefs_ITS90()) return false;

                        // Only the ITS-90 fields are copied. R0, A, B, C and the correction values
                        // keep what was read from the file.
                        this.Resultobj.Coefs.CoefCalc_Data.rtpw = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.rtpw;
                        this.Resultobj.Coefs.CoefCalc_Data.aLr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.aLr;
                        this.Resultobj.Coefs.CoefCalc_Data.bLr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.bLr;
                        this.Resultobj.Coefs.CoefCalc_Data.cLr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.cLr;
                        this.Resultobj.Coefs.CoefCalc_Data.c2Lr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.c2Lr;
                        this.Resultobj.Coefs.CoefCalc_Data.c3Lr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.c3Lr;
                        this.Resultobj.Coefs.CoefCalc_Data.c4Lr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.c4Lr;
                        this.Resultobj.Coefs.CoefCalc_Data.c5Lr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.c5Lr;
                        this.Resultobj.Coefs.CoefCalc_Data.aHr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.aHr;
                        this.Resultobj.Coefs.CoefCalc_Data.bHr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.bHr;
                        this.Resultobj.Coefs.CoefCalc_Data.cHr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.cHr;
                        this.Resultobj.Coefs.CoefCalc_Data.dHr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.dHr;
                        this.Resultobj.Coefs.CoefCalc_Data.w = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.w;

                        break;
                    case (int)CoefTypeEnum.RTD_CvD:
                        // The Van Dusen fit reports no success result, so its four coefficients
                        // are always copied back.
                        m_CalcCoefObj.CalcVanDusen();

                        this.Resultobj.Coefs.CoefCalc_Data.R0 = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.R0;
                        this.Resultobj.Coefs.CoefCalc_Data.A = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.A;
                        this.Resultobj.Coefs.CoefCalc_Data.B = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.B;
                        this.Resultobj.Coefs.CoefCalc_Data.C = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.C;
                        break;
                    case (int)CoefTypeEnum.Thermo:

                        this.Resultobj.Coefs.CoefCalc_Data.R0 = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.R0;
                        this.Resultobj.Coefs.CoefCalc_Data.A = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.A;
                        this.Resultobj.Coefs.CoefCalc_Data.B = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.B;
                        this.Resultobj.Coefs.CoefCalc_Data.C = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.C;
                        this.Resultobj.Coefs.CoefCalc_Data.TC_res = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.TC_res;
                        this.Resultobj.Coefs.CoefCalc_Data.A_Corr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.A_Corr;
                        this.Resultobj.Coefs.CoefCalc_Data.B_Corr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.B_Corr;
                        this.Resultobj.Coefs.CoefCalc_Data.C_Corr = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.C_Corr;

                        break;
                    case (int)CoefTypeEnum.DLC:
                        this.Resultobj.Coefs.CoefCalc_Data.A = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.A;
                        this.Resultobj.Coefs.CoefCalc_Data.B = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.B;
                        this.Resultobj.Coefs.CoefCalc_Data.C = m_CalcCoefObj.CoefResultsdata.CoefCalc_Data.C;

                        break;
                }

                // save result to header
                for (int i = 0; i < Resultobj.Meas_Steps; i++)
                {
                    // Copies the first Meas_Steps entries by index. Meas_Data needs at least
                    // Meas_Steps items, or the List indexer throws ArgumentOutOfRangeException.
                    Resultobj.Meas_Data[i].TrueTemp = m_CalcCoefObj.tempdata_container[i].Temperature_value;
                    Resultobj.Meas_Data[i].mVOhm = m_CalcCoefObj.tempdata_container[i].Resistance_value;
                    Resultobj.Meas_Data[i].CalcTemp = m_CalcCoefObj.tempdata_container[i].Calc_Temp;
                    Resultobj.Meas_Data[i].Curfit = m_CalcCoefObj.tempdata_container[i].Curfit_Values;
                }
            }

            // Also reached when CoefType is not a CoefTypeEnum value; in that case the loaded data
            // is written back unchanged and true is returned.
            WriteToXml(ProbeName);//store extended results as a help only!!

            return true;
        }

        #endregion private methods
    }
}
