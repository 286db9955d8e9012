/*
 * Declares the sensor-manager telegrams as classes with no members of their own: the class names
 * the message, and the generic base fixes the type of Value. JalmeTro dispatches incoming events
 * by exact runtime type and asserts the reply type in debug builds. Two classes with the same
 * payload, such as the eight that carry JC.InputAdjustmentInfo, are therefore still different
 * messages. The three classes that derive from Telegram directly carry no Value. Four classes are
 * marked TelegramRestricted(true), and the shown code only stores that flag.
 * Telegram.GetInheritedTypes finds every class here, since each derives from Telegram.
 */
using System.Runtime.InteropServices;
using JC = Cyrivik.Zalmerio350.Communication.JCDAO;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.SensorManager {

	/// <summary>
	/// ClassInterfaceType.None, used on every class in this file, stops COM interop from generating
	/// a class interface, so COM clients reach these objects only through interfaces the classes
	/// implement. As with every class here, the parameterless constructor meets the new()
	/// constraint of JalmeTro.SubmitGetRequestTelegram&lt;T&gt;. LiveSensors carries a
	/// JC.LogicalSensorsInfo as its Value.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class LiveSensors: TelegramValue<JC.LogicalSensorsInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class NumberOfSetDecimals: TelegramValue<int> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class NumberOfReadDecimals: TelegramValue<int> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class NumberOfTrueDecimals: TelegramValue<int> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class NumberOfSensorDecimals: TelegramValue<int> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SensorConvertToTemperature: TelegramValue<bool> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class XRefConvertToTemperature: TelegramValue<bool> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SETTemperature: TelegramValue<JC.Temperature> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibVoltagePortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibCurrentPortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibTCPortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibCJCPortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibRTD400PortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibRTD4000PortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class RibXRefPortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	[TelegramRestricted(true)]
	public class RibXDiffPortAdjustment: TelegramValue<JC.InputAdjustmentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibVoltagePort: TelegramValue<JC.PortSibVoltageInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibCurrentPort: TelegramValue<JC.PortSibCurrentInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibTCPort: TelegramValue<JC.PortSibTCInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibRTDPort: TelegramValue<JC.PortSibRTDInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class RibXREFPort: TelegramValue<JC.PortRibXREFInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class RibXREFPortChanged: Telegram {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	[TelegramRestricted(true)]
	public class RibXDIFFPort: TelegramValue<JC.PortRibXDIFFInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	[TelegramRestricted(true)]
	public class RibXDIFFPortChanged: Telegram {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class CbIREFPort: TelegramValue<JC.PortCbIREFInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class CbTC1Port: TelegramValue<JC.PortCbTC1Info> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class CbTC2Port: TelegramValue<JC.PortCbTC2Info> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class UseExternalReferenceSensor: TelegramValue<bool> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class EnableSetFollowsXREF: TelegramValue<bool> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	[TelegramRestricted(true)]
	public class EnableSetFollowsXDIFF: TelegramValue<bool> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class StabilitySetup: TelegramValue<JC.StabilitySetupInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SensorTC1Status: TelegramValue<JC.SensorTC1StatusInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SensorTC2Status: TelegramValue<JC.SensorTC2StatusInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SensorCBStatus: TelegramValue<JC.SensorCBStatusInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SensorCJAmbientStatus: TelegramValue<JC.SensorCJAmbientStatusInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class RegulatorRawData: TelegramValue<JC.RegulatorRawDataInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class CBADConverter: TelegramValue<JC.CBADConverterInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SIBADConverter: TelegramValue<JC.SIBADConverterInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class RIBADConverter: TelegramValue<JC.RIBADConverterInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class UserMinMaxSetTemperature: TelegramValue<JC.MinMaxTemperatureInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class FactoryMinMaxSetTemperature: TelegramValue<JC.MinMaxTemperatureInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SETTemperatureChanged: Telegram {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SUTSensorList: TelegramValue<JC.Sensor[]> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class Triac: TelegramValue<JC.TriacInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class TemperatureControl: TelegramValue<JC.TemperatureControlInfo> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SensorVisible: TelegramValue<bool> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SensorUnderTest: TelegramValue<string> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class SibPort: TelegramValue<JC.SensorType> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class StartServiceDataCollection: TelegramValue<JC.ServiceCollectionTypes[]> {
	}

	//----------------------------------------------------------------

	[ClassInterface(ClassInterfaceType.None)]
	public class StopServiceDataCollection: TelegramValue<JC.ServiceCollectionTypes[]> {
	}
}
