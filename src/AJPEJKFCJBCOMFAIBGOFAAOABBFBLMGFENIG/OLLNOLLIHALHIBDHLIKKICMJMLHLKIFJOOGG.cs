using System.Drawing;
using System.Windows.Forms;

namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
	/// <summary>
	/// What an axis hit test found: the label rectangle and its alignment, and the axis value
	/// under the pointer (NaN when there is none).
	/// </summary>
	public class OLLNOLLIHALHIBDHLIKKICMJMLHLKIFJOOGG
	{
		public RectangleF GMBLLIJBAGCIEFHDMGOCKODFIIDJBBLECICD;
		public HorizontalAlignment JGMPFIDIBIBGBPDOMMEEAEEBODNDHGEKEJFH;
		public int labelIndex;
		public float IKJDOAIJLHBBPJJOGKLFIKCPIBEAKKPAHFOA = float.NaN;
		public string label;

		public OLLNOLLIHALHIBDHLIKKICMJMLHLKIFJOOGG()
		{
		}

		public OLLNOLLIHALHIBDHLIKKICMJMLHLKIFJOOGG(RectangleF bounds, HorizontalAlignment alignment, int index, float value, string text)
		{
			GMBLLIJBAGCIEFHDMGOCKODFIIDJBBLECICD = bounds;
			JGMPFIDIBIBGBPDOMMEEAEEBODNDHGEKEJFH = alignment;
			labelIndex = index;
			IKJDOAIJLHBBPJJOGKLFIKCPIBEAKKPAHFOA = value;
			label = text;
		}
	}
}
