namespace EGHEFHLNDFMIPNJFFACDAKEAJEDHDOAPJJFL
{
	/// <summary>
	/// A pane of a graph that wants to hear when a mouse button is released over it.
	/// </summary>
	public interface DNEFGHPFNPOLNCEHEOPFBBBLANBLADIOLNPE
	{
		void LPLMDHECDBJGPIDAEBANGDHHPPBDKDGFJHAO(System.Windows.Forms.MouseEventArgs e);
	}
}
