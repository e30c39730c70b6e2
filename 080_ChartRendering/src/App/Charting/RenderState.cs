/*
 * Groups chart drawing state: references to style, layout and marker objects, plus nested holders
 * for stroke settings, open-position drawing data and inline parameter editor state.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using unvell.D2DLib;

#pragma warning disable 1591


namespace App.Charting
{
  internal sealed class RenderState
  {
    public ChartObjectBase Styles;

    public ChartElement Layout;

    public MarkerElement Palette;

    internal sealed class StrokeSettings
    {
      internal D2DColor BackgroundColor = new D2DColor();

      internal D2DDashStyle DashStyle = D2DDashStyle.Solid;

      internal D2DColor TextColor = new D2DColor();

      internal D2DColor ParametersColor = new D2DColor();
    }

    /// <summary>
    /// Auto layout lets the runtime order the fields freely, so this struct cannot be marshaled to
    /// native code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct PositionDrawInfo
    {
      internal CandleCursorHandler ChartObj;

      internal D2DRect Rect;

      internal OpenPosition Pos;

      internal D2DDashStyle Style;

      internal bool Sel;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct EditorState
    {
      internal int Index;

      internal bool CouldNotRecalc;

      internal bool IsPlot;

      internal int ParameterIndex;

      internal TextBox TbControl;
    }
  }
}
