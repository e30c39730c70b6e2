using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroLio.UI;
using galdaLio;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain : AbstractPartControl
    {
#if ANOTHER_VERSION
        // Another version's handlers: this ChainGridPanel's row and render delegates take an OptionSeries
        // (CtlSimpleChain.cs wires handlers of that shape, held in CtlSimpleChain.Chain.cs); nothing wires these.
        /// <summary>
        /// Changed and refreshed grid items are handled the same way.
        /// </summary>
        private void OnItemsChanged(object sender, HashSet<ChainGridPanel.ColumnId> e)
        {
            ApplyComparisonSelections(e);
        }

        private void OnItemsRefreshed(object sender, HashSet<ChainGridPanel.ColumnId> e)
        {
            ApplyComparisonSelections(e);
        }

        /// <summary>
        /// Both enabled and active changes pass the new state to ChainUpdate with no second
        /// argument.
        /// </summary>
        private void OnEnabledChanged(object sender, bool e) { ChainUpdate(e, null); }

        private void OnActiveChanged(object sender, bool e) { ChainUpdate(e, null); }

#endif
        private void HandleRefresh()
        {
            OpenChainWindow();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (chainHost.DialogResult == DialogResult.OK)
            {
                // Only an OK result with a price that passes IsPriceValid is written to the
                // user-defined underlying's Last, so a cancelled or invalid entry leaves the
                // current price unchanged.
                if (ChainHelpers.IsPriceValid(chainHost.GetPrice(), 1017, 905))
                {
                    strategy.UserDefinedMainUnderlying.Last =
                        chainHost.GetPrice();
                }
            }
        }

        private void OnChainDisposed(object sender, EventArgs e)
        {
            // Clearing the field lets later null-conditional calls such as ReleaseChain skip a
            // disposed planner.
            chainHost = null;
        }

        private void ReleaseChain()
        {
            chainHost?.ShowSafely();
        }

        private void ResetChain()
        {
            CloseChainWindow();
        }
    }
}
