namespace OptionChainGrid
{
    /// <summary>
    /// Written from their callers (the bodies are not in the source).
    /// </summary>
    internal sealed partial class OptionChainRow
    {
        /// <summary>
        /// Each chain control counts itself in (CtlSimpleChain's constructor): the shared worker that
        /// serves the rows' queues runs while any is counted.
        /// </summary>
        public static void AddInstance()
        {
            StartWorkerThread();
        }

        /// <summary>
        /// Paired with AddInstance (CtlSimpleChain.Dispose): the last one out stops the worker.
        /// </summary>
        public static void RemoveInstance()
        {
            StopWorkerThread();
        }

        /// <summary>
        /// Forgets the quotes and values the row holds (ChainGridPanel.ResetCachedEntries); its
        /// selection, element and subscription stay.
        /// </summary>
        public void ResetCache()
        {
            lock (state.Context)
            {
                SetLastPrice(null);
                SetAskLevel(null);
                state.UpperBound = null;
                state.LowerBound = null;
                state.Tolerance = null;
                state.StepSize = null;
                gamma = null;
                impliedVolatility = null;
                dividendYield = null;
            }
        }

        /// <summary>
        /// Its one caller (ChainGridPanel.RefreshAllOptions) suspends the chain: the row lets go of its
        /// feed subscription; resuming (ChainGridPanel.Reset, RefreshRows) subscribes the visible rows again.
        /// </summary>
        public void RefreshValues()
        {
            QueueUnsubscribe();
        }

        /// <summary>
        /// The row keeps no volume (its ticks give it bid and ask only): no value.
        /// </summary>
        public double? GetVolume()
        {
            return null;
        }
    }
}
