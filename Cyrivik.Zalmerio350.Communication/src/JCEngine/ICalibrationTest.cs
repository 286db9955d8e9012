/*
 * Declares the calibration test contract. One command method with a temperature drives the test.
 * Status and the CalibrationTestStatusChanged event expose its state, and CurrentWorkOrder and
 * CurrentResult hold the active work order Guid and result. The Workorder methods add work orders
 * and delete them or their results by Guid. Separate read-only properties give the AutoStep and
 * SwitchTest work orders and their result arrays, matching those CalibrationTestType members.
 */
using System;
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    public interface ICalibrationTest
    {
        /// <summary>
        /// Every CalibrationTestCmd member goes through this one method, with a Temperature
        /// argument alongside it.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void CalibrationTestCommand(CalibrationTestCmd cmd, Temperature temp);

        /// <summary>
        /// A Guid, the same type as WorkOrderInfo.UniqueID, which a new WorkOrderInfo sets to
        /// Guid.Empty.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        Guid CurrentWorkOrder { get; set; }

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        CalibrationTestResultInfo CurrentResult { get; set; }

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        CalibrationTestStatus Status { get; }

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void WorkorderAdd(WorkOrderInfo workorder);

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void WorkorderDelete(Guid workorderId);

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void DeleteAllWorkorderResults(Guid workorderId);

        /// <summary>
        /// Takes the same Guid and index pair that WorkorderResultDeleteInfo holds.
        /// </summary>
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        void WorkorderDeleteResult(Guid ID, int Index);

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 3, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        WorkOrderInfo[] Workorders { get; }

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        event MethodInvoker CalibrationTestStatusChanged;

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        WorkOrderInfo SetupPartialWorkOrder(WorkOrderInfo value);

        /// <summary>
        /// This property and SwitchTestWorkOrder carry no InterfaceStatus attribute, unlike the
        /// other members here.
        /// </summary>
        WorkOrderInfo AutoStepWorkOrder { get; }

        WorkOrderInfo SwitchTestWorkOrder { get; }

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        WorkOrderInfo[] AutoStepResults { get; }

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 4, "-", InterfaceStatusAttribute.UIStatus.Implemented)]
        WorkOrderInfo[] SwitchTestResults { get; }
    }
}
