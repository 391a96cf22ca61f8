/*
 * Describes one log image: either a bare depth marker or an image file whose name encodes its
 * kind, filter position and depth. The file-path constructor peels extensions off the name from
 * right to left to find a type marker and a filter name, then extracts the depth with a regular
 * expression. Depth stays in native units, and the injected converter produces the display value
 * and text on each request.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace SeismicLog
{
    public class LogImage
    {
        public readonly Fennoro.Components.Imaging.ImageType ImageType;
        public readonly double Depth;
        public readonly string FilePath;
        public readonly string Name;
        public Fennoro.Log.Data.Optical.OpticalStateSpecific OpticalState;
        /// <summary>
        /// When the image was taken, as the image monitor reads it from the file or archive entry;
        /// images sharing it belong to one capture series.
        /// </summary>
        public DateTime Timestamp;

        /// <summary>
        /// Both depth getters call this anew, so their results follow whatever the delegate returns
        /// at that moment.
        /// </summary>
        Func<double, DisplayDepth> _convertFromNative;

        /// <summary>
        /// If the file name held no depth, Depth is NaN and is passed to the converter unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDisplayDepth() => _convertFromNative(Depth)
            .Depth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDepthText() => _convertFromNative(Depth)
            .Text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDescription()
        {
            // Invalid gets a fixed text, Still wraps the filter's friendly name in a format
            // string, and every other type shows the friendly name alone.
            if (ImageType == Fennoro.Components.Imaging.ImageType.Invalid)
            {
                return EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26402);
            }
            else if (ImageType == Fennoro.Components.Imaging.ImageType.Still)
            {
                return string.Format(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26422),
                    FilterWheel.ToFriendlyName(OpticalState));
            }
            else
            {
                return FilterWheel.ToFriendlyName(OpticalState);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogImage(double depth,
            Func<double, DisplayDepth> convertFromNative)
            : base()
        {
            // A depth-only marker has no file, no filter and the Invalid type, and Name is left
            // null.
            ImageType = Fennoro.Components.Imaging.ImageType.Invalid;
            Depth = depth;
            _convertFromNative = convertFromNative;
            FilePath = null;
            OpticalState = Fennoro.Log.Data.Optical.OpticalStateSpecific.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogImage(string filePath,
            Func<double, DisplayDepth> convertFromNative)
            : this(filePath, convertFromNative, true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogImage(string filePath,
            Func<double, DisplayDepth> convertFromNative, bool detectType)
            : base()
        {
            FilePath = filePath ?? "";
            _convertFromNative = convertFromNative;

            // For a path ending in a.b.c.jpg, name becomes a.b.c, ext becomes .c and name then
            // becomes a.b, so the final extension is dropped and the next one inward is inspected.
            string name = Path.GetFileNameWithoutExtension(FilePath);
            string ext = Path.GetExtension(name);
            name = Path.GetFileNameWithoutExtension(name);

            // A pre- or post-test marker extension is consumed and the next one inward becomes the
            // filter name; continuing the example, if .c is the marker, ext becomes .b and name
            // becomes a.
            if (ext == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26444))
            {
                ImageType = Fennoro.Components.Imaging.ImageType.PreTest;
                ext = Path.GetExtension(name);
                name = Path.GetFileNameWithoutExtension(name);
            }
            else if (ext == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26456))
            {
                ImageType = Fennoro.Components.Imaging.ImageType.PostTest;
                ext = Path.GetExtension(name);
                name = Path.GetFileNameWithoutExtension(name);
            }
            else if (name.StartsWith(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26470)))
            {
                ImageType = Fennoro.Components.Imaging.ImageType.Standard;
            }
            else if (name.StartsWith(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26484)))
            {
                ImageType = Fennoro.Components.Imaging.ImageType.Still;
            }
            else
            {
                ImageType = Fennoro.Components.Imaging.ImageType.Invalid;
            }

            // The leftover extension names the filter position; with no extension, an empty string
            // is passed.
            OpticalState = FilterWheel.FromHardwareName(ext.TrimStart('.'));

            Match match = Regex.Match(name, EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(26498));
            if (match.Success)
            {
                // Underscores in the matched depth stand for the decimal point, so swapping in the
                // current culture's separator lets the culture-sensitive Parse read 12_5 as 12.5.
                char sep = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                Depth = float.Parse(match.Value.Replace('_', sep));
            }
            else
            {
                Depth = double.NaN;
            }

            Name = name;

            // With detection off, the type is reset after parsing, while filter, depth and name
            // are still taken from the file name.
            if (!detectType)
            {
                ImageType = Fennoro.Components.Imaging.ImageType.Invalid;
            }
        }
    }
}
