/*
 * Exposes an object's properties editor and the dialog form that hosts it, both as read-only
 * properties.
 */
namespace SeismicLog.Editing {
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public interface IPropertiesEditorOwner {
        IPropertiesEditor PropertiesEditor { get; }
        PropertiesDialogForm PropertiesDialog { get; }
    }
}
