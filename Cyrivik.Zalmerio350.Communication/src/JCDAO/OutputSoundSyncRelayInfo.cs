/*
 * Holds an integer volume level and whether sound is switched on.
 */
namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class OutputSoundSyncRelayInfo
    {
        #region "Properties"
        public int Volume { get; set; }
        public bool IsSoundOn { get; set; }
        #endregion
    }
}
