namespace IxroLio.UI.Controls
{
    using global::DataFeed;

    using global::elbeRen;

    /// <summary>
    /// Chain preview control: per-row chain entry holders.
    /// </summary>
    public partial class ctlChainPreview : AbstractPartControl
    {
        /// <summary>
        /// A single chain element together with its option calculator and minimum price step.
        /// </summary>
        private sealed class ChainEntry
        {
            public OptionChainElement Element;
            public OptionCalc Calculator;
            /// <summary>
            /// Every new entry starts with a 0.001 step.
            /// </summary>
            public double MinStep = 0.001;
        }

        /// <summary>
        /// Pair of chain entries shown on the same grid row.
        /// </summary>
        private sealed class ChainGridElement
        {
            /// <summary>
            /// Both entries are created up front, so First and Second start non-null, though their
            /// Element and Calculator fields start null.
            /// </summary>
            public ChainEntry First = new ChainEntry();
            public ChainEntry Second = new ChainEntry();
        }
    }
}
