/*
 * Event data that carries a deactivation cause, with Cancelled true only when that cause is the
 * Cancelled value.
 */
namespace SeismicLog {
    using System;
    using System.Windows.Forms;

    public class TitleBarTabsEventArgs : EventArgs {

        private Fennoro.Components.DeactivatedCause _deactivatedCause;

        /// <summary>
        /// Private so every instance carries an explicit cause.
        /// </summary>
        private TitleBarTabsEventArgs() {
        }

        public TitleBarTabsEventArgs(Fennoro.Components.DeactivatedCause deactivatedCause) {
            this._deactivatedCause = deactivatedCause;
        }

        public Fennoro.Components.DeactivatedCause DeactivatedCause {
            get { return _deactivatedCause; }
        }

        public bool Cancelled {
            get { return _deactivatedCause == Fennoro.Components.DeactivatedCause.Cancelled; }
        }
    }
}
