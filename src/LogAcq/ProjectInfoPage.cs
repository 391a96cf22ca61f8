/*
 * A wizard page that collects project details and an output file path, writing each value straight
 * into the ILogSettings object it was given. BeforeShow fills the text boxes from saved
 * application settings, and every edit copies the box's text into the header property named by
 * that box's Tag. The page lets the wizard continue only after a file path is set. On Next or
 * Finish the header values and the chosen file's folder are written back to the settings and
 * saved, so the next run starts from them.
 */
using LogSetup;
using LogWizard;
using SeismicData;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LogAcq
{
    partial class ProjectInfoPage : WizardPanel
    {
        /// <summary>
        /// Stays false until ArrangeControls runs, so layout passes raised while the controls are
        /// still being built skip the positioning in OnLayout.
        /// </summary>
        private bool layoutReady;
        private ILogSettings logHeader;
        private Label companyLabel;
        private Label operatorLabel;
        private Label projectLabel;
        private Label clientLabel;
        private Label locationLabel;
        private Label fileNameLabel;
        private Button browseButton;
        private TextBox companyTextBox;
        private TextBox operatorTextBox;
        private TextBox projectTextBox;
        private TextBox clientTextBox;
        private TextBox locationTextBox;
        private Label fileLabel;

        /// <summary>
        /// Builds the controls and then sizes them; the public constructor chains here, so every
        /// control exists before the header is attached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ProjectInfoPage() : base("Project")
        {
            InitializeComponent();
            ArrangeControls();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProjectInfoPage(ILogSettings header) : this()
        {
            AppRuntime.Instance.EnsureInitialized();
            // This header object is shared with the caller and is changed in place by the text box
            // and browse handlers.
            logHeader = header;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Stacks the rows top-down with 8 px gaps: with content top 40 and a label height of
            // 29, the company row lands at 77 and the operator row at 114. Each text box sits 8 px
            // right of its label, and the browse button sits 8 px right of the file name.
            if (layoutReady)
            {
                fileLabel.Top = GetContentTop();
                companyLabel.Top = fileLabel.Bottom + 8;
                operatorLabel.Top = companyLabel.Bottom + 8;
                projectLabel.Top = operatorLabel.Bottom + 8;
                clientLabel.Top = projectLabel.Bottom + 8;
                locationLabel.Top = clientLabel.Bottom + 8;
                fileNameLabel.Left = fileLabel.Right + 8;

                companyTextBox.Left = companyLabel.Right + 8;
                operatorTextBox.Left = operatorLabel.Right + 8;
                projectTextBox.Left = projectLabel.Right + 8;
                locationTextBox.Left = locationLabel.Right + 8;
                clientTextBox.Left = clientLabel.Right + 8;

                fileNameLabel.Top = fileLabel.Top;

                companyTextBox.Top = companyLabel.Top;
                operatorTextBox.Top = operatorLabel.Top;
                projectTextBox.Top = projectLabel.Top;
                locationTextBox.Top = locationLabel.Top;
                clientTextBox.Top = clientLabel.Top;

                browseButton.Left = fileNameLabel.Right + 8;

                browseButton.Top = fileNameLabel.Top;
            }
        }

        public override bool CanContinue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Becomes true once BrowseButton_Click stores a path; cancelling the dialog leaves
                // the path unchanged.
                return logHeader.FilePath != null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void BeforeShow()
        {
            // When a value differs from the box's current text, setting it raises TextChanged,
            // which copies the saved value into the header.
            companyTextBox.Text = ZenneNo.Properties.Settings.Default.Company;
            clientTextBox.Text = ZenneNo.Properties.Settings.Default.Client;
            locationTextBox.Text = ZenneNo.Properties.Settings.Default.Location;
            projectTextBox.Text = ZenneNo.Properties.Settings.Default.Project;
            operatorTextBox.Text = ZenneNo.Properties.Settings.Default.Operator;
            base.BeforeShow();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void OnNextOrFinished()
        {
            ZenneNo.Properties.Settings.Default.Client = logHeader.Client;
            ZenneNo.Properties.Settings.Default.Company = logHeader.Company;
            ZenneNo.Properties.Settings.Default.Location = logHeader.ProjectLocation;
            ZenneNo.Properties.Settings.Default.Operator = logHeader.Operator;
            ZenneNo.Properties.Settings.Default.Project = logHeader.ProjectId;
            // Keeps only the folder of the chosen file, to be used as the dialog's start folder
            // next time.
            ZenneNo.Properties.Settings.Default.DefaultDirectory = Path.GetDirectoryName(logHeader.FilePath);
            ZenneNo.Properties.Settings.Default.Save();
            base.OnNextOrFinished();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ArrangeControls()
        {
            this.SuspendLayout();
            // Set inside the suspended block, so the layout pass triggered by ResumeLayout
            // positions the controls using the widths set below.
            layoutReady = true;
            fileLabel.Left = GetContentLeft();
            fileLabel.Width = fileLabel.PreferredWidth;
            browseButton.Size = browseButton.PreferredSize;
            // Giving every label the file label's width and left edge lines the text boxes up in
            // one column.
            foreach (Control c in new Control[] { companyLabel, operatorLabel, projectLabel, clientLabel, locationLabel })
            {
                c.Width = fileLabel.Width;
                c.Left = fileLabel.Left;
            }
            // One row's width is button, label and file name plus two 8 px gaps, e.g. 75 + 100 +
            // 150 + 16 = 341.
            SetContentWidth(browseButton.Width + fileLabel.Width + fileNameLabel.Width + 16);
            // Six rows plus five 8 px gaps, e.g. 29 × 6 + 40 = 214.
            SetContentHeight(fileLabel.Height * 6 + 40);
            this.ResumeLayout();
        }

        /// <summary>
        /// Creates and wires the controls. Each text box's Tag holds the name of the header
        /// property it writes, and the positions set here are replaced by ArrangeControls and
        /// OnLayout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            fileLabel = new Label();
            companyLabel = new Label();
            operatorLabel = new Label();
            projectLabel = new Label();
            clientLabel = new Label();
            locationLabel = new Label();
            fileNameLabel = new Label();
            browseButton = new Button();
            companyTextBox = new TextBox();
            operatorTextBox = new TextBox();
            projectTextBox = new TextBox();
            clientTextBox = new TextBox();
            locationTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // fileLabel
            // 
            fileLabel.Font = new System.Drawing.Font(EncodedStrings.Store.Get(6950), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            fileLabel.Location = new System.Drawing.Point(17, 22);
            fileLabel.Name = EncodedStrings.Store.Get(6994);
            fileLabel.Size = new System.Drawing.Size(131, 29);
            fileLabel.TabIndex = 0;
            fileLabel.Text = EncodedStrings.Store.Get(7018);
            fileLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // companyLabel
            // 
            companyLabel.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7042), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            companyLabel.Location = new System.Drawing.Point(17, 35);
            companyLabel.Name = EncodedStrings.Store.Get(7086);
            companyLabel.Size = new System.Drawing.Size(121, 29);
            companyLabel.TabIndex = 1;
            companyLabel.Text = EncodedStrings.Store.Get(7116);
            companyLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // operatorLabel
            // 
            operatorLabel.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7136), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            operatorLabel.Location = new System.Drawing.Point(17, 48);
            operatorLabel.Name = EncodedStrings.Store.Get(7180);
            operatorLabel.Size = new System.Drawing.Size(115, 29);
            operatorLabel.TabIndex = 2;
            operatorLabel.Text = EncodedStrings.Store.Get(7212);
            operatorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // projectLabel
            // 
            projectLabel.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7234), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            projectLabel.Location = new System.Drawing.Point(17, 61);
            projectLabel.Name = EncodedStrings.Store.Get(7278);
            projectLabel.Size = new System.Drawing.Size(95, 29);
            projectLabel.TabIndex = 3;
            projectLabel.Text = EncodedStrings.Store.Get(7308);
            projectLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // clientLabel
            // 
            clientLabel.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7328), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            clientLabel.Location = new System.Drawing.Point(17, 74);
            clientLabel.Name = EncodedStrings.Store.Get(7372);
            clientLabel.Size = new System.Drawing.Size(81, 29);
            clientLabel.TabIndex = 4;
            clientLabel.Tag = "";
            clientLabel.Text = EncodedStrings.Store.Get(7400);
            clientLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // locationLabel
            // 
            locationLabel.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7418), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            locationLabel.Location = new System.Drawing.Point(17, 87);
            locationLabel.Name = EncodedStrings.Store.Get(7462);
            locationLabel.Size = new System.Drawing.Size(110, 29);
            locationLabel.TabIndex = 5;
            locationLabel.Text = EncodedStrings.Store.Get(7494);
            locationLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // fileNameLabel
            // 
            fileNameLabel.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7516), 5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            fileNameLabel.Location = new System.Drawing.Point(80, 22);
            fileNameLabel.Name = EncodedStrings.Store.Get(7560);
            fileNameLabel.Size = new System.Drawing.Size(150, 24);
            fileNameLabel.TabIndex = 6;
            // 
            // browseButton
            // 
            browseButton.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7582), 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            browseButton.Location = new System.Drawing.Point(86, 17);
            browseButton.Name = EncodedStrings.Store.Get(7626);
            browseButton.Size = new System.Drawing.Size(75, 23);
            browseButton.TabIndex = 7;
            browseButton.Text = EncodedStrings.Store.Get(7656);
            browseButton.UseVisualStyleBackColor = true;
            browseButton.Click += new System.EventHandler(BrowseButton_Click);
            // 
            // companyTextBox
            // 
            companyTextBox.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7678), 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            companyTextBox.Location = new System.Drawing.Point(83, 32);
            companyTextBox.Name = EncodedStrings.Store.Get(7722);
            companyTextBox.Size = new System.Drawing.Size(150, 25);
            companyTextBox.TabIndex = 8;
            companyTextBox.Tag = EncodedStrings.Store.Get(7750);
            companyTextBox.TextChanged += new System.EventHandler(TextBox_TextChanged);
            // 
            // operatorTextBox
            // 
            operatorTextBox.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7768), 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            operatorTextBox.Location = new System.Drawing.Point(83, 45);
            operatorTextBox.Name = EncodedStrings.Store.Get(7812);
            operatorTextBox.Size = new System.Drawing.Size(150, 25);
            operatorTextBox.TabIndex = 9;
            operatorTextBox.Tag = EncodedStrings.Store.Get(7842);
            operatorTextBox.TextChanged += new System.EventHandler(TextBox_TextChanged);
            // 
            // projectTextBox
            // 
            projectTextBox.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7862), 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            projectTextBox.Location = new System.Drawing.Point(83, 58);
            projectTextBox.Name = EncodedStrings.Store.Get(7906);
            projectTextBox.Size = new System.Drawing.Size(150, 25);
            projectTextBox.TabIndex = 10;
            projectTextBox.Tag = EncodedStrings.Store.Get(7934);
            projectTextBox.TextChanged += new System.EventHandler(TextBox_TextChanged);
            // 
            // clientTextBox
            // 
            clientTextBox.Font = new System.Drawing.Font(EncodedStrings.Store.Get(7956), 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            clientTextBox.Location = new System.Drawing.Point(83, 71);
            clientTextBox.Name = EncodedStrings.Store.Get(8000);
            clientTextBox.Size = new System.Drawing.Size(150, 25);
            clientTextBox.TabIndex = 11;
            clientTextBox.Tag = EncodedStrings.Store.Get(8026);
            clientTextBox.TextChanged += new System.EventHandler(TextBox_TextChanged);
            // 
            // locationTextBox
            // 
            locationTextBox.Font = new System.Drawing.Font(EncodedStrings.Store.Get(8042), 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((byte)(0)));
            locationTextBox.Location = new System.Drawing.Point(83, 84);
            locationTextBox.Name = EncodedStrings.Store.Get(8086);
            locationTextBox.Size = new System.Drawing.Size(150, 25);
            locationTextBox.TabIndex = 12;
            locationTextBox.Tag = EncodedStrings.Store.Get(8116);
            locationTextBox.TextChanged += new System.EventHandler(TextBox_TextChanged);
            // 
            // ProjectInfoPage
            // 
            this.Controls.Add(locationTextBox);
            this.Controls.Add(clientTextBox);
            this.Controls.Add(projectTextBox);
            this.Controls.Add(operatorTextBox);
            this.Controls.Add(companyTextBox);
            this.Controls.Add(browseButton);
            this.Controls.Add(fileNameLabel);
            this.Controls.Add(locationLabel);
            this.Controls.Add(clientLabel);
            this.Controls.Add(projectLabel);
            this.Controls.Add(operatorLabel);
            this.Controls.Add(companyLabel);
            this.Controls.Add(fileLabel);
            this.Name = EncodedStrings.Store.Get(8150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseButton_Click(object sender, System.EventArgs e)
        {
            // The saved folder is used only when it is not blank, and Cancel returns without
            // touching the path or the label.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = EncodedStrings.Store.Get(8182);
                if (!string.IsNullOrWhiteSpace(ZenneNo.Properties.Settings.Default.DefaultDirectory))
                {
                    dialog.InitialDirectory = ZenneNo.Properties.Settings.Default.DefaultDirectory;
                }
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // The header keeps the full path, while the label shows only the file name.
                logHeader.FilePath = dialog.FileName;
                fileNameLabel.Text = Path.GetFileName(logHeader.FilePath);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Looks up a public header property by the sender's Tag and assigns the text as a
            // string; if no property has that name, the edit is ignored.
            TextBox textBox = sender as TextBox;
            Type type = logHeader.GetType();
            if (type == null)
            {
                return;
            }
            PropertyInfo property = type.GetProperty(textBox.Tag.ToString());
            if (property == null)
            {
                return;
            }
            property.SetValue(logHeader, textBox.Text, null);
        }
    }
}
