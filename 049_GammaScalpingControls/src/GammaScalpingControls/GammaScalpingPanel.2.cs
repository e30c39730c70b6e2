/*
 * Refreshes the gamma scalping panel from the strategy's current state on each redraw. It shows
 * the status, the net delta with a color chosen by its sign, and each leg's delta as a percentage
 * of the net delta, and it highlights the suggestion grid row for the last level each leg crossed.
 * When the apply button is hidden it hands off to INT_FullRedraw instead. The fields
 * selectedGroupIndex and selectedRowIndex cache the highlighted rows, so cell colors are rewritten
 * only when a crossed level changes.
 */
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using System;
using System.Globalization;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            // 상태표시
            var status = Strategy?.GammaScalping?.Status ?? GammaScalpingStatus.Pending;
            gammaLabel.Text = StatusText(status);
            gammaLabel.ForeColor = StatusColor(status);

            // A hidden apply button means a full redraw is done instead, and none of the
            // incremental updates below run.
            if (!applyButton.Visible)
            {
                INT_FullRedraw();
                return;
            }

            // Treats NaN and both infinities as invalid, so they never reach the percentage math.
            bool isInvalid(double value)
            {
                return double.IsNaN(value) || double.IsInfinity(value);
            }

            var delta = Strategy?.GammaScalping?.Delta ?? double.NaN;
            // These start at zero and are filled by reference only when put-call parity is
            // computed.
            var parity = 0d;
            var forward = 0d;
            gridState.MessageLabel.Text = string.Empty;

            var mode = Strategy?.Settings?.MoneynessMode;
            if (mode.GetValueOrDefault().UsesParity())
            {
                var option = Strategy?.GammaScalping?.Call?.Option;
                // The live call leg's trading class and expiry take priority, and expirySelection
                // is the fallback when there is no call option.
                var selection = option != null
                    ? new OptionChainTradingClassExpirySelection(option.TradingClass, option.Expiry)
                    : expirySelection;

                if (selection != null)
                {
                    var underlying = Strategy?.MainUnderlying;
                    var isExact = true;
                    // The message appears only when the parity computation succeeds and reports an
                    // inexact result.
                    if (underlying != null
                        && underlying.ComputePutCallParity(selection.TradingClass, selection.Expiry, ref forward, ref parity, ref isExact)
                        && !isExact)
                    {
                        gridState.MessageLabel.Text = @"Parity estimate";
                    }
                }
            }

            // Call
            var callText = string.Empty;
            var call = Strategy?.GammaScalping?.Call;
            // This skips a division by a zero or NaN net delta. For example, a call delta of 0.3
            // against a net delta of 0.6 gives "50.00%".
            if (call != null && !isInvalid(delta) && Math.Abs(delta) > double.Epsilon)
            {
                var callDelta = call.Delta;
                if (!isInvalid(callDelta))
                    callText = string.Format(@"{0}%", (callDelta * 100d / delta).ToString("F2", CultureInfo.InvariantCulture));
            }

            // Put
            var putText = string.Empty;
            var put = Strategy?.GammaScalping?.Put;
            if (put != null && !isInvalid(delta) && Math.Abs(delta) > double.Epsilon)
            {
                var putDelta = put.Delta;
                if (!isInvalid(putDelta))
                    putText = string.Format(@"{0}%", (putDelta * 100d / delta).ToString("F2", CultureInfo.InvariantCulture));
            }

            // A missing delta defaults to 0 here, not NaN, so the label reads "0.00" in the accent
            // color. A NaN delta matches none of the sign checks and keeps the previous color.
            var netDelta = Strategy?.GammaScalping?.Delta ?? 0;
            ivLabel.Text = netDelta.ToString("F2", CultureInfo.InvariantCulture);
            if (netDelta < 0)
                ivLabel.ForeColor = headerBackColor;
            else if (netDelta > 0)
                ivLabel.ForeColor = activeColor;
            else if (netDelta == 0)
                ivLabel.ForeColor = accentColor;

            // Last Level Crossed
            var callLevel = (Strategy?.GammaScalping?.Call?.LastLevelCrossed ?? 0) - 1;
            // Subtracting one turns the crossed level into a zero-based row index, so level 3
            // highlights row 2. A missing level or level 0 gives -1, which matches no row.
            var putLevel = (Strategy?.GammaScalping?.Put?.LastLevelCrossed ?? 0) - 1;

            // Cells are restyled only when either highlighted level differs from the cached one.
            if (callLevel != selectedGroupIndex || putLevel != selectedRowIndex)
            {
                foreach (var element in gridState.SuggestionGrid.PrimaryGrid.Rows)
                {
                    if (!(element is GridRow row))
                        continue;

                    foreach (GridCell cell in row.Cells)
                    {
                        // Cells in columns without a GenericColumnTag are left unstyled.
                        if (!(cell.GridColumn?.Tag is GenericColumnTag tag))
                            continue;

                        var column = (ColumnId)tag.columnID;
                        if (column == ColumnId.Call)
                            cell.CellStyles.Default.Background.Color1 = row.Index == callLevel ? borderColor : unsetColor;
                        else if (column == ColumnId.Put)
                            cell.CellStyles.Default.Background.Color1 = row.Index == putLevel ? gridState.AccentColor : unsetColor;
                    }
                }

                // The cache is updated only after every row has been restyled.
                selectedGroupIndex = callLevel;
                selectedRowIndex = putLevel;
            }

            // The grid is invalidated and refreshed on every call, even when no cell colors
            // changed.
            gridState.SuggestionGrid.PrimaryGrid.InvalidateStyle();
            gridState.SuggestionGrid.PrimaryGrid.InvalidateRender();
            gridState.SuggestionGrid.Refresh();

            vegaLabel.Text = callText;
            gridState.ChainLabel.Text = callText;
            captionLabel.Text = putText;
            gridState.SpotLabel.Text = putText;

            // The hint label is shown only while the strategy reports a non-empty error message.
            hintLabel.Text = Strategy?.GammaScalping?.LastErrorMessage ?? string.Empty;
            hintLabel.Visible = !string.IsNullOrEmpty(hintLabel.Text);
        }
    }
}
