/*
 * Base dictionary for header blocks that hides nulls: reading an absent name or a null value gives
 * an empty string, and writing null stores an empty string, replacing any earlier value.
 */
using System;
using System.Collections.Generic;

namespace Cyrivik.Zalmerio350.Communication.Telegrams {

	abstract class TelegramHeaders: Dictionary<string, string> {

		//----------------------------------------------------------------
		// Accessors
		//----------------------------------------------------------------
		protected string GetHeaderValue(string name) {
			if (!ContainsKey(name)) {
				return String.Empty;
			}
			var retVal = base[name];
			return retVal ?? String.Empty;
		}

		//----------------------------------------------------------------

		protected void SetHeaderValue(string name, string value) {
			base[name] = value ?? String.Empty;
		}
	}
}
