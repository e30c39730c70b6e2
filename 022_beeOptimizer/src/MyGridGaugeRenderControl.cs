/*
 * Turns a SuperGrid cell editor into a slider-style gauge whose pointer value is copied into
 * column 4 of the row being edited. The constructor sets up one scale and one pointer and then
 * attaches the value-changed handler. That handler keeps the pointer inside the scale bounds: when
 * it goes beyond a bound, the pointer and the edited cell are set to that bound. Otherwise the new
 * value passes to CalculatePredictedResult, which writes it into the row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
using Microsoft.VisualBasic.CompilerServices;


namespace beeOptimizer
{
    public partial class MyGridGaugeRenderControl : GridGaugeEditControl
    {
        public MyGridGaugeRenderControl(Double MinVal, Double MaxVal, Double SnapSize)
        {
            InitializeGauge(MinVal, MaxVal, SnapSize);
            // The handler is attached last because it expects the scale and pointer created above
            // to be present.
            this.PointerValueChanged += MyGridGaugeRenderControl_PointerValueChanged;
        }

        private void InitializeGauge(Double MinVal, Double MaxVal, Double SnapSize)
        {
            GaugeLinearScale myGaugeLinearScale = new GaugeLinearScale();
            myGaugeLinearScale.Size = new SizeF(0.9f, 0.81f);
            myGaugeLinearScale.Location = new PointF(0.5f, 0.5f);
            myGaugeLinearScale.MinValue = MinVal;
            myGaugeLinearScale.MaxValue = MaxVal;

            myGaugeLinearScale.MajorTickMarks.Layout.Style = GaugeMarkerStyle.Rectangle;
            myGaugeLinearScale.MajorTickMarks.Layout.FillColor.StartColor = Color.White;
            myGaugeLinearScale.MajorTickMarks.Layout.FillColor.BorderColor = Color.DimGray;
            myGaugeLinearScale.MajorTickMarks.Layout.FillColor.BorderWidth = 1;

            // The scale must be added to LinearScales before the section and pointer, which are
            // built against it.
            this.LinearScales.Add(myGaugeLinearScale);

            GaugeSection mySection1 = new GaugeSection(myGaugeLinearScale);
            mySection1.Width = 0.8f;
            // The section fills with a gradient from red at its start to green at its end.
            mySection1.FillColor = new GradientFillColor();
            mySection1.FillColor.StartColor = Color.Red;
            mySection1.FillColor.EndColor = Color.Green;
            myGaugeLinearScale.Sections.Add(mySection1);

            GaugePointer myPointer1 = new GaugePointer(myGaugeLinearScale);
            myPointer1.Name = "handle";
            myPointer1.Style = PointerStyle.Marker;
            myPointer1.MarkerStyle = GaugeMarkerStyle.OctagonVertical;
            myPointer1.Placement = DisplayPlacement.Far;
            myPointer1.ScaleOffset = 0.03f;
            myPointer1.Width = 0.3f;
            myPointer1.Length = 0.3f;
            myPointer1.Origin = PointerOrigin.Complex;
            myPointer1.OriginInterval = 0;
            myPointer1.AllowUserChange = true;
            myPointer1.ChangeCursor = Cursors.Hand;
            myPointer1.FillColor.StartColor = Color.Yellow;
            myPointer1.FillColor.BorderColor = Color.DimGray;
            myPointer1.FillColor.BorderWidth = 1;
            // HonorMinPin and HonorMaxPin below are set together with snapping so the drag stays
            // within the pins.
            myPointer1.SnapInterval = SnapSize;
            myPointer1.HonorMaxPin = true;
            myPointer1.HonorMinPin = true;
            myGaugeLinearScale.Pointers.Add(myPointer1);
        }

        private void MyGridGaugeRenderControl_PointerValueChanged(object sender, PointerChangedEventArgs e)
        {
            // Example with MaxVal 100: a new value of 104 fails this test, passes the next one,
            // and the pointer and edited cell are set back to 100 with no write to cell 4.
            if (e.NewValue < this.LinearScales[0].MinValue)
            {
                this.LinearScales[0].Pointers[0].Value = this.LinearScales[0].MinValue;
                // Without an editor cell the value is still pulled back, but control falls through
                // to the later checks.
                if (this.EditorCell != null)
                {
                    this.EditorCell.Value = this.LinearScales[0].MinValue;
                    return;
                }
            }
            if (e.NewValue > this.LinearScales[0].MaxValue)
            {
                this.LinearScales[0].Pointers[0].Value = this.LinearScales[0].MaxValue;
                if (this.EditorCell != null)
                {
                    this.EditorCell.Value = this.LinearScales[0].MaxValue;
                    return;
                }
            }
            // In-range values go on to be copied into the row.
            CalculatePredictedResult(e.NewValue); 
        }
        
        
        private void CalculatePredictedResult(Double NewValue)
        {
            if (this.EditorCell == null) return;
            // Compares the stored object with the new double using Visual Basic comparison rules,
            // and leaves the cell alone when they already match.
            if (Operators.ConditionalCompareObjectEqual(this.EditorCell.GridRow.Cells[4].Value, NewValue, false)) return;
            this.EditorCell.GridRow.Cells[4].Value = NewValue;
        }
    }
}
