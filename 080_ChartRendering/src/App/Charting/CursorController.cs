/*
 * Maps chart cursor kinds onto Windows Forms cursors for the given StockChartControl and records
 * the last kind applied, and tracks the mouse buttons currently held as a bit-flag set. Callers
 * add and remove buttons from mouse events or reset them all at once, and IsLeftPressed reads the
 * left flag from that set. The two nested classes only carry fields for context and layout data.
 */
using System.Collections.Concurrent;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
  internal sealed class CursorController
  {
    private MouseCursorEnum currentCursor;

    private MouseButtons pressedButtons;

    private StockChartControl chart;

    public CursorController(StockChartControl chart)
    {
      this.chart = chart;
    }

    public MouseCursorEnum CurrentCursor
    {
      get { return currentCursor; }
      private set { currentCursor = value; }
    }

    public bool IsLeftPressed
    {
      get { return PressedButtons.HasFlag(MouseButtons.Left); }
    }

    public MouseButtons PressedButtons
    {
      get { return pressedButtons; }
      private set { pressedButtons = value; }
    }

    public void ApplyCursor(MouseCursorEnum cursor)
    {
      // With no chart the method returns before CurrentCursor is updated, so it keeps its previous
      // value.
      if (chart == null)
        return;

      switch (cursor)
      {
        case MouseCursorEnum.MOUSE_CLOSED_HAND:
          chart.Cursor = CustomCursors.IDC_CLOSED_HAND;
          break;
        case MouseCursorEnum.MOUSE_CLOSED_HAND_ADD:
          chart.Cursor = CustomCursors.IDC_CLOSED_HAND_ADD;
          break;
        case MouseCursorEnum.MOUSE_CLOSED_HAND_NEW:
          chart.Cursor = CustomCursors.IDC_CLOSED_HAND_NEW;
          break;
        case MouseCursorEnum.MOUSE_OPEN_HAND:
          chart.Cursor = CustomCursors.IDC_OPEN_HAND;
          break;
        case MouseCursorEnum.MOUSE_OPEN_HAND_MOVE:
          chart.Cursor = ChannelData.GetCursor(760, 680);
          break;
        case MouseCursorEnum.MOUSE_PENCIL:
          chart.Cursor = CustomCursors.IDC_PENCIL;
          break;
        case MouseCursorEnum.MOUSE_SPLIT:
          chart.Cursor = ChannelData.GetCursor(316, 365);
          break;
        case MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT:
          chart.Cursor = RenkoPainter.GetCursor('û', 'ü');
          break;
        case MouseCursorEnum.MOUSE_SYMBOL:
          chart.Cursor = OnChangeBarsCountArgs.GetCursor(380, 301);
          break;
        case MouseCursorEnum.MOUSE_SYMBOL_BUY:
          chart.Cursor = CustomCursors.IDC_SYMBOL_BUY;
          break;
        case MouseCursorEnum.MOUSE_SYMBOL_EXIT:
          chart.Cursor = CustomCursors.IDC_SYMBOL_EXIT;
          break;
        case MouseCursorEnum.MOUSE_SYMBOL_SELL:
          chart.Cursor = CustomCursors.IDC_SYMBOL_SELL;
          break;
        case MouseCursorEnum.MOUSE_TEXT:
          chart.Cursor = Cursors.IBeam;
          break;
        case MouseCursorEnum.MOUSE_ZOOMIN:
          chart.Cursor = CustomCursors.IDC_ZOOMIN;
          break;
        // Any cursor kind without its own case, including values not listed here, falls back to
        // the system default arrow.
        default:
          chart.Cursor = Cursors.Default;
          break;
      }

      // Recorded after the switch, so CurrentCursor holds the requested kind even when the default
      // branch set the arrow.
      CurrentCursor = cursor;
    }

    public void ResetButtons()
    {
      PressedButtons = MouseButtons.None;
    }

    public void AddButton(MouseEventArgs e)
    {
      // OR merges the event's button into the set, so pressing Left while Right is held gives Left
      // | Right.
      PressedButtons = PressedButtons | e.Button;
    }

    public void RemoveButton(MouseEventArgs e)
    {
      // Clears only the event's bits: releasing Left from Left | Right leaves Right, and releasing
      // a button that is not held changes nothing.
      PressedButtons = PressedButtons & ~e.Button;
    }

    internal sealed class CursorContext
    {
      internal int Host;

      internal int Index;

      internal string Label;

      internal ConcurrentDictionary<string, LineSeries> Handlers;

      internal ConcurrentDictionary<string, ChartTextRenderer> Registry;
    }

    internal sealed class LayoutBox
    {
      internal double Width;

      internal double Height;

      internal D2DColor Fill;

      internal D2DRect Bounds;

      internal D2DRect ClipRect;
    }
  }
}
