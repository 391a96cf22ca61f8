using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;
using SeismicLog.Editing;

namespace SeismicLog.Dialogs {
/// <summary>
/// Sizing helpers that let any options page lay itself out inside a given container using the
/// shared margin and padding.
/// </summary>
public static class OptionsPageExtensions {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static Size MeasureSize(this IPropertiesEditor page, Control cont) {
		// The returned size is whatever the page reports after attaching to the container, so
		// calling this also adds the page's controls to it.
		return page.AttachToContainer(cont, LayoutHelper.PanelMargin, LayoutHelper.ControlPadding);
	}

	/// <summary>
	/// Creates a tabpage for a controldialog with an appropriate size
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static TabPage CreateTabPage(this IPropertiesEditor page) {
		// Passing null keeps the tab page's inherited font.
		return page.CreateTabPage(null);
	}

	/// <summary>
	/// Creates a tabpage for a controldialog with an appropriate size
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static TabPage CreateTabPage(this IPropertiesEditor page, Font font) {
		// The font must be set before measuring, because the page's layout reads metrics from the
		// container's font.
		TabPage tp = new TabPage(page.Title);
		if (font != null)
			tp.Font = font;

		tp.Size = page.MeasureSize(tp);
		// Runs after sizing, so the shifted controls do not change the measured size.
		LayoutHelper.AdjustTabPageMargins(tp);

		return tp;
	}
}}
