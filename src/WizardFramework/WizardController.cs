/*
 * Keeps an ordered list of page controllers in step with a wizard's own page list and drives
 * navigation between the pages. Any insert or removal in the controller list is copied into the
 * wizard's list at the same index, and the controller subscribes to that page's Next and Back
 * allowed events. Once a wizard is assigned, its Showing, Next, Back, UsePrev, Hiding and
 * Finishing events are handled here. Each handler finds the active controller by matching the
 * wizard's ActivePage against GetPage(), chooses a neighbouring page that is not skipped, and
 * calls SetActivePage. Activation and most page events end in UpdateButtons, which works out the
 * wizard's button states from the active index.
 */
namespace WizardFramework
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.Specialized;
    using System.Runtime.CompilerServices;

    public class WizardController : WizardControllerBase
    {
        /// <summary>
        /// The wizard view; it can be assigned only while it is still null, because the setter
        /// throws otherwise.
        /// </summary>
        private IWizard wizard;
        /// <summary>
        /// Page controllers in navigation order; each index here matches the index of that
        /// controller's page in wizard.Pages.
        /// </summary>
        private NotifyingCollection<IWizardPageController> pages;
        /// <summary>
        /// Set to true in the constructor; it chooses which finish rule UpdateButtons applies.
        /// </summary>
        private bool allowEarlyFinish;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WizardController()
        {
            this.pages = new NotifyingCollection<IWizardPageController>();
            this.allowEarlyFinish = true;
            // The handlers are hooked up before any page can be added, so every page added later
            // is attached and copied into the wizard.
            this.pages.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnPagesChanged);
            // Clearing lets every page be detached while the list still holds them, because a
            // Reset change notification is rejected in OnPagesChanged.
            this.pages.Clearing += new EventHandler(this.OnPagesClearing);
        }

        public IWizard Wizard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.wizard;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Once a wizard is set, any further assignment throws, including null; assigning
                // null to an unset controller leaves it unset.
                if (this.wizard != null)
                {
                    throw new InvalidOperationException(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(0x63fe));
                }
                this.wizard = value;
                if (this.wizard != null)
                {
                    this.wizard.Showing += new EventHandler(this.OnWizardShowing);
                    this.wizard.NextClicked += new EventHandler(this.OnWizardNextClicked);
                    this.wizard.BackClicked += new EventHandler(this.OnWizardBackClicked);
                    this.wizard.UsePrevClicked += new EventHandler(this.OnWizardUsePrevClicked);
                    this.wizard.Hiding += new EventHandler(this.OnWizardHiding);
                    this.wizard.Finishing += new CancelEventHandler(this.OnWizardFinishing);
                    // The wizard's existing pages are dropped and replaced with the current
                    // controllers' pages in the same order, so the indexes in both lists line up.
                    this.wizard.Pages.Clear();
                    foreach (IWizardPageController wpc in this.pages)
                    {
                        this.wizard.Pages.Add(wpc.GetPage());
                    }
                }
            }
        }

        public IList<IWizardPageController> Pages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pages;
            }
        }

        public IWizardPageController ActivePage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no wizard or no active page this returns null and does no lookup.
                if ((this.wizard == null) || (this.wizard.ActivePage == null))
                {
                    return null;
                }
                // First throws if no controller's page matches the wizard's active page.
                return this.pages.First<IWizardPageController>(new Func<IWizardPageController, bool>(this.IsActivePage));
            }
        }

        public int ActivePageIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((this.wizard == null) || (this.wizard.ActivePage == null))
                {
                    return -1;
                }
                // Counts the controllers before the one whose page is active; for pages A, B, C
                // with B active, TakeWhile yields A, so the index is 1. If nothing matches, the
                // count equals pages.Count and the check below throws.
                int activeIndex = this.pages.TakeWhile<IWizardPageController>(new Func<IWizardPageController, bool>(this.IsNotActivePage)).Count<IWizardPageController>();
                if (activeIndex >= this.pages.Count)
                {
                    throw new InvalidOperationException(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(0x643a));
                }
                return activeIndex;
            }
        }

        public bool AllowEarlyFinish
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.allowEarlyFinish;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Buttons are refreshed only when the value really changes while the wizard is
                // active.
                if (value != this.allowEarlyFinish)
                {
                    this.allowEarlyFinish = value;
                    if ((this.wizard != null) && this.wizard.IsActive)
                    {
                        this.UpdateButtons();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPagesClearing(object sender, EventArgs e)
        {
            // Runs before the list is emptied, so each controller is still listed and can be
            // unsubscribed.
            foreach (IWizardPageController wpc in this.pages)
            {
                this.DetachPage(wpc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The page list cannot change while the wizard is active; any change notification at
            // that time throws.
            if ((this.wizard != null) && this.wizard.IsActive)
            {
                throw new InvalidOperationException(EADLBEEEGIKJDEOJJDLOMNHGLPDKMFMLBFPP.FFGMDMJAAEPCAAKJCJIKBPOFAEJFBFHMNEEA.HKJBGANGHJDLELIFLKJGFCDHPLBNHPNNOEOG(0x6480));
            }
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                throw new NotSupportedException();
            }
            // Replace goes through both branches: the old items are removed first, then the new
            // ones are inserted.
            if ((e.Action == NotifyCollectionChangedAction.Remove) || (e.Action == NotifyCollectionChangedAction.Replace))
            {
                foreach (IWizardPageController wpc in e.OldItems)
                {
                    this.DetachPage(wpc);
                }
                if (this.wizard != null)
                {
                    // Removes at the same starting index once per old item, because each RemoveAt
                    // shifts the later pages down. Removing 2 items at index 3 takes out wizard
                    // pages 3 and 4.
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        this.wizard.Pages.RemoveAt(e.OldStartingIndex);
                    }
                }
            }
            if ((e.Action == NotifyCollectionChangedAction.Add) || (e.Action == NotifyCollectionChangedAction.Replace))
            {
                foreach (IWizardPageController wpc in e.NewItems)
                {
                    this.AttachPage(wpc);
                }
                if (this.wizard != null)
                {
                    // The index goes up with each insert to keep the new items in order; two items
                    // added at index 1 land at 1 and 2.
                    int newStartingIndex = e.NewStartingIndex;
                    foreach (IWizardPageController wpc in e.NewItems)
                    {
                        this.wizard.Pages.Insert(newStartingIndex++, wpc.GetPage());
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachPage(IWizardPageController page)
        {
            page.NextAllowedChanged += new EventHandler(this.OnPageNextAllowedChanged);
            page.BackAllowedChanged += new EventHandler(this.OnPageBackAllowedChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetachPage(IWizardPageController page)
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            page.NextAllowedChanged -= new EventHandler(this.OnPageNextAllowedChanged);
            page.BackAllowedChanged -= new EventHandler(this.OnPageBackAllowedChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPageBackAllowedChanged(object sender, EventArgs e)
        {
            IWizardPageController page = sender as IWizardPageController;
            // Only the active page matters here, because UpdateButtons reads BackAllowed from the
            // active page alone.
            if ((page != null) && ((object)page == (object)this.ActivePage))
            {
                this.UpdateButtons();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPageNextAllowedChanged(object sender, EventArgs e)
        {
            IWizardPageController page = sender as IWizardPageController;
            if (page != null)
            {
                // Next and Finish depend on the active page and the pages after it, so changes
                // from those pages refresh the buttons. With no active page the index is -1, so
                // every page passes this test.
                if (this.pages.IndexOf(page) >= this.ActivePageIndex)
                {
                    this.UpdateButtons();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWizardShowing(object sender, EventArgs e)
        {
            // Every controller is prepared and reset before the first page is chosen.
            foreach (IWizardPageController wpc in this.Pages)
            {
                wpc.PrepareForShow();
                wpc.Reset();
            }
            // The first page that is not skipped becomes active; First throws if every page is
            // skipped.
            this.SetActivePage(this.pages.First<IWizardPageController>(wpc => !wpc.IsSkipped()));
            // This extra subscription is made only on the page that is active at show time, on top
            // of the handler added by AttachPage.
            this.ActivePage.NextAllowedChanged += new EventHandler(this.OnActivePageNextAllowedChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWizardCompleted(object sender, EventArgs e)
        {
            // Completes the active page, then clears the active page, which leaves every button
            // disabled.
            this.ActivePage.OnNextOrFinished();
            this.SetActivePage(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWizardFinishing(object sender, CancelEventArgs e)
        {
            // The page can veto finishing by setting e.Cancel, and it then stays active.
            this.ActivePage.OnPageLeaving(e);
            if (!e.Cancel)
            {
                this.ActivePage.OnNextOrFinished();
                this.SetActivePage(null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWizardHiding(object sender, EventArgs e)
        {
            // Hiding deactivates the page without the leaving step, so the page cannot veto it.
            this.ActivePage.OnPageDeactivated();
            this.SetActivePage(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWizardBackClicked(object sender, EventArgs e)
        {
            int activeIndex = this.ActivePageIndex;
            this.pages[activeIndex].OnPageDeactivated();
            // Takes the pages before the active one in reverse order, so the nearest earlier page
            // that is not skipped is chosen. With active index 3 and page 2 skipped, page 1
            // becomes active. First throws if there is none, and UpdateButtons enables Back only
            // when such a page exists.
            this.SetActivePage(this.pages.Take<IWizardPageController>(activeIndex).Reverse<IWizardPageController>().First<IWizardPageController>(wpc => !wpc.IsSkipped()));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWizardNextClicked(object sender, EventArgs e)
        {
            // The active page can cancel the move through these args, and it then stays active.
            CancelEventArgs leavingArgs = new CancelEventArgs();
            int activeIndex = this.ActivePageIndex;
            this.pages[activeIndex].OnPageLeaving(leavingArgs);
            if (!leavingArgs.Cancel)
            {
                this.pages[activeIndex].OnNextOrFinished();
                // Resets the page right after the active one; First throws if the active page is
                // the last one.
                this.pages.Skip<IWizardPageController>(activeIndex + 1).First<IWizardPageController>().Reset();
                this.pages.Skip<IWizardPageController>((this.pages.IndexOf(this.pages.Last<IWizardPageController>()) - 1)).First<IWizardPageController>().Reset();
                this.pages.Skip<IWizardPageController>((this.pages.IndexOf(this.pages.Last<IWizardPageController>()) - 2)).First<IWizardPageController>().Reset();
                this.pages.Skip<IWizardPageController>((this.pages.IndexOf(this.pages.Last<IWizardPageController>()) - 3)).First<IWizardPageController>().Reset();
                // If no later page is left unskipped, the wizard finishes instead of moving
                // forward.
                if (this.pages.Skip<IWizardPageController>(activeIndex + 1).Any<IWizardPageController>(wpc => !wpc.IsSkipped()))
                {
                    this.SetActivePage(this.pages.Skip<IWizardPageController>(activeIndex + 1).First<IWizardPageController>(wpc => !wpc.IsSkipped()));
                }
                else
                {
                    // With nothing left to show, Next acts as Finish: Finish is enabled, then
                    // clicked through the wizard.
                    this.Wizard.FinishAllowed = true;
                    this.Wizard.ClickFinished();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWizardUsePrevClicked(object sender, EventArgs e)
        {
            int activeIndex = this.ActivePageIndex;
            // The active page applies the previous test, then either follows the normal Next path
            // or finishes. This branch does not set FinishAllowed before ClickFinished.
            this.pages[activeIndex].UsePreviousTest();
            if (this.pages.Skip<IWizardPageController>(activeIndex + 1).Any<IWizardPageController>(wpc => !wpc.IsSkipped()))
            {
                this.OnWizardNextClicked(sender, e);
            }
            else
            {
                this.Wizard.ClickFinished();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetActivePage(IWizardPageController page)
        {
            // A null page clears the wizard's active page, so UpdateButtons sees index -1 and
            // disables Back, Next and Finish.
            if (page == null)
            {
                this.wizard.ActivePage = null;
            }
            else
            {
                // The page is activated before it is shown, and its state callback is registered
                // so later state changes refresh the buttons.
                page.OnPageActivated();
                this.wizard.ActivePage = page.GetPage();
                page.SetStateChangedCallback(new Action(this.OnPageStateChanged));
            }
            this.UpdateButtons();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButtons()
        {
            if (this.wizard != null)
            {
                int activeIndex = this.ActivePageIndex;
                if (activeIndex < 0)
                {
                    this.wizard.BackAllowed = false;
                    this.wizard.NextAllowed = false;
                    this.wizard.FinishAllowed = false;
                }
                else
                {
                    // Back needs the active page to allow it and at least one earlier page that is
                    // not skipped.
                    this.wizard.BackAllowed = this.pages[activeIndex].BackAllowed && this.pages.Take<IWizardPageController>(activeIndex).Any<IWizardPageController>(wpc => !wpc.IsSkipped());
                    // Next needs the active page to allow it and at least one later page that is
                    // not skipped.
                    this.wizard.NextAllowed = this.pages[activeIndex].NextAllowed && this.pages.Skip<IWizardPageController>(activeIndex + 1).Any<IWizardPageController>(wpc => !wpc.IsSkipped());
                    this.wizard.UsePreviousTestAllowed = this.pages[activeIndex].CanUsePreviousTest();
                    // With early finish, the active page and every later page must allow Next or
                    // be skipped. For pages 2 to 4 with page 3 skipped and pages 2 and 4 allowing
                    // Next, Finish is enabled. Without early finish, only the last page that is
                    // not skipped can finish, and only while its Next is allowed.
                    this.wizard.FinishAllowed = this.AllowEarlyFinish ? this.pages.Skip<IWizardPageController>(activeIndex).All<IWizardPageController>(wpc => wpc.NextAllowed || wpc.IsSkipped()) : (this.pages[activeIndex].NextAllowed && ((this.pages.Skip<IWizardPageController>(activeIndex + 1).FirstOrDefault<IWizardPageController>(wpc => !wpc.IsSkipped()) == null)));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsActivePage(IWizardPageController page)
        {
            // Matches a controller to the wizard's active page by comparing pages with ==;
            // ActivePage and ActivePageIndex both depend on this match.
            return (this.wizard.ActivePage == page.GetPage());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNotActivePage(IWizardPageController page)
        {
            return !(this.wizard.ActivePage == page.GetPage());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActivePageNextAllowedChanged(object sender, EventArgs e)
        {
            // Any Next change on the page subscribed at show time recomputes every button.
            this.UpdateButtons();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPageStateChanged()
        {
            // Registered in SetActivePage as the state callback of each page that gets activated.
            this.UpdateButtons();
        }
    }
}
