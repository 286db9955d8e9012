namespace Cyrivik.Zalmerio350.Communication.JCEngine {

	/// <summary>
	/// Base for the client-side managers; gives them the shared JalmeTro through which they send
	/// requests.
	/// </summary>
	class JalmeTroContainer {

		#region Properties

		protected JalmeTro Client { get; private set; }

		#endregion

		//----------------------------------------------------------------

		public JalmeTroContainer(JalmeTro client) {
			Client = client;
		}
	}
}
