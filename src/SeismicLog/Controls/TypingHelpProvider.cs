using System.ComponentModel;
using System.Windows.Forms;

namespace SeismicLog.Controls
{
    /// <summary>
    /// A tooltip that shows a control's help text just below it each time the user types into
    /// that control. It starts switched off, as the menu item behind it starts unticked; Active
    /// switches it on and off.
    /// </summary>
    public class TypingHelpProvider : ToolTip
    {
        public TypingHelpProvider(IContainer container) : base(container)
        {
            Active = false;
        }

        /// <summary>
        /// Gives the control its help text and has the provider watch what is typed into it.
        /// </summary>
        public new void SetToolTip(Control control, string caption)
        {
            base.SetToolTip(control, caption);
            // Removed first so a control given a new text is still watched only once.
            control.KeyPress -= OnKeyPress;
            control.KeyPress += OnKeyPress;
        }

        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            Control control = (Control)sender;
            string caption = GetToolTip(control);
            if (Active && caption.Length > 0)
            {
                Show(caption, control, 0, control.Height, AutoPopDelay);
            }
        }
    }
}
