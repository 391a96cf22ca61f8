/*
 * Abstract base for a log that owns a row store, a format definition, a name and file path, and an
 * optional secondary log. The store is created in the constructor by a factory that receives this
 * log, and its RowAdded events are re-raised as this log's own. A subclass must call SetDefinition
 * once before LogType, GetTypeInfo or SetSecondaryLog are used, because those members dereference
 * the definition. Title-change events from the secondary log are forwarded as this log's
 * ValueTypeTitleChanged, and value types that this log lacks take their titles from the secondary
 * log.
 */
using System;
using System.Collections.Generic;
using DRARENEX;
using Fennoro.Log.Data;
using SeismicLog;

namespace Fennoro.Log
{
    /// <summary>
    /// This is the class which represents the file. This class
    /// holds the header, log stuff and the table containing the values
    /// </summary>
    public abstract class LogFileBase : ILog
    {

        #region Implementation derived methods

        protected LogFileBase(Func<ILog, IRowStore> dataTableFactory)
        {
            // The base constructor runs before any subclass constructor body, so the factory must
            // not rely on subclass fields or on the definition, which has not been set yet. A null
            // store is rejected.
            dataTable = dataTableFactory(this);
            if (dataTable == null)
            {
                throw new ArgumentNullException();
            }
            dataTable.RowAdded += dataTable_RowAdded;
        }

        protected void SetDefinition(ILogFormat definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException();
            }
            // The definition is write-once: a second call throws InvalidOperationException even if
            // it passes the same object.
            if (definitionSet)
            {
                throw new InvalidOperationException();
            }
            definitionSet = true;
            this.definition = definition;
        }

        #endregion
        #region Properties
        public IList<ILogRow> GetRows()
        {
            return dataTable.GetRows();
        }

        public string Name
        {
            get
            {
                return name;
            }
            protected set
            {
                name = value;
            }
        }

        public string InfText
        {
            get
            {
                return "";
            }
        }

        public string GetDescription()
        {
            return "";
        }

        public string GetFileName()
        {
            // Only the name part of the stored path is returned; a null path yields null.
            return System.IO.Path.GetFileName(filePath);
        }

        public virtual string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

        public ILogFormat GetFormat()
        {
            return definition;
        }

        public LogType LogType
        {
            get
            {
                return definition.LogType;
            }
        }

        public ILogTypeInfo GetTypeInfo()
        {
            return definition.General;
        }

        public ILog GetSecondaryLog()
        {
            return secondaryLog;
        }

        public void SetSecondaryLog(ILog log)
        {
            // Setting the same log again returns early and raises no SecondaryLogChanged event.
            if(log == secondaryLog)
            {
                return;
            }
            // Both logs must use the same depth column; on mismatch this throws and leaves the
            // current secondary log in place.
            if(log != null && log.GetTypeInfo().GetDepthColumn() != GetTypeInfo().GetDepthColumn())
            {
                throw new InvalidOperationException(EncodedStrings.Get(14578));
            }
            if(secondaryLog != null)
            {
                // Detach from the old log first so it no longer forwards title changes after being
                // replaced.
                secondaryLog.ValueTypeTitleChanged -= secondaryLog_ValueTypeTitleChanged;
            }
            secondaryLog = log;
            if(secondaryLog != null)
            {
                secondaryLog.ValueTypeTitleChanged += secondaryLog_ValueTypeTitleChanged;
            }
            // Also raised when the secondary log is cleared with null.
            OnSecondaryLogChanged();
        }

        private void secondaryLog_ValueTypeTitleChanged(object sender, ValueTypeEventArgs e)
        {
            OnValueTypeTitleChanged(e.ValueType);
        }

        #endregion
        #region Events

        public event EventHandler SecondaryLogChanged;

        protected virtual void OnSecondaryLogChanged()
        {
            if(SecondaryLogChanged != null)
            {
                SecondaryLogChanged(this, EventArgs.Empty);
            }
        }

        public virtual string GetValueTypeTitle(IValueType valueType)
        {
            if(valueType == null)
            {
                throw new ArgumentNullException();
            }
            // If this log cannot supply the value type, the secondary log is asked instead, which
            // may in turn defer to its own secondary log; otherwise the type's Name is used.
            if (!valueType.IsAvailableForLog(this) && GetSecondaryLog() != null)
            {
                return GetSecondaryLog().GetValueTypeTitle(valueType);
            }
            return valueType.Name;
        }


        public bool IsCompatibleWith(ILog log)
        {
            return dataTable.IsCompatibleWith(log);
        }

        public event EventHandler<ValueTypeEventArgs> ValueTypeTitleChanged;

        protected virtual void OnValueTypeTitleChanged(IValueType valueType)
        {
            if(ValueTypeTitleChanged != null)
            {
                ValueTypeTitleChanged(this, new ValueTypeEventArgs(valueType));
            }
        }

        public event EventHandler<RowAddedEventArgs> RowAdded;

        protected virtual void OnRowAdded(RowAddedEventArgs e)
        {
            // Copying the handler to a local keeps it from becoming null between the check and the
            // call if a subscriber detaches meanwhile.
            var h = RowAdded;
            if(h != null)
            {
                h(this, e);
            }
        }

        private void dataTable_RowAdded(object sender, RowAddedEventArgs e)
        {
            OnRowAdded(e);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Tracked separately from the definition reference so that SetDefinition can refuse a
        /// second call.
        /// </summary>
        private bool definitionSet;
        /// <summary>
        /// Protected so subclasses can fill and query the store; readonly, so it stays the store
        /// created in the constructor.
        /// </summary>
        protected readonly IRowStore dataTable;
        private string name;
        private string filePath;
        private ILogFormat definition;
        private ILog secondaryLog;
        #endregion
    }
}
