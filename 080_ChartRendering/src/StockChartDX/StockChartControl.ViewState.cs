/*
 * Getter and setter pairs for the chart control's view settings, plus counting and lookup helpers
 * over the panel list. Each setter writes a field or a chartState member. Unless
 * chartState.SuspendRefresh is set, it then calls RefreshSeries(true), and most setters also set
 * needsRedraw or call InvalidateControl. Every method catches its exceptions and passes them to
 * HandleException, and value-returning methods then fall back to a default. The counting helpers
 * include only panels whose IsCrosshairVisible is true.
 */
using Charting;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
  public partial class StockChartControl : D2DControl
  {
    #region Methods

    /// <summary>
    ///   Sets the first visible element index when it lies inside the loaded range.
    /// </summary>
    private void SetLastIndex(int value)
    {
      try
      {
        // A LastIndex of 0 is read as unset and becomes count - 1 before the bounds check, so with
        // 100 items LastIndex becomes 99 and values 1 to 98 are accepted.
        int count = this.CountSeriesItems();
        if (this.LastIndex == 0)
          this.LastIndex = count - 1;
        // Zero is rejected along with negatives, so this method can never make index 0 the first
        // visible one, and the new value must stay strictly below LastIndex.
        if (value >= count || value <= 0 || value >= this.LastIndex)
          return;
        this.FirstVisibleIndex = value;
        // Chart items are refreshed even when SuspendRefresh is set; only the series refresh is
        // held back.
        this.RefreshChartItems();
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        // The redraw flag is set whether or not the series were refreshed.
        this.needsRedraw = true;
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    /// <summary>
    ///   Gets the last visible element index.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private int GetSelectionStart()
    {
      return this.LastIndex;
    }

    /// <summary>
    ///   Sets the last visible element index when it lies inside the loaded range.
    /// </summary>
    private void SetSelectionStart(int value)
    {
      try
      {
        // Unlike SetLastIndex, this does not initialise LastIndex, and the value must lie strictly
        // above FirstVisibleIndex: with 100 items and FirstVisibleIndex 10, only 11 to 99 are
        // taken.
        if (value >= this.CountSeriesItems() || value <= 0 || value <= this.FirstVisibleIndex)
          return;
        this.LastIndex = value;
        this.RefreshChartItems();
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        this.needsRedraw = true;
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    /// <summary>
    ///   Counts the indicators of all visible panels.
    /// </summary>
    private int CountSeriesItems2()
    {
      try
      {
        int count = 0;
        foreach (ChartObjectStore store in this.seriesList)
        {
          // Hidden panels contribute nothing, even if they hold indicators.
          if (store.IsCrosshairVisible)
            count += store.Indicators2.Count;
        }
        return count;
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
        // A failure returns -1, which callers can tell apart from an empty count;
        // CountVisibleSeries2 returns 0 instead.
        return -1;
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private int GetCursorX()
    {
      return this.chartHeight;
    }

    private void SetCursorX(int value)
    {
      try
      {
        // The same value goes to chartHeight and CandleWidth, and GetCursorX reads it back from
        // chartHeight.
        this.chartHeight = value;
        this.CandleWidth = value;
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        // This setter invalidates the control but does not set needsRedraw.
        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u0013', '&');
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private bool IsDragging2()
    {
      return this.ShowVolume;
    }

    private void SetDragging(bool value)
    {
      try
      {
        // The volume flag is written and refreshed even when it already holds this value.
        this.ShowVolume = value;
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        this.needsRedraw = true;
        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, 'ʶ', 'ʃ');
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private double GetZoomFactor()
    {
      return this.MinPriceStep;
    }

    private void SetZoomFactor(double value)
    {
      try
      {
        // MinPriceStep is taken without any range check, unlike the zoom factor.
        this.MinPriceStep = value;
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        this.needsRedraw = true;
        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, 'ɱ', 'Ʉ');
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private int GetVisibleStart()
    {
      return this.ZoomFactor;
    }

    /// <summary>
    ///   Sets the zoom factor; only values from 1 to 49 are taken.
    /// </summary>
    private void SetVisibleStart(int value)
    {
      try
      {
        // Values outside 1 to 49 are silently ignored, so 0 or 50 leaves the zoom unchanged and
        // triggers no refresh.
        if (value <= 0 || value >= 50)
          return;
        this.ZoomFactor = value;
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u00A0', '\u0095');
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    /// <summary>
    ///   Counts the visible panels.
    /// </summary>
    private int CountVisibleSeries2()
    {
      try
      {
        int count = 0;
        foreach (ChartObjectStore store in this.seriesList)
        {
          // Each panel whose crosshair is visible counts as one, whatever it contains.
          if (store.IsCrosshairVisible)
            count++;
        }
        return count;
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
        return 0;
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private bool IsHighlighted()
    {
      return this.chartState.Highlighted;
    }

    private void SetHighlighted(bool value)
    {
      try
      {
        // Returning early when nothing changes avoids a series refresh and an invalidation that
        // would redraw an unchanged chart.
        if (this.chartState.Highlighted == value)
          return;
        this.chartState.Highlighted = value;
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '˙', 'ˬ');
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    internal bool HasRenderer()
    {
      // Any nonzero flag value counts as having a renderer.
      return this.renderer.flags != 0;
    }

    /// <summary>
    ///   Gets the key of the first changed, hidden, edited or selected chart object.
    /// </summary>
    private string BuildSeriesKey()
    {
      try
      {
        // The search goes panel by panel and stops at the first match. Within a panel, changed
        // annotations win over hidden lines, then over objects being edited, then over selected
        // indicators.
        foreach (ChartObjectStore store in this.seriesList)
        {
          foreach (KeyValuePair<string, DrawingObjectBase> pair in store.Annotations)
          {
            if (pair.Value.HasChanged)
              return pair.Key;
          }
          foreach (KeyValuePair<string, DrawingTool> pair in store.Lines)
          {
            if (pair.Value.Hidden)
              return pair.Key;
          }
          foreach (KeyValuePair<string, EmbeddedAssemblyLoader> pair in store.Annotations2)
          {
            if (pair.Value.IsEditing)
              return pair.Key;
          }
          foreach (KeyValuePair<string, ChartIndicator2> pair in store.Indicators2)
          {
            if (pair.Value.Selected)
              return pair.Key;
          }
        }
        // An empty string means nothing matched, and it is also returned on failure, so callers
        // cannot tell the two apart.
        return string.Empty;
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
        return string.Empty;
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private int GetPanelIndex()
    {
      return this.chartState.PanelIndex;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private D2DColor GetBackgroundColor2()
    {
      return this.chartState.BackgroundColor;
    }

    private void SetBackgroundColor2(D2DColor value)
    {
      try
      {
        this.chartState.BackgroundColor = value;
        if (!this.chartState.SuspendRefresh)
          this.RefreshSeries(true);
        this.needsRedraw = true;
        VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, 'Ż', 'Ŏ');
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private bool IsGridVisible()
    {
      return this.chartState.GridVisible;
    }

    private void SetGridVisible(bool value)
    {
      try
      {
        this.chartState.GridVisible = value;
        // Grid visibility uses Update instead of RefreshSeries and sets no redraw flag.
        if (!this.chartState.SuspendRefresh)
          this.Update();
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
      }
    }

    /// <summary>
    ///   Gets the element index under the cursor position.
    /// </summary>
    private int CountSelectedItems()
    {
      try
      {
        // The step is the pixel width per element: the plot width less the right padding and
        // chartHeight, spread over the visible elements after baseIndex. For example, (800 - 50 -
        // 150) / (70 - 10) gives 10 pixels.
        double step = (double) (this.plotWidth - this.rightPadding - this.chartHeight) / (double) (this.GetVisibleCount() - this.baseIndex);
        // chartHeight, the position that GetCursorX returns, divided by the step gives the number
        // of elements from the left. With the numbers above, 150 / 10 gives 15, which FloorValue
        // turns into a whole number.
        int offset = (int) PriceStyleEnumExtensions.FloorValue(this.chartHeight / step, 923, 938);
        // The offset is taken from LastIndex after removing baseIndex, so with LastIndex 99 the
        // result is 99 + 15 - 10 = 104.
        return this.LastIndex + offset - this.baseIndex;
      }
      catch (Exception ex)
      {
        this.HandleException(ex);
        return 0;
      }
    }

    #endregion Methods
  }
}
