/*
 * Tracks which mouse buttons are held on a StockChartControl and maps requested cursor kinds onto
 * Windows Forms cursors for that control. OnMouseDown and OnMouseUp keep PressedButtons as a bit
 * set, IsLeftButtonPressed reads that set, and ResetButtons clears it. ApplyCursor sets the cursor
 * the control shows and records the request in Cursor, so Cursor reports the last requested kind
 * rather than the cursor actually displayed.
 */
using System.Windows.Forms;
using StockChartDX;

namespace ChartRendering
{
    internal sealed class MouseCursorController
    {
        private MouseButtons pressedButtons;
        private StockChartControl control;
        /// <summary>
        /// Holds the enum's zero value until ApplyCursor runs with a non-null control.
        /// </summary>
        private MouseCursorEnum cursor;
        public MouseCursorController(StockChartControl control)
        {
            this.control = control;
        }

        public MouseCursorEnum Cursor
        {
            get
            {
                return this.cursor;
            }
            private set
            {
                this.cursor = value;
            }
        }

        public bool IsLeftButtonPressed
        {
            get
            {
                // HasFlag tests only the Left bit, so this stays true while other buttons are held
                // as well.
                return this.PressedButtons.HasFlag(MouseButtons.Left);
            }
        }

        public MouseButtons PressedButtons
        {
            get
            {
                return this.pressedButtons;
            }
            private set
            {
                this.pressedButtons = value;
            }
        }

        public void ApplyCursor(MouseCursorEnum currentRequestedCursor)
        {
            // With no control, the method returns before the request is recorded, so Cursor keeps
            // its previous value.
            if (this.control == null)
                return;//control doesn't initialized yet

            // MOUSE_DEFAULT shows the closed hand, not the system default, and only kinds not
            // listed here fall through to Cursors.Default. MOUSE_OPEN_HAND_MOVE shares the
            // open-hand cursor, so it differs from MOUSE_OPEN_HAND only in the recorded Cursor
            // value.
            if (currentRequestedCursor == MouseCursorEnum.MOUSE_DEFAULT || currentRequestedCursor == MouseCursorEnum.MOUSE_CLOSED_HAND)
                this.control.Cursor = CustomCursors.IDC_CLOSED_HAND;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_CLOSED_HAND_ADD)
                this.control.Cursor = CustomCursors.IDC_CLOSED_HAND_ADD;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_CLOSED_HAND_NEW)
                this.control.Cursor = CustomCursors.IDC_CLOSED_HAND_NEW;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_OPEN_HAND)
                this.control.Cursor = CustomCursors.IDC_OPEN_HAND;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_OPEN_HAND_MOVE)
                this.control.Cursor = CustomCursors.IDC_OPEN_HAND;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_PENCIL)
                this.control.Cursor = CustomCursors.IDC_PENCIL;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_SPLIT)
                this.control.Cursor = CustomCursors.IDC_SPLIT;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT)
                this.control.Cursor = CustomCursors.IDC_ROWSPLIT;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_SYMBOL)
                this.control.Cursor = CustomCursors.IDC_SYMBOL;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_SYMBOL_BUY)
                this.control.Cursor = CustomCursors.IDC_SYMBOL_BUY;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_SYMBOL_EXIT)
                this.control.Cursor = CustomCursors.IDC_SYMBOL_EXIT;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_SYMBOL_SELL)
                this.control.Cursor = CustomCursors.IDC_SYMBOL_SELL;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_TEXT)
                this.control.Cursor = Cursors.IBeam;
            else if (currentRequestedCursor == MouseCursorEnum.MOUSE_ZOOMIN)
                this.control.Cursor = CustomCursors.IDC_ZOOMIN;
            else
                this.control.Cursor = Cursors.Default;

            this.Cursor = currentRequestedCursor;
        }

        public void ResetButtons()
        {
            // Clears every bit at once, without depending on MouseUp events.
            this.PressedButtons = MouseButtons.None;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // ORs the button in, so pressing Left and then Right gives Left|Right, and a repeated
            // press changes nothing.
            this.PressedButtons = this.PressedButtons | e.Button;
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            // Clears only the released button's bits, so with Left|Right held, releasing Left
            // leaves Right. Releasing a button that is not held changes nothing.
            this.PressedButtons = (MouseButtons)((int)this.PressedButtons & ~(int)e.Button);
        }
    }
}
