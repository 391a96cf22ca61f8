/*
 * Describes a column as a node in a hierarchy: it reports its own ColumnType and its parent both
 * as a ColumnType and as an IColumnInfo. It also gives the relation to that parent, its children,
 * its descendants and its root. Measurement and value-type members come in through IMeasurable and
 * IValueType.
 */
namespace SeismicLog {
    using System;
    using System.Collections.Generic;
    using Fennoro.Log.Data;
    
    public interface IColumnInfo : IMeasurable, IValueType, IEquatable<IColumnInfo>, IComparable<IValueType> {
        ColumnType ColumnType {
            get;
        }
        
        ColumnType Parent {
            get;
        }
        
        IColumnInfo ParentInfo {
            get;
        }
        
        ColumnTypeRel ParentRel {
            get;
        }
        
        IList<ColumnType> Children {
            get;
        }
        
        IList<IColumnInfo> ChildrenInfo {
            get;
        }
        
        IList<ColumnType> Descendants {
            get;
        }
        
        IList<IColumnInfo> DescendantsInfo {
            get;
        }
        
        ColumnType RootColumn {
            get;
        }
        
        IColumnInfo RootColumnInfo {
            get;
        }
    }
    
    /// <summary>
    /// Returns column infos keyed by ColumnType, the same key type the hierarchy members use.
    /// </summary>
    public interface IColumnInfoProvider {
        IDictionary<ColumnType, IColumnInfo> GetColumnInfos();
    }
}
