namespace ClassJSONModule
{
    /// <summary>
    /// JSON_INTERNALREADINGS
    /// </summary>
    public enum JSON_INTERNALREADINGS
    {
        /// <summary>
        /// "LiveValues.Read.Name[0]", "Read Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_Name,
        /// <summary>
        /// "LiveValues.Read.Cnvrt[0]", "Read Convert",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eRead_Cnvrt,
        /// <summary>
        /// "LiveValues.Read.InputType[0]", "Read InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_InputType,
        /// <summary>
        /// "LiveValues.Read.InputValue[0]", "Read InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_InputValue,
        /// <summary>
        /// "LiveValues.Read.InputUnit[0]", "Read InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_InputUnit,
        /// <summary>
        /// "LiveValues.Read.InputValueRaw[0]", "Read InputValueRaw",float
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eRead_InputValueRaw,
        /// <summary>
        /// "LiveValues.Read.InputRawUnit[0]", "Read InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_InputRawUnit,
        /// <summary>
        /// "LiveValues.Read.TempValue[0]", "Read TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_TempValue,
        /// <summary>
        /// "LiveValues.Read.TempUnit[0]", "Read TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_TempUnit,
        /// <summary>
        /// "LiveValues.Read.Decimals[0]", "Read Decimals",int
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eRead_Decimals,
        /// <summary>
        /// "LiveValues.True.Name[0]", "True Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_Name,
        /// <summary>
        /// "LiveValues.True.Cnvrt[0]", "True Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eTrue_Cnvrt,
        /// <summary>
        /// "LiveValues.True.InputType[0]", "True InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_InputType,
        /// <summary>
        /// "LiveValues.True.InputValue[0]", "True InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_InputValue,
        /// <summary>
        /// "LiveValues.True.InputUnit[0]", "True InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_InputUnit,
        /// <summary>
        /// "LiveValues.True.InputValueRaw[0]", "True InputValueRaw",float
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eTrue_InputValueRaw,
        /// <summary>
        /// "LiveValues.True.InputRawUnit[0]", "True InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_InputRawUnit,
        /// <summary>
        /// "LiveValues.True.TempValue[0]", "True TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_TempValue,
        /// <summary>
        /// "LiveValues.True.TempUnit[0]", "True TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_TempUnit,
        /// <summary>
        /// "LiveValues.True.StabTolerence[0]", "True StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_StabTolerence,
        /// <summary>
        /// "LiveValues.True.StabTolTempUnit[0]", "True StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_StabTolTempUnit,
        /// <summary>
        /// "LiveValues.True.RequiredSeconds[0]", "True RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_RequiredSeconds,
        /// <summary>
        /// "LiveValues.True.Seconds[0]", "True Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_Seconds,
        /// <summary>
        /// "LiveValues.True.Decimals[0]", "True Decimals",int
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eTrue_Decimals,
        /// <summary>
        /// "LiveValues.True.SetFolTrue[0]", "True SetFolTrue",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eTrue_SetFolTrue,
        /// <summary>
        /// "LiveValues.Sensor1.Name[0]", "Sensor1 Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_Name,
        /// <summary>
        /// "LiveValues.Sensor1.Cnvrt[0]", "Sensor1 Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eSensor1_Cnvrt,
        /// <summary>
        /// "LiveValues.Sensor1.InputType[0]", "Sensor1 InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_InputType,
        /// <summary>
        /// "LiveValues.Sensor1.InputValue[0]", "Sensor1 InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_InputValue,
        /// <summary>
        /// "LiveValues.Sensor1.InputUnit[0]", "Sensor1 InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_InputUnit,
        /// <summary>
        /// "LiveValues.Sensor1.InputValueRaw[0]", "Sensor1 InputValueRaw",int
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSensor1_InputValueRaw,
        /// <summary>
        /// "LiveValues.Sensor1.InputRawUnit[0]", "Sensor1 InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_InputRawUnit,
        /// <summary>
        /// "LiveValues.Sensor1.TempValue[0]", "Sensor1 TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_TempValue,
        /// <summary>
        /// "LiveValues.Sensor1.TempUnit[0]", "Sensor1 TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_TempUnit,
        /// <summary>
        /// "LiveValues.Sensor1.StabTolerence[0]", "Sensor1 StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_StabTolerence,
        /// <summary>
        /// "LiveValues.Sensor1.StabTolTempUnit[0]", "Sensor1 StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_StabTolTempUnit,
        /// <summary>
        /// "LiveValues.Sensor1.RequiredSeconds[0]", "Sensor1 RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_RequiredSeconds,
        /// <summary>
        /// "LiveValues.Sensor1.Seconds[0]", "Sensor1 Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_Seconds,
        /// <summary>
        /// "LiveValues.Sensor1.Decimals[0]", "Sensor1 Decimals",int
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSensor1_Decimals,
        /// <summary>
        /// "LiveValues.Sensor2.Name[0]", "Sensor2 Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_Name,
        /// <summary>
        /// "LiveValues.Sensor2.Cnvrt[0]", "Sensor2 Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eSensor2_Cnvrt,
        /// <summary>
        /// "LiveValues.Sensor2.InputType[0]", "Sensor2 InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_InputType,
        /// <summary>
        /// "LiveValues.Sensor2.InputValue[0]", "Sensor2 InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_InputValue,
        /// <summary>
        /// "LiveValues.Sensor2.InputUnit[0]", "Sensor2 InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_InputUnit,
        /// <summary>
        /// "LiveValues.Sensor2.InputValueRaw[0]", "Sensor2 InputValueRaw",int
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSensor2_InputValueRaw,
        /// <summary>
        /// "LiveValues.Sensor2.InputRawUnit[0]", "Sensor2 InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_InputRawUnit,
        /// <summary>
        /// "LiveValues.Sensor2.TempValue[0]", "Sensor2 TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_TempValue,
        /// <summary>
        /// "LiveValues.Sensor2.TempUnit[0]", "Sensor2 TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_TempUnit,
        /// <summary>
        /// "LiveValues.Sensor2.StabTolerence[0]", "Sensor2 StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_StabTolerence,
        /// <summary>
        /// "LiveValues.Sensor2.StabTolTempUnit[0]", "Sensor2 StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_StabTolTempUnit,
        /// <summary>
        /// "LiveValues.Sensor2.RequiredSeconds[0]", "Sensor2 RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_RequiredSeconds,
        /// <summary>
        /// "LiveValues.Sensor2.Seconds[0]", "Sensor2 Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_Seconds,
        /// <summary>
        /// "LiveValues.Sensor2.Decimals[0]", "Sensor2 Decimals",int
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eSensor2_Decimals,
        /// <summary>
        /// "LiveValues.XDiff.Name[0]", "XDiff Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_Name,
        /// <summary>
        /// "LiveValues.XDiff.Cnvrt[0]", "XDiff Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eXDiff_Cnvrt,
        /// <summary>
        /// "LiveValues.XDiff.InputType[0]", "XDiff InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_InputType,
        /// <summary>
        /// "LiveValues.XDiff.InputValue[0]", "XDiff InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_InputValue,
        /// <summary>
        /// "LiveValues.XDiff.InputUnit[0]", "XDiff InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_InputUnit,
        /// <summary>
        /// "LiveValues.XDiff.InputValueRaw[0]", "XDiff InputValueRaw",float
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eXDiff_InputValueRaw,
        /// <summary>
        /// "LiveValues.XDiff.InputRawUnit[0]", "XDiff InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_InputRawUnit,
        /// <summary>
        /// "LiveValues.XDiff.TempValue[0]", "XDiff TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_TempValue,
        /// <summary>
        /// "LiveValues.XDiff.TempUnit[0]", "XDiff TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_TempUnit,
        /// <summary>
        /// "LiveValues.XDiff.StabTolerence[0]", "XDiff StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_StabTolerence,
        /// <summary>
        /// "LiveValues.XDiff.StabTolTempUnit[0]", "XDiff StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_StabTolTempUnit,
        /// <summary>
        /// "LiveValues.XDiff.RequiredSeconds[0]", "XDiff RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_RequiredSeconds,
        /// <summary>
        /// "LiveValues.XDiff.Seconds[0]", "XDiff Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_Seconds,
        /// <summary>
        /// "LiveValues.XDiff.Decimals[0]", "XDiff Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_Decimals,
        /// <summary>
        /// "NoOfSetDecimals", "NoOfSetDecimals", string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eNoOfSetDecimals,
        /// <summary>
        /// "LiveValues.TC1.Name[0]", "TC1 Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_Name,
        /// <summary>
        /// "LiveValues.TC1.Cnvrt[0]", "TC1 Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eTC1_Cnvrt,
        /// <summary>
        /// "LiveValues.TC1.InputType[0]", "TC1 InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_InputType,
        /// <summary>
        /// "LiveValues.TC1.InputValue[0]", "TC1 InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_InputValue,
        /// <summary>
        /// "LiveValues.TC1.InputUnit[0]", "TC1 InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_InputUnit,
        /// <summary>
        /// "LiveValues.TC1.InputValueRaw[0]", "TC1 InputValueRaw",float
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eTC1_InputValueRaw,
        /// <summary>
        /// "LiveValues.TC1.InputRawUnit[0]", "TC1 InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_InputRawUnit,
        /// <summary>
        /// "LiveValues.TC1.TempValue[0]", "TC1 TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_TempValue,
        /// <summary>
        /// "LiveValues.TC1.TempUnit[0]", "TC1 TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_TempUnit,
        /// <summary>
        /// "LiveValues.TC1.StabTolerence[0]", "TC1 StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_StabTolerence,
        /// <summary>
        /// "LiveValues.TC1.StabTolTempUnit[0]", "TC1 StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_StabTolTempUnit,
        /// <summary>
        /// "LiveValues.TC1.RequiredSeconds[0]", "TC1 RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_RequiredSeconds,
        /// <summary>
        /// "LiveValues.TC1.Seconds[0]", "TC1 Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_Seconds,
        /// <summary>
        /// "LiveValues.TC1.Decimals[0]", "TC1 Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_Decimals,
        /// <summary>
        /// "LiveValues.TC1.NoOfSetDecimals[0]", "TC1 NoOfSetDecimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC1_NoOfSetDecimals,
        /// <summary>
        /// "LiveValues.TC2.Name[0]", "TC2 Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_Name,
        /// <summary>
        /// "LiveValues.TC2.Cnvrt[0]", "TC2 Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eTC2_Cnvrt,
        /// <summary>
        /// "LiveValues.TC2.InputType[0]", "TC2 InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_InputType,
        /// <summary>
        /// "LiveValues.TC2.InputValue[0]", "TC2 InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_InputValue,
        /// <summary>
        /// "LiveValues.TC2.InputUnit[0]", "TC2 InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_InputUnit,
        /// <summary>
        /// "LiveValues.TC2.InputValueRaw[0]", "TC2 InputValueRaw",float
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eTC2_InputValueRaw,
        /// <summary>
        /// "LiveValues.TC2.InputRawUnit[0]", "TC2 InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_InputRawUnit,
        /// <summary>
        /// "LiveValues.TC2.TempValue[0]", "TC2 TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_TempValue,
        /// <summary>
        /// "LiveValues.TC2.TempUnit[0]", "TC2 TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_TempUnit,
        /// <summary>
        /// "LiveValues.TC2.StabTolerence[0]", "TC2 StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_StabTolerence,
        /// <summary>
        /// "LiveValues.TC2.StabTolTempUnit[0]", "TC2 StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_StabTolTempUnit,
        /// <summary>
        /// "LiveValues.TC2.RequiredSeconds[0]", "TC2 RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_RequiredSeconds,
        /// <summary>
        /// "LiveValues.TC2.Seconds[0]", "TC2 Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_Seconds,
        /// <summary>
        /// "LiveValues.TC2.Decimals[0]", "TC2 Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_Decimals,
        /// <summary>
        /// "LiveValues.TC2.NoOfSetDecimals[0]", "TC2 NoOfSetDecimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTC2_NoOfSetDecimals,
        /// <summary>
        /// "LiveValues.CBAmb.Name[0]", "CBAmb Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCBAmb_Name,
        /// <summary>
        /// "LiveValues.CBAmb.Cnvrt[0]", "CBAmb Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eCBAmb_Cnvrt,
        /// <summary>
        /// "LiveValues.CBAmb.InputType[0]", "CBAmb InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCBAmb_InputType,
        /// <summary>
        /// "LiveValues.CBAmb.InputValue[0]", "CBAmb InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCBAmb_InputValue,
        /// <summary>
        /// "LiveValues.CBAmb.InputUnit[0]", "CBAmb InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCBAmb_InputUnit,
        /// <summary>
        /// "LiveValues.CBAmb.InputValueRaw[0]", "CBAmb InputValueRaw",float
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eFloat, AccessModifiers.eReadOnly)]
        eCBAmb_InputValueRaw,
        /// <summary>
        /// "LiveValues.CBAmb.InputRawUnit[0]", "CBAmb InputRawUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCBAmb_InputRawUnit,
        /// <summary>
        /// "LiveValues.CBAmb.TempValue[0]", "CBAmb TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCBAmb_TempValue,
        /// <summary>
        /// "LiveValues.CBAmb.TempUnit[0]", "CBAmb TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eCBAmb_TempUnit,
        /// <summary>
        /// "LiveValues.CBAmb.Decimals[0]", "CBAmb Decimals",int
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eInt, AccessModifiers.eReadOnly)]
        eCBAmb_Decimals,
    }

    /// <summary>
    /// JSON_InternSensorStatus
    /// </summary>
    public enum JSON_InternSensorStatus
    {


        /// <summary>
        /// "SensorStatus.InputType[0]","String"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSensorStatusInputType,

        /// <summary>
        /// "SensorStatus.TempValue[0]","Double"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eSensorStatusTempValue,

        /// <summary>
        /// "SensorStatus.TempUnit[0]","String"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
        eSensorStatusTempUnit,

        /// <summary>
        /// "SensorStatus.InputValue[0]","Double"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        eSensorStatusInputValue,

    }

    /// <summary>
    /// JSON_LIVESENSORS
    /// </summary>
    public enum JSON_LIVESENSORS
    {
        /// <summary>
        /// "LiveValues2.Read.Name[0]", "Read Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_Name,
        /// <summary>
        /// "LiveValues2.Read.Cnvrt[0]", "Read Convert",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eRead_Cnvrt,
        /// <summary>
        /// "LiveValues2.Read.InputType[0]", "Read InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_InputType,
        /// <summary>
        /// "LiveValues2.Read.InputValue[0]", "Read InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_InputValue,
        /// <summary>
        /// "LiveValues2.Read.InputUnit[0]", "Read InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_InputUnit,
        /// <summary>
        /// "LiveValues2.Read.TempValue[0]", "Read TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_TempValue,
        /// <summary>
        /// "LiveValues2.Read.TempUnit[0]", "Read TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_TempUnit,
        /// <summary>
        /// "LiveValues2.Read.Decimals[0]", "Read Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eRead_Decimals,
        /// <summary>
        /// "LiveValues2.True.Name[0]", "True Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_Name,
        /// <summary>
        /// "LiveValues2.True.Cnvrt[0]", "True Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eTrue_Cnvrt,
        /// <summary>
        /// "LiveValues2.True.InputType[0]", "True InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_InputType,
        /// <summary>
        /// "LiveValues2.True.InputValue[0]", "True InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_InputValue,
        /// <summary>
        /// "LiveValues2.True.InputUnit[0]", "True InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_InputUnit,
        /// <summary>
        /// "LiveValues2.True.TempValue[0]", "True TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_TempValue,
        /// <summary>
        /// "LiveValues2.True.TempUnit[0]", "True TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_TempUnit,
        /// <summary>
        /// "LiveValues2.True.StabTolerence[0]", "True StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_StabTolerence,
        /// <summary>
        /// "LiveValues2.True.StabTolTempUnit[0]", "True StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_StabTolTempUnit,
        /// <summary>
        /// "LiveValues2.True.RequiredSeconds[0]", "True RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_RequiredSeconds,
        /// <summary>
        /// "LiveValues2.True.Seconds[0]", "True Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_Seconds,
        /// <summary>
        /// "LiveValues2.True.Decimals[0]", "True Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eTrue_Decimals,
        /// <summary>
        /// "LiveValues2.True.SetFolTrue[0]", "True SetFolTrue",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eTrue_SetFolTrue,
        /// <summary>
        /// "LiveValues2.Sensor1.Name[0]", "Sensor1 Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_Name,
        /// <summary>
        /// "LiveValues2.Sensor1.Cnvrt[0]", "Sensor1 Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eSensor1_Cnvrt,
        /// <summary>
        /// "LiveValues2.Sensor1.InputType[0]", "Sensor1 InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_InputType,
        /// <summary>
        /// "LiveValues2.Sensor1.InputValue[0]", "Sensor1 InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_InputValue,
        /// <summary>
        /// "LiveValues2.Sensor1.InputUnit[0]", "Sensor1 InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_InputUnit,
        /// <summary>
        /// "LiveValues2.Sensor1.TempValue[0]", "Sensor1 TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_TempValue,
        /// <summary>
        /// "LiveValues2.Sensor1.TempUnit[0]", "Sensor1 TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_TempUnit,
        /// <summary>
        /// "LiveValues2.Sensor1.CJInputType[0]", "Sensor1 CJInputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_CJInputType,
        /// <summary>
        /// "LiveValues2.Sensor1.CJInputValue[0]", "Sensor1 CJInputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_CJInputValue,
        /// <summary>
        /// "LiveValues2.Sensor1.CJInputUnit[0]", "Sensor1 CJInputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_CJInputUnit,
        /// <summary>
        /// "LiveValues2.Sensor1.CJTempValue[0]", "Sensor1 CJTempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_CJTempValue,
        /// <summary>
        /// "LiveValues2.Sensor1.CJTempUnit[0]", "Sensor1 CJTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_CJTempUnit,
        /// <summary>
        /// "LiveValues2.Sensor1.StabTolerence[0]", "Sensor1 StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_StabTolerence,
        /// <summary>
        /// "LiveValues2.Sensor1.StabTolTempUnit[0]", "Sensor1 StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_StabTolTempUnit,
        /// <summary>
        /// "LiveValues2.Sensor1.RequiredSeconds[0]", "Sensor1 RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_RequiredSeconds,
        /// <summary>
        /// "LiveValues2.Sensor1.Seconds[0]", "Sensor1 Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_Seconds,
        /// <summary>
        /// "LiveValues2.Sensor1.Decimals[0]", "Sensor1 Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor1_Decimals,
        /// <summary>
        /// "LiveValues2.Sensor2.Name[0]", "Sensor2 Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_Name,
        /// <summary>
        /// "LiveValues2.Sensor2.Cnvrt[0]", "Sensor2 Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eSensor2_Cnvrt,
        /// <summary>
        /// "LiveValues2.Sensor2.InputType[0]", "Sensor2 InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_InputType,
        /// <summary>
        /// "LiveValues2.Sensor2.InputValue[0]", "Sensor2 InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_InputValue,
        /// <summary>
        /// "LiveValues2.Sensor2.InputUnit[0]", "Sensor2 InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_InputUnit,
        /// <summary>
        /// "LiveValues2.Sensor2.TempValue[0]", "Sensor2 TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_TempValue,
        /// <summary>
        /// "LiveValues2.Sensor2.TempUnit[0]", "Sensor2 TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_TempUnit,
        /// <summary>
        /// "LiveValues2.Sensor2.CJInputType[0]", "Sensor2 CJInputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_CJInputType,
        /// <summary>
        /// "LiveValues2.Sensor2.CJInputValue[0]", "Sensor2 CJInputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_CJInputValue,
        /// <summary>
        /// "LiveValues2.Sensor2.CJInputUnit[0]", "Sensor2 CJInputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_CJInputUnit,
        /// <summary>
        /// "LiveValues2.Sensor2.CJTempValue[0]", "Sensor2 CJTempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_CJTempValue,
        /// <summary>
        /// "LiveValues2.Sensor2.CJTempUnit[0]", "Sensor2 CJTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_CJTempUnit,
        /// <summary>
        /// "LiveValues2.Sensor2.StabTolerence[0]", "Sensor2 StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_StabTolerence,
        /// <summary>
        /// "LiveValues2.Sensor2.StabTolTempUnit[0]", "Sensor2 StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_StabTolTempUnit,
        /// <summary>
        /// "LiveValues2.Sensor2.RequiredSeconds[0]", "Sensor2 RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_RequiredSeconds,
        /// <summary>
        /// "LiveValues2.Sensor2.Seconds[0]", "Sensor2 Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_Seconds,
        /// <summary>
        /// "LiveValues2.Sensor2.Decimals[0]", "Sensor2 Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eSensor2_Decimals,
        /// <summary>
        /// "LiveValues2.XDiff.Name[0]", "XDiff Name",string
        /// </summary>
        [TelegramLength(12, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_Name,
        /// <summary>
        /// "LiveValues2.XDiff.Cnvrt[0]", "XDiff Cnvrt",bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadOnly)]
        eXDiff_Cnvrt,
        /// <summary>
        /// "LiveValues2.XDiff.InputType[0]", "XDiff InputType",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_InputType,
        /// <summary>
        /// "LiveValues2.XDiff.InputValue[0]", "XDiff InputValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_InputValue,
        /// <summary>
        /// "LiveValues2.XDiff.InputUnit[0]", "XDiff InputUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_InputUnit,
        /// <summary>
        /// "LiveValues2.XDiff.TempValue[0]", "XDiff TempValue",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_TempValue,
        /// <summary>
        /// "LiveValues2.XDiff.TempUnit[0]", "XDiff TempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_TempUnit,
        /// <summary>
        /// "LiveValues2.XDiff.StabTolerence[0]", "XDiff StabTolerence",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_StabTolerence,
        /// <summary>
        /// "LiveValues2.XDiff.StabTolTempUnit[0]", "XDiff StabTolTempUnit",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_StabTolTempUnit,
        /// <summary>
        /// "LiveValues2.XDiff.RequiredSeconds[0]", "XDiff RequiredSeconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_RequiredSeconds,
        /// <summary>
        /// "LiveValues2.XDiff.Seconds[0]", "XDiff Seconds",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_Seconds,
        /// <summary>
        /// "LiveValues2.XDiff.Decimals[0]", "XDiff Decimals",string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eXDiff_Decimals,
        /// <summary>
        /// "NoOfSetDecimals", "NoOfSetDecimals", string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadOnly)]
        eNoOfSetDecimals,
    }

    /// <summary>
    /// JSON_NetWorkConfig
    /// </summary>
    public enum JSON_NetWorkConfig
    {
        /// <summary>
        /// "Communication.Interface","string
        /// </summary>
        [TelegramLength(10, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            eInterface,
        /// <summary>
        /// "Communication.DHCP","bool
        /// </summary>
        [TelegramLength(1, CalibratorDataTypes.eBool, AccessModifiers.eReadWrite)]
            eDHCP,
        /// <summary>
        /// "Communication.IPAdress","string
        /// </summary>
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            eIPAdress,
        /// <summary>
        /// "Communication.Mask","string
        /// </summary>
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            eMask,
        /// <summary>
        /// "Communication.Gateway","string
        /// </summary>
        [TelegramLength(15, CalibratorDataTypes.eAsciiString, AccessModifiers.eReadWrite)]
            Gateway,

    }

    /// <summary>
    /// JSON_PortCBIRefInfo
    /// </summary>
    public enum JSON_PortCBIRefInfo
    {
        /// <summary>
        /// "PortCBIRefInfo_R0[0]","Double"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        ePortCBIRefInfo_R0,

        /// <summary>
        /// "PortCBIRefInfo_A[0]","Double"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        ePortCBIRefInfo_A,

        /// <summary>
        /// "PortCBIRefInfo_B[0]","Double"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        ePortCBIRefInfo_B,

        /// <summary>
        /// "PortCBIRefInfo_C[0]","Double"
        /// </summary>
        [TelegramLength(4, CalibratorDataTypes.eDouble, AccessModifiers.eReadWrite)]
        ePortCBIRefInfo_C,
    }

    /// <summary>
    /// JSON_Resolution
    /// </summary>
    public enum JSON_Resolution
    {



        /// <summary>
        /// "SetResolution.SensorSelect","int
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSensorSelect,
        /// <summary>
        /// "SetResolution.SETDecimals","int
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSETDecimals,
        /// <summary>
        /// "SetResolution.READDecimals","int
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eREADDecimals,
        /// <summary>
        /// "SetResolution.TRUEDecimals","int
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eTRUEDecimals,
        /// <summary>
        /// "SetResolution.SUTDecimals","int
        /// </summary>
        [TelegramLength(2, CalibratorDataTypes.eInt, AccessModifiers.eReadWrite)]
        eSUTDecimals,
    }
}
