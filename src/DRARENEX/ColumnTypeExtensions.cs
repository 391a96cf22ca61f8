/*
 * Maps a ColumnType to its enum member name as a string key, returning null for ColumnType.None or
 * for any numeric value that is not a defined member.
 */
using System;
using System.Linq;
using Fennoro.Log;
using Fennoro.Log.Data;
using System.Runtime.CompilerServices;
namespace DRARENEX
{
    public static class ColumnTypeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToValueTypeKey(this ColumnType columnType)
        {
            if (columnType == ColumnType.None || !Enum.GetValues(typeof(ColumnType)).Cast<ColumnType>().Contains(columnType))
            {
                return null;
            }
            return columnType.ToString();
        }
    }
}
