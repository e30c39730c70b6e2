/*
 * Nested helper types turn strategy data into keys, names, totals and colours. SelectorCache maps
 * key–value pairs to strings: the three key selectors each return the pair's key unchanged, and
 * FormatContextValue returns a strategy name. ContextAccumulator holds one context pair and adds
 * that strategy's value or offset to a running total, so Pair must be assigned before its methods
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using galdaLio.Strategies;
using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        #region - Helper

        internal static DateTime GetAnalysisDate<T0>(T0 context, int key, int salt) where T0 : StrategyContext
        {
            return context.AtNowAnalysisDate;
        }

        internal static bool GetCellValue<T0>(T0 cell, short key, short salt) where T0 : BooleanGridCell
        {
            return cell.GetCurrentValue();
        }

        #endregion

        [Serializable]
        internal sealed class SelectorCache
        {
            /// <summary>
            /// One shared instance whose methods have the same signatures as the static delegate
            /// fields below.
            /// </summary>
            public static readonly SelectorCache Instance = new SelectorCache();
            public static Func<KeyValuePair<string, StrategyContext>, string> ContextValueSelector;
            public static Func<KeyValuePair<string, double>, string> KeySelectorA;
            public static Func<KeyValuePair<string, double>, string> KeySelectorB;
            public static Func<KeyValuePair<string, double>, string> KeySelectorC;

            /// <summary>
            /// The name is looked up from the pair's StrategyContext value.
            /// </summary>
            internal string FormatContextValue(KeyValuePair<string, StrategyContext> pair)
            {
                return CorrelationPartControl.GetStrategyName(pair.Value, 419, 'Ǘ');
            }

            internal string SelectKeyWithChecksum(KeyValuePair<string, double> pair)
            {
                return pair.Key;
            }

            internal string SelectKeyAlt(KeyValuePair<string, double> pair)
            {
                return pair.Key;
            }

            internal string SelectKeyPlain(KeyValuePair<string, double> pair)
            {
                return pair.Key;
            }
        }

        internal sealed class ContextAccumulator
        {
            public KeyValuePair<string, StrategyContext> Pair;

            /// <summary>
            /// Adds the stored strategy's value to the running total, so with a total of 0 the
            /// result is that value alone.
            /// </summary>
            internal double AccumulateValue(string key, double total)
            {
                return total + ChartPartControl.GetStrategyValue(this.Pair.Value, 465, 502);
            }

            internal double AccumulateOffset(string key, double total)
            {
                return total + ImportHelper.GetStrategyOffset(this.Pair.Value, 802, 793);
            }

            /// <summary>
            /// The returned colour is resolved from the stored pair's strategy.
            /// </summary>
            internal Color ResolveColor(string key, Color color)
            {
                return SecurityAdjuster.ResolveColor(this.Pair.Value, 'ǌ', 453);
            }
        }
    }
}
