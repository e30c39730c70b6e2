using System.Windows.Forms;

namespace DataFeed
{
    /// <summary>
    /// The history request parameters a data feed shows in the chart selection (null where it has none).
    /// </summary>
    public partial class CtlHistoryParameters : UserControl
    {
        /// <summary>Raised by a feed's panel when the user changes one of its parameters.</summary>
        public event System.EventHandler OnSettingsChanged;

        /// <summary>Whether the chart keeps loading new bars after the history.</summary>
        public virtual bool KeepUpToDate => false;

        /// <summary>Shows the parameters a selection holds.</summary>
        public virtual void DisplayParameters(ChartSelection selection) { }

        /// <summary>Writes the shown parameters into a selection.</summary>
        public virtual void ApplyParameters(ChartSelection selection) { }

        /// <summary>Lets the panel follow a new timeframe.</summary>
        public virtual void OnTimeframeChanged(Periodicity periodicity, int interval) { }

        protected void RaiseSettingsChanged() => OnSettingsChanged?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// The future's details block a data feed fills (IDataFeed.FillInfoFutureBlock).
    /// </summary>
    public partial class ctlInfoFutureBlock : UserControl
    {
    }

    /// <summary>
    /// The base of the data feeds' portfolio views (IDataFeed.GetPortfolioControl).
    /// </summary>
    public class ctlBasePortfolio : UserControl
    {
    }
}
