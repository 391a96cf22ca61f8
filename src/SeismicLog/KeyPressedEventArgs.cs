/*
 * Event data holding one keyboard key, read and replaced through a getter and setter method pair;
 * the constructor stores the key by calling the setter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SeismicLog
{
    public class KeyPressedEventArgs : EventArgs
    {
        private Keys _key;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Keys GetKey() => _key;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetKey(Keys key)
        {
            _key = key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyPressedEventArgs(Keys key)
            : base()
        {
            SetKey(key);
        }
    }
}
