/*
 * Tracks the mouse state of a StockChartControl: which cursor it last showed and which mouse
 * buttons are currently held. Every cursor request goes through ApplyCursor, which maps a
 * MouseCursorEnum value to a stock or custom Cursor, assigns it to the owner control and records
 * the value. Button state is kept as MouseButtons flags that callers update with AddButton,
 * RemoveButton and ResetButtons. Two static helpers forward to a tick cache and a bar series.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using System.Security.Permissions;
using DataFeed;
using StockChartDX;

namespace Charting
{
	internal sealed class CursorController
	{
		/// <summary>
		/// All four of these entry points pass the value straight to ApplyCursor, so each one
		/// behaves the same way.
		/// </summary>
		public void SetCursor(MouseCursorEnum cursor) => ApplyCursor(cursor);
		public void Set(MouseCursorEnum cursor) => ApplyCursor(cursor);
		public void SetMouseCursor(MouseCursorEnum cursor) => ApplyCursor(cursor);
		public void ႠႭ(MouseCursorEnum cursor) => ApplyCursor(cursor);

		private readonly StockChartControl owner;
		/// <summary>
		/// This holds the last value recorded by ApplyCursor. Until the first such call it is the
		/// enum's default value.
		/// </summary>
		private MouseCursorEnum	currentCursor;
		/// <summary>
		/// Holds the buttons currently pressed, as combinable MouseButtons flags.
		/// </summary>
		private TpoProfileCalculator.ButtonState buttonState;

		public CursorController(StockChartControl owner)
		{
			this.owner = owner;
		}

		public MouseCursorEnum GetCurrentCursor()
		{
			return currentCursor;
		}

		private void SetCurrentCursor(MouseCursorEnum value)
		{
			currentCursor = value;
		}

		/// <summary>
		/// Passes the held-button flags and MouseButtons.Left to ITextEditorForm.HasFlagSet, so the
		/// result depends only on what AddButton, RemoveButton and ResetButtons have recorded.
		/// </summary>
		public bool IsLeftButtonDown() => ITextEditorForm.HasFlagSet<Enum, Enum>(GetButtons(), MouseButtons.Left, 183, '\u008F');

		public MouseButtons GetButtons() => buttonState.Buttons;

		private void SetButtons(MouseButtons mouseButtons)
		{
			buttonState.Buttons = mouseButtons;
		}

		public void ApplyCursor(MouseCursorEnum mouseCursorEnum)
		{
			// With no owner the method returns before SetCurrentCursor, so GetCurrentCursor keeps
			// reporting the previous value.
			if (owner == null)
				return;

			// A value with no case here leaves owner.Cursor unchanged but is still recorded as the
			// current cursor below.
			switch (mouseCursorEnum)
			{
				case MouseCursorEnum.MOUSE_DEFAULT:
					owner.Cursor = Cursors.Default;
					break;
				case MouseCursorEnum.MOUSE_CLOSED_HAND:
					owner.Cursor = CustomCursors.IDC_CLOSED_HAND;
					break;
				case MouseCursorEnum.MOUSE_CLOSED_HAND_ADD:
					owner.Cursor = CustomCursors.IDC_CLOSED_HAND_ADD;
					break;
				case MouseCursorEnum.MOUSE_CLOSED_HAND_NEW:
					owner.Cursor = CustomCursors.IDC_CLOSED_HAND_NEW;
					break;
				case MouseCursorEnum.MOUSE_OPEN_HAND:
					owner.Cursor = PlotSettings.GetCursor(183, 152);
					break;
				case MouseCursorEnum.MOUSE_OPEN_HAND_MOVE:
					owner.Cursor = CustomCursors.IDC_OPEN_HAND;
					break;
				case MouseCursorEnum.MOUSE_PENCIL:
					owner.Cursor = CustomCursors.IDC_PENCIL;
					break;
				case MouseCursorEnum.MOUSE_SPLIT:
					owner.Cursor = OnChangeBarsCountArgs.GetSizeNSCursor(90, '\u0003');
					break;
				case MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT:
					owner.Cursor = AreaSeriesRenderer2.GetResizeCursor('\u0160', 323);
					break;
				case MouseCursorEnum.MOUSE_SYMBOL:
					owner.Cursor = OhlcSeriesPainter.GetChartCursor(437, '\u01A0');
					break;
				case MouseCursorEnum.MOUSE_SYMBOL_BUY:
					owner.Cursor = CustomCursors.IDC_SYMBOL_BUY;
					break;
				case MouseCursorEnum.MOUSE_SYMBOL_EXIT:
					owner.Cursor = CustomCursors.IDC_SYMBOL_EXIT;
					break;
				case MouseCursorEnum.MOUSE_SYMBOL_SELL:
					owner.Cursor = CustomCursors.IDC_SYMBOL_SELL;
					break;
				case MouseCursorEnum.MOUSE_TEXT:
					owner.Cursor = Cursors.IBeam;
					break;
				case MouseCursorEnum.MOUSE_ZOOMIN:
					owner.Cursor = CustomCursors.IDC_ZOOMIN;
					break;
			}
			SetCurrentCursor(mouseCursorEnum);
		}

		public void ResetButtons()
		{
			SetButtons(MouseButtons.None);
		}

		public void AddButton(MouseEventArgs e)
		{
			// ORs in the event's button, so earlier presses stay set. For example, with Right
			// held, a Left press gives Right | Left.
			SetButtons(GetButtons() | e.Button);
		}

		public void RemoveButton(MouseEventArgs e)
		{
			// Clears only the released button's bit. Releasing Left from Right | Left leaves
			// Right.
			SetButtons(GetButtons() & ~e.Button);
		}


		/// <summary>
		/// Returns whatever TickCache.GetCurrentSnapshot yields for the selection.
		/// </summary>
		internal static Tick GetTick<T0>(T0 symbolSelection, char key, short salt) where T0 : SymbolSelection
		{
			Tick tick = null;

			tick = TickCache.GetCurrentSnapshot(symbolSelection);

			return tick;
		}

		/// <summary>
		/// Overwrites all six ref arguments with the series' last item through GetLastItem.
		/// </summary>
		internal static void ReadLastBar<T0>(T0 serie, ref DateTime dateTime, ref double maximum, ref double minimum, ref double open, ref double close, ref double numberOfItems, char key, int salt) where T0 : BarSerieInterface
		{
			serie.GetLastItem(out dateTime, out maximum, out minimum, out open, out close, out numberOfItems);
		} 
	}  
} 
