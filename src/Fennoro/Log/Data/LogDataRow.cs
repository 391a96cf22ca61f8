/*
 * A fixed, read-only row of float values belonging to one log, with one value per column of that
 * log's format. The constructor checks the value count against the format's column count. Column
 * lookups by ColumnType, and X, go through the log's current format to find a position in the
 * wrapped collection. Reading members delegate to the collection and every mutating member throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeismicLog;

namespace Fennoro.Log.Data
{
    public class LogDataRow : IList<float>, ILogRow
    {
        /// <summary>
        /// Row values in the format's column order; a ReadOnlyCollection, so this wrapper cannot
        /// change them.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<float> list;
        private ILog _log;

        public LogDataRow(System.Collections.ObjectModel.ReadOnlyCollection<float> data, ILog log)
        {
            // Precondition: one value per format column, so a format with 5 columns needs exactly
            // 5 floats or an ArgumentException is thrown. A null data or log fails here with
            // NullReferenceException.
            if(data.Count != log.GetFormat().GetColumns().Count)
            {
                throw new ArgumentException(EncodedStrings.Get(14700));
            }
            list = data;
            _log = log;
        }

        public ILogFormat LogType
        {
            get
            {
                // Read from the log on every call rather than cached, so it follows whatever
                // format the log currently returns.
                return _log.GetFormat();
            }
        }

        public ILog Log
        {
            get
            {
                return _log;
            }
        }

        public float GetColumn(ColumnType col)
        {
            // Maps col to a position through the format's column-index table, then reads that
            // position of the row.
            return this[this.LogType.GetColumnIndices()[col]];
        }

        public float X
        {
            get
            {
                // The value of whichever column the format's type info names as the depth column.
                return GetColumn(this.LogType.General.GetDepthColumn());
            }
        }

        #region IList<float> Members

        public int IndexOf(float item)
        {
            return list.IndexOf(item);
        }

        public void Insert(int index, float item)
        {
            // The row's contents are fixed at construction, so every structural change is refused;
            // IsReadOnly reports true to match.
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public float this[int index]
        {
            get
            {
                return list[index];
            }
            set
            {
                // The indexer can be read but not written.
                throw new NotSupportedException();
            }
        }

        #endregion

        #region ICollection<float> Members

        public void Add(float item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(float item)
        {
            return list.Contains(item);
        }

        public void CopyTo(float[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(float item)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IEnumerable<float> Members

        public System.Collections.Generic.IEnumerator<float> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// The non-generic enumerator walks the same collection as the generic one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion
    }
}
