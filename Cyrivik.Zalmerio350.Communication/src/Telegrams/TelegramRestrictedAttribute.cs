/*
 * Marks a telegram class with a PTCRestricted flag given to the constructor; the shown code only
 * stores it.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.Telegrams {

	public class TelegramRestrictedAttribute: Attribute {

		#region Properties

		public bool PTCRestricted { get; set; }

		#endregion

		//----------------------------------------------------------------

		public TelegramRestrictedAttribute(bool ptcRestricted) {
			PTCRestricted = ptcRestricted;
		}
	}
}
