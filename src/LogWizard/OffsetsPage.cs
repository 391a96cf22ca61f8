/*
 * Builds a wizard page where the user chooses X and Y offsets and their unit, a depth increment
 * and its unit, and whether left strikes, right strikes or both are taken, and writes each choice
 * into a shared LogSetup.ILogSettings object. Construction runs InitializeComponent to create the
 * controls and wire their change handlers, then ArrangeControls to size and place them from their
 * preferred sizes. The public constructor then copies the initial control values into the
 * settings. BeforeShow copies the settings back into the controls before the page appears, and
 * from then on every change handler writes the edited value back. CanContinue holds the wizard on
 * this page until an offset is positive and a strike side is chosen.
 */
namespace LogWizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using System.CodeDom.Compiler;

	partial class OffsetsPage : WizardPanel
	{
		/// <summary>
		/// The order of these two calls matters: ArrangeControls reads PreferredSize and bounds of
		/// controls that exist only after InitializeComponent has run. Layout requests raised in
		/// between are dropped by OnLayout because layoutDone is still false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		OffsetsPage () : base ("Offsets")
		{
			InitializeComponent ();
			ArrangeControls ();
		}
		/// <summary>
		/// Layout passes raised while InitializeComponent sets the designer positions are
		/// dropped; they run once ArrangeControls has placed the controls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLayout (LayoutEventArgs e)
		{
			if(layoutDone)
			{
				base.OnLayout (e);
			}
		}
		/// <summary>
		/// Chains to the parameterless constructor, so the controls already hold their designer
		/// defaults when settings is assigned. It then pushes those defaults into logSettings. For
		/// a fresh page that means Increment 1, XOffset 1, YOffset 0, the primary radio's units,
		/// and both strikes taken. The settings object passed in is therefore overwritten, and
		/// BeforeShow restores its values later.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OffsetsPage (LogSetup.ILogSettings logSettings) : this()
		{
			HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
			settings = logSettings;
			// These values are copied here because the change handlers were attached after the
			// designer set these values, so no handler has yet written them to settings.
			settings.Increment = (float)incrementUpDown.Value;
			// The designer checks the primary radios, so on a fresh page the first branch of each
			// pair is the one taken. If neither radio were checked, the unit would keep its
			// previous value.
			if(primaryOffsetUnitRadio.Checked)
			{
				settings.OffsetUnit = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5956);
			}
			if(secondaryOffsetUnitRadio.Checked)
			{
				settings.OffsetUnit = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5964);
			}
			settings.XOffset = (float)xOffsetUpDown.Value;
			settings.YOffset = (float)yOffsetUpDown.Value;
			if(primaryDepthUnitRadio.Checked)
			{
				settings.DepthUnit = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5970);
			}
			if(secondaryDepthUnitRadio.Checked)
			{
				settings.DepthUnit = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5978);
			}
			settings.TakeLeftStrike = leftStrikeCheckBox.Checked;
			settings.TakeRightStrike = rightStrikeCheckBox.Checked;
		}
		/// <summary>
		/// True only when at least one offset is above zero and at least one strike side is ticked.
		/// For example, X 0, Y 2.5 and only left ticked gives true, while X 0 and Y 0 gives false
		/// whatever the strikes are.
		/// </summary>
		public override bool CanContinue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return (xOffsetUpDown.Value > decimal.Zero || yOffsetUpDown.Value > decimal.Zero) && (leftStrikeCheckBox.Checked || rightStrikeCheckBox.Checked);
			}
		}
		/// <summary>
		/// Returns the stored flag rather than offsetGroupBox.Enabled, which can also be false when
		/// a parent is disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetOffsetsEnabled ()
		{
			return offsetsEnabled;
		}
		/// <summary>
		/// Disabling the group box also disables every control inside it. The flag starts false
		/// while the box starts enabled, and the two agree only after the first call here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOffsetsEnabled (bool enabled)
		{
			offsetsEnabled = enabled;
			offsetGroupBox.Enabled = enabled;
		}
		/// <summary>
		/// Assigning Checked and Value here fires the change handlers, so settings gets written
		/// back with the same values. An offset-unit change also refreshes both unit labels.
		/// Because the radios in a group box uncheck each other, setting the secondary radio to
		/// true clears the primary radio, and the next line then only has to handle the false case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void BeforeShow (){
			// Any OffsetUnit other than the looked-up string, including null, leaves the primary
			// radio selected.
			secondaryOffsetUnitRadio.Checked = settings.OffsetUnit == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5984);
			primaryOffsetUnitRadio.Checked = !secondaryOffsetUnitRadio.Checked;
			secondaryDepthUnitRadio.Checked = settings.DepthUnit == EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5990);
			primaryDepthUnitRadio.Checked = !secondaryDepthUnitRadio.Checked;
			// The value must lie within the control's range, and its Minimum is set to 1 in
			// InitializeComponent.
			incrementUpDown.Value = (decimal)settings.Increment;
			leftStrikeCheckBox.Checked = settings.TakeLeftStrike;
			rightStrikeCheckBox.Checked = settings.TakeRightStrike;
			// The offsets are restored only when at least one of them is non-zero. With both at
			// zero the controls keep their current values, which on the first show are X 1 and Y
			// 0, so CanContinue can still pass.
			if(settings.XOffset != 0f || settings.YOffset != 0f)
			{
				xOffsetUpDown.Value = (decimal)settings.XOffset;
				yOffsetUpDown.Value = (decimal)settings.YOffset;
			}
			base.BeforeShow ();
		}
		/// <summary>
		/// Lays out the page in pixel terms from the current font's preferred sizes. The order is
		/// the offset group first, then the depth group to its right, then the strike group below
		/// the depth group. Each control is placed relative to one already placed, so reordering
		/// these steps would read stale bounds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ArrangeControls ()
		{
			// Layout stays suspended while layoutDone is switched on, so OnLayout passes nothing
			// through until the single ResumeLayout at the end.
			this.SuspendLayout();
			layoutDone = true;
			offsetGroupBox.Location = new Point(GetContentLeft(), GetContentTop());
			offsetUnitLabel.Size = offsetUnitLabel.PreferredSize;
			xOffsetLabel.Size = xOffsetLabel.PreferredSize;
			// The Y label copies the X label's width so that both up-downs start at the same x and
			// line up in one column.
			yOffsetLabel.Size = xOffsetLabel.Size;
			primaryOffsetUnitRadio.Size = primaryOffsetUnitRadio.PreferredSize;
			secondaryOffsetUnitRadio.Size = secondaryOffsetUnitRadio.PreferredSize;
			xOffsetUnitLabel.Size = xOffsetUnitLabel.PreferredSize;
			yOffsetUnitLabel.Size = yOffsetUnitLabel.PreferredSize;
			// DisplayRectangle.Top is the first y below the group box caption, so rows start under
			// the title text.
			offsetUnitLabel.Location = new Point(8, offsetGroupBox.DisplayRectangle.Top);
			primaryOffsetUnitRadio.Location = new Point(offsetUnitLabel.Right + 8, offsetUnitLabel.Top);
			secondaryOffsetUnitRadio.Location = new Point(primaryOffsetUnitRadio.Right + 8, offsetUnitLabel.Top);
			xOffsetLabel.Location = new Point(offsetUnitLabel.Left, offsetUnitLabel.Bottom + 8);
			yOffsetLabel.Location = new Point(offsetUnitLabel.Left, xOffsetLabel.Bottom + 8);
			xOffsetUpDown.Location = new Point(xOffsetLabel.Right + 8, xOffsetLabel.Top);
			yOffsetUpDown.Location = new Point(yOffsetLabel.Right + 8, yOffsetLabel.Top);
			// The X unit label is right-aligned with the secondary radio, so the unit column ends
			// where the radio row ends.
			xOffsetUnitLabel.Location = new Point(secondaryOffsetUnitRadio.Right - xOffsetUnitLabel.Width, xOffsetLabel.Top);
			yOffsetUnitLabel.Location = new Point(xOffsetUnitLabel.Left, yOffsetLabel.Top);
			// The width leaves 8 pixels on each side of the up-down. For example, with the label's
			// right edge at 52 and the unit label's left edge at 101, the width is 101 - 52 - 16 =
			// 33.
			xOffsetUpDown.Width = xOffsetUnitLabel.Left - xOffsetLabel.Right - 16;
			yOffsetUpDown.Width = yOffsetUnitLabel.Left - yOffsetLabel.Right - 16;
			// The client size is made to wrap the widest row, the radio row, and the last row, the
			// Y up-down, each with an 8-pixel margin.
			offsetGroupBox.ClientSize = new Size(secondaryOffsetUnitRadio.Right + 8, yOffsetUpDown.Bottom + 8);
			depthGroupBox.Location = new Point(offsetGroupBox.Right + 8, offsetGroupBox.Top);
			incrementUpDown.Size = incrementUpDown.PreferredSize;
			primaryDepthUnitRadio.Size = primaryDepthUnitRadio.PreferredSize;
			secondaryDepthUnitRadio.Size = secondaryDepthUnitRadio.PreferredSize;
			incrementUpDown.Location = new Point(8, depthGroupBox.DisplayRectangle.Top);
			primaryDepthUnitRadio.Location = new Point(incrementUpDown.Right + 8, incrementUpDown.Top);
			secondaryDepthUnitRadio.Location = new Point(primaryDepthUnitRadio.Right + 8, incrementUpDown.Top);
			depthGroupBox.ClientSize = new Size(secondaryDepthUnitRadio.Right + 8, incrementUpDown.Bottom + 8);
			leftStrikeCheckBox.Size = leftStrikeCheckBox.PreferredSize;
			rightStrikeCheckBox.Size = rightStrikeCheckBox.PreferredSize;
			// The strike group matches the depth group's width and is one checkbox row tall below
			// its caption.
			strikeGroupBox.ClientSize = new Size(depthGroupBox.ClientSize.Width, rightStrikeCheckBox.Height + 8 + strikeGroupBox.DisplayRectangle.Top);
			// Integer division splits the spare width into three equal gaps: left margin, between
			// the boxes, and right margin. For example, width 161 with boxes of 58 and 72 gives
			// (161 - 58 - 72) / 3 = 10, so the left box starts at 10 and the right box starts 10
			// pixels after the left box ends.
			int gap = (strikeGroupBox.ClientSize.Width - leftStrikeCheckBox.Width - rightStrikeCheckBox.Width) / 3;
			leftStrikeCheckBox.Location = new Point(gap, strikeGroupBox.DisplayRectangle.Top);
			rightStrikeCheckBox.Location = new Point(gap + leftStrikeCheckBox.Right, leftStrikeCheckBox.Top);
			strikeGroupBox.Location = new Point(depthGroupBox.Left, depthGroupBox.Bottom + 8);
			SetContentWidth(depthGroupBox.Right + 8);
			// The content height runs from the content top to the lower of the two column bottoms,
			// so neither the offset column nor the depth and strike column is cut off.
			SetContentHeight(Math.Max(offsetGroupBox.Bottom, strikeGroupBox.Bottom) - GetContentTop());
			this.ResumeLayout();
		}
		/// <summary>
		/// Shared by both offset radios. Switching units raises CheckedChanged on the radio being
		/// cleared and on the one being set, and only the checked one acts. The radio's display
		/// text becomes the unit string stored in settings and shown beside both offset boxes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OffsetUnitRadio_CheckedChanged (object sender, EventArgs e)
		{
			RadioButton radio = sender as RadioButton;
			if(radio.Checked)
			{
				xOffsetUnitLabel.Text = radio.Text;
				yOffsetUnitLabel.Text = radio.Text;
				settings.OffsetUnit = radio.Text;
			}
		}
		/// <summary>
		/// Same pattern as the offset handler, shared by both depth radios. No unit label mirrors
		/// this choice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void DepthUnitRadio_CheckedChanged (object sender, EventArgs e)
		{
			RadioButton radio = sender as RadioButton;
			if(radio.Checked)
			{
				settings.DepthUnit = radio.Text;
			}
		}
		/// <summary>
		/// These value handlers write through on every change, so settings matches the controls
		/// without any separate save step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void XOffsetUpDown_ValueChanged (object sender, EventArgs e)
		{
			settings.XOffset = (float)xOffsetUpDown.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void YOffsetUpDown_ValueChanged (object sender, EventArgs e)
		{
			settings.YOffset = (float)yOffsetUpDown.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void IncrementUpDown_ValueChanged (object sender, EventArgs e)
		{
			settings.Increment = (float)incrementUpDown.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void LeftStrikeCheckBox_CheckedChanged (object sender, EventArgs e)
		{
			settings.TakeLeftStrike = leftStrikeCheckBox.Checked;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void RightStrikeCheckBox_CheckedChanged (object sender, EventArgs e)
		{
			settings.TakeRightStrike = rightStrikeCheckBox.Checked;
		}
		/// <summary>
		/// Creates the controls, sets their designer positions and defaults, and wires the
		/// handlers. ArrangeControls later replaces most sizes and locations. Each handler is
		/// attached only after its control's initial Value or Checked has been set; since settings
		/// is still null during this method, attaching a handler earlier would let the initial
		/// assignment dereference null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitializeComponent ()
		{
			offsetGroupBox = new System.Windows.Forms.GroupBox();
			yOffsetUnitLabel = new System.Windows.Forms.Label();
			yOffsetUpDown = new InputControls.PlainNumericUpDown();
			yOffsetLabel = new System.Windows.Forms.Label();
			xOffsetUnitLabel = new System.Windows.Forms.Label();
			xOffsetUpDown = new InputControls.PlainNumericUpDown();
			xOffsetLabel = new System.Windows.Forms.Label();
			secondaryOffsetUnitRadio = new System.Windows.Forms.RadioButton();
			primaryOffsetUnitRadio = new System.Windows.Forms.RadioButton();
			offsetUnitLabel = new System.Windows.Forms.Label();
			depthGroupBox = new System.Windows.Forms.GroupBox();
			spareGroupBox = new System.Windows.Forms.GroupBox();
			secondaryDepthUnitRadio = new System.Windows.Forms.RadioButton();
			primaryDepthUnitRadio = new System.Windows.Forms.RadioButton();
			incrementUpDown = new InputControls.PlainNumericUpDown();
			strikeGroupBox = new System.Windows.Forms.GroupBox();
			rightStrikeCheckBox = new System.Windows.Forms.CheckBox();
			leftStrikeCheckBox = new System.Windows.Forms.CheckBox();
			// Each SuspendLayout and BeginInit here is matched by a ResumeLayout and EndInit at
			// the end of the method.
			offsetGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(yOffsetUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xOffsetUpDown)).BeginInit();
			depthGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(incrementUpDown)).BeginInit();
			strikeGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// offsetGroupBox
			// 
			offsetGroupBox.Controls.Add(this.yOffsetUnitLabel);
			offsetGroupBox.Controls.Add(this.yOffsetUpDown);
			offsetGroupBox.Controls.Add(this.yOffsetLabel);
			offsetGroupBox.Controls.Add(this.xOffsetUnitLabel);
			offsetGroupBox.Controls.Add(this.xOffsetUpDown);
			offsetGroupBox.Controls.Add(this.xOffsetLabel);
			offsetGroupBox.Controls.Add(this.secondaryOffsetUnitRadio);
			offsetGroupBox.Controls.Add(this.primaryOffsetUnitRadio);
			offsetGroupBox.Controls.Add(this.offsetUnitLabel);
			// The group box fonts are 5 millimetres high. Child controls without their own Font
			// inherit this font, and it drives the PreferredSize values that ArrangeControls
			// reads.
			offsetGroupBox.Font = new System.Drawing.Font(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(5996), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
			offsetGroupBox.Location = new System.Drawing.Point(0, 0);
			offsetGroupBox.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6040);
			offsetGroupBox.Size = new System.Drawing.Size(148, 106);
			offsetGroupBox.TabIndex = 0;
			offsetGroupBox.TabStop = false;
			offsetGroupBox.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6070);
			// 
			// yOffsetUnitLabel
			// 
			yOffsetUnitLabel.Location = new System.Drawing.Point(102, 74);
			yOffsetUnitLabel.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6088);
			yOffsetUnitLabel.Size = new System.Drawing.Size(39, 20);
			yOffsetUnitLabel.TabIndex = 7;
			yOffsetUnitLabel.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6128);
			// 
			// yOffsetUpDown
			// 
			yOffsetUpDown.Location = new System.Drawing.Point(41, 72);
			yOffsetUpDown.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6136);
			yOffsetUpDown.Size = new System.Drawing.Size(54, 29);
			yOffsetUpDown.TabIndex = 6;
			yOffsetUpDown.SetAutoDecimalPlaces(true);
			yOffsetUpDown.ValueChanged += YOffsetUpDown_ValueChanged;
			// 
			// yOffsetLabel
			// 
			yOffsetLabel.Location = new System.Drawing.Point(6, 74);
			yOffsetLabel.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6172);
			yOffsetLabel.Size = new System.Drawing.Size(46, 20);
			yOffsetLabel.TabIndex = 5;
			yOffsetLabel.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6204);
			yOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// xOffsetUnitLabel
			// 
			xOffsetUnitLabel.Location = new System.Drawing.Point(101, 47);
			xOffsetUnitLabel.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6210);
			xOffsetUnitLabel.Size = new System.Drawing.Size(39, 20);
			xOffsetUnitLabel.TabIndex = 4;
			xOffsetUnitLabel.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6250);
			// 
			// xOffsetUpDown
			// 
			xOffsetUpDown.Location = new System.Drawing.Point(41, 45);
			xOffsetUpDown.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6258);
			xOffsetUpDown.Size = new System.Drawing.Size(54, 29);
			xOffsetUpDown.TabIndex = 3;
			xOffsetUpDown.SetAutoDecimalPlaces(true);
			// This decimal is built from bits {1, 0, 0, 0}, which gives low word 1 and scale 0, so
			// the value is 1. The X offset therefore starts above zero, and a fresh page can
			// continue once a strike side is ticked.
			xOffsetUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			xOffsetUpDown.ValueChanged += XOffsetUpDown_ValueChanged;
			// 
			// xOffsetLabel
			// 
			xOffsetLabel.Location = new System.Drawing.Point(6, 47);
			xOffsetLabel.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6294);
			xOffsetLabel.Size = new System.Drawing.Size(46, 20);
			xOffsetLabel.TabIndex = 0;
			xOffsetLabel.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6326);
			xOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// secondaryOffsetUnitRadio
			// 
			secondaryOffsetUnitRadio.AutoSize = true;
			secondaryOffsetUnitRadio.Location = new System.Drawing.Point(101, 20);
			secondaryOffsetUnitRadio.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6332);
			secondaryOffsetUnitRadio.Size = new System.Drawing.Size(44, 28);
			secondaryOffsetUnitRadio.TabIndex = 2;
			secondaryOffsetUnitRadio.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6362);
			secondaryOffsetUnitRadio.UseVisualStyleBackColor = true;
			secondaryOffsetUnitRadio.CheckedChanged += OffsetUnitRadio_CheckedChanged;
			// 
			// primaryOffsetUnitRadio
			// 
			primaryOffsetUnitRadio.AutoSize = true;
			primaryOffsetUnitRadio.Checked = true;
			primaryOffsetUnitRadio.Location = new System.Drawing.Point(58, 20);
			primaryOffsetUnitRadio.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6368);
			primaryOffsetUnitRadio.Size = new System.Drawing.Size(36, 28);
			primaryOffsetUnitRadio.TabIndex = 1;
			primaryOffsetUnitRadio.TabStop = true;
			primaryOffsetUnitRadio.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6400);
			primaryOffsetUnitRadio.UseVisualStyleBackColor = true;
			primaryOffsetUnitRadio.CheckedChanged += OffsetUnitRadio_CheckedChanged;
			// 
			// offsetUnitLabel
			// 
			offsetUnitLabel.AutoSize = true;
			offsetUnitLabel.Location = new System.Drawing.Point(6, 22);
			offsetUnitLabel.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6408);
			offsetUnitLabel.Size = new System.Drawing.Size(51, 24);
			offsetUnitLabel.TabIndex = 0;
			offsetUnitLabel.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6446);
			offsetUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// depthGroupBox
			// 
			depthGroupBox.Controls.Add(this.spareGroupBox);
			depthGroupBox.Controls.Add(this.secondaryDepthUnitRadio);
			depthGroupBox.Controls.Add(this.primaryDepthUnitRadio);
			depthGroupBox.Controls.Add(this.incrementUpDown);
			depthGroupBox.Font = new System.Drawing.Font(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6460), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
			depthGroupBox.Location = new System.Drawing.Point(157, 3);
			depthGroupBox.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6504);
			depthGroupBox.Size = new System.Drawing.Size(161, 58);
			depthGroupBox.TabIndex = 1;
			depthGroupBox.TabStop = false;
			depthGroupBox.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6538);
			// 
			// spareGroupBox
			// 
			spareGroupBox.Location = new System.Drawing.Point(3, 64);
			spareGroupBox.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6560);
			spareGroupBox.Size = new System.Drawing.Size(158, 42);
			spareGroupBox.TabIndex = 11;
			spareGroupBox.TabStop = false;
			spareGroupBox.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6582);
			// 
			// secondaryDepthUnitRadio
			// 
			secondaryDepthUnitRadio.AutoSize = true;
			secondaryDepthUnitRadio.Location = new System.Drawing.Point(113, 25);
			secondaryDepthUnitRadio.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6604);
			secondaryDepthUnitRadio.Size = new System.Drawing.Size(44, 28);
			secondaryDepthUnitRadio.TabIndex = 10;
			secondaryDepthUnitRadio.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6630);
			secondaryDepthUnitRadio.UseVisualStyleBackColor = true;
			secondaryDepthUnitRadio.CheckedChanged += DepthUnitRadio_CheckedChanged;
			// 
			// primaryDepthUnitRadio
			// 
			primaryDepthUnitRadio.AutoSize = true;
			primaryDepthUnitRadio.Checked = true;
			primaryDepthUnitRadio.Location = new System.Drawing.Point(70, 25);
			primaryDepthUnitRadio.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6636);
			primaryDepthUnitRadio.Size = new System.Drawing.Size(36, 28);
			primaryDepthUnitRadio.TabIndex = 9;
			primaryDepthUnitRadio.TabStop = true;
			primaryDepthUnitRadio.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6664);
			primaryDepthUnitRadio.UseVisualStyleBackColor = true;
			primaryDepthUnitRadio.CheckedChanged += DepthUnitRadio_CheckedChanged;
			// 
			// incrementUpDown
			// 
			incrementUpDown.Location = new System.Drawing.Point(6, 25);
			// A Minimum of 1 keeps the increment from being set below 1 through this control. The
			// Value assigned below is also 1.
			incrementUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			incrementUpDown.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6672);
			incrementUpDown.Size = new System.Drawing.Size(54, 29);
			incrementUpDown.TabIndex = 8;
			incrementUpDown.SetAutoDecimalPlaces(true);
			incrementUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			incrementUpDown.ValueChanged += IncrementUpDown_ValueChanged;
			// 
			// strikeGroupBox
			// 
			strikeGroupBox.Controls.Add(this.rightStrikeCheckBox);
			strikeGroupBox.Controls.Add(this.leftStrikeCheckBox);
			strikeGroupBox.Font = new System.Drawing.Font(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6710), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
			strikeGroupBox.Location = new System.Drawing.Point(157, 67);
			strikeGroupBox.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6754);
			strikeGroupBox.Size = new System.Drawing.Size(161, 51);
			strikeGroupBox.TabIndex = 2;
			strikeGroupBox.TabStop = false;
			strikeGroupBox.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6782);
			// 
			// rightStrikeCheckBox
			// 
			rightStrikeCheckBox.AutoSize = true;
			// Both strike boxes start checked, so the strike half of CanContinue is satisfied by
			// default.
			rightStrikeCheckBox.Checked = true;
			rightStrikeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			rightStrikeCheckBox.Location = new System.Drawing.Point(85, 18);
			rightStrikeCheckBox.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6800);
			rightStrikeCheckBox.Size = new System.Drawing.Size(72, 28);
			rightStrikeCheckBox.TabIndex = 1;
			rightStrikeCheckBox.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6828);
			rightStrikeCheckBox.UseVisualStyleBackColor = true;
			rightStrikeCheckBox.CheckedChanged += RightStrikeCheckBox_CheckedChanged;
			// 
			// leftStrikeCheckBox
			// 
			leftStrikeCheckBox.AutoSize = true;
			leftStrikeCheckBox.Checked = true;
			leftStrikeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			leftStrikeCheckBox.Location = new System.Drawing.Point(9, 18);
			leftStrikeCheckBox.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6842);
			leftStrikeCheckBox.Size = new System.Drawing.Size(58, 28);
			leftStrikeCheckBox.TabIndex = 0;
			leftStrikeCheckBox.Text = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6868);
			leftStrikeCheckBox.UseVisualStyleBackColor = true;
			leftStrikeCheckBox.CheckedChanged += LeftStrikeCheckBox_CheckedChanged;
			// 
			// OffsetsPage
			// 
			this.Controls.Add(this.strikeGroupBox);
			this.Controls.Add(this.depthGroupBox);
			this.Controls.Add(this.offsetGroupBox);
			this.Name = EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(6880);
			this.Size = new System.Drawing.Size(442, 173);
			offsetGroupBox.ResumeLayout(false);
			offsetGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(yOffsetUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xOffsetUpDown)).EndInit();
			depthGroupBox.ResumeLayout(false);
			depthGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(incrementUpDown)).EndInit();
			strikeGroupBox.ResumeLayout(false);
			strikeGroupBox.PerformLayout();
			// No layout pass is forced here. ArrangeControls runs next from the constructor and
			// does the real placement.
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Set only by SetOffsetsEnabled and read back by GetOffsetsEnabled.
		/// </summary>
		bool offsetsEnabled;
		/// <summary>
		/// Stays false until ArrangeControls starts. OnLayout forwards layout passes to the base
		/// class only while this is true.
		/// </summary>
		bool layoutDone;
		System.Windows.Forms.GroupBox offsetGroupBox;
		System.Windows.Forms.Label yOffsetUnitLabel;
		InputControls.PlainNumericUpDown yOffsetUpDown;
		System.Windows.Forms.Label yOffsetLabel;
		System.Windows.Forms.Label xOffsetUnitLabel;
		InputControls.PlainNumericUpDown xOffsetUpDown;
		System.Windows.Forms.Label xOffsetLabel;
		System.Windows.Forms.RadioButton secondaryOffsetUnitRadio;
		System.Windows.Forms.RadioButton primaryOffsetUnitRadio;
		System.Windows.Forms.Label offsetUnitLabel;
		System.Windows.Forms.GroupBox depthGroupBox;
		System.Windows.Forms.GroupBox spareGroupBox;
		System.Windows.Forms.RadioButton secondaryDepthUnitRadio;
		System.Windows.Forms.RadioButton primaryDepthUnitRadio;
		InputControls.PlainNumericUpDown incrementUpDown;
		System.Windows.Forms.GroupBox strikeGroupBox;
		System.Windows.Forms.CheckBox rightStrikeCheckBox;
		System.Windows.Forms.CheckBox leftStrikeCheckBox;
		/// <summary>
		/// The settings object that every change handler writes into. It is null between the
		/// parameterless constructor and its assignment in the public constructor, and any handler
		/// fired in that gap would fail.
		/// </summary>
		LogSetup.ILogSettings settings;
	}
}
