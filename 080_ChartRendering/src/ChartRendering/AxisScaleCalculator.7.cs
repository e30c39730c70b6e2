using System;
using unvell.D2DLib;
using StockChartDX;

namespace ChartRendering
{
  internal sealed partial class AxisScaleCalculator : IDisposable
  {
    ///<summary>
    ///Променя цвета на линия, region, annotation и др.</summary>
    ///<param name="name">Името на обекта на управление.</param>
    ///<param name="value">Цвят.</param>
    ///<returns>True, ако всичко е окей.</returns>
    public bool SetObjectColor(string name, D2DColor value)
    {
      LabelObject label;
      LineObject lineObject;
      ChartObject chartObject1;
      // Keys are looked up lowercased, so a lookup only succeeds if they were stored that way. A
      // null name throws here. Markers are checked before Overlays and Indicators, so if the same
      // name is in more than one, only the first is changed.
      name = name.ToLower();
      if (Markers.TryGetValue(name, out label))
        label.Color = value;
      else if (Overlays.TryGetValue(name, out lineObject))
        lineObject.SetColor(value);
      else if (Indicators.TryGetValue(name, out chartObject1))
        chartObject1.Color = value;
      else
        return false;
      return true;
    }

    ///<summary>
    ///Връща стила на линията на обекта</summary>
    ///<param name="name">Име на обекта</param>
    ///<returns></returns>
    public LineStyle GetLineStyle(string name)
    {
      ChartObject chartLine;
      name = name.ToLower();
      if (Indicators.TryGetValue(name, out chartLine))
        return chartLine.lineStyle;
      // Unknown names and non-indicator objects both give Solid, so the result cannot tell them
      // apart.
      return LineStyle.Solid;
    }

    ///<summary>
    ///Променя стила на линията на обекта на графиката</summary>
    ///<param name="name">Името на обекта.</param>
    ///<param name="value">Стил на линията.</param>
    ///<returns>True, ако всичко е окей. False, не е намерен обекта</returns>
    public bool SetLineStyle(string name, LineStyle value)
    {
      ChartObject chartLine;
      name = name.ToLower();
      if (Indicators.TryGetValue(name, out chartLine))
      {
        chartLine.lineStyle = value;
        return true;
      }
      else if (Markers.ContainsKey(name))
      {
        return true;
      }
      else if (Overlays.ContainsKey(name))
      {
        return true;
      }
      return false;
    }

    ///<summary>
    ///Връща дебелината на линия, region, annotation и др.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<returns>Дебелина ако обекта е намерен или 0 ако не е</returns>
    public int GetLineWidth(string name)
    {
      ChartObject chartLine;
      name = name.ToLower();
      int width;
      if (Indicators.TryGetValue(name, out chartLine))
        width = chartLine.LineWidth;
      else
        width = 0;
      return width;
    }

    ///<summary>
    ///Променя дебелината на линия, region, annotation и др.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<param name="value">Дебелина.</param>
    ///<returns>True, ако всичко е окей. False, не е намерен обекта</returns>
    public bool SetLineWidth(string name, int value)
    {
      ChartObject chartLine;
      name = name.ToLower();
      if (Indicators.TryGetValue(name, out chartLine))
      {
        chartLine.LineWidth = value;
        return true;
      }
      else if (Markers.ContainsKey(name))
      {
        return true;
      }
      else if (Overlays.ContainsKey(name))
      {
        return true;
      }
      return false;
    }

    ///<summary>
    ///Връща ZOrder на линия, region, annotation и др.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<returns>ZOrder.</returns>
    public ZOrder GetZOrder(string name)
    {
      LabelObject label;
      ChartObject chartLine;
      LineObject lineObject;
      name = name.ToLower();
      if (Markers.TryGetValue(name, out label))
        return label.ZOrder;
      else if (Indicators.TryGetValue(name, out chartLine))
        return chartLine.ZOrder;
      else if (Overlays.TryGetValue(name, out lineObject))
        return lineObject.ZOrder;
      // zOrderBack is also the result for a missing name.
      return ZOrder.zOrderBack;
    }

    ///<summary>
    ///Променя ZOrder на линия, region, annotation и др.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<param name="value">ZOrder.</param>
    ///<returns>True, ако всичко е окей.</returns>
    public bool SetZOrder(string name, ZOrder value)
    {
      LabelObject label;
      LineObject lineObject;
      ChartObject chartLine;
      name = name.ToLower();
      if (Markers.TryGetValue(name, out label))
      {
        label.ZOrder = value;
        return true;
      }
      else if (Overlays.TryGetValue(name, out lineObject))
      {
        lineObject.ZOrder = value;
        return true;
      }
      else if (Indicators.TryGetValue(name, out chartLine))
      {
        chartLine.ZOrder = value;
        return true;
      }
      return false;
    }

    ///<summary>
    ///Връща FillStyle на region.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<returns>FillStyle.</returns>
    public FillStyle GetFillStyle(string name)
    {
      ChartObject chartObject1;
      name = name.ToLower();
      if (Indicators.TryGetValue(name, out chartObject1))
        return chartObject1.FillStyle;
      // Missing names and non-indicator objects read as transparent.
      return FillStyle.fsTransparent;
    }
    ///<summary>
    ///Променя FillStyle на region.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<param name="value">FillStyle.</param>
    ///<returns>True, ако всичко е окей.</returns>
    public bool SetFillStyle(string name, FillStyle value)
    {
      ChartObject chartObject1;
      name = name.ToLower();
      if (Indicators.TryGetValue(name, out chartObject1))
      {
        chartObject1.FillStyle = value;
        return true;
      }
      else if (Markers.ContainsKey(name))
        return true;
      else if (Overlays.ContainsKey(name))
        return true;
      return false;
    }

    ///<summary>
    ///Изтрива първия намерен обект с това име от графиката.
    ///</summary>
    ///<param name="name">Името на обекта.</param>
    ///<returns>True, ако обектът е намерен и изтрит.</returns>
    public bool RemoveObject(string name)
    {
      foreach (var kv in Indicators)
      {
        // Matching is by the whole key, ignoring case, as the other methods lowercase the name.
        // The first matching key wins, searching Indicators, Overlays, Markers, then Panels.
        if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase))
        {
          ChartObject chartObject1 = kv.Value;
          // Alert lines are never passed to the chart for removal, but they are still dropped from
          // the dictionary and disposed below.
          if (chartObject1.ObjectKind != ObjectType.otAlertLine)
          {
            // Horizontal lines have their own removal call on the chart, and other indicator kinds
            // go through RemoveChartObject.
            if (chartObject1.ObjectKind == ObjectType.otHorizontalLine)
              Chart.RemoveHorizontalLine(chartObject1.Name);
            else
              Chart.RemoveChartObject(chartObject1.Name);
          }
          // The method returns right after this removal, so the enumeration never continues over
          // the changed dictionary.
          Indicators.TryRemove(kv.Key, out ChartObject dbv);
          // Disposal comes after the chart and dictionary no longer refer to the object.
          chartObject1.Dispose();
          return true;
        }
      }
      foreach (var kv in Overlays)
      {
        if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase))
        {
          LineObject lineObject = kv.Value;
          Chart.RemoveChartObject(lineObject.Name);
          Overlays.TryRemove(kv.Key, out LineObject dbv);
          lineObject.Dispose();
          return true;
        }
      }
      foreach (var kv in Markers)
      {
        if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase))
        {
          LabelObject label = kv.Value;
          Chart.RemoveChartObject(label.Name);
          Markers.TryRemove(kv.Key, out LabelObject dbv);
          label.Dispose();
          return true;
        }
      }
      foreach (var kv in Panels)
      {
        if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase))
        {
          // One specific panel key counts as found, but its items are kept. The method still
          // returns true.
          if (!string.Equals(kv.Key, "UNREADABLE", StringComparison.Ordinal))
            RemoveNamedItems(name);
          return true;
        }
      }
      return false;
    }
    ///<summary>
    ///Връща първата стойност на Y на обекта.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<returns>стойноста.</returns>
    public double GetFirstY(string name)
    {
      LabelObject label;
      LineObject lineObject;
      ChartObject chartLine;
      ShapeObject shape;
      name = name.ToLower();
      // Annotations are searched only by the Y getters. NaN means no object with this name was
      // found.
      if (Markers.TryGetValue(name, out label))
        return label.Position.Y;
      else if (Overlays.TryGetValue(name, out lineObject))
        return lineObject.FirstPoint.Y;
      else if (Indicators.TryGetValue(name, out chartLine))
        return chartLine.FirstPoint.Y;
      else if (Annotations.TryGetValue(name, out shape))
        return shape.FirstPoint.Y;
      return double.NaN;
    }

    ///<summary>
    ///Връща втората стойност на Y на обекта.</summary>
    ///<param name="name">Името на обекта.</param>
    ///<returns>стойноста.</returns>
    public double GetSecondY(string name)
    {
      LabelObject label;
      LineObject lineObject;
      ChartObject chartLine;
      ShapeObject shape;
      name = name.ToLower();
      if (Markers.TryGetValue(name, out label))
        return label.Position.Y;
      else if (Overlays.TryGetValue(name, out lineObject))
        return lineObject.SecondPoint.Y;
      else if (Indicators.TryGetValue(name, out chartLine))
        return chartLine.SecondPoint.Y;
      else if (Annotations.TryGetValue(name, out shape))
        return shape.SecondPoint.Y;
      return double.NaN;
    }
  }
}
