namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// Something that can be shown or hidden and tells when that changes.
	/// </summary>
	public interface JGMLCPNENHCCOHFNOBPNCGIGFLEDFJMMMDGF
	{
		bool Visible { get; set; }
		event System.EventHandler VisibleChanged;
	}
}
