using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Fennoro.Components.Graphing
{
	/// <summary>
	/// Saves and restores the instance fields a type declares, skipping those marked
	/// [NonSerialized]. Each field is stored under its own name.
	/// </summary>
	public static class CSSerializer
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static void SerializeObject(object obj, Type type, SerializationInfo info, StreamingContext context)
		{
			foreach (FieldInfo field in type.GetFields(Declared))
				if (!field.IsNotSerialized)
					info.AddValue(field.Name, field.GetValue(obj), field.FieldType);
		}

		public static void DeserializeObject(object obj, Type type, SerializationInfo info, StreamingContext context)
		{
			foreach (FieldInfo field in type.GetFields(Declared))
				if (!field.IsNotSerialized)
					field.SetValue(obj, info.GetValue(field.Name, field.FieldType));
		}
	}
}
