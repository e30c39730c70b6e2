/*
 * Event handlers for a mixed-legs strategy control. They choose grid columns, reassign the main
 * underlying, set an option's settlement, open an options evaluator, show underlying info and
 * download price history. Four of them read the selected leg from `security` before calling
 * ClearSecurities, so the selection is captured before it is cleared. The history download stores
 * its progress in a HistoryDownloadState whose RunRefresh runs when all data has arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using calneVo;
using beeUI;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Controls.Parts;

using elbeRen;

using App.OptionStrategyEditors;

using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs
    {

        private void OnChoosePropertiesClick(object sender, EventArgs e)
        {
            ClearSecurities();

            // Keyed by DisplayIndex so the list passed to the dialog follows on-screen column
            // order; Add throws if two visible columns report the same display index.
            SortedDictionary<int, galdaLio.Security.Properties> properties = new SortedDictionary<int, Security.Properties>();

            beeUI.GenericColumnTag tag;

            foreach (GridColumn column in grid.PrimaryGrid.Columns)
            {
                if (column.Visible == false)
                    continue;

                galdaLio.Security.Properties p;

                tag = column.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    continue;

                // Casting through object unboxes the column id as a Security.Properties value.
                p = (galdaLio.Security.Properties)(object)tag.columnID;

                properties.Add(column.DisplayIndex, p);
            }

            if (!Global.HasPermission(UserPermissions.ViewAllProperties))
            {
                // Without the ViewAllProperties permission the "MAIN" category is removed from
                // Security.Categories.SubItems before the dialog receives the categories.
                PropertyCategory<Security.Properties> category = Security.Categories.SubItems.FirstOrDefault(c => c.Name == "MAIN");
                if (category != null)
                    Security.Categories.SubItems.Remove(category);
            }

            using (frmChoosePropertiesCategory<Security.Properties> frm = new frmChoosePropertiesCategory<Security.Properties>(properties.Values.ToList(), 
                Security.Categories, Security.PropertiesHeaders, Security.PropertiesTooltips))
            {
                frm.HasDefault = true;
                // OK takes the user's picks from frm.result, Retry loads
                // Security.GetDefaultLayout(), and any other result leaves the layout unchanged.
                DialogResult ret = frm.ShowDialog();

                List<Security.Properties> selectedProperties = null;

                if (ret == DialogResult.OK)
                {
                    selectedProperties = new List<Security.Properties>();

                    foreach (Tuple<Security.Properties, string> vp in frm.result)
                        selectedProperties.Add(vp.Item1);
                }
                else if (ret == DialogResult.Retry)
                {
                    selectedProperties = Security.GetDefaultLayout();
                }
                else
                    return;

                if (selectedProperties != null)
                {
                    SetColumnsLayout(selectedProperties as List<Security.Properties>);
                    // Set after the new layout so the columns are sized again for it.
                    m_autoSize = true;

                    // Copied to a local so the null check and the call use the same delegate.
                    EventHandler e1 = ColumnChooserVisibilityChanged;
                    if (e1 != null) e1(this, new EventArgs());
                }
            }
        }

        private void OnUnderlyingChanged(object sender, EventArgs e)
        {
            // Without a strategy the selection is not even cleared.
            if (strategy == null)
                return;

            Underlying m = security as Underlying;

            ClearSecurities();
            if (m == null) return;

            // Once the strategy's main underlying changes, the whole view is flagged for a full
            // redraw.
            CtlPortfolioHistoryDataChart.AssignMainUnderlying(strategy, m);
            m_fullRedrawRequired = true;
        }

        private void OnSetSettlementClick(object sender, EventArgs e)
        {
            // Only an Option leg continues; any other selection just clears and returns.
            Security m = security as Option;

            ClearSecurities();
            if (m == null) return;

            using (frmSetSettlement frm = new frmSetSettlement(m as Option))
            {
                // Modal, so the settlement dialog is disposed as soon as it closes.
                frm.ShowDialog();
            }
        }

        private void OnEvaluateOptionsClick(object sender, EventArgs e)
        {
            Option o = security as Option;
            int spotDecimals;
            int ivDecimals;
            ClearSecurities();

            if (o == null)
                return;

            if (createOptionsEvaluator == null)
                return;

            // With no underlying asset the spot is shown with 0 decimals; implied volatility uses
            // the option's own SymbolDecimals.
            spotDecimals = o.UnderlyingAsset == null? 0 : o.UnderlyingAsset.SymbolDecimals;
            ivDecimals = o.SymbolDecimals;

            OptionCalc oc = o.GetOptionEvaluator<OptionCalc>();
            try
            {
                if (oc != null)
                {
                    // Dividends is rebuilt from its current value before the evaluator is handed
                    // to the callback.
                    if (oc.Dividends != null)
                        oc.Dividends = new renlaVel.Dividends(oc.Dividends);
                    // The callback must be finished with oc when it returns, because the finally
                    // block disposes it, even if the callback throws.
                    createOptionsEvaluator(this, oc, spotDecimals, ivDecimals);
                }
            }
            finally
            {
                if (oc != null)
                    oc.Dispose();
            }
        }

        private void OnShowUnderlyingInfoClick(object sender, EventArgs e)
        {
            // Uses GetSelectedUnderlying rather than `security`, and does not clear the selection.
            Security m = GetSelectedUnderlying();

            if (m == null || (m as Underlying).HistoricalDataSymbol == null)
            {
                beeDialogs.ShowTaskError(IxroLio.UI.Resources.ctlStrategyMixedLegs.NoHistoricalSymbolText(),
                    IxroLio.UI.Resources.ctlStrategyMixedLegs.NoHistoricalSymbolCaption(), false, null);
                return;
            }

            // Shown modeless, so the form outlives this handler and is not disposed here.
            new frmUnderlyingInfo(((Security)m as Underlying).Symbol, ((Security)(m as Underlying)).MinTick).Show();
        }

        private void OnDownloadHistoryClick(object sender, EventArgs e)
        {
            HistoryDownloadState state = new HistoryDownloadState();
            Security m;
            object dataFeed = null;
            List<SymbolSelection> ret = null;
            SymbolSelection hdSerieSymbol = null;

            // Owner is set before any early return.
            state.Owner = this;

            if (strategy == null)
                return;

            m = security;
            ClearSecurities();
            state.Underlying = m as Underlying;
            if (state.Underlying == null) return;

            // ask before replacing historical data that is already available
            if (state.Underlying.HistoricalDataSymbol != null
                && state.Underlying.HistoricalData != null
                && state.Underlying.HistoricalData.Count >= 3)
            {
                // Only an underlying that already has a historical symbol and at least three data
                // points asks first; any answer other than 100 cancels.
                if (beeDialogs.ShowQuestion(IxroLio.UI.Resources.ctlStrategyMixedLegs.ConfirmDownloadText(),
                    IxroLio.UI.Resources.ctlStrategyMixedLegs.ConfirmDownloadCaption(),
                    new string[] { IxroLio.UI.Resources.ctlStrategyMixedLegs.DownloadButtonText(), IxroLio.UI.Resources.ctlStrategyMixedLegs.CancelButtonText() },
                    null,
                    CtlPortfolioHistoryDataChart.DecodeString(29, 13, 1119915169, 7),
                    CtlPortfolioHistoryDataChart.DecodeString(5, 28, 1119915169, 7),
                    false,
                    CtlPortfolioHistoryDataChart.DecodeString(22, 21, 1119915175, 1)) != 100)
                    return;
            }

            dataFeed = SecurityDetailsControl.GetDataFeed(CtlPortfolioHistoryDataChart.DecodeString(27, 4, 1119915168, 6));
            // The feed must implement IDataFeed, otherwise nothing happens.
            if (!(dataFeed is IDataFeed))
                return;

            ret = (dataFeed as IDataFeed).SelectSymbols(SymbolSelectionFlags.Nothing, null, null);
            if (ret == null)
                return;

            if (ret.Count <= 0)
                return;

            // Only the first selected symbol is used.
            hdSerieSymbol = ret[0];
            if (hdSerieSymbol == null)
                return;

            // Picking a symbol that compares equal to the current historical symbol shows an error
            // and stops.
            if (IxroLio.UI.Resources.frmCustomFilterStrikes.CompareSymbols(hdSerieSymbol, state.Underlying.HistoricalDataSymbol) == 0)
            {
                beeDialogs.ShowTaskError(IxroLio.UI.Resources.ctlStrategyMixedLegs.WrongSymbolText(),
                    IxroLio.UI.Resources.ctlStrategyMixedLegs.ErrorCaption(), false, null);
                return;
            }

            // all Ok perform download

            state.Underlying.HistoricalDataSymbol = hdSerieSymbol;
            // The new symbol is stored on the underlying before the download starts.
            state.Download = new DownloadData(hdSerieSymbol, false);

            if (state.Download == null)
                return;

            // Subscribed before StartHistoryBoth so RunRefresh is attached when the data arrives.
            state.Download.OnAllDataAvailable += state.RunRefresh;

            GlobalEvents.FireOnDisplayStatusMessage(this, IxroLio.UI.Resources.ctlStrategyMixedLegs.DownloadingText());
            state.Download.StartHistoryBoth();
        }

    }
}
