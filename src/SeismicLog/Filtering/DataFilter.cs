using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using Fennoro.Log.Data.Seismic;

namespace SeismicLog.Filtering
{
    /// <summary>
    /// Gathers each station's waveform lines from a waveform archive, fed one line at a time, and
    /// writes them beside the archive aligned to each station's strike, without the stations left
    /// empty, in order of distance.
    /// </summary>
    public class DataFilter
    {
        private class Station
        {
            public float Distance;
            public StrikeDirection Strike;
            /// <summary>
            /// One list per component: its header line, then its sample lines.
            /// </summary>
            public List<List<string>> Components = new List<List<string>>();
        }

        /// <summary>
        /// A component header such as "Ground displacement waveform - Seismic phase, N, comp N,
        /// channel NA"; the group is the component after "comp".
        /// </summary>
        private static readonly Regex componentHeader = new Regex("^Ground displacement waveform - .*, comp (\\w+),");

        private readonly List<Station> stations = new List<Station>();
        /// <summary>
        /// The station lines are added to; null while skipping.
        /// </summary>
        private Station current;
        private string archivePath;

        public void Load(string path)
        {
            // Opening the archive checks that it can be read before any line is fed.
            using (ZipFile.OpenRead(path))
            {
            }
            archivePath = path;
            stations.Clear();
            current = null;
        }

        public bool IsSkipping()
        {
            return current == null;
        }

        public void BeginComponent(float distance, StrikeDirection strike)
        {
            current = new Station { Distance = distance, Strike = strike };
            stations.Add(current);
        }

        public void AddLine(string line)
        {
            if (current.Components.Count == 0 || componentHeader.IsMatch(line))
            {
                current.Components.Add(new List<string>());
            }
            current.Components[current.Components.Count - 1].Add(line);
        }

        public void EndOfStation()
        {
            current = null;
        }

        public void StartSkipping()
        {
            current = null;
        }

        /// <summary>
        /// Keeps of each station only the component along its strike: N for North, and for
        /// Transverse the horizontal component that is neither N nor Z.
        /// </summary>
        public void Align()
        {
            foreach (Station station in stations)
            {
                station.Components = station.Components.Where(c =>
                {
                    string component = componentHeader.Match(c[0]).Groups[1].Value;
                    return station.Strike == StrikeDirection.North ? component == "N" : component != "N" && component != "Z" && component.Length > 0;
                }).Take(1).ToList();
            }
        }

        /// <summary>
        /// Drops the stations that have no samples left.
        /// </summary>
        public void Filter()
        {
            stations.RemoveAll(s => s.Components.Count == 0 || s.Components[0].Count < 2);
        }

        /// <summary>
        /// Orders the stations by distance; stations at the same distance keep their order.
        /// </summary>
        public void Sort()
        {
            List<Station> sorted = stations.OrderBy(s => s.Distance).ToList();
            stations.Clear();
            stations.AddRange(sorted);
        }

        /// <summary>
        /// Writes "&lt;archive&gt;_DFA.txt" beside the archive: for each station a line with its
        /// distance and strike (N or T), then its component lines.
        /// </summary>
        public void Save()
        {
            string path = Path.Combine(Path.GetDirectoryName(archivePath), Path.GetFileNameWithoutExtension(archivePath) + "_DFA.txt");
            using (StreamWriter writer = new StreamWriter(path))
            {
                foreach (Station station in stations)
                {
                    writer.WriteLine(station.Distance.ToString(CultureInfo.InvariantCulture) + " " + (station.Strike == StrikeDirection.North ? "N" : "T"));
                    foreach (List<string> component in station.Components)
                    {
                        foreach (string line in component)
                        {
                            writer.WriteLine(line);
                        }
                    }
                }
            }
        }
    }
}
