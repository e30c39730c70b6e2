/*
 * Draws a vertical marker line on a chart pane that the user can select, drag sideways and
 * release, with a rotated date label and, while selected, a column of selection points. A mouse
 * press within 8 pixels of the line selects it and sets the Body drag target. Mouse moves then
 * shift both endpoints to the cursor x and snap the stored X value. Mouse release reports the
 * move, rebuilds the date text and clears the drag state. _isTrend, _dragTarget and Selected
 * together decide whether a move takes effect, and every draw recomputes the line's geometry from
 * the pane.
 */
namespace ChartRendering
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Runtime.CompilerServices;
  using unvell.D2DLib;
  using DevComponents.DotNetBar;
  using DevComponents;
  using StockChartDX;

  /// <summary>
  /// Класс для рубежей типа вертикальная линия.
  /// </summary>
  internal sealed class VerticalLineDrawing : DrawingObject3
  {
    #region Private And Protected Fields

    /// <summary>
    /// Дата в формате string.
    /// </summary>
    private string _DateStr = null;
    /// <summary>
    /// Set true only by a press that hits the line; _MouseMove acts only while it is true, and
    /// _MouseUp reports the move and clears it.
    /// </summary>
    private bool _isTrend = false;
    /// <summary>
    /// Last x handled by _MouseMove, so a move to the same x is skipped and the chart is not
    /// updated again.
    /// </summary>
    private float _MouseXCoord = 0;
    /// <summary>
    /// Что перетаскивается.
    /// </summary>
    private DragTarget _dragTarget = DragTarget.None;
    #endregion

    /// <summary>
    /// Код цвета линии.
    /// </summary>
    /// <param name="lineColor">Цвет линии</param>
    /// <param name="objectId">Идентификатор объекта.</param>
    /// <param name="pane">Панель графика.</param>
    public VerticalLineDrawing(D2DColor lineColor, string objectId, ChartBackgroundRenderer pane) : base(lineColor, pane)
    {
      ObjectType = ObjectType.otVerticalLine; // Тип рубежа-вертикальная линия.
      this.LineColor = lineColor; // код цвета линии.
      this.PaneControl = pane; // присваиваем панель полю PaneControl.
      StockChart = pane != null ? pane.Chart : null; // присваиваем график панели полю StockChart.
      Hidden = false;
      _isTrend = false;
      ObjectId = objectId;
      LineWidth = 2; // толщина линии.
      // Tags[0] is read back by NewAlignment as the alignment of the date label.
      this.Tags.Add(ContentAlignment.BottomRight); // Добавляем выравнивание-Дата в правом нижнем углу.
      Font = new Font("Arial", 10); // шрифт.
    }
    /// <summary>
    /// Ends any drag, restores the cursor, deselects the line and rebuilds its endpoints and date
    /// text before the chart redraws.
    /// </summary>
    public override void _NotCompleted()
    {
      if (StockChart != null)
      {
        StockChart.IsDraggingObject = false;
        StockChart.NormalCursor();
        StockChart.RedrawRequired = true;
      }

      Selected = false;

      _2D_Graphic();

      Hidden = false;
    }
    public override bool IsInside(D2DPoint point)
    {  // возвращает, попадает ли точка point на рубеж.
      // Only x is tested, so any height counts: with the line at x=100, x=107.5 hits and x=108
      // misses.
      return System.Math.Abs(point.x - StartPoint.x) < 8f;
    }
    public override void _SetPrevPoint(D2DPoint point)
    {
      // Only a selected line queues a delayed action, keyed by its type and id.
      if (Selected)
      { // если объект выбран.
        StockChartControl stockChart1 = StockChart;
        if (stockChart1 != null)
          stockChart1.AddDeleyedAction(ObjectType, ObjectId);
      }
    }
    public override void _MouseDown(D2DPoint point)
    {
      if (StockChart == null || PaneControl == null)
        return;
      if (Hidden)
        return;

      // A movable line under the cursor starts dragging only if no delayed actions remain after
      // clearing them. Any other line under the cursor must already be selected. A press elsewhere
      // deselects the line and returns before the selection steps below.
      bool inside = IsInside(point);
      if (inside && Movable)
      {
        StockChart.ClearDelayedActions();
        if (StockChart.DelayedActionCount() == 0)
          StockChart.IsDraggingObject = true;
      }
      else if (inside && Selected)
      {
        StockChart.IsDraggingObject = true;
      }
      else
      {
        bool wasSelected = Selected;
        Selected = false;
        if (wasSelected)
        {
          StockChart.NormalCursor();
          _dragTarget = DragTarget.Body;
          StockChart.Redraw(RedrawMode.Full, true);
        }
        return;
      }

      // Reached only on a hit: these three settings are what _MouseMove requires before it moves
      // the line.
      _isTrend = true;
      StockChart.ClearDelayedActions();
      Selected = true;
      _dragTarget = DragTarget.Body;
      StockChart.Redraw(RedrawMode.Full, true);
    }
    public override void _MouseMove(D2DPoint point)
    {
      if (StockChart == null || PaneControl == null)
        return;
      if (!_isTrend || _dragTarget != DragTarget.Body || !Selected)
        return;
      if (!(System.Math.Abs(point.x - _MouseXCoord) > float.Epsilon))
        return;

      // An empty label makes _UserDraw derive the date from the current pixel position while
      // dragging.
      _DateStr = string.Empty;
      StartPoint.x = point.x;
      EndPoint.x = point.x;
      // EndValue copies the snapped StartValue so both ends keep one data X.
      StartValue.X = StockChart.RoundValueToTics(StartPoint.x);
      EndValue.X = StartValue.X;
      _MouseXCoord = point.x;

      StockChart.Update();
    }
    public override void _MouseUp(D2DPoint point)
    {
      if (StockChart == null || PaneControl == null)
        return;
      if (Hidden)
        return;

      if (_isTrend)
        StockChart.NotifyObjectMoved(ObjectId, ObjectType);

      if (Selected)
      {
        // The line stays selected if the release is over it or the chart still reports a drag.
        bool keepSelected = IsInside(point) ? true : StockChart.IsDraggingObject;
        // Example: ScrollOffset 50 plus XValueFromPixel 9.4 plus 1 gives 60.4, which rounds to 60
        // for GetJDate. The _2D_Graphic call below then rebuilds _DateStr from StartValue.X,
        // because chart and pane are both set here.
        _DateStr = StockChart.FormatDate(StockChart.GetJDate((int)Math.Round(StockChart.ScrollOffset + StockChart.XValueFromPixel(StartPoint.x) + 1d)));

        StockChart.IsDraggingObject = false;
        _isTrend = false;
        _2D_Graphic();
        StockChart.ClearDelayedActions();

        StockChart.RedrawRequired = true;
        Selected = keepSelected;
        StockChart.NormalCursor();
      }

      // Runs on every release, selected or not, so no drag target survives the button release.
      _dragTarget = DragTarget.None;
      StockChart.Redraw(RedrawMode.Full, false);
    }
    public override void _2D_Graphic()
    {
      base._2D_Graphic();
      if (PaneControl != null)
      {
        // Keeps the line one unit inside the span that _3D_Graphic uses.
        StartPoint.y = (float)(PaneControl.MinValue + PaneControl.PriceStep + 1d);
        EndPoint.y = (float)(PaneControl.BaseLine - 1d);
      }

      // отвечает за подпись даты.
      if (StockChart != null && PaneControl != null)
        _DateStr = StockChart.FormatDate(StockChart.GetJDate((int)Math.Round(StartValue.X)));
    }
    /// <summary>
    /// Forces the line vertical and stretches it from MinValue+PriceStep to BaseLine. PaneControl
    /// is not checked here, so the caller must ensure it is set, as _UserDraw does.
    /// </summary>
    public override void _3D_Graphic()
    {
      base._3D_Graphic();
      EndPoint.x = StartPoint.x;
      StartPoint.y = (float)(PaneControl.MinValue + PaneControl.PriceStep);
      EndPoint.y = (float)PaneControl.BaseLine;
    }
    public override void _WithTexts()
    {
    }
    /// <summary>
    /// Returns Tags[0] as the alignment, or TopCenter when the list is empty or the cast fails.
    /// </summary>
    private ContentAlignment NewAlignment()
    {
      ContentAlignment result;
      try
      {
        if (Tags.Count > 0)
          result = (ContentAlignment)Tags[0];
        else result = ContentAlignment.TopCenter;
      }
      catch { result = ContentAlignment.TopCenter; }

      return result;
    }
    // Рисующий метод.
    /// <summary>
    /// Отвечает за отрисовку рубежа.
    /// </summary>
    /// <param name="a_Canvas">Графика.</param>
    protected override void _UserDraw(D2DGraphics a_Canvas)
    {
      if (a_Canvas == null || StockChart == null || PaneControl == null)
        return;

      // Geometry is refreshed before the Hidden check, so a hidden line still tracks the pane.
      _3D_Graphic();
      if (Hidden)
        return;

      a_Canvas.DrawLine(StartPoint, EndPoint, LineColor, LineWidth, DoubleUtil.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

      string dateText = _DateStr;
      if (string.IsNullOrEmpty(dateText))
        dateText = StockChart.FormatDate(StockChart.GetJDate((int)Math.Round(StockChart.ScrollOffset + StockChart.XValueFromPixel(StartPoint.x) + 1d)));

      ContentAlignment textAlign = NewAlignment();
      // A 10-point font gives a box width of about 12.1. The 270-degree angle runs the text along
      // the line.
      this.D2DTextOut(
          a_Canvas, dateText, Font, LineColor,
          new D2DRect(StartPoint.x, StartPoint.y, Font.Size * 92f / 76f, TextHeight()),
          textAlign, 270d);

      if (!Selected)
        return;

      float maxY = Math.Max(StartPoint.y, EndPoint.y);
      float minY = Math.Min(StartPoint.y, EndPoint.y);
      // One point per about 180 pixels: a span of 400 gives 2.22, which rounds to 2, so three
      // points 200 apart. A span of 260 rounds to 1, so only the two ends are marked.
      int count = (int)Math.Round((maxY - minY) / 180f);

      D2DPoint[] p;
      if (count < 2)
      {
        p = new D2DPoint[]
        {
            new D2DPoint(StartPoint.x, minY),
            new D2DPoint(StartPoint.x, maxY)
        };
      }
      else
      {
        float step = (maxY - minY) / count;
        p = new D2DPoint[count + 1];
        for (int i = 0; i <= count; i++)
          p[i] = new D2DPoint(StartPoint.x, minY + i * step);
      }

      StockChart.DrawSelectionPoints(a_Canvas, p, LineColor, LineWidth);
    }
  }
}
