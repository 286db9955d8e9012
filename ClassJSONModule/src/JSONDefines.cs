/*
 * Declares a keyed command table and several positional field layouts as enums, each member
 * carrying a TelegramLength attribute. JSON_COMMANDS gives each command a key string, a data type,
 * an access mode and, in most entries, a ushort value. The smaller enums have no key string, so a
 * member's identity comes only from its position. Attributes on enum members can only be read back
 * through reflection on the member, so the member order and the attribute arguments are the data
 * that other code works from. Nothing here holds state or runs logic.
 */
using System;

/// Calibrator JSON structures used for parsing. 
/// Note: The order must match the enum defines.

namespace ClassJSONModule
{
    /// <summary>
    /// List of all JSON definitions used by the calibrator. Length obtained from parsing JSON reply.
    /// </summary>
    public enum JSON_COMMANDS : int    // This uses the TelegramLength Attribute
    {
        /// <summary>
        /// No member has an explicit value, so each takes its declaration index starting at 0, and
        /// the trailing numbers record those indices. Inserting or removing a member shifts every
        /// later value and leaves those numbers stale. The ushort argument 4 here equals the member
        /// count of JSON_IDN.
        /// </summary>
        [TelegramLength((ushort)4, "*IDN", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] Identify,                  // 0
        /// <summary>
        /// Entries like this pass the ushort first. Others, such as LogOn below, use the form that
        /// takes only key, type and access, so their attribute is built without that number.
        /// </summary>
        [TelegramLength((ushort)22, "CalibratorDevice", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] CalibratorInfo,  // 1
        /// <summary>
        /// LogOn, LogOff and Save all use the key-only form and are marked eReadOnly.
        /// </summary>
        [TelegramLength("LogOn", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] LogOn,                                 // 2
        [TelegramLength("LogOff", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] LogOff,                               // 3
        [TelegramLength("Save", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] Save,                                   // 4
        /// <summary>
        /// GetMode and SetMode share the key "Mode". Only the member and its access modifier
        /// (eReadOnly versus eWriteOnly) tell reading from writing apart, so a lookup by key string
        /// alone finds two members and must choose between them.
        /// </summary>
        [TelegramLength("Mode", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetMode,                                // 5
        [TelegramLength((ushort)1, "Mode", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] SetMode,                    // 6
        /// <summary>
        /// One of the entries typed eBool rather than eAsciiString.
        /// </summary>
        [TelegramLength((ushort)1, "IsLoggedOn", CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)] IsLoggedOn,                                                   // 7
        [TelegramLength((ushort)67, "LiveSensors", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] LiveSensors,                                              // 8
        /// <summary>
        /// 101 is the largest ushort value in the table, with LiveSensors' 67 next.
        /// </summary>
        [TelegramLength((ushort)101, "InternData", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] InternalReadings,                                             // 9
        /// <summary>
        /// GetSerialNumber carries 1, while its write counterpart SetSerialNumber omits the value
        /// entirely.
        /// </summary>
        [TelegramLength((ushort)1, "SerialNumber", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetSerialNumber,                                          // 10
        [TelegramLength("SerialNumber", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] SetSerialNumber,                                                      // 11
        /// <summary>
        /// From here on, many read/write pairs repeat the same value on both sides, as with 2 for
        /// SetTemperature.
        /// </summary>
        [TelegramLength((ushort)2, "SetTemperature", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetSetTemp,                                               // 12
        [TelegramLength((ushort)2, "SetTemperature", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteSetTemp,                                           // 13
        [TelegramLength((ushort)1, "Unit", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetTempUnit,                                                       // 14
        [TelegramLength("Unit", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteTempUnit,                                                               // 15
        [TelegramLength((ushort)4, "UserMinMaxSetTemperature", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetUserMinMaxTemp,                              // 16
        [TelegramLength((ushort)4, "UserMinMaxSetTemperature", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteUserMinMaxTemp,                          // 17
        [TelegramLength((ushort)3, "SlopeRate", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetSlopeRate,                                                 // 18
        [TelegramLength((ushort)3, "SlopeRate", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteSlopeRate,                                             // 19
        [TelegramLength((ushort)4, "StabilitySetup", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetStabilitySetup,                                       // 20
        [TelegramLength((ushort)4, "StabilitySetup", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteStabilitySetup,                                   // 21
        /// <summary>
        /// The Sib port pairs are all eReadWrite, and the Get side carries 1 while the Write side
        /// differs (4, 7, 5, 7, 7). The value therefore cannot be assumed equal across a pair
        /// sharing a key.
        /// </summary>
        [TelegramLength((ushort)1, "SibPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSibPort,                                                           // 22
        [TelegramLength((ushort)4, "SibPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteSibPort,                                                         // 23
        [TelegramLength((ushort)1, "SibTCPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSibTCPort,                                                       // 24
        [TelegramLength((ushort)7, "SibTCPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteSibTCPort,                                                     // 25
        [TelegramLength((ushort)1, "SibRTDPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSibRTDPort,                                                      // 26
        [TelegramLength((ushort)5, "SibRTDPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteSibRTDPort,                                                    // 27
        [TelegramLength((ushort)1, "SibVoltagePort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSibVoltPort,                                                 // 28
        [TelegramLength((ushort)7, "SibVoltagePort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteSibVoltPort,                                               // 29
        [TelegramLength((ushort)1, "SibCurrentPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSibCurrentPort,                                              // 30
        [TelegramLength((ushort)7, "SibCurrentPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteSibCurrentPort,                                            // 31
        /// <summary>
        /// UseExternalReferenceSensor is typed eBool on both sides and carries 1 on each.
        /// </summary>
        [TelegramLength((ushort)1, "UseExternalReferenceSensor", CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)] GetUseExternalRef,                                                // 32
        [TelegramLength((ushort)1, "UseExternalReferenceSensor", CalibratorDataTypes.eBool, AccessModifiers.eWriteOnly)] WriteUseExternalRef,                                            // 33
        /// <summary>
        /// The read side omits the value and the write side carries 1. The same shape recurs for
        /// Volume, SilentMode, the calibration dates and DateAndTime.
        /// </summary>
        [TelegramLength("StirrerSpeed", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetStirrer,                                                                   // 34
        [TelegramLength((ushort)1, "StirrerSpeed", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteStirrer,                                             // 35
        [TelegramLength("Volume", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetVolume,                                                           // 36
        /// <summary>
        /// WriteVolume is typed eInt while GetVolume is eAsciiString, so the data type can also
        /// differ between the two entries for one key.
        /// </summary>
        [TelegramLength((ushort)1, "Volume", CalibratorDataTypes.eInt, AccessModifiers.eWriteOnly)] WriteVolume,                                             // 37
        /// <summary>
        /// WriteTone has no read counterpart in this table.
        /// </summary>
        [TelegramLength((ushort)1, "Tone", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteTone,                                     // 38
        [TelegramLength("SilentMode", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetSilentMode,                                                    // 39
        [TelegramLength((ushort)1, "SilentMode", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteSilentMode,                                             // 40
        [TelegramLength((ushort)1, "EnableSetFollowsXREF", CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)] GetEnableSFT,                          // 41
        [TelegramLength((ushort)1, "EnableSetFollowsXREF", CalibratorDataTypes.eBool, AccessModifiers.eWriteOnly)] WriteEnableSFT,               // 42
        /// <summary>
        /// The XDIFF pair carries 1 only on the read side, unlike the XREF pair just above, which
        /// carries 1 on both.
        /// </summary>
        [TelegramLength((ushort)1, "EnableSetFollowsXDIFF", CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)] GetEnableXDiff,            // 43
        [TelegramLength("EnableSetFollowsXDIFF", CalibratorDataTypes.eBool, AccessModifiers.eWriteOnly)] WriteEnableXDiff,                                    // 44
        /// <summary>
        /// Both SensorConvertToTemperature entries are eBool with 4, and both are eReadWrite even
        /// though their names split into Get and Write.
        /// </summary>
        [TelegramLength((ushort)4, "SensorConvertToTemperature", CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)] GetSIBCnvrtToTemp,                                           // 45
        [TelegramLength((ushort)4, "SensorConvertToTemperature", CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)] WriteSibCnvrtToTemp,                                       // 46
        [TelegramLength((ushort)1, "XRefConvertToTemperature", CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)] GetXRefCnvrtToTemp,                                               // 47
        [TelegramLength((ushort)1, "XRefConvertToTemperature", CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)] WriteXRefCnvrtToTemp,                                          // 48
        /// <summary>
        /// RibXREFPort and RibXDIFFPort have only a Get member here.
        /// </summary>
        [TelegramLength((ushort)26, "RibXREFPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetRibXREFPort,                          // 49
        [TelegramLength((ushort)11, "RibXDIFFPort", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetRibXDIFFPort,                        // 50
        /// <summary>
        /// The PidParms write entry sits at 55, after the network and USB entries, not next to this
        /// one. Table position is therefore no reliable way to find a member's counterpart.
        /// </summary>
        [TelegramLength((ushort)48, "PidParms", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetPIDParms,                              // 51
        /// <summary>
        /// NetworkConfig carries 2 on the read side and 5 on the write side.
        /// </summary>
        [TelegramLength((ushort)2, "NetworkConfig", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetNetWork,                         // 52
        [TelegramLength((ushort)5, "NetworkConfig", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteNetWork,                       // 53
        [TelegramLength((ushort)6, "USBHostStatus", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetUSBStatus,                              // 54
        [TelegramLength("PidParms", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WritePIDParms,                       // 55
        /// <summary>
        /// RegulatorStatus shares the value 48 with GetPIDParms.
        /// </summary>
        [TelegramLength((ushort)48, "RegulatorStatus", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetRegulatorStatus,      // 56
        /// <summary>
        /// The three AD converter info entries have only a Get member, each marked eReadWrite, with
        /// 22, 33 and 16 respectively.
        /// </summary>
        [TelegramLength((ushort)22, "CBADConverterInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetCBADConvertInfo,              // 57
        [TelegramLength((ushort)33, "SIBADConverterInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSibADConvertInfo,             // 58
        [TelegramLength((ushort)16, "RIBADConverterInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetRibADConvertInfo,             // 59
        /// <summary>
        /// Each of the three calibration date keys (device, Rib, Sib) follows the
        /// read-without-value, write-with-1 shape.
        /// </summary>
        [TelegramLength("CalibrationDate", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetCalibrationDate,                // 60
        [TelegramLength((ushort)1, "CalibrationDate", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteCalibrationDate,                  // 61
        [TelegramLength("RibCalibrationDate", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetRibCalibrationDate,           // 62
        [TelegramLength((ushort)1, "RibCalibrationDate", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteRibCalibrationDate,             // 63
        [TelegramLength("SibCalibrationDate", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetSibCalibrationDate,             // 64
        [TelegramLength((ushort)1, "SibCalibrationDate", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteSibCalibrationDate,                 // 65
        /// <summary>
        /// The PortCb pairs carry 4 on both sides and are all eReadWrite.
        /// </summary>
        [TelegramLength((ushort)4, "PortCbIREFInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetPortCbIREFInfo,                  // 66
        [TelegramLength((ushort)4, "PortCbIREFInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WritePortCbIREFInfo,                // 67
        [TelegramLength((ushort)4, "PortCbTC1Info", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetPortCbTC1Info,                    // 68
        [TelegramLength((ushort)4, "PortCbTC1Info", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WritePortCbTC1Info,                  // 69
        [TelegramLength((ushort)4, "PortCbTC2Info", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetPortCbTC2Info,                    // 70
        [TelegramLength((ushort)4, "PortCbTC2Info", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WritePortCbTC2Info,                  // 71
        /// <summary>
        /// The three status info entries below have only a Get member, each with 4.
        /// </summary>
        [TelegramLength((ushort)4, "SensorCBStatusInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSensorCBStatusInfo,              // 72
        [TelegramLength((ushort)4, "SensorTC1StatusInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSensorTC1StatusInfo,            // 73
        [TelegramLength((ushort)4, "SensorTC2StatusInfo", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSensorTC2StatusInfo,            // 74
        /// <summary>
        /// This member's value is 75, well after WriteUserMinMaxTemp at 17, so table order says
        /// nothing about send order. The sequence the trailing note asks for has to be kept by
        /// whatever issues the commands.
        /// </summary>
        [TelegramLength((ushort)2, "FactoryMinMaxSetTemperature", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] ReadFactoryMinMaxTemperature, // 75 Must be sent before WriteUserMinMax 
        /// <summary>
        /// FactoryDefaults uses the key "Factory", is eWriteOnly, and has no value.
        /// </summary>
        [TelegramLength("Factory", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] FactoryDefaults,                                              // 76
        /// <summary>
        /// DisplayResolution carries 5 on both sides.
        /// </summary>
        [TelegramLength((ushort)5, "DisplayResolution", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetResolution,                                               // 77
        [TelegramLength((ushort)5, "DisplayResolution", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteResolution,                                            // 78
        /// <summary>
        /// The probe pairs carry 42 for XREF and 35 for XDIFF, the same on both sides of each pair.
        /// </summary>
        [TelegramLength((ushort)42, "RibXREFPortProbe", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetRibXREFPortProbe,                  // 79
        [TelegramLength((ushort)42, "RibXREFPortProbe", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteRibXREFPortProbe,                // 80
        [TelegramLength((ushort)35, "RibXDIFFPortProbe", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetRibXDIFFPortProbe,                // 81
        [TelegramLength((ushort)35, "RibXDIFFPortProbe", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] WriteRibXDIFFPortProbe,              // 82
        /// <summary>
        /// The SensorAdjustmentParams pair is named Get and Set rather than Get and Write, and both
        /// sides are eReadWrite with 35.
        /// </summary>
        [TelegramLength((ushort)35, "SensorAdjustmentParams", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] GetSensorAdjCoefs,             // 83
        [TelegramLength((ushort)35, "SensorAdjustmentParams", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] SetSensorAdjCoefs,             // 84
        /// <summary>
        /// MainsFrequency, SensorProtection, OptionsCode and CountryCode are all typed eInt,
        /// omitting the value on read and carrying 2 on write.
        /// </summary>
        [TelegramLength("MainsFrequency", CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] GetMainsFreq,                   // 85
        [TelegramLength((ushort)2, "MainsFrequency", CalibratorDataTypes.eInt, AccessModifiers.eWriteOnly)] WriteMainsFreq,       // 86
        [TelegramLength("SensorProtection", CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] GetSensorProtection, // 87
        [TelegramLength((ushort)2, "SensorProtection", CalibratorDataTypes.eInt, AccessModifiers.eWriteOnly)] WriteSensorProtection, // 88
        [TelegramLength("OptionsCode", CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] GetOptionsCode, // 89
        [TelegramLength((ushort)2, "OptionsCode", CalibratorDataTypes.eInt, AccessModifiers.eWriteOnly)] WriteOptionsCode, // 90
        [TelegramLength("CountryCode", CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] GetCountryCode,        // 91
        [TelegramLength((ushort)2, "CountryCode", CalibratorDataTypes.eInt, AccessModifiers.eWriteOnly)] WriteCountryCode, // 92
        /// <summary>
        /// Each work order entry has its own key instead of sharing one between read and write.
        /// Most are eReadOnly and omit the value.
        /// </summary>
        [TelegramLength("ListWorkOrders", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetWorkOrderList, // 93
        [TelegramLength("WorkOrderResult", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetWorkOrderResult, // 94
        /// <summary>
        /// AddWorkOrder uses the key "WorkOrder", is typed eInt and eWriteOnly, and carries 2.
        /// </summary>
        [TelegramLength((ushort)2, "WorkOrder", CalibratorDataTypes.eInt, AccessModifiers.eWriteOnly)] AddWorkOrder, // 95
        [TelegramLength("DeleteWorkOrder", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] DeleteSingleWO, // 96
        /// <summary>
        /// The value 2 here equals the member count of JSON_DeleteWOResult.
        /// </summary>
        [TelegramLength((ushort)2, "DeleteWorkOrderResult", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] DeleteWOResult, // 97
        [TelegramLength("DeleteAllWorkOrderResult", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] DeleteAllWOResults, // 98
        [TelegramLength("DateAndTime", CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] GetCalibratorClock, // 99
        /// <summary>
        /// As the last member at 100, appending new commands after it leaves every existing value
        /// and trailing index unchanged.
        /// </summary>
        [TelegramLength((ushort)1, "DateAndTime", CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnly)] WriteCalibratorClock // 100
    }

    /// <summary>
    /// Four positional fields with implicit values 0 to 3. There is no key string, so casting an
    /// index to this enum is the only link between a position and its member.
    /// </summary>
    public enum JSON_IDN : int
    {
        /// <summary>
        /// eModel carries 9 and eSerialNo 13, the same as the identically named members of
        /// JSON_IDENTIFY.
        /// </summary>
        [TelegramLength((ushort)9, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eModel,
        [TelegramLength((ushort)13, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eSerialNo,
        /// <summary>
        /// The two version fields each carry 5.
        /// </summary>
        [TelegramLength((ushort)5, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eMBVersion,
        [TelegramLength((ushort)5, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eCBVersion,
    }

    /// <summary>
    /// Two positional fields at 0 and 1, both eReadWrite with 1.
    /// </summary>
    public enum JSON_DeleteWOResult : int
    {
        [TelegramLength((ushort)1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] eWOGuid,
        [TelegramLength((ushort)1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)] eResultGuid
    }

    /// <summary>
    /// Nine positional fields at 0 to 8, mixing eAsciiString and eInt. eModel and eSerialNo sit at
    /// indices 2 and 3 here but at 0 and 1 in JSON_IDN, so an index from one enum cannot be reused
    /// in the other.
    /// </summary>
    public enum JSON_IDENTIFY : int
    {
        /// <summary>
        /// Index 0, eAsciiString with 2.
        /// </summary>
        [TelegramLength((ushort)2, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eNo1,
        [TelegramLength((ushort)5, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eMaker,
        [TelegramLength((ushort)9, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eModel,
        [TelegramLength((ushort)13, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eSerialNo,
        [TelegramLength((ushort)5, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eFirmware,
        /// <summary>
        /// From eModelID on, the remaining fields are typed eInt rather than eAsciiString.
        /// </summary>
        [TelegramLength((ushort)5, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] eModelID,
        /// <summary>
        /// The three revision fields each carry 2.
        /// </summary>
        [TelegramLength((ushort)2, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] eCBRev,
        [TelegramLength((ushort)2, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] eRefRev,
        [TelegramLength((ushort)2, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)] eDispRev
    }
    /// <summary>
    /// Four fields at 0 to 3, each eAsciiString, eReadOnly and 10, alternating a value field and a
    /// unit field for the minimum and then the maximum.
    /// </summary>
    public enum JSON_FactoryMinMaxTemp : int 
    {
        /// <summary>
        /// Index 0, paired with the unit at index 1.
        /// </summary>
        [TelegramLength((ushort)10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eMin_TempValue,
        [TelegramLength((ushort)10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eMin_TempUnit,
        /// <summary>
        /// Index 2, paired with the unit at index 3.
        /// </summary>
        [TelegramLength((ushort)10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eMax_TempValue,
        [TelegramLength((ushort)10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)] eMax_TempUnit
    }

    /// <summary>
    /// ConvertToTemperature result from calibrator after a request. 
    /// </summary>
    public enum JSON_ConvertToTemp : int
    {
        /// <summary>
        /// The only eByte field in the file and the only eReadWrite one in this enum. The two
        /// following fields are eBool and eReadOnly.
        /// </summary>
        [TelegramLength((ushort)1, CalibratorDataTypes.eByte, AccessModifiers.eReadWrite)] eSibPortSelect,
        /// <summary>
        /// Indices 1 and 2 hold the two eBool flags, each with 1.
        /// </summary>
        [TelegramLength((ushort)1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)] eSibCvrtTemp1,
        [TelegramLength((ushort)1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)] eSibCvrtTemp2,
    }
}
