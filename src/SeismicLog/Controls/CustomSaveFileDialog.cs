/*
 * Wraps a WinForms SaveFileDialog behind ISaveFileDialog, passing OverwritePrompt straight to it
 * and re-raising its FileOk event through this wrapper's own event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SeismicLog.Dialogs;

namespace SeismicLog.Controls
{
    public class CustomSaveFileDialog : FileDialogWrapper, ISaveFileDialog
    {
        public CustomSaveFileDialog(SaveFileDialog dialog):base(dialog)
        {
            _saveFileDialog = dialog;
            // The forwarded event keeps the inner dialog as sender, and with no subscribers
            // nothing is raised.
            _saveFileDialog.FileOk += (s, e) => FileOk?.Invoke(s, e);
        }
        public event EventHandler<CancelEventArgs> FileOk;
        public bool OverwritePrompt
        {
            get { return _saveFileDialog.OverwritePrompt; }
            set { _saveFileDialog.OverwritePrompt = value; }
        }

        private readonly SaveFileDialog _saveFileDialog;
    }
}
