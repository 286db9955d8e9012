/*
 * Wraps a single value of any type as event data; the setter lets it be replaced.
 */
using System;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
