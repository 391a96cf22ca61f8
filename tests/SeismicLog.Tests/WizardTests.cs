/*
 * Drives the new-log wizard form by reading its private fields through reflection, clicking its
 * buttons and setting page controls. At each step it checks which of back, next and finish are
 * enabled, what is written to the shared application settings, and which values the wizard returns
 * on finish. Resume mode must open straight on the offsets page. Other tests cover the number
 * box's decimal handling and, through fake wizard and page doubles, the controller's paging,
 * skipping, refusal and list-locking rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LogWizard;
using WizardFramework;
using InputControls;
using Xunit;
using Settings = ZenneNo.Properties.Settings;
using Wizard = LogWizard.NewLogWizard;

namespace SeismicLog.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Finds a private instance field by name on the runtime type. Private fields declared in a
        /// base class are not found. An unknown name makes GetField return null, so the call then
        /// throws NullReferenceException.
        /// </summary>
        static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Property writes made by the caller happen before Show, so the pages see them on first
        /// display. One DoEvents pass lets the load-time handlers run before any assertion.
        /// </summary>
        static Wizard Open(bool resume, Action<Wizard> before = null)
        {
            var wizard = new Wizard(resume);
            if (before != null)
                before(wizard);
            wizard.Show();
            Application.DoEvents();
            return wizard;
        }

        /// <summary>
        /// Enabled states in back, next, finish order; every button assertion compares against this
        /// triple.
        /// </summary>
        static bool[] Buttons(Wizard w)
        {
            return new[] { "backButton", "nextButton", "finishButton" }.Select(b => Get<Button>(w, b).Enabled).ToArray();
        }

        [Fact]
        public void NewLogAsksEachPageInTurnAndFinishHandsBackEverySetting()
        {
            // Set before the form opens because the first page fills its company box from
            // settings.
            Settings.Default.Company = "Acme Drilling";
            string dir = Path.GetTempPath();
            try
            {
                using (var w = Open(false))
                {
                    var page1 = Get<WizardPanel>(w, "currentPage");
                    Assert.Equal("Acme Drilling", Get<TextBox>(page1, "companyTextBox").Text);
                    // All three buttons stay disabled on the first page until both a file path and
                    // a client are given.
                    Assert.Equal(new[] { false, false, false }, Buttons(w));
                    // The browse dialog's choice and the boxes' text reach the header like this.
                    w.FilePath = Path.Combine(dir, "hole7.log");
                    w.Client = "Port Authority";
                    // With path and client set, only next is enabled.
                    Assert.Equal(new[] { false, true, false }, Buttons(w));
                    Get<Button>(w, "nextButton").PerformClick();
                    // Clicking next stores the client and the chosen file's folder in settings,
                    // here the temp folder.
                    Assert.Equal("Port Authority", Settings.Default.Client);
                    Assert.Equal(Path.GetDirectoryName(w.FilePath), Settings.Default.DefaultDirectory);

                    // Page two's z offset, which comes back later as ZOffset 1.5.
                    Get<PlainNumericUpDown>(Get<WizardPanel>(w, "currentPage"), "zOffsetUpDown").Value = 1.5m;
                    Get<Button>(w, "nextButton").PerformClick();
                    var page3 = Get<WizardPanel>(w, "currentPage");
                    // On the last page back and finish are enabled and next is not.
                    Assert.Equal(new[] { true, false, true }, Buttons(w));
                    Get<RadioButton>(page3, "secondaryOffsetUnitRadio").Checked = true;
                    Get<RadioButton>(page3, "secondaryDepthUnitRadio").Checked = true;
                    Get<PlainNumericUpDown>(page3, "yOffsetUpDown").Value = 2.25m;
                    Get<PlainNumericUpDown>(page3, "incrementUpDown").Value = 3;
                    Get<CheckBox>(page3, "leftStrikeCheckBox").Checked = false;
                    Get<Button>(w, "finishButton").PerformClick();

                    Assert.Equal(DialogResult.OK, w.DialogResult);
                    // X offset is never set in this test, so 1 is whatever the page starts with. Y
                    // 2.25 and Z 1.5 come from the boxes. Increment is 3, left strike is cleared
                    // and right stays on. The decimal box values come back as floats.
                    Assert.Equal(new object[] { "hole7.log", "Port Authority", 1f, 2.25f, 1.5f, 3f, false, true },
                        new object[] { Path.GetFileName(w.FilePath), w.Client, w.XOffset, w.YOffset, w.ZOffset, w.Increment, w.TakeLeftStrike, w.TakeRightStrike });
                    // The expected units are taken from the radio buttons' own Text, so
                    // relabelling them does not break the test.
                    Assert.Equal(Get<RadioButton>(page3, "secondaryOffsetUnitRadio").Text, w.OffsetUnit);
                    Assert.Equal(Get<RadioButton>(page3, "secondaryDepthUnitRadio").Text, w.DepthUnit);
                }
                // A fresh wizard that is cancelled at once must report Cancel.
                using (var w = Open(false))
                {
                    Get<Button>(w, "cancelButton").PerformClick();
                    Assert.Equal(DialogResult.Cancel, w.DialogResult);
                }
            }
            finally
            {
                // Undoes the company, client and directory writes so later tests start from the
                // default settings.
                Settings.Default.Reset();
            }
        }

        [Fact]
        public void ResumeShowsOnlyTheLastPageWithTheOffsetsLocked()
        {
            // These values are set before Show, including a Y offset of zero, and must appear on
            // the offsets page.
            using (var w = Open(true, x => { x.XOffset = 4; x.YOffset = 0; x.Increment = 2; x.TakeLeftStrike = false; }))
            {
                var page = Get<WizardPanel>(w, "currentPage");
                Assert.IsType<OffsetsPage>(page);
                // Resume opens on the last page with only finish enabled, so there is no way back.
                Assert.Equal(new[] { false, false, true }, Buttons(w));
                Assert.False(Get<GroupBox>(page, "offsetGroupBox").Enabled);
                Assert.Equal(4m, Get<PlainNumericUpDown>(page, "xOffsetUpDown").Value);
                Assert.False(Get<CheckBox>(page, "leftStrikeCheckBox").Checked);
            }
        }

        [Fact]
        public void FinishNeedsAnOffsetAboveZeroAndAStrikeSide()
        {
            using (var w = Open(true))
            {
                var page = Get<WizardPanel>(w, "currentPage");
                var x = Get<PlainNumericUpDown>(page, "xOffsetUpDown");
                var left = Get<CheckBox>(page, "leftStrikeCheckBox");
                var right = Get<CheckBox>(page, "rightStrikeCheckBox");
                // With X at zero and Y still at zero, finish is off. Raising Y to 0.5 turns it on,
                // so one offset above zero is enough.
                x.Value = 0;
                Assert.False(Buttons(w)[2]);
                Get<PlainNumericUpDown>(page, "yOffsetUpDown").Value = 0.5m;
                Assert.True(Buttons(w)[2]);
                // Clearing one strike side keeps finish on; clearing both turns it off.
                left.Checked = false;
                Assert.True(Buttons(w)[2]);
                right.Checked = false;
                Assert.False(Buttons(w)[2]);
            }
        }

        [Fact]
        public void NumberBoxShowsAsManyDecimalsAsTheValueNeeds()
        {
            // Starts at zero places. 3.125 widens the box to three decimals and 10 narrows it back
            // to zero, so DecimalPlaces follows the value and not the configured setting.
            var box = new PlainNumericUpDown { DecimalPlaces = 0, Maximum = 100 };
            box.Value = 3.125m;
            Assert.Equal(3, box.DecimalPlaces);
            box.Value = 10m;
            Assert.Equal(0, box.DecimalPlaces);
            // The box's first child control must be hidden while its preferred height stays above
            // 10.
            Assert.False(box.Controls[0].Visible);
            Assert.True(box.PreferredSize.Height > 10);
        }

        /// <summary>
        /// Button permissions are plain properties here. Showing, NextClicked and BackClicked are
        /// raised without a null check, so a controller must be attached before Show, Next or Back
        /// is called. The other events ignore subscribers.
        /// </summary>
        class FakeWizard : IWizard
        {
            public event EventHandler Showing, NextClicked, BackClicked;
            public event EventHandler UsePrevClicked { add { } remove { } }
            public event EventHandler Hiding { add { } remove { } }
            public event CancelEventHandler Finishing { add { } remove { } }
            public IList<WizardPanel> Pages { get; } = new List<WizardPanel>();
            public WizardPanel ActivePage { get; set; }
            public bool IsActive { get; set; }
            public bool BackAllowed { get; set; }
            public bool NextAllowed { get; set; }
            public bool FinishAllowed { get; set; }
            public bool UsePreviousTestAllowed { get; set; }
            public void ClickFinished() { }
            public void Show() { IsActive = true; Showing(this, EventArgs.Empty); }
            public void Next() { NextClicked(this, EventArgs.Empty); }
            public void Back() { BackClicked(this, EventArgs.Empty); }
            public bool[] Buttons { get { return new[] { BackAllowed, NextAllowed, FinishAllowed }; } }
        }

        /// <summary>
        /// Public fields make the page skipped or make it refuse to be left. The NextAllowed setter
        /// raises its event without a null check, so it must be subscribed before NextAllowed is
        /// changed.
        /// </summary>
        class FakePage : IWizardPageController
        {
            readonly WizardPanel panel = new WizardPanel("page");
            public event EventHandler NextAllowedChanged;
            public event EventHandler BackAllowedChanged { add { } remove { } }
            public bool Skipped, CancelNext;
            bool nextAllowed = true;
            public bool NextAllowed { get { return nextAllowed; } set { nextAllowed = value; NextAllowedChanged(this, EventArgs.Empty); } }
            public bool BackAllowed { get { return true; } }
            public WizardPanel GetPage() { return panel; }
            public bool IsSkipped() { return Skipped; }
            public void PrepareForShow() { }
            public void Reset() { }
            public void OnPageActivated() { }
            public void SetStateChangedCallback(Action stateChanged) { }
            public void OnPageLeaving(CancelEventArgs e) { e.Cancel = CancelNext; }
            public void OnNextOrFinished() { }
            public void OnPageDeactivated() { }
            public bool CanUsePreviousTest() { return false; }
            public void UsePreviousTest() { }
        }

        [Fact]
        public void ControllerEnablesButtonsAsPagesAllowAndPassesOverSkippedPages()
        {
            // The middle page is skipped, so next from page 0 lands on page 2 and back returns to
            // page 0.
            var pages = new[] { new FakePage(), new FakePage { Skipped = true }, new FakePage() };
            // With early finish off, finish stays disabled until the last page.
            var controller = new WizardController { AllowEarlyFinish = false };
            foreach (var p in pages)
                controller.Pages.Add(p);
            var wizard = new FakeWizard();
            // Attaching the wizard copies each page's panel into the wizard's Pages, in order.
            controller.Wizard = wizard;
            Assert.Equal(pages.Select(p => p.GetPage()), wizard.Pages);

            wizard.Show();
            Assert.Same(pages[0], controller.ActivePage);
            Assert.Equal(new[] { false, true, false }, wizard.Buttons);
            // A change to NextAllowed reaches the wizard's next button at once.
            pages[0].NextAllowed = false;
            Assert.Equal(new[] { false, false, false }, wizard.Buttons);
            pages[0].NextAllowed = true;
            wizard.Next();
            Assert.Same(pages[2], controller.ActivePage);
            Assert.Equal(new[] { true, false, true }, wizard.Buttons);
            wizard.Back();
            Assert.Same(pages[0], controller.ActivePage);
        }

        [Fact]
        public void ControllerKeepsThePageWhenItRefusesAndTheListWhileShowing()
        {
            var pages = new[] { new FakePage { CancelNext = true }, new FakePage() };
            // With default settings, finish is already allowed on the first page, as asserted
            // below.
            var controller = new WizardController();
            var wizard = new FakeWizard();
            // The wizard is attached before the pages here, so every add and the clear are
            // mirrored into wizard.Pages.
            controller.Wizard = wizard;
            foreach (var p in pages)
                controller.Pages.Add(p);
            controller.Pages.Clear();
            Assert.Empty(wizard.Pages);
            foreach (var p in pages)
                controller.Pages.Add(p);
            Assert.Equal(2, wizard.Pages.Count);
            // Replacing the attached wizard throws InvalidOperationException once pages are
            // present, even before Show.
            Assert.Throws<InvalidOperationException>(() => controller.Wizard = new FakeWizard());

            wizard.Show();
            Assert.True(wizard.FinishAllowed);
            // The first page cancels leaving, so next keeps it active.
            wizard.Next();
            Assert.Same(pages[0], controller.ActivePage);
            // While the wizard is shown, removing a page throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => controller.Pages.RemoveAt(1));
        }
    }
}
