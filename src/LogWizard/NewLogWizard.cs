using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LogSetup;

namespace LogWizard
{
    /// <summary>
    /// Wizard form that shows one page at a time inside pagePanel and keeps Back, Next and Finish
    /// in step with the current page. The collected values live in the properties below, and every
    /// real change to one of them refreshes the buttons.
    /// </summary>
    public class NewLogWizard : Form, ILogSettings
    {
        IList<WizardPanel> pages;
        WizardPanel currentPage;
        public event EventHandler PFBKKIDLGJANBLLOKOIDPMEKBMHMPCPAECID;

        [MethodImpl(MethodImplOptions.NoInlining)]
        WizardPanel GetCurrentPage ()
        {
            return currentPage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCurrentPage (WizardPanel a)
        {
            // Clearing first keeps exactly one page hosted in pagePanel.
            pagePanel.Controls.Clear ();
            // BeforeShow runs before the page becomes current and is added, so it is prepared
            // before it appears.
            if (a!=null)
                a.BeforeShow ();
            currentPage = a;
            if (currentPage!=null)
                pagePanel.Controls.Add (currentPage);
            // Width follows the page, and height keeps the fixed strip outside pagePanel. At
            // design size that strip is 463 - 420 = 43, so a page 300 tall gives a client height
            // of 343. Because pagePanel is anchored on all sides, it resizes with the form and the
            // strip stays 43.
            ClientSize = new System.Drawing.Size (currentPage.Width, ClientSize.Height- pagePanel.Height +currentPage.Height);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NewLogWizard (bool isSegy=false)
        {
            InitializeComponent ();
            pages = new List<WizardPanel> ();
            var firstPage = new LogAcq.ProjectInfoPage (this);
            // This is the span of the button row, measured from the designer positions:
            // finishButton.Right 566 minus cancelButton.Left 226 gives 340. It needs
            // InitializeComponent to have run first.
            firstPage.SetMinimumContentWidth (finishButton.Right- cancelButton.Left);
            pages.Add (firstPage);
            var secondPage = new IOLKIFEAPFOINNGNHBDBGKPOMJBMLGHAJFDK (this);
            secondPage.SetMinimumContentWidth (finishButton.Right- cancelButton.Left);
            pages.Add (secondPage);
            var thirdPage = new OffsetsPage (this);
            thirdPage.SetMinimumContentWidth (finishButton.Right- cancelButton.Left);
            thirdPage.SetOffsetsEnabled (!isSegy);
            pages.Add (thirdPage);
            if (isSegy){
                // pages[0] and pages[1] rely on the add order above, first page then second page.
                pages [0].DisallowGoBack();
                pages [1].DisallowGoBack();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose (bool disposing)
        {
            // Pages that are not currently shown are not children of the form, so base.Dispose
            // would not reach them; they are disposed here.
            foreach (var c in pages)
                c.Dispose ();
            if (disposing && (components != null)) {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e){
            base.OnShown(e);
            // First throws InvalidOperationException if no page passes the test, so at least one
            // page must pass when the form is shown.
            SetCurrentPage (pages.First (x=>x.GetCanGoBack ()));
            UpdateButtons ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void FinishButton_Click (object sender, EventArgs e)
        {
            // The current page gets OnNextOrFinished before the dialog reports OK, just as it does
            // on Next.
            GetCurrentPage ().OnNextOrFinished ();
            DialogResult = DialogResult.OK;
            Close ();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CancelButton_Click (object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close ();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void NextButton_Click (object sender, EventArgs e)
        {
            GetCurrentPage ().OnNextOrFinished ();
            SetCurrentPage (GetNextPage());
            UpdateButtons ();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void BackButton_Click (object sender, EventArgs e)
        {
            // Going back does not call OnNextOrFinished on the page being left.
            SetCurrentPage (GetPreviousPage ());
            UpdateButtons ();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateButtons () {
            // Before OnShown picks a page, the buttons keep their designer state.
            if (GetCurrentPage ()==null)
                return;
            // Next and Finish are never both enabled. Next is enabled when a later eligible page
            // exists, Finish when none does, and both stay off while the page cannot continue.
            if (GetCurrentPage ().CanContinue) {
                bool c = GetNextPage ()!=null;
                nextButton.Enabled = c;
                finishButton.Enabled = !c;
            } else {
                nextButton.Enabled = false;
                finishButton.Enabled = false;
            }
            // Back depends only on an earlier eligible page existing, not on CanContinue.
            backButton.Enabled = GetPreviousPage ()!=null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        WizardPanel GetNextPage (){
            // SkipWhile keeps the current page and everything after it. FirstOrDefault then skips
            // the current page itself and returns the first later page that passes
            // GetCanGoBack. Take pages A, B, C with B current and C
            // failing that test: the result is null, so B shows Finish instead of Next. With no
            // current page, the first passing page in the list is returned.
            var a = pages.SkipWhile (x=>GetCurrentPage ()!=null&&GetCurrentPage ()!=x);
            if (a == null)
                return null;
            return a.FirstOrDefault (x=>x!=GetCurrentPage ()&&x.GetCanGoBack ());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        WizardPanel GetPreviousPage ()
        {
            // TakeWhile keeps only the pages before the current one. Reversing the list makes the
            // search find the nearest earlier page that passes the test. With no current page the
            // sequence is empty and the result is null.
            var a = pages.TakeWhile (x=>GetCurrentPage ()!=null&&GetCurrentPage ()!=x);
            if (a == null)
                return null;
            return a.Reverse (). FirstOrDefault (next=>next.GetCanGoBack ());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DPCDFCIGJOPKGGNOFIAMONLEBPGMFMDEBGPD (WizardPanel x)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshButtons (WizardPanel x)
        {
            // Recomputes the button states from the current page.
            UpdateButtons ();
        }

        public string FilePath {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return filePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == filePath) return; filePath = value;
                UpdateButtons ();
            }
        }
        string filePath;
        public string Client {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return client; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == client) return; client = value; 
                UpdateButtons ();
            }
        }
        string client;
        public string ProjectLocation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return projectLocation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == projectLocation) return; projectLocation = value; 
                UpdateButtons ();
            }
        }
        string projectLocation;
        public string ProjectId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return projectId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == projectId) return; projectId = value; 
                UpdateButtons ();
            }
        }
        string projectId;
        public string Operator {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return operatorName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == operatorName) return; operatorName = value; 
                UpdateButtons ();
            }
        }
        string operatorName;
        public string Company {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return company; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == company) return; company = value; 
                UpdateButtons ();
            }
        }
        string company;
        public string OffsetUnit {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return offsetUnit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == offsetUnit) return; offsetUnit = value; 
                UpdateButtons ();
            }
        }
        string offsetUnit;
        public string DepthUnit {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return depthUnit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == depthUnit) return; depthUnit = value; 
                UpdateButtons ();
            }
        }
        string depthUnit;
        public float XOffset {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return xOffset; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == xOffset) return; xOffset = value; 
                UpdateButtons ();
            }
        }
        float xOffset;
        public float YOffset {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return yOffset; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == yOffset) return; yOffset = value; 
                UpdateButtons ();
            }
        }
        float yOffset;
        public float ZOffset {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return zOffset; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == zOffset) return; zOffset = value; 
                UpdateButtons ();
            }
        }
        float zOffset;
        public float Increment {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return increment; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == increment) return; increment = value; 
                UpdateButtons ();
            }
        }
        float increment;
        public bool TakeRightStrike {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return takeRightStrike; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == takeRightStrike) return; takeRightStrike = value; 
                UpdateButtons ();
            }
        }
        bool takeRightStrike;
        public bool TakeLeftStrike {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return takeLeftStrike; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value == takeLeftStrike) return; takeLeftStrike = value; 
                UpdateButtons ();
            }
        }
        bool takeLeftStrike;

        private System.ComponentModel.IContainer components = null;

        [MethodImpl (MethodImplOptions.NoInlining)]
        void InitializeComponent () {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(NewLogWizard));
            this.pagePanel = new System.Windows.Forms.Panel();
            this.finishButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pagePanel
            // 
            this.pagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pagePanel.Location = new System.Drawing.Point(1, 1);
            this.pagePanel.Name = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG" +
    "(8194)";
            this.pagePanel.Size = new System.Drawing.Size(576, 420);
            this.pagePanel.TabIndex = 0;
            // 
            // finishButton
            // 
            this.finishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // The buttons sit at x 226, 319, 400 and 491, each 75 wide. That puts the row's right
            // edge at 566, and its span, 566 - 226 = 340, is the least page width the constructor sets.
            this.finishButton.Location = new System.Drawing.Point(491, 428);
            this.finishButton.Name = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG" +
    "(8218)";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.TabIndex = 1;
            this.finishButton.Text = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJ" +
    "DLELIFLKJGFCDHPLBNHPNNOEOG(8248)";
            this.finishButton.UseVisualStyleBackColor = true;
            this.finishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nextButton.Location = new System.Drawing.Point(400, 428);
            this.nextButton.Name = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJD" +
    "LELIFLKJGFCDHPLBNHPNNOEOG(8264)";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 2;
            this.nextButton.Text = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJ" +
    "DLELIFLKJGFCDHPLBNHPNNOEOG(8290)";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.backButton.Location = new System.Drawing.Point(319, 428);
            this.backButton.Name = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJ" +
    "DLELIFLKJGFCDHPLBNHPNNOEOG(8306)";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 3;
            this.backButton.Text = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJ" +
    "DLELIFLKJGFCDHPLBNHPNNOEOG(8340)";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(226, 428);
            this.cancelButton.Name = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJ" +
    "DLELIFLKJGFCDHPLBNHPNNOEOG(8356)";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJ" +
    "DLELIFLKJGFCDHPLBNHPNNOEOG(8386)";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // NewLogWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 463);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.pagePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLEL" +
                    "IFLKJGFCDHPLBNHPNNOEOG(8402)")));
            this.Name = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCD" +
    "HPLBNHPNNOEOG(8426)";
            this.Text = "EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLE" +
    "LIFLKJGFCDHPLBNHPNNOEOG(8454)";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pagePanel;
        private System.Windows.Forms.Button finishButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button cancelButton;

    }
}
