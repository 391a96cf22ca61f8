/*
 * Handles the seismic logging window's keyboard shortcuts and three other form events. The key
 * handler acts only while a recorder with a log exists. It tries each shortcut in turn and stops
 * at the first match, marking the key handled. The other handlers cancel a strike and reset the
 * inputs, offer to reopen a saved temporary path when the form first appears, and show a filter
 * dialog modally.
 */
using System;
using System.IO;

using A = System.Runtime.CompilerServices.MethodImplAttribute;
using B = System.Runtime.CompilerServices.MethodImplOptions;

using W = System.Windows.Forms;

namespace SeismicLog
{
    public partial class SeismicForm : W.Form
    {
        [A(B.NoInlining)]
        private void SeismicForm_KeyDown(object a, W.KeyEventArgs b)
        {
            // With a null recorder the ?. yields null, so no shortcut fires until a log is open.
            if (recorder?.Log != null)
            {
                // A and Space both click button4; if button4 is hidden or disabled, no later check
                // matches these keys, so they stay unhandled.
                if (b.KeyCode == W.Keys.A || b.KeyCode == W.Keys.Space)
                {
                    if (button4.Visible && button4.Enabled)
                    {
                        button4.PerformClick();
                        // Setting Handled and returning keeps later checks from acting on the same
                        // key.
                        b.Handled = true;
                        return;
                    }
                }
                if (b.KeyCode == W.Keys.F1 && button2.Visible && button2.Enabled)
                {
                    button2.PerformClick();
                    b.Handled = true;
                    return;
                }
                if (b.KeyCode == W.Keys.F2 && button3.Visible && button3.Enabled)
                {
                    button3.PerformClick();
                    b.Handled = true;
                    return;
                }
                if (b.KeyCode == W.Keys.F3 && button5.Visible && button5.Enabled)
                {
                    button5.PerformClick();
                    b.Handled = true;
                    return;
                }
                // F12 triggers the acquisition device with no button visibility or enabled check.
                if (b.KeyCode == W.Keys.F12)
                {
                    acquisitionDevice.Trigger();
                    b.Handled = true;
                    return;
                }
                if (b.KeyCode == W.Keys.Left && strikeDirectionToggle.Visible && strikeDirectionToggle.Enabled)
                {
                    strikeDirectionToggle.Direction = Fennoro.Log.Data.Seismic.StrikeDirection.Left;
                    b.Handled = true;
                    return;
                }
                if (b.KeyCode == W.Keys.Right && strikeDirectionToggle.Visible && strikeDirectionToggle.Enabled)
                {
                    strikeDirectionToggle.Direction = Fennoro.Log.Data.Seismic.StrikeDirection.Right;
                    b.Handled = true;
                    return;
                }
                // Up and Down step the depth by increment but are gated on min_nud being usable;
                // with increment 0.5, a depth of 10 becomes 10.5 on Up and 9.5 on Down.
                if (b.KeyCode == W.Keys.Up && min_nud.Visible && min_nud.Enabled)
                {
                    SetCurrentDepth(GetCurrentDepth() + increment);
                    b.Handled = true;
                    return;
                }
                if (b.KeyCode == W.Keys.Down && min_nud.Visible && min_nud.Enabled)
                {
                    SetCurrentDepth(GetCurrentDepth() - increment);
                    b.Handled = true;
                    return;
                }
            }

        }

        [A(B.NoInlining)]
        private void button6_Click(
            object a,
            EventArgs b
        )
        {
            // Acquisition is stopped before the strike is cancelled, then the combo box returns to
            // its first entry and numeric to 200.
            acquisitionDevice.Stop();
            recorder.CancelStrike();
            comboBox1.SelectedIndex = 0;
            numeric.Value = new decimal(200);
            // The redraw comes last so the profile graph shows the reset values.
            RedrawProfileGraph();
        }

        [A(B.NoInlining)]
        private void SeismicForm_Shown(object a, EventArgs b)
        {
            // The saved path is offered only when it is set and names an existing directory.
            if (ZenneNo.Properties.Settings.Default.tmpPath != null &&
                Directory.Exists(ZenneNo.Properties.Settings.Default.tmpPath))
            {
                if (System.Windows.Forms.MessageBox.Show(
                        EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(1076),
                        EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(1208),
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question
                    ) == System.Windows.Forms.DialogResult.Yes)
                {
                    OpenLog(ZenneNo.Properties.Settings.Default.tmpPath);
                }
                else
                {
                    // Declining clears and persists the setting, so the prompt does not recur on
                    // the next launch.
                    ZenneNo.Properties.Settings.Default.tmpPath = null;
                    ZenneNo.Properties.Settings.Default.Save();
                }

            }
        }

        [A(B.NoInlining)]
        private void advancedToolStripMenuItem_Click(object a, EventArgs b)
        {
            // The dialog's result is ignored, and the using block disposes the form once
            // ShowDialog returns.
            using (var dialog = new DataFilterForm())
                dialog.ShowDialog();
        }
    }
}
