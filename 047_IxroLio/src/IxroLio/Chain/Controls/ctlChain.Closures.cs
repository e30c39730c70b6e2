// The closure classes ctlChain's pieces create (.Commands the three chain downloads,
// .Filters the expanded expiries and the custom strikes filter, .ChainUpdate the reload and the refresh, .RealTime the connected
// options), in no file, from their uses. The fields are the ones the pieces set; each method does what its sibling in
// the source does (CustomExpiriesContext in .ClearingNested for the strikes filter, the method that made the capture
// for the two captures handed to the UI thread) or, for the download callbacks, redraws the chain once the
// download is complete (RedrawChainGridAfterDownloadComplete, .RowProcessing).
using System;
using System.Collections.Generic;
using DataFeed;
using galdaLio.Underlyings;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain
    {
        private sealed class UnderlyingChainLoaderA
        {
            public ctlChain owner;
            public Underlying underlying;

            internal void LoadUnderlyingChain()
            {
                owner.RedrawChainGridAfterDownloadComplete();
            }
        }

        private sealed class ChainRefreshHandler
        {
            public ctlChain owner;
            public Underlying underlying;

            internal void LoadUnderlyingChainAgain()
            {
                owner.RedrawChainGridAfterDownloadComplete();
            }
        }

        private sealed class ChainLoadHandler
        {
            public ctlChain owner;
            public Underlying underlying;

            internal void LoadUnderlyingChainOnce()
            {
                owner.RedrawChainGridAfterDownloadComplete();
            }
        }

        private sealed class ReloadContext
        {
            public ctlChain owner;
            public Underlying target;

            internal void LoadChainData()
            {
                owner.RedrawChainGridAfterDownloadComplete();
            }
        }

        private sealed class ChainDataRefresher
        {
            public ctlChain owner;
            public Underlying target;
            public Action onRefreshed;

            internal void RefreshChainData()
            {
                owner.RedrawChainGridAfterDownloadComplete();
                onRefreshed?.Invoke();
            }
        }

        private sealed class ExpandedExpiriesCapture
        {
            public ctlChain owner;
            public List<OptionChainTradingClassExpirySelection> expiries;

            internal void LoadExpandedExpiries()
            {
                expiries = owner.GetExpandedExpiries();
            }
        }

        private sealed class ConnectedOptionsCapture
        {
            public ctlChain owner;
            public List<OptionChainElement> options;

            internal void LoadConnectedOptions()
            {
                options = owner.GetConnectedOptions();
            }
        }

        private sealed class FilterStrikesHandler
        {
            public ctlChain owner;
            public IxroLio.UI.Forms.Chain.frmCustomFilterStrikes filterForm;

            internal void ApplyCustomFilterStrikes(object sender, EventArgs e)
            {
                if (filterForm.SelectedStrikes == null)
                    return;

                owner.SetCustomFilterStrikes(filterForm.SelectedStrikes);
                filterForm.Close();
                owner.FireOnFiltersChanged();
            }
        }
    }
}
