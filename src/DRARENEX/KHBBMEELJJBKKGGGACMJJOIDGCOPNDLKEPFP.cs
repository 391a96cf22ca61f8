namespace DRARENEX
{
	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Event data pairing a text value with a kind; both are set once in the constructor and have
	/// no setters, so listeners only read them.
	/// </summary>
	public class KHBBMEELJJBKKGGGACMJJOIDGCOPNDLKEPFP : EventArgs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string KGFLCAOLEMBDFNBMOLCMAILBLNMJKIMPGDNK()
		{
			return this.text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC GCPBKNFEMCHFONFACPKMJFGFDBPHIJLLOJFK()
		{
			return this.kind;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public KHBBMEELJJBKKGGGACMJJOIDGCOPNDLKEPFP(string text, EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC kind)
		{
			// This static call runs before either field is assigned.
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			this.text = text;
			this.kind = kind;
		}

		private string text;

		private EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC kind;
	}
}
