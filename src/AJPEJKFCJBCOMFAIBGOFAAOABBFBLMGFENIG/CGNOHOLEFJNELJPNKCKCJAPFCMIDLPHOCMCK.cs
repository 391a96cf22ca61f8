namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// A surface that runs calls on its own thread and can be asked to repaint.
	/// </summary>
	public interface CGNOHOLEFJNELJPNKCKCJAPFCMIDLPHOCMCK
	{
		object Invoke(System.Delegate method);
		void Invalidate();
	}
}
