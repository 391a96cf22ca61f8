/*
 * Shows one numeric box for the Z offset and keeps the settings' ZOffset in step with it. The
 * constructor builds the controls, stores the settings, copies the box's starting value into them
 * and lays the page out. BeforeShow copies the stored value back into the box each time the page
 * is shown, and the ValueChanged handler writes every edit through at once.
 */
namespace LogWizard
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Wizard page 2: the Z offset, the one log setting that the other pages do not set. Like
	/// page 3, it writes its value into the settings object at once and on every change.
	/// </summary>
	class IOLKIFEAPFOINNGNHBDBGKPOMJBMLGHAJFDK : WizardPanel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IOLKIFEAPFOINNGNHBDBGKPOMJBMLGHAJFDK (LogSetup.ILogSettings logSettings) : base ("Z offset")
		{
			InitializeComponent ();
			settings = logSettings;
			// This must come after settings is assigned, because it dereferences that field. It
			// gives ZOffset a value even if the page is never shown.
			settings.ZOffset = (float)zOffsetUpDown.Value;
			ArrangeControls ();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void BeforeShow ()
		{
			zOffsetUpDown.Value = (decimal)settings.ZOffset;
			base.BeforeShow ();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ArrangeControls ()
		{
			this.SuspendLayout();
			zOffsetLabel.Size = zOffsetLabel.PreferredSize;
			zOffsetLabel.Location = new Point(GetContentLeft(), GetContentTop());
			zOffsetUpDown.Location = new Point(zOffsetLabel.Right + 8, zOffsetLabel.Top);
			// Width runs from the content's left edge to 8 pixels past the box. With content left
			// 10 and a 50-pixel label, the box starts at 68 and ends at 122, so the width set is
			// 120.
			SetContentWidth(zOffsetUpDown.Right + 8 - GetContentLeft());
			SetContentHeight(zOffsetUpDown.Height + 8);
			this.ResumeLayout();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ZOffsetUpDown_ValueChanged (object sender, EventArgs e)
		{
			settings.ZOffset = (float)zOffsetUpDown.Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitializeComponent ()
		{
			zOffsetLabel = new System.Windows.Forms.Label();
			zOffsetUpDown = new InputControls.PlainNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(zOffsetUpDown)).BeginInit();
			this.SuspendLayout();
			zOffsetLabel.Name = "zOffsetLabel";
			zOffsetLabel.TabIndex = 0;
			zOffsetLabel.Text = "Z offset";
			zOffsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			zOffsetUpDown.Name = "zOffsetUpDown";
			zOffsetUpDown.Size = new System.Drawing.Size(54, 20);
			zOffsetUpDown.TabIndex = 1;
			zOffsetUpDown.ValueChanged += ZOffsetUpDown_ValueChanged;
			this.Controls.Add(this.zOffsetUpDown);
			this.Controls.Add(this.zOffsetLabel);
			this.Name = "IOLKIFEAPFOINNGNHBDBGKPOMJBMLGHAJFDK";
			((System.ComponentModel.ISupportInitialize)(zOffsetUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		System.Windows.Forms.Label zOffsetLabel;
		InputControls.PlainNumericUpDown zOffsetUpDown;
		LogSetup.ILogSettings settings;
	}
}
