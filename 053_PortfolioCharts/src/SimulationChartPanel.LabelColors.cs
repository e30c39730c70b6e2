/*
 * Shows and filters portfolio simulation data using one shared map, highlightStates, from
 * HighlightKey to a bool flag. Each label in simulation.Labels carries a HighlightKey read through
 * OptionPanelState.GetControlTag. HandleLabelEvent flips that key's flag and recolours the clicked
 * label. ApplyLabelColors repaints every label from the map. SelectActiveSecurities reads the same
 * flags to decide which strategy securities pass, so a toggled label changes both its colour and
 * the selected securities.
 */
namespace PortfolioCharts
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using galdaLio;

    using IxroLio.UI;
    using galdaLio.Strategies;
    using galdaLio.Portfolio;
    using galdaLio.Options;

    internal sealed partial class SimulationChartPanel : AbstractPartControl
    {
        /// <summary>
        /// A key with no entry in highlightStates counts as false here, so labels that were never
        /// toggled get the second colour.
        /// </summary>
        private void ApplyLabelColors()
        {
            object obj;
            HighlightKey type;
            // The enumerator is disposed in the finally block, so it is released even if a tag or
            // colour lookup throws partway through.
            List<Label>.Enumerator enumerator = simulation.Labels.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    obj = enumerator.Current;
                    // The is test also fails for null items, so null entries in the list are
                    // skipped.
                    if (!(obj is Label))
                    {
                        continue;
                    }
                    // Labels whose tag lookup returns null carry no key and keep their current
                    // colour.
                    if (OptionPanelState.GetControlTag<Control>((Label)obj, 926, 1016) == null)
                    {
                        continue;
                    }
                    type = (HighlightKey)OptionPanelState.GetControlTag<Control>((Label)obj, 990, 952);
                    bool flag = false;
                    if (!highlightStates.TryGetValue(type, out flag))
                    {
                        flag = false;
                    }
                    ((Label)obj).ForeColor = (flag ? ChartPartControl3.ResolveColor('+', '\u0012') : VarSettingsControl.ColorFromIndex(579, 565));
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        /// <summary>
        /// Reads a missing flag as false, so the first click on a label stores true and paints it
        /// White, and a second click stores false and paints it DimGray. Senders that are not a
        /// Label, or whose tag lookup returns null, are ignored.
        /// </summary>
        private void HandleLabelEvent(object sender, EventArgs e)
        {
            ConstantFilter filter = new ConstantFilter();
            Label label = sender as Label;
            if (label == null || OptionPanelState.GetControlTag<Control>(label, 126, 24) == null)
            {
                return;
            }

            HighlightKey key = (HighlightKey)OptionPanelState.GetControlTag<Control>(label, 925, 1019);
            filter.Value = false;
            if (!highlightStates.TryGetValue(key, out filter.Value))
            {
                filter.Value = false;
            }
            filter.Value = !filter.Value;
            // For a new key, filter.Value is inserted. For a key already in the map, the stored
            // value comes from filter.Evaluate.
            highlightStates.AddOrUpdate(key, filter.Value, filter.Evaluate);
            label.ForeColor = (filter.Value ? Color.White : Color.DimGray);
        }

        /// <summary>
        /// Unlike the label methods, every missing flag defaults to true here. With an empty map,
        /// each security whose position passes the size test is returned. A null or empty
        /// strategies list returns a new empty list.
        /// </summary>
        private List<Security> SelectActiveSecurities(List<StrategyContext> strategies)
        {
            List<Security> result = new List<Security>();
            if (strategies == null || strategies.Count < 1)
            {
                return result;
            }

            bool showLong;
            if (!highlightStates.TryGetValue(HighlightKey.Long, out showLong))
            {
                showLong = true;
            }
            bool showShort;
            if (!highlightStates.TryGetValue(HighlightKey.Short, out showShort))
            {
                showShort = true;
            }
            bool showCalls;
            if (!highlightStates.TryGetValue(HighlightKey.Calls, out showCalls))
            {
                showCalls = true;
            }
            bool showPuts;
            if (!highlightStates.TryGetValue(HighlightKey.Puts, out showPuts))
            {
                showPuts = true;
            }
            bool showOthers;
            if (!highlightStates.TryGetValue(HighlightKey.Others, out showOthers))
            {
                showOthers = true;
            }
            bool showOutOfTheMoney;
            if (!highlightStates.TryGetValue(HighlightKey.OutOfTheMoney, out showOutOfTheMoney))
            {
                showOutOfTheMoney = true;
            }
            bool showAtTheMoney;
            if (!highlightStates.TryGetValue(HighlightKey.AtTheMoney, out showAtTheMoney))
            {
                showAtTheMoney = true;
            }
            bool showInTheMoney;
            if (!highlightStates.TryGetValue(HighlightKey.InTheMoney, out showInTheMoney))
            {
                showInTheMoney = true;
            }

            foreach (StrategyContext strategy in strategies)
            {
                // Null strategies, strategies without securities and those for which
                // HasDisabledStrategy returns true contribute nothing.
                if (strategy == null || strategy.Securities == null || PortfolioChartControl2.HasDisabledStrategy<PortfolioData, StrategyContext>(simulation.PortfolioData, strategy, 327, 330))
                {
                    continue;
                }

                foreach (Security security in strategy.Securities)
                {
                    double position = CurrencyRateControl.GetPositionSize<Security>(security, 'Ͷ', 769);
                    // Positions whose ComputeAbsoluteValue result is below double.Epsilon are
                    // dropped before any other filter. For example, with showLong false, a
                    // position of 5 is skipped, while -5 passes this stage if showShort is true.
                    if (SecurityPricer.ComputeAbsoluteValue(position, 563, 626) < double.Epsilon)
                    {
                        continue;
                    }
                    if (!showLong && position > 0d)
                    {
                        continue;
                    }
                    if (!showShort && position < 0d)
                    {
                        continue;
                    }

                    // A security that is not an Option is governed only by showOthers. The call,
                    // put and moneyness filters below do not apply to it.
                    Option option = security as Option;
                    if (option == null)
                    {
                        if (showOthers)
                        {
                            result.Add(security);
                        }
                        continue;
                    }

                    // An option must pass every remaining check. For example, an out-of-the-money
                    // put is dropped when showOutOfTheMoney is false, even if showPuts is true.
                    if (!showCalls && BloombergSecurityImporter.FindOptionSeries<Option>(option, 831, 793) == DataFeed.OptionSeries.CALL)
                    {
                        continue;
                    }
                    if (!showPuts && BloombergSecurityImporter.FindOptionSeries<Option>(option, 775, 801) == DataFeed.OptionSeries.PUT)
                    {
                        continue;
                    }
                    if (!showOutOfTheMoney && ChartHelper.GetMoneyness<Option>(option, 251, 206) == OptionMoneyness.OTM)
                    {
                        continue;
                    }
                    if (!showAtTheMoney && ChartHelper.GetMoneyness<Option>(option, 223, 234) == OptionMoneyness.ATM)
                    {
                        continue;
                    }
                    if (!showInTheMoney && ChartHelper.GetMoneyness<Option>(option, 765, 712) == OptionMoneyness.ITM)
                    {
                        continue;
                    }

                    result.Add(security);
                }
            }

            return result;
        }
    }
}
