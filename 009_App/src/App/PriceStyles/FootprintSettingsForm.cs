/*
 * Builds a WinForms options panel for the candle footprint price style and copies values between
 * its controls and a CandlesFootprintParameters object. The constructor fills the dropdowns from
 * the extension classes' available-item lists, picks preset images to suit the theme, and wires
 * the preset, checkbox and owner-draw handlers. SetParameters stores the object and pushes its
 * values into the controls through ApplyParameters. GetParameters writes the control values back
 * into that same stored object and returns it, so it yields null until SetParameters has received
 * footprint parameters. The preset buttons only rewrite controls and then raise OnChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using StockChartDX;
using unvell.D2DLib;
using beeUI;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace App.PriceStyles
{
	internal sealed class FootprintSettingsForm : PriceStyleOptionsPanel
	{
		/// <summary>
		/// The object being edited. getCurrentSettings changes it in place rather than building a
		/// copy, so the caller of SetParameters sees every later change.
		/// </summary>
		private CandlesFootprintParameters _parameters;
		/// <summary>
		/// Container disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.PanelEx settingsPanel;
		private System.Windows.Forms.TableLayoutPanel settingsLayout;
		private System.Windows.Forms.Label leftHeaderLabel;
		private System.Windows.Forms.Label rightHeaderLabel;
		private System.Windows.Forms.Label leftDisplayLabel;
		private System.Windows.Forms.Label leftStyleLabel;
		private System.Windows.Forms.Label leftColorLabel;
		private System.Windows.Forms.Label rightDisplayLabel;
		private System.Windows.Forms.Label rightStyleLabel;
		private System.Windows.Forms.Label rightColorLabel;
		/// <summary>
		/// Read into LeftDisplayItem. Its items come from TradesAndVolumesDisplayItem values.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx combo_DropDownVolume;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVolumesDrawingStyleLeft;
		/// <summary>
		/// Read into LeftColor, converted with D2DColor.FromGDIColor.
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton cBoxUseColoredAreas;
		/// <summary>
		/// Read into RightDisplayItem. It holds the same items as combo_DropDownVolume.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVolumeAtBottomDropDowns;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVolumesDrawingStyleRight;
		/// <summary>
		/// Read into RightColor.
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton colorPickerButton2;
		/// <summary>
		/// Read into TickGrouping. The designer sets its minimum and starting value to 1.
		/// </summary>
		private DevComponents.Editors.IntegerInput ctlMinimumVolume;
		private DevComponents.DotNetBar.Controls.Line bottomLine;
		private System.Windows.Forms.Label topDisplayLabel;
		/// <summary>
		/// Read into TopDisplayItem. Its items come from TradesAndVolumesTotalCandleDisplayItem
		/// values.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx combo_Volume;
		private DevComponents.DotNetBar.Controls.Line topLine;
		private DevComponents.DotNetBar.Controls.Line middleLine;
		private System.Windows.Forms.Label bottomDisplayLabel;
		/// <summary>
		/// Read into BottomDisplayItem. It holds the same items as combo_Volume.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbVolumeAtBottom;
		private System.Windows.Forms.Label drawLastPriceLineLabel;
		private System.Windows.Forms.Label lastPriceLineStyleLabel;
		private beeUI.beeTableLayoutPanel lastPriceLineColorLayout;
		private DevComponents.DotNetBar.ColorPickerButton lastPriceLineColorButton;
		/// <summary>
		/// Read into DrawLastPriceLine. Its checked state enables or disables the last-price-line
		/// label and input controls.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
		private DevComponents.Editors.IntegerInput lastPriceLineWidthInput;
		private DevComponents.DotNetBar.Controls.ComboBoxEx lastPriceLineStyleComboBox;
		private System.Windows.Forms.Label lastPriceLineColorLabel;
		/// <summary>
		/// Holds the five preset buttons and the close button. closePresetsButton hides this panel
		/// and shows settingsPanel.
		/// </summary>
		private DevComponents.DotNetBar.PanelEx presetsPanel;
		private beeUI.beeTableLayoutPanel presetsLayout;
		private DevComponents.DotNetBar.ButtonX presetButton1;
		private DevComponents.DotNetBar.ButtonX presetButton2;
		private DevComponents.DotNetBar.ButtonX presetButton3;
		private DevComponents.DotNetBar.ButtonX presetButton4;
		private DevComponents.DotNetBar.ButtonX presetButton5;
		private DevComponents.DotNetBar.ButtonX closePresetsButton;

		public FootprintSettingsForm()
		{
			InitializeComponent();

			this.SetPriceStyle(PriceStyleEnum.psCandleFootprint);
			// Keyed by display name, so every combo lists its items alphabetically rather than in
			// enum order. Two items with the same display name would make Add throw.
			var availableTotalCandleModes = new SortedDictionary<string, TradesAndVolumesTotalCandleDisplayItem>();
			foreach (var value in TradesAndVolumesTotalCandleDisplayItemExtensions.GetAvailableItems())
			{
				availableTotalCandleModes.Add(value.DisplayItemGetTextName(), value);
			}
			var availableModes = new SortedDictionary<string, TradesAndVolumesDisplayItem>();
			foreach (var value in TradesAndVolumesDisplayItemExtensions.GetAvailableItems())
			{
				availableModes.Add(value.DisplayItemGetTextName(), value);
			}

			// Uses integer division. For example, 5 display modes give (5-1)*(5/2) = 4*2 = 8, and
			// 7 total-candle modes then multiply that by 6*3 = 18, for 144. If there are no
			// display modes the value stays 0, and the multiplication keeps it 0.
			int neededNumberOtItems = 0;

			if (availableModes.Count > 0)
			{
				neededNumberOtItems = (availableModes.Count - 1) * (availableModes.Count / 2);
			}
			if (availableTotalCandleModes.Count > 0)
			{
				neededNumberOtItems *= (availableTotalCandleModes.Count - 1) * (availableTotalCandleModes.Count / 2);
			}
			this.tradesCaptionLabel.Text = "Candles footprint parameters (" + neededNumberOtItems.ToString() + " items)";

			// Both combos receive the same item set, with the enum value stored in each ComboItem.
			// ComboItem.SetComboItem and GetComboValue later find items by that value.
			this.combo_Volume.Items.Clear();
			this.cmbVolumeAtBottom.Items.Clear();
			foreach (var pair in availableTotalCandleModes)
			{
				this.combo_Volume.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
				this.cmbVolumeAtBottom.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
			}

			this.combo_DropDownVolume.Items.Clear();
			this.cmbVolumeAtBottomDropDowns.Items.Clear();
			foreach (var pair in availableModes)
			{
				this.combo_DropDownVolume.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
				this.cmbVolumeAtBottomDropDowns.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
			}

			var availableDrawingModes = new SortedDictionary<string, FootprintDrawingStyle>();
			foreach (var value in FootprintDrawingStyleExtensions.GetAvailableStyles())
			{
				availableDrawingModes.Add(value.GetDisplayName(), value);
			}
			this.cmbVolumesDrawingStyleLeft.Items.Clear();
			this.cmbVolumesDrawingStyleRight.Items.Clear();
			foreach (var pair in availableDrawingModes)
			{
				this.cmbVolumesDrawingStyleLeft.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
				this.cmbVolumesDrawingStyleRight.Items.Add(new ComboItem(pair.Key, (int)pair.Value));
			}

			// Uses a weighted brightness of the theme base color. Above 127 counts as a light
			// theme and gets the Light images for presets 4 and 5. Presets 1 to 3 use one image
			// regardless of theme.
			if (GetLuminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor) > 127)
			{
				this.presetButton4.Image = miraFen.Resources.Images.FootprintPreset4Light;
				this.presetButton5.Image = miraFen.Resources.Images.FootprintPreset5Light;
			}
			else
			{
				this.presetButton4.Image = miraFen.Resources.Images.FootprintPreset4Dark;
				this.presetButton5.Image = miraFen.Resources.Images.FootprintPreset5Dark;
			}
			this.presetButton1.Image = miraFen.Resources.Images.FootprintPreset1;
			this.presetButton2.Image = miraFen.Resources.Images.FootprintPreset2;
			this.presetButton3.Image = miraFen.Resources.Images.FootprintPreset3;

			// Preset buttons 1 to 3 go to handlers with unrelated names. Each handler sets the
			// fixed values listed in its body.
			this.presetButton1.Click += this.ctlButtonUp_Click;
			this.presetButton2.Click += this.ctlButton_Click;
			this.presetButton3.Click += this.ctlButtonDown_Click;
			this.presetButton4.Click += this.presetButton4_Click;
			this.presetButton5.Click += this.presetButton5_Click;
			this.closePresetsButton.Click += this.closePresetsButton_Click;
			this.lastPriceLineStyleComboBox.Items.Clear();
			// Fills the dash-style combo from D2DDashStyleExtensions. Dot is then selected as the
			// starting choice, matching the fallback that getCurrentSettings uses.
			foreach (var value in D2DDashStyleExtensions.GetAvailableItems(false))
			{
				ComboItem.AddComboItem(this.lastPriceLineStyleComboBox, value.Key, (int)value.Value);
			}
			ComboItem.SetComboItem(this.lastPriceLineStyleComboBox, (int)D2DDashStyle.Dot);
			this.checkBoxX2.CheckedChanged += this.checkBoxX2_CheckedChanged;
			// Replaces the designer's OwnerDrawFixed setting, so each item is painted by
			// comboBoxEx2_DrawItem as a line sample.
			this.lastPriceLineStyleComboBox.DrawMode = DrawMode.OwnerDrawVariable;
			this.lastPriceLineStyleComboBox.DrawItem += this.comboBoxEx2_DrawItem;
		}
		#region PriceStyleOptionsPanel Members

		public override PriceStyleParameters GetParameters()
		{
			return getCurrentSettings();
		}

		/// <summary>
		/// Parameters of any other type are ignored, and the previously stored object and the
		/// controls stay as they were.
		/// </summary>
		public override void SetParameters(PriceStyleParameters settings)
		{
			if(settings is CandlesFootprintParameters param)
			{
				this._parameters = param;
				this.ApplyParameters(param);
			}
		}

		/// <summary>
		/// Only updates the controls. _parameters is not replaced here, so a later GetParameters
		/// writes into whatever SetParameters stored.
		/// </summary>
		public override void ApplyParameters(PriceStyleParameters param1)
		{
			if(param1 is CandlesFootprintParameters param)
			{
				ComboItem.SetComboItem(this.combo_Volume, (int)param.TopDisplayItem);
				ComboItem.SetComboItem(this.cmbVolumeAtBottom, (int)param.BottomDisplayItem);
				ComboItem.SetComboItem(this.combo_DropDownVolume, (int)param.LeftDisplayItem);
				ComboItem.SetComboItem(this.cmbVolumeAtBottomDropDowns, (int)param.RightDisplayItem);
				ComboItem.SetComboItem(this.cmbVolumesDrawingStyleLeft, (int)param.LeftDrawingStyle);
				ComboItem.SetComboItem(this.cmbVolumesDrawingStyleRight, (int)param.RightDrawingStyle);
				this.cBoxUseColoredAreas.SelectedColor = param.LeftColor.ToGDIColor();
				this.colorPickerButton2.SelectedColor = param.RightColor.ToGDIColor();
				this.ctlMinimumVolume.Value = param.TickGrouping;
				this.checkBoxX2.Checked = param.DrawLastPriceLine;
				this.lastPriceLineColorButton.SelectedColor = param.LastPriceLineColor.ToGDIColor();
				// Rounds the float width and clamps it to at least 1 to fit the input's minimum.
				// For example, 0.4 rounds to 0 and becomes 1, while 2.6 becomes 3.
				this.lastPriceLineWidthInput.Value = Math.Max((int)Math.Round(param.LastPriceLineWidth), 1);
				ComboItem.SetComboItem(this.lastPriceLineStyleComboBox, (int)param.LastPriceLineStyle);
				// Called directly so the enabled state of the last-price-line controls follows the
				// loaded value even if assigning Checked raised no CheckedChanged event.
				this.checkBoxX2_CheckedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Returns null before any footprint parameters are set. Otherwise it overwrites every
		/// field from the controls. When a combo has no matching selection, the second argument to
		/// GetComboValue is used as the fallback value.
		/// </summary>
		private CandlesFootprintParameters getCurrentSettings()
		{
			if (this._parameters == null)
			{
				return null;
			}
			this._parameters.TopDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)ComboItem.GetComboValue(this.combo_Volume, 6);
			this._parameters.BottomDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)ComboItem.GetComboValue(this.cmbVolumeAtBottom, 6);
			this._parameters.LeftDisplayItem = (TradesAndVolumesDisplayItem)ComboItem.GetComboValue(this.combo_DropDownVolume, 4);
			this._parameters.RightDisplayItem = (TradesAndVolumesDisplayItem)ComboItem.GetComboValue(this.cmbVolumeAtBottomDropDowns, 5);
			this._parameters.LeftDrawingStyle = (FootprintDrawingStyle)ComboItem.GetComboValue(this.cmbVolumesDrawingStyleLeft, 0);
			this._parameters.RightDrawingStyle = (FootprintDrawingStyle)ComboItem.GetComboValue(this.cmbVolumesDrawingStyleRight, 0);
			this._parameters.LeftColor = D2DColor.FromGDIColor(this.cBoxUseColoredAreas.SelectedColor);
			this._parameters.RightColor = D2DColor.FromGDIColor(this.colorPickerButton2.SelectedColor);
			this._parameters.TickGrouping = this.ctlMinimumVolume.Value;
			this._parameters.DrawLastPriceLine = this.checkBoxX2.Checked;
			this._parameters.LastPriceLineColor = D2DColor.FromGDIColor(this.lastPriceLineColorButton.SelectedColor);
			this._parameters.LastPriceLineWidth = (float)this.lastPriceLineWidthInput.Value;
			this._parameters.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(
				this.lastPriceLineStyleComboBox, (int)D2DDashStyle.Dot);
			return this._parameters;
		}

		/// <summary>
		/// Like the other preset handlers, it sets the four display combos, the two drawing-style
		/// combos and the two colors, but leaves tick grouping and the last-price-line settings as
		/// they are. OnChanged then notifies listeners.
		/// </summary>
		private void ctlButtonUp_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.combo_Volume, 6);
			ComboItem.SetComboItem(this.cmbVolumeAtBottom, 6);
			ComboItem.SetComboItem(this.combo_DropDownVolume, 4);
			ComboItem.SetComboItem(this.cmbVolumeAtBottomDropDowns, 5);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleLeft, 0);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleRight, 0);
			this.cBoxUseColoredAreas.SelectedColor = Color.DodgerBlue;
			this.colorPickerButton2.SelectedColor = Color.DodgerBlue;
			this.OnChanged();
		}

		private void ctlButton_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.combo_Volume, 6);
			ComboItem.SetComboItem(this.cmbVolumeAtBottom, 6);
			ComboItem.SetComboItem(this.combo_DropDownVolume, 4);
			ComboItem.SetComboItem(this.cmbVolumeAtBottomDropDowns, 5);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleLeft, 0);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleRight, 0);
			this.cBoxUseColoredAreas.SelectedColor = Color.Green;
			this.colorPickerButton2.SelectedColor = Color.Red;
			this.OnChanged();
		}

		private void ctlButtonDown_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.combo_Volume, 6);
			ComboItem.SetComboItem(this.cmbVolumeAtBottom, 6);
			ComboItem.SetComboItem(this.combo_DropDownVolume, 4);
			ComboItem.SetComboItem(this.cmbVolumeAtBottomDropDowns, 5);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleLeft, 1);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleRight, 1);
			this.cBoxUseColoredAreas.SelectedColor = Color.Green;
			this.colorPickerButton2.SelectedColor = Color.Red;
			this.OnChanged();
		}

		/// <summary>
		/// Differs from the first three presets in the values for the top and bottom combos.
		/// presetButton5 repeats these values with drawing style 1.
		/// </summary>
		private void presetButton4_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.combo_Volume, 2);
			ComboItem.SetComboItem(this.cmbVolumeAtBottom, 1);
			ComboItem.SetComboItem(this.combo_DropDownVolume, 4);
			ComboItem.SetComboItem(this.cmbVolumeAtBottomDropDowns, 5);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleLeft, 0);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleRight, 0);
			this.cBoxUseColoredAreas.SelectedColor = Color.Green;
			this.colorPickerButton2.SelectedColor = Color.Red;
			this.OnChanged();
		}

		private void presetButton5_Click(object sender, EventArgs e)
		{
			ComboItem.SetComboItem(this.combo_Volume, 2);
			ComboItem.SetComboItem(this.cmbVolumeAtBottom, 1);
			ComboItem.SetComboItem(this.combo_DropDownVolume, 4);
			ComboItem.SetComboItem(this.cmbVolumeAtBottomDropDowns, 5);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleLeft, 1);
			ComboItem.SetComboItem(this.cmbVolumesDrawingStyleRight, 1);
			this.cBoxUseColoredAreas.SelectedColor = Color.Green;
			this.colorPickerButton2.SelectedColor = Color.Red;
			this.OnChanged();
		}

		private void closePresetsButton_Click(object sender, EventArgs e)
		{
			this.presetsPanel.Visible = false;
			this.settingsPanel.Visible = true;
		}
		#endregion

		/// <summary>
		/// Weighted sum of the RGB channels, cast down to an int. For example, pure red (255,0,0)
		/// gives about 76.
		/// </summary>
		private static int GetLuminance(Color color)
		{
			return (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
		}

		/// <summary>
		/// Returns black text for light backgrounds and white for dark ones. The threshold is 127,
		/// the same one the constructor uses for choosing preset images.
		/// </summary>
		private static Color GetContrastColor(Color color)
		{
			return GetLuminance(color) > 127 ? Color.Black : Color.White;
		}

		/// <summary>
		/// Paints each dash-style item as a 2-pixel line centred vertically with 5-pixel side
		/// margins, and draws no item text. The selected item gets the theme base color as its
		/// background, the others the canvas color. Any exception is swallowed, and the finally
		/// block disposes the four brushes on every path.
		/// </summary>
		private void comboBoxEx2_DrawItem(object Sender, DrawItemEventArgs e)
		{
			Brush brush = null;
			Brush mainBrush = null;
			Brush lighterBrush = null;
			Brush selectedMainBrush = null;
			try
			{
				ComboBoxEx combo = Sender as ComboBoxEx;

				if (combo == null)
				{
					return;
				}
				// Index is -1 when there is no item to paint, for example in an empty edit area.
				// In that case nothing is drawn.
				if (e.Index < 0)
				{
					return;
				}
				ComboItem item = combo.Items[e.Index] as ComboItem;
				if (null == item)
				{
					return;
				}
				D2DDashStyle style = (D2DDashStyle)((ComboItem)item).Value;
				Color back = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
				Color main = GetContrastColor(back);
				Color lighter = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
				Color selectedMain = GetContrastColor(lighter);
				brush = new SolidBrush(back);
				mainBrush = new SolidBrush(main);
				lighterBrush = new SolidBrush(lighter);
				selectedMainBrush = new SolidBrush(selectedMain);

				bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				e.Graphics.FillRectangle(selected ? lighterBrush : brush, e.Bounds);

				Brush itemBrush = selected ? selectedMainBrush : mainBrush;
				// Moves up by 1 so that the 2-pixel-high stroke sits across the vertical centre.
				int top = e.Bounds.Top + e.Bounds.Height / 2 - 1;
				int x = e.Bounds.Left + 5;
				int remaining = e.Bounds.Width - 10;
				bool draw = true;

				switch (style)
				{
					case D2DDashStyle.Solid:
						e.Graphics.FillRectangle(itemBrush, new Rectangle(x, top, remaining, 2));
						break;

					// Alternates an 8-pixel dash with a 4-pixel gap. For example, bounds 40 wide
					// leave 30: dash (22 left), gap (18), dash (10), gap (6), dash (-2), and the
					// loop stops.
					case D2DDashStyle.Dash:
						while (remaining >= 4)
						{
							if (draw)
							{
								e.Graphics.FillRectangle(itemBrush, new Rectangle(x, top, 8, 2));
								x += 8;
								remaining -= 8;
							}
							else
							{
								x += 4;
								remaining -= 4;
							}
							draw = !draw;
						}
						break;

					// Each 6-pixel step draws one 2x2 dot 4 pixels into the step. For example, 20
					// remaining pixels give dots at x+4, x+10 and x+16, and 2 pixels are left
					// over.
					case D2DDashStyle.Dot:
						while (remaining >= 6)
						{
							e.Graphics.FillRectangle(itemBrush, new Rectangle(x + 4, top, 2, 2));
							x += 6;
							remaining -= 6;
						}
						break;

					// Alternates an 8-pixel dash with a 10-pixel step that holds one dot 4 pixels
					// in.
					case D2DDashStyle.DashDot:
						while (remaining >= 8)
						{
							if (draw)
							{
								e.Graphics.FillRectangle(itemBrush, new Rectangle(x, top, 8, 2));
								x += 8;
								remaining -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(itemBrush, new Rectangle(x + 4, top, 2, 2));
								x += 10;
								remaining -= 10;
							}
							draw = !draw;
						}
						break;

					// The non-dash step is 16 pixels wide, with dots at offsets 4 and 10.
					case D2DDashStyle.DashDotDot:
						while (remaining >= 8)
						{
							if (draw)
							{
								e.Graphics.FillRectangle(itemBrush, new Rectangle(x, top, 8, 2));
								x += 8;
								remaining -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(itemBrush, new Rectangle(x + 4, top, 2, 2));
								e.Graphics.FillRectangle(itemBrush, new Rectangle(x + 6 + 4, top, 2, 2));
								x += 16;
								remaining -= 16;
							}
							draw = !draw;
						}
						break;

					// For any other style only the background is filled.
					default:
						break;
				}
			}
			catch
			{
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
				}
				if (mainBrush != null)
				{
					mainBrush.Dispose();
				}
				if (lighterBrush != null)
				{
					lighterBrush.Dispose();
				}
				if (selectedMainBrush != null)
				{
					selectedMainBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// The chained assignment enables or disables both the width input and the color button
		/// from the same checkbox state.
		/// </summary>
		private void checkBoxX2_CheckedChanged(object sender, EventArgs e)
		{
			this.lastPriceLineColorLabel.Enabled = this.checkBoxX2.Checked;
			this.tradesStyleLabel.Enabled = this.checkBoxX2.Checked;
			this.lastPriceLineStyleLabel.Enabled = this.checkBoxX2.Checked;
			this.lastPriceLineWidthInput.Enabled = this.lastPriceLineColorButton.Enabled = this.checkBoxX2.Checked;
			this.lastPriceLineStyleComboBox.Enabled = this.checkBoxX2.Checked;
		}

		/// <summary>
		/// Disposes the designer container before the base class runs its own cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and places them in the settingsLayout grid by column and row. It
		/// takes sizes, text and images from the form's resources and sets the minimum of both
		/// integer inputs to 1. Layout is suspended for the whole setup and resumed at the end, and
		/// the two IntegerInput controls are wrapped in BeginInit and EndInit. presetsPanel is
		/// added to the form before settingsPanel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FootprintSettingsForm));
			this.settingsPanel = new DevComponents.DotNetBar.PanelEx();
			this.settingsLayout = new System.Windows.Forms.TableLayoutPanel();
			this.leftHeaderLabel = new System.Windows.Forms.Label();
			this.rightHeaderLabel = new System.Windows.Forms.Label();
			this.leftDisplayLabel = new System.Windows.Forms.Label();
			this.leftStyleLabel = new System.Windows.Forms.Label();
			this.leftColorLabel = new System.Windows.Forms.Label();
			this.rightDisplayLabel = new System.Windows.Forms.Label();
			this.rightStyleLabel = new System.Windows.Forms.Label();
			this.rightColorLabel = new System.Windows.Forms.Label();
			this.combo_DropDownVolume = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cmbVolumesDrawingStyleLeft = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cBoxUseColoredAreas = new DevComponents.DotNetBar.ColorPickerButton();
			this.cmbVolumeAtBottomDropDowns = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.cmbVolumesDrawingStyleRight = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.colorPickerButton2 = new DevComponents.DotNetBar.ColorPickerButton();
			this.tradesLabel = new System.Windows.Forms.Label();
			this.ctlMinimumVolume = new DevComponents.Editors.IntegerInput();
			this.bottomLine = new DevComponents.DotNetBar.Controls.Line();
			this.tradesCaptionLabel = new System.Windows.Forms.Label();
			this.topDisplayLabel = new System.Windows.Forms.Label();
			this.combo_Volume = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.topLine = new DevComponents.DotNetBar.Controls.Line();
			this.middleLine = new DevComponents.DotNetBar.Controls.Line();
			this.separatorLine = new DevComponents.DotNetBar.Controls.Line();
			this.bottomDisplayLabel = new System.Windows.Forms.Label();
			this.cmbVolumeAtBottom = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.drawLastPriceLineLabel = new System.Windows.Forms.Label();
			this.tradesStyleLabel = new System.Windows.Forms.Label();
			this.lastPriceLineStyleLabel = new System.Windows.Forms.Label();
			this.lastPriceLineColorLayout = new beeUI.beeTableLayoutPanel();
			this.lastPriceLineColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lastPriceLineWidthInput = new DevComponents.Editors.IntegerInput();
			this.lastPriceLineStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lastPriceLineColorLabel = new System.Windows.Forms.Label();
			this.presetsPanel = new DevComponents.DotNetBar.PanelEx();
			this.presetsLayout = new beeUI.beeTableLayoutPanel();
			this.presetButton1 = new DevComponents.DotNetBar.ButtonX();
			this.presetButton2 = new DevComponents.DotNetBar.ButtonX();
			this.presetButton3 = new DevComponents.DotNetBar.ButtonX();
			this.presetButton4 = new DevComponents.DotNetBar.ButtonX();
			this.presetButton5 = new DevComponents.DotNetBar.ButtonX();
			this.closePresetsButton = new DevComponents.DotNetBar.ButtonX();
			this.settingsPanel.SuspendLayout();
			this.settingsLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlMinimumVolume)).BeginInit();
			this.lastPriceLineColorLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lastPriceLineWidthInput)).BeginInit();
			this.presetsPanel.SuspendLayout();
			this.presetsLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// settingsPanel
			// 
			this.settingsPanel.CanvasColor = System.Drawing.Color.Empty;
			this.settingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.settingsPanel.Controls.Add(this.settingsLayout);
			this.settingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.settingsPanel, "settingsPanel");
			this.settingsPanel.Name = "settingsPanel";
			this.settingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.settingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.settingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.settingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.settingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.settingsPanel.Style.GradientAngle = 90;
			// 
			// settingsLayout
			// 
			resources.ApplyResources(this.settingsLayout, "settingsLayout");
			this.settingsLayout.Controls.Add(this.leftHeaderLabel, 0, 5);
			this.settingsLayout.Controls.Add(this.rightHeaderLabel, 3, 5);
			this.settingsLayout.Controls.Add(this.leftDisplayLabel, 0, 6);
			this.settingsLayout.Controls.Add(this.leftStyleLabel, 0, 7);
			this.settingsLayout.Controls.Add(this.leftColorLabel, 0, 8);
			this.settingsLayout.Controls.Add(this.rightDisplayLabel, 3, 6);
			this.settingsLayout.Controls.Add(this.rightStyleLabel, 3, 7);
			this.settingsLayout.Controls.Add(this.rightColorLabel, 3, 8);
			this.settingsLayout.Controls.Add(this.combo_DropDownVolume, 1, 6);
			this.settingsLayout.Controls.Add(this.cmbVolumesDrawingStyleLeft, 1, 7);
			this.settingsLayout.Controls.Add(this.cBoxUseColoredAreas, 1, 8);
			this.settingsLayout.Controls.Add(this.cmbVolumeAtBottomDropDowns, 4, 6);
			this.settingsLayout.Controls.Add(this.cmbVolumesDrawingStyleRight, 4, 7);
			this.settingsLayout.Controls.Add(this.colorPickerButton2, 4, 8);
			this.settingsLayout.Controls.Add(this.tradesLabel, 0, 13);
			this.settingsLayout.Controls.Add(this.ctlMinimumVolume, 3, 13);
			this.settingsLayout.Controls.Add(this.bottomLine, 0, 9);
			this.settingsLayout.Controls.Add(this.tradesCaptionLabel, 0, 1);
			this.settingsLayout.Controls.Add(this.topDisplayLabel, 0, 3);
			this.settingsLayout.Controls.Add(this.combo_Volume, 3, 3);
			this.settingsLayout.Controls.Add(this.topLine, 0, 2);
			this.settingsLayout.Controls.Add(this.middleLine, 0, 4);
			this.settingsLayout.Controls.Add(this.separatorLine, 0, 12);
			this.settingsLayout.Controls.Add(this.bottomDisplayLabel, 0, 10);
			this.settingsLayout.Controls.Add(this.cmbVolumeAtBottom, 3, 10);
			this.settingsLayout.Controls.Add(this.drawLastPriceLineLabel, 0, 14);
			this.settingsLayout.Controls.Add(this.tradesStyleLabel, 0, 16);
			this.settingsLayout.Controls.Add(this.lastPriceLineStyleLabel, 0, 17);
			this.settingsLayout.Controls.Add(this.lastPriceLineColorLayout, 3, 15);
			this.settingsLayout.Controls.Add(this.checkBoxX2, 3, 14);
			this.settingsLayout.Controls.Add(this.lastPriceLineWidthInput, 3, 16);
			this.settingsLayout.Controls.Add(this.lastPriceLineStyleComboBox, 3, 17);
			this.settingsLayout.Controls.Add(this.lastPriceLineColorLabel, 0, 15);
			this.settingsLayout.Name = "settingsLayout";
			// 
			// leftHeaderLabel
			// 
			resources.ApplyResources(this.leftHeaderLabel, "leftHeaderLabel");
			this.settingsLayout.SetColumnSpan(this.leftHeaderLabel, 3);
			this.leftHeaderLabel.Name = "leftHeaderLabel";
			// 
			// rightHeaderLabel
			// 
			resources.ApplyResources(this.rightHeaderLabel, "rightHeaderLabel");
			this.settingsLayout.SetColumnSpan(this.rightHeaderLabel, 3);
			this.rightHeaderLabel.Name = "rightHeaderLabel";
			// 
			// leftDisplayLabel
			// 
			resources.ApplyResources(this.leftDisplayLabel, "leftDisplayLabel");
			this.leftDisplayLabel.Name = "leftDisplayLabel";
			// 
			// leftStyleLabel
			// 
			resources.ApplyResources(this.leftStyleLabel, "leftStyleLabel");
			this.leftStyleLabel.Name = "leftStyleLabel";
			// 
			// leftColorLabel
			// 
			resources.ApplyResources(this.leftColorLabel, "leftColorLabel");
			this.leftColorLabel.Name = "leftColorLabel";
			// 
			// rightDisplayLabel
			// 
			resources.ApplyResources(this.rightDisplayLabel, "rightDisplayLabel");
			this.rightDisplayLabel.Name = "rightDisplayLabel";
			// 
			// rightStyleLabel
			// 
			resources.ApplyResources(this.rightStyleLabel, "rightStyleLabel");
			this.rightStyleLabel.Name = "rightStyleLabel";
			// 
			// rightColorLabel
			// 
			resources.ApplyResources(this.rightColorLabel, "rightColorLabel");
			this.rightColorLabel.Name = "rightColorLabel";
			// 
			// combo_DropDownVolume
			// 
			this.settingsLayout.SetColumnSpan(this.combo_DropDownVolume, 2);
			this.combo_DropDownVolume.DisplayMember = "Text";
			resources.ApplyResources(this.combo_DropDownVolume, "combo_DropDownVolume");
			this.combo_DropDownVolume.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.combo_DropDownVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_DropDownVolume.FormattingEnabled = true;
			this.combo_DropDownVolume.Name = "combo_DropDownVolume";
			this.combo_DropDownVolume.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cmbVolumesDrawingStyleLeft
			// 
			this.settingsLayout.SetColumnSpan(this.cmbVolumesDrawingStyleLeft, 2);
			this.cmbVolumesDrawingStyleLeft.DisplayMember = "Text";
			resources.ApplyResources(this.cmbVolumesDrawingStyleLeft, "cmbVolumesDrawingStyleLeft");
			this.cmbVolumesDrawingStyleLeft.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbVolumesDrawingStyleLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVolumesDrawingStyleLeft.FormattingEnabled = true;
			this.cmbVolumesDrawingStyleLeft.Name = "cmbVolumesDrawingStyleLeft";
			this.cmbVolumesDrawingStyleLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cBoxUseColoredAreas
			// 
			this.cBoxUseColoredAreas.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cBoxUseColoredAreas.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.cBoxUseColoredAreas, "cBoxUseColoredAreas");
			this.cBoxUseColoredAreas.Image = ((System.Drawing.Image)(resources.GetObject("cBoxUseColoredAreas.Image")));
			this.cBoxUseColoredAreas.Name = "cBoxUseColoredAreas";
			this.cBoxUseColoredAreas.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.cBoxUseColoredAreas.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cmbVolumeAtBottomDropDowns
			// 
			this.settingsLayout.SetColumnSpan(this.cmbVolumeAtBottomDropDowns, 2);
			this.cmbVolumeAtBottomDropDowns.DisplayMember = "Text";
			resources.ApplyResources(this.cmbVolumeAtBottomDropDowns, "cmbVolumeAtBottomDropDowns");
			this.cmbVolumeAtBottomDropDowns.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbVolumeAtBottomDropDowns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVolumeAtBottomDropDowns.FormattingEnabled = true;
			this.cmbVolumeAtBottomDropDowns.Name = "cmbVolumeAtBottomDropDowns";
			this.cmbVolumeAtBottomDropDowns.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cmbVolumesDrawingStyleRight
			// 
			this.settingsLayout.SetColumnSpan(this.cmbVolumesDrawingStyleRight, 2);
			this.cmbVolumesDrawingStyleRight.DisplayMember = "Text";
			resources.ApplyResources(this.cmbVolumesDrawingStyleRight, "cmbVolumesDrawingStyleRight");
			this.cmbVolumesDrawingStyleRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbVolumesDrawingStyleRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVolumesDrawingStyleRight.FormattingEnabled = true;
			this.cmbVolumesDrawingStyleRight.Name = "cmbVolumesDrawingStyleRight";
			this.cmbVolumesDrawingStyleRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorPickerButton2
			// 
			this.colorPickerButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.colorPickerButton2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.colorPickerButton2, "colorPickerButton2");
			this.colorPickerButton2.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton2.Image")));
			this.colorPickerButton2.Name = "colorPickerButton2";
			this.colorPickerButton2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorPickerButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// tradesLabel
			// 
			resources.ApplyResources(this.tradesLabel, "tradesLabel");
			this.settingsLayout.SetColumnSpan(this.tradesLabel, 3);
			this.tradesLabel.Name = "tradesLabel";
			// 
			// ctlMinimumVolume
			// 
			this.ctlMinimumVolume.AllowEmptyState = false;
			this.ctlMinimumVolume.BackgroundStyle.Class = "DateTimeInputBackground";
			this.ctlMinimumVolume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ctlMinimumVolume.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.settingsLayout.SetColumnSpan(this.ctlMinimumVolume, 2);
			resources.ApplyResources(this.ctlMinimumVolume, "ctlMinimumVolume");
			this.ctlMinimumVolume.MinValue = 1;
			this.ctlMinimumVolume.Name = "ctlMinimumVolume";
			this.ctlMinimumVolume.ShowUpDown = true;
			this.ctlMinimumVolume.Value = 1;
			// 
			// bottomLine
			// 
			this.settingsLayout.SetColumnSpan(this.bottomLine, 6);
			resources.ApplyResources(this.bottomLine, "bottomLine");
			this.bottomLine.Name = "bottomLine";
			// 
			// tradesCaptionLabel
			// 
			resources.ApplyResources(this.tradesCaptionLabel, "tradesCaptionLabel");
			this.settingsLayout.SetColumnSpan(this.tradesCaptionLabel, 6);
			this.tradesCaptionLabel.Name = "tradesCaptionLabel";
			// 
			// topDisplayLabel
			// 
			resources.ApplyResources(this.topDisplayLabel, "topDisplayLabel");
			this.settingsLayout.SetColumnSpan(this.topDisplayLabel, 3);
			this.topDisplayLabel.Name = "topDisplayLabel";
			// 
			// combo_Volume
			// 
			this.settingsLayout.SetColumnSpan(this.combo_Volume, 2);
			this.combo_Volume.DisplayMember = "Text";
			resources.ApplyResources(this.combo_Volume, "combo_Volume");
			this.combo_Volume.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.combo_Volume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_Volume.FormattingEnabled = true;
			this.combo_Volume.Name = "combo_Volume";
			this.combo_Volume.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// topLine
			// 
			this.settingsLayout.SetColumnSpan(this.topLine, 6);
			resources.ApplyResources(this.topLine, "topLine");
			this.topLine.Name = "topLine";
			// 
			// middleLine
			// 
			this.settingsLayout.SetColumnSpan(this.middleLine, 6);
			resources.ApplyResources(this.middleLine, "middleLine");
			this.middleLine.Name = "middleLine";
			// 
			// separatorLine
			// 
			this.settingsLayout.SetColumnSpan(this.separatorLine, 6);
			resources.ApplyResources(this.separatorLine, "separatorLine");
			this.separatorLine.Name = "separatorLine";
			// 
			// bottomDisplayLabel
			// 
			resources.ApplyResources(this.bottomDisplayLabel, "bottomDisplayLabel");
			this.settingsLayout.SetColumnSpan(this.bottomDisplayLabel, 3);
			this.bottomDisplayLabel.Name = "bottomDisplayLabel";
			// 
			// cmbVolumeAtBottom
			// 
			this.settingsLayout.SetColumnSpan(this.cmbVolumeAtBottom, 2);
			this.cmbVolumeAtBottom.DisplayMember = "Text";
			resources.ApplyResources(this.cmbVolumeAtBottom, "cmbVolumeAtBottom");
			this.cmbVolumeAtBottom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbVolumeAtBottom.FormattingEnabled = true;
			this.cmbVolumeAtBottom.Name = "cmbVolumeAtBottom";
			this.cmbVolumeAtBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// drawLastPriceLineLabel
			// 
			resources.ApplyResources(this.drawLastPriceLineLabel, "drawLastPriceLineLabel");
			this.settingsLayout.SetColumnSpan(this.drawLastPriceLineLabel, 3);
			this.drawLastPriceLineLabel.Name = "drawLastPriceLineLabel";
			// 
			// tradesStyleLabel
			// 
			this.settingsLayout.SetColumnSpan(this.tradesStyleLabel, 3);
			resources.ApplyResources(this.tradesStyleLabel, "tradesStyleLabel");
			this.tradesStyleLabel.Name = "tradesStyleLabel";
			// 
			// lastPriceLineStyleLabel
			// 
			this.settingsLayout.SetColumnSpan(this.lastPriceLineStyleLabel, 3);
			resources.ApplyResources(this.lastPriceLineStyleLabel, "lastPriceLineStyleLabel");
			this.lastPriceLineStyleLabel.Name = "lastPriceLineStyleLabel";
			// 
			// lastPriceLineColorLayout
			// 
			resources.ApplyResources(this.lastPriceLineColorLayout, "lastPriceLineColorLayout");
			this.lastPriceLineColorLayout.Controls.Add(this.lastPriceLineColorButton, 0, 0);
			this.lastPriceLineColorLayout.Name = "lastPriceLineColorLayout";
			// 
			// lastPriceLineColorButton
			// 
			this.lastPriceLineColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.lastPriceLineColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.lastPriceLineColorButton, "lastPriceLineColorButton");
			this.lastPriceLineColorButton.Image = ((System.Drawing.Image)(resources.GetObject("lastPriceLineColorButton.Image")));
			this.lastPriceLineColorButton.Name = "lastPriceLineColorButton";
			this.lastPriceLineColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.lastPriceLineColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// checkBoxX2
			// 
			this.checkBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.settingsLayout.SetColumnSpan(this.checkBoxX2, 2);
			resources.ApplyResources(this.checkBoxX2, "checkBoxX2");
			this.checkBoxX2.Name = "checkBoxX2";
			this.checkBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lastPriceLineWidthInput
			// 
			this.lastPriceLineWidthInput.AllowEmptyState = false;
			this.lastPriceLineWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.lastPriceLineWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lastPriceLineWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.settingsLayout.SetColumnSpan(this.lastPriceLineWidthInput, 2);
			resources.ApplyResources(this.lastPriceLineWidthInput, "lastPriceLineWidthInput");
			this.lastPriceLineWidthInput.MinValue = 1;
			this.lastPriceLineWidthInput.Name = "lastPriceLineWidthInput";
			this.lastPriceLineWidthInput.ShowUpDown = true;
			this.lastPriceLineWidthInput.Value = 1;
			// 
			// lastPriceLineStyleComboBox
			// 
			this.settingsLayout.SetColumnSpan(this.lastPriceLineStyleComboBox, 2);
			this.lastPriceLineStyleComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.lastPriceLineStyleComboBox, "lastPriceLineStyleComboBox");
			this.lastPriceLineStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lastPriceLineStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lastPriceLineStyleComboBox.FormattingEnabled = true;
			this.lastPriceLineStyleComboBox.Name = "lastPriceLineStyleComboBox";
			this.lastPriceLineStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lastPriceLineColorLabel
			// 
			this.settingsLayout.SetColumnSpan(this.lastPriceLineColorLabel, 3);
			resources.ApplyResources(this.lastPriceLineColorLabel, "lastPriceLineColorLabel");
			this.lastPriceLineColorLabel.Name = "lastPriceLineColorLabel";
			// 
			// presetsPanel
			// 
			this.presetsPanel.CanvasColor = System.Drawing.Color.Empty;
			this.presetsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.presetsPanel.Controls.Add(this.presetsLayout);
			this.presetsPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.presetsPanel, "presetsPanel");
			this.presetsPanel.Name = "presetsPanel";
			this.presetsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.presetsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.presetsPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.presetsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.presetsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.presetsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.presetsPanel.Style.GradientAngle = 90;
			// 
			// presetsLayout
			// 
			resources.ApplyResources(this.presetsLayout, "presetsLayout");
			this.presetsLayout.Controls.Add(this.presetButton1, 0, 0);
			this.presetsLayout.Controls.Add(this.presetButton2, 1, 0);
			this.presetsLayout.Controls.Add(this.presetButton3, 2, 0);
			this.presetsLayout.Controls.Add(this.presetButton4, 0, 1);
			this.presetsLayout.Controls.Add(this.presetButton5, 1, 1);
			this.presetsLayout.Controls.Add(this.closePresetsButton, 2, 1);
			this.presetsLayout.Name = "presetsLayout";
			// 
			// presetButton1
			// 
			this.presetButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.presetButton1, "presetButton1");
			this.presetButton1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.presetButton1.Name = "presetButton1";
			this.presetButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// presetButton2
			// 
			this.presetButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.presetButton2, "presetButton2");
			this.presetButton2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.presetButton2.Name = "presetButton2";
			this.presetButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// presetButton3
			// 
			this.presetButton3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.presetButton3, "presetButton3");
			this.presetButton3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.presetButton3.Name = "presetButton3";
			this.presetButton3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// presetButton4
			// 
			this.presetButton4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.presetButton4, "presetButton4");
			this.presetButton4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.presetButton4.Name = "presetButton4";
			this.presetButton4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// presetButton5
			// 
			this.presetButton5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.presetButton5, "presetButton5");
			this.presetButton5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.presetButton5.Name = "presetButton5";
			this.presetButton5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// closePresetsButton
			// 
			this.closePresetsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.closePresetsButton, "closePresetsButton");
			this.closePresetsButton.Image = ((System.Drawing.Image)(resources.GetObject("closePresetsButton.Image")));
			this.closePresetsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.closePresetsButton.Name = "closePresetsButton";
			this.closePresetsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// FootprintSettingsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.presetsPanel);
			this.Controls.Add(this.settingsPanel);
			this.Name = "FootprintSettingsForm";
			this.settingsPanel.ResumeLayout(false);
			this.settingsLayout.ResumeLayout(false);
			this.settingsLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlMinimumVolume)).EndInit();
			this.lastPriceLineColorLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lastPriceLineWidthInput)).EndInit();
			this.presetsPanel.ResumeLayout(false);
			this.presetsLayout.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
