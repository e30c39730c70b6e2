using System;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    /// <summary>
    /// Members 009's chart control (miraFen.ctlChart) and its dialogs call, modelled on their siblings here.
    /// </summary>
    public partial class StockChartControl
    {
        // the decimals the price scale shows (held as LineThickness, which the panels read as their default decimals)
        public int ScalePrecision { get => LineThickness; set => LineThickness = value; }

        // the object being drawn or edited (held as SelectedKey)
        public string ActiveObjectName => SelectedKey;

        /// <summary>The name of the index-th series, counted over the visible panels as SeriesCount counts them; null past the last.</summary>
        public string GetSeriesNameAt(int index)
        {
            try
            {
                int i = 0;
                foreach (ChartObjectStore store in seriesList)
                {
                    if (!store.IsCrosshairVisible)
                        continue;

                    foreach (var pair in store.Indicators2)
                    {
                        if (i++ == index)
                            return pair.Value.Name;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        /// <summary>Same rule as SetSeriesWeight: only ChartIndicator2 series take a colour; no match is ignored.</summary>
        public void SetSeriesColor(string name, D2DColor color)
        {
            try
            {
                ChartIndicator2 series = FindSeries2(name);
                if (series != null)
                {
                    series.SetPrimaryColor(color);

                    needsRedraw = true;
                    VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0194', '\u01A1');
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>Arms the drawing of a line study of the given kind under the given key, as AddUserTrendLine does for a trend line.</summary>
        public void DrawLineStudy(ObjectType type, string key)
        {
            try
            {
                isDragging = true;
                cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_PENCIL);
                chartState.ႥႠ = type;
                chartState.ႥႤ = key;
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
        }

        /// <summary>The object count of the kind (the chart control keeps it when a drawing starts, to see when one is added).</summary>
        public int UncheckShownObject(ObjectType type)
        {
            return GetObjectCount(type);
        }

        public PriceStyleParameters GetPriceStyleParam(PriceStyleEnum style)
        {
            return priceStyleParameters.TryGetValue(style, out var parameters) ? parameters : null;
        }

        public void SetPriceStyleParam(PriceStyleEnum style, PriceStyleParameters parameters, bool refresh)
        {
            try
            {
                priceStyleParameters[style] = parameters;

                needsRedraw = true;
                if (refresh && !chartState.SuspendRefresh)
                    RefreshSeries(true);

                Invalidate();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public VolumeOverlayParameters GetVolumeOverlayParameters(VolumeOverlay overlay)
        {
            return VolumeOverlaySettings.TryGetValue(overlay, out var parameters) ? parameters : null;
        }

        public void SetVolumeOverlayParameters(VolumeOverlay overlay, VolumeOverlayParameters parameters)
        {
            try
            {
                VolumeOverlaySettings[overlay] = parameters;

                // As the VolumeOverlay setter: while refresh is suspended the parameters are only stored.
                if (!chartState.SuspendRefresh)
                    RefreshSeries(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>The price at a y pixel, read on the visible panel that holds the pixel (as a click places a symbol); NaN outside every panel.</summary>
        public double GetYValueByPixel(int pixel)
        {
            try
            {
                foreach (ChartObjectStore item in seriesList)
                {
                    if (item.IsCrosshairVisible && pixel > item.LowerBound && pixel < item.Height)
                        return item.YToPrice(pixel);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return double.NaN;
        }

        // The record (1-based) of a drawing's first and second point; 0 for an unknown key (the chart control subtracts 1).
        public int GetObjectIndex1(string key) => GetObjectRecord(key, false);

        public int GetObjectIndex2(string key) => GetObjectRecord(key, true);

        private int GetObjectRecord(string key, bool second)
        {
            try
            {
                foreach (ChartObjectStore item in seriesList)
                {
                    double x = second ? item.GetObjectXAlt(key) : item.GetObjectX(key);
                    if (!double.IsNaN(x))
                        return (int)Math.Round(x) + 1;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return 0;
        }
    }
}
