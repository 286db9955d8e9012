/*
 * Attribute holding one flag, DisableAutoHookUp, which must be given on construction and can be
 * changed later through its setter.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    /// <summary>
    /// Decorates all telegrams with settings. 
    /// </summary>
    public sealed class TelegramAttribute : System.Attribute
    {
        public TelegramAttribute(bool disableAutoHookUp)
        {
            DisableAutoHookUp = disableAutoHookUp;
        }

        public bool DisableAutoHookUp { get; set; }
    }
}
