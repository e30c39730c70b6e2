#region Usings

using calneVo;
using beeCorrelation;
using lorreRia;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region Methods

        /// <summary>
        /// Shows a buy-side order entry control for the row's symbol at the mouse pointer. Each
        /// step needs the one before it: the row, its chart selection, that selection's symbol, the
        /// feed matched to the chart selection, and the feed's order control. If any of these is
        /// null, the method returns and no control is shown.
        /// </summary>
        private void BuildOrderPanel(RowTag e)
        {
            // The handler is given the owner, row, feed and order control, and later receives the
            // control's submit and cancel events.
            BuyOrderHandler handler = new BuyOrderHandler();
            handler.Owner = this;
            handler.Tag = e;

            // ClearSelection runs before the null checks, so it still runs when the method returns
            // early.
            ClearSelection();

            if (e == null)
            {
                return;
            }

            ChartSelection ssel = e.ChartSelection;
            if (ssel == null)
            {
                return;
            }

            SymbolSelection sss = e.ChartSelection.SymbolSelection;
            if (sss == null)
            {
                return;
            }

            handler.Feed = AvailableDataFeeds.GetByChartSelection(ssel);
            if (handler.Feed == null)
            {
                return;
            }

            ChartMarketOrderParameters parent = handler.Feed.GetChartMarketOrderParametersControl();
            handler.OrderParameters = parent;
            if (parent == null)
            {
                return;
            }

            // A copy is used so that broker parameters set below go onto the copy and not onto the
            // row's own symbol selection.
            sss = sss.CreateCopy();

            // Broker parameters come from the account chosen in the combo box, looked up by its
            // name through that account's feed. With no account, no feed or a null result, the
            // copy keeps its existing broker parameters.
            var account = watchlistComboBox.SelectedItem as AccountItem;
            BrokerOrderParameters tradingsel = null;
            if (account != null)
            {
                if (account.Feed != null)
                {
                    tradingsel = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);
                }
                
            }

            if (tradingsel != null)
            {
                sss.BrokerOrderParameters = tradingsel;
            }
            parent.Initialize(sss, null, Side.Buy);

            Point location = PointToClient(System.Windows.Forms.Cursor.Position);
            parent.Left = location.X;
            parent.Top = location.Y;

            // A control that would run past the right edge is moved left so that its right side
            // sits at Left + Width. For example, with Left 0, Width 500 and a control 200 wide at
            // X 400, the control moves to X 300.
            if (parent.Left + parent.Width > Left + Width)
            {
                parent.Left = Left + Width - parent.Width;
            }
            // The bottom edge is clamped the same way, using Top + Height.
            if (parent.Top + parent.Height > Top + Height)
            {
                parent.Top = Top + Height - parent.Height;
            }

            Controls.Add(parent);
            parent.Visible = true;
            parent.BringToFront();
            // Events are attached after the control is added: submit goes to SubmitBuyOrder and
            // cancel goes to RefreshChartControl.
            parent.OnSubmitOrder += handler.SubmitBuyOrder;
            parent.OnCancelOrder += handler.RefreshChartControl;

        }
        /// <summary>
        /// Sell-side counterpart of BuildOrderPanel, with the same checks, copy, account lookup and
        /// placement. It uses a HeaderResources handler, initializes with Side.Sell and wires
        /// submit to SubmitSellOrder.
        /// </summary>
        private void RebuildOrderPanel(RowTag e)
        {
            HeaderResources handler = new HeaderResources();
            handler.Owner = this;
            handler.Tag = e;

            ClearSelection();

            if (e == null)
            {
                return;
            }

            ChartSelection ssel = e.ChartSelection;
            if (ssel == null)
            {
                return;
            }

            SymbolSelection sss = e.ChartSelection.SymbolSelection;
            if (sss == null)
            {
                return;
            }

            handler.Feed = AvailableDataFeeds.GetByChartSelection(ssel);
            if (handler.Feed == null)
            {
                return;
            }

            ChartMarketOrderParameters parent = handler.Feed.GetChartMarketOrderParametersControl();
            handler.OrderParameters = parent;
            if (parent == null)
            {
                return;
            }

            // This copy again keeps the account's broker parameters off the row's symbol
            // selection.
            sss = sss.CreateCopy();

            var account = watchlistComboBox.SelectedItem as AccountItem;
            BrokerOrderParameters tradingsel = null;
            if (account != null)
            {
                if (account.Feed != null)
                {
                    tradingsel = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);
                }

            }
            
            if (tradingsel != null)
            {
                sss.BrokerOrderParameters = tradingsel;
            }
            parent.Initialize(sss, null, Side.Sell);

            Point location = PointToClient(System.Windows.Forms.Cursor.Position);
            parent.Left = location.X;
            parent.Top = location.Y;

            // The control is clamped to the right and bottom edges as in BuildOrderPanel.
            if (parent.Left + parent.Width > Left + Width)
            {
                parent.Left = Left + Width - parent.Width;
            }
            if (parent.Top + parent.Height > Top + Height)
            {
                parent.Top = Top + Height - parent.Height;
            }

            Controls.Add(parent);
            parent.Visible = true;
            parent.BringToFront();
            parent.OnSubmitOrder += handler.SubmitSellOrder;
            parent.OnCancelOrder += handler.RefreshChartControl;

        }

        #endregion
    }
}
