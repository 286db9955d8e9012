using System;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibrationTest
{
    /// <summary>
    /// Controls the ongoing calibration test state
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibrationTestCommand : TelegramValue<CalibrationTestCmd>
    {
    }

    /// <summary>
    /// Returns the Id of the current work order. 
    /// If no calibration test is active the returned object is EmptyId
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CurrentWorkOrder : TelegramValue<Guid>
    {
    }

    /// <summary>
    ///  Returns the current state of the calibration test including which step is currently active if one is active
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Status : TelegramValue<CalibrationTestStatus>
    {
    }

    /// <summary>
    /// Returns the results of the currently running test.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CurrentResult : TelegramValue<CalibrationTestResultInfo>
    {
    }

    /// <summary>
    /// Sent when the calibration test status changes
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class CalibrationTestStatusChanged : Telegram
    {
    }
}
