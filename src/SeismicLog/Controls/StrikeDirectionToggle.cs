/*
 * A two-state check box that paints itself as a left half and a right half, one for each
 * StrikeDirection. The half matching the current direction gets the checked colour and font, and
 * the other half gets the unchecked ones. Direction is derived from Checked, so setting either
 * changes the other, and OnPaint reads it through IsLeft and IsRight.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Fennoro.Log.Data.Seismic;



namespace SeismicLog.Controls
{
  public class StrikeDirectionToggle : CheckBox
  {
    private Color selectedColor;
    private Color unselectedColor;
    private Font selectedFont;
    private Font unselectedFont;

    [Category("User Control Settings")]
    public Color CheckedBackColor
    {
      get { return selectedColor; }
      set { selectedColor = value; }
    }

    [Category("User Control Settings")]
    public Color UncheckedBackColor
    {
      get { return unselectedColor; }
      set { unselectedColor = value; }
    }

    [Category("User Control Settings")]
    public Font CheckedFont
    {
      get { return selectedFont; }
      set { selectedFont = value; }
    }

    [Category("User Control Settings")]
    public Font UncheckedFont
    {
      get { return unselectedFont; }
      set { unselectedFont = value; }
    }

    [Category("User Control Settings")]
    public StrikeDirection Direction
    {
      // Unchecked maps to Left and checked to Right, so Checked is the only stored state.
      get { return (Checked ? StrikeDirection.Right : StrikeDirection.Left); }
      // Any value other than Right unchecks the box, so it reads back as Left.
      set { Checked = (value == StrikeDirection.Right); }
    }

    bool IsLeft
    {
      get { return Direction == StrikeDirection.Left; }
    }

    bool IsRight
    {
      get { return Direction == StrikeDirection.Right; }
    }

    public StrikeDirectionToggle()
    {
      HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();

      this.selectedColor = Color.Green;
      this.unselectedColor = Color.FromName(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5284));
      // Both fonts start as the control's current font, so the halves differ only by colour until
      // a font is set.
      this.CheckedFont = this.Font;
      this.UncheckedFont = this.Font;

      // UserPaint makes WinForms call the OnPaint override below instead of drawing the standard
      // check box.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // The background is painted first because UserPaint leaves all drawing to this method.
      OnPaintBackground(e);

      e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

      // Width / 2 truncates, so for a width of 101 each half is 50 pixels and the last column
      // shows only background.
      Rectangle rLeft = new Rectangle(0, 0, this.Width / 2, this.Height);
      Rectangle rRight = new Rectangle(this.Width / 2, 0, this.Width / 2, this.Height);

      using (SolidBrush b = new SolidBrush(CheckedBackColor))
      using (SolidBrush f = new SolidBrush(UncheckedBackColor))
      {
        // The text's back colour passed below matches this fill, so the text area blends into its
        // half.
        e.Graphics.FillRectangle(IsLeft ? b : f, rLeft);
        TextRenderer.DrawText(e.Graphics, EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5302),
          IsLeft ? CheckedFont : UncheckedFont, rLeft, Color.Black,
          IsLeft ? CheckedBackColor : UncheckedBackColor,
          TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

        e.Graphics.FillRectangle(IsRight ? b : f, rRight);
        TextRenderer.DrawText(e.Graphics, EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5314),
          IsRight ? CheckedFont : UncheckedFont, rRight, Color.Black,
          IsRight ? CheckedBackColor : UncheckedBackColor,
          TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
      }
    }
  }
}
