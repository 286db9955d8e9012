/*
 * Reports a CBStatus value together with an integer progress figure.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class ProgramCBStatusInfo
    {
        #region Properties
        public CBStatus Status { get; set; }
        public Int32 Progress { get; set; } 
        #endregion
    }
}
