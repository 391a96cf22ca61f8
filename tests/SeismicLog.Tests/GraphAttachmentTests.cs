/*
 * Checks that a y-axis attachment reflects its graph's later changes while attached, keeps the
 * last values once detached, survives binary serialization, and writes them onto a new graph.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Fennoro.Components.Graphing;
using SeismicLog.Graphing;
using Xunit;

namespace SeismicLog.Tests
{
    public class GraphAttachmentTests
    {
        static T RoundTrip<T>(T value)
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, value);
            stream.Position = 0;
            return (T)new BinaryFormatter().Deserialize(stream);
        }

        [Fact]
        public void YAxisAttachmentFollowsItsGraphAndRestoresOntoAnother()
        {
            var a = new SingleLineGraph();
            a.YAxis.Min = 2; a.YAxis.Max = 9; a.AltYAxis.UsesAutoPrecision = false; a.AltYAxis.Precision = 4; a.GridYSpacing = 1.5f;
            var attachment = new GraphYAxisAttachment(a);
            // These changes come after the attachment was made yet show up in saved and on b, so
            // the attachment reads its graph rather than a copy made at construction.
            a.YAxis.Max = 12; a.GridYSpacing = 3;
            var saved = RoundTrip(attachment);
            attachment.DetachFromGraph();
            a.YAxis.Min = -5; a.GridYSpacing = 7;
            var b = new SingleLineGraph();
            saved.AttachToGraph(b, false);
            Assert.Equal(new object[] { 2f, 12f, false, 4, 3f }, new object[] { b.YAxis.Min, b.YAxis.Max, b.AltYAxis.UsesAutoPrecision, b.AltYAxis.Precision, b.GridYSpacing });
            var c = new SingleLineGraph();
            // Max and spacing set on a after DetachFromGraph do not reach c, which gets Min 2 and
            // spacing 3.
            RoundTrip(attachment).AttachToGraph(c, false);
            Assert.Equal(new object[] { 2f, 3f }, new object[] { c.YAxis.Min, c.GridYSpacing });
        }
    }
}
