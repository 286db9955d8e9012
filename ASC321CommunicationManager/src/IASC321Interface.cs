/*
 * Declares the COM-visible contract, tagged with a fixed GUID, through which a host calls the
 * communication manager: setting the serial port and XML directory, listing, erasing, downloading
 * and uploading work orders, querying free slots, toggling remote mode and closing.
 */
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace ASC321CommunicationManager
{
    #region Interface
    [Guid("4BDC6812-5BF2-474d-A8C2-DD517419D1BF")]
    public interface IASC321Interface : IHYCrossPlatformInterface, IDisposable
    {
        //Methods and Functions
        bool SetComPort(string sPortName);
        
        //Allgemeine Function
        void SetXmlDirectory(string sPath);

        //Buildplan Funktionen
        int List_WorkOrders();
        int Erase_WorkOrders();
        int Erase_Single_WO(string sID);
        /// <summary>
        /// The struct is passed by reference so an implementation can fill SlotsFree and FirstFree;
        /// its sequential layout keeps that field order for interop.
        /// </summary>
        int Get_Free_Slots(ref TASCFreeSlots slotsStatus);

        //Datenaustausch Funktionen
        int Download_Workorder();
        int Upload_Workorder(int iPos);

        //Misch Funktionen
        bool Remote(bool on);
        void Close();
    }

    #endregion
}
