/*
 * Checks the shear-wave data model without hardware: how a strike turns raw samples into channel
 * data, how strikes stack, how a log groups strikes by depth and side, and how a log is serialized
 * and exported. Strikes are built by the Strike helper with fixed header values, so in every case
 * the baseline comes from the first pretrigger samples of each channel. Filter settings live on
 * the log and reach a strike only after it has been added, which the filter steps depend on. The
 * last test covers the custom data sets and their JSON form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Fennoro.Log.Data.CustomDataSets;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.ShearWave;
using Measurements;
using Newtonsoft.Json;
using Xunit;

namespace SeismicLog.Tests
{
    public class ShearWaveTests
    {
        // Header values as the recorder sets them, then one reading per channel per AppendData.
        private static ShearWaveStrike Strike(float depth, StrikeDirection side, params float[][] rows)
        {
            // Channels comes from the width of the first row; a PretriggerTime of 2 with a
            // SampleRate of 1 makes the first two samples the baseline.
            var strike = new ShearWaveStrike { Depth = depth, Direction = side, Channels = rows[0].Length, SampleRate = 1, PretriggerTime = 2, LogTime = 4, Gain = 3 };
            foreach (var row in rows)
            {
                strike.AppendData(row);
            }
            return strike;
        }

        private static float[] R(params float[] values) => values;

        [Fact]
        public void StrikeChannelsAreBaselineCorrectedInvertedAndFiltered()
        {
            var strike = Strike(1f, StrikeDirection.Left, R(1, 2), R(3, 2), R(5, 4), R(7, 6));
            // Channel 0 reads 1, 3, 5, 7 with baseline (1 + 3) / 2 = 2, giving −1, 1, 3, 5;
            // channel 1 reads 2, 2, 4, 6 with baseline 2.
            Assert.Equal(new[] { -1f, 1f, 3f, 5f }, strike.GetChannelData(0));
            Assert.Equal(new[] { 0f, 0f, 2f, 4f }, strike.GetChannelData(1));
            strike.InvertWave = true;
            Assert.Equal(new[] { 1f, -1f, -3f, -5f }, strike.GetChannelData(0));
            // Min and max are taken over the processed data, which here is inverted.
            Assert.Equal(-5f, strike.GetMin(0));
            Assert.Equal(1f, strike.GetMax(0));
            strike.PretriggerTime = 0;
            // With no pretrigger samples there is no baseline and reading fails; ToList forces the
            // enumeration so the throw happens inside the assertion.
            Assert.Throws<InvalidOperationException>(() => strike.GetChannelData(0).ToList());

            // Low-pass at the log's cut-off: the Nyquist ripple on a step is taken out, the level kept.
            var rows = new[] { R(0) }.Concat(Enumerable.Range(0, 199).Select(i => R(10 + (i % 2 == 0 ? 1 : -1)))).ToArray();
            var filtered = Strike(1f, StrikeDirection.Left, rows);
            // One pretrigger sample makes the leading zero the baseline, so the level stays at 10.
            filtered.PretriggerTime = 1;
            var log = new ShearWaveLog { Filter = true, FilterFrequencyCutoff = 50 };
            log.Add(filtered);
            // With the filter on, the ripple is smoothed out and the last sample lands within 0.01
            // of 10.
            Assert.InRange(filtered.GetChannelData(0).Last(), 9.99f, 10.01f);
            Assert.True(filtered.GetMax(0) < 10.6f);
            filtered.AppendData(R(10));
            // Data appended after the strike joined the log is still read: 200 + 1 = 201 samples.
            Assert.Equal(201, filtered.GetChannelData(0).Count());
            // Settings changed on the log take effect on the next read; at a cut-off of 499 most
            // of the ripple passes through.
            log.FilterFrequencyCutoff = 499;
            Assert.True(filtered.GetMax(0) > 10.8f);
            log.Filter = false;
            // With filtering off, the maximum is the raw 11 minus the baseline 0.
            Assert.Equal(11f, filtered.GetMax(0));
        }

        [Fact]
        public void StackedStrikeSumsTheProcessedChannels()
        {
            var stack = new ShearWaveStrikeStack();
            stack.AddStrike(Strike(2f, StrikeDirection.Right, R(0), R(0), R(4), R(6)));
            stack.AddStrike(Strike(2f, StrikeDirection.Right, R(2), R(2), R(3), R(3)));
            var stacked = (ShearWaveStrike)stack.GetStackedStrike();
            // The baseline-corrected channels are 0, 0, 4, 6 and 0, 0, 1, 1 (baseline 2), which
            // sum to 0, 0, 5, 7.
            Assert.Equal(new[] { 0f, 0f, 5f, 7f }, stacked.GetChannelData(0));
            // The stacked strike carries the header values of its strikes.
            Assert.Equal((2f, StrikeDirection.Right, 1, 1, 2, 4, 3), (stacked.Depth, stacked.Direction, stacked.Channels, stacked.SampleRate, stacked.PretriggerTime, stacked.LogTime, stacked.Gain));
            Assert.Equal(7f, stack.GetMax(0));
            Assert.Equal(0f, stack.GetMin(0));
            // A strike longer than the first one overruns the stack.
            Assert.Throws<IndexOutOfRangeException>(() => stack.AddStrike(Strike(2f, StrikeDirection.Right, R(0), R(0), R(0), R(0), R(1))));
        }

        /// <summary>
        /// Four strikes over two depths, added out of depth order: one left strike at 2, then one
        /// right and two left strikes at 1.
        /// </summary>
        private static ShearWaveLog LogWithStrikes()
        {
            var log = new ShearWaveLog { FileName = Path.Combine(Path.GetTempPath(), "Site 7.log"), Client = "Acme, Inc", Company = "Drill", ProjectId = "P1", OffsetX = 10f, StrikeConfiguration = 3, Date = new DateTime(2020, 5, 6, 7, 8, 0) };
            log.Add(Strike(2f, StrikeDirection.Left, R(1, 9), R(1, 9), R(4, 8)));
            log.Add(Strike(1f, StrikeDirection.Right, R(0, 0), R(0, 0), R(2, 2)));
            log.Add(Strike(1f, StrikeDirection.Left, R(0, 0), R(0, 0), R(3, 3)));
            log.Add(Strike(1f, StrikeDirection.Left, R(5, 5), R(5, 5), R(6, 6)));
            return log;
        }

        [Fact]
        public void LogGroupsStrikesByDepthAndSide()
        {
            var log = LogWithStrikes();
            // Depths come back sorted, whatever the order of adding.
            Assert.Equal(new[] { 1f, 2f }, log.Depths);
            Assert.Equal(new[] { 1f, 2f }, log.Select(x => x.Depth));
            // An int index picks a depth by its position, and a float index picks it by depth
            // value.
            Assert.Equal(2, log[1f].LeftStrikes.Count());
            Assert.Same(log[1f, StrikeDirection.Left], log[0].LeftStrike);
            // 6 is the third raw sample of channel 0 in the last-added left strike at depth 1, so
            // that strike is the depth's LeftStrike; RawData is not baseline-corrected.
            Assert.Equal(6f, log[0, StrikeDirection.Left].RawData[0][2]);
            Assert.Same(log.First, log[0].Default);
            // Last follows depth order, not the order of adding: it is the left strike at depth 2,
            // which was the first one added.
            Assert.Same(log[1].LeftStrike, log.Last);
            Assert.Null(log[1, StrikeDirection.Right]);
            // A position past the end gives null rather than an exception, while an unknown float
            // depth throws.
            Assert.Null(log[2, StrikeDirection.Left]);
            Assert.Throws<KeyNotFoundException>(() => log[1.5f]);
            // The same strike object cannot be added twice.
            Assert.Throws<InvalidOperationException>(() => log.Add(log.First));
            // Depths are matched exactly, so 1.00001 starts a third depth.
            log.Add(Strike(1.00001f, StrikeDirection.Right, R(0)));
            Assert.Equal(3, log.Count());
            Assert.Null(new ShearWaveLog().Last);
        }

        [Fact]
        public void LogIsSavedAndLoadedWhole()
        {
            var log = LogWithStrikes();
            var stream = new MemoryStream();
            new DataContractSerializer(log.GetType()).WriteObject(stream, log);
            stream.Position = 0;
            // The log makes a round trip through DataContractSerializer in memory.
            var loaded = (ShearWaveLog)new DataContractSerializer(typeof(ShearWaveLog)).ReadObject(stream);
            Assert.Equal((log.FileName, log.Client, log.Company, log.ProjectId, log.OffsetX, log.StrikeConfiguration, log.Date), (loaded.FileName, loaded.Client, loaded.Company, loaded.ProjectId, loaded.OffsetX, loaded.StrikeConfiguration, loaded.Date));
            Assert.Equal(log.Depths, loaded.Depths);
            var strikes = loaded.SelectMany(x => x.LeftStrikes.Concat(x.RightStrikes)).Cast<ShearWaveStrike>().ToList();
            Assert.Equal(4, strikes.Count);
            // Every loaded strike points back to the loaded log, not to the original one.
            Assert.All(strikes, s => Assert.Same(loaded, s.ParentLog));
            Assert.Equal(log[1f, StrikeDirection.Right].GetChannelData(1), loaded[1f, StrikeDirection.Right].GetChannelData(1));
            Assert.Equal((3, 2, 4, 1), (loaded.Last.Gain, loaded.Last.Channels, loaded.Last.LogTime, loaded.Last.SampleRate));
        }

        [Fact]
        public void StrikesAreExportedAsCsvAndGro()
        {
            var log = LogWithStrikes();
            string folder = Path.Combine(Path.GetTempPath(), "swexport" + Guid.NewGuid().ToString("N"));
            try
            {
                log.ExportToGeoFileFormat(folder, false);
                log.ExportToSpasFileFormat(folder);
                // The expected depth text is 1 × 0.3048 in metres, formatted with the current
                // culture.
                string depth = $"{1f * 0.3048}";
                // The trailing 1 picks the second left strike at depth 1, whose raw rows close the
                // file.
                var csv = File.ReadAllLines(Path.Combine(folder, $"Site 7 Strike Depth {depth} L 1.csv"));
                Assert.Equal("Well Information", csv[0]);
                // The client value appears with its comma turned into a period.
                Assert.Contains("Country, Acme. Inc", csv);
                Assert.Contains($"Depth, {depth} m", csv);
                // 50 % matches the helper's PretriggerTime of 2 over its LogTime of 4.
                Assert.Contains("First Signal Time, 50 %", csv);
                Assert.Equal(new[] { "5, 5", "5, 5", "6, 6" }, csv.Skip(csv.Length - 3));
                // There is one CSV per strike in the folder.
                Assert.Equal(4, Directory.GetFiles(folder).Length);

                // The gro files go into a subfolder named after the log file; index 0 is the only
                // right strike at depth 1.
                var gro = File.ReadAllLines(Path.Combine(folder, "Site 7", $"Site 7 Strike Depth {depth} R 0.gro"));
                Assert.Equal(new[] { $"Depth (m) = {depth}", "0, 2" }, gro);
                Assert.Equal(4, Directory.GetFiles(Path.Combine(folder, "Site 7")).Length);
            }
            finally
            {
                // Removes both exports even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CustomDataSetsHoldWaterLevelsAndReadFromJson()
        {
            var swl = new SwlDataSet(new Dictionary<int, IDictionary<int, float>>());
            swl.Add(new SwlDataPoint(1, 2, 3f));
            swl.Add(new SwlDataPoint(1, 4, 5f));
            swl.Add(new SwlDataPoint(1, 2, 7f));
            // A second point with the same two keys replaces the earlier value, so 3 becomes 7.
            Assert.Equal(new Dictionary<int, float> { { 2, 7f }, { 4, 5f } }, swl.DataPoints[1]);

            var column = JsonConvert.DeserializeObject<CustomColumnObject>("{\"Title\":\"Moisture\",\"Units\":\"%\",\"Points\":[{\"EnglishDepth\":3.28,\"MetricDepth\":1,\"Value\":12.5}]}");
            // FullTitle joins the title with the units in brackets.
            Assert.Equal("Moisture (%)", column.FullTitle);
            Assert.Equal((3.28f, 1f, 12.5f), (column.Points[0].EnglishDepth, column.Points[0].MetricDepth, column.Points[0].Value));
            // The object is serialized and read back, so both constructor arguments have to
            // survive the JSON round trip.
            var elevation = JsonConvert.DeserializeObject<CustomElevationObject>(JsonConvert.SerializeObject(new CustomElevationObject(328f, 100f)));
            Assert.Equal((328f, 100f), (elevation.English, elevation.Metric));
        }
    }
}
