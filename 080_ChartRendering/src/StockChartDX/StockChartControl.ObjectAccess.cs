/*
 * Manages horizontal scrolling, the selected and last key, the locked flag, per-panel vertical
 * bounds and per-object color, text, selectable flag and line width. Setters compare or write
 * shared state (chartState, Title, isLocked and the panel stores in seriesList), set needsRedraw
 * and request a repaint. Each method catches exceptions and passes them to HandleException, so the
 * getters fall back to -1, Transparent, false or an empty string. Object lookups scan seriesList
 * in order and act on the first panel store that holds the key, and panel edges are kept joined by
 * moving the neighbour's matching edge.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using unvell.D2DLib.WinForm;
using unvell.D2DLib;
using Charting;


namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        #region auto scroll or x-axis scrolling

        /// <summary>
        /// Gets pixels per item by dividing the plot width, less rightPadding and chartHeight, by
        /// the items between baseIndex and GetVisibleCount(). It then works out how many items fit
        /// in chartHeight and places LastIndex so the window ends near lastIndex, capped at the
        /// series count. Example: plotWidth 800, rightPadding 50, chartHeight 150, visible count
        /// 120 and baseIndex 20 give scale 600 / 100 = 6.
        /// </summary>
        private void UpdateScale(int lastIndex)
        {
            try
            {
                // If GetVisibleCount() equals baseIndex, this double division yields an infinite
                // or NaN scale, which is why scale is tested before CandleWidth is derived from
                // it.
                double scale = (plotWidth - rightPadding - chartHeight) / (double)(GetVisibleCount() - baseIndex);
                // Items that fit in chartHeight at this scale; in the example, 150 / 6 = 25.
                int visible = (int)PriceStyleEnumExtensions.FloorValue(chartHeight / scale, 557, 540);
                int count = CountSeriesItems();
                // Start of a window that would end exactly at the requested index.
                int first = lastIndex - visible;
                // offset is derived from the visible count and the items left after first (count -
                // first), and LastIndex then lands offset items past first.
                int offset = DepthLevel.ClampValue(visible, count - first, 377, 345);
                offset = ChartPageState.ComputeAbsoluteDelta(offset, 968, 920);
                LastIndex = first + offset;

                // If the window would run past the data, LastIndex is pinned to the item count and
                // offset is reset, so baseIndex becomes 0.
                if (LastIndex > count)
                {
                    LastIndex = count;
                    offset = 0;
                }

                // RefreshChartItems runs before baseIndex is updated, so it sees the new LastIndex
                // together with the previous baseIndex.
                RefreshChartItems();
                baseIndex = offset;

                // CandleWidth is chartHeight minus scale times the new baseIndex, rounded; with
                // baseIndex 0 in the example it is 150. It is only updated when scale passes both
                // checks.
                if (!OnExceptionEventArgs.IsInfiniteValue(scale, 148, '\u00DF') && !VolumeOverlayParameters.IsInvalidValue(scale, 115, 44))
                    CandleWidth = (int)Math.Round(chartHeight - scale * baseIndex);

                base.Invalidate();
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed, so LastIndex may already be changed while baseIndex or
                // CandleWidth are not.
                HandleException(ex);
            }
        }

        #endregion

        #region selected highlightng & unhighlighting

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string GetSelectedKey()
        {
            return chartState.SelectedKey;
        }

        /// <summary>
        /// key may carry two lines, "selected key\ntitle", so one call can update both the
        /// selection and Title.
        /// </summary>
        private void SetSelectedKey(string key)
        {
            try
            {
                // In this branch both the selected key and Title take key unchanged. Each change
                // requests its own invalidation, and the method returns before any splitting.
                if (RenkoParameters.IsEmptyString(key, 203, 140))
                {
                    if (EllipseTool.IsDifferent(chartState.SelectedKey, key, 982, 941))
                    {
                        chartState.SelectedKey = key;
                        needsRedraw = true;
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0087', '\u00B2');
                    }

                    if (EllipseTool.IsDifferent(Title, key, 811, 848))
                    {
                        Title = key;
                        needsRedraw = true;
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0104', '\u0131');
                    }
                    return;
                }

                // Splits on newline only. The first line becomes the selected key, the second
                // becomes Title, and any later lines are ignored; "K1\nFirst" selects K1 with
                // title First.
                string[] lines = OnFlatOpenPositionArgs.SplitText(key, new char[] { '\n' }, StringSplitOptions.None, 372, 351);

                if (lines != null && lines.Length > 1)
                {
                    string title = lines[1];
                    key = lines[0];

                    if (EllipseTool.IsDifferent(chartState.SelectedKey, key, 609, 538))
                    {
                        chartState.SelectedKey = key;
                        needsRedraw = true;
                    }

                    if (EllipseTool.IsDifferent(Title, title, 405, 494))
                    {
                        Title = title;
                        needsRedraw = true;
                    }

                    // needsRedraw is a field, so a flag still set by an earlier change also
                    // triggers this repaint.
                    if (needsRedraw)
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0368', '\u035D');
                }
                else if (chartState.SelectedKey != key)
                {
                    chartState.SelectedKey = key;
                    needsRedraw = true;
                    base.Invalidate();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The last key and Title share storage, so a two-line key passed to SetSelectedKey also
        /// changes what this returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string GetLastKey()
        {
            return Title;
        }

        private void SetLastKey(string key)
        {
            try
            {
                if (EllipseTool.IsDifferent(Title, key, 14, 117))
                {
                    Title = key;
                    needsRedraw = true;
                    VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0094', '\u00A1');
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private bool IsLocked()
        {
            return isLocked;
        }

        /// <summary>
        /// Series are rebuilt immediately unless chartState is suspended. A redraw is requested
        /// even when the value does not change.
        /// </summary>
        private void SetLocked(bool locked)
        {
            try
            {
                isLocked = locked;

                if (!chartState.IsSuspended)
                    RefreshSeries(true);

                needsRedraw = true;
                VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u00A5', '\u0090');
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        #endregion

        #region Rect, Y scale, X scale

        /// <summary>
        /// Only a series found as ChartIndicator2 takes the width; an unknown name or any other
        /// type is ignored without a repaint.
        /// </summary>
        public void SetSeriesWeight(string name, int weight)
        {
            try
            {
                object dro = FindSeries2(name);
                if (dro is ChartIndicator2)
                {
                    ((ChartIndicator2)dro).SetLineWidth(weight);

                    needsRedraw = true;
                    VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0194', '\u01A1');
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Returns the panel's LowerBound rounded to int. It returns -1 for an out-of-range index,
        /// for a panel whose IsCrosshairVisible is false, or after an exception.
        /// </summary>
        public int GetPanelY1(int panelIndex)
        {
            int Panel_y1 = -1;
            try
            {
                if (panelIndex > -1 && panelIndex < seriesList.Count)
                {
                    bool isVisible = seriesList[panelIndex].IsCrosshairVisible;

                    if (isVisible)
                        Panel_y1 = (int)OhlcSeriesPainter.RoundValue(seriesList[panelIndex].LowerBound, 'C', 20);
                }

            }
            catch (Exception ex)
            {
                HandleException(ex);
                Panel_y1 = -1;
            }

            return Panel_y1;
        }

        /// <summary>
        /// Writes the panel's LowerBound and the previous panel's Height to the same y1, so
        /// adjacent panels stay joined. Panel 0 has no predecessor to adjust.
        /// </summary>
        public void SetPanelY1(int panelIndex, int y1)
        {
            try
            {
                if (panelIndex > -1 && panelIndex < seriesList.Count)
                {
                    object p = seriesList[panelIndex];
                    // An element that is not a ChartObjectStore leaves the method early, skipping
                    // the refresh below.
                    if (!(p is ChartObjectStore)) { return; }

                    if (((ChartObjectStore)p).IsCrosshairVisible)
                    {
                        ((ChartObjectStore)p).LowerBound = y1;

                        if (panelIndex > 0)
                        { seriesList[panelIndex - 1].Height = y1; }
                    }
                }

                // Refresh and repaint run even when the index is out of range or the panel is
                // hidden.
                CandlesVolumeParameters.RefreshControl<Control>(this, 819, 774);
                needsRedraw = true;
                VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u028A', '\u02BF');
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public int GetPanelY2(int panelIndex)
        {
            int Panel_y2 = -1;
            try
            {
                if (panelIndex > -1 && panelIndex < seriesList.Count)
                {
                    if (seriesList[panelIndex].IsCrosshairVisible)
                        Panel_y2 = (int)OhlcSeriesPainter.RoundValue(seriesList[panelIndex].Height, '\u01E5', 434);
                }

            }
            catch (Exception ex)
            {
                HandleException(ex);
                Panel_y2 = -1;
            }

            return Panel_y2;
        }

        /// <summary>
        /// Mirror of SetPanelY1: Height is this panel's lower edge, and the next panel's LowerBound
        /// follows it; the last panel has no successor.
        /// </summary>
        public void SetPanelY2(int panelIndex, int y2)
        {
            try
            {
                if (panelIndex > -1 && panelIndex < seriesList.Count)
                {
                    ChartObjectStore p = seriesList[panelIndex];

                    if (p.IsCrosshairVisible)
                    {
                        p.Height = y2;

                        if (panelIndex < seriesList.Count - 1)
                            seriesList[panelIndex + 1].LowerBound = y2;
                    }
                }

                CandlesVolumeParameters.RefreshControl<Control>(this, 202, 255);
                needsRedraw = true;
                VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0251', '\u0264');
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The first store holding key supplies the color; Transparent is returned when none holds
        /// it or after an error.
        /// </summary>
        public D2DColor GetObjectColor(string key)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.ContainsObject(key))
                        return po.GetColor(key);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return D2DColor.Transparent;
        }

        /// <summary>
        /// TrySetColor both finds and writes the object, so the loop stops at the first store that
        /// accepts it. If no store accepts it, no repaint happens.
        /// </summary>
        public void SetObjectColor(string key, D2DColor color)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.TrySetColor(key, color))
                    {
                        InvalidateIfSet();
                        needsRedraw = true;
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0250', '\u0265');
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// A false result cannot tell a missing key, a cleared flag and a caught exception apart.
        /// </summary>
        public bool GetObjectSelectable(string key)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.ContainsObject(key))
                        return po.GetFlag(key);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns an empty string when no store holds key.
        /// </summary>
        public string GetObjectText(string key)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.ContainsObject(key))
                        return po.GetText(key);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Unlike SetObjectColor, this leaves needsRedraw untouched; only InvalidateIfSet and the
        /// invalidation request follow a successful write.
        /// </summary>
        public void SetObjectText(string key, string text)
        {
            try
            {
                foreach (ChartObjectStore po in seriesList)
                {
                    if (po.SetText(key, text))
                    {
                        InvalidateIfSet();
                        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u008E', '\u00BB');
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        #endregion
    }
}
