/*
 * Zooms and pans an open-interest chart whose visible X window is held by a range slider laid over
 * the priceLevels list. ApplySliderRange resets the slider bounds to the first and last price
 * level and carries the current window over. ApplyZoomRange is the shared path the mouse wheel and
 * left-button drags use to move that window, copy it onto the chart's X axis and refit both Y
 * axes. Drag state lives in isDragging, with the last pointer X kept in chartView.MaxRows.
 * Entering the form stores the focused control in hostControl, and OnPanelDeactivate clears the
 * labels, hands focus back and ends any drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using zalneBex;
using Nevron.GraphicsCore;

namespace OpenInterestCharts
{
	internal sealed partial class OpenInterestChartControl : AbstractPartControl
	{
		/// <summary>
		/// Rebuilds the slider after priceLevels changes, keeping a narrowed window where the
		/// slider shows one and falling back to the full level span where it does not.
		/// </summary>
		private void ApplySliderRange()
		{
			// With no levels there are no bounds to set, so the slider and the axis keep their
			// present values.
			if (priceLevels == null || priceLevels.Count <= 0)
			{
				return;
			}
			double firstLevel = priceLevels[0];
			double lastLevel = priceLevels[priceLevels.Count - 1];
			// minimum and maximum stay NaN unless the test against the slider's current edge,
			// after ApplyRounding, exceeds double.Epsilon. NaN later means that edge was not
			// narrowed.
			double minimum = double.NaN;
			if (IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.ApplyRounding(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetRangeSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 'Ť', 364) - IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 299, 'Ŧ').Begin, 894, '\u037E') > double.Epsilon) // key U+037E (text tools fold it into U+003B): ApplyRounding acts only on its pair
			{
				minimum = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.ClampValue(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 863, '̒').Begin, firstLevel, 859, 777);
			}
			double maximum = double.NaN;
			if (IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.ApplyRounding(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetRangeSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, '\u009B', 146) - IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 962, 'Ώ').End, 319, 'Ŀ') > double.Epsilon)
			{
				maximum = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.ClampValue(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 844, '́').End, lastLevel, 819, 864);
			}
			// The slider bounds are written from both ends of priceLevels before the visible Range
			// is assigned inside them.
			IxroLio.OpenInterest.Views.CtlViewOpenInterest.SetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, firstLevel, 883, 843);
			IxroLio.OpenInterest.Views.CtlViewOpenInterest.SetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, lastLevel, 354, 347);
			// End falls back to lastLevel when maximum is NaN. For example, levels 100 to 200 with
			// no stored upper edge give a Range ending at 200. Begin is firstLevel when
			// IsValidNumber(minimum) holds, and otherwise minimum.
			chartView.ShowGrid = false;
			((Nevron.UI.WinForm.Controls.NRangeSlider)chartView.Slider).Range = new NRange1DD(IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.IsValidNumber(minimum, 838, '͑') ? firstLevel : minimum, double.IsNaN(maximum) ? lastLevel : maximum);
			chartView.ShowGrid = true;
			// Assigning NaN to an Axis Minimum or Maximum makes the chart compute that bound
			// itself, so an edge that was not narrowed stays automatic.
			chartView.ChartView.ChartAreas[0].AxisX.Minimum = minimum;
			chartView.ChartView.ChartAreas[0].AxisX.Maximum = maximum;
		}

		/// <summary>
		/// Adds the offsets to the current slider edges and returns true only when the window
		/// actually moved. The wheel passes opposite-signed offsets to narrow or widen the window,
		/// and a drag passes equal offsets to pan it.
		/// </summary>
		private bool ApplyZoomRange(double beginOffset, double endOffset, bool refresh = true)
		{
			if (priceLevels == null || priceLevels.Count < 1)
			{
				return false;
			}
			double begin = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.ClampValue(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 813, '͠').Begin + beginOffset, IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetRangeSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, '̬', 804), 151, 197);
			double end = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.ClampValue(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 349, 'Đ').End + endOffset, IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetRangeSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 'j', 99), 153, 202);
			// Rejects a window whose edges meet or cross, such as zooming in past the last step,
			// and leaves the slider untouched.
			if (end <= begin)
			{
				return false;
			}
			bool changed = false;
			// Nothing is written unless at least one edge differs from the slider's current edge
			// by more than double.Epsilon after rounding, so repeated small calls cost nothing.
			if (IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.ApplyRounding(begin - IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 517, 'Ɉ').Begin, 773, '̅') > double.Epsilon || IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.ApplyRounding(end - IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetSliderRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 777, '\u0344').End, 614, 'ɦ') > double.Epsilon)
			{
				changed = true;
				// An edge left at NaN puts that axis bound back on automatic scaling, while a
				// moved edge pins the axis to it.
				double minimum = double.NaN;
				double maximum = double.NaN;
				if (IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.ApplyRounding(begin - IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetRangeSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, 'ǹ', 497), 14, '\u000E') > double.Epsilon)
				{
					minimum = begin;
				}
				if (IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.ApplyRounding(end - IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetRangeSliderValue<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, '\u0019', 16), 4, '\u0004') > double.Epsilon)
				{
					maximum = end;
				}
				// ShowGrid is switched off while the range is written and back on afterwards, the
				// same order ApplySliderRange uses.
				chartView.ShowGrid = false;
				IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.SetRange<Nevron.UI.WinForm.Controls.NRangeSlider>(chartView.Slider, new NRange1DD(begin, end), '~', ' ');
				chartView.ShowGrid = true;
				((ChartAreaCollection)IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetChartAreas<Chart>(chartView.ChartView, 247, 255))[0].AxisX.Minimum = minimum;
				chartView.ChartView.ChartAreas[0].AxisX.Maximum = maximum;
				// Both Y axes are refitted to the new X window, secondary first and then primary.
				beeUI.UIExtensions.AutoRecalculateYScale(chartView.ChartView, -1, cursorAxis: false, AxisType.Secondary, forceNewImageOnly: true, 0.0, autoExpandYAxes: true);
				beeUI.UIExtensions.AutoRecalculateYScale(chartView.ChartView, -1, cursorAxis: false, AxisType.Primary, forceNewImageOnly: true, 0.0, autoExpandYAxes: true);
				// A drag passes refresh false so each mouse move does not force a repaint, while
				// the wheel passes true.
				if (refresh)
				{
					chartView.ChartView.Refresh();
				}
			}
			return changed;
		}

		/// <summary>
		/// Runs when the parent form gains focus, but acts only if that form is the active one.
		/// </summary>
		private void OnParentFormFocus(object sender, EventArgs e)
		{
			try
			{
				Form activeForm = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.GetActiveForm(679, 'ʐ');
				object parentForm = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetControlForm<Control>(this, 'ē', 'Ĝ');
				if (activeForm != parentForm as Form)
				{
					return;
				}
				// The control that held focus before is kept so that it can get focus back when
				// the panel is left.
				// Strategy() (in no file) is this class's focused-window import under another name: GetFocus.
				IntPtr handle = GetFocus();
				// A zero handle records nothing, so hostControl keeps whatever it held before.
				if (!IxroLio.OpenInterest.Resources.CtlViewOpenInterest.AreHandlesEqual(handle, IntPtr.Zero, 'ǋ', 401))
				{
					hostControl = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlFromHandle(handle, 108, 74);
				}
				// The chart takes focus only after the earlier focus holder has been saved, so
				// OnPanelDeactivate can give focus back.
				chartView.ChartView.Focus();
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so a failure here does not escape the
				// focus event.
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Turns wheel rotation into a symmetric zoom about the current window.
		/// </summary>
		private void OnChartMouseWheel(object sender, MouseEventArgs e)
		{
			// Integer division drops partial rotation. For example, 240 gives 2 steps, 119 gives
			// 0, and -120 gives -1.
			int steps = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetMouseValue<MouseEventArgs>(e, '̛', 832) / 120;
			// The step is lastPrice unless the checks reject it. It then comes from the spacing
			// between adjacent price levels.
			double step = lastPrice;
			if (IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.IsValidNumber(step, 432, 'Ʃ') || IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.IsValidNumber(step, 69, 'R') || step < double.Epsilon)
			{
				if (priceLevels.Count > 1)
				{
					// Starts at positive infinity and folds each adjacent gap into it through
					// ClampValue. With a single level, step stays lastPrice.
					step = double.PositiveInfinity;
					for (int i = 1; i < priceLevels.Count; i++)
					{
						double gap = priceLevels[i] - priceLevels[i - 1];
						step = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.ClampValue(step, gap, 514, 593);
					}
				}
			}
			// With step 0.5 and 2 steps, the begin edge rises by 1 and the end edge falls by 1,
			// narrowing the window by 2. Negative steps widen it.
			ApplyZoomRange(step * steps, step * -steps, true);
		}

		/// <summary>
		/// Starts a pan drag on a left press over the chart body.
		/// </summary>
		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			if ((int)IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetMouseButton<MouseEventArgs>(e, 27, 28) != (int)MouseButtons.Left)
			{
				return;
			}
			HitTestResult hit = (HitTestResult)IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.HitTestChart<Chart>(chartView.ChartView, IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetMouseValue<MouseEventArgs>(e, 'ˈ', 660), IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetMouseValue<MouseEventArgs>(e, 'ǃ', 414), 186, 211);
			if (hit == null)
			{
				return;
			}
			ChartElementType elementType = IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetHitElementType<HitTestResult>(hit, 250, 146);
			// Only title, plotting area, gridline or data-point hits start a drag. Axes, legends
			// and empty space do not.
			if (elementType != ChartElementType.Title && elementType != ChartElementType.PlottingArea && elementType != ChartElementType.Gridlines && elementType != ChartElementType.DataPoint)
			{
				return;
			}
			// The press X is stored in chartView.MaxRows as the drag anchor that OnChartMouseMove
			// measures from.
			isDragging = true;
			chartView.MaxRows = e.X;
		}

		/// <summary>
		/// Without a drag, the pointer is pushed to SyncPoint and the timer is rearmed.
		/// </summary>
		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			if (!isDragging)
			{
				chartView.SyncPoint.Value = e.Location;
				System.Threading.Timer timer = refreshTimer;
				if (timer == null)
				{
					return;
				}
				// Change(100, -1) schedules one callback 100 ms later with no period. Each move
				// pushes it back again, so it fires only after the pointer rests.
				timer.Change(100, -1);
				return;
			}
			// The drag is ignored when both axis values read here pass IsValidNumber.
			if (IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.IsValidNumber(IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetAxisValue<Axis>(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetChartAxis<ChartArea>(((ChartAreaCollection)IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetChartAreas<Chart>(chartView.ChartView, 188, 180))[0], 'ç', 213), 800, '̖'), 619, 'ɼ') && IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.IsValidNumber(IxroLio.OpenInterest.Views.CtlViewOpenInterest.GetAxisValue<Axis>(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetChartAxis<ChartArea>(((ChartAreaCollection)IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetChartAreas<Chart>(chartView.ChartView, 1019, 1011))[0], '̮', 796), 294, 'đ'), 178, '¥'))
			{
				return;
			}
			int mouseX = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetMouseValue<MouseEventArgs>(e, 'Ζ', 970);
			// Area and plot dimensions are treated as percentages and turned into pixels. For
			// example, area 90 of a 500 px chart gives 450, and plot left 10 and width 80 give 45
			// to 405.
			float areaPercent = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetElementDimension<ElementPosition>(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetChartAreaPosition<ChartArea>(((ChartAreaCollection)IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetChartAreas<Chart>(chartView.ChartView, 229, 237))[0], 506, 404), 312, 351);
			Size chartSize = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetControlSize<Control>(chartView.ChartView, 470, 'Ƶ');
			float areaWidth = areaPercent * IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.GetSizeComponent(ref chartSize, 544, 'Ȗ') / 100f;
			float plotLeft = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetElementDimension<ElementPosition>(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetChartAreaPosition<ChartArea>(((ChartAreaCollection)IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetChartAreas<Chart>(chartView.ChartView, 767, 759))[0], 388, 491), 771, 875) * areaWidth / 100f;
			float plotWidth = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetElementDimension<ElementPosition>(IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.GetChartAreaPosition<ChartArea>(((ChartAreaCollection)IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.GetChartAreas<Chart>(chartView.ChartView, 752, 760))[0], 150, 249), 784, 887) * areaWidth / 100f;
			float plotRight = plotLeft + plotWidth;
			// Both the anchor and the pointer must lie inside the plot span, or the move is
			// ignored.
			if (!(chartView.MaxRows >= plotLeft && chartView.MaxRows <= plotRight && mouseX >= plotLeft && mouseX <= plotRight))
			{
				return;
			}
			// The pixel distance becomes a fraction of the plot width, capped at 1. For example,
			// 100 px on a 360 px plot is about 0.28, which shifts a window 10 wide by about 2.8.
			double ratio = Math.Min((double)(mouseX - chartView.MaxRows) / (double)plotWidth, 1.0);
			double shift = (((Nevron.UI.WinForm.Controls.NRangeSlider)chartView.Slider).Range.End - ((Nevron.UI.WinForm.Controls.NRangeSlider)chartView.Slider).Range.Begin) * ratio;
			// Both edges move by the negated shift, so dragging right shows lower values. The
			// anchor advances only when the window actually moved.
			if (!ApplyZoomRange(-shift, -shift, false))
			{
				return;
			}
			chartView.MaxRows = mouseX;
		}

		/// <summary>
		/// Resets the panel's transient state when it loses activation.
		/// </summary>
		private void OnPanelDeactivate(object sender, EventArgs e)
		{
			// The field is read once into a local, so the null check and the call use the same
			// timer.
			System.Threading.Timer timer = refreshTimer;
			if (timer != null)
			{
				IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.ChangeTimer<System.Threading.Timer>(timer, -1, -1, 71, 22);
			}
			IxroLio.OpenInterest.Views.CtlViewOpenInterest.SetControlLabel<string, Control>(chartView.NoteLabel, string.Empty, 89, 127);
			IxroLio.OpenInterest.Views.CtlViewOpenInterest.SetControlLabel<string, Control>(infoLabel, string.Empty, 589, 619);
			// Focus goes back to the control saved in OnParentFormFocus, and the field is cleared
			// so this happens only once.
			Control previous = hostControl;
			if (previous != null)
			{
				previous.Focus();
				hostControl = null;
			}
			// A drag does not survive deactivation. A later move must follow a new left press.
			isDragging = false;
		}
	}
}
