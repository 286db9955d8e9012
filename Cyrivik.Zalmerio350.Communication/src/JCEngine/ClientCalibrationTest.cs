/*
 * Exposes the remote calibration test engine through telegrams sent on the JalmeTro client held by
 * the JalmeTroContainer base. Work orders are set up, added, listed, selected and deleted, and
 * results are read or deleted, each by one request whose reply Value is returned. Nothing is
 * cached here, so every property read is a fresh round trip. A CalibrationTestStatusChanged
 * telegram from the remote side raises the event of the same name, and Status can then be read for
 * the new state.
 */
using System;
using System.Diagnostics;

using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.CalibrationTest;
using Cyrivik.Zalmerio350.Communication.JCDAO;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    internal class ClientCalibrationTest : JalmeTroContainer, ICalibrationTest
    {
        public ClientCalibrationTest(JalmeTro client)
            : base(client)
        {
            // Subscribing here means the event works as soon as the object exists. Handlers get no
            // arguments, so listeners must read Status to learn what changed.
            Client.RegisterEventHandler(typeof(CalibrationTestStatusChanged), delegate(Telegram telegram)
            {
                Debug.Assert(telegram is CalibrationTestStatusChanged);

                if (CalibrationTestStatusChanged != null)
                    CalibrationTestStatusChanged();
            });
        }

        /// <summary>
        /// The returned work order comes from the call reply, not from the argument, so callers
        /// should keep the returned value rather than the one they passed in.
        /// </summary>
        public Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo SetupPartialWorkOrder(Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo value)
        {
            return Client.SubmitCallRequestTelegram<Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo>(new SetupPartialWorkOrder { Value = value });
        }

        public Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo AutoStepWorkOrder
        {
            get { return Client.SubmitGetRequestTelegram<AutoStepWorkOrder>().Value; }
        }

        public Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo SwitchTestWorkOrder
        {
            get { return Client.SubmitGetRequestTelegram<SwitchTestWorkOrder>().Value; }
        }

        public Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo[] AutoStepResults
        {
            get { return Client.SubmitGetRequestTelegram<AutoStepResults>().Value; }
        }

        public Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo[] SwitchTestResults
        {
            get { return Client.SubmitGetRequestTelegram<SwitchTestResults>().Value; }
        }

        public void CalibrationTestCommand(CalibrationTestCmd cmd, Temperature temp)
        {
            Client.SubmitCallRequestTelegram(new CalibrationTestCommand { Value = cmd });
        }

        /// <summary>
        /// Get and set are separate requests, so a read just after setting reflects the remote
        /// reply, not the value written.
        /// </summary>
        public System.Guid CurrentWorkOrder
        {
            get { return Client.SubmitGetRequestTelegram<CurrentWorkOrder>().Value; }

            set { Client.SubmitSetRequestTelegram(new CurrentWorkOrder { Value = value }); }
        }

        public Cyrivik.Zalmerio350.Communication.JCDAO.CalibrationTestResultInfo CurrentResult
        {
            get { return Client.SubmitGetRequestTelegram<CurrentResult>().Value; }

            set { Client.SubmitSetRequestTelegram(new CurrentResult { Value = value }); }
        }

        public Cyrivik.Zalmerio350.Communication.JCDAO.CalibrationTestStatus Status
        {
            get { return Client.SubmitGetRequestTelegram<Status>().Value; }
        }

        public event Cyrivik.Zalmerio350.Communication.Utilities.MethodInvoker CalibrationTestStatusChanged;

        public void WorkorderAdd(Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo workorder)
        {
            Client.SubmitCallRequestTelegram(new WorkorderAdd { Value = workorder });
        }

        public void WorkorderDelete(System.Guid workorderId)
        {
            Client.SubmitCallRequestTelegram(new WorkorderDelete { Value = workorderId });
        }

        public void DeleteAllWorkorderResults(System.Guid workorderId)
        {
            Client.SubmitCallRequestTelegram(new DeleteAllWorkorderResults { Value = workorderId });
        }

        /// <summary>
        /// ID and Index are packed into one WorkorderResultDeleteInfo because each of these
        /// telegrams carries its arguments in a single Value.
        /// </summary>
        public void WorkorderDeleteResult(Guid ID, Int32 Index)
        {
            Client.SubmitCallRequestTelegram(
                new WorkorderDeleteResult
                {
                    Value = new WorkorderResultDeleteInfo { ID = ID, Index = Index }
                }
            );
        }

        /// <summary>
        /// Each read fetches the whole array again, so reading this property twice, for example
        /// inside a loop, sends two requests.
        /// </summary>
        public Cyrivik.Zalmerio350.Communication.JCDAO.WorkOrderInfo[] Workorders
        {
            get { return Client.SubmitGetRequestTelegram<Workorders>().Value; }
        }
    }
}
