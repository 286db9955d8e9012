namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    public class SensorSwitchStatusInfo
    {
        /// <summary>
        /// State of the sensor switch contact.
        /// </summary>
        public bool IsClosed { get; set; }
    }
}
