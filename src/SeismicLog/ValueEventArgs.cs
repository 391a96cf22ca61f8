/*
 * Event data carrying one replaceable reference-type value, so a raiser can hand a value to
 * handlers and read back whatever they set; it starts as null.
 */
using System;
using System.Runtime.CompilerServices;

namespace SeismicLog
{
	public class ValueEventArgs<T> : EventArgs where T : class
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetValue()
		{
			return currentValue;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValue(T value)
		{
			currentValue = value;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValueEventArgs()
		{
			RuntimeInitializer.Instance.Initialize();
			SetValue(default(T));
		}

		
		private T currentValue;
	}
}
