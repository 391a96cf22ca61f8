namespace WizardFramework
{
    using System;
    using System.ComponentModel;
    using LogWizard;

    /// <summary>
    /// The controller of one wizard page, as WizardController uses it. The caller adds them to
    /// WizardController.Pages.
    /// </summary>
    public interface IWizardPageController
    {
        event EventHandler NextAllowedChanged;
        event EventHandler BackAllowedChanged;

        bool NextAllowed { get; }
        bool BackAllowed { get; }

        /// <summary>The page this controller shows in the wizard.</summary>
        WizardPanel GetPage();

        /// <summary>True when the page is passed over.</summary>
        bool IsSkipped();

        /// <summary>Called as the wizard is about to show, before Reset.</summary>
        void PrepareForShow();

        void Reset();

        /// <summary>Called as the page becomes the active one.</summary>
        void OnPageActivated();

        /// <summary>Hands the page the action that refreshes the buttons.</summary>
        void SetStateChangedCallback(Action stateChanged);

        /// <summary>Called before Next or Finish leaves the page; setting Cancel keeps it.</summary>
        void OnPageLeaving(CancelEventArgs e);

        void OnNextOrFinished();

        /// <summary>Called when the page is left by Back or by the wizard hiding.</summary>
        void OnPageDeactivated();

        /// <summary>True when the page offers to use the previous test.</summary>
        bool CanUsePreviousTest();

        /// <summary>Called when the user chooses to use the previous test.</summary>
        void UsePreviousTest();
    }
}
