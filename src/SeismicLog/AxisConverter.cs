/*
 * Lets a property grid show an Axis as an expandable object whose collapsed text is built from its
 * Min and Max. Only conversion of a non-null Axis to string is handled here; every other
 * conversion, in either direction, is left to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Fennoro.Components.Graphing;

namespace SeismicLog
{
	public class AxisConverter : ExpandableObjectConverter
	{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return base.CanConvertFrom(context, sourceType);
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return base.ConvertFrom(context, culture, value);
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			bool result;
			// Reporting string as a supported target makes designers call ConvertTo for the
			// summary text.
			if (typeof(string) == destinationType)
			{
				result = true;
			}
			else
			{
				result = base.CanConvertTo(context, destinationType);
			}
			return result;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			Axis axis = value as Axis;
			object result;
			// Null values, non-Axis values and non-string targets all fall through to the base
			// converter.
			if (axis != null && typeof(string) == destinationType)
			{
				// The format comes from the shared string table with Min as argument 0 and Max as
				// argument 1; no provider is passed, so the current culture formats them, not the
				// supplied culture.
				result = string.Format(StringTable.Default.Get(28922), axis.Min, axis.Max);
			}
			else
			{
				result = base.ConvertTo(context, culture, value, destinationType);
			}
			return result;
		}

		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AxisConverter()
		{
			RuntimeInitializer.Instance.Initialize();
		}
	}
}
