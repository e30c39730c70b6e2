/*
 * Event handlers for a strategy legs grid act on the security currently selected in it. Most of
 * them read the selection and call ResetState before acting. Between them they choose the visible
 * column layout through a properties dialog, set the main underlying, edit an option's settlement,
 * hand a copy of an option's calculator to an evaluator callback, show underlying info, and start
 * a historical data download. Each returns early when the selection is not the expected Option or
 * Underlying type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using elbeRen;
using DataFeed;
using zalneBex;
using renlaVel;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using beeTheoreticals;
using Nevron.Chart;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;
using EasyScript;
using calneVo;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Portfolio;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        private void ChooseColumnsLayout(object d, EventArgs e)
        {
            ResetState();
            // Keying by DisplayIndex lists the columns in on-screen order; for example, columns
            // shown at indexes 2 and 0 come out as the index 0 property, then the index 2
            // property. Two visible columns with the same DisplayIndex would make Add throw.
            SortedDictionary<int, Security.Properties> availableColumns = new SortedDictionary<int, Security.Properties>();
            foreach (GridColumn col in grid.PrimaryGrid.Columns)
                if (col.Visible && col.Tag is GenericColumnTag)
                {
                    Security.Properties prop = (Security.Properties)((GenericColumnTag)col.Tag).columnID;
                    availableColumns.Add(col.DisplayIndex, prop);
                }

            if (!UserInfo.HasPermission(UserPermissions.ViewChartsAndQuotes))
            {
                PropertyCategory<Security.Properties> category;
                // The lookup runs again after each removal, so every sub-category with either name
                // is taken out, duplicates included.
                while ((category = Security.Categories.SubItems.FirstOrDefault(x => x.Name == "Streaming" || x.Name == "Equity Market Data")) != null)
                    Security.Categories.SubItems.Remove(category);
            }

            using (frmChoosePropertiesCategory<Security.Properties> frm = new frmChoosePropertiesCategory<Security.Properties>(availableColumns.Values.ToList(), Security.Categories, Security.PropertiesHeaders, Security.PropertiesTooltips))
            {
                // With HasDefault set, a Retry result from the dialog is treated as a request for
                // the default layout.
                frm.HasDefault = true;
                var result = frm.ShowDialog();

                List<Security.Properties> values = null;
                // OK takes the properties in the order the dialog returns them. Any other result,
                // such as Cancel, leaves the layout unchanged.
                if (result == DialogResult.Retry)
                    values = Security.GetDefaultLayout();
                else if (result == DialogResult.OK)
                {
                    values = new List<Security.Properties>();
                    foreach (var item in frm.result)
                    {
                        Security.Properties prop = item.Item1;
                        values.Add(prop);
                    }
                }
                else
                    return;

                if (values != null)
                {
                    // Autosizing is switched on and OnColumnsChanged is raised only after the new
                    // layout has been applied.
                    SetColumnsLayout(values);
                    m_autoSize = true;
                    if (OnColumnsChanged != null)
                        OnColumnsChanged(this, EventArgs.Empty);
                }
            }
        }

        private void UpdateUnderlying(object d, EventArgs e)
        {
            if (strategy == null)
                return;
            // The selection is read before ResetState runs. A selection that is not an Underlying
            // still resets state but changes nothing else.
            Underlying u = base.SelectedSecurity as Underlying;
            ResetState();
            if (u == null)
                return;
            strategy.SetMainUnderlying(u);
            // This flag makes the control do a full redraw for the new underlying.
            m_fullRedrawRequired = true;
        }

        private void EditSettlement(object d, EventArgs e)
        {
            Option o = base.SelectedSecurity as Option;

            ResetState();
            if (o == null)
                return;

            using (frmSetSettlement frm = new frmSetSettlement(o))
                frm.ShowDialog();
        }

        private void RecalculateOptions(object d, EventArgs e)
        {
            Option o = base.SelectedSecurity as Option;
            ResetState();
            if (o == null)
                return;

            if (createOptionsEvaluator != null)
            {
                // Without an underlying, the underlying price uses 0 decimal digits.
                int nDecP;
                if ((o as Option).Underlying == null)
                    nDecP = 0;
                else
                    nDecP = (o as Option).Underlying.PriceDecimalDigits;

                int nPrice = o.PriceDecimalDigits;

                // The calculator copy is disposed as soon as the callback returns, so the
                // evaluator cannot use it after the call.
                using (OptionCalc calc = (o as Option).GetCalcObjectCopy())
                    createOptionsEvaluator(this, calc, nDecP, nPrice);
            }
        }

        private void ShowUnderlyingInfo(object d, EventArgs e)
        {
            Underlying u = GetSelectedUnderlying();
            // This error is shown when no underlying is found or the underlying has no historical
            // data symbol.
            if (u == null || u.HistoricalDataSymbol == null)
            {
                beeDialogs.ShowTaskError("Data Feed and Symbols Required...", "Please select a symbol associated with the selected underlying", false, null);
                return;
            }

            Form frm1 = new frmUnderlyingInfo(u.Symbol, u.MinTick);
            frm1.Show();
        }

        private void DownloadHistoricalData(object d, EventArgs e)
        {
            LegState state = new LegState();
            state.Owner = this;
            if (strategy == null)
                return;

            Security security = base.SelectedSecurity;
            ResetState();
            state.Underlying = security as Underlying;
            if (state.Underlying == null)
                return;

            // Without a symbol, the download goes ahead only if the dialog returns 100. With a
            // symbol and at least 3 historical data points, nothing is downloaded.
            if (state.Underlying.HistoricalDataSymbol == null)
            {
                if (beeDialogs.ShowTaskDialog("", "", new string[] { "", "" }, null, "", "", false, "") != 100)
                    return;
            }
            else if (state.Underlying.HistoricalData != null && state.Underlying.HistoricalData.Count >= 3)
                return;

            IDataFeed dataFeed = GlobalSettings.GetDataFeed("") as IDataFeed;
            if (dataFeed == null)
                return;

            SymbolSelection selected = null;
            // Only the first symbol returned by the data feed is used. A null or empty result ends
            // the handler.
            List<SymbolSelection> symbols = dataFeed.SelectSymbols(default(SymbolSelectionFlags), null, null) as List<SymbolSelection>;
            if (symbols != null && symbols.Count > 0)
                selected = symbols[0];
            if (selected == null)
                return;

            if (selected.CompareTo(state.Underlying.HistoricalDataSymbol) == 0)
            {
                beeDialogs.ShowTaskError("Error downloading", "", false, null);
                return;
            }

            // The new symbol is stored on the underlying before the download starts. The LegState
            // object holds the owner, the underlying and the download, and its OnAllDataAvailable
            // handler receives the completion event.
            state.Underlying.HistoricalDataSymbol = selected;
            state.DownloadData = new DownloadData(selected, false);
            state.DownloadData.OnAllDataAvailable += new EventHandler<EventArgs>(state.OnAllDataAvailable);
            GlobalEvents.FireOnDisplayStatusMessage(this, "Downloading historical data");
            state.DownloadData.StartHistoryBoth();
        }
    }
}
