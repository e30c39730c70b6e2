/*
 * Shows the summed profit and loss of the displayed positions in the count label, colored by sign.
 */
using DataFeed;
using FeedReader;
using System;
using System.Linq;
using System.Windows.Forms;

namespace garraTra
{
    public partial class ctlPortfolio : ctlBasePortfolio
    {
        private void UpdateTotal()
        {
            try
            {
                // A null position list gives a total of 0.
                double total = DisplayedPositions == null ? 0 : DisplayedPositions.Sum(x => x.GetProfitLoss());

                countLabel.Text = total.ToString(VirtualListView.ColumnSettings.TotalFormat, VirtualListView.ColumnSettings.TotalCulture);

                // A total of exactly 0 is not above double.Epsilon, so it gets ColorNegative.
                countLabel.ForeColor = total > double.Epsilon ? ColorPositive : ColorNegative;
            }
            catch (Exception ex)
            {
                // Failures are logged, not rethrown.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
