/*
 * A SuperGrid gauge editor that draws a linear scale with one draggable yellow bar pointer. Each
 * constructor builds the scale first and then subscribes to pointer changes. When the pointer
 * moves, the handler clamps out-of-range values to the scale's minimum or maximum and writes the
 * clamped value back to the pointer and the edited cell. Otherwise it copies the new value into
 * the cell at index 4 of the same grid row.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Instrumentation;
using Microsoft.VisualBasic.CompilerServices;

namespace beeOptimizer
{
    /// <summary>
    /// A specialized GridGaugeEditControl that displays a linear scale
    /// </summary>
    public partial class MyGridGaugeEditControl : DevComponents.DotNetBar.SuperGrid.GridGaugeEditControl
    {
        #region " Constructors "
        public MyGridGaugeEditControl()
        {
            // Uses zero for the minimum, the maximum and the snap step.
            CreateScale();

            PointerValueChanged += OnPointerValueChanged;
        }

        /// <summary>
        /// MinVal and MaxVal set both the scale range and its limits, and SnapSize sets both the
        /// tick interval and the pointer snap step.
        /// </summary>
        public MyGridGaugeEditControl(double MinVal, double MaxVal, double SnapSize)
        {
            CreateScale(MinVal, MaxVal, SnapSize);

            PointerValueChanged += OnPointerValueChanged;
        }
        #endregion


        #region "Scale Setup and Methods"

        private void CreateScale(double MinVal, double MaxVal, double SnapSize)
        {
            GaugeLinearScale scale;
            GaugeSection section;
            GaugePointer pntr;

            Frame.Style = GaugeFrameStyle.None;

            scale = new GaugeLinearScale();
            scale.Width = 0.3f;
            scale.Size = new SizeF(0.9f, 0.81f);
            scale.Location = new PointF(0.5f, 0.5f);
            scale.Name = "Scale1";

            scale.BorderWidth = 1;
            scale.MinValue = MinVal;
            scale.MaxValue = MaxVal;
            scale.MinLimit = MinVal;
            scale.MaxLimit = MaxVal;

            // The same SnapSize is reused for pointer snapping further down, so pointer stops and
            // major ticks share one step, for example 2 on a 0 to 10 scale.
            scale.MajorTickMarks.Interval = SnapSize;

            scale.Labels.Visible = true;
            scale.Labels.Layout.Font = new Font("Arial", 10f);
            scale.Labels.Layout.RotateLabel = false;

            scale.MajorTickMarks.Layout.Length = 0.2f;
            scale.MajorTickMarks.Layout.Width = 0.2f;
            scale.MajorTickMarks.Layout.Style = GaugeMarkerStyle.Circle;
            scale.MajorTickMarks.Layout.FillColor = new GradientFillColor(Color.White);
            scale.MajorTickMarks.Layout.FillColor.BorderColor = Color.DimGray;
            scale.MajorTickMarks.Layout.FillColor.BorderWidth = 1;

            // The event handler reaches this scale as LinearScales[0] and this pointer as
            // Pointers[0], so they must remain the first scale and the first pointer.
            LinearScales.Add(scale);

            section = new GaugeSection(scale);
            section.Width = 0.8f;
            section.FillColor = new GradientFillColor(Color.Red, Color.Green);
            scale.Sections.Add(section);

            pntr = new GaugePointer(scale);
            pntr.Name = "Directional";
            pntr.Style = PointerStyle.Bar;
            pntr.MarkerStyle = GaugeMarkerStyle.Wedge;
            pntr.Placement = DisplayPlacement.Far;
            pntr.ScaleOffset = 0.03f;
            pntr.Width = 0.3f;
            pntr.Length = 0.3f;
            pntr.Origin = PointerOrigin.Custom;

            pntr.OriginInterval = 0;
            pntr.AllowUserChange = true;
            pntr.ChangeCursor = Cursors.Hand;

            pntr.FillColor = new GradientFillColor(Color.Yellow);
            pntr.FillColor.BorderColor = Color.DimGray;
            pntr.FillColor.BorderWidth = 1;
            pntr.SnapInterval = SnapSize;
            pntr.HonorMaxPin = true;
            pntr.HonorMinPin = true;

            scale.Pointers.Add(pntr);
        }

        private void CreateScale()
        {
            CreateScale(0, 0, 0);
        }

        #endregion

        #region "Event Handlers"

        private void OnPointerValueChanged(object sender, PointerChangedEventArgs e)
        {
            // A value below the minimum puts the pointer back at the minimum. If a cell is being
            // edited, the cell gets that value and the method returns without updating the row's
            // cell at index 4.
            if (e.NewValue < LinearScales[0].MinValue)
            {
                LinearScales[0].Pointers[0].Value = LinearScales[0].MinValue;
                if (EditorCell != null)
                {
                    EditorCell.Value = LinearScales[0].MinValue;
                    return;
                }
            }

            // With a maximum of 10, a new value of 12 resets the pointer and the edited cell to 10
            // and then returns.
            if (e.NewValue > LinearScales[0].MaxValue)
            {
                LinearScales[0].Pointers[0].Value = LinearScales[0].MaxValue;
                if (EditorCell != null)
                {
                    EditorCell.Value = LinearScales[0].MaxValue;
                    return;
                }
            }

            // Only in-range values, and clamped values when no cell is being edited, reach this
            // mirror step.
            UpdateLabel(e.NewValue);
        }

        private void UpdateLabel(double a)
        {
            if (EditorCell != null)
            {
                // Uses a late-bound comparison because the cell holds an object, and writes only
                // when the stored value differs from the pointer value.
                if (Operators.ConditionalCompareObjectNotEqual(EditorCell.GridRow.Cells[4].Value, a, false))
                {
                    EditorCell.GridRow.Cells[4].Value = a;
                }
            }
        }

        #endregion
    }
}
