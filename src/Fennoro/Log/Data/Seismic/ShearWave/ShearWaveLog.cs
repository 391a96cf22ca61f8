/*
 * A shear-wave log that groups strikes by depth, holding one ShearWaveDepthTestCollection per
 * depth in a sorted list, and lets callers reach them by position, by depth, or by depth plus
 * strike direction. Strikes come in through Add, which marks the strike as belonging to this log
 * by setting its ParentLog and creates the depth group the first time that depth is seen. After
 * data-contract deserialization, the OnDeserialized hook sets ParentLog again on every strike on
 * both sides. The two export methods walk the depths in ascending order and pass each strike, with
 * a counter kept separately for each side, to a CSV or GRO exporter.
 */
using Fennoro.Log.Export;
using Fennoro.Log.Serializatrion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Fennoro.Log.Data.Seismic.ShearWave
{
    [DataContract(Name = "ShearWaveLog")]
    internal class ShearWaveLog : ProjectLogBase<ShearWaveStrike>,
        IEnumerable<ShearWaveDepthTestCollection>
    {
        /// <summary>
        /// Keyed by strike depth; SortedList keeps the keys ascending, so position 0 is always the
        /// shallowest depth and the last position is the deepest.
        /// </summary>
        [DataMember(Name = "Tests")]
        private SortedList<float, ShearWaveDepthTestCollection> _tests;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShearWaveLog()
            : base()
        {
            _tests = new SortedList<float, ShearWaveDepthTestCollection>();
        }

        /// <summary>
        /// Position is into the ascending depth order, not insertion order; an index outside
        /// 0..Count-1 makes Values throw ArgumentOutOfRangeException.
        /// </summary>
        public ShearWaveDepthTestCollection this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _tests.Values[index];
        }

        /// <summary>
        /// The depth must match a stored float key exactly; a depth that is not present throws
        /// KeyNotFoundException rather than returning null.
        /// </summary>
        public ShearWaveDepthTestCollection this[float depth]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _tests[depth];
        }

        /// <summary>
        /// Hides the base indexer and casts the strike the depth group returns for that direction;
        /// a missing depth throws as in the single-depth indexer.
        /// </summary>
        public new ShearWaveStrike this[float depth, StrikeDirection strike]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (ShearWaveStrike)_tests[depth][strike];
        }
        /// <summary>
        /// Unlike the depth overload, an index at or beyond Count returns null instead of throwing,
        /// e.g. with three depths index 3 gives null; a negative index still reaches Values and
        /// throws.
        /// </summary>
        public new ShearWaveStrike this[int index, StrikeDirection strike]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (index < _tests.Count)
                {
                    return (ShearWaveStrike)_tests.Values[index][strike];
                }
                return null;
            }
        }

        [DataMember]
        public string FileName { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; 
            [MethodImpl(MethodImplOptions.NoInlining)]
            set; 
        }

        /// <summary>
        /// Drops folder and extension from FileName, e.g. "C:\logs\site.swl" gives "site".
        /// </summary>
        private string Name => Path.GetFileNameWithoutExtension(FileName);

        [DataMember]
        public string Client
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public string ProjectLocation { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; 
            [MethodImpl(MethodImplOptions.NoInlining)]
            set; 
        }

        [DataMember]
        public string ProjectId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public string Operator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public string Company
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public float OffsetX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public float OffsetY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public float OffsetZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public string PreferredUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public int StrikeConfiguration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public float DefaultIncrement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public string IncrementUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [DataMember]
        public DateTime Date
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Runs after the serializer has filled _tests, so every stored strike can be linked back
        /// to this log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OnDeserialized]
        private void OnDeserialized(StreamingContext c)
        {
            // Both LeftStrikes and RightStrikes are visited, so strikes on either side of every
            // depth get ParentLog set.
            foreach (var data in _tests)
            {
                foreach (var strikeRight in data.Value.LeftStrikes)
                {
                    ((ShearWaveStrike)strikeRight).ParentLog = this;
                }
                foreach (var strikeleft in data.Value.RightStrikes)
                {
                    ((ShearWaveStrike)strikeleft).ParentLog = this;
                }
            }
        }

        /// <summary>
        /// Returns the Default strike of the shallowest depth group, or null when the log holds no
        /// depths.
        /// </summary>
        public ShearWaveStrike First
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_tests.Count == 0) return null;
                return ((ShearWaveStrike)_tests.Values[0].Default);
            }
        }

        public ShearWaveStrike Last
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_tests.Count == 0) return null;
                // Takes the deepest group and prefers its RightStrike, falling back to LeftStrike
                // when there is no right one.
                ShearWaveDepthTestCollection d = _tests.Values.Last();
                if (d.RightStrike != null) {
                    return ((ShearWaveStrike)d.RightStrike);
                }
                return ((ShearWaveStrike)d.LeftStrike);
            }
        }

        /// <summary>
        /// Filter and FilterFrequencyCutoff carry no DataMember attribute, so they are not stored
        /// with the log.
        /// </summary>
        public bool Filter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        public int FilterFrequencyCutoff
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        /// <summary>
        /// Returns the live key list in ascending order, so it reflects depths added later.
        /// </summary>
        public IEnumerable<float> Depths
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _tests.Keys;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<ShearWaveDepthTestCollection> GetEnumerator()
        {
            // Yields the depth groups shallowest first, matching the positional indexers.
            return _tests.Select(x => x.Value).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Anything that is not a ShearWaveStrike, null included, is ignored without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object strike)
        {
            if (strike is ShearWaveStrike) Add((ShearWaveStrike)strike);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Add(ShearWaveStrike strike)
        {
            // A strike may belong to only one log; one that already has a parent is rejected
            // before any state changes.
            if (strike.ParentLog != null)
            {
                throw new InvalidOperationException();
            }
            strike.ParentLog = this;
            // The first strike seen at a depth creates that depth's group, and the group's Depth
            // is copied from the strike so the group and its key agree.
            if (!_tests.ContainsKey(strike.Depth))
            {
                _tests.Add(strike.Depth, new ShearWaveDepthTestCollection()
                {
                    Depth = strike.Depth
                });
            }
            _tests[strike.Depth].Add(strike);
        }
        /// <summary>
        /// Each strike is written by its own ShearWaveCSVExporter call, shallowest depth first and left side
        /// before right.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportToGeoFileFormat(string path, bool generateSubfolder = true)
        {
            // The sorted list is enumerated in ascending depth, so output files are produced
            // shallowest first.
            foreach (var depthTest in this._tests)
            {
                // The counter restarts at zero for each side at each depth, e.g. two left strikes
                // and one right strike at 5.0 are saved with indices 0, 1 and 0.
                int i = 0;
                foreach (var strike in depthTest.Value.LeftStrikes)
                {
                    ShearWaveCSVExporter.Save(path, this, (ShearWaveStrike)strike, i++, generateSubfolder);
                }
                i = 0;
                foreach (var strike in depthTest.Value.RightStrikes)
                {
                    ShearWaveCSVExporter.Save(path, this, (ShearWaveStrike)strike, i++, generateSubfolder);
                }
            }
        }
        /// <summary>
        /// Each strike is written by its own ShearWaveGROExporter call, in the same order as the geo export.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportToSpasFileFormat(string path, bool generateSubfolder = true)
        {
            // Same traversal and counter reset as the geo export, so the numbering of strikes
            // matches between the two formats.
            foreach (var depthTest in this._tests)
            {
                int i = 0;
                foreach (var strike in depthTest.Value.LeftStrikes)
                {
                    ShearWaveGROExporter.Save(path, this, (ShearWaveStrike)strike, i++, generateSubfolder);
                }
                i = 0;
                foreach (var strike in depthTest.Value.RightStrikes)
                {
                    ShearWaveGROExporter.Save(path, this, (ShearWaveStrike)strike, i++, generateSubfolder);
                }
            }
        }
    }
}
