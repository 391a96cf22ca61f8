using System;
using System.Linq;
using Fennoro.Components.Imaging;
using Fennoro.Log.Data.Optical;
using Xunit;

namespace SeismicLog.Tests
{
    // File names are built from the hidden-string stand-in, which gives each string its id as
    // text: prefix 26484 = still, 26470 = standard, the depth pattern matches "26498".
    public class GraphPartsTests
    {
        static readonly Func<double, DisplayDepth> InFeet = d => new DisplayDepth(d * 3.28084, "ft");

        [Fact]
        public void ImageNameGivesTypeDepthAndOpticalState()
        {
            var still = new LogImage("26484 26498.B 13.png", InFeet);
            Assert.Equal(ImageType.Still, still.ImageType);
            Assert.Equal(26498, still.Depth);
            Assert.Equal(OpticalStateSpecific.Camera275nm, still.OpticalState);
            Assert.Equal("26484 26498", still.Name);
            Assert.Equal(26498 * 3.28084, still.GetDisplayDepth(), 6);
            Assert.Equal(new DisplayDepth(26498 * 3.28084, "ft").Text, still.GetDepthText());
        }

        [Fact]
        public void ImageNameWithoutPrefixOrDepthOrTypeDetection()
        {
            var unknown = new LogImage("photo.IR.png", InFeet);
            Assert.Equal(ImageType.Invalid, unknown.ImageType);
            Assert.True(double.IsNaN(unknown.Depth));
            Assert.Equal(OpticalStateSpecific.CameraIR, unknown.OpticalState);
            var undetected = new LogImage("26470 26498.Visible.png", InFeet, false);
            Assert.Equal(ImageType.Invalid, undetected.ImageType);
            Assert.Equal(OpticalStateSpecific.CameraVisible, undetected.OpticalState);
            Assert.Equal(26498, undetected.Depth);
            Assert.Equal(ImageType.Standard, new LogImage("26470 26498.Visible.png", InFeet).ImageType);
            Assert.Equal("26402", new LogImage(12.5, InFeet).GetDescription());
        }
    }
}
