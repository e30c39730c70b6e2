/*
 * Gives AnalysisGridPanel generic one-line helpers that read or assign a single property on
 * editor, chart, grid, tab, panel and style objects, plus one that picks a text field from a
 * StrategyContext. The nested EvaluationState holds the inputs and the output of one payoff run. A
 * caller sets Owner, the five ranges and ProgressCallback, calls ComputePayoff, then reads
 * PayoffPoints. ComputePayoff takes both the strategy and the cancellation token source from
 * Owner, so the copy step and the payoff step share one token source.
 */
namespace PremiumIntelligenceUi
{
    using galdaLio.Analysis;
    using galdaLio.Strategies;
    using IxroLio.Tools;
    using IxroLio.Tools.LongShortPremiumIntelligence;
    using IxroLio.UI;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    internal sealed partial class AnalysisGridPanel : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static double ReadInputValue<TInput>(TInput input, int key1, int key2) where TInput : DevComponents.Editors.DoubleInput
        {
            return input.Value;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.ElementPosition ReadChartAreaPosition<TArea>(TArea chartArea, char key1, short key2) where TArea : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            return chartArea.Position;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColumnHeaderClickBehavior<TPanel>(TPanel panel, DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior behavior, int key1, short key2) where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ColumnHeaderClickBehavior = behavior;
        }

        [System.Security.SecuritySafeCritical]
        internal static string ReadContextText<TContext>(TContext context, int key1, int key2) where TContext : StrategyContext
        {
            // The branch is chosen by key1 XOR key2 minus 114. For example, key1 = 112 and key2 =
            // 2 XOR to 114, which gives case 0; a XOR result of 115 gives case 1; any other result
            // returns null.
            switch ((key1 ^ key2) - 114)
            {
                case 0:
                    // The symbol is held as object and converted with as, so a value that is not a
                    // string yields null instead of throwing.
                    object symbol = context.CurrencySymbol;
                    return symbol as string;
                case 1:
                    return context.Name;
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMarkerBorderColor<TPoint>(TPoint point, System.Drawing.Color color, int key1, short key2) where TPoint : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            point.MarkerBorderColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLicenseKey<TValue, TGrid>(TGrid grid, TValue value, int key1, char key2) where TValue : class where TGrid : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            // The cast through object turns the class-constrained generic value into a string; a
            // value of any other type throws InvalidCastException here, while null assigns null.
            grid.LicenseKey = (string)(object)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SubItemsCollection GetTabs<TTabControl>(TTabControl tabControl, int key1, char key2) where TTabControl : DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.Tabs;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAttachedControl<TItem, TControl>(TItem item, TControl control, short key1, char key2) where TItem : DevComponents.DotNetBar.SuperTabItem where TControl : System.Windows.Forms.Control
        {
            item.AttachedControl = control;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCanvasColor<TPanel>(TPanel panel, System.Drawing.Color color, char key1, char key2) where TPanel : DevComponents.DotNetBar.PanelControl
        {
            panel.CanvasColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderLeft<TStyle>(TStyle style, DevComponents.DotNetBar.eStyleBorderType borderType, char key1, short key2) where TStyle : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderLeft = borderType;
        }

        internal sealed partial class EvaluationState
        {
            public StrategyContext Strategy;

            public List<AnalysisPointData> PayoffPoints;

            public PayoffRange SpotRange;

            public PayoffRange PriceRange;

            public PayoffRange PrimaryRange;

            public PayoffRange SecondaryRange;

            public PayoffRange RateRange;

            /// <summary>
            /// Passed unchanged to GetParametricPayoff, which receives it as a callback taking two
            /// integers.
            /// </summary>
            public Action<int, int> ProgressCallback;

            public AnalysisGridPanel Owner;

            public EvaluationState()
            {
            }

            /// <summary>
            /// Owner and the range fields need to be set before this is called. Failure shows up as
            /// a null PayoffPoints rather than as an exception reaching the caller.
            /// </summary>
            internal void ComputePayoff()
            {
                try
                {
                    // The payoff is computed on the object returned by CreateAnalysisCopy, not on
                    // Owner.strategy itself. A null Owner or calcState throws inside the try
                    // block, so it is logged like any other failure.
                    Strategy = IxroLio.Tools.SerializationSupport.CreateAnalysisCopy<CancellationTokenSource, StrategyContext>(Owner.strategy, Owner.calcState.TokenSource, -1, 334, 376);
                    // When no copy comes back, PayoffPoints keeps whatever value it had before
                    // this call.
                    if (Strategy != null)
                    {
                        PayoffPoints = Strategy.GetParametricPayoff(SpotRange, PriceRange, PrimaryRange, SecondaryRange, RateRange, Owner.calcState.TokenSource, ProgressCallback, true);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from copying or evaluation is logged and clears PayoffPoints,
                    // so callers can test for null to detect a failed run.
                    PremiumIntelligenceData.GetLogger(707, 708).Error(ex);
                    PayoffPoints = null;
                }
            }
        }
    }
}
