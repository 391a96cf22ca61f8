/*
 * Keeps a serializable copy of one axis's fore color, visibility, precision and range, and keeps
 * that copy current while attached to the axis. AttachToAxis either copies the axis's values into
 * the fields or writes the stored values back onto the axis. It then subscribes to four axis
 * change events, whose handlers copy each changed value back into its field. DetachFromAxis and
 * Dispose remove those subscriptions. The axis link and the disposed flag are marked
 * NonSerialized.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Fennoro.Components.Graphing;
using Unity;

namespace SeismicLog.Graphing
{
	[Serializable]
	public class AxisSettings : IAxisSettings, IDisposable, ISerializable
	{
		[NonSerialized]
		private Axis axis;

		[NonSerialized]
		private bool disposed;

		private Color foreColor;

		private bool visible;

		/// <summary>
		/// Holds -1 while the axis uses automatic precision, otherwise the fixed precision; the
		/// restore path in AttachToAxis treats any negative value as automatic.
		/// </summary>
		private int precision;

		private float max;

		private float min;

		[InjectionConstructor]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AxisSettings()
		{
			RuntimeInit.Instance.Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AxisSettings(Axis axis)
		{
			RuntimeInit.Instance.Run();
			// Passing true copies the axis's current values into this object instead of
			// overwriting the axis with default field values.
			AttachToAxis(axis, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected AxisSettings(SerializationInfo info, StreamingContext context)
		{
			RuntimeInit.Instance.Run();
			SerializationHelper.Default.ReadObject(this, typeof(AxisSettings), info, context);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(StringTable.Default.Get(34688));
			}
			SerializationHelper.Default.WriteObject(this, typeof(AxisSettings), info, context);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AttachToAxis(Axis axis, bool captureSettings)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(StringTable.Default.Get(34720));
			}
			// Unhooking the previous axis first stops its later changes from overwriting fields
			// that now track the new axis.
			if (this.axis != null)
			{
				DetachFromAxis();
			}
			if (captureSettings)
			{
				foreColor = axis.ForeColor;
				visible = axis.Visible;
				// Example: an axis on auto precision stores -1, while one with UsesAutoPrecision
				// false and Precision 3 stores 3.
				precision = (axis.UsesAutoPrecision ? (-1) : axis.Precision);
				min = axis.Min;
				max = axis.Max;
			}
			else
			{
				// Restore path: the stored values are pushed onto the axis, so the axis comes to
				// match this object.
				axis.Visible = visible;
				if (precision < 0)
				{
					axis.UsesAutoPrecision = true;
				}
				else
				{
					axis.UsesAutoPrecision = false;
					axis.Precision = precision;
				}
				axis.Min = min;
				axis.Max = max;
				axis.ForeColor = foreColor;
			}
			// Subscribing only after the restore writes means change events raised by those writes
			// do not reach the handlers.
			axis.ForeColorChanged += new EventHandler(OnAxisForeColorChanged);
			axis.PrecisionChanged += new EventHandler(OnAxisPrecisionChanged);
			axis.RangeChanged += new EventHandler(OnAxisRangeChanged);
			axis.VisibleChanged += new EventHandler(OnAxisVisibleChanged);
			this.axis = axis;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DetachFromAxis()
		{
			if (!disposed && axis != null)
			{
				// A new delegate for the same instance and method compares equal, so this removes
				// the handler added in AttachToAxis.
				axis.ForeColorChanged -= new EventHandler(OnAxisForeColorChanged);
				axis.PrecisionChanged -= new EventHandler(OnAxisPrecisionChanged);
				axis.RangeChanged -= new EventHandler(OnAxisRangeChanged);
				axis.VisibleChanged -= new EventHandler(OnAxisVisibleChanged);
				axis = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAxisVisibleChanged(object sender, EventArgs e)
		{
			if (!disposed && axis != null)
			{
				visible = axis.Visible;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAxisRangeChanged(object sender, EventArgs e)
		{
			if (!disposed && axis != null)
			{
				// One range event refreshes both bounds, since either bound may have changed.
				max = axis.Max;
				min = axis.Min;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAxisPrecisionChanged(object sender, EventArgs e)
		{
			if (!disposed && axis != null)
			{
				precision = (axis.UsesAutoPrecision ? (-1) : axis.Precision);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAxisForeColorChanged(object sender, EventArgs e)
		{
			if (!disposed && axis != null)
			{
				foreColor = axis.ForeColor;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			Dispose(true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Detaching must come before disposed is set, because DetachFromAxis does nothing
				// once disposed is true.
				DetachFromAxis();
				disposed = true;
				axis = null;
				if (disposing)
				{
					// Reached only through the public Dispose; the finalizer passes false.
					GC.SuppressFinalize(this);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		~AxisSettings()
		{
			Dispose(false);
		}
	}
}
