/*
 * Tests that drive AcquisitionDevice over a serial link against a Python script, run as a child
 * process, that answers as the acquisition unit on a pseudo-terminal. UnitStandIn starts that
 * script and waits for it, and disposing it ends the script. Connect subscribes to the scan's
 * outcome events before starting the scan, then waits for whichever comes first. A test must hold
 * a UnitStandIn while it connects, because without one the scan ends in ConnectionFailed.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;
using ZenneNo;

namespace SeismicLog.Tests
{
    /// <summary>Starts and stops the acquisition-unit stand-in (stubs/acquisition-unit/unit.py) on its pseudo-terminal.</summary>
    public sealed class UnitStandIn : IDisposable
    {
        public const string Link = "/dev/ttyUSB-seismic";
        private readonly Process process;

        public UnitStandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary's folder, one parent at a time, until a folder holding
            // stubs/acquisition-unit is found.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "acquisition-unit")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "acquisition-unit", "unit.py")}\" {Link}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the script writes its first output line, so the link exists before any
            // test opens it.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Sends the default termination signal through the kill command, then gives the script
            // up to 5 seconds to exit.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(5000);
        }
    }

    [Collection("Acquisition unit")]
    public class AcquisitionTests
    {
        internal static AcquisitionDevice Connect(BlockingCollection<string> lines = null)
        {
            var device = new AcquisitionDevice();
            var result = new BlockingCollection<string>();
            // Both handlers go on before ConfigurePort, so an outcome raised quickly is still
            // caught; each adds one word that TryTake below receives.
            device.Connected += (s, e) => result.Add("connected");
            device.ConnectionFailed += (s, e) => result.Add("failed");
            if (lines != null)
                device.LineReceived += (s, line) => lines.Add(line);
            device.ConfigurePort();
            string outcome;
            Assert.True(result.TryTake(out outcome, 30000), "no scan result");
            Assert.True(outcome == "connected", "the unit was not found (is stubs/acquisition-unit/ptymodem.so in LD_PRELOAD? see README)");
            return device;
        }

        [Fact]
        public void ScanFindsTheUnitAndFailsWithoutIt()
        {
            using (new UnitStandIn())
            using (Connect())
            {
            }
            // Both usings have ended here, so the script is gone and a second scan must report
            // failure instead of connecting.
            var device = new AcquisitionDevice();
            var failed = new ManualResetEventSlim();
            device.ConnectionFailed += (s, e) => failed.Set();
            device.ConfigurePort();
            Assert.True(failed.Wait(30000));
            device.Dispose();
        }

        [Fact]
        public void GainAndIntervalComeBackFromTheUnitClamped()
        {
            using (new UnitStandIn())
            using (var device = Connect())
            {
                var gain = new BlockingCollection<string>();
                var interval = new BlockingCollection<string>();
                device.Channel1ValueReceived += (s, v) => gain.Add(v);
                device.Channel2ValueReceived += (s, v) => interval.Add(v);
                string value;
                // Replies arrive as text with a leading space; the interval is clamped by the
                // unit, so 50 comes back as 200 and 99999 as 2300.
                device.SetGain(Gain.G100);
                Assert.True(gain.TryTake(out value, 5000));
                Assert.Equal(" 100", value);
                device.SetInterval(50);
                Assert.True(interval.TryTake(out value, 5000));
                Assert.Equal(" 200", value);
                device.SetInterval(99999);
                Assert.True(interval.TryTake(out value, 5000));
                Assert.Equal(" 2300", value);
            }
        }
    }
}
