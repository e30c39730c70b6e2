/*
 * Handles part of a volatility-curve adjustment control: column header highlighting, grid height
 * sizing, a reset button and press-and-hold stepping of the curve. Pressing the move button
 * records the press time and button, then runs one timer tick at once. Later ticks keep stepping
 * forward (left) or backward (right) with a step size that grows the longer the button is held.
 * Releasing the button clears the press time and raises ႥႠႰ's sibling event ႥႰ to listeners.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using System.Windows.Forms.DataVisualization.Charting;
using beeTheoreticals;
using elbeRen;

namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {

        /// <summary>
        /// Mouse buttons that are pressed
        /// </summary>
        private enum MouseButtonState
        {
            None	= 0,    // Left mouse up
            Left	= 1,    // Left mouse down
            Right	= 2,   // Right mouse down
        }


        #region simple methods
        /// <summary>
        /// Highlights the header of the column whose value matches the given one
        /// and restores the default header style of all other columns
        /// </summary>
        private void ColorizeGrid(double value)
        {
            foreach (GridColumn col in ႥႠ.PrimaryGrid.Columns)
            {
                if (null == col || null == col.Tag) continue;

                // Comparing against double.Epsilon means only an exact match is highlighted. A NaN
                // value highlights nothing and so clears every highlight. Each non-null Tag must
                // hold a boxed double, or the cast throws.
                if (!double.IsNaN(value) && Math.Abs((double)col.Tag - value) < double.Epsilon)
                {
                    col.HeaderStyles.Default.Background.Color1 = Color.Yellow;
                    col.HeaderStyles.Default.Background.Color2 = Color.Yellow;
                    col.HeaderStyles.Default.TextColor = Color.Black;
                }
                else if (col.HeaderStyles.Default.TextColor != ႥႠ.DefaultVisualStyles.HeaderStyles.Default.TextColor)
                {
                    col.HeaderStyles.Default.Background.Color1 = ႥႠ.DefaultVisualStyles.HeaderStyles.Default.Background.Color1;
                    col.HeaderStyles.Default.Background.Color2 = ႥႠ.DefaultVisualStyles.HeaderStyles.Default.Background.Color2;
                    col.HeaderStyles.Default.TextColor = ႥႠ.DefaultVisualStyles.HeaderStyles.Default.TextColor;
                }
            }
        }

        /// <summary>
        /// Makes the stored grid element visible, if there is one
        /// </summary>
        private void ShowGridElement()
        {
            if (null != r.ႰႤ)
            {
                r.ႰႤ.Visible = true;
            }
        }

        /// <summary>
        /// Sets the height of the of supergrid to fit its contents
        /// </summary>
        private void UpdateSuperGridHeight()
        {
            // The height assumes every row uses the default row height. For example, a 24 px
            // header and 3 rows of 20 px give 24 + 60 + 2 = 86, plus the scroll bar height when it
            // is visible.
            int superGridHeight = ႥႠ.PrimaryGrid.ColumnHeader.RowHeight;
            //add the sum of the heights of all rows
            superGridHeight += ႥႠ.PrimaryGrid.Rows.Count * ႥႠ.PrimaryGrid.DefaultRowHeight + 2;

            //add the height of the scroll bar
            if (ႥႠ.HScrollBar.Visible) superGridHeight += SystemInformation.HorizontalScrollBarHeight;

            ႥႠ.Height = superGridHeight;
        }
        #endregion


        #region events

        private void cmdReset_Click(object sender, EventArgs e)
        {
            // PostMessage queues message 0x0401 to Ⴐ with zero parameters and returns without
            // waiting for it to be handled.
            NativeWin32.PostMessage(Ⴐ, 0x0401, IntPtr.Zero, IntPtr.Zero);
        }

        private void cmdMoveX_MouseDown(object sender, MouseEventArgs e)
        {
            r.ႰႰ = DateTime.Now;
            ႠႰ = MouseButtonState.None;
            if (e.Button == MouseButtons.Left)
            {
                ႠႰ = MouseButtonState.Left;
            }
            if (e.Button == MouseButtons.Right)
            {
                ႠႰ = MouseButtonState.Right;
            }
            // Running one tick right away makes a single click step the curve once, without
            // waiting for the timer.
            m_ChartTimer_Tick(this, EventArgs.Empty);
        }

        private void cmdMoveX_MouseUp(object sender, MouseEventArgs e)
        {
            // DateTime.MinValue marks that no button is held, which makes the timer fall back to a
            // step size of 1.
            r.ႰႰ = DateTime.MinValue;
            ႠႰ = MouseButtonState.None;

            // The handler is copied to a local so a listener detaching between the null check and
            // the call cannot cause a null call.
            EventHandler<EventArgs> handler = ႥႰ;
            if (null != handler)
            {
                handler(this, EventArgs.Empty);
            }
        }

        //Timer event
        private void m_ChartTimer_Tick(object sender, EventArgs e)
        {
            // The timer stays disabled while a step runs, so ticks cannot overlap. The finally
            // block turns it back on even when a step throws.
            r.ႷႷ.Enabled = false;

            try
            {
                double seconds = 1;

                if (r.ႰႰ != DateTime.MinValue)
                {
                    TimeSpan ts = System.DateTime.Now - r.ႰႰ;
                    // The step size is half the seconds held, never below 1. For example, holding
                    // for 5 s gives 2.5, and holding for 1 s gives 0.5, which is raised to 1.
                    seconds = ts.TotalSeconds / 2;
                    if (seconds < 1)
                    {
                        seconds = 1;
                    }
                }

                switch (ႠႰ)
                {
                    case MouseButtonState.Left:
                        StepCurveForward(seconds);
                        break;
                    case MouseButtonState.Right:
                        StepCurveBackward(seconds);
                        break;
                }

                // After each step, the highlight test runs only on the PriceGridCell cells of the
                // first row. Any other cell types are ignored.
                if (ႥႠ.PrimaryGrid.Rows.Count > 0 && ႥႠ.PrimaryGrid.Rows[0] is GridRow)
                {
                    foreach (GridCell cell in ((GridRow)ႥႠ.PrimaryGrid.Rows[0]).Cells)
                    {
                        PriceGridCell pgc = cell as PriceGridCell;
                        if (null != pgc)
                        {
                            pgc.TestResetHighligh();
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                r.ႷႷ.Enabled = true;
            }
        }
        #endregion
    }
}
