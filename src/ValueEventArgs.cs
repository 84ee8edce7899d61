/*
 * Generic event data that holds one value of type T, given to the constructor and read back
 * through Value.
 */
using System;

namespace RALDAREN
{
    /// <summary>
    /// Summary description for ValueEventArgs.
    /// </summary>
    public class ValueEventArgs<T> : EventArgs
    {
        private T _value;

        public ValueEventArgs(T value)
        {
            _value = value;
        }

        public T Value
        {
            get { return _value; }
        }
    }
}
