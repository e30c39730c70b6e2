/*
 * A user control for editing a line's color, dash style and width. The constructor fills the style
 * list, then shows the given values in the picker, combo and number box. ReadFromControls copies
 * the edits back into the public fields, while SaveTo writes them straight from the controls into
 * a ChartStyleData, so neither call depends on the other.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using unvell.D2DLib;

using DevComponents.DotNetBar;

using beeUI;
using StockChartDX;

namespace ChartDialogs
{
	internal sealed partial class ObjectStyleEditor : System.Windows.Forms.UserControl
	{
		public D2DColor Color;
		public LineStyle LineStyle;
		/// <summary>
		/// The new modifier hides the inherited Control.Width, so this field holds the line width
		/// without resizing the control.
		/// </summary>
		public new int Width;
		private ObjectType ObjectKind;

		public ObjectStyleEditor(ObjectType objectType, D2DColor color, LineStyle lineStyle, int width, List<object> options = null)
		{
			this.InitializeComponent();

			this.ObjectKind = objectType;

			// Each item's value is cast straight to LineStyle, so item 4 reads back as
			// (LineStyle)4.
			this.ChartCombo.Items.Clear();
			this.ChartCombo.Items.Add(new ComboItem(miraFen.Resources.frmObjectProperties.LineStyleDash(), 0));
			this.ChartCombo.Items.Add(new ComboItem(miraFen.Resources.frmObjectProperties.LineStyleDot(), 1));
			this.ChartCombo.Items.Add(new ComboItem(miraFen.Resources.frmObjectProperties.LineStyleDashDot(), 2));
			this.ChartCombo.Items.Add(new ComboItem(miraFen.Resources.frmObjectProperties.LineStyleDashDotDot(), 3));
			this.ChartCombo.Items.Add(new ComboItem(miraFen.Resources.frmObjectProperties.LineStyleSolid(), 4));

			this.Color = color;
			this.LineStyle = lineStyle;
			this.Width = width;

			this.ColorButton.SelectedColor = this.Color.ToGDIColor();
			ComboItem.SetComboItem(this.ChartCombo, (int)this.LineStyle);
			this.WidthInput.Value = this.Width;
		}

		public void ReadFromControls()
		{
			this.Color = this.ColorButton.SelectedColor.ToD2DColor();

			try
			{
				// With no selection, SelectedItem is null and the cast throws, so the catch falls
				// back to the enum's zero value.
				this.LineStyle = (LineStyle)((ComboItem)(this.ChartCombo.SelectedItem)).Value;
			}
			catch
			{
				this.LineStyle = default(LineStyle);
			}

			// The designer limits this input to 1 through 50.
			this.Width = (this.WidthInput.Value);
		}

		public void SaveTo(ref ChartStyleData style)
		{
			// A null style leaves nothing to write, so the call returns without touching the
			// controls.
			if (style == null)	return;

			style.LineColor = this.ColorButton.SelectedColor.ToD2DColor();

			try
			{
				style.LineStyle = (LineStyle)((ComboItem)(this.ChartCombo.SelectedItem)).Value;
			}
			catch
			{
				style.LineStyle = default(LineStyle);
			}

			style.Thickness = (this.WidthInput.Value);
		}
	}
}
