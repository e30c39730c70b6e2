/*
 * Rebuilds three ribbon combo boxes from the trading class and expiry entries of a strategy's
 * option chain, and binds an alerts panel's action button to the strategy's what-if state. While
 * the combo boxes are refilled, volatility drawing on the strategy is switched off, and it is
 * switched back on once the work ends. Previous selections are read first, then matched against
 * the rebuilt lists, with fixed fallback positions when no match is found.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class DepthPanel
        {
            private void PopulateComboBoxes(ctlStrategy p)
            {
                if (p == null) return;

                // This check sits before the try block, so a missing combo box leaves
                // VolatilityDrawEnabled untouched.
                if (CallItem == null || ExpiryComboBox == null || SelectedUnderlyingItem == null)
                    return;

                try
                {
                    // The finally block turns drawing back on after every exit from the try,
                    // including the early returns below.
                    p.VolatilityDrawEnabled = false;

                    // These selections are captured before the lists are cleared so they can be
                    // compared with == against each rebuilt entry.
                    var selectedTradingClass = p.SelectedTradingClass;
                    var selectedStrategyTradingClass = p.SelectedStrategyTradingClass;
                    var selectedStrategyExpiry = p.SelectedStrategyExpiry;

                    CallItem.Items.Clear();
                    ExpiryComboBox.Items.Clear();
                    SelectedUnderlyingItem.Items.Clear();

                    var strategyContext = p.StrategyContext;
                    if (strategyContext == null)
                        return;

                    if (strategyContext.Underlying == null)
                        return;

                    if (strategyContext.Underlying.OptionChain == null)
                        return;

                    // The `as` cast yields null when the result is not a List, and that is handled
                    // like an empty list: the boxes stay cleared.
                    var tradingClasses = strategyContext.Underlying.OptionChain.GetTradingClassesAndExpiries() as List<DataFeed.OptionChainTradingClassExpirySelection>;
                    if (tradingClasses == null || tradingClasses.Count < 1)
                        return;

                    // The index moves on only for entries added, so skipped null entries do not
                    // move it past the item's real position.
                    int i = 0;

                    foreach (var tradeClass in tradingClasses)
                    {
                        if (tradeClass != null)
                        {
                            CallItem.Items.Add(tradeClass);
                            ExpiryComboBox.Items.Add(tradeClass);
                            SelectedUnderlyingItem.Items.Add(tradeClass);

                            if (selectedTradingClass == tradeClass)
                                CallItem.SelectedIndex = i;

                            if (selectedStrategyTradingClass == tradeClass)
                                ExpiryComboBox.SelectedIndex = i;

                            if (selectedStrategyExpiry == tradeClass)
                                SelectedUnderlyingItem.SelectedIndex = i;

                            i++;
                        }
                    }

                    // Each box that ends with no selection falls back to a fixed slot, capped at
                    // its last item. For example, with five entries the three boxes get indexes 0,
                    // 1 and 2; with one entry, Min(1, 0) and Min(2, 0) give 0 for all three.
                    if (CallItem.Items.Count > 0 && CallItem.SelectedIndex < 0)
                        CallItem.SelectedIndex = 0;

                    if (ExpiryComboBox.Items.Count > 0 && ExpiryComboBox.SelectedIndex < 0)
                        ExpiryComboBox.SelectedIndex = System.Math.Min(1, ExpiryComboBox.Items.Count - 1);

                    if (SelectedUnderlyingItem.Items.Count > 0 && SelectedUnderlyingItem.SelectedIndex < 0)
                        SelectedUnderlyingItem.SelectedIndex = System.Math.Min(2, SelectedUnderlyingItem.Items.Count - 1);
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so the boxes may be left partly
                    // filled.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    p.VolatilityDrawEnabled = true;
                }
            }
        }

        internal sealed class AboutTab
        {
            public RibbonTabItem StrategyTab;
        }

        internal sealed partial class AlertsTabPanel
        {
            public RibbonTabItem MainTab;
            public ButtonItem LongModeButton;
            public ButtonItem ResetButton;
            public ButtonItem NeutralModeButton;
            public ButtonItem CustomModeButton;
            public ButtonItem ActionButton;

            public beeDoubleInput BeginningValueInput;
            public beeDoubleInput EndValueInput;
            public beeDoubleInput LimitInput;

            public DateTimeInput AnalysisDateInput;

            public LabelItem DaysLabel;

            /// <summary>
            /// A null strategy does nothing. RefreshWhatIfSettings still runs when ActionButton is
            /// null.
            /// </summary>
            public void BindControls(ctlStrategy p)
            {
                if (p == null) return;

                if (ActionButton != null)
                {
                    ActionButton.Enabled = p.WhatIfEnabled;
                }
                RefreshWhatIfSettings(p);
            }
        }
    }
}
