/*
 * Opens buy and sell order-entry panels for a watchlist row, places them near the mouse cursor,
 * shows a book form for a symbol, and collapses the main panel. BuildChartPanel and
 * BuildOrderPanel share one path: clear the selection, check the row's chart and symbol selection,
 * get a feed and its order-parameters control, round the row price to a tick, attach broker
 * parameters from the selected account, initialize the order, position and show the control, then
 * hook its events. Each call builds its own state object, and the control's submit and cancel
 * handlers are bound to it, so every panel keeps its own tag, feed and control. OpenChartWindows
 * scans nested row tags for the first symbol match and keeps newly created forms in domForms.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Support;
using calneVo;
using lorreRia;
using zalneBex;
using beeScripts;
using beeSettings;
using beeUI;
using DataFeed;

namespace dalmeRel
{
    /// <summary>
    /// UI class of Brabeno
    /// </summary>
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Builds a Buy-side panel; m is passed unchanged to InitializeChartOrder, and the method
        /// returns silently at the first missing link (tag, selection, symbol, feed or control).
        /// </summary>
        private void BuildChartPanel(RowTag e, bool m)
        {
            #region Methodology

            var state = new ChartPanelState();
            state.Owner = this;
            state.Tag = e;
            // ClearSelection runs before any check, so the selection is cleared even when the
            // method returns early.
            ClearSelection();

            if (state.Tag == null)
                return;
            if (state.Tag.ChartSelection == null)
                return;
            if (state.Tag.ChartSelection.SymbolSelection == null)
                return;

            state.Feed = SettingsForm.GetFeedForSelection(state.Tag.ChartSelection, 995, 980);
            if (state.Feed == null)
                return;
            state.OrderParameters = state.Feed.GetChartOrderParametersControl();
            if (state.OrderParameters == null)
                return;

            // The row price is rounded to a valid tick for this symbol by the feed before it
            // becomes the order price.
            var dTick = state.Feed.RoundTick(state.Tag.ChartSelection.SymbolSelection,
                Properties.Resources.GetRowPrice(state.Tag, 170, '\u0096'));
            // Broker parameters are later set on the object returned by CreateCopy, not on the
            // row's own SymbolSelection.
            var symbolSelection = state.Tag?.ChartSelection?.SymbolSelection != null
                ? state.Tag.ChartSelection.SymbolSelection.CreateCopy() : null;
            var brokerOrderParameters = (BrokerOrderParameters)null;

            // Broker parameters are only taken when the combo's selected item is an AccountItem
            // with a feed; otherwise the copy keeps whatever it already carries.
            var account = watchlistComboBox.SelectedItem as AccountItem;
            if (account != null)
            {
                if (account.Feed != null)
                {
                    brokerOrderParameters = account.Feed
                        .GetBrokerOrderParametersFromAccountString(account.Name);
                }
            }
            if (brokerOrderParameters != null)
                symbolSelection.BrokerOrderParameters = brokerOrderParameters;

            global::dalmeRel.Resources.DataManager.InitializeChartOrder(state.OrderParameters,
                symbolSelection, Side.Buy, dTick, 1d, m, 
                Properties.Resources.GetRowPrice(state.Tag, 525, 'ȱ'), 'ͺ', 889);

            #region Set UI controls location

            // The cursor is converted to client coordinates, and SetControlPosition is called once
            // with X and once with Y.
            var location = PointToClient(Cursor.Position);
            global::dalmeRel.Resources.DataManagerUI2.
                SetControlPosition(state.OrderParameters, 
                    location.X, 73, 34);
            global::dalmeRel.Resources.DataManagerUI2.SetControlPosition(
                state.OrderParameters, 
                location.Y, 28, 112);
            
            // Keeps the panel's right edge inside Left + Width: with Left 0, Width 800 and a panel
            // at Left 700 with Width 200, 900 exceeds 800, so Left becomes 600.
            if (Width + Left < 
                state.OrderParameters.Left + state.OrderParameters.Width)
            {
                state.OrderParameters.Left = Left + Width - 
                               state.OrderParameters.Width;
            }
            // Same clamp vertically: with Top 0, Height 500 and a panel at Top 450 with Height
            // 120, 570 exceeds 500, so Top becomes 380.
            if (Height + Top < state.OrderParameters.Top + 
                state.OrderParameters.Height)
            {
                state.OrderParameters.Top = Top + Height - 
                              state.OrderParameters.Height;
            }
            // The control is added only after it has been positioned and clamped, and is then made
            // visible.
            Controls.Add(state.OrderParameters);
            state.OrderParameters.Visible = true;

            #endregion

            state.OrderParameters.BringToFront();
            // Submit and cancel are routed to this call's state object, and the delegates keep
            // that object alive for as long as the control holds them.
            state.OrderParameters.OnSubmitOrder += 
                state.PlaceOrderRequest;
            state.OrderParameters.OnCancelOrder += 
                state.RefreshChartControl;            

            #endregion
        }
        /// <summary>
        /// Sell-side counterpart of BuildChartPanel: same checks and layout, but with an
        /// OrderContext state whose ProcessOrder and RemoveAndRefresh handle submit and cancel.
        /// </summary>
        private void BuildOrderPanel(RowTag e, bool m)
        {
            #region Methodology

            var state = new OrderContext();
            state.Owner = this;
            state.Tag = e;
            ClearSelection();

            if (state.Tag == null)
                return;
            if (state.Tag.ChartSelection == null)
                return;
            if (state.Tag.ChartSelection.SymbolSelection == null)
                return;

            state.Feed = SettingsForm.GetFeedForSelection(state.Tag.ChartSelection, 473, 494);
            if (state.Feed == null)
                return;
            state.OrderParameters = state.Feed.GetChartOrderParametersControl();
            if (state.OrderParameters == null)
                return;

            var dTick = state.Feed.RoundTick(state.Tag.ChartSelection.SymbolSelection,
                Properties.Resources.GetRowPrice(state.Tag, 108, 'P'));
            var symbolSelection = state.Tag?.ChartSelection?.SymbolSelection != null
                ? state.Tag.ChartSelection.SymbolSelection.CreateCopy() : null;
            var brokerOrderParameters = (BrokerOrderParameters)null;

            var account = watchlistComboBox.SelectedItem as AccountItem;
            if (account != null)
            {
                if (account.Feed != null)
                {
                    brokerOrderParameters = account.Feed
                        .GetBrokerOrderParametersFromAccountString(account.Name);
                }
            }
            if (brokerOrderParameters != null)
                symbolSelection.BrokerOrderParameters = brokerOrderParameters;

            global::dalmeRel.Resources.DataManager.InitializeChartOrder(state.OrderParameters,
                symbolSelection, Side.Sell, dTick, 1d, m, 
                Properties.Resources.GetRowPrice(state.Tag, 523, 'ȷ'), '̙', 794);

            #region Set UI controls location

            var location = PointToClient(Cursor.Position);
            global::dalmeRel.Resources.DataManagerUI2.SetControlPosition(state.OrderParameters, 
                location.X, 306, 345);
            global::dalmeRel.Resources.DataManagerUI2.SetControlPosition(state.OrderParameters, 
                location.Y, 481, 397);
            
            if (Width + Left < 
                state.OrderParameters.Left + state.OrderParameters.Width)
            {
                state.OrderParameters.Left = Left + Width - 
                               state.OrderParameters.Width;
            }
            if (Height + Top < state.OrderParameters.Top + 
                state.OrderParameters.Height)
            {
                state.OrderParameters.Top = Top + 
                              Height - state.OrderParameters.Height;
            }
            Controls.Add(state.OrderParameters);
            state.OrderParameters.Visible = true;

            #endregion

            state.OrderParameters.BringToFront();
            state.OrderParameters.OnSubmitOrder += 
                state.ProcessOrder;
            state.OrderParameters.OnCancelOrder += 
                state.RemoveAndRefresh;

            #endregion
        }
        /// <summary>
        /// Event handler that ignores both arguments and only clears the selection.
        /// </summary>
        private void OnRefreshRequested(object e, EventArgs m)
        {
            #region Methodology

            ClearSelection();

            #endregion
        }
        /// <summary>
        /// m is the symbol to look for; e is not used.
        /// </summary>
        private void OpenChartWindows(object e, 
            SymbolSelection m)
        {
            #region Methodology

            if (m == null)
                return;

            var rowTags = new List<RowTag>();
            // Starting from null, CollectNestedRowTags fills rowTags through the ref argument, and
            // the loop then tests each tag in turn.
            CollectNestedRowTags(null, ref rowTags);
            foreach (RowTag rowTag in rowTags)
            {
                var state = new ChartWindowState();
                state.Owner = this;

                if (rowTag == null)
                    continue;
                if (rowTag.ChartSelection == null)
                    continue;

                if (rowTag.ChartSelection.SymbolSelection == null)
                    continue;

                // Only rows whose symbol selection compares as 0 (equal) to m go on to open a
                // form.
                if (global::dalmeRel.Resources.frmWatchlistMoneyManagement.CompareSymbolSelections(
                        rowTag.ChartSelection.SymbolSelection, m, 639, 619) != 0)
                    continue;

                var rowValue = Properties.Resources.GetRowValue(rowTag, 263, 'Ĥ');
                var isExisting = false;
                // isExisting is set by CreateBookForm and tells whether the returned form was
                // already open.
                state.Form = global::dalmeRel.Resources.ctlChart.CreateBookForm(
                    rowTag.ChartSelection.SymbolSelection, rowValue, ref isExisting, 'ƀ', 448);

                if (state.Form == null)
                    continue;

                // Only a new form gets the closing handler and is added to domForms, so a reused
                // form is neither registered nor hooked twice.
                if (isExisting == false)
                {
                    state.Form.FormClosing += state.OnFormClosing;
                    domForms.Add(state.Form);
                }
                state.Form.Show();
                state.Form.BringToFront();
                // Stops after the first matching row, so each call shows at most one form.
                return;
            }

            #endregion
        }

        /// <summary>
        /// Collapses the main expandable panel and hides the splitter together, so the splitter is
        /// not left visible beside a collapsed panel.
        /// </summary>
        private void CollapsePanel()
        {
            #region Methodology

            expandablePanelMain.Expanded = false;
            splitter.Visible = false;

            #endregion
        }
    }
}
