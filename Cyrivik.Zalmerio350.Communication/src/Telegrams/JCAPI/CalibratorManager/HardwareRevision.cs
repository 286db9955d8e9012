using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager
{
    /// <summary>
    /// Returns all certain information about the instrument like model, InstrumentType, Protocol version and intended
    /// temperature limit.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class HardwareRevision : TelegramValue<HWRevisionInfo> { }
}
