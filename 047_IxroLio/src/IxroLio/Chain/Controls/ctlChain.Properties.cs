/*
 * Exposes the chain control's settings as properties hidden from the designer, and switches the
 * control from one strategy to another. Setting Strategy calls ApplyStrategy. If called off the UI
 * thread, ApplyStrategy posts the request back to the control's window; otherwise it stops
 * real-time work, drains optionQueue, clears the chain, moves event handlers from the old strategy
 * to the new one and loads the new layout and chain data. Many properties keep their values on the
 * shared planner object rather than in fields of this control. The two colour-array setters
 * restyle the grid rows after storing their values.
 */
using DataFeed;
using IxroLio.Chain.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.Chain.Resources;
using IxroLio.Chain.Forms;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio.Underlyings;
using galdaLio.Options;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Switches the control to strategy s, which may be null, and always raises
        /// strategyChangedHandler once the try block is reached. Passing bApplyData as false
        /// reloads the chain even when s is already the current strategy.
        /// </summary>
        private void ApplyStrategy(StrategyContext s, bool bApplyData = true)
        {
            int ts;
            Option o;
            // When IsControlActive returns true, the method does nothing at all, and no change
            // notification is raised.
            if (CtlSimpleChain.IsControlActive(this, 267, 279))
                return;

            // Off the UI thread, the request and its bApplyData flag are parked in
            // planner.PendingStrategy and a message is posted to HWND. Nothing else in this method
            // then runs on the calling thread.
            if (InvokeRequired)
            {
                planner.PendingStrategy.Value = new Tuple<StrategyContext, bool>(s, bApplyData);
                frmQuickComparison.PostMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero, 945, '\u03BC');
                return;
            }

            // Reassigning the same instance through the Strategy setter is a no-op. Only a call
            // with bApplyData false gets past this check for the current strategy.
            if (bApplyData && ReferenceEquals(s, strategy))
                return;

            // Captured before the swap so the finally block can report both the old and the new
            // strategy.
            var oldStrategy = strategy;
            try
            {
                StopRealTime();

                // Start time for a bounded wait of at most about 2000 ms. The subtraction of two
                // int tick counts still gives the elapsed time after Environment.TickCount wraps.
                ts = Environment.TickCount;
                // Calls Pause repeatedly until optionQueue is empty or the time limit passes,
                // whichever comes first. Whatever is still queued is handled by the loop below.
                while (true)
                {
                    ctlWhatIfPlanner.Pause(10, 375, '\u0100');

                    if (Environment.TickCount - ts > 2000)
                        break;

                    if (optionQueue.IsEmpty)
                        break;
                }
                // Takes every option still in the queue, skips null entries and stops real-time
                // updates for each one, so that no queued option survives the switch.
                while (optionQueue.TryDequeue(out o))
                {
                    if (o == null)
                        continue;

                    IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.StopSecurityRealTime(o, true, '\u01AB', 491);
                }

                // The grid is emptied before any handlers change. If the new strategy is null, the
                // control is left in this cleared state.
                ClearChain();

                // Handlers tied to the outgoing strategy are released before the field is
                // overwritten; after that point the old instance is no longer reachable from here.
                if (strategy != null)
                {
                    strategy.OnSecurityAdded -= SubscribeChainQuotes;
                    IxroLio.Chain.Resources.ctlWhatIfPlanner.UnsubscribeMainUnderlyingChanged(strategy, new StrategyContext.OnMainUnderlyingChangedDelegate(ExecuteStrategy), '5', 116);
                    frmQuickComparison.RemoveOptionSetZeroHandler(strategy, new StrategyContext.OnOptionSetZeroDelegate(UpdateOptionState), 120, 9);
                    IxroLio.Chain.Resources.ctlComparison.UpdateOptionSetPricesHandler(strategy, new StrategyContext.OnOptionSetPricesDelegate(SetOptionPrices), 747, '\u02CC');
                    ChainHelpers.RemoveOnOptionSetVolatility(strategy, new StrategyContext.OnOptionSetVolatilityDelegate(SetOptionValue), 191, 225);
                }

                strategy = s;

                // The new strategy's events are wired to this control's handlers, and then its
                // column layout is applied.
                if (strategy != null)
                {
                    strategy.OnSecurityAdded += SubscribeChainQuotes;
                    ctlQuickComparison.AddMainUnderlyingHandler(strategy, new StrategyContext.OnMainUnderlyingChangedDelegate(ExecuteStrategy), 42, 69);

                    WhatIfSettings.AddOptionSetZeroHandler(strategy, new StrategyContext.OnOptionSetZeroDelegate(UpdateOptionState), 740, 715);
                    IxroLio.Chain.Resources.ctlComparison.UpdateOptionSetPricesHandler(strategy, new StrategyContext.OnOptionSetPricesDelegate(SetOptionPrices), 768, '\u0328');
                    strategy.OnOptionSetVolatility += SetOptionValue;

                    SetLayout(strategy.GetChainColumnsLayout(), false);

                    // Chain data is loaded only when the user-defined main underlying exists and
                    // has an options chain; otherwise the grid stays cleared.
                    var sUnd = strategy.UserDefinedMainUnderlying;
                    if (sUnd != null && sUnd.OptionsChain != null)
                    {
                        SetChainData(sUnd, sUnd.OptionsChain, true);
                    }
                    else
                    {
                        ClearChain();
                    }
                }
            }
            finally
            {
                // Runs even if a step above throws, and receives the previous strategy and s in
                // that order.
                strategyChangedHandler?.Invoke(this, oldStrategy, s);
            }
        }

        /// <summary>
        /// Browsable(false) together with Hidden keeps this property out of the property grid and
        /// out of designer-generated code. The same pair is used on every property below.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChainControlMode ControlMode
        {
            get
            {
                return controlMode;
            }
            set
            {
                // The value is not stored here; ApplyControlMode is responsible for it.
                ApplyControlMode(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumStrikesFromATM
        {
            get
            {
                return numStrikes;
            }
            set
            {
                // The value goes through ApplyNumStrikesFilter rather than being written to
                // numStrikes here.
                ApplyNumStrikesFilter(value);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumExpiries
        {
            get
            {
                return atmStrikeIndex;
            }
            set
            {
                // Writes go through ApplyNumExpiriesFilter, while reads return atmStrikeIndex.
                ApplyNumExpiriesFilter(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                return strategy;
            }
            set
            {
                // Always passes true, so assigning the current strategy again has no effect.
                ApplyStrategy(value, true);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BookAvailable
        {
            get
            {
                // Reports the visibility of collapseAllMenuItem only; cmdExtendedChain is not
                // consulted.
                return IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.IsToolItemVisible(collapseAllMenuItem, '\u011E', 302);
            }
            set
            {
                // Both items are shown or hidden together.
                if (value)
                {
                    planner.cmdExtendedChain.Visible = true;
                    collapseAllMenuItem.Visible = true;
                }
                else
                {
                    collapseAllMenuItem.Visible = false;
                    planner.cmdExtendedChain.Visible = false;
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionChainTradingClassExpirySelection SelectedExpiry
        {
            get
            {
                // The selection is kept on the planner, so anything holding the same planner sees
                // the same value.
                return planner.selectedExpiry;
            }
            set
            {
                planner.selectedExpiry = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionChain CurrentChain
        {
            get
            {
                return planner.currentChain;
            }
            // Only this control can replace the chain; outside code can only read it.
            private set
            {
                planner.currentChain = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChainInitialLayout DefaultLayout
        {
            get
            {
                return initialLayout;
            }
            set
            {
                // The layout is applied straight away, not just stored.
                initialLayout = value;
                ApplyChainLayout();
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool CanEdit
        {
            get
            {
                // Plain field access with no side effects.
                return hasPendingRefresh;
            }
            set
            {
                hasPendingRefresh = value;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color ColorExpiryBack
        {
            get
            {
                return expiryBackDefault;
            }
            set
            {
                // Storing an expiry colour alone does not restyle the grid; ExpiryColors does that
                // after assigning all four.
                expiryBackDefault = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ColorExpiryText
        {
            get
            {
                return expiryTextDefault;
            }
            set
            {
                expiryTextDefault = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color ColorExpirySelectedBack
        {
            get
            {
                return expirySelectedBackDefault;
            }
            set
            {
                expirySelectedBackDefault = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ColorExpirySelectedText
        {
            get
            {
                return planner.colorExpirySelectedText;
            }
            set
            {
                // Kept on the planner rather than in a field of this control.
                planner.colorExpirySelectedText = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color ColorStrikeBack
        {
            get
            {
                return selectionColor;
            }
            set
            {
                // Stored only; StrikeColors restyles the rows after setting all four strike
                // colours.
                selectionColor = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ColorStrikeText
        {
            get
            {
                return alternateRowColor;
            }
            set
            {
                alternateRowColor = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ColorStrikeSelectedBack
        {
            get
            {
                return planner.colorStrikeSelectedBack;
            }
            set
            {
                planner.colorStrikeSelectedBack = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color ColorStrikeSelectedText
        {
            get
            {
                return planner.colorStrikeSelectedText;
            }
            set
            {
                planner.colorStrikeSelectedText = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color[] ExpiryColors
        {
            get
            {
                // Builds a new array on each read, so changing the returned array does not change
                // the control.
                return new Color[] { ColorExpiryBack, ColorExpiryText, ColorExpirySelectedBack, ColorExpirySelectedText };
            }
            set
            {
                // A null array, or one with fewer than four entries, is ignored silently. Entries
                // after index 3 are not used. The order is back, text, selected back, selected
                // text.
                if (value == null || value.Length < 4)
                    return;
                ColorExpiryBack = value[0];
                ColorExpiryText = value[1];
                ColorExpirySelectedBack = value[2];
                ColorExpirySelectedText = value[3];
                StyleRows(superGrid.PrimaryGrid.Rows);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color[] StrikeColors
        {
            get
            {
                return new Color[] { ColorStrikeBack, ColorStrikeText, ColorStrikeSelectedBack, ColorStrikeSelectedText };
            }
            set
            {
                if (value == null || value.Length < 4)
                    return;

                // An empty colour in any slot falls back to the grid's default cell style. For
                // example, {Red, Empty, Empty, Empty} gives a red strike background, while the
                // text and selected colours come from the default and selected cell styles.
                if (value[0] != Color.Empty)
                    ColorStrikeBack = value[0];
                else
                    ColorStrikeBack = superGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;

                if (value[1] != Color.Empty)
                    ColorStrikeText = value[1];
                else
                    ColorStrikeText = superGrid.DefaultVisualStyles.CellStyles.Default.TextColor;

                if (value[2] != Color.Empty)
                    ColorStrikeSelectedBack = value[2];
                else
                    ColorStrikeSelectedBack = superGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                
                if (value[3] != Color.Empty)
                    ColorStrikeSelectedText = value[3];
                else
                    ColorStrikeSelectedText = superGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;

                // Only strike styling is refreshed here, using the four values just resolved.
                StyleStrikeRows(superGrid.PrimaryGrid.Rows);
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanHaveRealTime
        {
            get
            {
                return planner.bCanEnableRealtime;
            }
            set
            {
                // The flag is handed to InitializeCollections, which decides what
                // planner.bCanEnableRealtime then reports.
                InitializeCollections(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WhatIf
        {
            get
            {
                return planner.bWhatIf;
            }
            set
            {
                // Plain flag on the planner; setting it does nothing else here.
                planner.bWhatIf = value;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double WhatIfUnderlyingPrice
        {
            get
            {
                return planner.dWhatifUnderlyingPrice;
            }
            set
            {
                // Only a bit-for-bit equal value is skipped, because no nonzero difference is
                // smaller than double.Epsilon. For example, setting 100.0 over a stored 100.0
                // returns at once, but 100.0000001 is applied.
                if (Math.Abs(planner.dWhatifUnderlyingPrice - value) < double.Epsilon)
                    return;

                // The price is stored even when there is no underlying to update.
                planner.dWhatifUnderlyingPrice = value;

                var uSecExt = underlying;
                if (uSecExt == null)
                    return;

                frmQuickComparison.SetSecurityLastPrice(underlying, value, 592, 563);
                // When CanTradeSecurity returns true, both Bid and Ask are set to the what-if
                // price, so the quoted spread becomes zero. The last price is set in either case.
                if (FrmExtendedChain.CanTradeSecurity(underlying, 22, 10))
                {
                    underlying.Bid = value;
                    underlying.Ask = value;
                }
            }
        }
    }
}
