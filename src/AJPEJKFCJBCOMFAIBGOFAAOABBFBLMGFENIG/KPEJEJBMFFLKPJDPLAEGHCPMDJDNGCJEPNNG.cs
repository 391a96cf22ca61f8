namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// A data series held in a graph's line collection.
	/// </summary>
	public interface KPEJEJBMFFLKPJDPLAEGHCPMDJDNGCJEPNNG
	{
		DFLIGDNFDDPJIJMENDNFHFJEKIPIPGMJIBGA ParentGraph { get; }
	}
}
