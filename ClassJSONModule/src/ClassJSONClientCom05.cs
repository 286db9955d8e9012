/*
 * Declares only enums, which give the module's shared codes: flag bits, access level, data-type
 * and access codes, transport direction, device mode, signal kinds, instrument codes and an ASCII
 * switch. The register-list enums (PID parameters, access code and coding, device info, A/D
 * converter readings) mark each member with a TelegramLength attribute holding a length, a
 * CalibratorDataTypes value and an AccessModifiers value. No methods are declared, so the data
 * lives only in member values and those attribute arguments. Where members have no explicit value,
 * C# numbers them from the previous value plus one, so inserting, removing or reordering a member
 * renumbers every later member.
 */
using System;
using System.Runtime.InteropServices;

namespace ClassJSONModule
{    
    /// <summary>
    /// Generalisations for important data types
    /// </summary>
    [Flags]
    public enum BitMask
    {
        /// <summary>
        /// Because BitMask has the Flags attribute, value.HasFlag(BitMask.Empty) returns true for
        /// every value, so a test for "no bits set" has to compare with Empty instead.
        /// </summary>
        Empty = 0,
        /// <summary>
        /// BitOne through BitEight are single powers of two from 1 to 128, so they combine with |
        /// without overlap, e.g. BitOne | BitFour = 9.
        /// </summary>
        BitOne = 1,
        BitTwo = 2,
        BitThree = 4,
        BitFour = 8,
        BitFive = 16,
        BitSix = 32,
        BitSeven = 64,
        BitEight = 128,
        /// <summary>
        /// Bit15 is 0x000F = 15 = BitOne | BitTwo | BitThree | BitFour, so masking with it keeps
        /// the lowest four bits, e.g. 0x2B &amp; Bit15 = 0x0B; because 15 has its own name,
        /// ToString on 15 prints "Bit15" rather than the four bit names.
        /// </summary>
        Bit15 = 0x000F,
    }

    /// <summary>
    /// Developer access transmitter specifier
    /// </summary>
    public enum AccessSpecifier
    {
        /// <summary>
        /// eUserVersion is 0, so an AccessSpecifier field that is never assigned reads as
        /// eUserVersion.
        /// </summary>
        eUserVersion = 0,
        eDeveloperVersion = 1,
    }

    #region Access Coding Attributes

    /// <summary>
    /// Json flat type
    /// </summary>
    [ComVisible(true)]
    public enum CalibratorDataTypes
    {
        /// <summary>
        /// ComVisible exposes this enum to COM clients as plain integers, so the explicit numbers
        /// are what they see; renumbering a member or reusing a value changes its meaning on the
        /// COM side. eNone is 0 and is the default.
        /// </summary>
        eNone = 0,
        eSByte = 1,
        eByte = 2,
        eShort = 3,
        eUShort = 4,
        eUInt = 5,
        eInt = 6,
        eFloat = 7,
        eDate = 8,
        eBitwise = 9,
        eAsciiString = 10,
        eBool=11,
        eDateTime = 12,
        eWord =13,
        eDouble = 14,
        /// <summary>
        /// eLong = 15 is the highest code; a new type added after it needs an explicit 16 so that
        /// existing codes stay as they are.
        /// </summary>
        eLong = 15
    }

    /// <summary>
    /// JSON access modifiers
    /// </summary>
    [ComVisible(true)]
    public enum AccessModifiers
    {
        /// <summary>
        /// eNone is 0, the default of an unassigned AccessModifiers value; this enum is also
        /// ComVisible, so the numbers are what COM clients see.
        /// </summary>
        eNone = 0,
        eReadOnly = 1,
        eWriteOnly = 2,
        /// <summary>
        /// Numerically eReadWrite = 3 equals eReadOnly | eWriteOnly (1 | 2), while eWriteOnBoth = 4
        /// is a separate bit, so (eWriteOnBoth &amp; eReadWrite) is 0.
        /// </summary>
        eReadWrite = 3,
        eWriteOnBoth = 4
    }
    #endregion

    #region Json flat items enums for IMND_readRegisters and INMD_writeRegisters

    /// <summary>
    /// Describes the PID parameters
    /// </summary>
    public enum JSONPIDParameters
    {
        /// <summary>
        /// Only ePID_calibrator_type is a string entry (length 30) and the only member in the file
        /// marked eWriteOnBoth; every other entry is a read-write float of length sizeof(float),
        /// which is 4. After ePrimAL = 1, implicit numbering gives six groups of eight in the order
        /// AL, TI, TD, K, RS, PA, PB, PC: Prim 1–8, Slave1 9–16, Slave2 17–24, FPSC 25–32, SFT
        /// 33–40, SFD 41–48, so eSlave2K = 17 + 3 = 20.
        /// </summary>
        [TelegramLength(30, CalibratorDataTypes.eAsciiString, AccessModifiers.eWriteOnBoth)]
        ePID_calibrator_type = 0,

        //Primary AL
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimAL = 1,

        //Primary TI
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimTI,

        //Primary TD
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimTD,

        //Primary K
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimK,

        //Primary RS
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimRS,

        //Primary PA
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimPA,

        //Primary PB
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimPB,

        //Primary PC
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        ePrimPC,

        //Slave1 AL
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1AL,

        //Slave1 TI
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1TI,

        //Slave1 TD
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1TD,

        //Slave1 K
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1K,

        //Slave1 RS
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1RS,

        //Slave1 PA
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1PA,

        //Slave1 PB
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1PB,

        //Slave1 PC
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave1PC,

        //Slave2 AL
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2AL,

        //Slave2 TI
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2TI,

        //Slave2 TD
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2TD,

        //Slave2 K
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2K,

        //Slave2 RS
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2RS,

        //Slave2 PA
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2PA,

        //Slave2 PB
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2PB,

        //Slave2 PC
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSlave2PC,

        //FPSC AL
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCAL,

        //FPSC TI
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCTI,

        //FPSC TD
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCTD,

        //FPSC K
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCK,

        //FPSC RS
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCRS,

        //FPSC PA
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCPA,

        //FPSC PB
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCPB,

        //FPSC PC
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eFPSCPC,

        //SFT AL
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTAL,

        //SFT TI
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTTI,

        //SFT TD
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTTD,

        //SFT K
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTK,

        //SFT RS
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTRS,

        //SFT PA
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTPA,

        //SFT PB
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTPB,

        //SFT PC
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFTPC,

        //SFD AL
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDAL,

        //SFD TI
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDTI,

        //SFD TD
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDTD,

        //SFD K
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDK,

        //SFD RS
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDRS,

        //SFD PA
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDPA,

        //SFD PB
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDPB,

        //SFD PC
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadWrite)]
        eSFDPC,
    };

    /// <summary>
    /// One member with explicit value 0, marked with length 1, type eInt and eReadWrite.
    /// </summary>
    public enum JSON_AccessCode
    {
        [TelegramLength(1, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eAccessCode = 0
    }

    /// <summary>
    /// Two read-write entries numbered implicitly: eMainsFreq = 0 (eInt, length 1) and eMainsCode =
    /// 1 (eAsciiString, length 4).
    /// </summary>
    public enum JSON_AccessCoding
    {
        [TelegramLength(1, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eMainsFreq = 0,

        /// <summary>
        /// eMainsCode gets 1 only because it follows eMainsFreq; swapping the two members would
        /// swap their values.
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eMainsCode
    };
    #endregion

    #region JSON flat types for INMD_readRegisters and INMD_writeRegisters

    /// <summary>
    /// JSON_CALIBDEVICEINFO
    /// </summary>
    public enum JSON_CALIBDEVICEINFO
    {
        /// <summary>
        /// Members are numbered implicitly from eSerialNo = 0 up to eIsSensorInputBoard = 25, and
        /// all 26 are eReadOnly; for example eModel = 5 and eHasStirrer = 10.
        /// </summary>
        [TelegramLength(13,CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSerialNo = 0,

        /// <summary>
        /// sizeof(float) evaluates to 4, the length recorded for each float version entry.
        /// </summary>
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eProtocolVersion,

        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eSwVersion,

        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eHwVersion,

        /// <summary>
        /// eModelID and eMainFreq are eInt entries of length 2, while JSON_AccessCoding.eMainsFreq
        /// is an eInt of length 1, so the length is set per entry and not derived from the type.
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eModelID,

        [TelegramLength(9, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eModel,

        [TelegramLength(1, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eModelVariant,
            
        [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eCBSwVersion,

         [TelegramLength(sizeof(float), CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eCBHwVersion,

        /// <summary>
        /// sizeof(bool) is 1 in C#, so each flag entry here records length 1.
        /// </summary>
        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eHasSilent,

        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eHasStirrer,

        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eHasFPSc,

        /// <summary>
        /// Temperature limits are 12-character ASCII values, each followed by a 3-character unit:
        /// factory min is 12 and 13, factory max 14 and 15, set min 16 and 17, and set max 18 and
        /// 19.
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eFactortyMinTemp,

        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eFactortyMinIUnit,

        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eFactortyMaxTemp,

        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eFactortyMaxIUnit,

        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSetMinTemp,

        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSetMinIUnit,

        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSetMaxTemp,

        [TelegramLength(3, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSetMaxIUnit,

        /// <summary>
        /// eMainFreq takes 20 and eMainsFreqOK 21 by implicit numbering.
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eMainFreq,

        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eMainsFreqOK,

        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eEnableRefInputBoard,

        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eEnableSensorInputBoard,

        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eIsRefInputBoard,

        /// <summary>
        /// eIsSensorInputBoard = 25 is the last value; a member appended after it gets 26 without
        /// shifting any existing one.
        /// </summary>
        [TelegramLength(sizeof(bool), CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eIsSensorInputBoard
    };

    /// <summary>
    /// JSON_CBADConvertorInfo
    /// </summary>
    public enum JSON_CBADConvertorInfo
    {
         /*AD Converter readings.*/
         /*RTD*/
        [TelegramLength(10,CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbRtdTemperature = 0,

        /// <summary>
        /// Numbering continues from eCbRtdTemperature = 0: RTD takes 0–5, XREF_1 6–7, TC1 8–12, TC2
        /// 13–17 and AMB 18–21. Text fields have length 10, A/D counts are eInt with length 8, and
        /// every member is eReadOnly.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbRtdTempUnit,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbRtdInputValue,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbRtdInputUnit,

        /// <summary>
        /// eCbRtdADC1 is declared before eCbRtdADC0, so it takes 4 and eCbRtdADC0 takes 5; the
        /// numeric order runs opposite to the digits in the names.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eCbRtdADC1,
            
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eCbRtdADC0,

        /*XREF_1*/
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eCbXRef1ADC1,
            
        /// <summary>
        /// eCbXRef1ADC0 = 7, after eCbXRef1ADC1 = 6, in the same reversed order as the RTD pair.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eCbXRef1ADC0,

        /*TC1*/
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC1Temperature,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC1TempUnit,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC1InputValue,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC1InputUnit,

        /// <summary>
        /// eCbTC1ADC = 12 is TC1's only A/D entry, against two for RTD.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eCbTC1ADC,

        /*TC2*/
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC2Temperature,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC2TempUnit,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC2InputValue,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbTC2InputUnit,

        /// <summary>
        /// eCbTC2ADC = 17 closes the TC2 group, whose four text entries are 13–16.
        /// </summary>
        [TelegramLength(8, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eCbTC2ADC,

        /*AMB*/
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbAmbTemperature,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbAmbTempUnit,

        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbAmbInputValue,

        /// <summary>
        /// eCbAmbInputUnit = 21 is the last value; the AMB group has four text entries (18–21) and
        /// no A/D entry.
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCbAmbInputUnit
    };
    #endregion

    /// <summary>
    /// Transport Mode
    /// </summary>
    public enum CommunicationType
    {
        /// <summary>
        /// eSend is 0, so an unassigned CommunicationType reads as eSend.
        /// </summary>
        eSend = 0,
        eReceive = 1
    };

    /// <summary>
    /// CLASS MODULE MODE
    /// </summary>
    public enum DeviceMode
    {
        /// <summary>
        /// eNone = 0 is the default DeviceMode; the modes that carry meaning take 1 to 3.
        /// </summary>
        eNone = 0,
        eLocal = 1,
        eRemote = 2,
        eRemoteLockout = 3
    };

    /// <summary>
    /// CLASS MODULE CONFIGURATION
    /// </summary>
    public enum ElecSigTypeEnum
    {
        /// <summary>
        /// Sensor kinds take 0–6 and actuator kinds 7–9; there is no "none" member, so an
        /// unassigned field reads as VoltageSensor.
        /// </summary>
        VoltageSensor = 0,
        CurrentSensor = 1,
        ResistanceSensor = 2,
        BridgeSensor = 3,
        LVDTSensor = 4,
        PotentiometricVoltageDividerSensor = 5,
        PulseSensor = 6,
        VoltageActuator = 7,
        CurrentActuator = 8,
        PulseActuator = 9
    };

    /// <summary>
    /// CLASS MODULE INSTRUMENT TYPES
    /// </summary>
    public enum InstrumentsType
    {
        /// <summary>
        /// Unknown = 0 is the default; all other codes are explicit and not sequential, so they
        /// can't be derived from declaration order.
        /// </summary>
        Unknown = 0,
        RTC_125__A = 4021,
        RTC_155__A = 4022,
        RTC_156__A = 4023,
        RTC_157__A = 4024,
        RTC_187__A = 4028,
        RTC_250__A = 4025,
        RTC_600__A = 4026,
        RTC_700__A = 4027,
        PTC_155__A = 5021,
        PTC_320__A = 5022,
        PTC_650__A = 5023,
        RTC_125__B = 4121,
        RTC_155__B = 4122,
        RTC_156__B = 4123,
        RTC_157__B = 4124,
        RTC_187__B = 4128,
        RTC_250__B = 4125,
        RTC_600__B = 4126,
        RTC_700__B = 4127,
        PTC_155__B = 5121,
        PTC_320__B = 5122,
        PTC_650__B = 5123,
        RTC_125__C = 4321,
        RTC_155__C = 4322,
        RTC_156__C = 4323,
        RTC_157__C = 4324,
        RTC_187__C = 4328,
        RTC_250__C = 4325,
        RTC_600__C = 4326,
        RTC_700__C = 4327,
        PTC_155__C = 5321,
        PTC_320__C = 5322,
        PTC_650__C = 5323,
        /// <summary>
        /// From here the members are grouped by model, with the A, B and C variants together;
        /// earlier members are grouped by letter, so declaration order does not follow numeric
        /// order.
        /// </summary>
        RTCt_159__A = 4050,
        RTCt_159__B = 4150,
        RTCt_159__C = 4350,
        RTCt_156__A = 4051,
        RTCt_156__B = 4151,
        RTCt_156__C = 4351,
        RTCt_168__A = 4052,
        RTCt_168__B = 4152,
        RTCt_168__C = 4352,
        RTCt_187__A = 4053,
        RTCt_187__B = 4153,
        RTCt_187__C = 4353,
        RTCt_250__A = 4054,
        RTCt_250__B = 4154,
        RTCt_250__C = 4354,
        RTCt_700__A = 4055,
        RTCt_700__B = 4155,
        RTCt_700__C = 4355,
        PTCt_125__A = 5055,
        PTCt_125__B = 5155,
        PTCt_125__C = 5355,
        PTCt_155__A = 5051,
        PTCt_155__B = 5151,
        PTCt_155__C = 5351,
        PTCt_350__A = 5052,
        PTCt_350__B = 5152,
        PTCt_350__C = 5352,
        PTCt_425__A = 5053,
        PTCt_425__B = 5153,
        PTCt_425__C = 5353,
        PTCt_660__A = 5054,
        PTCt_660__B = 5154,
        /// <summary>
        /// PTCt_660__C = 5354 is the last member; a member added after it without a value would get
        /// 5355, which is already PTCt_125__C. Each new member therefore needs an explicit value
        /// that is not yet used.
        /// </summary>
        PTCt_660__C = 5354

    };

    /// <summary>
    /// Decimal-to-ASCII translation
    /// </summary>
    public enum AsciiMode
    {
        /// <summary>
        /// eAsciiOn is 0 and the default, while eAsciiOff is 1, so a check such as (int)mode != 0
        /// picks out eAsciiOff, not eAsciiOn.
        /// </summary>
        eAsciiOn = 0,
        eAsciiOff = 1
    };
}
