/*
 * Request record that names a work order and a result by GUID strings; the constructor sets
 * TestType to "Calibration", and the other strings start null.
 */
namespace ClassJSONModule
{
    public class JSonGetWOResult
    {

        public string GET { get; set; }


        public string TestType { get; set; } 			// "Calibration"  (default value) 


        public string WorkOrder_GUID { get; set; }


        public string Result_GUID { get; set; }


        public JSonGetWOResult()
        {

            TestType = "Calibration";



        } // End constructor
    } // End class JSonGetWOResult
}
