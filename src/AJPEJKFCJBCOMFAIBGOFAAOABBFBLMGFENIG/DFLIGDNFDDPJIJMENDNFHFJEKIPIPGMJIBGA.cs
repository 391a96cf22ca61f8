namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// The graph a data series belongs to, as the series sees it.
	/// </summary>
	public interface DFLIGDNFDDPJIJMENDNFHFJEKIPIPGMJIBGA
	{
		Fennoro.Components.Graphing.Axis AltYAxis { get; }
	}
}
