/*
 * Exposes what-if analysis settings of the option chain control as code-only properties that read
 * and write a planner object, the current underlying and a bottom panel. The grid is read as two
 * levels: top rows tagged with an expiry selection, and child rows tagged with a tuple of two
 * options, where Item1 is taken for calls and Item2 for other series. SetWhatIfOptionPrice walks
 * this structure to find the option matching a source option's expiry, series and strike. It then
 * back-solves a volatility adjustment from the source option's median price and raises an event
 * for each option it changes.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using DevComponents.DotNetBar.SuperGrid;


namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Hidden from the designer's property grid and from generated designer code, as are the
        /// other properties here, so they are only set at runtime.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime WhatIfAnalysisDate
        {
            get => planner.LastUpdate;
            set
            {
                // Writes only when the new time differs from planner.LastUpdate, so assigning the
                // current value leaves the planner untouched.
                if ((value - planner.LastUpdate).TotalSeconds != 0)
                    planner.LastUpdate = value;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double WhatIfVolatilityChange
        {
            get { return lastPrice; }
            set
            {
                // Values within Double.Epsilon of the stored one count as unchanged, so repeated
                // assignments do not re-push the offset to the underlying.
                if (Math.Abs(lastPrice - value) < Double.Epsilon)
                    return;
                
                lastPrice = value;
                
                // The value is stored before this check, so the getter reflects it even when no
                // underlying is loaded yet; it reaches TheoreticalBaseVolatilityOffset only once
                // an underlying exists.
                if(underlying == null)
                    return;
                
                underlying.TheoreticalBaseVolatilityOffset = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, double> EditedTheoreticalVolatilityMultipliers
        {
            get
            {
                return planner.ValuesByName;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LegendVisible
        {
            get => bottomPanel.Visible;
            set => bottomPanel.Visible = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasOptions
        {
            get
            {
                // Returns true at the first child row of any tagged top row whose tuple holds at
                // least one option; an empty grid or rows without such tuples give false.
                foreach (GridRow row in superGrid.PrimaryGrid.Rows.OfType<GridRow>())
                {
                    if (row == null)
                        continue;
                    
                    if(row.Tag == null)
                        continue;

                    
                    foreach (GridRow innerRow in row.Rows.OfType<GridRow>())
                    {
                        if (innerRow == null)
                            continue;
                        var value = innerRow.Tag as System.Tuple<galdaLio.Options.Option, galdaLio.Options.Option>;
                        
                                 
                        if(value is System.Tuple<galdaLio.Options.Option, galdaLio.Options.Option>)
                        {
                            if (value.Item1 != null)
                                return true;
                            
                            if (value.Item2 != null)
                                return true;

                        }
                    }
                }

                return false;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static int AverageRecalcTime => (int)Math.Round(defaultVolatility);

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AutoSizeRequired
        {
            get => base.AutoSizeRequired;
            set
            {
                // With a planner timer, the flag drives the timer instead: true fires it every 250
                // ms after a 250 ms delay, false stops it, and base.AutoSizeRequired is left as it
                // was.
                if (planner.RefreshTimer != null)
                {
                    if (value)
                        planner.RefreshTimer.Change(250, 250);
                    else
                        planner.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    return;
                }
                base.AutoSizeRequired = value;
            }
        }

        public void SetWhatIfOptionPrice(galdaLio.Options.Option sourceOption)
        {

            // Each guard returns silently; the method only proceeds when both the source option's
            // underlying and this control's underlying have symbols with equal Symbol strings.
            if (sourceOption == null)
                return;

            if (sourceOption.Underlying == null)
                return;

            if (sourceOption.Underlying.Symbol == null)
                return;
            
                        
            if (underlying == null)
                return;

            if (underlying.Symbol == null)
                return;
            
            if(underlying.Symbol.Symbol != sourceOption.Underlying.Symbol.Symbol)
                return;

            // A NaN or negative median price leaves every option unchanged.
            var optionPrice = sourceOption.GetProfitLossPrice(ProfitLossPrice.MEDIAN);

            if (double.IsNaN(optionPrice))
                return;

            if (optionPrice < 0)
                return;

            DateTime planDate;
            // LastUpdate at either DateTime extreme is replaced by the current time, so the
            // volatility solve always gets a real date.
            if (planner.LastUpdate == DateTime.MinValue)
                planDate = DateTime.Now;
            else if (planner.LastUpdate == DateTime.MaxValue)
                planDate = DateTime.Now;
            else
                planDate = planner.LastUpdate;

            foreach (GridRow gridRow in superGrid.PrimaryGrid.Rows.OfType<GridRow>())
            {
                if (gridRow == null)
                    continue;
                if (gridRow.Tag == null)
                    continue;

                var tradingClassSelection = gridRow.Tag as OptionChainTradingClassExpirySelection;

                if (tradingClassSelection == null)
                    continue;

                // Only the expiry group matching the source option's ExpiryDate is searched.
                if (tradingClassSelection.Expiry != sourceOption.ExpiryDate)
                    continue;

               
                foreach (GridRow innerRow in gridRow.Rows.OfType<GridRow>())
                {
                    if (innerRow == null)
                        continue;
                    var value = innerRow.Tag as System.Tuple<galdaLio.Options.Option, galdaLio.Options.Option>;

                    galdaLio.Options.Option editingOption = null;
                    if (value is System.Tuple<galdaLio.Options.Option, galdaLio.Options.Option>)
                    {
                        if (sourceOption.Series == OptionSeries.CALL)
                            editingOption = value.Item1;
                        else
                            editingOption = value.Item2;

                        if (editingOption == null) continue;

                        // Strikes are compared within Double.Epsilon, so only an exact strike
                        // match is edited.
                        if (Math.Abs(editingOption.Strike - sourceOption.Strike) > Double.Epsilon)
                            continue;

                        // Negative prices already returned above, so this branch means a zero
                        // price: the adjustment is reset to 0 and listeners are notified.
                        if(optionPrice < Double.Epsilon)
                        {
                            editingOption.TheoreticalVolatilityAdjustment = 0;
                            FireOnEditOptionVolatilityAdjustment(editingOption);
                            continue;
                        }
                        else
                        { 
                            // Removes the existing adjustment to get the base volatility, e.g.
                            // ImplVolatility 35 with adjustment 5 gives 30; a solved volatility of
                            // 32 then sets the adjustment to 2, replacing the 5.
                            var currentVol = editingOption.TheoreticalQuote.ImplVolatility - editingOption.TheoreticalVolatilityAdjustment;

                            double impliedVolatility;
                            // When the price cannot be solved into a volatility, the option keeps
                            // its previous adjustment.
                            if (!editingOption.GetVolatility(out impliedVolatility, optionPrice, planDate))
                                continue;

                            // Both the base and solved volatilities must lie strictly between 0.2
                            // and 1000; otherwise the option is skipped unchanged.
                            if (currentVol <= 0.2)
                                continue;

                            if (currentVol >= 1000)
                                continue;

                            if (impliedVolatility <= 0.2)
                                continue;

                            if (impliedVolatility >= 1000)
                                continue;

                            var volatilityAdjustment = impliedVolatility - currentVol;

                            editingOption.TheoreticalVolatilityAdjustment = volatilityAdjustment;
                            // Raised once per option actually changed, after the new adjustment is
                            // in place.
                            FireOnEditOptionVolatilityAdjustment(editingOption);
                        }
                    }
                }
            }
        }
    }
}
