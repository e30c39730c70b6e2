using System.Windows.Forms;

namespace DataFeed
{
    /// <summary>
    /// The history request parameters a data feed shows in the chart selection (null where it has none).
    /// </summary>
    public partial class CtlHistoryParameters : UserControl
    {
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
