/*
 * Telegram headers as a string-to-string dictionary that also exposes four read-only header values
 * as text.
 */
using System.Collections.Generic;

namespace Cyrivik.Zalmerio350.Communication.Telegrams
{
    public interface ITelegramHeaders : IDictionary<string, string>
    {
        string Version { get; }
        string Seq { get;  }
        string Length { get; }
        string Type { get; }
    }
}
