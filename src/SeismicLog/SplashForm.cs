using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeismicLog
{
    /// <summary>
    /// A splash window, run on Program's splash thread. Cancel is raised when the user gives up.
    /// </summary>
    public class SplashFormBase : Form
    {
        public event EventHandler Cancel;

        protected void OnCancel()
        {
            Cancel?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Shown while the acquisition unit is searched for: a marquee bar and a Cancel button.
    /// </summary>
    public class SplashForm : SplashFormBase
    {
        public SplashForm()
        {
            var progress = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Top, Height = 24 };
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, Height = 32 };
            cancel.Click += (sender, e) => OnCancel();
            Controls.Add(progress);
            Controls.Add(cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = true;
            ClientSize = new Size(320, 80);
            BackColor = Color.White;
        }
    }
}
