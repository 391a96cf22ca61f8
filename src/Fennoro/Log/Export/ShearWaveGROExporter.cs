/*
 * Writes the first channel of one shear-wave strike to a .gro text file as a metric depth line
 * followed by time, amplitude pairs. Pretrigger samples are skipped so time starts at zero. Folder
 * and file naming match the CSV exporter apart from the extension.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data.Seismic.ShearWave;

namespace Fennoro.Log.Export {
    internal static class ShearWaveGROExporter {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetMetricLength(float feetDepth) {
            return feetDepth * 0.3048;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Save(string folder, ShearWaveLog log, ShearWaveStrike strike, int strikeCount, bool storeInSubfoler = true) {
            if(!Directory.Exists(folder)) {
                Directory.CreateDirectory(folder);
            }
            string attachmentFolder = storeInSubfoler == false ? folder : Path.Combine(folder, Path.GetFileNameWithoutExtension(log.FileName));
            string filepath = Path.Combine(attachmentFolder, $"{Path.GetFileNameWithoutExtension(log.FileName)} Strike Depth {GetMetricLength(strike.Depth)} {strike.Direction.ToString().First()} {strikeCount}.gro");

            if (!Directory.Exists(attachmentFolder)) {
                Directory.CreateDirectory(attachmentFolder);
            }

            using (FileStream fs = new FileStream(filepath, FileMode.Create)) {
                using (StreamWriter sw = new StreamWriter(fs)) {
                    sw.WriteLine($"Depth (m) = {GetMetricLength(strike.Depth)}");
                    int sampleCount = strike.RawData.First().Count;
                    double delta = 1.0 / strike.SampleRate;
                    // Pretrigger samples are SampleRate × PretriggerTime, e.g. 4 × 2 = 8, so
                    // output starts at index 8 with time 0 and each row adds 1/SampleRate (0.25);
                    // if startIndex reaches sampleCount, only the depth line is written.
                    int startIndex = strike.SampleRate * strike.PretriggerTime;
                    double time = 0.0;
                    for (int i = startIndex; i < sampleCount; ++ i) {
                        sw.Write($"{time}, {strike.RawData[0][i]}");
                        sw.WriteLine();
                        time += delta;
                    }
                }
            }
        }
    }
}
