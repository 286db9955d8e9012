namespace Cyrivik.Zalmerio350.Communication.JCDAO
{
    /// <summary>
    /// Encapsulates information about the current test state
    /// </summary>
    public class CalibrationTestStatus
    {
        /// <summary>
        /// holds the current act
        /// </summary>
        public CalibrationTestState State { get; set; }

        /// <summary>
        /// holds the current step, but can also be used for headers (set it to -1)
        /// </summary>
        public int Step { get; set; }
    }
}
