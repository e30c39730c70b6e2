/*
 * Part of the settings panel: notifies change subscribers and refreshes the layout by refreshing
 * its lists.
 */
using System;
using System.Windows.Forms;

namespace SymbolGrid {

    internal sealed partial class BookSettingsPanel : UserControl {

        #region Events

        #region Changed

        private void RaiseChanged(object sender, EventArgs e) {
            // The local copy cannot become null between the check and the call if another thread
            // unsubscribes.
            EventHandler handler = changedHandler;
            if (handler == null) {
                return;
            }
            handler(sender, e);
        }

        #endregion

        #endregion

        #region Methods

        private void RefreshLayout() {
            RefreshLists();
        }

        #endregion
    }

}
