using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager
{
    /// <summary>
    /// Returns the current mode of the calibrator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibratorMode : TelegramValue<CalibratorStateInfo>
    {
    }
}
