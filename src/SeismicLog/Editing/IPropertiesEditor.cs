/*
 * Declares a properties editor whose attach, initialize, validate and apply members each receive a
 * WinForms Control; attaching also returns a Size, and Title is read-only.
 */
namespace SeismicLog.Editing
{
	using System;
	using System.CodeDom.Compiler;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;

	public interface IPropertiesEditor
	{
		Size AttachToContainer(Control p0, Int32 p1, Int32 p2);
		void InitializeValues(Control p0);
		Boolean Validate(Control p0);
		Boolean ApplyChanges(Control p0);
		String Title { get; }
	}
}
