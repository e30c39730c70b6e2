/*
 * Keeps per-category on/off flags in alertFlags, keyed by the ItemKind stored in each label's Tag.
 * Clicking a tagged label flips its category flag and recolors the label white when on or dim gray
 * when off. RefreshLabelColors repaints every tagged label from the stored flags.
 * CollectSecurities reads the same flags to choose which securities from the given strategies pass
 * the filter, so a flag change takes effect on its next call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using DataFeed;
using IxroLio.UI;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardControl : AbstractPartControl
    {
        private void RefreshLabelColors()
        {
            foreach (object ctl in holdings.Labels)
            {
                // Non-label controls and labels without a Tag carry no category and are left
                // untouched.
                if (!(ctl is Label) || (ctl as Label).Tag == null) continue;
                bool visible;
                // Here a category with no stored flag is painted as off.
                if (!alertFlags.TryGetValue((ItemKind)(ctl as Label).Tag, out visible))
                    visible = false;
                (ctl as Label).ForeColor = visible ? Color.White : Color.DimGray;
            }
        }

        private void OnLabelClick(object sender, EventArgs e)
        {
            if (!(sender is Label)) return;
            if ((sender as Label).Tag == null) return;
            ItemKind kind = (ItemKind)(sender as Label).Tag;
            bool visivility;
            // With no stored flag the category counts as on, so the first click turns it off.
            if (!alertFlags.TryGetValue(kind, out visivility))
                visivility = true;
            visivility = !visivility;
            // AddOrUpdate stores the new value whether or not the key already existed, because the
            // update delegate ignores the old value.
            alertFlags.AddOrUpdate(kind, visivility, (k, val) => visivility);
            (sender as Label).ForeColor = visivility ? Color.White : Color.DimGray;
        }

        private List<Security> CollectSecurities(List<StrategyContext> strategies)
        {
            List<Security> securities = new List<Security>();

            // Null or empty input returns an empty list rather than null.
            if (strategies == null || strategies.Count < 1) return securities;

            bool enabledLong;
            bool enabledShort;
            bool enabledCall;
            bool enabledPut;
            bool enabledUnderlying;
            bool enabledITM;
            bool enabledOTM;
            bool enabledATM;

            // A missing flag defaults to on, so a category nobody has clicked is included.
            if (!alertFlags.TryGetValue(ItemKind.Long, out enabledLong))
                enabledLong = true;

            if (!alertFlags.TryGetValue(ItemKind.Short, out enabledShort))
                enabledShort = true;

            if (!alertFlags.TryGetValue(ItemKind.Call, out enabledCall))
                enabledCall = true;

            if (!alertFlags.TryGetValue(ItemKind.Put, out enabledPut))
                enabledPut = true;

            if (!alertFlags.TryGetValue(ItemKind.Underlying, out enabledUnderlying))
                enabledUnderlying = true;

            if (!alertFlags.TryGetValue(ItemKind.InTheMoney, out enabledITM))
                enabledITM = true;

            if (!alertFlags.TryGetValue(ItemKind.OutOfTheMoney, out enabledOTM))
                enabledOTM = true;

            if (!alertFlags.TryGetValue(ItemKind.AtTheMoney, out enabledATM))
                enabledATM = true;

            foreach (object itm in strategies)
            {
                if (!(itm is StrategyContext)) continue;
                if ((itm as StrategyContext).Securities == null) continue;
                // Strategies that the histogram control reports as excluded for this portfolio are
                // dropped whole, before any of their securities are checked.
                if (ctlCashFlowByExpiryHistogram.IsExcluded(portfolioData, itm as StrategyContext, 159, 175)) continue;
                foreach (Security security in (itm as StrategyContext).Securities)
                {
                    double qty = security.Quantity;

                    // Zero-quantity positions are skipped, and the sign then decides long
                    // (positive) or short (negative).
                    if (Math.Abs(qty) < double.Epsilon) continue;
                    if (qty > 0 && (!enabledLong)) continue;
                    if (qty < 0 && (!enabledShort)) continue;

                    Option opt = security as Option;
                    // Non-option securities are checked only against the long/short and underlying
                    // flags, because the call/put and moneyness filters apply to options alone.
                    if (opt == null)
                    {
                        if (enabledUnderlying) securities.Add(security);
                        continue;
                    }
                    if (opt.Series == OptionSeries.CALL && (!enabledCall)) continue;
                    if (opt.Series == OptionSeries.PUT && (!enabledPut)) continue;
                    // Example: a short out-of-the-money put passes only if the Short, Put and
                    // OutOfTheMoney flags are all on.
                    if (opt.Moneyness == OptionMoneyness.ITM && (!enabledITM))
                        continue;
                    if (opt.Moneyness == OptionMoneyness.OTM && (!enabledOTM))
                        continue;
                    if (opt.Moneyness == OptionMoneyness.ATM && (!enabledATM))
                        continue;
                    securities.Add(security);
                }
            }

            return securities;
        }
    }
}
