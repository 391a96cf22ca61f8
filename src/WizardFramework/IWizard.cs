namespace WizardFramework
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using LogWizard;

    /// <summary>
    /// The wizard control that WizardController drives: it shows one of its pages, raises an
    /// event for each button and takes the button states the controller works out. The caller
    /// hands one in through WizardController.Wizard.
    /// </summary>
    public interface IWizard
    {
        event EventHandler Showing;
        event EventHandler NextClicked;
        event EventHandler BackClicked;
        event EventHandler UsePrevClicked;
        event EventHandler Hiding;
        event CancelEventHandler Finishing;

        IList<WizardPanel> Pages { get; }
        WizardPanel ActivePage { get; set; }
        bool IsActive { get; }

        bool BackAllowed { set; }
        bool NextAllowed { set; }
        bool FinishAllowed { set; }
        bool UsePreviousTestAllowed { set; }

        void ClickFinished();
    }
}
