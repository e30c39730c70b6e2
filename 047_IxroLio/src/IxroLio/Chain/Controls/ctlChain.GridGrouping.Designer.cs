namespace IxroLio.Chain.Controls
{
    partial class ctlChain
    {
        private void OnGridGroupChanged(object c, DevComponents.DotNetBar.SuperGrid.GridGroupChangedEventArgs e)
        {
            RefreshChainColumns();
        }

        private void OnGridAfterCollapse(object c, DevComponents.DotNetBar.SuperGrid.GridAfterCollapseEventArgs e)
        {
            RefreshChainColumns();

            var collapsedRow = e.GridContainer as DevComponents.DotNetBar.SuperGrid.GridRow;
            if (collapsedRow == null || collapsedRow.Tag == null)
            {
                return;
            }

            var collapsedExpiry = collapsedRow.Tag as DataFeed.OptionChainTradingClassExpirySelection;
            if (SelectedExpiry == collapsedExpiry)
            {
                SelectedExpiry = null;
                foreach (DevComponents.DotNetBar.SuperGrid.GridElement element in superGrid.PrimaryGrid.Rows)
                {
                    var row = element as DevComponents.DotNetBar.SuperGrid.GridRow;
                    if (row == null || row.Tag == null)
                    {
                        continue;
                    }

                    if (!row.Expanded)
                    {
                        continue;
                    }

                    SelectedExpiry = row.Tag as DataFeed.OptionChainTradingClassExpirySelection;
                    if (SelectedExpiry != null)
                    {
                        break;
                    }
                }
            }

            planner.RefreshTimer?.Change(250, 250);
        }
    }
}
