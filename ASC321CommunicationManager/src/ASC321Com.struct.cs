using System.Runtime.InteropServices;

namespace ASC321CommunicationManager
{
    /// <summary>
    /// Struktur in welche die Information über die freien Datenslots gespeicht wird.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [GuidAttribute("F218BDFD-5BAD-4b7f-A5F4-EB4DB15C2198")] 
    public struct TASCFreeSlots
    {
        /// <summary>
        /// Sequential layout keeps this field order when the struct crosses the interop boundary.
        /// </summary>
        public int SlotsFree;
        public int FirstFree;
    }   
}
