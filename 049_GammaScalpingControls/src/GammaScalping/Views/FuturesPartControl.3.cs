/*
 * Refreshes the futures part of the gamma scalping view from the current strategy state. The
 * status label is always set first; when applyButton2 is disabled the method hands over to
 * INT_FullRedraw and stops. Otherwise it sets a label according to whether a non-default forward
 * was found, builds call and put gamma texts scaled by the target ATM strike, and colours the net
 * delta label by its sign. It highlights the last crossed call and put levels in the grid and
 * shows any error summary. Grid rows are restyled only when a crossed level differs from the
 * indices remembered in viewState.
 */
using System;
using System.Globalization;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.GammaScalping.Views;
using IxroLio.UI;
using galdaLio;
using beeUI;

namespace GammaScalping.Views
{
    internal sealed partial class FuturesPartControl : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            // A missing strategy or gamma scalping object is shown as Waiting.
            var status = Strategy?.GammaScalping?.Status ?? GammaScalpingStatus.Waiting;
            viewState.StatusLabel.Text = GetStatusText(status);
            viewState.StatusLabel.ForeColor = GetStatusColor(status);

            // With applyButton2 disabled, the full redraw replaces all of the incremental updates
            // below.
            if (!applyButton2.Enabled)
            {
                INT_FullRedraw();
                return;
            }

            // NaN here means no target strike, which leaves every gamma text below empty.
            var targetAtmStrike = Strategy?.GammaScalping?.TargetAtmStrike ?? double.NaN;
            var forwardPrice = 0.0;
            var forwardRate = 0.0;
            // The label gets its fallback text first and is overwritten only when a non-default
            // forward is found.
            alertSoundTextLabel.Text = CtlGammaScalpingView.ViewHelpers.GetString(3, 7, null, 979671735);

            if (Strategy?.Settings?.MoneynessMode == StrategyMoneynessMode.Forward)
            {
                OptionChainTradingClassExpirySelection selection;
                // The expiry and trading class come from the call leg's option when there is one,
                // and otherwise from the view's default selection.
                if (Strategy?.GammaScalping?.Call?.Option is Option callOption)
                    selection = new OptionChainTradingClassExpirySelection(callOption.ExpiryDate, callOption.TradingClass);
                else
                    selection = viewState.DefaultExpirySelection;

                if (selection != null)
                {
                    var underlying = Strategy?.Underlying;
                    // If underlying is null, TryGetForward is not called and found is false, so
                    // the fallback branch runs.
                    var isDefault = true;
                    var found = underlying != null
                        && underlying.TryGetForward(selection.TradingClass, selection.Expiry, ref forwardPrice, ref forwardRate, ref isDefault);
                    // A default or missing forward keeps the fallback label and sets forwardRate
                    // back to zero.
                    if (found && !isDefault)
                        alertSoundTextLabel.Text = CtlGammaScalpingView.ViewHelpers.GetString(6, 15, null, 979671733);
                    else
                        forwardRate = 0.0;
                }
            }

            // Only a finite, non-zero strike passes, so the divisions by targetAtmStrike below
            // never divide by zero or NaN.
            var hasTargetStrike = !double.IsNaN(targetAtmStrike)
                && !double.IsInfinity(targetAtmStrike)
                && Math.Abs(targetAtmStrike) > double.Epsilon;

            var callPositionGammaText = string.Empty;
            var callActualGammaText = string.Empty;
            var gammaScalpingCall = Strategy?.GammaScalping?.Call;
            if (gammaScalpingCall != null && hasTargetStrike)
            {
                var callPositionGamma = gammaScalpingCall.PositionGamma;
                var callActualGamma = gammaScalpingCall.ActualGamma;
                if (!double.IsNaN(callPositionGamma) && !double.IsInfinity(callPositionGamma))
                {
                    // The gamma is expressed as a percentage of the strike; for example, a gamma
                    // of 0.5 at a strike of 2500 gives 0.5 * 100 / 2500 = 0.02.
                    var callPositionGammaPct = callPositionGamma * 100d / targetAtmStrike;
                    callPositionGammaText = string.Concat(
                        CtlGammaScalpingView.ViewHelpers.GetString(2, 5, null, 979671718),
                        callPositionGammaPct.ToString(CtlGammaScalpingView.ViewHelpers.GetString(5, 7, null, 979671741), CultureInfo.InvariantCulture));
                }
                // Each value is checked on its own, so one text can be filled while the other
                // stays empty.
                if (!double.IsNaN(callActualGamma) && !double.IsInfinity(callActualGamma))
                {
                    var callActualGammaPct = callActualGamma * 100d / targetAtmStrike;
                    callActualGammaText = string.Concat(
                        CtlGammaScalpingView.ViewHelpers.GetString(8, 5, null, 979671693),
                        callActualGammaPct.ToString(CtlGammaScalpingView.ViewHelpers.GetString(3, 10, null, 979671739), CultureInfo.InvariantCulture));
                }
            }

            var putPositionGammaText = string.Empty;
            var putActualGammaText = string.Empty;
            var gammaScalpingPut = Strategy?.GammaScalping?.Put;
            // Built the same way as the call texts, using the put leg.
            if (gammaScalpingPut != null && hasTargetStrike)
            {
                var putPositionGamma = gammaScalpingPut.PositionGamma;
                var putActualGamma = gammaScalpingPut.ActualGamma;
                if (!double.IsNaN(putPositionGamma) && !double.IsInfinity(putPositionGamma))
                {
                    var putPositionGammaPct = putPositionGamma * 100d / targetAtmStrike;
                    putPositionGammaText = string.Concat(
                        CtlGammaScalpingView.ViewHelpers.GetString(7, 8, null, 979671682),
                        putPositionGammaPct.ToString(CtlGammaScalpingView.ViewHelpers.GetString(0, 10, null, 979671736), CultureInfo.InvariantCulture));
                }
                if (!double.IsNaN(putActualGamma) && !double.IsInfinity(putActualGamma))
                {
                    var putActualGammaPct = putActualGamma * 100d / targetAtmStrike;
                    putActualGammaText = string.Concat(
                        CtlGammaScalpingView.ViewHelpers.GetString(3, 9, null, 979671719),
                        putActualGammaPct.ToString(CtlGammaScalpingView.ViewHelpers.GetString(5, 14, null, 979671741), CultureInfo.InvariantCulture));
                }
            }

            // A missing strategy gives 0.0, which shows the default colour.
            var netDelta = Strategy?.GammaScalping?.NetDelta ?? 0.0;
            viewState.DeltaLabel.Text = netDelta.ToString(CtlGammaScalpingView.ViewHelpers.GetString(2, 1, null, 979671692), CultureInfo.InvariantCulture);
            // Math.Sign throws on NaN, so a NaN NetDelta is treated as zero and shows the default
            // colour.
            switch (double.IsNaN(netDelta) ? 0 : Math.Sign(netDelta))
            {
                case -1:
                    viewState.DeltaLabel.ForeColor = viewState.NegativeColor;
                    break;
                case 0:
                    viewState.DeltaLabel.ForeColor = defaultColor;
                    break;
                case 1:
                    viewState.DeltaLabel.ForeColor = viewState.PositiveColor;
                    break;
            }

            // LastLevelCrossed becomes a zero-based row index; for example, 3 selects row 2. A
            // missing leg or a value of 0 gives -1, which matches no row, so nothing in that
            // column is highlighted.
            var callLevelIndex = (Strategy?.GammaScalping?.Call?.LastLevelCrossed ?? 0) - 1;
            var putLevelIndex = (Strategy?.GammaScalping?.Put?.LastLevelCrossed ?? 0) - 1;

            // Restyling is skipped when neither crossed level has changed since the last redraw.
            var shouldUpdateRows =
                callLevelIndex != viewState.LastCallLevelIndex
                || putLevelIndex != viewState.LastPutLevelIndex;

            if (shouldUpdateRows)
            {
                foreach (var element in viewState.LevelsGrid.PrimaryGrid.Rows)
                {
                    // Elements that are not GridRow instances are skipped.
                    var gridRow = element as GridRow;
                    if (gridRow == null) continue;
                    foreach (GridCell gridCell in gridRow.Cells)
                    {
                        // Columns without a GenericColumnTag are skipped, and only the Call and
                        // Put columns are recoloured. Every other row gets NoColor, which clears
                        // the earlier highlight.
                        var gridCellTag = gridCell.GridColumn?.Tag as GenericColumnTag;
                        if (gridCellTag == null) continue;
                        var columnType = (GridColumnId)gridCellTag.columnID;
                        if (columnType == GridColumnId.Call)
                            gridCell.CellStyles.Default.Background.Color1 = gridRow.Index == callLevelIndex ? textColor : viewState.NoColor;
                        else if (columnType == GridColumnId.Put)
                            gridCell.CellStyles.Default.Background.Color1 = gridRow.Index == putLevelIndex ? viewState.PutLevelColor : viewState.NoColor;
                    }
                }

                // Storing the indices lets the next redraw skip the row loop when the levels have
                // not moved.
                viewState.LastCallLevelIndex = callLevelIndex;
                viewState.LastPutLevelIndex = putLevelIndex;
            }

            // The grid is invalidated and refreshed on every redraw, whether or not any rows were
            // restyled.
            viewState.LevelsGrid.PrimaryGrid.InvalidateStyle();
            viewState.LevelsGrid.PrimaryGrid.InvalidateRender();
            viewState.LevelsGrid.Refresh();

            // Each of these four labels receives an empty string when its leg is missing, the
            // strike is unusable or the gamma is not finite.
            vegaLabel.Text = callPositionGammaText;
            hedgeLabel.Text = callActualGammaText;
            alertSoundLabel.Text = putPositionGammaText;
            viewState.PutActualGammaLabel.Text = putActualGammaText;

            // The summary label is visible only while the strategy reports a non-empty error
            // message.
            summaryLabel.Text = Strategy?.GammaScalping?.LastErrorMessage ?? string.Empty;
            summaryLabel.Visible = !string.IsNullOrEmpty(summaryLabel.Text);
        }
    }
}
