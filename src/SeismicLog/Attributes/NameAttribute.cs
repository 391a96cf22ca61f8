/*
 * Defines an attribute that stores one string given to its constructor and returns it unchanged
 * through the read-only Name property.
 */
namespace SeismicLog.Attributes
{
	using SeismicLog.Protection;
	using System.Runtime.CompilerServices;

	public class NameAttribute : System.Attribute
	{
		private string name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NameAttribute(string name)
		{
			ModuleInitializer.Initialize();
			this.name = name;
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
		}
	}
}
