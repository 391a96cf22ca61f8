/*
 * Event data holding one string, read and replaced through GetText and SetText; the constructor
 * stores the initial text, null included, by calling SetText.
 */
using System;
using System.Runtime.CompilerServices;

namespace SeismicLog
{
    public class TextEventArgs : EventArgs
    {
        string _text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetText() => _text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetText(string text)
        {
            _text = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextEventArgs(string text)
            : base()
        {
            SetText(text);
        }
    }
}
