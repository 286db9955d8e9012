/*
 * Declares the records and the single interface through which this program talks to an instrument
 * implementation across a RemObjects Hydra boundary. Each struct is a flat set of public fields.
 * Each interface method either returns such a record by value, takes one by value, or fills one
 * passed by ref. Field order and types matter once these structs are marshaled, so the other side
 * of the boundary must declare them identically. String fields cross as pointers to
 * null-terminated text: UTF-16 everywhere except TTedsData, which uses single-byte text. Nothing
 * here has behavior; all of it lives in whatever implements IZalmerioInterface.
 */
namespace Cyrivik.Zalmerio350.Communication {
  using System;
  using RemObjects.Hydra;
  using RemObjects.Hydra.CrossPlatform;

  
  /// <summary>
  /// ReadFpscFactors_114 fills it through a ref argument and WriteFpscFactors_115 takes it by
  /// value, so a write always carries all four factors; a default-initialized struct sends zeros
  /// for any factor the caller did not set.
  /// </summary>
  public struct TFPSCfactors {
    
    public System.Double Factor1;
    
    public System.Double Factor2;
    
    public System.Double Factor3;
    
    public System.Double Factor4;
  }
  
  /// <summary>
  /// ID and SerialNo are marshaled as LPWStr pointers, so a null string crosses as a null pointer
  /// rather than as empty text.
  /// </summary>
  public struct TWorkOrderInfo {
    
    public System.Int32 DutType;
    
    public System.Int32 OutputUnit;
    
    public System.Int32 DevCount;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String ID;
    
    public System.Int32 DevType;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String SerialNo;
    
    public System.Int32 Channel;
    
    public System.Int32 Wires;
    
    public System.Double Tolerance1;
  }
  
  /// <summary>
  /// WriteCountry_96 takes both fields, while ReadCountry_95 returns only a UInt32 of the same type
  /// as Language.
  /// </summary>
  public struct TLanguage {
    
    public System.UInt32 Language;
    
    public System.UInt16 LangCode;
  }
  
  /// <summary>
  /// ReadXRefValues_300 returns it by value, so the caller gets a copy and no success flag.
  /// </summary>
  public struct TXREFReadings {
    
    public System.Double SFT_Temp;
    
    public System.Double SFT_Ohm;
    
    public System.Double XDiffValue;
    
    public System.Double XDiffInput;
  }
  
  /// <summary>
  /// A one-byte selector precedes three Doubles, so under the default sequential layout padding
  /// sits between CJ_Coef_Select and CJ_CoefA that the native declaration must match.
  /// </summary>
  public struct TCJ_Coef {
    
    public System.Byte CJ_Coef_Select;
    
    public System.Double CJ_CoefA;
    
    public System.Double CJ_CoefB;
    
    public System.Double CJ_CoefC;
  }
  
  /// <summary>
  /// Sixteen Doubles with no padding (128 bytes): the Meas_ and Output_ groups each hold a Min/Max
  /// range and A, B, C coefficients, then come DutMin/DutMax and FactCorrTemp with its own A, B, C.
  /// </summary>
  public struct TCalCorrectionCoef {
    
    public System.Double Meas_Min;
    
    public System.Double Meas_Max;
    
    public System.Double Meas_NomConvCoefA;
    
    public System.Double Meas_NomConvCoefB;
    
    public System.Double Meas_NomConvCoefC;
    
    public System.Double Output_Min;
    
    public System.Double Output_Max;
    
    public System.Double Output_NomConvCoefA;
    
    public System.Double Output_NomConvCoefB;
    
    public System.Double Output_NomConvCoefC;
    
    public System.Double DutMin;
    
    public System.Double DutMax;
    
    public System.Double FactCorrTemp;
    
    public System.Double FactCorrCoefA;
    
    public System.Double FactCorrCoefB;
    
    public System.Double FactCorrCoefC;
  }
  
  /// <summary>
  /// Each channel pairs Double temperature and scaled value fields with Int64 converter fields,
  /// some split into On/Off pairs. ReadSIB_ADConverterValues_105 fills it through a ref argument.
  /// </summary>
  public struct TSIB_ADConvData {
    
    public System.Double Rtd_Temperature;
    
    public System.Double Rtd_ScaledValue;
    
    public System.Int64 Rtd_ConverterOn;
    
    public System.Int64 Rtd_ConverterOff;
    
    public System.Int64 Rtd_RefConverterOn;
    
    public System.Int64 Rtd_RefConverterOff;
    
    public System.Double TC_Temperature;
    
    public System.Double TC_ScaledValue;
    
    public System.Int64 TC_Converter;
    
    public System.Double Volt_Temperature;
    
    public System.Double Volt_ScaledValue;
    
    public System.Int64 Volt_Converter;
    
    public System.Double Cur_Temperature;
    
    public System.Double Cur_ScaledValue;
    
    public System.Int64 Cur_Converter;
    
    public System.Double CJ_Temperature;
    
    public System.Double CJ_ScaledValue;
    
    public System.Int64 CJ_ConverterOn;
    
    public System.Int64 CJ_ConverterOff;
  }
  
  /// <summary>
  /// Holds three TCalDate values inline, not references, so one GetCalibrationDates_10 call fills
  /// all three in the caller's struct.
  /// </summary>
  public struct TAllCaldates {
    
    public TCalDate Caldate;
    
    public TCalDate Ribdate;
    
    public TCalDate Sibdate;
  }
  
  /// <summary>
  /// ReadCalibCoef picks a set with a Byte argument, while WriteCalibCoef takes the whole struct,
  /// so the selector for a write travels in CoefSelect.
  /// </summary>
  public struct TCalCoef {
    
    public System.Byte CoefSelect;
    
    public System.Double CoefR0;
    
    public System.Double CoefA;
    
    public System.Double CoefB;
    
    public System.Double CoefC;
    
    public System.Double TC1A;
    
    public System.Double TC1B;
    
    public System.Double TC1C;
    
    public System.Double TC2A;
    
    public System.Double TC2B;
    
    public System.Double TC2C;
  }
  
  /// <summary>
  /// ConvrtToTemp is a Boolean field, which default struct marshaling sends as a 4-byte value.
  /// ReadSutConfiguration_54 and WriteSutConfiguration_55 use this struct.
  /// </summary>
  public struct TSutConfig {
    
    public System.Int32 InputTyp;
    
    public System.Boolean ConvrtToTemp;
    
    public System.Int32 Wires;
    
    public System.Int32 CJMode;
    
    public System.Double CJComp;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String InputName;
  }
  
  /// <summary>
  /// Logon_1 fills it through a ref argument; DeviceSerial and Calibrated arrive as UTF-16 string
  /// pointers.
  /// </summary>
  public struct TCalibInfo {
    
    public System.Boolean InfoValid;
    
    public System.Int32 CBVersion;
    
    public System.Int32 ProtocolVersion;
    
    public System.Int32 DeviceType;
    
    public System.Double FactoryMinTemp;
    
    public System.Double FactoryMaxTemp;
    
    public System.Double UserSetMinTemp;
    
    public System.Double UserSetMaxTemp;
    
    public System.Boolean HasFPSC;
    
    public System.Boolean HasSilentMode;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String DeviceSerial;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String Calibrated;
  }
  
  /// <summary>
  /// Used by ReadMinMaxTemp_17 and WriteMinMaxTemp_18, and passed by ref to FactoryDefaults, which
  /// can therefore write new limits back into the caller's copy.
  /// </summary>
  public struct TMinMaxTemperatures {
    
    public System.Double User_MinTemp;
    
    public System.Double User_MaxTemp;
  }
  
  /// <summary>
  /// The XRef fields carry On/Off converter pairs for two references, while Diff has one converter
  /// and one reference field. ReadRIB_ADConverterValues_106 fills it through a ref argument.
  /// </summary>
  public struct TRIB_ADConvData {
    
    public System.Double XRef_Temperature;
    
    public System.Double XRef_ScaledValue;
    
    public System.Int64 XRef_ConverterOn;
    
    public System.Int64 XRef_ConverterOff;
    
    public System.Int64 XRef1_RefConverterOn;
    
    public System.Int64 XRef1_RefConverterOff;
    
    public System.Int64 XRef2_RefConverterOn;
    
    public System.Int64 XRef2_RefConverterOff;
    
    public System.Double Diff_Temperature;
    
    public System.Double Diff_ScaledValue;
    
    public System.Int64 Diff_Converter;
    
    public System.Int64 Diff_RefConverter;
  }
  
  /// <summary>
  /// WriteFrequency_94 takes both fields; ReadFrequency_93 returns only a Byte, the same type as
  /// Frequency.
  /// </summary>
  public struct TFrequency {
    
    public System.Byte Frequency;
    
    public System.UInt16 FreqCode;
  }
  
  /// <summary>
  /// Four Boolean flags. ReadRefSensType_57 returns them by value and WriteRefSensType_57 sends
  /// them back together, so a change to one flag should start from a read.
  /// </summary>
  public struct TRefSensType {
    
    public System.Boolean UseExtReference;
    
    public System.Boolean SetFollowsTrue;
    
    public System.Boolean SetFollowsDiff;
    
    public System.Boolean CnvrtReftoTemp;
  }
  
  /// <summary>
  /// ReadPidParms chooses a set with a Byte argument; WritePidPars takes the whole struct, so
  /// PIDSelect carries the choice on a write.
  /// </summary>
  public struct TPidParms {
    
    public System.Byte PIDSelect;
    
    public System.Double AL;
    
    public System.Double TI;
    
    public System.Double TD;
    
    public System.Double K;
    
    public System.Double RS;
    
    public System.Double PA;
    
    public System.Double PB;
    
    public System.Double PC;
  }
  
  /// <summary>
  /// Hour, Minute, day and month are Bytes (0–255), but year is an Int32, so a four-digit year
  /// fits. ConvrtFromUtc, WriteCalibrationDate_12, ReadClockDate_38 and WriteClockDate_39 all use
  /// this layout.
  /// </summary>
  public struct TCalDate {
    
    public System.Byte Hour;
    
    public System.Byte Minute;
    
    public System.Byte day;
    
    public System.Byte month;
    
    public System.Int32 year;
    
    public System.Byte DateType;
  }
  
  /// <summary>
  /// Two Byte statuses and a Byte coefficient type precede Int32 and string fields, so layout
  /// padding applies here too. GetXRefXDiffStatus_60 fills it through a ref argument.
  /// </summary>
  public struct TStatusXRefXDiff {
    
    public System.Byte XRefStatus;
    
    public System.Byte XRefCoefType;
    
    public System.Byte XDiffStatus;
    
    public System.Int32 RefMaker;
    
    public System.Int32 XDifMakerId;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String RefSerialNo;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String XDifSerialNo;
  }
  
  /// <summary>
  /// ReadInput_3 returns one snapshot of all six values plus SwState by value.
  /// </summary>
  public struct TReadings {
    
    public System.Double SetValue;
    
    public System.Double SutValue;
    
    public System.Double SutInpuValue;
    
    public System.Double IRefValue;
    
    public System.Double XRefValue;
    
    public System.Double XDiffValue;
    
    public System.Boolean SwState;
  }
  
  /// <summary>
  /// All five fields are Doubles. CheckStability_116 fills them through a ref argument and also
  /// returns a Boolean.
  /// </summary>
  public struct TStabStatus {
    
    public System.Double ReadStable;
    
    public System.Double TrueStable;
    
    public System.Double SensorStable;
    
    public System.Double XDiffStable;
    
    public System.Double InterStabTime;
  }
  
  /// <summary>
  /// ReadSensorAdj_68 returns this struct, but WriteSensorAdj_69 takes loose arguments with the
  /// selector widened from Byte to Int32 instead of taking the struct.
  /// </summary>
  public struct TInputAdjustment {
    
    public System.Byte InputSelect;
    
    public System.Double A_Coef;
    
    public System.Double B_Coef;
  }
  
  /// <summary>
  /// ReadInternData_70 takes a Byte selector of the same type as IntDataSelect and returns the
  /// whole record.
  /// </summary>
  public struct TInternReadData {
    
    public System.Byte IntDataSelect;
    
    public System.Byte MeasureUnitType;
    
    public System.Double Input;
    
    public System.Double TempCelcius;
    
    public System.Double CJTempToInput;
  }
  
  /// <summary>
  /// Same pattern as TSIB_ADConvData, but with two TC channels and an ambient channel.
  /// ReadCB_ADConverterValues_104 fills it through a ref argument.
  /// </summary>
  public struct TCB_AdConvData {
    
    public System.Double Rtd_Temperature;
    
    public System.Double Rtd_ScaledValue;
    
    public System.Int64 Rtd_ConverterOn;
    
    public System.Int64 Rtd_ConverterOff;
    
    public System.Int64 Rtd_RefConverterOn;
    
    public System.Int64 Rtd_RefConverterOff;
    
    public System.Double TC1_Temperature;
    
    public System.Double TC1_ScaledValue;
    
    public System.Int64 TC1_Converter;
    
    public System.Double TC2_Temperature;
    
    public System.Double TC2_ScaledValue;
    
    public System.Int64 TC2_Converter;
    
    public System.Double Amb_Temperature;
    
    public System.Int64 Amb_Converter;
  }
  
  public struct TWOSummary {
    
    public System.Int32 WOCount;
  }
  
  /// <summary>
  /// ReadTempUnitRes_13 returns all five fields. SetTempUnit_14 changes only the unit, while
  /// WriteResolutions_15 sends every field at once.
  /// </summary>
  public struct TUnitResolution {
    
    public System.Int32 TempUnit;
    
    public System.Int32 SetDecimals;
    
    public System.Int32 ReadDecimals;
    
    public System.Int32 TrueDecimals;
    
    public System.Int32 DutDecimals;
  }
  
  /// <summary>
  /// Times are Int32 and tolerances are Double. ReadStabiliy_21 and WriteStability_22 exchange the
  /// whole set.
  /// </summary>
  public struct TStability {
    
    public System.Int32 IRef_Time;
    
    public System.Double IRef_Tol;
    
    public System.Int32 IRef_ExtTime;
    
    public System.Int32 XRef_Time;
    
    public System.Double XRef_Tol;
    
    public System.Int32 DUT_Time;
    
    public System.Double DUT_Tol;
    
    public System.Boolean Dut_Active;
  }
  
  /// <summary>
  /// ReadRegulators_30 chooses one regulator with a Byte argument and returns this record.
  /// TPIDDebugParms embeds it four times.
  /// </summary>
  public struct TRegulatorStatus {
    
    public System.Byte RegSelect;
    
    public System.Double RegVar_Set;
    
    public System.Double RegVar_Read;
    
    public System.Double RegVar_Error;
    
    public System.Double RegVar_U1;
    
    public System.Double RegVar_U2;
    
    public System.Double RegVar_I1;
    
    public System.Double RegVar_I2;
    
    public System.Double RegVar_OutPerc;
  }
  
  /// <summary>
  /// ReadCJ_52 and WriteCJ_53 exchange the mode together with both the manual and the automatic
  /// value.
  /// </summary>
  public struct TColdJunction {
    
    public System.Int32 CJMode;
    
    public System.Double CJValueMan;
    
    public System.Double CJValueAuto;
  }
  
  /// <summary>
  /// WriteSensorCode_98 takes both fields; ReadSensorCode_97 returns only a UInt32, the same type
  /// as Sensgroup.
  /// </summary>
  public struct TSensCode {
    
    public System.UInt32 Sensgroup;
    
    public System.UInt16 Code;
  }
  
  /// <summary>
  /// Four TRegulatorStatus records sit inline, so one ReadPIDDebugParms_31 call fills all of them.
  /// </summary>
  public struct TPIDDebugParms {
    
    public TRegulatorStatus Prim;
    
    public TRegulatorStatus TC1;
    
    public TRegulatorStatus TC2;
    
    public TRegulatorStatus FPSC;
  }
  
  /// <summary>
  /// ReadTempConversion_50 and WriteTempConversion_51 exchange this record; InputType crosses as a
  /// UTF-16 pointer.
  /// </summary>
  public struct TInputConversion {
    
    public System.Int32 IUnit;
    
    public System.Double InputMinTemp;
    
    public System.Double InputMaxTemp;
    
    public System.Double InputMinInput;
    
    public System.Double InputMaxInput;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
    public System.String InputType;
  }
  
  /// <summary>
  /// Unlike the other structs, its strings use LPStr, so text crosses as single-byte characters and
  /// characters outside the current code page may not survive. VersionLetter is a Char, which under
  /// the default Ansi character set for structs also marshals as one byte. ReadXRefCoef_62,
  /// WriteXRefCoef_63, ReadXDiffCoef_64, WriteXDiffCoef_65 and UpdateSysCalibData_301 all use this
  /// struct.
  /// </summary>
  public struct TTedsData {
    
    public System.Int32 ManufacturerId;
    
    public System.Int32 ModelNumber;
    
    public System.Char VersionLetter;
    
    public System.Int32 VersionNumber;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
    public System.String SerialNumberExtended;
    
    public System.Byte Template;
    
    public System.Byte CoefType;
    
    public System.Byte TempUnit;
    
    public System.Double Sens_MinTemp;
    
    public System.Double Sens_MaxTemp;
    
    public System.Double Sens_MinElecVal;
    
    public System.Double Sens_MaxElecVal;
    
    /// <summary>
    /// The date parts here are Int32, unlike the Byte day and month in TCalDate, so converting
    /// between the two narrows these values.
    /// </summary>
    public System.Int32 CalDate_day;
    
    public System.Int32 CalDate_month;
    
    public System.Int32 CalDate_year;
    
    public System.Int32 Sens_CalPeriod;
    
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
    public System.String Sens_CalInitials;
    
    public System.Double Sens_RespTime;
    
    public System.Int32 Sens_Location;
    
    public System.Int32 Sens_MeasID;
    
    public System.Double MaxExcitation;
    
    public System.Double Selfheating;
    
    public System.Double Excitation;
    
    public System.Byte Sens_ElecSigType;
    
    public System.Byte Sens_MapMeth;
    
    /// <summary>
    /// The ITS90_, CVD_, CJC_ and Correction_ coefficients are Single and keep about seven
    /// significant digits; for example, 1.23456789 stored here reads back as roughly 1.234568.
    /// </summary>
    public System.Single ITS90_RTPW;
    
    public System.Single ITS90_AHR;
    
    public System.Single ITS90_BHR;
    
    public System.Single ITS90_CHR;
    
    public System.Single ITS90_DHR;
    
    public System.Single ITS90_ALR;
    
    public System.Single ITS90_BLR;
    
    public System.Single ITS90_CLR;
    
    public System.Single ITS90_C2LR;
    
    public System.Single ITS90_C3LR;
    
    public System.Single ITS90_C4LR;
    
    public System.Single ITS90_C5LR;
    
    public System.Single ITS90_WHR;
    
    public System.Single CVD_R0;
    
    public System.Single CVD_A;
    
    public System.Single CVD_B;
    
    public System.Single CVD_C;
    
    public System.Byte Sens_CJ_ONOFF;
    
    public System.Single CJC_Cvd_R0;
    
    public System.Single CJC_Cvd_A;
    
    public System.Single CJC_Cvd_B;
    
    public System.Single CJC_Cvd_C;
    
    public System.Double TC_Res;
    
    public System.Single Correction_A;
    
    public System.Single Correction_B;
    
    public System.Single Correction_C;
  }
  
  
  /// <summary>
  /// The GUID identifies this interface when it is requested across the Hydra boundary. It derives
  /// from IHYCrossPlatformInterface, so methods are matched to the other side by declaration order.
  /// Reordering or inserting members changes which method the other side calls. It is also
  /// IDisposable, so holders release it through Dispose.
  /// </summary>
  [System.Runtime.InteropServices.GuidAttribute("CD14D934-FCD0-4C42-2122-7C234C7CA5B2")]
  public interface IZalmerioInterface : RemObjects.Hydra.CrossPlatform.IHYCrossPlatformInterface, IDisposable {
    
    System.Boolean Open();
    
    void Close();
    
    void Test();
    
    /// <summary>
    /// The conversion result can only come back through the ref argument, which the implementation
    /// may overwrite in place.
    /// </summary>
    void ConvrtFromUtc(ref TCalDate Wo_Date);
    
    /// <summary>
    /// The Boolean argument selects the direction, and the ref struct lets the call fill in device
    /// information.
    /// </summary>
    void Logon_1(System.Boolean On, ref TCalibInfo info);
    
    System.Int32 Remote_2(System.Boolean Change, System.Int32 NewMode);
    
    TReadings ReadInput_3();
    
    /// <summary>
    /// Returns a Double rather than a success flag; GetSetTemperature reads the current set value
    /// back separately.
    /// </summary>
    System.Double SetSetTemperature_4(System.Double NewSet);
    
    System.Double GetSetTemperature();
    
    System.Boolean GetCalibrationDates_10(ref TAllCaldates CalDates);
    
    System.Boolean WriteCalibrationDate_12(TCalDate CalDate);
    
    TUnitResolution ReadTempUnitRes_13();
    
    System.Boolean SetTempUnit_14(System.Int32 TempUnit);
    
    System.Boolean WriteResolutions_15(TUnitResolution Res);
    
    System.Boolean ReadMinMaxTemp_17(ref TMinMaxTemperatures MinMax);
    
    System.Boolean WriteMinMaxTemp_18(TMinMaxTemperatures MinMax);
    
    System.Double ReadSlopeRate_19();
    
    System.Boolean WriteSlopeRate_20(System.Double NewSlope);
    
    System.Boolean ReadStabiliy_21(ref TStability StabDef);
    
    System.Boolean WriteStability_22(TStability StabDef);
    
    TCalCoef ReadCalibCoef(System.Byte CoefType);
    
    System.Boolean WriteCalibCoef(TCalCoef Coef);
    
    /// <summary>
    /// Both work-order calls take a file path string instead of a TWorkOrderInfo, and report only
    /// success as a Boolean.
    /// </summary>
    System.Boolean GetReadWorkOrder_33(System.String XmlPath);
    
    System.Boolean AddReadWorkOrder_34(System.String XmlPath);
    
    /// <summary>
    /// Work orders are identified by Guid here, and DeleteWorkOrderResults_36 adds an Int32 index
    /// within one order.
    /// </summary>
    System.Boolean DeleteWorkOrder_35(System.Guid WoId);
    
    System.Boolean DeleteWorkOrderResults_36(System.Guid WoId, System.Int32 Indx);
    
    System.Boolean ReadTempConversion_50(ref TInputConversion ConvData);
    
    System.Boolean WriteTempConversion_51(TInputConversion ConvData);
    
    System.Boolean ReadCJ_52(ref TColdJunction CJData);
    
    System.Boolean WriteCJ_53(TColdJunction CJData);
    
    System.Boolean ReadSutConfiguration_54(ref TSutConfig obj);
    
    System.Boolean WriteSutConfiguration_55(TSutConfig obj);
    
    TRefSensType ReadRefSensType_57();
    
    System.Boolean WriteRefSensType_57(TRefSensType RSens);
    
    System.Boolean GetXRefXDiffStatus_60(ref TStatusXRefXDiff XStatus);
    
    /// <summary>
    /// Returns void, so the only result is what the implementation writes into XRef, unlike
    /// WriteXRefCoef_63, which returns a Boolean.
    /// </summary>
    void ReadXRefCoef_62(ref TTedsData XRef);
    
    System.Boolean WriteXRefCoef_63(TTedsData XRef);
    
    void ReadXDiffCoef_64(ref TTedsData XDif);
    
    System.Boolean WriteXDiffCoef_65(TTedsData XDif);
    
    TInputAdjustment ReadSensorAdj_68(System.Byte InpSelect);
    
    System.Boolean WriteSensorAdj_69(System.Int32 InpSelect, System.Double ACoef, System.Double BCoef);
    
    System.Double ReadCJInputAdjustment_78();
    
    System.Boolean WriteCJInputAdjustment_79(System.Double CJAdjust);
    
    System.Int32 ReadStirrer_110();
    
    System.Boolean WriteStirrer_111(System.Int32 speed);
    
    System.Boolean ReadSilent_112();
    
    System.Boolean ActivateSilent_113(System.Boolean mode);
    
    System.Boolean CheckStability_116(ref TStabStatus StabStatus);
    
    TXREFReadings ReadXRefValues_300();
    
    /// <summary>
    /// The Boolean argument comes before the TTedsData record, which crosses with that struct's
    /// single-byte string marshaling.
    /// </summary>
    System.Boolean UpdateSysCalibData_301(System.Boolean coef, TTedsData SysCal);
    
    System.Boolean emerg_BuildUsbDeviceList_400();
    
    System.Boolean BuildUsbDeviceList_400();
    
    TPidParms ReadPidParms(System.Byte PidType);
    
    System.Boolean WritePidPars(TPidParms Parms);
    
    /// <summary>
    /// Returns a String rather than a Boolean, so the result of a write is text from the
    /// implementation.
    /// </summary>
    System.String WriteSerialNo_9(System.String Sn);
    
    System.Boolean FactoryDefaults(ref TMinMaxTemperatures MinMax);
    
    TRegulatorStatus ReadRegulators_30(System.Byte RegVarType);
    
    System.Boolean ReadPIDDebugParms_31(ref TPIDDebugParms PidDebugParms);
    
    System.Boolean ReadClockDate_38(ref TCalDate SystemDate);
    
    System.Boolean WriteClockDate_39(TCalDate SetDate);
    
    TInternReadData ReadInternData_70(System.Byte IntDataSelect);
    
    System.Byte ReadFrequency_93();
    
    System.Boolean WriteFrequency_94(TFrequency Freq);
    
    System.UInt32 ReadCountry_95();
    
    System.Boolean WriteCountry_96(TLanguage Lang);
    
    System.UInt32 ReadSensorCode_97();
    
    System.Boolean WriteSensorCode_98(TSensCode SensCode);
    
    System.Double ReadTSPidParm_100();
    
    /// <summary>
    /// The TS parameter travels as a lone Double, outside TPidParms.
    /// </summary>
    System.Boolean WriteTSPidParm_101(System.Double TS);
    
    System.Boolean ReadCB_ADConverterValues_104(ref TCB_AdConvData ADData);
    
    System.Boolean ReadSIB_ADConverterValues_105(ref TSIB_ADConvData SIB_ADData);
    
    System.Boolean ReadRIB_ADConverterValues_106(ref TRIB_ADConvData RIB_ADData);
    
    System.Boolean ReadFpscFactors_114(ref TFPSCfactors fpsc);
    
    System.Boolean WriteFpscFactors_115(TFPSCfactors fpsc);
    
    System.Double GetInput();
  }
}
