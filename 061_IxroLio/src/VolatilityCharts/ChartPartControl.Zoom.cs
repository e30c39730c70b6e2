/*
 * Keeps the chart's visible window in step with a range slider and keeps the mouse cursor readout
 * current. Slider changes work out an X span and a padded Y2 span. They store these as a tuple in
 * rangeBounds and post a window message, and ApplyRangeBounds later writes that tuple to the axes.
 * Mouse-wheel steps narrow or widen the slider range, which drives the same path. Focus handling
 * records the focused control in compareData.HostControl before focusing the chart, and
 * OnChartCursorMoved hands focus back to it.
 */
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace VolatilityCharts
{
    internal sealed partial class ChartPartControl:AbstractPartControl
    {
        void OnRangeSliderChanged(object sender,RangeSliderEventArgs e)
        {
            var slider=IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetRangeSlider(e,'ͅ',854);
            var begin=(int)slider.Range.Begin;
            var end=(int)slider.Range.End;
            // An empty or reversed range leaves the axes as they are.
            if(begin>=end)
            {
                return;
            }
            double minimum=Double.PositiveInfinity,maximum=Double.NegativeInfinity;
            // Values are scanned only when the slider is narrower than its full extent. At full
            // extent, minimum and maximum stay infinite and become NaN below.
            if(begin!=(int)ColorPickerForm.RoundOrCeil(slider.Minimum,'ŷ','Ĵ')||end!=(int)ColorPickerForm.RoundOrCeil(slider.Maximum,'ʃ','ˀ'))
            {
                // Clamps to the last point so a slider end past the series length cannot index out
                // of range.
                var last=Math.Min(end,compareData.ChartSeries.Points.Count-1);
                for(var index=begin;index<=last;index++)
                {
                    var point=compareData.ChartSeries.Points[index];
                    if(point==null||point.YValues==null||point.YValues.Length==0)
                    {
                        continue;
                    }
                    var value=point.YValues[0];
                    maximum=Math.Max(maximum,value);
                    minimum=Math.Min(minimum,value);
                }
            }
            // Infinity remains when nothing was scanned or every point lacked Y values. NaN on a
            // chart axis Minimum or Maximum makes that bound automatic again.
            if(double.IsInfinity(minimum)||double.IsInfinity(maximum))
            {
                minimum=maximum=double.NaN;
            }
            else
            {
                // The span always covers at least -2.5 to 2.5 and is then widened to whole
                // numbers. For example, data from -1.3 to 3.7 gives min -2.5 and max 3.7, which
                // become -3 and 4.
                maximum=Math.Max(maximum,+2.5);
                minimum=Math.Min(minimum,-2.5);
                minimum=Math.Floor(minimum);
                maximum=Math.Ceiling(maximum);
            }
            // The slider handler only stores the bounds. The axes change once the posted message
            // leads to ApplyRangeBounds.
            rangeBounds.Value=new Tuple<double,double,double,double>(begin,end,minimum,maximum);
            beeUI.UIExtensions.PostMessage(HWND,1026u,IntPtr.Zero,IntPtr.Zero);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void ApplyRangeBounds(Tuple<double,double,double,double> bounds)
        {
            if(bounds==null)
            {
                return;
            }
            // Items 1 and 2 set the X axis range, and items 3 and 4 set the Y2 bounds.
            SetAxisYBounds(bounds.Item1,bounds.Item2,bounds.Item3,bounds.Item4);
        }
        void SetAxisYBounds(double begin,double end,double minimum,double maximum)
        {
            IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.SetAxisRange(chart.ChartAreas[0].AxisX,begin,'ʋ',702);
            IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.SetAxisRange(chart.ChartAreas[0].AxisX,end,'ɋ',637);
            chart.ChartAreas[0].AxisY2.Minimum=minimum;
            chart.ChartAreas[0].AxisY2.Maximum=maximum;
        }
        void FocusChartIfNeeded(object sender,EventArgs e)
        {
            // Cleared first so a stale control is not refocused when this form is not the active
            // one.
            compareData.HostControl=null;
            var parent=IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.FindParentForm(this,'Ȁ',532);
            if(Form.ActiveForm==(parent as Form))
            {
                var handle=GetFocus();
                if(handle!=IntPtr.Zero)
                {
                    compareData.HostControl=Control.FromHandle(handle);
                }
                chart.Focus();
            }
        }
        void OnChartCursorMoved(object sender,EventArgs e)
        {
            // Moves the cursor one unit below the X axis minimum so no point is marked, then
            // returns focus to the control recorded by FocusChartIfNeeded.
            chart.ChartAreas[0].CursorX.SetCursorPosition(IxroLio.Volatility.Properties.Resources.GetAxisMinimum(chart.ChartAreas[0].AxisX,1018,948)-1);
            if(compareData.HostControl!=null)
            {
                compareData.HostControl.Focus();
            }
        }
        void OnMouseWheelZoom(object sender,MouseEventArgs e)
        {
            // One wheel notch is a Delta of 120. A forward notch (step 1) pulls both ends in by
            // one, and a backward notch widens the range. With integer division, a Delta below 120
            // gives step 0 and no change.
            var step=e.Delta/120;
            var begin=(int)compareData.RangeSlider.Range.Begin;
            var end=(int)compareData.RangeSlider.Range.End;
            begin+=step;
            end-=step;
            if(end>compareData.RangeSlider.Maximum)
            {
                end=(int)compareData.RangeSlider.Maximum;
            }
            if(begin<compareData.RangeSlider.Minimum)
            {
                begin=(int)compareData.RangeSlider.Minimum;
            }
            // After clamping to the slider limits, a range that would collapse or invert is
            // dropped.
            if(begin>=end)
            {
                return;
            }
            compareData.RangeSlider.Range=new NRange1DD(begin,end);
        }
        void OnChartMouseMove(object sender,MouseEventArgs e)
        {
            var position=default(PointF);
            position.X=IxroLio.Volatility.Properties.Resources.GetMouseCoordinate(e,246,213);
            position.Y=IxroLio.Volatility.Properties.Resources.GetMouseCoordinate(e,26,62);
            chart.ChartAreas[0].CursorX.SetCursorPixelPosition(position,true);
            var cursorPosition=chart.ChartAreas[0].CursorX.Position;
            if(double.IsNaN(cursorPosition))
            {
                return;
            }
            var count=compareData.ChartSeries.Points.Count;
            // Cursor positions are one-based against point indices, so position 5 selects point 4.
            var index=(int)ColorPickerForm.RoundOrCeil(cursorPosition-1,'ˠ','ʣ');
            if(index<0||index>=count)
            {
                return;
            }
            var date=DateTime.FromOADate(compareData.ChartSeries.Points[index].XValue);
            compareData.ValueLabel.Text=date.ToString(chart.ChartAreas[0].AxisX.LabelStyle.Format);
            statusLabel.Text=compareData.ChartSeries.Points[index].YValues[0].ToString(StringTable.LookupString(6L,3,1668618973,null),CultureInfo.InvariantCulture);
        }
    }
}
