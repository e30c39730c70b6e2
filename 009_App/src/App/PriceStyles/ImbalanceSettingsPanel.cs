/*
 * Edits the settings of the candle imbalance price style. SetParameters keeps a reference to a
 * CandlesImbalanceParameters object, and ApplyParameters copies its values into input controls.
 * GetParameters writes the control values back into that same object and returns it. Checkbox and
 * combo handlers enable or disable the dependent zone and last-price-line controls, and an
 * owner-draw handler paints a sample of each dash style in the line-style combo. Most controls
 * live in a shared DesignControls holder whose member names do not match their use here. The class
 * ends with static helpers that act only when two integer keys pass an XOR check.
 */
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using unvell.D2DLib;

namespace App.PriceStyles {
	internal sealed class ImbalanceSettingsPanel : PriceStyleOptionsPanel {
		/// <summary>
		/// Holds the object being edited; GetParameters returns null until SetParameters has stored
		/// an imbalance object here.
		/// </summary>
		private CandlesImbalanceParameters imbalanceParameters;
		private System.Windows.Forms.Label imbalanceRatioLabel;
		private System.Windows.Forms.Label buyColorLabel;
		private System.Windows.Forms.Label sellColorLabel;
		private System.Windows.Forms.Label imbalanceColorLabel;
		private DevComponents.DotNetBar.Controls.CheckBoxX showZonesCheck;
		private DevComponents.DotNetBar.ColorPickerButton buyColorButton;
		private System.Windows.Forms.Label spacerLabel;
		private System.Windows.Forms.Label zonesLengthBarsLabel;
		private DevComponents.Editors.IntegerInput zonesLengthBarsInput;
		private System.Windows.Forms.Label lastPriceLineLabel;
		private System.Windows.Forms.Label lastPriceLineWidthLabel;
		private System.Windows.Forms.Label lastPriceLineStyleLabel;
		private DevComponents.DotNetBar.ColorPickerButton lastPriceLineColorButton;
		/// <summary>
		/// Shared control holder, used against its member names: OpacityInput carries the imbalance
		/// ratio as a percentage, ThicknessInput the tick grouping, WidthInput the
		/// consecutive-imbalance count and StyleCombo the zones length, while EnabledCheck,
		/// LengthInput and DirectionCombo hold the last price line switch, width and dash style.
		/// </summary>
		private AlertEditorForm.DesignControls controls;

		public ImbalanceSettingsPanel() {
			// Must be created before InitializeComponent, because that method assigns the new
			// controls into this holder; the reverse order would throw NullReferenceException.
			this.controls = new AlertEditorForm.DesignControls();
			this.InitializeComponent();
			this.SetPriceStyle(PriceStyleEnum.psCandleImbalance);
			// Keys are the formatted labels, so the combo lists zones lengths alphabetically by
			// label; two lengths with the same label would make Add throw ArgumentException.
			SortedDictionary<string, SupportResistanceZonesLength> sortedDictionary = new SortedDictionary<string, SupportResistanceZonesLength>();
			foreach (SupportResistanceZonesLength zonesLength in SupportResistanceZonesLengthExtensions.GetAvailableItems()) {
				string key = TpoParametersForm.FormatZonesLength(zonesLength, 972, 910);
				sortedDictionary.Add(key, zonesLength);
			}
			this.controls.StyleCombo.Items.Clear();
			foreach (KeyValuePair<string, SupportResistanceZonesLength> item in sortedDictionary) {
				ChartStyleSettings.AddItems(this.controls.StyleCombo, item.Key, (int)item.Value, 180, 230);
			}
			// Handlers are attached only after the items are filled, so clearing and filling the
			// combo does not call them.
			this.controls.StyleCombo.SelectedIndexChanged += new EventHandler(this.OnZonesLengthChanged);
			this.showZonesCheck.CheckedChanged += new EventHandler(this.OnShowZonesCheckedChanged);
			this.controls.DirectionCombo.Items.Clear();
			foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false)) {
				ChartStyleSettings.AddItems(this.controls.DirectionCombo, item.Key, (int)item.Value, 307, 353);
			}
			ChartSelectionPanel.SetComboSelection(this.controls.DirectionCombo, 2, 188, 174);
			this.controls.EnabledCheck.CheckedChanged += new EventHandler(this.OnLastPriceLineCheckedChanged);
			// Replaces the OwnerDrawFixed mode set in InitializeComponent; the DrawItem handler
			// below paints every item, so the combo shows dash samples instead of text.
			this.controls.DirectionCombo.DrawMode = DrawMode.OwnerDrawVariable;
			this.controls.DirectionCombo.DrawItem += new DrawItemEventHandler(this.OnDashStyleDrawItem);
		}

		public override PriceStyleParameters GetParameters() {
			return this.CollectParameters();
		}

		public override void SetParameters(PriceStyleParameters parameters) {
			// Any other parameter type is ignored, and the previously stored object stays in
			// place.
			CandlesImbalanceParameters candlesImbalanceParameters = parameters as CandlesImbalanceParameters;
			if (candlesImbalanceParameters == null) {
				return;
			}
			// Stored by reference: CollectParameters later writes edits into this same object
			// rather than into a new one.
			this.imbalanceParameters = candlesImbalanceParameters;
			this.ApplyParameters(candlesImbalanceParameters);
		}

		public override void ApplyParameters(PriceStyleParameters parameters) {
			CandlesImbalanceParameters candlesImbalanceParameters = parameters as CandlesImbalanceParameters;
			if (candlesImbalanceParameters == null) {
				return;
			}
			// The ratio is shown as a percentage: 1.5 becomes 150 after RoundPrice and the int
			// cast, and CollectParameters multiplies by 0.01 to get back 1.5.
			this.controls.OpacityInput.Value = (int)AreaSettingsForm.RoundPrice(candlesImbalanceParameters.ImbalanceRatio * 100d, 40, 82);
			this.controls.ThicknessInput.Value = candlesImbalanceParameters.TickGrouping;
			this.showZonesCheck.Checked = ThreeLineBreakSettingsPanel.GetShowSupportResistanceZones(candlesImbalanceParameters, 511, 459);
			this.controls.WidthInput.Value = candlesImbalanceParameters.ConsecutiveImbalance;
			// Set before the OnShowZonesCheckedChanged call below, so that call reads the new
			// zones length when it decides whether the bars input is enabled.
			ChartSelectionPanel.SetComboSelection(this.controls.StyleCombo, (int)candlesImbalanceParameters.SupportResistanceZonesLength, 446, 428);
			this.zonesLengthBarsInput.Value = StampedText.GetSrLengthBars(candlesImbalanceParameters, '\u0089', 'á');
			this.buyColorButton.SelectedColor = candlesImbalanceParameters.BuyColor.ToGDIColor();
			this.controls.ColorButton.SelectedColor = candlesImbalanceParameters.SellColor.ToGDIColor();
			this.controls.LineColorButton.SelectedColor = candlesImbalanceParameters.ImbalanceColor.ToGDIColor();
			// Called directly because assigning Checked may not raise CheckedChanged when the
			// value is unchanged, which would leave the enabled states stale.
			this.OnShowZonesCheckedChanged(this, EventArgs.Empty);
			this.controls.EnabledCheck.Checked = candlesImbalanceParameters.DrawLastPriceLine;
			this.lastPriceLineColorButton.SelectedColor = candlesImbalanceParameters.LastPriceLineColor.ToGDIColor();
			// The width is rounded to the nearest int, with midpoints going to even so 2.5 gives
			// 2, then raised to at least 1 to match the input's MinValue; 0.4 therefore gives 1.
			this.controls.LengthInput.Value = Math.Max((int)Math.Round((double)candlesImbalanceParameters.LastPriceLineWidth), 1);
			beeUI.ComboItem.SetComboItem(this.controls.DirectionCombo, (int)candlesImbalanceParameters.LastPriceLineStyle);
			this.OnLastPriceLineCheckedChanged(this, EventArgs.Empty);
		}

		private CandlesImbalanceParameters CollectParameters() {
			if (this.imbalanceParameters == null) {
				return null;
			}
			HeatmapSettingsPanel.SetImbalanceRatio(this.imbalanceParameters, this.controls.OpacityInput.Value * 0.01, 'Ϲ', 922);
			HeatmapSettingsPanel.SetTickGrouping(this.imbalanceParameters, this.controls.ThicknessInput.Value, 957, '\u0382');
			ChartSelectionPanel.SetShowResistanceZones(this.imbalanceParameters, this.showZonesCheck.Checked, 328, 'Ğ');
			ChartSelectionPanel.SetConsecutiveImbalance(this.imbalanceParameters, this.controls.WidthInput.Value, 'ɻ', 'ȁ');
			this.imbalanceParameters.SupportResistanceZonesLength = (SupportResistanceZonesLength)beeUI.ComboItem.GetComboValue(this.controls.StyleCombo, 0);
			PriceStyleSelector.SetSrLengthBars(this.imbalanceParameters, this.zonesLengthBarsInput.Value, 402, 439);
			this.imbalanceParameters.BuyColor = D2DColor.FromGDIColor(this.buyColorButton.SelectedColor);
			this.imbalanceParameters.SellColor = D2DColor.FromGDIColor(this.controls.ColorButton.SelectedColor);
			this.imbalanceParameters.ImbalanceColor = D2DColor.FromGDIColor(this.controls.LineColorButton.SelectedColor);
			this.imbalanceParameters.DrawLastPriceLine = this.controls.EnabledCheck.Checked;
			this.imbalanceParameters.LastPriceLineColor = D2DColor.FromGDIColor(this.lastPriceLineColorButton.SelectedColor);
			this.imbalanceParameters.LastPriceLineWidth = (float)this.controls.LengthInput.Value;
			this.imbalanceParameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(this.controls.DirectionCombo, 2);
			// Returns the object stored by SetParameters, now changed in place, not a copy.
			return this.imbalanceParameters;
		}

		private void OnShowZonesCheckedChanged(object sender, EventArgs e) {
			this.controls.ValueLabel.Enabled = this.showZonesCheck.Checked;
			this.controls.WidthInput.Enabled = this.showZonesCheck.Checked;
			this.controls.OpacityLabel.Enabled = this.showZonesCheck.Checked;
			this.controls.StyleCombo.Enabled = this.showZonesCheck.Checked;
			this.zonesLengthBarsLabel.Enabled = this.showZonesCheck.Checked;
			this.zonesLengthBarsInput.Enabled = this.showZonesCheck.Checked;
			// Runs last, so the enabled state it gives the bars label and input is the one that
			// stays.
			this.OnZonesLengthChanged(this, EventArgs.Empty);
		}

		private void OnZonesLengthChanged(object sender, EventArgs e) {
			// The bar count applies only when the selected zones length has value 2; any other
			// value disables its label and input.
			bool enabled = beeUI.ComboItem.GetComboValue(this.controls.StyleCombo, 0) == 2;
			this.zonesLengthBarsLabel.Enabled = enabled;
			this.zonesLengthBarsInput.Enabled = enabled;
		}

		private void OnLastPriceLineCheckedChanged(object sender, EventArgs e) {
			this.controls.ColorLabel.Enabled = this.controls.EnabledCheck.Checked;
			this.lastPriceLineWidthLabel.Enabled = this.controls.EnabledCheck.Checked;
			this.lastPriceLineStyleLabel.Enabled = this.controls.EnabledCheck.Checked;
			this.lastPriceLineColorButton.Enabled = this.controls.EnabledCheck.Checked;
			this.controls.LengthInput.Enabled = this.controls.EnabledCheck.Checked;
			this.controls.DirectionCombo.Enabled = this.controls.EnabledCheck.Checked;
		}

		/// <summary>
		/// Paints one dash-style item: fills the background with the metro canvas color, or the
		/// base color when selected, then draws a 2-pixel-high sample line inset 5 px from each
		/// side.
		/// </summary>
		private void OnDashStyleDrawItem(object sender, DrawItemEventArgs e) {
			SolidBrush backBrush = null;
			SolidBrush textBrush = null;
			SolidBrush selectedBackBrush = null;
			SolidBrush selectedTextBrush = null;
			try {
				DevComponents.DotNetBar.Controls.ComboBoxEx comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
				if (comboBox == null) {
					return;
				}
				// DrawItem can arrive with index -1 when there is no item to draw.
				if (e.Index < 0) {
					return;
				}
				beeUI.ComboItem comboItem = comboBox.Items[e.Index] as beeUI.ComboItem;
				if (comboItem == null) {
					return;
				}
				D2DDashStyle dashStyle = (D2DDashStyle)comboItem.Value;
				MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
				Color backColor = metroParameters.CanvasColor;
				Color textColor = miraFen.Resources.frmSelectChart.Ⴓ(backColor, 817, 869);
				metroParameters = StyleManager.MetroColorGeneratorParameters;
				Color selectedBackColor = metroParameters.BaseColor;
				Color selectedTextColor = miraFen.Resources.frmSelectChart.Ⴓ(selectedBackColor, 351, 267);
				backBrush = new SolidBrush(backColor);
				textBrush = new SolidBrush(textColor);
				selectedBackBrush = new SolidBrush(selectedBackColor);
				selectedTextBrush = new SolidBrush(selectedTextColor);
				bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
				Brush lineBrush = selected ? selectedTextBrush : textBrush;
				int left = e.Bounds.Left + 5;
				int width = e.Bounds.Width - 10;
				// Top of the 2-pixel line, centered: for a bounds height of 16 it is Top + 7,
				// covering rows 7 and 8.
				int middle = e.Bounds.Top + e.Bounds.Height / 2 - 1;
				switch (dashStyle) {
				case D2DDashStyle.Solid:
					e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, width, 2));
					break;
				// Repeats an 8 px dash and a 4 px gap, 12 px per cycle; the do-while draws at
				// least one dash even when the width is under 4. An inset width of 90 runs seven
				// full cycles, then draws one more dash.
				case D2DDashStyle.Dash: {
					bool drawDash = true;
					do {
						if (drawDash) {
							e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, 8, 2));
							left += 8;
							width -= 8;
						} else {
							left += 4;
							width -= 4;
						}
						drawDash = !drawDash;
					} while (width >= 4);
					break;
				}
				// Each 6 px cell gets a 2 px dot at offset 4; an inset width of 90 gives 15 dots.
				case D2DDashStyle.Dot:
					while (width >= 6) {
						e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, middle, 2, 2));
						left += 6;
						width -= 6;
					}
					break;
				// Alternates an 8 px dash with a 10 px cell holding a dot at offset 4, 18 px per
				// pair; the loop checks only width >= 8 before each step.
				case D2DDashStyle.DashDot: {
					bool drawDash = true;
					while (width >= 8) {
						if (drawDash) {
							e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, 8, 2));
							left += 8;
							width -= 8;
						} else {
							e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, middle, 2, 2));
							left += 10;
							width -= 10;
						}
						drawDash = !drawDash;
					}
					break;
				}
				// Same as DashDot, except that the second step is 16 px with dots at offsets 4 and
				// 10.
				case D2DDashStyle.DashDotDot: {
					bool drawDash = true;
					while (width >= 8) {
						if (drawDash) {
							e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, 8, 2));
							left += 8;
							width -= 8;
						} else {
							e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, middle, 2, 2));
							e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 6 + 4, middle, 2, 2));
							left += 16;
							width -= 16;
						}
						drawDash = !drawDash;
					}
					break;
				}
				}
			} catch {
			} finally {
				if (backBrush != null) {
					backBrush.Dispose();
				}
				if (textBrush != null) {
					textBrush.Dispose();
				}
				if (selectedBackBrush != null) {
					selectedBackBrush.Dispose();
				}
				if (selectedTextBrush != null) {
					selectedTextBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// Disposes the holder's component container when disposing; child controls added to the
		/// panel are disposed by the base call.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && this.controls.Components != null) {
				this.controls.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a table layout with labels in column 0 and editors in column 1, several of them
		/// spanning two columns. Rows 0–8 hold the ratio, tick grouping, zones switch, consecutive
		/// count, zones length, bar count and the three colors, and rows 9–12 hold the last price
		/// line; a spacer label sits in column 3. Layout and initialization stay suspended until
		/// all properties are set.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ImbalanceSettingsPanel));
			this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this.imbalanceRatioLabel = new System.Windows.Forms.Label();
			this.controls.PriceLabel = new System.Windows.Forms.Label();
			this.controls.ValueLabel = new System.Windows.Forms.Label();
			this.buyColorLabel = new System.Windows.Forms.Label();
			this.sellColorLabel = new System.Windows.Forms.Label();
			this.imbalanceColorLabel = new System.Windows.Forms.Label();
			this.showZonesCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.controls.WidthInput = new DevComponents.Editors.IntegerInput();
			this.buyColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.controls.ColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.controls.LineColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.controls.StyleLabel = new System.Windows.Forms.Label();
			this.controls.ThicknessInput = new DevComponents.Editors.IntegerInput();
			this.controls.OpacityInput = new DevComponents.Editors.IntegerInput();
			this.spacerLabel = new System.Windows.Forms.Label();
			this.controls.OpacityLabel = new System.Windows.Forms.Label();
			this.zonesLengthBarsLabel = new System.Windows.Forms.Label();
			this.controls.StyleCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.zonesLengthBarsInput = new DevComponents.Editors.IntegerInput();
			this.lastPriceLineLabel = new System.Windows.Forms.Label();
			this.controls.ColorLabel = new System.Windows.Forms.Label();
			this.lastPriceLineWidthLabel = new System.Windows.Forms.Label();
			this.lastPriceLineStyleLabel = new System.Windows.Forms.Label();
			this.controls.EnabledCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lastPriceLineColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.controls.LengthInput = new DevComponents.Editors.IntegerInput();
			this.controls.DirectionCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.controls.LayoutPanel.SuspendLayout();
			((ISupportInitialize)(this.controls.WidthInput)).BeginInit();
			((ISupportInitialize)(this.controls.ThicknessInput)).BeginInit();
			((ISupportInitialize)(this.controls.OpacityInput)).BeginInit();
			((ISupportInitialize)(this.zonesLengthBarsInput)).BeginInit();
			((ISupportInitialize)(this.controls.LengthInput)).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.controls.LayoutPanel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 5, 736734934, 14L));
			this.controls.LayoutPanel.Controls.Add(this.imbalanceRatioLabel, 0, 0);
			this.controls.LayoutPanel.Controls.Add(this.controls.PriceLabel, 0, 2);
			this.controls.LayoutPanel.Controls.Add(this.controls.ValueLabel, 0, 3);
			this.controls.LayoutPanel.Controls.Add(this.buyColorLabel, 0, 6);
			this.controls.LayoutPanel.Controls.Add(this.sellColorLabel, 0, 7);
			this.controls.LayoutPanel.Controls.Add(this.imbalanceColorLabel, 0, 8);
			this.controls.LayoutPanel.Controls.Add(this.showZonesCheck, 1, 2);
			this.controls.LayoutPanel.Controls.Add(this.controls.WidthInput, 1, 3);
			this.controls.LayoutPanel.Controls.Add(this.buyColorButton, 1, 6);
			this.controls.LayoutPanel.Controls.Add(this.controls.ColorButton, 1, 7);
			this.controls.LayoutPanel.Controls.Add(this.controls.LineColorButton, 1, 8);
			this.controls.LayoutPanel.Controls.Add(this.controls.StyleLabel, 0, 1);
			this.controls.LayoutPanel.Controls.Add(this.controls.ThicknessInput, 1, 1);
			this.controls.LayoutPanel.Controls.Add(this.controls.OpacityInput, 1, 0);
			this.controls.LayoutPanel.Controls.Add(this.spacerLabel, 3, 0);
			this.controls.LayoutPanel.Controls.Add(this.controls.OpacityLabel, 0, 4);
			this.controls.LayoutPanel.Controls.Add(this.zonesLengthBarsLabel, 0, 5);
			this.controls.LayoutPanel.Controls.Add(this.controls.StyleCombo, 1, 4);
			this.controls.LayoutPanel.Controls.Add(this.zonesLengthBarsInput, 1, 5);
			this.controls.LayoutPanel.Controls.Add(this.lastPriceLineLabel, 0, 9);
			this.controls.LayoutPanel.Controls.Add(this.controls.ColorLabel, 0, 10);
			this.controls.LayoutPanel.Controls.Add(this.lastPriceLineWidthLabel, 0, 11);
			this.controls.LayoutPanel.Controls.Add(this.lastPriceLineStyleLabel, 0, 12);
			this.controls.LayoutPanel.Controls.Add(this.controls.EnabledCheck, 1, 9);
			this.controls.LayoutPanel.Controls.Add(this.lastPriceLineColorButton, 1, 10);
			this.controls.LayoutPanel.Controls.Add(this.controls.LengthInput, 1, 11);
			this.controls.LayoutPanel.Controls.Add(this.controls.DirectionCombo, 1, 12);
			this.controls.LayoutPanel.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 4, 736734935, 7L);
			resources.ApplyResources(this.imbalanceRatioLabel, miraFen.Resources.ctlChartRibbon.Ⴐ(19, 1049562663, 8));
			this.imbalanceRatioLabel.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(0, 1049562669, 2);
			resources.ApplyResources(this.controls.PriceLabel, TypeHelpers.ႭႤ(6, 1553595119, typeof(miraFen.Forms.SubViews.ctlObjectPropertiesAlert), 24));
			this.controls.PriceLabel.Name = TypeHelpers.ႭႤ(5, 1553595116, typeof(ColorRangeHelper.ႭႭႭႥ), 21);
			resources.ApplyResources(this.controls.ValueLabel, miraFen.Resources.Images.Ⴗ(3L, 1376436807, 7));
			this.controls.ValueLabel.Name = miraFen.Resources.Images.Ⴗ(9L, 1376436800, 0);
			resources.ApplyResources(this.buyColorLabel, miraFen.Properties.Resources.Ⴄ(null, 2, 1934101970));
			this.buyColorLabel.Name = miraFen.Properties.Resources.Ⴄ(null, 2, 1934101970);
			resources.ApplyResources(this.sellColorLabel, ResourceLookup.Ⴓ(8, null, null, 2009569453));
			this.sellColorLabel.Name = ResourceLookup.Ⴓ(0, null, null, 2009569445);
			resources.ApplyResources(this.imbalanceColorLabel, TypeHelpers.ႭႤ(4, 1553595111, typeof(miraFen.Controls.CtlTextEditor), 26));
			this.imbalanceColorLabel.Name = TypeHelpers.ႭႤ(1, 1553595106, typeof(miraFen.ctlChart.ႭႣႷႷ), 21);
			this.showZonesCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.LayoutPanel.SetColumnSpan(this.showZonesCheck, 2);
			resources.ApplyResources(this.showZonesCheck, miraFen.Resources.ctlChart.Ⴅ(8, 1009522241, null, null));
			this.showZonesCheck.Name = miraFen.Resources.ctlChart.Ⴅ(3, 1009522250, null, null);
			this.showZonesCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.controls.WidthInput.AllowEmptyState = false;
			this.controls.WidthInput.BackgroundStyle.Class = miraFen.Resources.Images.Ⴗ(5L, 1376436811, 2);
			this.controls.WidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.WidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.LayoutPanel.SetColumnSpan(this.controls.WidthInput, 2);
			resources.ApplyResources(this.controls.WidthInput, miraFen.Resources.ctlChart.Ⴅ(3, 1009522204, null, null));
			this.controls.WidthInput.MinValue = 1;
			this.controls.WidthInput.Name = miraFen.Resources.ctlChart.Ⴅ(8, 1009522199, null, null);
			this.controls.WidthInput.ShowUpDown = true;
			this.controls.WidthInput.Value = 1;
			this.buyColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buyColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buyColorButton.Image = (Image)resources.GetObject(miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 1, 736734877, 5L));
			resources.ApplyResources(this.buyColorButton, miraFen.Resources.Images.Ⴗ(0L, 1376436757, 8));
			this.buyColorButton.Name = miraFen.Resources.Images.Ⴗ(13L, 1376436767, 2);
			this.buyColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.buyColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.controls.ColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.controls.ColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.controls.ColorButton.Image = (Image)resources.GetObject(miraFen.Properties.Resources.Ⴄ(null, 3, 1934101825));
			resources.ApplyResources(this.controls.ColorButton, miraFen.Forms.FormOpenPositionSettings.ႠႥ(14L, 1112379454, 2));
			this.controls.ColorButton.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(0L, 1112379448, 4);
			this.controls.ColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.controls.ColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.controls.LineColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.controls.LineColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.controls.LineColorButton.Image = (Image)resources.GetObject(miraFen.Resources.Images.Ⴗ(10L, 1376436798, 8));
			resources.ApplyResources(this.controls.LineColorButton, RenkoSettingsControl.ႣႨ(1, 15L, 1868265947));
			this.controls.LineColorButton.Name = RenkoSettingsControl.ႣႨ(8, 9L, 1868265938);
			this.controls.LineColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.controls.LineColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.controls.StyleLabel, miraFen.Properties.Resources.Ⴄ(null, 7, 1934101991));
			this.controls.StyleLabel.Name = miraFen.Properties.Resources.Ⴄ(null, 7, 1934101991);
			this.controls.ThicknessInput.AllowEmptyState = false;
			this.controls.ThicknessInput.BackgroundStyle.Class = miraFen.Resources.Images.Ⴗ(7L, 1376436801, 8);
			this.controls.ThicknessInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.ThicknessInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.LayoutPanel.SetColumnSpan(this.controls.ThicknessInput, 2);
			resources.ApplyResources(this.controls.ThicknessInput, miraFen.Resources.Images.Ⴗ(6L, 1376436788, 5));
			this.controls.ThicknessInput.MinValue = 1;
			this.controls.ThicknessInput.Name = miraFen.Resources.Images.Ⴗ(10L, 1376436788, 5);
			this.controls.ThicknessInput.ShowUpDown = true;
			this.controls.ThicknessInput.Value = 1;
			this.controls.OpacityInput.BackgroundStyle.Class = miraFen.Resources.Images.Ⴗ(9L, 1376436815, 6);
			this.controls.OpacityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.OpacityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.LayoutPanel.SetColumnSpan(this.controls.OpacityInput, 2);
			resources.ApplyResources(this.controls.OpacityInput, TypeHelpers.ႭႤ(5, 1553595079, typeof(miraFen.ctlChart.ႭႣႥႠ), 10));
			this.controls.OpacityInput.Name = TypeHelpers.ႭႤ(4, 1553595078, typeof(ColorRangeHelper.ႭႭႭႥ), 6);
			this.controls.OpacityInput.ShowUpDown = true;
			resources.ApplyResources(this.spacerLabel, ResourceLookup.Ⴓ(4, null, null, 2009569464));
			this.spacerLabel.Name = ResourceLookup.Ⴓ(4, null, null, 2009569464);
			resources.ApplyResources(this.controls.OpacityLabel, ResourceLookup.Ⴓ(4, null, null, 2009569471));
			this.controls.OpacityLabel.Name = ResourceLookup.Ⴓ(1, null, null, 2009569466);
			resources.ApplyResources(this.zonesLengthBarsLabel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 0, 736734875, 4L));
			this.zonesLengthBarsLabel.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 3, 736734872, 13L);
			this.controls.LayoutPanel.SetColumnSpan(this.controls.StyleCombo, 2);
			this.controls.StyleCombo.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(5, 1009522251, null, null);
			resources.ApplyResources(this.controls.StyleCombo, miraFen.Resources.ctlChartRibbon.Ⴐ(31, 1049562661, 0));
			this.controls.StyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.controls.StyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.controls.StyleCombo.FormattingEnabled = true;
			this.controls.StyleCombo.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(28, 1049562669, 8);
			this.controls.StyleCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.zonesLengthBarsInput.AllowEmptyState = false;
			this.zonesLengthBarsInput.BackgroundStyle.Class = miraFen.Resources.Images.Ⴗ(14L, 1376436813, 4);
			this.zonesLengthBarsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.zonesLengthBarsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.LayoutPanel.SetColumnSpan(this.zonesLengthBarsInput, 2);
			resources.ApplyResources(this.zonesLengthBarsInput, miraFen.Properties.Resources.Ⴄ(null, 6, 1934101976));
			this.zonesLengthBarsInput.MinValue = 1;
			this.zonesLengthBarsInput.Name = miraFen.Properties.Resources.Ⴄ(null, 8, 1934101974);
			this.zonesLengthBarsInput.ShowUpDown = true;
			this.zonesLengthBarsInput.Value = 1;
			resources.ApplyResources(this.lastPriceLineLabel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 6, 736734973, 8L));
			this.lastPriceLineLabel.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 4, 736734975, 6L);
			resources.ApplyResources(this.controls.ColorLabel, ResourceLookup.Ⴓ(4, null, null, 2009569417));
			this.controls.ColorLabel.Name = ResourceLookup.Ⴓ(5, null, null, 2009569416);
			resources.ApplyResources(this.lastPriceLineWidthLabel, miraFen.Properties.Resources.Ⴄ(null, 8, 1934101971));
			this.lastPriceLineWidthLabel.Name = miraFen.Properties.Resources.Ⴄ(null, 3, 1934101976);
			resources.ApplyResources(this.lastPriceLineStyleLabel, RenkoSettingsControl.ႣႨ(3, 8L, 1868265863));
			this.lastPriceLineStyleLabel.Name = RenkoSettingsControl.ႣႨ(2, 13L, 1868265862);
			this.controls.EnabledCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.EnabledCheck, TypeHelpers.ႭႤ(1, 1553595127, typeof(ChartSettingsForm2), 1));
			this.controls.EnabledCheck.Name = TypeHelpers.ႭႤ(5, 1553595123, typeof(miraFen.Resources.ctlSidebarStrategy), 5);
			this.controls.EnabledCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.lastPriceLineColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.lastPriceLineColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.lastPriceLineColorButton, VolumeOverlayOptionsPanel.ResolveLookupString(1099424436, 7, 5, null));
			this.lastPriceLineColorButton.Image = (Image)resources.GetObject(TypeHelpers.ႭႤ(6, 1553595006, typeof(StyleOptionsPanel), 17));
			this.lastPriceLineColorButton.Name = VolumeOverlayOptionsPanel.ResolveLookupString(1099424434, 2, 3, null);
			this.lastPriceLineColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.lastPriceLineColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.controls.LengthInput.AllowEmptyState = false;
			this.controls.LengthInput.BackgroundStyle.Class = miraFen.Resources.Images.Ⴗ(8L, 1376436814, 7);
			this.controls.LengthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.LengthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.LayoutPanel.SetColumnSpan(this.controls.LengthInput, 2);
			resources.ApplyResources(this.controls.LengthInput, ResourceLookup.Ⴓ(3, null, null, 2009569419));
			this.controls.LengthInput.MinValue = 1;
			this.controls.LengthInput.Name = ResourceLookup.Ⴓ(6, null, null, 2009569422);
			this.controls.LengthInput.ShowUpDown = true;
			this.controls.LengthInput.Value = 1;
			this.controls.LayoutPanel.SetColumnSpan(this.controls.DirectionCombo, 2);
			this.controls.DirectionCombo.DisplayMember = miraFen.Resources.ctlChart.Ⴅ(6, 1009522248, null, null);
			resources.ApplyResources(this.controls.DirectionCombo, RenkoSettingsControl.ႣႨ(2, 10L, 1868265875));
			this.controls.DirectionCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.controls.DirectionCombo.FormattingEnabled = true;
			this.controls.DirectionCombo.Name = RenkoSettingsControl.ႣႨ(8, 1L, 1868265881);
			this.controls.DirectionCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this, ResourceLookup.Ⴓ(5, null, null, 2009569448));
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.controls.LayoutPanel);
			base.Name = TypeHelpers.ႭႤ(8, 1553594983, typeof(TpoStyleEditor), 25);
			this.controls.LayoutPanel.ResumeLayout(false);
			this.controls.LayoutPanel.PerformLayout();
			((ISupportInitialize)(this.controls.WidthInput)).EndInit();
			((ISupportInitialize)(this.controls.ThicknessInput)).EndInit();
			((ISupportInitialize)(this.controls.OpacityInput)).EndInit();
			((ISupportInitialize)(this.zonesLengthBarsInput)).EndInit();
			((ISupportInitialize)(this.controls.LengthInput)).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Returns InvariantCulture only when key1 XOR key2 equals 91, for example 1 and 90;
		/// otherwise it returns null. The helpers below follow the same pattern, each with its own
		/// constant.
		/// </summary>
		internal static CultureInfo ResolveCulture(int key1, int key2) {
			if ((key2 ^ key1) - 91 != 0) {
				return null;
			}
			return CultureInfo.InvariantCulture;
		}

		/// <summary>
		/// Chooses by (key2 XOR key1) - 63: a result of 63 gives White, 64 Control, 65 Green and 66
		/// Gray, and any other value gives an empty default Color.
		/// </summary>
		internal static Color ResolveSystemColor(short key1, short key2) {
			switch ((key2 ^ key1) - 63) {
			case 0:
				return Color.White;
			case 1:
				return SystemColors.Control;
			case 2:
				return Color.Green;
			case 3:
				return Color.Gray;
			default:
				return default(Color);
			}
		}

		/// <summary>
		/// Both arguments are cast to string, so a non-string object throws InvalidCastException,
		/// while null passes the cast and Concat treats it as empty.
		/// </summary>
		internal static string ConcatPair<T0, T1>(T1 first, T0 second, int key1, char key2) where T0 : class where T1 : class {
			if ((key2 ^ key1) - 14 != 0) {
				return null;
			}
			return string.Concat((string)(object)first, (string)(object)second);
		}

		internal static Color GetMetroColor(ref MetroColorGeneratorParameters parameters, int key1, short key2) {
			if ((key2 ^ key1) - 92 != 0) {
				return default(Color);
			}
			return parameters.CanvasColor;
		}

		internal static SuperTabColorTable GetSuperTabColorTable<T0>(T0 tabControl, char key1, int key2) where T0 : SuperTabControl {
			if ((key2 ^ key1) - 125 != 0) {
				return null;
			}
			return tabControl.TabStripColor as SuperTabColorTable;
		}

		internal static void SetPointsBoxSize<T0>(T0 parameters, double value, short key1, int key2) where T0 : KagiParameters {
			if ((key2 ^ key1) - 125 == 0) {
				parameters.PointsBoxSize = value;
			}
		}

		internal static TradesAndVolumesDisplayItem GetLeftDisplayItem<T0>(T0 parameters, char key1, char key2) where T0 : CandlesFootprintParameters {
			if ((key2 ^ key1) - 62 != 0) {
				return default(TradesAndVolumesDisplayItem);
			}
			return parameters.LeftDisplayItem;
		}

		internal static void SetDownColor<T0>(T0 parameters, D2DColor color, char key1, short key2) where T0 : CandlesVolumeParameters {
			if ((key2 ^ key1) - 8 == 0) {
				parameters.DownColor = color;
			}
		}

		/// <summary>
		/// XOR is symmetric, so swapping key1 and key2 does not change the check; on a mismatch
		/// BuyColor is left as it is.
		/// </summary>
		internal static void SetBuyColor<T0>(T0 parameters, D2DColor color, int key1, int key2) where T0 : CandlesImbalanceParameters {
			if ((key1 ^ key2) - 5 == 0) {
				parameters.BuyColor = color;
			}
		}

		/// <summary>
		/// Decrement is called only when the check passes; on a mismatch the counter is untouched
		/// and 0 is returned.
		/// </summary>
		internal static long DecrementValue<T0>(T0 value, char key1, char key2) where T0 : ThreadSafeLong {
			if ((key2 ^ key1) - 16 != 0) {
				return 0L;
			}
			return value.Decrement();
		}

		internal static ToolStripItemCollection GetDropDownItems<T0>(T0 item, char key1, int key2) where T0 : ToolStripDropDownItem {
			if ((key1 ^ key2) - 106 != 0) {
				return null;
			}
			return item.DropDownItems;
		}

		internal static void SetAutoScroll<T0>(T0 control, bool value, int key1, int key2) where T0 : ScrollableControl {
			if ((key1 ^ key2) - 127 == 0) {
				control.AutoScroll = value;
			}
		}

		internal static void SetTag<T0, T1>(T1 control, T0 tag, int key1, char key2) where T1 : Control {
			if ((key1 ^ key2) - 48 == 0) {
				control.Tag = tag;
			}
		}

		internal static void SetLabelText<T0, T1>(T0 label, T1 text, short key1, char key2) where T0 : DevComponents.Instrumentation.GaugeCustomLabel where T1 : class {
			if ((key2 ^ key1) - 29 == 0) {
				label.Text = (string)(object)text;
			}
		}

		internal static void SetBorderBottomWidth<T0>(T0 style, int width, char key1, int key2) where T0 : ElementStyle {
			if ((key1 ^ key2) - 87 == 0) {
				style.BorderBottomWidth = width;
			}
		}

		/// <summary>
		/// Unlike the other getters, a failed key check here returns true rather than a default of
		/// false.
		/// </summary>
		internal static bool GetPerUnit<T0>(T0 costs, char key1, char key2) where T0 : BrokerCosts {
			if ((key2 ^ key1) - 60 != 0) {
				return true;
			}
			return costs.PerUnit;
		}

		internal static void SetStartAngle<T0>(T0 scale, float angle, char key1, short key2) where T0 : DevComponents.Instrumentation.GaugeCircularScale {
			if ((key1 ^ key2) - 5 == 0) {
				scale.StartAngle = angle;
			}
		}

		internal static void SetBackSigmaFocus<T0>(T0 frame, float value, int key1, int key2) where T0 : DevComponents.Instrumentation.GaugeFrame {
			if ((key1 ^ key2) - 31 == 0) {
				frame.BackSigmaFocus = value;
			}
		}
	}
}
