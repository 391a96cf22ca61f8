/*
 * Base wizard page: a user control with a navy title banner and a content area below it. The
 * content getters and setters convert between content size and control size using a 15-pixel
 * margin on each side, 30 pixels of vertical margin and an 8-pixel gap under the title. Width
 * changes keep the title label as wide as the content and never go below the minimum content
 * width. Derived pages override CanContinue, GetCanGoBack, OnNextOrFinished and BeforeShow, and
 * DisallowGoBack clears the back permission.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using System.Drawing.Drawing2D;
using System.Linq;
using System.Drawing.Text;
using System.Xml.Serialization;
namespace LogWizard
{
    public class WizardPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Both constructors set this to true, and DisallowGoBack is the only method here that
        /// clears it.
        /// </summary>
        protected bool canGoBack;
        public virtual bool CanContinue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public virtual bool GetCanGoBack()
        {
            return canGoBack;
                          
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisallowGoBack()
        {
            canGoBack = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private WizardPanel()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            canGoBack = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal WizardPanel(string title)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.GONIJGLMGGMKGCPJNOCKDAGEDLMLKACBNOOG();
            canGoBack = true;
            InitializeComponent();
            // Moves the title from its designer position to the 15-pixel margin and sizes it to
            // the control width minus both margins, which is 770 for the designer width of 800.
            titleLabel.Location = new System.Drawing.Point(15, 15);
            titleLabel.Width = this.Width - 30;
            titleLabel.Text = title;
        }

        private int minimumContentWidth;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public int GetContentTop()
        {
            return titleLabel.Bottom + 8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public int GetContentLeft()
        {
            return 15;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public int GetContentHeight()
        {
            // Subtracts the title height, the 30 pixels of margin and the 8-pixel gap: a 450-pixel
            // control with a 37-pixel title gives 375. SetContentHeight adds the same amounts
            // back.
            return Height - titleLabel.Height - 30 - 8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        protected void SetContentHeight(int height)
        {
            this.Height = height + titleLabel.Height + 30 + 8;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public int GetContentWidth()
        {
            return this.Width - 30;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        protected void SetContentWidth(int width)
        {
            // The control never gets narrower than the minimum content width plus margins. For
            // example, a minimum of 500 and a request of 300 give a width of 530, so
            // GetContentWidth then returns 500.
            this.Width = System.Math.Max(
                GetMinimumContentWidth() + 30,
                width + 30);
            titleLabel.Width = GetContentWidth();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        private int GetMinimumContentWidthValue()
        {
            return minimumContentWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        private void SetMinimumContentWidthValue(int width)
        {
            minimumContentWidth = width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public int GetMinimumContentWidth()
        {
            return GetMinimumContentWidthValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName()]
        public void SetMinimumContentWidth(int width)
        {
            SetMinimumContentWidthValue(width);
            // Re-applies the current content width so the new minimum takes effect at once,
            // widening the control if it is now too narrow.
            SetContentWidth(GetContentWidth());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void OnNextOrFinished()
        {
       
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void BeforeShow()
        {
     
        }

        private IContainer components = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label titleLabel;

        /// <summary>
        /// Sets the designer defaults: an 800 by 450 control with a bold white-on-navy title. The
        /// string constructor then moves and resizes that title.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            titleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            titleLabel.BackColor = System.Drawing.Color.Navy;
            titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleLabel.ForeColor = System.Drawing.Color.White;
            titleLabel.Location = new System.Drawing.Point(12, 13);
            titleLabel.Name = "label1";
            titleLabel.Size = new System.Drawing.Size(773, 37);
            titleLabel.TabIndex = 0;
            titleLabel.Text = "Template User Control";
            // 
            // SmartCSVWizardPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(titleLabel);
            this.Name = "SmartCSVWizardPanel";
            this.Size = new System.Drawing.Size(800, 450);
            this.ResumeLayout(false);
        }
    }
}
