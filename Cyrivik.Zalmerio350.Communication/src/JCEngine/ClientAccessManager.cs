/*
 * Exposes the remote access manager through telegrams. Log on and log off, the logged-on state and
 * the remote mode each go to the JalmeTro client as a call, get or set request. The client's
 * RemoteStatusChanged telegrams are turned into a parameterless event.
 */
using System.Diagnostics;

using Cyrivik.Zalmerio350.Communication.Telegrams;
using Cyrivik.Zalmerio350.Communication.Telegrams.JCAPI.AccessManager;
using Cyrivik.Zalmerio350.Communication.JCDAO;

namespace Cyrivik.Zalmerio350.Communication.JCEngine
{
    internal class ClientAccessManager : JalmeTroContainer, IAccessManager
    {
        public ClientAccessManager(JalmeTro client)
            : base(client)
        {
            // The handler is registered in the constructor, so subscribers only attach to the
            // event. The Debug.Assert checks the telegram type in debug builds only.
            client.RegisterEventHandler(typeof(RemoteStatusChanged), delegate(Telegram telegram)
            {
                Debug.Assert(telegram is RemoteStatusChanged);

                if (RemoteStatusChanged != null)
                    RemoteStatusChanged();
            });
        }

        public event Utilities.MethodInvoker RemoteStatusChanged;

        /// <summary>
        /// Success is judged only by the reply telegram carrying no Error; the rest of the reply is
        /// ignored.
        /// </summary>
        public bool LogOn()
        {
            Telegram telegram = Client.SubmitCallRequestTelegram(new LogOn());

            return telegram.Error == null;
        }

        public void LogOff()
        {
            Client.SubmitCallRequestTelegram(new LogOff());
        }

        public bool IsLoggedOn
        {
            get
            {
                return Client.SubmitGetRequestTelegram<IsLoggedOn>().Value;
            }
        }

        public RemoteModeType Mode
        {
            get
            {
                return Client.SubmitGetRequestTelegram<Mode>().Value;
            }

            set
            {
                Client.SubmitSetRequestTelegram(new Mode { Value = value });
            }
        }
    }
}
