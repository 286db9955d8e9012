using Cyrivik.Zalmerio350.Communication.JCDAO;
using System;
using System.Runtime.InteropServices;

namespace Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibrationTest
{

    /// <summary>
    /// Add a new WorkOrder to the current partial WorkOrder. 
    /// 
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SetupPartialWorkOrder : TelegramValue<WorkOrderInfo>
    {
    }

    /// <summary>
    /// Add a new WorkOrder primarily for the usage together with Autostep
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AutoStepWorkOrder : TelegramValue<WorkOrderInfo>
    {
    }

    /// <summary>
    /// Add a new WorkOrder primarily for the usage together with switch test
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SwitchTestWorkOrder : TelegramValue<WorkOrderInfo>
    {
    }

    /// <summary>
    /// Returns the StepResults of the AutoStep Run
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AutoStepResults : TelegramValue<WorkOrderInfo[]>
    {
    }

    /// <summary>
    /// Returns the StepResults of the SwitchTest Run
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class SwitchTestResults : TelegramValue<WorkOrderInfo[]>
    {
    }


    /// <summary>
    /// Adds a workorder from json string
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkorderAdd : TelegramValue<WorkOrderInfo>
    {
    }

    /// <summary>
    /// Deletes a workorder by id
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkorderDelete : TelegramValue<Guid>
    {
    }

    /// <summary>
    /// Deletes all worker results of one given Workorder
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class DeleteAllWorkorderResults : TelegramValue<Guid>
    {
    }

    /// <summary>
    /// Deletes a WorkOrderResult
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkorderDeleteResult : TelegramValue<WorkorderResultDeleteInfo>
    {
    }

    /// <summary>
    /// Gets a list of all Workorders
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class Workorders : TelegramValue<WorkOrderInfo[]>
    {
    }

}
