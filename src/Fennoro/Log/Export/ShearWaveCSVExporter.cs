/*
 * Writes one shear-wave strike to a CSV file: a header block of well and channel metadata, partly
 * from the log and partly fixed text, then the raw waveform as rows of samples with one column per
 * channel. Depths and offsets are converted from feet to metres on output. The file lands either
 * directly in folder or in a subfolder named after the log file, and an existing file of the same
 * name is overwritten.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data.Optical;
using Fennoro.Log.Data.Seismic.ShearWave;

namespace Fennoro.Log.Export {
    internal static class ShearWaveCSVExporter {
        /// <summary>
        /// Multiplies by 0.3048 metres per foot, e.g. 10 ft gives 3.048 m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetMetricLength(float feetDepth) {
            return feetDepth * 0.3048;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Save(string folder, ShearWaveLog log, ShearWaveStrike strike, int strikeCount, bool storeInSubfolder = true) {
            if(!Directory.Exists(folder)) {
                Directory.CreateDirectory(folder);
            }
            // With the subfolder on, log "Run7.dat" under "out" goes to "out/Run7"; the name joins
            // log name, metric depth, first letter of the direction's name and strikeCount, so
            // strikeCount separates strikes sharing depth and direction.
            string attachmentFolder = storeInSubfolder == false ? folder : Path.Combine(folder, Path.GetFileNameWithoutExtension(log.FileName));
            string filepath = Path.Combine(attachmentFolder, $"{Path.GetFileNameWithoutExtension(log.FileName)} Strike Depth {GetMetricLength(strike.Depth)} {strike.Direction.ToString().First()} {strikeCount}.csv");

            // Only folder was ensured above, and FileStream fails on a missing directory, so the
            // subfolder must exist first.
            if (!Directory.Exists(attachmentFolder)) {
                Directory.CreateDirectory(attachmentFolder);
            }

            using (FileStream fs = new FileStream(filepath, FileMode.Create)) {
                using (StreamWriter sw = new StreamWriter(fs)) {
                    sw.WriteLine("Well Information");
                    sw.WriteLine("Well name, Duplicate well 1");
                    sw.WriteLine("Well identifier, Duplicate well id 1");
                    sw.WriteLine("Operation, Drilling");
                    sw.WriteLine("API, Duplicate API 1");
                    // Commas in free text become dots so the value stays in one CSV column; a null
                    // field yields an empty value, because ?. gives null and concatenation treats
                    // null as empty.
                    sw.WriteLine("Country, " + log.Client?.Replace(",", "."));
                    sw.WriteLine("State, " + log.ProjectId?.Replace(",", "."));
                    sw.WriteLine("County, " + log.ProjectLocation?.Replace(",", "."));
                    sw.WriteLine("Company, " + log.Company?.Replace(",", "."));
                    sw.WriteLine("Job, " + log.Operator?.Replace(",", "."));
                    // Uses the current culture's short date and time formats.
                    sw.WriteLine("Run Date, " + log.Date.ToShortDateString() + ".");
                    sw.WriteLine("Run Time, " + log.Date.ToShortTimeString() + ".");
                    sw.WriteLine($"Well Geographical X, {GetMetricLength(log.OffsetX)} m");
                    sw.WriteLine($"Well Geographical Y, {GetMetricLength(log.OffsetY)} m");
                    sw.WriteLine("Well comment, " + Path.GetFileNameWithoutExtension(log.FileName).Replace(",", "."));
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("Channel Arm 1 information");
                    sw.WriteLine("Well Name, Duplicate well 1");
                    sw.WriteLine("Well Identifier, Duplicate well id 1");
                    sw.WriteLine("Channel, Arm 1");
                    sw.WriteLine("Type, Sonic 15");
                    sw.WriteLine($"Depth, {GetMetricLength(strike.Depth)} m");
                    sw.WriteLine("Type of wave, P&S auto");
                    sw.WriteLine("S-Wave Quality Factor, Average");
                    sw.WriteLine("Tool, Collated Sonic Array");
                    sw.WriteLine($"Tool Gain, {strike.Gain}");
                    // Pretrigger time as a percentage of log time, e.g. 2 of 10 ms gives 20 %; the
                    // multiplication is floating-point, so a zero LogTime gives infinity or NaN,
                    // not an exception.
                    sw.WriteLine($"First Signal Time, {100.0f * strike.PretriggerTime / strike.LogTime} %");
                    sw.WriteLine($"Logging time per depth point, {strike.LogTime} ms");
                    sw.WriteLine("Waveform data");
                    // The period is the reciprocal of the rate, e.g. rate 4 gives 0.25.
                    sw.WriteLine($"Sample Rate (ms), {1.0 / strike.SampleRate}, frequency (kHz), {strike.SampleRate}");
                    sw.WriteLine("Samples (nb, CSV related)");
                    sw.WriteLine($"Tool Gain, {strike.Gain}");
                    sw.WriteLine($"First Signal Time, {100.0f * strike.PretriggerTime / strike.LogTime} %");
                    sw.WriteLine($"Logging time per depth point, {strike.LogTime} ms");
                    sw.WriteLine("Waveform data (#sample rates: 0)");
                    sw.WriteLine($"Sample Rate (ms), {1.0 / strike.SampleRate}, frequency (kHz), {strike.SampleRate}");
                    sw.WriteLine("Samples (nb, CSV related)");
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("Waveform data (#Receivers:[1]");
                    sw.WriteLine("Number of Sample Rates:	[0])");

                    // Row i holds sample i of every channel j; the row count comes from the first
                    // channel, so every channel needs at least that many samples, and an empty
                    // RawData makes First() throw.
                    int sampleCount = strike.RawData.First().Count;
                    for (int i = 0; i < sampleCount; ++ i) {
                        for (int j = 0; j < strike.RawData.Length; ++j) {
                            if(j > 0) {
                                sw.Write(", ");
                            }
                            sw.Write($"{strike.RawData[j][i]}");
                        }
                        sw.WriteLine();
                    }
                }
            }
        }
    }
}
