/*
 * Gives the Guid string constructor a try-parse shape: a parsable string yields true and the Guid,
 * and a FormatException yields false and Guid.Empty.
 */
using System;
using System.Runtime.CompilerServices;

namespace Utilities
{
    class GuidHelper
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Boolean TryParse(String text, out Guid result)
		{
			// Null input throws instead of returning false, and only FormatException is caught
			// below, so other exceptions propagate.
			if (text == null)
			{
				throw new ArgumentNullException(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(21576));
			}

			try
			{
				result = new Guid(text);
				return true;
			}
			catch (FormatException)
			{
				result = default(System.Guid);
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GuidHelper()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
		}

	}
}
