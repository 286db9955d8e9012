/*
 * Attribute recording a work status, an iteration number, a free-text comment and a UI status for
 * whatever it decorates; each value is set by the constructor and can be changed later.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    public sealed class InterfaceStatusAttribute : Attribute
    {
        public enum Status
        {
            NotDone,
            PartlyDone,
            Done
        }

        public enum UIStatus
        {
            ZalmerioCalcOnly,
            NotImplemented,
            Implemented
        }

        public InterfaceStatusAttribute(Status status, int fixForIteration, string comment, UIStatus uiStatus)
        {
            InterfaceStatus = status;
            FixForIteration = fixForIteration;
            Comment = comment;
            UI = uiStatus;
        }

        public Status InterfaceStatus { get; set; }
        public int FixForIteration { get; set; }
        public string Comment { get; set; }
        public UIStatus UI { get; set; }

    }
}
