namespace KFIEGHBOBGBFFBAJFPILFMMHCPNDCCJIGFDA
{
    using System;
    using System.ComponentModel;
    using FGBBLDBDGCHBJOHDEHMCGICIHIIOOOHBEKNJ;

    /// <summary>
    /// The controller of one wizard page, as WizardController uses it. The caller adds them to
    /// WizardController.Pages.
    /// </summary>
    public interface AGHGAMGAIEPKJFNFPNMFPKNIIBGMABFHILME
    {
        event EventHandler NextAllowedChanged;
        event EventHandler BackAllowedChanged;

        bool NextAllowed { get; }
        bool BackAllowed { get; }

        /// <summary>The page this controller shows in the wizard.</summary>
        WizardPanel KAEPAGCMCIEDKPMFECPNKPCEEHMDFKNAEIOJ();

        /// <summary>True when the page is passed over.</summary>
        bool AGLGDPDNFKCOODIBAPKGAKINGEEMMINLEOCN();

        /// <summary>Called as the wizard is about to show, before Reset.</summary>
        void MKEPHIKLAGIMJKNLIKJEDKAAPPDJLKIFDKNA();

        void Reset();

        /// <summary>Called as the page becomes the active one.</summary>
        void JFPBOKODCGLDDCAAJKIKKHDFKBEPCGLPJMNB();

        /// <summary>Hands the page the action that refreshes the buttons.</summary>
        void OANDENMKMKHIMIOAHBLNHFGGNPIPLEOLLJLP(Action stateChanged);

        /// <summary>Called before Next or Finish leaves the page; setting Cancel keeps it.</summary>
        void HBCGIELODKLLLIJHLIIGOGIOJINBPHAAHHPC(CancelEventArgs e);

        void OnNextOrFinished();

        /// <summary>Called when the page is left by Back or by the wizard hiding.</summary>
        void DCNGBEKMHDKCAHBELNANHMGBIADCMKOMNCLL();

        /// <summary>True when the page offers to use the previous test.</summary>
        bool FNOHHELMJPHCEILOIDLLBPENFIEPLIBGPPFH();

        /// <summary>Called when the user chooses to use the previous test.</summary>
        void ADHCIAAMDNGPNEFBMKPJPBBAHDDIICOOLIMP();
    }
}
