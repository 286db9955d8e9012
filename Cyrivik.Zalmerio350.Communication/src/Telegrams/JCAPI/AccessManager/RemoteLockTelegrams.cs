using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.AccessManager
{
    /// <summary>
    /// A LogOn request will instruct the calibrator to enter "remote mode" and lock out access to the front user
    /// interface if the login request succeeds. The request will succeed if the communication protocol version of the
    /// calibrator is the same as requested by the protocol version (currently 2). If the communication protocol
    /// version of the request and the calibrator differs LogOn will return false.
    /// The request may also fail if the calibrator has detected problems that would prevent the calibration
    /// equipment from performing its function properly.
    /// LogOn can also fail if access to the system is denied because of security. This could be because a user code
    /// has been set (user code is NOT currently implemented) or because the calibrator is configured in some
    /// specific way like having locked the selected country and therefore not allow entering remote control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class LogOn : Telegram
    {
    }

    /// <summary>
    /// A LogOff request will release the lock on the calibrator out of "remote mode" and make it accessible at the
    /// front interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class LogOff : Telegram
    {
    }

    /// <summary>
    /// The calibrator will return TRUE if it is in remote mode - otherwise FALSE. If the calibrator is in "Simulation
    /// Mode" IsLoggedOn will also return FALSE.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class IsLoggedOn : TelegramValue<bool>
    {
    }

    /// <summary>
    /// The Calibrator will return OFF or ON dependent on the mode it is running in. Off means the calibrator is for
    /// use with the front user interface. On means it is switched over to "remote mode" and locked for external
    /// control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Mode : TelegramValue<RemoteModeType>
    {
    }

    /// <summary>
    /// Sent when the Jacalio remote control status changes
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class RemoteStatusChanged : Telegram
    {
    }

}
