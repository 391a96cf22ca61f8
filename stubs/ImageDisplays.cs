// Stand-ins for the image-display and OIP data assemblies that the stacked graph's interface
// names (ImageDisplays, OipData). Their source is not in the tree; no code here shows or reads
// images. The types exist so that IStackedLineGraph compiles; StackedLineGraph refuses the
// image-display calls with NotSupportedException.

namespace ImageDisplays
{
	/// <summary>Stand-in: an image pane of a stacked graph.</summary>
	public abstract class ImageDisplayBase { }

	/// <summary>Stand-in: an image pane that overlays several images.</summary>
	public abstract class OverlayedImageDisplay : ImageDisplayBase { }

	/// <summary>Stand-in: the settings of a single-image pane.</summary>
	public class SingleImageDisplaySettings { }
}

namespace OipData
{
	/// <summary>Stand-in: the source of optical images while logging.</summary>
	public abstract class OIPImageMonitor { }

	/// <summary>Stand-in: one optical still image.</summary>
	public abstract class OIPOpticalImage { }

	/// <summary>Stand-in: a depth shown on an axis.</summary>
	public abstract class OIPAxisValue { }
}
