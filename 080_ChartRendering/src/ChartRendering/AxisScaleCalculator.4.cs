/*
 * Passes a pointer position to the chart's panels, overlays, indicators, markers and annotations.
 * DrawLayers gives the point to every non-null item in each collection without stopping early.
 * HandleKeyDown walks the same collections in a fixed order (hit tester, annotations, indicators,
 * overlays, markers, panels) and stops at the first one that claims the input.
 */
#nullable disable
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
  internal sealed partial class AxisScaleCalculator : IDisposable
  {
    public void DrawLayers(D2DPoint point)
    {
      foreach (var keyValuePair in this.Panels)
      {
        var panel = keyValuePair.Value;
        if (panel == null)
          continue;
        // Several panels can match, and Chart.ႠႷႣ is then called once for each of them in
        // enumeration order.
        if (panel.CanMove(point))
          this.Chart?.ႠႷႣ(panel.Kind, panel.GetLabel());
      }
      foreach (var keyValuePair in this.Overlays)
      {
        var overlay = keyValuePair.Value;
        overlay?.ႤႣ(point);
      }
      foreach (var keyValuePair in this.Indicators)
      {
        var indicator = keyValuePair.Value;
        indicator?.Ⴓ(point);
      }
      foreach (var keyValuePair in this.Markers)
      {
        var marker = keyValuePair.Value;
        marker?.ႳႠ(point);
      }
      foreach (var keyValuePair in this.Annotations)
      {
        var annotation = keyValuePair.Value;
        annotation?.Ⴓ(point);
      }
    }

    /// <summary>
    /// If there is no Chart, nothing happens; "used" is passed only to the hit tester, and later
    /// steps use only middleMouse.
    /// </summary>
    public void HandleKeyDown(Keys used, D2DPoint middleMouse)
    {
      if (this.Chart == null)
        return;
      ChartPanel hitTester = this.HitTester;
      // If the hit tester returns true, the input is consumed before ColorState.Ⴅ is reset.
      if (hitTester != null && hitTester.HandleKeyDown(used, middleMouse))
        return;
      this.ColorState.Ⴅ = false;
      string key = string.Empty;
      double num = 0.0;
      foreach (var keyValuePair in this.Annotations)
      {
        var annotation = keyValuePair.Value;
        if (annotation == null)
          continue;
        annotation.ႤႤ(middleMouse);
        // The bx and cg.Y values are recorded and di is cleared, but scanning goes on, so a later
        // match overwrites key and num.
        if (annotation.di)
        {
          key = annotation.bx;
          num = annotation.cg.Y;
          annotation.di = false;
          continue;
        }
        // A ႰႰ hit returns at once through Chart.ႠႰႷ and ignores any key recorded earlier.
        if (annotation.ႰႰ(middleMouse))
        {
          key = annotation.bx;
          this.Chart.ႠႰႷ((string) key);
          return;
        }
      }
      // Only a key that ValueHelpers.IsEmptyValue does not count as empty reaches Chart.ႠႰႰ; that
      // call skips every pass below it.
      if (!ValueHelpers.IsEmptyValue<string>((string) key, 930, 969))
      {
        this.Chart.ႠႰႰ((string) key, num);
        return;
      }
      // If Chart.ႠႼႭ returns true, handling stops before the item passes.
      if (this.Chart.ႠႼႭ())
        return;
      // Each pass below calls every non-null item and stops at the first one whose flag (cj, cy,
      // eb or IsFilled) is true afterward, so earlier collections take precedence.
      foreach (var keyValuePair in this.Indicators)
      {
        var indicator = keyValuePair.Value;
        if (indicator == null)
          continue;
        indicator.ႤႤ(middleMouse);
        if (indicator.cj)
          return;
      }
      foreach (var keyValuePair in this.Overlays)
      {
        var overlay = keyValuePair.Value;
        if (overlay == null)
          continue;
        overlay.ႤႳ(middleMouse);
        if (overlay.cy)
          return;
      }
      foreach (var keyValuePair in this.Markers)
      {
        var marker = keyValuePair.Value;
        if (marker == null)
          continue;
        marker.ႠႰ(middleMouse);
        if (marker.eb)
          return;
      }
      foreach (var keyValuePair in this.Panels)
      {
        var panel = keyValuePair.Value;
        if (panel == null)
          continue;
        panel.OnMouseDown(middleMouse);
        if (panel.IsFilled)
          return;
      }
    }
  }
}
