/*
 * Handles mouse interaction over the InfoBars chart. On mouse enter, it remembers which control
 * had focus, gives InfoBars the focus, and turns each chart area's inner plot position from
 * percentages into a pixel hit rectangle for DataPan and PayoffPan. The wheel handler uses those
 * rectangles to pick a pane. Over the bars it changes how many bars are visible and refits the
 * price axis; over the payoff pane it grows or shrinks the shared Y range. Mouse leave resets the
 * cursor lines and gives focus back, so hit tests only match after an enter has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Printing;
using Nevron.GraphicsCore;
using IxroLio.UI;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Controls;

namespace IxroLio.Payoff
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void ResetViews()
		{
			DataPan.CursorLineX.IntervalOffset = double.NegativeInfinity;
			DataPan.CursorLineY.IntervalOffset = double.NegativeInfinity;
			PayoffPan.CursorLineX.IntervalOffset = double.NegativeInfinity;

			PayoffPan.CursorLineY.IntervalOffset = double.NegativeInfinity;
		}

		private void InfoBars_MouseEnter( object sender, EventArgs e )
		{
			IntPtr handle;
			ChartArea area;
			Size size;
			float chartX, chartY, chartW, chartH;
			float x, y, w, h;

			if( m_inputBox.Focused )
				return;

			m_lastFocusedControl = null;
			// The focused control is only looked up while this control's form is the active form;
			// otherwise nothing is restored on leave.
			if( Form.ActiveForm == FindForm() ) {
				handle = GetFocus();
				if( handle != IntPtr.Zero )
					m_lastFocusedControl = Control.FromHandle( handle );
			}

			InfoBars.Focus();

			//Bars
			area = InfoBars.ChartAreas[0];
			size = InfoBars.ClientSize;
			// Position is a percentage of the client size, and InnerPlotPosition a percentage of
			// the area. For example, a width of 800 with Position.X 10 and Width 80 gives chartX
			// 80 and chartW 640; InnerPlotPosition.X 5 and Width 90 then give x 112 and w 576.
			chartX = area.Position.X * size.Width / 100f;
			chartW = area.Position.Width * size.Width / 100f;
			chartY = area.Position.Y * size.Height / 100f;
			chartH = area.Position.Height * size.Height / 100f;
			x = chartX + area.InnerPlotPosition.X * chartW / 100f;
			w = area.InnerPlotPosition.Width * chartW / 100f;
			y = chartY + area.InnerPlotPosition.Y * chartH / 100f;
			h = area.InnerPlotPosition.Height * chartH / 100f;

			DataPan.HitRect = new Rectangle( (int)Math.Round( (double)x ), (int)Math.Round( (double)y ), (int)Math.Round( (double)w ), (int)Math.Round( (double)h ) );

			//Payoff
			area = InfoBars.ChartAreas[1];
			size = InfoBars.ClientSize;
			chartX = area.Position.X * size.Width / 100f;
			chartW = area.Position.Width * size.Width / 100f;
			chartY = area.Position.Y * size.Height / 100f;
			chartH = area.Position.Height * size.Height / 100f;
			x = chartX + area.InnerPlotPosition.X * chartW / 100f;
			w = area.InnerPlotPosition.Width * chartW / 100f;
			y = chartY + area.InnerPlotPosition.Y * chartH / 100f;
			h = area.InnerPlotPosition.Height * chartH / 100f;

			PayoffPan.HitRect = new Rectangle( (int)Math.Round( (double)x ), (int)Math.Round( (double)y ), (int)Math.Round( (double)w ), (int)Math.Round( (double)h ) );
		}

		private void InfoBars_MouseLeave( object sender, EventArgs e )
		{
			ResetViews();

			if( m_lastFocusedControl != null )
				m_lastFocusedControl.Focus();
		}

		private void MouseWheel_Handler( object sender, System.Windows.Forms.MouseEventArgs m )
		{
			int ticks;
			double lineSize;
			int wheelStep;
			int visTicks, firstBar;
			double visibleMax, visibleMin;
			double DataBegin, DataRange, newShift, newBegin, newEnd;
			Axis payoffAxis;

			if( DataPan.HitRect.Contains( m.X, m.Y ) )
			{
				if( DataPan == null )
					return;

				ticks = DataPan.GetTicks();
				if( ticks < 1 )
					return;

				// One notch moves 2% of the visible bars. With 200 visible bars and a Delta of
				// 120, the step is 4, so visTicks becomes 196. Because Delta/120 is integer
				// division, deltas under 120 round to 0, and Math.Max then forces a step of 1 in
				// the sign of Delta.
				lineSize = 2d * m_view.VisibleBars / 100d;
				wheelStep = m.Delta / 120;
				wheelStep = (int)Math.Round( wheelStep * lineSize );
				wheelStep = Math.Max( Math.Abs( wheelStep ), 1 ) * Math.Sign( m.Delta );

				visTicks = m_view.VisibleBars - wheelStep;
				// Zooming in below 5 bars is refused. Asking for more bars than exist keeps the
				// current count, which then returns at the equality check.
				if( visTicks < 5 )
					return;

				if( visTicks > ticks )
					visTicks = m_view.VisibleBars;

				if( visTicks == m_view.VisibleBars )
					return;

				m_view.VisibleBars = visTicks;
				// The visible window stays anchored to the last tick.
				firstBar = ticks - m_view.VisibleBars;
				if( firstBar < 0 )
					firstBar = 0;

				DataPan.Area.AxisX.Minimum = firstBar;
				DataPan.Area.AxisX.Maximum = ticks;

				// The Y range is refit from the high and low of each visible bar and shared with
				// the payoff axis and the info bars.
				double Min = double.PositiveInfinity;
				double Max = double.NegativeInfinity;
				for( int i = firstBar; i < ticks; i++ )
				{
					DataPan.GetHighLow( i, out visibleMax, out visibleMin );
					Max = Math.Max( Max, visibleMax );
					Min = Math.Min( Min, visibleMin );
				}

				m_priceRange = new NRange1DD( Min, Max );
				DataPan.Area.AxisY.Minimum = Min;
				DataPan.Area.AxisY.Maximum = Max;
				PayoffPan.Area.AxisY2.Minimum = Min;
				PayoffPan.Area.AxisY2.Maximum = Max;
				ResetInfoBars( Min, Max );
				return;
			}

			if( !PayoffPan.HitRect.Contains( m.X, m.Y ) )
				return;

			if( double.IsNaN( m_view.PayoffRange.Begin ) || double.IsInfinity( m_view.PayoffRange.Begin ) )
				return;
			if( double.IsNaN( m_view.PayoffRange.End ) || double.IsInfinity( m_view.PayoffRange.End ) )
				return;
			if( double.IsNaN( m_priceRange.Begin ) || double.IsInfinity( m_priceRange.Begin ) )
				return;
			if( double.IsNaN( m_priceRange.End ) || double.IsInfinity( m_priceRange.End ) )
				return;

			payoffAxis = PayoffPan.Area.AxisY2;
			// If the axis limits are not finite, the stored payoff range is the base instead.
			if( double.IsNaN( payoffAxis.Minimum ) || double.IsNaN( payoffAxis.Maximum ) ||
				double.IsInfinity( payoffAxis.Minimum ) || double.IsInfinity( payoffAxis.Maximum ) )
			{
				DataBegin = m_view.PayoffRange.Begin;
				DataRange = m_view.PayoffRange.End - DataBegin;
			}
			else
			{
				DataBegin = payoffAxis.Minimum;
				DataRange = payoffAxis.Maximum - DataBegin;
			}

			lineSize = 2d * DataRange / 100d;
			// Each notch moves both ends by 1% of the range. With 100..200 and a Delta of 120, the
			// shift is -1, giving 101..199. A negative Delta widens the range instead.
			newShift = -( m.Delta / 120 ) * lineSize / 2d;

			newBegin = DataBegin - newShift;
			// The lower bound is floored just above zero; the end still uses the clamped begin, so
			// the width stays DataRange plus 2 times the shift.
			if( newBegin < 0.0000000001 )
				newBegin = 0.0000000001;

			newEnd = newBegin + DataRange + 2d * newShift;
			m_view.PayoffRange = new NRange1DD( newBegin, newEnd );

			DataPan.Area.AxisY.Minimum = newBegin;
			DataPan.Area.AxisY.Maximum = newEnd;
			PayoffPan.Area.AxisY2.Minimum = newBegin;
			PayoffPan.Area.AxisY2.Maximum = newEnd;
			ResetInfoBars( newBegin, newEnd );
		}

		private static void SetAxisMaxMinLabEd( Label Node, double x )
		{
			if( Node == null )
				return;

			// Non-finite values blank the label and store 0 in Tag, so Tag always holds a double.
			if( (Double.IsNaN( x )) || ( Double.IsInfinity( x ) ) )
			{
				Node.Tag = 0d;
				Node.Text = string.Empty;
			}
			else
			{
				Node.Tag = x;
				// Invariant culture keeps the separators the same whatever the user's locale.
				Node.Text = x.ToString( "N3", System.Globalization.CultureInfo.InvariantCulture );
			}
		}
	}
}
