/*
 * Runs the shear-wave recorder end to end against a connected acquisition device. Strikes are
 * triggered, and completed strikes come back through recorder events onto a blocking collection.
 * The recorder then writes, stacks, discards, packages and reloads the log. The device's lines are
 * passed straight to ProcessLine, so the recorder's state moves only as the device answers. Each
 * job relies on the state the previous one left, so their order matters.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using LogSetup;
using LogWizard;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.ShearWave;
using Recording;
using Xunit;

namespace SeismicLog.Tests
{
    [Collection("Acquisition unit")]
    public class RecorderTests
    {
        private static ShearWaveLogRecorder StartLog(string folder)
        {
            var recorder = new ShearWaveLogRecorder();
            // The wizard is disposed as soon as StartLog returns, so the recorder has to take what
            // it needs during the call.
            using (var wizard = new NewLogWizard(false) { FilePath = Path.Combine(folder, "Site1.log"), OffsetUnit = "m", XOffset = 1, Increment = 1, TakeLeftStrike = true, TakeRightStrike = true })
                recorder.StartLog(wizard);
            return recorder;
        }

        /// <summary>
        /// Blocks for up to 10 s waiting for the next completed strike, whichever of the two events
        /// produced it.
        /// </summary>
        private static ShearWaveStrike Strike(AcquisitionDevice device, BlockingCollection<ShearWaveStrike> done)
        {
            device.Trigger();
            ShearWaveStrike strike;
            Assert.True(done.TryTake(out strike, 10000), "the strike did not complete");
            return strike;
        }

        [Fact]
        public void StrikesAreRecordedStackedAndTheLogClosedAndReopened()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rec" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var recorder = StartLog(folder);
            // Recorder events may be raised on another thread; the blocking collection hands each
            // strike to the test thread in order.
            var done = new BlockingCollection<ShearWaveStrike>();
            recorder.StrikeCompleted += (s, e) => done.Add(e);
            recorder.StackStrikeCompleted += (s, e) => done.Add(e.BCFLBNDAJDPLADBHHFNLCHBMJALCPEDBGBMK());
            using (new UnitStandIn())
            using (var device = AcquisitionTests.Connect())
            {
                device.LineReceived += (s, line) => recorder.ProcessLine(line);
                device.SetSampleCount(1000);
                // Job 3: one strike, accepted.
                recorder.StartStrike(2.5f, StrikeDirection.Right);
                var strike = Strike(device, done);
                Assert.Equal(2.5f, strike.Depth);
                Assert.Equal(StrikeDirection.Right, strike.Direction);
                Assert.Equal(1000, strike.GetChannelData(1).Count());
                recorder.AcceptStrike();
                Assert.True(recorder.IsIdle());
                // Takes the newest Log_Site1_* folder in the temp path, so folders left by earlier
                // runs are passed over.
                string data = Directory.GetDirectories(Path.GetTempPath(), "Log_Site1_*").OrderBy(Directory.GetCreationTime).Last();
                // 1000 samples give 1008 lines, so each strike written adds eight lines beyond its
                // samples; the file name carries the log name, the depth with one decimal, the
                // unit and the side.
                Assert.Equal(1008, File.ReadAllLines(Path.Combine(data, "Data", "Site1.2.5m.R.raw")).Length);

                // Job 4: two strikes stacked at 3 m left, a third cancelled (the stack is shown again), the stack accepted; a second stack discarded.
                recorder.StartStrike(3f, StrikeDirection.Left);
                var first = Strike(device, done);
                recorder.StackStrike();
                Assert.True(recorder.IsStacking());
                // Each trigger produces new data, so the second strike differs from the first.
                Assert.NotEqual(first.GetChannelData(0), Strike(device, done).GetChannelData(0));
                recorder.StackStrike();
                Strike(device, done);
                // Cancelling while stacking publishes the stack again, which is the extra strike
                // taken below.
                recorder.CancelStrike();
                ShearWaveStrike shown;
                Assert.True(done.TryTake(out shown, 1000));
                Assert.Equal(1000, shown.GetChannelData(0).Count());
                recorder.AcceptStrike();
                // Accepting the stack writes both stacked strikes: 2 × 1008 lines.
                Assert.Equal(2 * 1008, File.ReadAllLines(Path.Combine(data, "Data", "Site1.3.0m.L.raw")).Length);
                recorder.StartStrike(4f, StrikeDirection.Left);
                Strike(device, done);
                recorder.StackStrike();
                recorder.CancelStrike();
                recorder.DiscardStack();
                Assert.False(recorder.IsStacking());
                // A discarded stack writes no file for 4 m.
                Assert.False(File.Exists(Path.Combine(data, "Data", "Site1.4.0m.L.raw")));

                // Job 5: close the log, and reopen it.
                recorder.ExportGeoFiles();
                recorder.ExportRevertFiles();
                Assert.True(recorder.SaveLog() && recorder.PackageLog());
                // Packaging removes the working data folder.
                Assert.False(Directory.Exists(data));
                var log = (ShearWaveLog)ShearWaveLogRecorder.LoadLog(Path.Combine(folder, "Site1.log"));
                // Only the accepted depths come back, in depth order; the discarded 4 m is absent.
                Assert.Equal(new[] { 2.5f, 3f }, log.Select(d => d.Depth).ToArray());
            }
        }
    }
}
