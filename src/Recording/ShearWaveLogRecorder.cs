/*
 * Records seismic shear-wave strikes into a log kept in a temporary working directory, and loads,
 * saves and zips that log. A log is created by StartLog or loaded by OpenWorkingDirectory before
 * StartStrike will accept a strike. Text lines from the instrument are then fed to ProcessLine,
 * which fills the current strike and raises events. Strikes are either accepted one at a time or
 * stacked and accepted together; each acceptance appends the strike's raw lines to a file under
 * "Data" and saves the log. PackageLog finally zips the whole working directory into the log's
 * file name and deletes the directory.
 */
using Fennoro.Log.Data.Seismic.ShearWave;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LogSetup;
using Fennoro.Log.Data.Seismic;

namespace Recording
{
    /// <summary>
    /// Not synchronised apart from the event accessors, so the strike, stack and raw-line fields
    /// assume one caller at a time.
    /// </summary>
    internal class ShearWaveLogRecorder
    {
        /// <summary>
        /// Null until StartLog or OpenWorkingDirectory succeeds, and again after CloseLog;
        /// StartStrike refuses to run while it is null.
        /// </summary>
        private ShearWaveLog _log;
        /// <summary>
        /// Every line passed to ProcessLine while a strike is open, including header lines and
        /// start/stop markers, so the raw files hold the full transcript.
        /// </summary>
        private List<string> _rawLines;
        /// <summary>
        /// Null means idle: ProcessLine ignores input and StartStrike is allowed.
        /// </summary>
        private ShearWaveStrike _currentStrike;
        /// <summary>
        /// Non-null only while strikes are being stacked; AcceptStrike and DiscardStack set it back
        /// to null.
        /// </summary>
        private ShearWaveStrikeStack _stack;
        /// <summary>
        /// False while header lines are read; turned on by a "start" line and off by the next
        /// "start".
        /// </summary>
        private bool _receivingData;
        /// <summary>
        /// Root for the saved log, the "Data" raw files and the export folders; PackageLog zips and
        /// deletes it.
        /// </summary>
        private string _workingDirectory;
        private EventHandler<ShearWaveStrike> _strikeCompleted;
        private EventHandler<StrikeDataEventArgs> _dataReceived;
        private EventHandler<StackStrikeEventArgs> _stackStrikeCompleted;

        public ShearWaveLog Log
        {
            get { return _log; }
        }

        public bool IsStacking()
        {
            return _stack != null;
        }

        public bool IsIdle()
        {
            return _currentStrike == null;
        }

        public event EventHandler<ShearWaveStrike> StrikeCompleted
        {
            add
            {
                // Lock-free add: combine with a snapshot and publish only if the field still holds
                // that snapshot, otherwise retry with the value another thread stored in between.
                EventHandler<ShearWaveStrike> handler = _strikeCompleted;
                EventHandler<ShearWaveStrike> snapshot;
                do
                {
                    snapshot = handler;
                    EventHandler<ShearWaveStrike> updated = (EventHandler<ShearWaveStrike>)Delegate.Combine(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _strikeCompleted, updated, snapshot);
                }
                while ((object)handler != snapshot);
            }
            remove
            {
                // Same compare-and-swap loop as add, using Delegate.Remove on the snapshot.
                EventHandler<ShearWaveStrike> handler = _strikeCompleted;
                EventHandler<ShearWaveStrike> snapshot;
                do
                {
                    snapshot = handler;
                    EventHandler<ShearWaveStrike> updated = (EventHandler<ShearWaveStrike>)Delegate.Remove(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _strikeCompleted, updated, snapshot);
                }
                while ((object)handler != snapshot);
            }
        }

        public event EventHandler<StrikeDataEventArgs> DataReceived
        {
            add
            {
                EventHandler<StrikeDataEventArgs> handler = _dataReceived;
                EventHandler<StrikeDataEventArgs> snapshot;
                do
                {
                    snapshot = handler;
                    EventHandler<StrikeDataEventArgs> updated = (EventHandler<StrikeDataEventArgs>)Delegate.Combine(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _dataReceived, updated, snapshot);
                }
                while ((object)handler != snapshot);
            }
            remove
            {
                EventHandler<StrikeDataEventArgs> handler = _dataReceived;
                EventHandler<StrikeDataEventArgs> snapshot;
                do
                {
                    snapshot = handler;
                    EventHandler<StrikeDataEventArgs> updated = (EventHandler<StrikeDataEventArgs>)Delegate.Remove(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _dataReceived, updated, snapshot);
                }
                while ((object)handler != snapshot);
            }
        }

        public event EventHandler<StackStrikeEventArgs> StackStrikeCompleted
        {
            add
            {
                EventHandler<StackStrikeEventArgs> handler = _stackStrikeCompleted;
                EventHandler<StackStrikeEventArgs> snapshot;
                do
                {
                    snapshot = handler;
                    EventHandler<StackStrikeEventArgs> updated = (EventHandler<StackStrikeEventArgs>)Delegate.Combine(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _stackStrikeCompleted, updated, snapshot);
                }
                while ((object)handler != snapshot);
            }
            remove
            {
                EventHandler<StackStrikeEventArgs> handler = _stackStrikeCompleted;
                EventHandler<StackStrikeEventArgs> snapshot;
                do
                {
                    snapshot = handler;
                    EventHandler<StackStrikeEventArgs> updated = (EventHandler<StackStrikeEventArgs>)Delegate.Remove(snapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _stackStrikeCompleted, updated, snapshot);
                }
                while ((object)handler != snapshot);
            }
        }

        public void StartStrike(float depth, StrikeDirection direction)
        {
            if (_log == null)
            {
                throw new InvalidOperationException("Cannot add strikes before a log is started.");
            }
            // Only one strike can be open; accept, cancel or stack it first.
            if (_currentStrike != null)
            {
                throw new InvalidOperationException("Cannot start a strike while currently recording.");
            }
            _rawLines = new List<string>();
            _currentStrike = new ShearWaveStrike
            {
                Depth = depth,
                Direction = direction
            };
        }

        /// <summary>
        /// Reuses the depth and direction of the open strike; any stack is kept, so with stacking
        /// CancelStrike also raises StrikeCompleted before the new strike starts.
        /// </summary>
        public void RestartStrike()
        {
            float depth = _currentStrike.Depth;
            StrikeDirection direction = _currentStrike.Direction;
            CancelStrike();
            StartStrike(depth, direction);
        }

        /// <summary>
        /// Adds the open strike to the stack, appends its raw lines to the stack's raw file, and
        /// opens a fresh strike at the same depth and direction for the next hit.
        /// </summary>
        public void StackStrike()
        {
            if (_stack == null)
            {
                _stack = new ShearWaveStrikeStack();
            }
            if (_currentStrike != null)
            {
                _stack.AddStrike(_currentStrike);
                // Example: log "Site1.log", depth 2.5 gives "Site1.2.5m.X.raw", X being the first
                // character of the direction's name; the format uses the current culture, so the
                // decimal separator can differ.
                string rawFileName = string.Format("{0}.{1:0.0}m.{2}.raw", Path.GetFileNameWithoutExtension(_log.FileName), _currentStrike.Depth, _currentStrike.Direction.ToString().First());
                // Opened in append mode, so each stacked strike adds to one shared file per depth
                // and direction, which DiscardStack later deletes.
                using (StreamWriter streamWriter = new StreamWriter(Path.Combine(_workingDirectory, "Data", rawFileName), true))
                {
                    foreach (string current in _rawLines)
                    {
                        streamWriter.WriteLine(current);
                    }
                }
            }
            _rawLines = new List<string>();
            // With no open strike the new one takes depth and direction from the stack itself.
            _currentStrike = new ShearWaveStrike
            {
                Depth = ((_currentStrike == null) ? _stack.Depth : _currentStrike.Depth),
                Direction = ((_currentStrike == null) ? _stack.Direction : _currentStrike.Direction)
            };
        }

        /// <summary>
        /// Stores either the combined stack or the single open strike in the log, then saves the
        /// log and returns to idle.
        /// </summary>
        public void AcceptStrike()
        {
            if (_stack != null)
            {
                // Pushes the last open strike into the stack and writes its raw lines; the fresh
                // strike StackStrike opens is dropped when the strike is cleared below.
                StackStrike();
                _log.Add(_stack.GetStackedStrike());
                _stack = null;
            }
            else
            {
                _log.Add(_currentStrike);
                string rawFileName = string.Format("{0}.{1:0.0}m.{2}.raw", Path.GetFileNameWithoutExtension(_log.FileName), _currentStrike.Depth, _currentStrike.Direction.ToString().First());
                using (StreamWriter streamWriter = new StreamWriter(Path.Combine(_workingDirectory, "Data", rawFileName), true))
                {
                    foreach (string current in _rawLines)
                    {
                        streamWriter.WriteLine(current);
                    }
                }
            }
            // The log file is rewritten after every accepted strike, and SaveLog's result is
            // ignored.
            SaveLog();
            _currentStrike = null;
        }

        public void CancelStrike()
        {
            _currentStrike = null;
            // While stacking, listeners receive the stack's combined strike in place of the
            // dropped one.
            if (IsStacking())
            {
                _strikeCompleted?.Invoke(this, (ShearWaveStrike)_stack.GetStackedStrike());
            }
        }

        /// <summary>
        /// Deletes the raw file built up by StackStrike and leaves stacking mode; any open strike
        /// is left as it is.
        /// </summary>
        public void DiscardStack()
        {
            if (_stack == null)
            {
                return;
            }
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(_log.FileName);
            File.Delete(Path.Combine(_workingDirectory, "Data", string.Format("{0}.{1:0.0}m.{2}.raw", fileNameWithoutExtension, _stack.Depth, _stack.Direction.ToString().First())));
            _stack = null;
        }

        /// <summary>
        /// Lines arrive in two phases: tab-separated header fields until a "start" line, then one
        /// hex-encoded sample row per line until a second "start" ends the strike.
        /// </summary>
        public void ProcessLine(string line)
        {
            if (_currentStrike == null)
            {
                return;
            }
            _rawLines.Add(line);
            if (_receivingData)
            {
                // Stop markers are kept in the raw lines but otherwise ignored.
                if (line == "stop")
                {
                    return;
                }
                // A second "start" ends data for this strike; while stacking the stack and the
                // strike are reported together, otherwise just the strike.
                if (line == "start")
                {
                    _receivingData = false;
                    if (IsStacking())
                    {
                        _stackStrikeCompleted?.Invoke(this, new StackStrikeEventArgs(_stack, _currentStrike));
                    }
                    else
                    {
                        _strikeCompleted?.Invoke(this, _currentStrike);
                    }
                }
                // A sample row has four hex characters per channel, so Channels must already be
                // set by a "Chan" header line.
                if (line.Length == _currentStrike.Channels * 4)
                {
                    // The characters are grouped into one 4-character string per channel (index /
                    // 4 picks the slot), each parsed as hex and scaled. Example: "8000" is 32768
                    // and gives 0; "FFFF" gives 32767 / 13107, about 2.5; "0000" gives about -2.5.
                    float[] samples = line.Select((char item, int index) => new
                    {
                        item,
                        index
                    }).Aggregate(new string[_currentStrike.Channels], (channelHex, next) =>
                    {
                        channelHex[next.index / 4] = new string((channelHex[next.index / 4] ?? "").Concat(next.item.ToString()).ToArray());
                        return channelHex;
                    }).Select((string x) => int.Parse(x, NumberStyles.HexNumber)).ToArray<int>().Select((int x) => ((float)x - 32768f) / 13107f).ToArray<float>();
                    // AppendData's returned index is passed on with the samples so listeners can
                    // place the row.
                    int sampleIndex = _currentStrike.AppendData(samples);
                    _dataReceived?.Invoke(this, new StrikeDataEventArgs(sampleIndex, samples, _currentStrike));
                    return;
                }
            }
            else
            {
                // Each header value is the first hyphen or run of digits in the second field, e.g.
                // "250 ms" gives 250.
                Regex regex = new Regex("(-|\\d+)");
                string[] fields = line.Split(new char[]
                {
                    '\t'
                });
                if (fields[0] == "Offset")
                {
                    _currentStrike.PretriggerTime = int.Parse(regex.Match(fields[1]).ToString());
                    return;
                }
                if (fields[0] == "Log")
                {
                    _currentStrike.LogTime = int.Parse(regex.Match(fields[1]).ToString());
                    return;
                }
                if (fields[0] == "Chan")
                {
                    _currentStrike.Channels = int.Parse(regex.Match(fields[1]).ToString());
                    return;
                }
                if (fields[0] == "Gain")
                {
                    _currentStrike.Gain = int.Parse(regex.Match(fields[1]).ToString());
                    return;
                }
                if (fields[0] == "Samp")
                {
                    _currentStrike.SampleRate = int.Parse(regex.Match(fields[1]).ToString());
                    return;
                }
                // Switches to data mode; lines before this that match no header name are only
                // recorded in the raw lines.
                if (fields[0] == "start")
                {
                    _receivingData = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Reuses an existing directory as the working directory and loads the first ".log" file in
        /// it; returns null if there is none, leaving the working directory changed but the log as
        /// it was.
        /// </summary>
        public string OpenWorkingDirectory(string sourcePath)
        {
            _workingDirectory = sourcePath;
            string logPath = Directory.GetFiles(sourcePath).FirstOrDefault((string x) => Path.GetExtension(x) == ".log");
            if (logPath == null)
            {
                return null;
            }
            _log = LoadLog(logPath);
            return sourcePath;
        }

        /// <summary>
        /// Opens an existing log and starts a new one beside it named "&lt;name&gt;_Revert.log",
        /// carrying over only the header fields listed below; a load failure is shown in a message
        /// box and returns null.
        /// </summary>
        public string StartLog(string sourcePath)
        {
            ShearWaveLog sourceLog;
            try
            {
                sourceLog = LoadLog(sourcePath);
            }
            catch
            {
                MessageBox.Show("Error loading file!");
                return null;
            }
            string directoryName = Path.GetDirectoryName(sourcePath);
            string revertPath = Path.GetFileNameWithoutExtension(sourcePath) + "_Revert";
            revertPath = Path.Combine(directoryName, revertPath + ".log");
            // Ticks keep the temporary directory name unique between runs for the same log name.
            _workingDirectory = Path.Combine(Path.GetTempPath(), string.Format("Log_{0}_{1}", Path.GetFileNameWithoutExtension(revertPath), DateTime.Now.Ticks));
            Directory.CreateDirectory(_workingDirectory);
            Directory.CreateDirectory(Path.Combine(_workingDirectory, "Data"));
            _log = new ShearWaveLog
            {
                FileName = revertPath,
                OffsetX = sourceLog.OffsetX,
                OffsetY = sourceLog.OffsetY,
                OffsetZ = sourceLog.OffsetZ,
                PreferredUnits = sourceLog.PreferredUnits,
                DefaultIncrement = sourceLog.DefaultIncrement,
                IncrementUnit = sourceLog.IncrementUnit,
                StrikeConfiguration = sourceLog.StrikeConfiguration,
                Client = sourceLog.Client,
                ProjectId = sourceLog.ProjectId,
                ProjectLocation = sourceLog.ProjectLocation,
                Company = sourceLog.Company,
                Operator = sourceLog.Operator,
                Date = sourceLog.Date
            };
            return _workingDirectory;
        }

        public string StartLog(ILogSettings settings)
        {
            // Same temporary-directory layout as the other StartLog, named after the settings'
            // file path.
            _workingDirectory = Path.Combine(Path.GetTempPath(), string.Format("Log_{0}_{1}", Path.GetFileNameWithoutExtension(settings.FilePath), DateTime.Now.Ticks));
            Directory.CreateDirectory(_workingDirectory);
            Directory.CreateDirectory(Path.Combine(_workingDirectory, "Data"));
            // X and Y offsets are converted to metres, with a missing unit treated as metres; a
            // factor of 0.5 turns an XOffset of 4 into 2. ZOffset is stored unconverted.
            double offsetFactor = DRARENEX.UnitCatalog.UnitsBySymbol[settings.OffsetUnit ?? "m"].GetConversionFactor(DRARENEX.UnitCatalog.UnitsBySymbol["m"]);
            double offsetX = (double)settings.XOffset * offsetFactor;
            double offsetY = (double)settings.YOffset * offsetFactor;
            // StrikeConfiguration is a bit set: 1 for left, 2 for right, so both gives 3 and
            // neither gives 0.
            _log = new ShearWaveLog
            {
                FileName = settings.FilePath,
                OffsetX = (float)offsetX,
                OffsetY = (float)offsetY,
                OffsetZ = settings.ZOffset,
                PreferredUnits = settings.OffsetUnit,
                DefaultIncrement = settings.Increment,
                IncrementUnit = settings.DepthUnit,
                StrikeConfiguration = (settings.TakeLeftStrike ? 1 : 0) + (settings.TakeRightStrike ? 2 : 0),
                Client = settings.Client,
                ProjectId = settings.ProjectId,
                ProjectLocation = settings.ProjectLocation,
                Company = settings.Company,
                Operator = settings.Operator,
                Date = DateTime.Now
            };
            return _workingDirectory;
        }

        /// <summary>
        /// A ".log" path is read as a zip archive holding a ".log" entry, the layout PackageLog
        /// produces; any other path is read directly as serialized XML.
        /// </summary>
        public static ShearWaveLog LoadLog(string path)
        {
            if (Path.GetExtension(path) == ".log")
            {
                using (ZipArchive zipArchive = ZipFile.OpenRead(path))
                {
                    ZipArchiveEntry zipArchiveEntry = zipArchive.Entries.First((ZipArchiveEntry x) => Path.GetExtension(x.FullName) == ".log");
                    if (zipArchiveEntry == null)
                    {
                        return null;
                    }
                    using (Stream stream = zipArchiveEntry.Open())
                    {
                        return LoadLog(stream);
                    }
                }
            }
            using (FileStream fileStream = new FileStream(path, FileMode.Open))
            {
                return LoadLog(fileStream);
            }
        }

        private static ShearWaveLog LoadLog(Stream stream)
        {
            return (ShearWaveLog)new DataContractSerializer(typeof(ShearWaveLog)).ReadObject(stream);
        }

        /// <summary>
        /// Writes the log to "&lt;name&gt;.log" at the top of the working directory, overwriting
        /// it; a serialization error returns false rather than throwing.
        /// </summary>
        public bool SaveLog()
        {
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(_log.FileName);
            using (FileStream fileStream = File.Open(Path.Combine(_workingDirectory, fileNameWithoutExtension + ".log"), FileMode.Create))
            {
                try
                {
                    new DataContractSerializer(_log.GetType()).WriteObject(fileStream, _log);
                    return true;
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Exports go into subfolders of the working directory, so PackageLog includes them in the
        /// archive.
        /// </summary>
        public void ExportGeoFiles()
        {
            string tempFilePath = Path.Combine(_workingDirectory, "TempFiles");
            Log.ExportToGeoFileFormat(tempFilePath, false);
        }

        /// <summary>
        /// Revert and Correct exports use the same format and differ only in target folder.
        /// </summary>
        public void ExportRevertFiles()
        {
            string tempFilePath = Path.Combine(_workingDirectory, "Revert");
            Log.ExportToSpasFileFormat(tempFilePath, false);
        }

        public void ExportCorrectFiles()
        {
            string tempFilePath = Path.Combine(_workingDirectory, "Correct");
            Log.ExportToSpasFileFormat(tempFilePath, false);
        }

        /// <summary>
        /// Replaces any existing file at the log's path with ".log" extension by a zip of the
        /// working directory, then deletes the directory; on any error a message box is shown and
        /// false returned.
        /// </summary>
        public bool PackageLog()
        {
            try
            {
                string zipPath = Path.ChangeExtension(_log.FileName, "log");
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }
                ZipFile.CreateFromDirectory(_workingDirectory, zipPath);
                Directory.Delete(_workingDirectory, true);
            }
            catch
            {
                MessageBox.Show("Error saving log!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only drops the log reference; the working directory and any open strike or stack are not
        /// touched.
        /// </summary>
        public void CloseLog()
        {
            _log = null;
        }
    }
}
