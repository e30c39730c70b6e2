/*
 * Builds and drives the settings panel for the candle footprint price style. The constructor fills
 * the display-item, drawing-style and line-style combo boxes from alphabetically sorted lists,
 * picks theme-dependent preset images, wires the preset and checkbox handlers, and resizes the
 * panel around an optional data-feed warning. Values come in through the StyleParameters setter,
 * which keeps the CandlesFootprintParameters object in gr.Parameters and copies its fields into
 * the controls. The getter writes the control values back into that same object and returns it.
 * The preset buttons overwrite selections and colors and then call OnValueChanged. The
 * last-price-line style combo is owner-drawn with hand-built dash patterns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using ComboItem = beeUI.ComboItem;

namespace ChartDialogs
{
	internal sealed partial class PriceStyleSettingsPanel2 : PriceStylePanel
	{
		/// <summary>
		/// Container released in Dispose when disposing is true.
		/// </summary>
		private IContainer components;

		private Label headerLabel;

		private Label sidesLabel;

		private Label colorsLabel;

		private ComboBoxEx leftItemCombo;

		private ComboBoxEx leftStyleCombo;

		private ColorPickerButton leftColorPicker;

		private ComboBoxEx rightItemCombo;

		private ColorPickerButton rightColorPicker;

		private IntegerInput tickGroupingInput;

		private Label combinationsLabel;

		private Label candleLabel;

		private ComboBoxEx topItemCombo;

		private Line separatorLine;

		private ComboBoxEx bottomItemCombo;

		private ButtonX preset3Button;

		private ButtonX preset4Button;

		private ButtonX moreButton;

		private Label presetsLabel;

		/// <summary>
		/// Root layout table of the panel.
		/// </summary>
		private beeTableLayoutPanel mainTable;

		private CheckBoxX lastPriceLineCheck;

		private ColorPickerButton lastPriceLineColorPicker;

		private ComboBoxEx lastPriceLineStyleCombo;

		/// <summary>
		/// Its last row holds the warning text; the constructor either collapses that row to zero
		/// height or sizes it to the measured text.
		/// </summary>
		private beeTableLayoutPanel messageTable;

		private miraFen.beeAnalyzerDialogManager.AnalyzerDialogControls gr;

		/// <summary>
		/// The order matters: gr is created before InitializeComponent, and every combo is cleared
		/// and refilled before any selection is made, so selections only apply to freshly loaded
		/// items.
		/// </summary>
		public PriceStyleSettingsPanel2(SymbolSelection symbol) : base(symbol)
		{
			this.gr = new miraFen.beeAnalyzerDialogManager.AnalyzerDialogControls();
			this.InitializeComponent();
			this.PriceStyle = PriceStyleEnum.psCandleFootprint;

			// Keyed by display text, so the combos list items alphabetically; a duplicate text
			// would make Add throw ArgumentException and abort construction.
			SortedDictionary<string, TradesAndVolumesTotalCandleDisplayItem> totalItems = new SortedDictionary<string, TradesAndVolumesTotalCandleDisplayItem>();
			foreach (TradesAndVolumesTotalCandleDisplayItem item in TradesAndVolumesTotalCandleDisplayItemExtensions.GetAvailableItems())
			{
				totalItems.Add(item.AsText(), item);
			}

			SortedDictionary<string, TradesAndVolumesDisplayItem> displayItems = new SortedDictionary<string, TradesAndVolumesDisplayItem>();
			foreach (TradesAndVolumesDisplayItem item in TradesAndVolumesDisplayItemExtensions.GetAvailableItems())
			{
				displayItems.Add(item.AsText(), item);
			}

			// The count is (n - 1) * (n / 2) for n display items, with integer division. It is
			// then multiplied by (m - 1) * (m / 2) for m total items when m is nonzero. For
			// example, n = 6 and m = 7 give 5 * 3 = 15, then 15 * 6 * 3 = 270. With n = 5 it is 4
			// * 2 = 8, and with n = 0 it is 0.
			int combinations = displayItems.Count > 0 ? (displayItems.Count - 1) * (displayItems.Count / 2) : 0;
			if (totalItems.Count > 0)
			{
				combinations = combinations * (totalItems.Count - 1) * (totalItems.Count / 2);
			}
			this.combinationsLabel.Text = string.Format(miraFen.Resources.CtlPriceStyleCandlesFootprint.CombinationsFormat, combinations);

			// Top and bottom combos get the same item set, and so do left and right, so each pair
			// offers identical choices in the same sorted order.
			this.topItemCombo.Items.Clear();
			this.bottomItemCombo.Items.Clear();
			foreach (KeyValuePair<string, TradesAndVolumesTotalCandleDisplayItem> pair in totalItems)
			{
				ChartGroupForm.AddComboItems(this.topItemCombo, pair.Key, (int)pair.Value, 157, 239);
				ChartGroupForm.AddComboItems(this.bottomItemCombo, pair.Key, (int)pair.Value, 9, 123);
			}

			this.leftItemCombo.Items.Clear();
			this.rightItemCombo.Items.Clear();
			foreach (KeyValuePair<string, TradesAndVolumesDisplayItem> pair in displayItems)
			{
				ChartGroupForm.AddComboItems(this.leftItemCombo, pair.Key, (int)pair.Value, 981, 935);
				ChartGroupForm.AddComboItems(this.rightItemCombo, pair.Key, (int)pair.Value, 13, 127);
			}

			SortedDictionary<string, FootprintDrawingStyle> drawingStyles = new SortedDictionary<string, FootprintDrawingStyle>();
			foreach (FootprintDrawingStyle style in FootprintDrawingStyleExtensions.GetAvailableStyles())
			{
				drawingStyles.Add(style.AsText(), style);
			}

			this.leftStyleCombo.Items.Clear();
			this.gr.RightStyleCombo.Items.Clear();
			foreach (KeyValuePair<string, FootprintDrawingStyle> pair in drawingStyles)
			{
				ChartGroupForm.AddComboItems(this.leftStyleCombo, pair.Key, (int)pair.Value, 171, 217);
				ChartGroupForm.AddComboItems(this.gr.RightStyleCombo, pair.Key, (int)pair.Value, 407, 485);
			}

			// When the value read from the theme base color exceeds 127, presets 4 and 5 use their
			// bright images, otherwise their dark ones. Presets 1 to 3 use the same image in both
			// cases.
			MetroColorGeneratorParameters themeColors = StyleManager.MetroColorGeneratorParameters;
			if (ChartStyleData.ReadColorValue(themeColors.BaseColor, 426, 'Ƹ') > 127)
			{
				this.preset4Button.Image = miraFen.Resources.Images.FootprintPreset4Bright;
				this.gr.Preset5Button.Image = miraFen.Resources.Images.FootprintPreset5Bright;
			}
			else
			{
				this.preset4Button.Image = miraFen.Resources.Images.FootprintPreset4Dark;
				this.gr.Preset5Button.Image = miraFen.Resources.Images.FootprintPreset5Dark;
			}
			this.gr.Preset1Button.Image = miraFen.Resources.Images.FootprintPreset1;
			this.gr.Preset2Button.Image = miraFen.Resources.Images.FootprintPreset2;
			this.preset3Button.Image = miraFen.Resources.Images.FootprintPreset3;

			this.gr.Preset1Button.Click += new EventHandler(this.Preset1Button_Click);
			this.gr.Preset2Button.Click += new EventHandler(this.Preset2Button_Click);
			this.preset3Button.Click += new EventHandler(this.Preset3Button_Click);
			this.preset4Button.Click += new EventHandler(this.Preset4Button_Click);
			this.gr.Preset5Button.Click += new EventHandler(this.Preset5Button_Click);
			this.moreButton.Click += new EventHandler(this.MoreButton_Click);

			// The dash styles are listed with false passed to GetAvailableItems, and after
			// filling, the item with value 2 is preselected until ApplyStyleParameters replaces
			// it.
			this.lastPriceLineStyleCombo.Items.Clear();
			foreach (KeyValuePair<string, D2DDashStyle> pair in D2DDashStyleExtensions.GetAvailableItems(false))
			{
				ChartGroupForm.AddComboItems(this.lastPriceLineStyleCombo, pair.Key, (int)pair.Value, 774, 884);
			}
			ComboItem.SetComboItem(this.lastPriceLineStyleCombo, 2);
			this.lastPriceLineCheck.CheckedChanged += new EventHandler(this.LastPriceLineCheck_CheckedChanged);
			// OwnerDrawVariable hands all painting of the style items to LineStyleCombo_DrawItem.
			this.lastPriceLineStyleCombo.DrawMode = DrawMode.OwnerDrawVariable;
			this.lastPriceLineStyleCombo.DrawItem += new DrawItemEventHandler(this.LineStyleCombo_DrawItem);

			// The null-conditional call leaves warning null when no data feed is found for the
			// symbol, which takes the same path as an empty message.
			string warning = ColoredAreasForm.GetDataFeedForSelection(symbol, 977, 898)?.GetHistoricalDataFilteredWarningMessage();
			int lastRow = this.messageTable.RowCount - 1;
			// With no warning, the panel shrinks by the row's rounded height and the row is set to
			// 0, so no blank band remains.
			if (string.IsNullOrEmpty(warning))
			{
				this.gr.WarningLabel.Visible = false;
				this.Height -= (int)Math.Round((double)this.messageTable.RowStyles[lastRow].Height);
				this.messageTable.RowStyles[lastRow].Height = 0f;
			}
			else
			{
				this.gr.WarningLabel.WordWrap = true;
				this.gr.WarningLabel.EnableMarkup = true;
				// Text is measured with word wrap at the label width minus 44. The row becomes the
				// text height plus 6, and the panel grows by the difference plus 12. For example,
				// a 20 px label and 50 px of text give a 56 px row and a panel 42 px taller.
				Size textSize = new Size(this.gr.WarningLabel.Width - 44, 0);
				textSize = TextRenderer.MeasureText(warning, this.Font, textSize, TextFormatFlags.WordBreak);
				this.gr.WarningLabel.Text = warning;
				int heightDelta = textSize.Height - this.gr.WarningLabel.Height;
				this.messageTable.RowStyles[lastRow].Height = (float)(textSize.Height + 6);
				this.Height = this.Height + heightDelta + 12;
			}
			// Only absolute http or https links are opened, through the shell. Relative links,
			// malformed ones and other schemes return without action.
			this.gr.WarningLabel.MarkupLinkClick += (sender, e) =>
			{
				Uri link;
				if (!Uri.TryCreate(e.HRef, UriKind.Absolute, out link) || (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps))
				{
					return;
				}
				ProcessStartInfo startInfo = new ProcessStartInfo();
				startInfo.FileName = e.HRef;
				startInfo.UseShellExecute = true;
				Process.Start(startInfo);
			};
		}

		/// <summary>
		/// The getter rebuilds from the current control state on each read and returns null until
		/// the setter has received a CandlesFootprintParameters.
		/// </summary>
		public override PriceStyleParameters StyleParameters
		{
			get
			{
				return this.BuildParameters();
			}
			set
			{
				// A null value or a different parameters type is ignored, leaving both the stored
				// object and the controls unchanged.
				CandlesFootprintParameters parameters = value as CandlesFootprintParameters;
				if (parameters != null)
				{
					this.gr.Parameters = parameters;
					this.ApplyStyleParameters(parameters);
				}
			}
		}

		/// <summary>
		/// Copies the fields into the controls only; unlike the setter, it does not store the
		/// object, so BuildParameters still writes into whatever gr.Parameters already holds.
		/// </summary>
		public override void ApplyStyleParameters(PriceStyleParameters s)
		{
			CandlesFootprintParameters parameters = s as CandlesFootprintParameters;
			if (parameters == null)
			{
				return;
			}
			ComboItem.SetComboItem(this.topItemCombo, (int)parameters.TopDisplayItem);
			ComboItem.SetComboItem(this.bottomItemCombo, (int)parameters.BottomDisplayItem);
			ComboItem.SetComboItem(this.leftItemCombo, (int)parameters.LeftDisplayItem);
			ComboItem.SetComboItem(this.rightItemCombo, (int)parameters.RightDisplayItem);
			ComboItem.SetComboItem(this.leftStyleCombo, (int)parameters.LeftDrawingStyle);
			ComboItem.SetComboItem(this.gr.RightStyleCombo, (int)parameters.RightDrawingStyle);
			this.leftColorPicker.SelectedColor = parameters.LeftColor.ToGDIColor();
			this.rightColorPicker.SelectedColor = parameters.RightColor.ToGDIColor();
			this.tickGroupingInput.Value = parameters.TickGrouping;
			this.lastPriceLineCheck.Checked = parameters.DrawLastPriceLine;
			this.lastPriceLineColorPicker.SelectedColor = parameters.LastPriceLineColor.ToGDIColor();
			// The float width is rounded to an int and clamped to at least 1. With Math.Round's
			// default to-even rounding, 2.5 gives 2, and 0.4 gives 0, which is raised to 1.
			this.gr.LastPriceLineWidthInput.Value = Math.Max((int)Math.Round((double)parameters.LastPriceLineWidth), 1);
			ComboItem.SetComboItem(this.lastPriceLineStyleCombo, (int)parameters.LastPriceLineStyle);
			// Called directly so that the enabled state of the last-price-line controls is synced
			// from the loaded value rather than depending on the change event.
			this.LastPriceLineCheck_CheckedChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Mutates and returns the stored object itself rather than a copy, so the caller gets the
		/// same instance the setter received.
		/// </summary>
		private CandlesFootprintParameters BuildParameters()
		{
			if (this.gr.Parameters == null)
			{
				return null;
			}
			// The second arguments here (6, 6, 4, 5, 0, 0) are the same values Preset1 selects,
			// and 2 for the line style matches the constructor's preselection.
			this.gr.Parameters.TopDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)ComboItem.GetComboValue(this.topItemCombo, 6);
			this.gr.Parameters.BottomDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)ComboItem.GetComboValue(this.bottomItemCombo, 6);
			this.gr.Parameters.LeftDisplayItem = (TradesAndVolumesDisplayItem)ComboItem.GetComboValue(this.leftItemCombo, 4);
			this.gr.Parameters.RightDisplayItem = (TradesAndVolumesDisplayItem)ComboItem.GetComboValue(this.rightItemCombo, 5);
			this.gr.Parameters.LeftDrawingStyle = (FootprintDrawingStyle)ComboItem.GetComboValue(this.leftStyleCombo, 0);
			this.gr.Parameters.RightDrawingStyle = (FootprintDrawingStyle)ComboItem.GetComboValue(this.gr.RightStyleCombo, 0);
			this.gr.Parameters.LeftColor = D2DColor.FromGDIColor(this.leftColorPicker.SelectedColor);
			this.gr.Parameters.RightColor = D2DColor.FromGDIColor(this.rightColorPicker.SelectedColor);
			this.gr.Parameters.TickGrouping = this.tickGroupingInput.Value;
			this.gr.Parameters.DrawLastPriceLine = this.lastPriceLineCheck.Checked;
			this.gr.Parameters.LastPriceLineColor = D2DColor.FromGDIColor(this.lastPriceLineColorPicker.SelectedColor);
			this.gr.Parameters.LastPriceLineWidth = (float)this.gr.LastPriceLineWidthInput.Value;
			this.gr.Parameters.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(this.lastPriceLineStyleCombo, 2);
			return this.gr.Parameters;
		}

		/// <summary>
		/// Presets 1 to 3 share top/bottom 6/6 and left/right 4/5. They differ in drawing style (0
		/// or 1) and colors. No preset touches tick grouping or the last price line, and each calls
		/// OnValueChanged once, after all controls are set.
		/// </summary>
		private void Preset1Button_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.topItemCombo, 6);
			ComboItem.SetComboItem(this.bottomItemCombo, 6);
			ComboItem.SetComboItem(this.leftItemCombo, 4);
			ComboItem.SetComboItem(this.rightItemCombo, 5);
			ComboItem.SetComboItem(this.leftStyleCombo, 0);
			ComboItem.SetComboItem(this.gr.RightStyleCombo, 0);
			this.leftColorPicker.SelectedColor = Color.DodgerBlue;
			this.rightColorPicker.SelectedColor = Color.DodgerBlue;
			this.OnValueChanged();
		}

		private void Preset2Button_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.topItemCombo, 6);
			ComboItem.SetComboItem(this.bottomItemCombo, 6);
			ComboItem.SetComboItem(this.leftItemCombo, 4);
			ComboItem.SetComboItem(this.rightItemCombo, 5);
			ComboItem.SetComboItem(this.leftStyleCombo, 0);
			ComboItem.SetComboItem(this.gr.RightStyleCombo, 0);
			this.leftColorPicker.SelectedColor = Color.Green;
			this.rightColorPicker.SelectedColor = Color.Red;
			this.OnValueChanged();
		}

		private void Preset3Button_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.topItemCombo, 6);
			ComboItem.SetComboItem(this.bottomItemCombo, 6);
			ComboItem.SetComboItem(this.leftItemCombo, 4);
			ComboItem.SetComboItem(this.rightItemCombo, 5);
			ComboItem.SetComboItem(this.leftStyleCombo, 1);
			ComboItem.SetComboItem(this.gr.RightStyleCombo, 1);
			this.leftColorPicker.SelectedColor = Color.Green;
			this.rightColorPicker.SelectedColor = Color.Red;
			this.OnValueChanged();
		}

		/// <summary>
		/// Presets 4 and 5 select top 2 and bottom 1 instead of 6/6; otherwise they match presets 2
		/// and 3.
		/// </summary>
		private void Preset4Button_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.topItemCombo, 2);
			ComboItem.SetComboItem(this.bottomItemCombo, 1);
			ComboItem.SetComboItem(this.leftItemCombo, 4);
			ComboItem.SetComboItem(this.rightItemCombo, 5);
			ComboItem.SetComboItem(this.leftStyleCombo, 0);
			ComboItem.SetComboItem(this.gr.RightStyleCombo, 0);
			this.leftColorPicker.SelectedColor = Color.Green;
			this.rightColorPicker.SelectedColor = Color.Red;
			this.OnValueChanged();
		}

		private void Preset5Button_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.topItemCombo, 2);
			ComboItem.SetComboItem(this.bottomItemCombo, 1);
			ComboItem.SetComboItem(this.leftItemCombo, 4);
			ComboItem.SetComboItem(this.rightItemCombo, 5);
			ComboItem.SetComboItem(this.leftStyleCombo, 1);
			ComboItem.SetComboItem(this.gr.RightStyleCombo, 1);
			this.leftColorPicker.SelectedColor = Color.Green;
			this.rightColorPicker.SelectedColor = Color.Red;
			this.OnValueChanged();
		}

		/// <summary>
		/// Swaps the collapsed panel for the expanded one; nothing here switches back.
		/// </summary>
		private void MoreButton_Click(object sender, EventArgs e)
		{
			this.gr.CollapsedPanel.Visible = false;
			this.gr.ExpandedPanel.Visible = true;
		}

		/// <summary>
		/// All six label and input controls of the last price line follow the checkbox state,
		/// FooterLabel included.
		/// </summary>
		private void LastPriceLineCheck_CheckedChanged(object sender, EventArgs e)
		{
			this.gr.LastPriceLineColorLabel.Enabled = this.lastPriceLineCheck.Checked;
			this.FooterLabel.Enabled = this.lastPriceLineCheck.Checked;
			this.gr.LastPriceLineWidthLabel.Enabled = this.lastPriceLineCheck.Checked;
			this.lastPriceLineColorPicker.Enabled = this.lastPriceLineCheck.Checked;
			this.gr.LastPriceLineWidthInput.Enabled = this.lastPriceLineCheck.Checked;
			this.lastPriceLineStyleCombo.Enabled = this.lastPriceLineCheck.Checked;
		}

		/// <summary>
		/// Paints one style item: a background in the canvas color, or in the theme base color when
		/// selected, and then a 2 px high line in the matching inverse color. The line is inset 5
		/// px at each side and centered vertically by Top + Height / 2 - 1. Negative indexes and
		/// non-ComboItem entries draw nothing, and styles with no case below get only the
		/// background.
		/// </summary>
		private void LineStyleCombo_DrawItem(object sender, DrawItemEventArgs e)
		{
			SolidBrush canvasBrush = null;
			SolidBrush inverseCanvasBrush = null;
			SolidBrush baseBrush = null;
			SolidBrush inverseBaseBrush = null;
			try
			{
				ComboBoxEx combo = sender as ComboBoxEx;
				if (combo == null || e.Index < 0)
				{
					return;
				}
				ComboItem item = combo.Items[e.Index] as ComboItem;
				if (item == null)
				{
					return;
				}
				// Any exception during drawing is swallowed by the empty catch, and finally
				// disposes whichever brushes were created before it occurred.
				D2DDashStyle style = (D2DDashStyle)item.Value;

				MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
				Color canvasColor = colors.CanvasColor;
				Color inverseCanvasColor = ObjectPropertiesForm.InverseColor(canvasColor, 'Ð', 132);
				// The parameters are read again before taking BaseColor.
				colors = StyleManager.MetroColorGeneratorParameters;
				Color baseColor = colors.BaseColor;
				Color inverseBaseColor = ObjectPropertiesForm.InverseColor(baseColor, 'Ħ', 370);
				canvasBrush = new SolidBrush(canvasColor);
				inverseCanvasBrush = new SolidBrush(inverseCanvasColor);
				baseBrush = new SolidBrush(baseColor);
				inverseBaseBrush = new SolidBrush(inverseBaseColor);

				bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				e.Graphics.FillRectangle(selected ? baseBrush : canvasBrush, e.Bounds);
				Brush lineBrush = selected ? inverseBaseBrush : inverseCanvasBrush;

				Rectangle bounds = e.Bounds;
				int x = bounds.Left + 5;
				int y = bounds.Top + bounds.Height / 2 - 1;
				int width = bounds.Width - 10;
				bool drawDash = true;

				switch (style)
				{
					case D2DDashStyle.Solid:
						e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
						break;
					// Each pass advances 4 px, plus 8 px on passes that draw, and drawing
					// alternates between passes. This yields 8 px dashes with 8 px gaps. For a
					// width of 30, dashes start at offsets 0 and 16, and the loop stops when less
					// than 4 px remain.
					case D2DDashStyle.Dash:
						while (true)
						{
							if (drawDash)
							{
								e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
								x += 8;
								width -= 8;
							}
							drawDash = !drawDash;
							if (width < 4)
							{
								break;
							}
							x += 4;
							width -= 4;
						}
						break;
					// Each 6 px step draws a 2 px dot 4 px into it. A width of 30 gives five dots,
					// at offsets 4, 10, 16, 22 and 28.
					case D2DDashStyle.Dot:
						while (width >= 6)
						{
							e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
							x += 6;
							width -= 6;
						}
						break;
					// Alternates an 8 px dash with a 10 px step that holds one dot at +4. A new
					// piece starts only while at least 8 px remain.
					case D2DDashStyle.DashDot:
						while (width >= 8)
						{
							if (drawDash)
							{
								e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
								x += 8;
								width -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
								x += 10;
								width -= 10;
							}
							drawDash = !drawDash;
						}
						break;
					// Alternates an 8 px dash with a 16 px step that holds dots at +4 and +10. As
					// above, a new piece starts only while at least 8 px remain.
					case D2DDashStyle.DashDotDot:
						while (width >= 8)
						{
							if (drawDash)
							{
								e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
								x += 8;
								width -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
								e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 10, y, 2, 2));
								x += 16;
								width -= 16;
							}
							drawDash = !drawDash;
						}
						break;
				}
			}
			catch
			{
			}
			finally
			{
				if (canvasBrush != null)
				{
					canvasBrush.Dispose();
				}
				if (inverseCanvasBrush != null)
				{
					inverseCanvasBrush.Dispose();
				}
				if (baseBrush != null)
				{
					baseBrush.Dispose();
				}
				if (inverseBaseBrush != null)
				{
					inverseBaseBrush.Dispose();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Holds layout, label and color-picker references as plain fields. The empty constructor
		/// leaves every field null until something assigns it.
		/// </summary>
		internal sealed class DialogControls
		{
			internal IContainer components;

			internal beeTableLayoutPanel layoutPanel;

			internal Label captionLabel;

			internal Label valueLabel;

			internal Label unitLabel;

			internal Label noteLabel;

			internal Label hintLabel;

			internal Label statusLabel;

			internal ColorPickerButton primaryColorPicker;

			internal ColorPickerButton secondaryColorPicker;

			internal DialogControls()
			{
			}
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime choose the field order, so the struct's memory layout
		/// must not be relied on.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct LayoutControls
		{
			internal IContainer components;

			internal beeTableLayoutPanel layoutPanel;

			internal Label titleLabel;

			internal Label subtitleLabel;

			internal IntegerInput sizeInput;

			internal ColorPickerButton colorPicker;

			internal ColorPickerButton borderColorPicker;

			internal Label detailLabel;

			internal IntegerInput lengthInput;

			internal Label unitsLabel;

			internal IntegerInput spacingInput;

			internal Label captionLabelX;

			internal Label infoLabel;

			internal ColorPickerButton accentColorPicker;

			internal LabelX messageLabelX;
		}

		/// <summary>
		/// String decoders and resource texts callers name in this class; their table is not in
		/// the source, so they return no text.
		/// </summary>
		internal static string ResolveCachedString(int id, char key, object unused, int salt)
		{
		    return string.Empty;
		}
	}
}
