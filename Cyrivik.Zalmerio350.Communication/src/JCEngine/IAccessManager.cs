/*
 * Declares the access contract. LogOn returns a bool, LogOff returns nothing, IsLoggedOn is
 * read-only, and Mode reads and writes a RemoteModeType, either Local or Remote. Every member
 * except the RemoteStatusChanged event carries an InterfaceStatus attribute.
 */
using Cyrivik.Zalmerio350.Communication.JCDAO;
using Cyrivik.Zalmerio350.Communication.Utilities;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    public interface IAccessManager
    {
        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        bool LogOn();

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        void LogOff();

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        bool IsLoggedOn { get; }

        [InterfaceStatus(InterfaceStatusAttribute.Status.Done, 1, "-", InterfaceStatusAttribute.UIStatus.ZalmerioCalcOnly)]
        RemoteModeType Mode { get; set; }

        event MethodInvoker RemoteStatusChanged;
    }
}
