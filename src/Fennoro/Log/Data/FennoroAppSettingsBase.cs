/*
 * Application settings that cope with a stored value the base lookup fails to find and that end
 * the process when saving fails. The indexer getter first tries the base lookup. If that throws,
 * it adds a fresh value entry for the declared property of that name and reads again; the setter
 * goes straight to the base. On a configuration error, Save shows a message box and then kills the
 * current process. When the box returns OK, it first deletes the settings file named by the inner
 * exception.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data {
    public class FennoroAppSettingsBase : 
        System.Configuration.ApplicationSettingsBase
    {
        public override object this[string propertyName] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                var properties =
                    this.Properties.Cast<System.Configuration.SettingsProperty>();
                try {
                    return base[propertyName];
                } catch {
                    // Matches the declared property by exact, case-sensitive name, so that an
                    // entry can be added for it before the second read.
                    var prop = properties.Where(
                        x => x.Name == propertyName
                    ).FirstOrDefault();
                    this.PropertyValues.Add(
                        new System.Configuration.SettingsPropertyValue(prop)
                    );
                    return base[propertyName];
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base[propertyName] = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Save() {
            try {
                base.Save();
            } catch (System.Configuration.ConfigurationErrorsException e) {
                // The inner exception is cast to the same configuration exception type to read the
                // name of the file that failed.
                var fileName = ((System.Configuration.ConfigurationErrorsException)e.
                    InnerException).Filename;
                if (
                    System.Windows.Forms.MessageBox.Show(
                        System.Windows.Forms.Application.ProductName +
                        " has detected that your settings have been corrupted " +
                        "and need to be purged.  Please save any work and restart " +
                        System.Windows.Forms.Application.ProductName +
                        " to continue.  " +
                        System.Windows.Forms.Application.ProductName +
                        " will now close.", "Restart Required",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand
                    ) == System.Windows.Forms.DialogResult.OK
                ) {
                    System.IO.File.Delete(fileName);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                } else {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }
    }
}
