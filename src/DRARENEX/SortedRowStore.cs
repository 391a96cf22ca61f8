/*
 * Keeps log rows sorted by ascending X for concurrent writers and readers. AddRow only enqueues a
 * row and raises RowAdded. GetRows merges the queue lazily: one thread copies the current list,
 * drops rows below the start set by AddValue, and inserts the queued rows. It then publishes the
 * copy as a new read-only list, so readers holding the old list see no change.
 */
using Fennoro.Log.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SeismicLog;

namespace DRARENEX
{
	
	public class SortedRowStore : IRowStore
	{
		private Concurrency.LockFreeQueue<ILogRow> pendingRows = new Concurrency.LockFreeQueue<ILogRow>();
		/// <summary>
		/// 1 while a merge runs; CompareExchange lets only one thread set it.
		/// </summary>
		private volatile int merging;
		private ManualResetEvent mergeDone = new ManualResetEvent(false);
		private volatile float startX = float.NaN;
		private IList<ILogRow> rows = new List<ILogRow>().AsReadOnly();
		private readonly IRowLocator rowFinder;
		private ILog log;
		public event EventHandler<RowAddedEventArgs> RowAdded;

		public SortedRowStore(IRowLocator rowFinder)
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			if (rowFinder == null)
				throw new ArgumentNullException(nameof(rowFinder));
			this.rowFinder = rowFinder;
		}

		public SortedRowStore AttachLog(ILog log)
		{
			if (log == null)
				throw new ArgumentNullException(nameof(log));
			if (this.log != null)
				throw new InvalidOperationException();
			this.log = log;
			return this;
		}

		protected virtual void OnRowAdded(RowAddedEventArgs e)
		{
			EventHandler<RowAddedEventArgs> handler = RowAdded;
			if (handler != null)
				handler(this, e);
		}

		public void AddRow(List<float> newData)
		{
			// The depth column's position in the row gives its X; a NaN there is rejected because
			// sorting relies on it.
			int xColumn = log.GetFormat().GetColumnIndices()[log.GetTypeInfo().GetDepthColumn()];
			if (float.IsNaN(newData[xColumn]))
				throw new InvalidOperationException();

			// The row wraps a read-only view of newData, not a copy, so later changes to that list
			// show through.
			ILogRow row = new LogDataRow(newData.AsReadOnly(), log);
			pendingRows.Enqueue(row);
			OnRowAdded(new RowAddedEventArgs(row));
		}

		public void AddValue(float x)
		{
			startX = x;
		}

		public IList<ILogRow> GetRows()
		{
			float start = startX;
			IList<ILogRow> current = rows;
			// Merges only when rows are queued, or when a start is set and the first stored row
			// lies below it.
			if (!pendingRows.IsEmpty() || !float.IsNaN(start) && current.Count > 0 && current[0].X < start)
				MergePendingRows();
			return rows;
		}

		public ILog GetLog()
		{
			return log;
		}

		public bool IsCompatibleWith(ILog other)
		{
			if (other == null)
				return false;
			if ((object)log.GetFormat() != (object)other.GetFormat())
				return false;

			IList<ILogRow> ownRows = GetRows();
			IList<ILogRow> otherRows = other.GetRows();
			if (ownRows.Count != otherRows.Count)
				return false;

			for (int rowIndex = 0; rowIndex < ownRows.Count; rowIndex++)
			{
				ILogRow ownRow = ownRows[rowIndex];
				ILogRow otherRow = otherRows[rowIndex];
				if (ownRow.Count != otherRow.Count)
					return false;

				for (int column = 0; column < ownRow.Count; column++)
				{
					// NaN counts as equal to NaN
					if (!ownRow[column].Equals(otherRow[column]))
						return false;
				}
			}
			return true;
		}

		private void MergePendingRows()
		{
			if (Interlocked.CompareExchange(ref merging, 1, 0) != 0)
			{
				// A thread that lost the race waits, re-checking the flag at least every 100 ms,
				// then returns without merging; rows the other merge did not drain stay queued.
				while (merging != 0)
				{
					mergeDone.Reset();
					mergeDone.WaitOne(100, false);
				}
				return;
			}

			try
			{
				IList<ILogRow> current = rows;
				List<ILogRow> merged;

				if (current.Count > 0 && current[0].X < startX)
				{
					int firstKept = rowFinder.FindRowIndex(current, startX);
					// Example: X 1,3,5 and start 4 give nearest index 1 (X 3), which is below 4,
					// so firstKept is 2 and only 5 is kept.
					if (current[firstKept].X < startX)
						firstKept++;

					if (firstKept == 0)
					{
						merged = current.ToList();
					}
					else
					{
						merged = new List<ILogRow>(current.Count - firstKept + 5);
						merged.AddRange(current.Skip(firstKept));
					}
				}
				else
				{
					merged = current.ToList();
				}

				ILogRow row;
				while ((row = pendingRows.Dequeue()) != null)
					InsertRow(merged, row);

				rows = merged.AsReadOnly();
				Thread.MemoryBarrier();
			}
			finally
			{
				merging = 0;
				mergeDone.Set();
			}
		}

		private void InsertRow(List<ILogRow> table, ILogRow row)
		{
			if (!float.IsNaN(startX) && row.X < startX)
				return;

			if (table.Count == 0)
			{
				table.Add(row);
				return;
			}

			int nearest = rowFinder.FindRowIndex(table, row.X);
			ILogRow nearestRow = table[nearest];
			// Equal X replaces the stored row, so the latest row for an X wins; otherwise the row
			// goes after or before its nearest neighbour, which keeps the order.
			if (row.X > nearestRow.X)
				table.Insert(nearest + 1, row);
			else if (row.X == nearestRow.X)
				table[nearest] = row;
			else
				table.Insert(nearest, row);
		}
	}
}
