/*
 * Edits the settings of an equi-volume price style through a panel of color pickers, checkboxes, a
 * width input and a line-style combo. SetStyleParameters keeps the given EquiVolumeParameters in
 * optionControls and ApplyParameters copies its values into the controls. GetStyleParameters then
 * writes the control values back into that same object and returns it. Two checkbox handlers
 * enable or disable the controls that depend on them, and the line-style combo is owner-drawn so
 * that each entry previews its dash pattern.
 */
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class EquiVolumeStyleForm : PriceStyleEditor
	{
		public EquiVolumeStyleForm(DataFeed.SymbolSelection symbolSelection) : base(symbolSelection)
		{
			// optionControls must exist before InitializeComponent, which assigns the table
			// layout, labels and combo into its properties; in the other order those assignments
			// would hit a null reference.
			this.optionControls = new global::miraFen.Resources.ctlChart.ChartOptionsControls();
			this.InitializeComponent();
			this.SetPriceStyle(PriceStyleEnum.psEquiVolume);
			this.optionControls.SeriesComboBox.Items.Clear();
			// Each ComboItem stores the dash style as an int, which ReadParameters and
			// OnLineStyleDrawItem cast back to D2DDashStyle.
			foreach (System.Collections.Generic.KeyValuePair<string, D2DDashStyle> keyValuePair in D2DDashStyleExtensions.GetAvailableItems(false))
			{
				this.optionControls.SeriesComboBox.Items.Add(new beeUI.ComboItem(keyValuePair.Key, (int)keyValuePair.Value));
			}
			// Index 2 must exist in the list just built, or setting it throws.
			this.optionControls.SeriesComboBox.SelectedIndex = 2;
			// The handlers are attached only after setup, so the enabled state of the dependent
			// controls is first synchronized when ApplyParameters runs.
			this.drawLastPriceLineCheckBox.CheckedChanged += new global::System.EventHandler(this.OnDrawLastPriceLineChanged);
			this.optionControls.SeriesComboBox.DrawItem += new global::System.Windows.Forms.DrawItemEventHandler(this.OnLineStyleDrawItem);
			this.ShowHeaderCheck.CheckedChanged += new global::System.EventHandler(this.OnDrawOutlinesChanged);
		}

		public override PriceStyleParameters GetStyleParameters()
		{
			return this.ReadParameters();
		}

		public override void SetStyleParameters(PriceStyleParameters parameters)
		{
			// Parameters of any other type are ignored, and the previously stored object stays in
			// place.
			EquiVolumeParameters equiVolumeParameters = parameters as EquiVolumeParameters;
			if (equiVolumeParameters != null)
			{
				// Stored before applying because ReadParameters later mutates and returns this
				// exact instance.
				this.optionControls.EquiVolumeParameters = equiVolumeParameters;
				this.ApplyParameters(equiVolumeParameters);
			}
		}

		public override void ApplyParameters(PriceStyleParameters parameters)
		{
			EquiVolumeParameters equiVolumeParameters;
			if ((equiVolumeParameters = (parameters as EquiVolumeParameters)) != null)
			{
				this.upColorButton.SelectedColor = equiVolumeParameters.UpColor.ToGDIColor();
				this.downColorButton.SelectedColor = equiVolumeParameters.DownColor.ToGDIColor();
				this.ShowHeaderCheck.Checked = equiVolumeParameters.DrawOutlines;
				this.upOutlineColorButton.SelectedColor = equiVolumeParameters.UpOutlineColor.ToGDIColor();
				this.downOutlineColorButton.SelectedColor = equiVolumeParameters.DownOutlineColor.ToGDIColor();
				this.drawLastPriceLineCheckBox.Checked = equiVolumeParameters.DrawLastPriceLine;
				this.lastPriceColorButton.SelectedColor = equiVolumeParameters.LastPriceLineColor.ToGDIColor();
				// Width is rounded and clamped to at least 1, matching the input's MinValue. For
				// example, 0.4 rounds to 0 and becomes 1, while 2.5 rounds to 2 under Math.Round's
				// default to-even rule.
				this.lastPriceWidthInput.Value = global::System.Math.Max((int)global::System.Math.Round((double)equiVolumeParameters.LastPriceLineWidth), 1);
				beeUI.ComboItem.SetComboItem(this.optionControls.SeriesComboBox, (int)equiVolumeParameters.LastPriceLineStyle);
				// Called directly because assigning Checked its current value raises no
				// CheckedChanged, which would leave enabled states stale.
				this.OnDrawOutlinesChanged(this, global::System.EventArgs.Empty);
				this.OnDrawLastPriceLineChanged(this, global::System.EventArgs.Empty);
			}
		}

		private EquiVolumeParameters ReadParameters()
		{
			// Null until SetStyleParameters has received an EquiVolumeParameters.
			if (this.optionControls.EquiVolumeParameters == null)
			{
				return null;
			}
			// Values are written in place, so the caller receives the instance it passed in, now
			// modified.
			this.optionControls.EquiVolumeParameters.UpColor = D2DColor.FromGDIColor(this.upColorButton.SelectedColor);
			this.optionControls.EquiVolumeParameters.DownColor = D2DColor.FromGDIColor(this.downColorButton.SelectedColor);
			this.optionControls.EquiVolumeParameters.DrawOutlines = this.ShowHeaderCheck.Checked;
			this.optionControls.EquiVolumeParameters.UpOutlineColor = D2DColor.FromGDIColor(this.upOutlineColorButton.SelectedColor);
			this.optionControls.EquiVolumeParameters.DownOutlineColor = D2DColor.FromGDIColor(this.downOutlineColorButton.SelectedColor);
			this.optionControls.EquiVolumeParameters.DrawLastPriceLine = this.drawLastPriceLineCheckBox.Checked;
			this.optionControls.EquiVolumeParameters.LastPriceLineColor = D2DColor.FromGDIColor(this.lastPriceColorButton.SelectedColor);
			this.optionControls.EquiVolumeParameters.LastPriceLineWidth = (float)this.lastPriceWidthInput.Value;
			this.optionControls.EquiVolumeParameters.LastPriceLineStyle = (D2DDashStyle)global::beeUI.ComboItem.GetComboValue(this.optionControls.SeriesComboBox, 2);
			return this.optionControls.EquiVolumeParameters;
		}

		/// <summary>
		/// Only the color, width and style controls for the last-price line follow the checkbox;
		/// the checkbox and its own label stay enabled.
		/// </summary>
		private void OnDrawLastPriceLineChanged(object sender, global::System.EventArgs e)
		{
			this.lastPriceColorLabel.Enabled = this.drawLastPriceLineCheckBox.Checked;
			this.optionControls.TitleLabel.Enabled = this.drawLastPriceLineCheckBox.Checked;
			this.lastPriceStyleLabel.Enabled = this.drawLastPriceLineCheckBox.Checked;
			this.lastPriceColorButton.Enabled = this.drawLastPriceLineCheckBox.Checked;
			this.lastPriceWidthInput.Enabled = this.drawLastPriceLineCheckBox.Checked;
			this.optionControls.SeriesComboBox.Enabled = this.drawLastPriceLineCheckBox.Checked;
		}

		/// <summary>
		/// Paints the item background with the style manager's canvas color, or its base color when
		/// the item is selected. It then draws a 2-pixel-high preview of the dash pattern in the
		/// inverted color, inset 5 pixels on each side.
		/// </summary>
		private void OnLineStyleDrawItem(object sender, global::System.Windows.Forms.DrawItemEventArgs e)
		{
			global::System.Drawing.SolidBrush canvasBrush = null;
			global::System.Drawing.SolidBrush canvasLineBrush = null;
			global::System.Drawing.SolidBrush selectedBrush = null;
			global::System.Drawing.SolidBrush selectedLineBrush = null;
			try
			{
				global::DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx = sender as global::DevComponents.DotNetBar.Controls.ComboBoxEx;
				// Index is negative when the combo draws with no item, such as an empty selection
				// area.
				if (comboBoxEx == null || e.Index < 0)
				{
					return;
				}
				global::beeUI.ComboItem comboItem = comboBoxEx.Items[e.Index] as global::beeUI.ComboItem;
				if (comboItem == null)
				{
					return;
				}
				D2DDashStyle dashStyle = (D2DDashStyle)comboItem.Value;
				global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters = global::DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
				System.Drawing.Color canvasColor = metroParameters.CanvasColor;
				System.Drawing.Color canvasLineColor = GetInverseColor(canvasColor);
				metroParameters = global::DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
				System.Drawing.Color selectedColor = metroParameters.BaseColor;
				System.Drawing.Color selectedLineColor = GetInverseColor(selectedColor);
				canvasBrush = new global::System.Drawing.SolidBrush(canvasColor);
				canvasLineBrush = new global::System.Drawing.SolidBrush(canvasLineColor);
				selectedBrush = new global::System.Drawing.SolidBrush(selectedColor);
				selectedLineBrush = new global::System.Drawing.SolidBrush(selectedLineColor);
				bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				e.Graphics.FillRectangle(isSelected ? selectedBrush : canvasBrush, e.Bounds);
				System.Drawing.Brush lineBrush = isSelected ? selectedLineBrush : canvasLineBrush;
				global::System.Drawing.Rectangle bounds = e.Bounds;
				int x = bounds.Left + 5;
				// Centers the 2-pixel line vertically: a bounds height of 16 gives Top + 7.
				int y = bounds.Top + bounds.Height / 2 - 1;
				int remaining = bounds.Width - 10;
				bool drawDash = true;
				switch (dashStyle)
				{
				// Dashes are 8 pixels long with 4-pixel gaps. With a width of 40, remaining starts
				// at 30 and the loop draws dashes at x offsets 5, 17 and 29.
				case D2DDashStyle.Dash:
					while (remaining >= 4)
					{
						if (drawDash)
						{
							e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x, y, 8, 2));
							x += 8;
							remaining -= 8;
						}
						else
						{
							x += 4;
							remaining -= 4;
						}
						drawDash = !drawDash;
					}
					break;
				// Each 6-pixel cell holds one 2x2 dot at offset 4.
				case D2DDashStyle.Dot:
					while (remaining >= 6)
					{
						e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x + 4, y, 2, 2));
						x += 6;
						remaining -= 6;
					}
					break;
				// Alternates an 8-pixel dash with a 10-pixel cell that holds a dot at offset 4.
				case D2DDashStyle.DashDot:
					while (remaining >= 8)
					{
						if (drawDash)
						{
							e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x, y, 8, 2));
							x += 8;
							remaining -= 8;
						}
						else
						{
							e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x + 4, y, 2, 2));
							x += 10;
							remaining -= 10;
						}
						drawDash = !drawDash;
					}
					break;
				// Alternates an 8-pixel dash with a 16-pixel cell that holds dots at offsets 4 and
				// 10.
				case D2DDashStyle.DashDotDot:
					while (remaining >= 8)
					{
						if (drawDash)
						{
							e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x, y, 8, 2));
							x += 8;
							remaining -= 8;
						}
						else
						{
							e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x + 4, y, 2, 2));
							e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x + 6 + 4, y, 2, 2));
							x += 16;
							remaining -= 16;
						}
						drawDash = !drawDash;
					}
					break;
				// Any other style, including solid, fills one bar across the whole remaining
				// width.
				default:
					e.Graphics.FillRectangle(lineBrush, new global::System.Drawing.Rectangle(x, y, remaining, 2));
					break;
				}
			}
			catch
			{
			}
			finally
			{
				// Runs even after an early return or a swallowed exception, so each brush created
				// is disposed.
				canvasBrush?.Dispose();
				canvasLineBrush?.Dispose();
				selectedBrush?.Dispose();
				selectedLineBrush?.Dispose();
			}
		}

		private static System.Drawing.Color GetInverseColor(System.Drawing.Color color)
		{
			// Inverts RGB and keeps alpha, so (30, 144, 255) becomes (225, 111, 0) and the line
			// contrasts with its background.
			return System.Drawing.Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
		}

		/// <summary>
		/// The outline color pickers and their labels follow the checkbox that is bound to
		/// DrawOutlines.
		/// </summary>
		private void OnDrawOutlinesChanged(object sender, global::System.EventArgs e)
		{
			this.downOutlineColorLabel.Enabled = this.ShowHeaderCheck.Checked;
			this.optionControls.ThirdLabel.Enabled = this.ShowHeaderCheck.Checked;
			this.downOutlineColorButton.Enabled = this.ShowHeaderCheck.Checked;
			this.upOutlineColorButton.Enabled = this.ShowHeaderCheck.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose, not from the
			// finalizer path.
			if (disposing && this.optionControls.Components != null)
			{
				this.optionControls.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Holds the designer-built controls and the parameters object that ApplyParameters reads
		/// and ReadParameters writes.
		/// </summary>
		private global::miraFen.Resources.ctlChart.ChartOptionsControls optionControls;

        /// <summary>
        /// Returns the wrapped Value; the char arguments play no part in the result.
        /// </summary>
        internal static double GetThreadSafeValue<T0>(T0 value, char key1, char key2) where T0 : calneVo.ThreadSafeDouble
        {
            return value.Value;
        }

        /// <summary>
        /// The name is assigned only if it is a string; any other type sets the name to null.
        /// </summary>
        internal static void SetItemName<T0, T1>(T0 item, T1 name, char key1, int key2) where T0 : System.Windows.Forms.ToolStripItem where T1 : class
        {
            item.Name = name as string;
        }

        /// <summary>
        /// Returns the item's Tag unchanged; the extra arguments do not affect it.
        /// </summary>
        internal static object GetItemTag<T0>(T0 item, char key1, int key2) where T0 : System.Windows.Forms.ToolStripItem
        {
            return item.Tag;
        }
	}
}
