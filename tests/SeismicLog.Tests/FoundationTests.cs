using System;
using System.Linq;
using Common;
using Fennoro.Log.Data.Optical;
using SeismicLog.Numerics;
using SeismicLog.Sorting;
using Xunit;

// Windows Forms under Mono takes one UI thread at a time, and the stand-in unit one link: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SeismicLog.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void NaturalOrderPutsNumbersByValue()
        {
            var sorted = new object[] { "a10", "a9", "a007b", "b1", "a7a" }.OrderBy(x => x, new NaturalStringComparer()).ToArray();
            Assert.Equal(new object[] { "a7a", "a007b", "a9", "a10", "b1" }, sorted);
            Assert.Equal(0, new NaturalStringComparer().Compare("x", 3));
        }

        [Fact]
        public void GuidParsingReportsFailureWithoutException()
        {
            Guid guid;
            Assert.True(Utilities.GuidHelper.TryParse("0f8fad5b-d9cb-469f-a165-70867728950e", out guid));
            Assert.Equal(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), guid);
            Assert.False(Utilities.GuidHelper.TryParse("not a guid", out guid));
            Assert.Equal(Guid.Empty, guid);
            Assert.Throws<ArgumentNullException>(() => Utilities.GuidHelper.TryParse(null, out guid));
        }

        [Fact]
        public void CoordinatesAreWrittenInDegreesMinutesSeconds()
        {
            Assert.Equal("45° 30' 0\" N / 122° 15' 0\" W", Utils.FormatLatLon(45.5, -122.25));
            Assert.Equal("0° 0' 0\" ", Utils.FormatLatitude(0));
        }

        [Fact]
        public void DisplayUnitsArePixelsOnTheScreen()
        {
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                g.PageUnit = System.Drawing.GraphicsUnit.Display;
                Assert.Equal(new System.Drawing.Rectangle(0, 0, 100, 50), Utils.ToDeviceRectangle(g, new System.Drawing.RectangleF(0, 0, 100, 50)));
            }
        }

        [Fact]
        public void LineFilterRangeIsWrittenAndReadBack()
        {
            var hue = new LineFilterRange(0, 255, FilterRangeType.Hue);
            Assert.Equal(360.0, hue.RadMax, 3);
            var saturation = new LineFilterRange(51, 255, FilterRangeType.Saturation);
            Assert.Equal(0.2, saturation.Radmin, 3);

            var back = LineFilterRange.FromStream(saturation.Serialize());
            Assert.True(saturation.Equals(back));
            Assert.Throws<InvalidOperationException>(() => LineFilterRange.FromStream(new System.IO.MemoryStream(new byte[5])));
        }

        [Fact]
        public void PrecisionAboveFifteenIsRefused()
        {
            var value = new PrecisionValue(15, 2.5);
            Assert.Equal(15, value.Precision);
            Assert.Equal(2.5, value.GetValue());
            Assert.True(double.IsNaN(new PrecisionValue().GetValue()));
            Assert.Throws<ArgumentOutOfRangeException>(() => new PrecisionValue(16, 0));
        }
    }
}
