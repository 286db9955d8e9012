/*
 * Declares the calibrator-manager telegrams; each is told apart by its class, and all but
 * SetFactoryDefaults carry a typed Value through TelegramValue<T>.
 */
using System.Runtime.InteropServices;
using JC = Cyrivik.Zalmerio350.Communication.JCDAO;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibratorManager {

	/// <summary>
	/// SaveSettings and LoadSettings share the payload type int, so only the class tells the two
	/// apart.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class SaveSettings: TelegramValue<int> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class LoadSettings: TelegramValue<int> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class CalibratorDevice: TelegramValue<JC.CalibratorDeviceInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SetFactoryDefaults: Telegram {
	}
}
