/*
 * Builds a settings panel for candle imbalance price styles, editing a CandlesImbalanceParameters
 * object through WinForms and DotNetBar controls. The constructor runs InitializeComponent, fills
 * the zones-length and line-style combos, hooks change handlers, and grows or collapses a warning
 * row depending on the data feed's message. Assigning StyleParameters stores the object and copies
 * its values into the controls. Reading StyleParameters writes the control values back into that
 * same stored object and returns it. Handlers enable or disable dependent controls, and an
 * owner-draw handler paints a preview of each dash style.
 */
namespace ChartDialogs
{
	using DataFeed;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.DotNetBar.Metro.ColorTables;
	using DevComponents.Editors;
	using StockChartDX;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	using unvell.D2DLib;

	internal sealed class ImbalanceSettingsPanel : PriceStylePanel
	{
		/// <summary>
		/// Holds the object last accepted by the StyleParameters setter. ReadParameters changes
		/// this instance in place and returns it, so the getter returns null until a value has been
		/// assigned.
		/// </summary>
		private CandlesImbalanceParameters parameters;

		private System.Windows.Forms.Label ratioLabel;

		private System.Windows.Forms.Label zonesLabel;

		private System.Windows.Forms.Label buyColorLabel;

		private System.Windows.Forms.Label sellColorLabel;

		private CheckBoxX showZonesCheck;

		private ColorPickerButton imbalanceColorPicker;

		private IntegerInput thresholdInput;

		private System.Windows.Forms.Label zonesLengthLabel;

		private ComboBoxEx zonesLengthCombo;

		private System.Windows.Forms.Label lastPriceColorLabel;

		private System.Windows.Forms.Label lastPriceStyleLabel;

		private IntegerInput lastPriceWidthInput;

		private ComboBoxEx lastPriceStyleCombo;

		/// <summary>
		/// InitializeComponent creates the controls held in this shared holder. The constructor and
		/// handlers read them afterwards, and Dispose releases layout.components.
		/// </summary>
		private PriceStyleSettingsPanel2.LayoutControls layout;

		public ImbalanceSettingsPanel(SymbolSelection selection)
			: base(selection)
		{
			InitializeComponent();
			PriceStyle = PriceStyleEnum.psCandleImbalance;
			// The SortedDictionary orders the entries by display text. Its Add throws if two
			// lengths produce the same text.
			SortedDictionary<string, SupportResistanceZonesLength> sortedDictionary = new SortedDictionary<string, SupportResistanceZonesLength>();
			using (IEnumerator<SupportResistanceZonesLength> enumerator = SupportResistanceZonesLengthExtensions.GetAvailableItems().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SupportResistanceZonesLength current = enumerator.Current;
					string key = miraFen.Resources.ctlChart.ႳႰ(current, '\u0010', '\u0008');
					sortedDictionary.Add(key, current);
				}
			}
			// The combo is cleared and then refilled in key order, with each enum value stored as
			// an int.
			zonesLengthCombo.Items.Clear();
			foreach (KeyValuePair<string, SupportResistanceZonesLength> item in sortedDictionary)
			{
				ChartGroupForm.AddComboItems(zonesLengthCombo, item.Key, (int)item.Value, 441, 459);
			}
			zonesLengthCombo.SelectedIndexChanged += OnZonesLengthChanged;
			showZonesCheck.CheckedChanged += OnShowZonesChanged;
			lastPriceStyleCombo.Items.Clear();
			foreach (KeyValuePair<string, D2DDashStyle> availableItem in D2DDashStyleExtensions.GetAvailableItems(false))
			{
				ChartGroupForm.AddComboItems(lastPriceStyleCombo, availableItem.Key, (int)availableItem.Value, 951, 965);
			}
			// Selects the default line style; ReadParameters passes the same 2 as its fallback to
			// GetComboValue.
			beeUI.ComboItem.SetComboItem(lastPriceStyleCombo, 2);
			FontCheckBox.CheckedChanged += OnDrawLastPriceLineChanged;
			// InitializeComponent set OwnerDrawFixed, and this later assignment replaces it, so
			// DrawItem paints every entry through OnLineStyleDrawItem.
			lastPriceStyleCombo.DrawMode = DrawMode.OwnerDrawVariable;
			lastPriceStyleCombo.DrawItem += OnLineStyleDrawItem;

			MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
			// Picks one of two strings depending on whether the value read from the canvas color
			// exceeds 127. The chosen string replaces the placeholder in the warning text below.
			string accentColor = ChartStyleData.ReadColorValue(colorParameters.CanvasColor, 1009, 'ϣ') > 127
				? miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(6, typeof(miraFen.ctlChart.ႰႷႭ), 152428492)
				: miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(0, typeof(StrategySettingsPanel2), 152428497);
			// The null-conditional call yields null when no data feed is found, and that case is
			// handled like an empty message.
			string text = ColoredAreasForm.GetDataFeedForSelection(selection, 68, 23)?.GetHistoricalDataFilteredWarningMessage();
			int row = layout.layoutPanel.RowCount - 2;
			if (string.IsNullOrEmpty(text))
			{
				layout.messageLabelX.Visible = false;
				// The height is read before the row is zeroed; in the reverse order the panel
				// would shrink by 0.
				Height = Height - (int)miraFen.beeOptimizationDialogManager.Ⴓ(layout.layoutPanel.RowStyles[row].Height, 763, 730);
				layout.layoutPanel.RowStyles[row].Height = 0f;
			}
			else
			{
				text = text.Replace(miraFen.Resources.CtlPriceStyleTPOView.Ⴄ(7, typeof(ChartExtensions), 152428502), accentColor);
				layout.messageLabelX.WordWrap = true;
				layout.messageLabelX.EnableMarkup = true;
				// A zero proposed height leaves the height free while WordBreak wraps at the given
				// width. For example, if the label is 20 high and the text measures 50, the row
				// becomes 68 and the panel grows by 30 + 24 = 54.
				Size proposedSize = new Size(layout.messageLabelX.Width - 44, 0);
				proposedSize = TextRenderer.MeasureText(text, Font, proposedSize, TextFormatFlags.WordBreak);
				layout.messageLabelX.Text = text;
				int heightDelta = proposedSize.Height - layout.messageLabelX.Height;
				layout.layoutPanel.RowStyles[row].Height = proposedSize.Height + 6 + 12;
				Height = Height + heightDelta + 12 + 12;
			}
			// The handler is attached in both branches, but links can only be clicked when the
			// markup label is visible.
			layout.messageLabelX.MarkupLinkClick += OnWarningLinkClick;
		}

		public override PriceStyleParameters StyleParameters
		{
			get
			{
				CandlesImbalanceParameters result = ReadParameters();
				return result;
			}
			set
			{
				// Values of any other type are ignored, and the previously stored object is kept.
				CandlesImbalanceParameters candlesImbalanceParameters = value as CandlesImbalanceParameters;
				if (candlesImbalanceParameters != null)
				{
					parameters = candlesImbalanceParameters;
					ApplyStyleParameters(candlesImbalanceParameters);
				}
			}
		}

		public override void ApplyStyleParameters(PriceStyleParameters styleParameters)
		{
			CandlesImbalanceParameters candlesImbalanceParameters = styleParameters as CandlesImbalanceParameters;
			if (candlesImbalanceParameters == null)
			{
				return;
			}
			// The ratio is shown multiplied by 100, and ReadParameters multiplies it by 0.01
			// again, so 1.5 is shown as 150 and read back as 1.5.
			layout.lengthInput.Value = (int)miraFen.beeOptimizationDialogManager.Ⴓ(ChartGroupForm2.GetImbalanceRatio(candlesImbalanceParameters, 925, 'ϖ') * 100d, 465, 496);
			thresholdInput.Value = StrategySettingsPresenter.ႰႨႣ.ႨႨ(candlesImbalanceParameters, 468, 440);
			showZonesCheck.Checked = miraFen.Resources.chartStrategy.ႤႷ(candlesImbalanceParameters, 920, '\u0383');
			layout.sizeInput.Value = StrategySettingsPresenter.ႳႣ(candlesImbalanceParameters, 'ë', 188);
			beeUI.ComboItem.SetComboItem(zonesLengthCombo, (int)PriceStyleSettingsPanel2.GetSrZonesLength(candlesImbalanceParameters, 346, 300));
			layout.spacingInput.Value = ChartDescriptor.GetSrLengthBars(candlesImbalanceParameters, 'ϑ', 911);
			layout.colorPicker.SelectedColor = ChartGroupForm.GetBuyColor(candlesImbalanceParameters, '\u0087', '\u008E').ToGDIColor();
			layout.borderColorPicker.SelectedColor = candlesImbalanceParameters.SellColor.ToGDIColor();
			imbalanceColorPicker.SelectedColor = candlesImbalanceParameters.ImbalanceColor.ToGDIColor();
			// This call is made directly so the enabled states match the loaded values even if
			// setting Checked raised no change event.
			OnShowZonesChanged(this, EventArgs.Empty);
			FontCheckBox.Checked = candlesImbalanceParameters.DrawLastPriceLine;
			layout.accentColorPicker.SelectedColor = candlesImbalanceParameters.LastPriceLineColor.ToGDIColor();
			// The width is rounded and kept at least 1, matching the input's MinValue. For
			// example, 0.4 rounds to 0 and becomes 1.
			lastPriceWidthInput.Value = Math.Max((int)Math.Round((double)candlesImbalanceParameters.LastPriceLineWidth), 1);
			beeUI.ComboItem.SetComboItem(lastPriceStyleCombo, (int)candlesImbalanceParameters.LastPriceLineStyle);
			OnDrawLastPriceLineChanged(this, EventArgs.Empty);
		}

		private CandlesImbalanceParameters ReadParameters()
		{
			// The method returns null when no parameters have been assigned, because there is no
			// object to fill.
			if (parameters == null)
			{
				return null;
			}
			// Converts the percent shown in lengthInput back into a ratio.
			miraFen.Resources.beeOptimizationDialogManager.ႨႨ(parameters, layout.lengthInput.Value * 0.01, 'Κ', 1008);
			ObjectStyleEditor.SetTickGrouping(parameters, thresholdInput.Value, 979, 1006);
			StrategySettingsForm.SetSupportResistanceZones(parameters, showZonesCheck.Checked, 922, 'υ');
			HeatmapSettingsForm.ႤႰ(parameters, layout.sizeInput.Value, 83, 103);
			// When nothing is selected in the combo, 0 is used as the zones length.
			HeikinAshiPriceStylePanel.ႰႷ(parameters, (SupportResistanceZonesLength)beeUI.ComboItem.GetComboValue(zonesLengthCombo, 0), 39, 71);
			miraFen.Resources.ctlOptimizationEstimate.ႠႤ(parameters, layout.spacingInput.Value, 540, 'Ȩ');
			DateLabel.SetBuyColor(parameters, D2DColor.FromGDIColor(layout.colorPicker.SelectedColor), 'ɬ', 575);
			parameters.SellColor = D2DColor.FromGDIColor(layout.borderColorPicker.SelectedColor);
			parameters.ImbalanceColor = D2DColor.FromGDIColor(imbalanceColorPicker.SelectedColor);
			parameters.DrawLastPriceLine = FontCheckBox.Checked;
			parameters.LastPriceLineColor = D2DColor.FromGDIColor(layout.accentColorPicker.SelectedColor);
			parameters.LastPriceLineWidth = (float)lastPriceWidthInput.Value;
			parameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(lastPriceStyleCombo, 2);
			return parameters;
		}

		/// <summary>
		/// Enables the zone controls according to the checkbox. OnZonesLengthChanged runs last and
		/// sets the final state of spacingInput and FontStyleLabel.
		/// </summary>
		private void OnShowZonesChanged(object sender, EventArgs e)
		{
			miraFen.ctlStrategySettingsBrokerCosts.ႨႳ(layout.titleLabel, showZonesCheck.Checked, 759, '˘');
			miraFen.ctlStrategySettingsBrokerCosts.ႨႳ(layout.sizeInput, showZonesCheck.Checked, 331, 'Ť');
			miraFen.ctlStrategySettingsBrokerCosts.ႨႳ(zonesLengthLabel, showZonesCheck.Checked, 677, 'ʊ');
			zonesLengthCombo.Enabled = showZonesCheck.Checked;
			FontStyleLabel.Enabled = showZonesCheck.Checked;
			layout.spacingInput.Enabled = showZonesCheck.Checked;
			OnZonesLengthChanged(this, EventArgs.Empty);
		}

		private void OnZonesLengthChanged(object sender, EventArgs e)
		{
			// Only a combo value of 2 enables the bar-count controls. When no item is selected,
			// the fallback of 0 keeps them disabled.
			bool usesBars = beeUI.ComboItem.GetComboValue(zonesLengthCombo, 0) == 2;
			miraFen.ctlStrategySettingsBrokerCosts.ႨႳ(FontStyleLabel, usesBars, 708, '˫');
			layout.spacingInput.Enabled = usesBars;
		}

		private void OnDrawLastPriceLineChanged(object sender, EventArgs e)
		{
			// Every last-price control follows FontCheckBox.
			miraFen.ctlStrategySettingsBrokerCosts.ႨႳ(lastPriceColorLabel, FontCheckBox.Checked, 182, '\u0099');
			miraFen.ctlStrategySettingsBrokerCosts.ႨႳ(layout.infoLabel, FontCheckBox.Checked, 293, 'Ċ');
			miraFen.ctlStrategySettingsBrokerCosts.ႨႳ(lastPriceStyleLabel, FontCheckBox.Checked, 565, 'Ț');
			layout.accentColorPicker.Enabled = FontCheckBox.Checked;
			lastPriceWidthInput.Enabled = FontCheckBox.Checked;
			lastPriceStyleCombo.Enabled = FontCheckBox.Checked;
		}

		/// <summary>
		/// Paints each line-style entry as a 2-pixel line drawn with rectangles, using theme colors
		/// for the normal and selected states. Enum values with no case below get only the
		/// background.
		/// </summary>
		private void OnLineStyleDrawItem(object sender, DrawItemEventArgs e)
		{
			SolidBrush backBrush = null;
			SolidBrush foreBrush = null;
			SolidBrush selectedBackBrush = null;
			SolidBrush selectedForeBrush = null;
			try
			{
				ComboBoxEx comboBox = sender as ComboBoxEx;
				// Index -1 is raised when there is no item to paint. The early return still runs
				// the finally block, where all brushes are still null.
				if (comboBox == null || e.Index < 0)
				{
					return;
				}
				beeUI.ComboItem item = comboBox.Items[e.Index] as beeUI.ComboItem;
				if (item == null)
				{
					return;
				}
				D2DDashStyle dashStyle = (D2DDashStyle)item.Value;
				MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
				Color backColor = colorParameters.CanvasColor;
				// The line color is derived from the background so the preview stays visible on
				// either theme.
				Color foreColor = ObjectPropertiesForm.InverseColor(backColor, '͂', 790);
				colorParameters = StyleManager.MetroColorGeneratorParameters;
				Color selectedBackColor = colorParameters.BaseColor;
				Color selectedForeColor = ObjectPropertiesForm.InverseColor(selectedBackColor, 'ʟ', 715);
				backBrush = new SolidBrush(backColor);
				foreBrush = new SolidBrush(foreColor);
				selectedBackBrush = new SolidBrush(selectedBackColor);
				selectedForeBrush = new SolidBrush(selectedForeColor);
				bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
				Brush lineBrush = selected ? selectedForeBrush : foreBrush;
				Rectangle bounds = e.Bounds;
				// The preview is inset 5 pixels on each side and centered vertically. For example,
				// a bound with top 0 and height 16 gives y = 7, so the line covers rows 7 and 8.
				int x = bounds.Left + 5;
				int width = bounds.Width - 10;
				int y = bounds.Top + bounds.Height / 2 - 1;
				switch (dashStyle)
				{
				case D2DDashStyle.Solid:
					e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
					break;
				case D2DDashStyle.Dash:
				{
					bool drawDash = true;
					// The pattern is an 8-pixel dash and then a 4-pixel gap. With a width of 30,
					// dashes are drawn at 0, 12 and 24, and the loop stops once the width falls to
					// -2.
					while (width >= 4)
					{
						if (drawDash)
						{
							e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
							x += 8;
							width -= 8;
						}
						else
						{
							x += 4;
							width -= 4;
						}
						drawDash = !drawDash;
					}
					break;
				}
				case D2DDashStyle.Dot:
					// Each 6-pixel cell holds one 2-pixel dot at offset 4.
					while (width >= 6)
					{
						e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
						x += 6;
						width -= 6;
					}
					break;
				case D2DDashStyle.DashDot:
				{
					bool drawDash = true;
					// An 8-pixel dash alternates with a 10-pixel cell that holds a dot at offset
					// 4.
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
				}
				// An 8-pixel dash alternates with a 16-pixel cell that holds dots at offsets 4 and
				// 10.
				case D2DDashStyle.DashDotDot:
				{
					bool drawDash = true;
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
							e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
							x += 16;
							width -= 16;
						}
						drawDash = !drawDash;
					}
					break;
				}
				}
			}
			catch
			{
			}
			finally
			{
				// Each brush that was created is disposed. Brushes left null by an early return
				// are skipped.
				if (backBrush != null)
				{
					backBrush.Dispose();
				}
				if (foreBrush != null)
				{
					foreBrush.Dispose();
				}
				if (selectedBackBrush != null)
				{
					selectedBackBrush.Dispose();
				}
				if (selectedForeBrush != null)
				{
					selectedForeBrush.Dispose();
				}
			}
		}

		/// <summary>
		/// The link's href is opened through the shell, because UseShellExecute is true.
		/// </summary>
		private static void OnWarningLinkClick(object sender, MarkupLinkClickEventArgs e)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.FileName = e.HRef;
			startInfo.UseShellExecute = true;
			Process.Start(startInfo);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && layout.components != null)
			{
				layout.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds every control, placing labels in column 0 and inputs in column 1 across rows 0 to
		/// 13, with the message label spanning 4 columns. Each BeginInit and SuspendLayout here is
		/// paired with an EndInit or ResumeLayout at the end. The constructor must call this before
		/// it touches any layout field.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ImbalanceSettingsPanel));
			layout.layoutPanel = new beeUI.beeTableLayoutPanel();
			ratioLabel = new System.Windows.Forms.Label();
			zonesLabel = new System.Windows.Forms.Label();
			layout.titleLabel = new System.Windows.Forms.Label();
			buyColorLabel = new System.Windows.Forms.Label();
			sellColorLabel = new System.Windows.Forms.Label();
			layout.subtitleLabel = new System.Windows.Forms.Label();
			showZonesCheck = new CheckBoxX();
			layout.sizeInput = new IntegerInput();
			layout.colorPicker = new ColorPickerButton();
			layout.borderColorPicker = new ColorPickerButton();
			imbalanceColorPicker = new ColorPickerButton();
			layout.detailLabel = new System.Windows.Forms.Label();
			thresholdInput = new IntegerInput();
			layout.lengthInput = new IntegerInput();
			layout.unitsLabel = new System.Windows.Forms.Label();
			zonesLengthLabel = new System.Windows.Forms.Label();
			FontStyleLabel = new System.Windows.Forms.Label();
			zonesLengthCombo = new ComboBoxEx();
			layout.spacingInput = new IntegerInput();
			layout.captionLabelX = new System.Windows.Forms.Label();
			lastPriceColorLabel = new System.Windows.Forms.Label();
			layout.infoLabel = new System.Windows.Forms.Label();
			lastPriceStyleLabel = new System.Windows.Forms.Label();
			FontCheckBox = new CheckBoxX();
			layout.accentColorPicker = new ColorPickerButton();
			lastPriceWidthInput = new IntegerInput();
			lastPriceStyleCombo = new ComboBoxEx();
			layout.messageLabelX = new LabelX();
			layout.layoutPanel.SuspendLayout();
			((ISupportInitialize)layout.sizeInput).BeginInit();
			((ISupportInitialize)thresholdInput).BeginInit();
			((ISupportInitialize)layout.lengthInput).BeginInit();
			((ISupportInitialize)layout.spacingInput).BeginInit();
			((ISupportInitialize)lastPriceWidthInput).BeginInit();
			SuspendLayout();
			resources.ApplyResources(layout.layoutPanel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632146, 7, null));
			layout.layoutPanel.Controls.Add(ratioLabel, 0, 0);
			layout.layoutPanel.Controls.Add(zonesLabel, 0, 2);
			layout.layoutPanel.Controls.Add(layout.titleLabel, 0, 3);
			layout.layoutPanel.Controls.Add(buyColorLabel, 0, 6);
			layout.layoutPanel.Controls.Add(sellColorLabel, 0, 7);
			layout.layoutPanel.Controls.Add(layout.subtitleLabel, 0, 8);
			layout.layoutPanel.Controls.Add(showZonesCheck, 1, 2);
			layout.layoutPanel.Controls.Add(layout.sizeInput, 1, 3);
			layout.layoutPanel.Controls.Add(layout.colorPicker, 1, 6);
			layout.layoutPanel.Controls.Add(layout.borderColorPicker, 1, 7);
			layout.layoutPanel.Controls.Add(imbalanceColorPicker, 1, 8);
			layout.layoutPanel.Controls.Add(layout.detailLabel, 0, 1);
			layout.layoutPanel.Controls.Add(thresholdInput, 1, 1);
			layout.layoutPanel.Controls.Add(layout.lengthInput, 1, 0);
			layout.layoutPanel.Controls.Add(layout.unitsLabel, 3, 0);
			layout.layoutPanel.Controls.Add(zonesLengthLabel, 0, 4);
			layout.layoutPanel.Controls.Add(FontStyleLabel, 0, 5);
			layout.layoutPanel.Controls.Add(zonesLengthCombo, 1, 4);
			layout.layoutPanel.Controls.Add(layout.spacingInput, 1, 5);
			layout.layoutPanel.Controls.Add(layout.captionLabelX, 0, 9);
			layout.layoutPanel.Controls.Add(lastPriceColorLabel, 0, 10);
			layout.layoutPanel.Controls.Add(layout.infoLabel, 0, 11);
			layout.layoutPanel.Controls.Add(lastPriceStyleLabel, 0, 12);
			layout.layoutPanel.Controls.Add(FontCheckBox, 1, 9);
			layout.layoutPanel.Controls.Add(layout.accentColorPicker, 1, 10);
			layout.layoutPanel.Controls.Add(lastPriceWidthInput, 1, 11);
			layout.layoutPanel.Controls.Add(lastPriceStyleCombo, 1, 12);
			layout.layoutPanel.Controls.Add(layout.messageLabelX, 0, 13);
			layout.layoutPanel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632146, 7, null);
			resources.ApplyResources(ratioLabel, miraFen.frmSelectChartGroup.ႭႥ(838267267, null, 2));
			ratioLabel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267266, null, 3);
			resources.ApplyResources(zonesLabel, miraFen.frmSelectChartGroup.ႭႥ(838267274, null, 7));
			zonesLabel.Name = miraFen.frmSelectChartGroup.ႭႥ(838267275, null, 6);
			resources.ApplyResources(layout.titleLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763323, '\u0006', null, 8));
			layout.titleLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763319, '¬', null, 4);
			resources.ApplyResources(buyColorLabel, VolumeOverlayForm.ResolveResourceString(30, null, 5, 914841612));
			buyColorLabel.Name = VolumeOverlayForm.ResolveResourceString(10, null, 2, 914841611);
			resources.ApplyResources(sellColorLabel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632153, 8, null));
			sellColorLabel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632145, 0, null);
			resources.ApplyResources(layout.subtitleLabel, MainForm.DecodeString(null, 4, 900949989, typeof(ႠႤႳ)));
			layout.subtitleLabel.Name = MainForm.DecodeString(null, 6, 900949991, typeof(EnumHelper));
			showZonesCheck.BackgroundStyle.CornerType = eCornerType.Square;
			layout.layoutPanel.SetColumnSpan(showZonesCheck, 2);
			resources.ApplyResources(showZonesCheck, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632156, 5, null));
			showZonesCheck.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632145, 8, null);
			showZonesCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			layout.sizeInput.AllowEmptyState = false;
			layout.sizeInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763306, 't', null, 4);
			layout.sizeInput.BackgroundStyle.CornerType = eCornerType.Square;
			layout.sizeInput.ButtonFreeText.Shortcut = eShortcut.F2;
			layout.layoutPanel.SetColumnSpan(layout.sizeInput, 2);
			resources.ApplyResources(layout.sizeInput, MainForm.DecodeString(null, 8, 900949941, typeof(ChartSettingsForm)));
			layout.sizeInput.MinValue = 1;
			layout.sizeInput.Name = MainForm.DecodeString(null, 2, 900949951, typeof(ColoredAreaEditor));
			layout.sizeInput.ShowUpDown = true;
			layout.sizeInput.Value = 1;
			layout.colorPicker.AccessibleRole = AccessibleRole.PushButton;
			layout.colorPicker.ColorTable = eButtonColor.OrangeWithBackground;
			layout.colorPicker.Image = (Image)resources.GetObject(ChartGroupForm.DecodeString(typeof(ResourceTypeHolder3), 2, 1120990579));
			resources.ApplyResources(layout.colorPicker, ChartGroupForm.DecodeString(typeof(SignalStylePanel), 4, 1120990586));
			layout.colorPicker.Name = ChartGroupForm.DecodeString(typeof(EstimateTimeControl), 5, 1120990587);
			layout.colorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			layout.colorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			layout.borderColorPicker.AccessibleRole = AccessibleRole.PushButton;
			layout.borderColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
			layout.borderColorPicker.Image = (Image)resources.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(EnumHelper), 1083452093, 2));
			resources.ApplyResources(layout.borderColorPicker, VolumeOverlaySettingsPanel.DecodeString(typeof(ListControlHelper.f), 1083452234, 2));
			layout.borderColorPicker.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(CharTableA.ႰႰႣ), 1083452234, 2);
			layout.borderColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			layout.borderColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			imbalanceColorPicker.AccessibleRole = AccessibleRole.PushButton;
			imbalanceColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
			imbalanceColorPicker.Image = (Image)resources.GetObject(PriceStyleSettingsPanel2.ResolveCachedString(2074763447, 'V', null, 7));
			resources.ApplyResources(imbalanceColorPicker, VolumeOverlaySettingsPanel.DecodeString(typeof(ChartNotesPanel), 1083452236, 3));
			imbalanceColorPicker.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(ChartStyleForm), 1083452236, 3);
			imbalanceColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			imbalanceColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(layout.detailLabel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632072, 0, null));
			layout.detailLabel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632076, 4, null);
			thresholdInput.AllowEmptyState = false;
			thresholdInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763311, '\u0003', null, 1);
			thresholdInput.BackgroundStyle.CornerType = eCornerType.Square;
			thresholdInput.ButtonFreeText.Shortcut = eShortcut.F2;
			layout.layoutPanel.SetColumnSpan(thresholdInput, 2);
			resources.ApplyResources(thresholdInput, ConstantFactory.Ⴀ('È', 8, 'Y', 813750145));
			thresholdInput.MinValue = 1;
			thresholdInput.Name = ConstantFactory.Ⴀ('Û', 4, 'Õ', 813750157);
			thresholdInput.ShowUpDown = true;
			thresholdInput.Value = 1;
			layout.lengthInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763309, 'Ï', null, 3);
			layout.lengthInput.BackgroundStyle.CornerType = eCornerType.Square;
			layout.lengthInput.ButtonFreeText.Shortcut = eShortcut.F2;
			layout.layoutPanel.SetColumnSpan(layout.lengthInput, 2);
			resources.ApplyResources(layout.lengthInput, ConstantFactory.Ⴀ('L', 3, '\u0086', 813750159));
			layout.lengthInput.Name = ConstantFactory.Ⴀ('Ç', 1, '\u0080', 813750157);
			layout.lengthInput.ShowUpDown = true;
			resources.ApplyResources(layout.unitsLabel, VolumeOverlayForm.ResolveResourceString(25, null, 1, 914841719));
			layout.unitsLabel.Name = VolumeOverlayForm.ResolveResourceString(26, null, 2, 914841716);
			resources.ApplyResources(zonesLengthLabel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632069, 8, null));
			zonesLengthLabel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632072, 5, null);
			resources.ApplyResources(FontStyleLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763425, '>', null, 6));
			FontStyleLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763426, 'u', null, 5);
			layout.layoutPanel.SetColumnSpan(zonesLengthCombo, 2);
			zonesLengthCombo.DisplayMember = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632180, 4, null);
			resources.ApplyResources(zonesLengthCombo, PriceStyleSettingsPanel2.ResolveCachedString(2074763267, '\u0094', null, 2));
			zonesLengthCombo.DrawMode = DrawMode.OwnerDrawFixed;
			zonesLengthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			zonesLengthCombo.FormattingEnabled = true;
			zonesLengthCombo.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763270, '\u001F', null, 7);
			zonesLengthCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			layout.spacingInput.AllowEmptyState = false;
			layout.spacingInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763310, 'q', null, 0);
			layout.spacingInput.BackgroundStyle.CornerType = eCornerType.Square;
			layout.spacingInput.ButtonFreeText.Shortcut = eShortcut.F2;
			layout.layoutPanel.SetColumnSpan(layout.spacingInput, 2);
			resources.ApplyResources(layout.spacingInput, miraFen.frmSelectChartGroup.ႭႥ(838267278, null, 6));
			layout.spacingInput.MinValue = 1;
			layout.spacingInput.Name = miraFen.frmSelectChartGroup.ႭႥ(838267277, null, 5);
			layout.spacingInput.ShowUpDown = true;
			layout.spacingInput.Value = 1;
			resources.ApplyResources(layout.captionLabelX, PriceStyleSettingsPanel2.ResolveCachedString(2074763316, '\0', null, 2));
			layout.captionLabelX.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763312, 'p', null, 6);
			resources.ApplyResources(lastPriceColorLabel, miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632189, 1, null));
			lastPriceColorLabel.Name = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632184, 4, null);
			resources.ApplyResources(layout.infoLabel, miraFen.Resources.frmStrategySettings.Ⴗ('ö', 14, 2014818364, 4));
			layout.infoLabel.Name = miraFen.Resources.frmStrategySettings.Ⴗ('\u0005', 23, 2014818367, 7);
			resources.ApplyResources(lastPriceStyleLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763377, '\u008F', null, 6));
			lastPriceStyleLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763391, '~', null, 8);
			FontCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(FontCheckBox, VolumeOverlaySettingsPanel.DecodeString(typeof(BinaryStreamExtensions), 1083452173, 4));
			FontCheckBox.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(ChartDescriptor), 1083452171, 2);
			FontCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			layout.accentColorPicker.AccessibleRole = AccessibleRole.PushButton;
			layout.accentColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(layout.accentColorPicker, MainForm.DecodeString(null, 4, 900950007, typeof(miraFen.ctlChart.ႰႰႤ)));
			layout.accentColorPicker.Image = (Image)resources.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.ctlChart.ႰႠႣ), 1083452084, 6));
			layout.accentColorPicker.Name = MainForm.DecodeString(null, 8, 900950011, typeof(ႠႤႰ));
			layout.accentColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			layout.accentColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			lastPriceWidthInput.AllowEmptyState = false;
			lastPriceWidthInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763306, '@', null, 4);
			lastPriceWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
			lastPriceWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
			layout.layoutPanel.SetColumnSpan(lastPriceWidthInput, 2);
			resources.ApplyResources(lastPriceWidthInput, miraFen.Resources.frmStrategySettings.Ⴗ('°', 12, 2014818312, 4));
			lastPriceWidthInput.MinValue = 1;
			lastPriceWidthInput.Name = miraFen.Resources.frmStrategySettings.Ⴗ('Ë', 16, 2014818315, 7);
			lastPriceWidthInput.ShowUpDown = true;
			lastPriceWidthInput.Value = 1;
			layout.layoutPanel.SetColumnSpan(lastPriceStyleCombo, 2);
			lastPriceStyleCombo.DisplayMember = miraFen.Resources.ctlSidebarBacktest.Ⴀ(1186632180, 4, null);
			resources.ApplyResources(lastPriceStyleCombo, MainForm.DecodeString(null, 4, 900950002, typeof(StrategySettingsPresenter.ႰႥႤ)));
			lastPriceStyleCombo.DrawMode = DrawMode.OwnerDrawFixed;
			lastPriceStyleCombo.FormattingEnabled = true;
			lastPriceStyleCombo.Name = MainForm.DecodeString(null, 3, 900950005, typeof(miraFen.ctlChart.ႰႳႨ));
			lastPriceStyleCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			layout.messageLabelX.BackgroundStyle.CornerType = eCornerType.Square;
			layout.layoutPanel.SetColumnSpan(layout.messageLabelX, 4);
			resources.ApplyResources(layout.messageLabelX, ChartGroupForm.DecodeString(typeof(ExpertSidebar.StaticInitState), 2, 1120990670));
			layout.messageLabelX.ImageTextSpacing = 8;
			layout.messageLabelX.Name = ChartGroupForm.DecodeString(typeof(ScriptListItem), 6, 1120990666);
			layout.messageLabelX.Style = eDotNetBarStyle.StyleManagerControlled;
			layout.messageLabelX.Symbol = miraFen.Resources.frmStrategySettings.Ⴗ('¤', 23, 2014818430, 3);
			layout.messageLabelX.SymbolColor = Color.FromArgb(255, 128, 0);
			layout.messageLabelX.SymbolSize = 24f;
			resources.ApplyResources(this, MainForm.DecodeString(null, 7, 900949998, typeof(miraFen.Properties.Resources)));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(layout.layoutPanel);
			Name = VolumeOverlaySettingsPanel.DecodeString(typeof(StrategySettingsPresenter), 1083452079, 6);
			layout.layoutPanel.ResumeLayout(false);
			layout.layoutPanel.PerformLayout();
			((ISupportInitialize)layout.sizeInput).EndInit();
			((ISupportInitialize)thresholdInput).EndInit();
			((ISupportInitialize)layout.lengthInput).EndInit();
			((ISupportInitialize)layout.spacingInput).EndInit();
			((ISupportInitialize)lastPriceWidthInput).EndInit();
			ResumeLayout(false);
		}

		internal static object GetElementTag<T0>(T0 element, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			// Returns the grid element's Tag.
			return element.Tag;
		}

		internal static void SetDrawLastPriceLine<T0>(T0 styleParameters, bool value, int key1, int key2) where T0 : OHLCParameters
		{
			styleParameters.DrawLastPriceLine = value;
		}

		internal static void SetUpOutlineColor<T0>(T0 styleParameters, D2DColor color, char key1, short key2) where T0 : EquiVolumeShadowParameters
		{
			styleParameters.UpOutlineColor = color;
		}

		internal static void AddLineStudy<T0, T1, T2>(T0 chart, T2 identifier, int panelIndex, ObjectType objectType, int startRecord, double startValue, int endRecord, double endValue, bool selectable, T1 text, int key1, int key2) where T0 : StockChartControl where T1 : class where T2 : class
		{
			// Both identifier and text are converted with "as string", so a non-string argument
			// reaches CreateLineStudy as null.
			chart.CreateLineStudy(identifier as string, panelIndex, objectType, startRecord, startValue, endRecord, endValue, selectable, text as string);
		}

		internal static int GetOutputWidth<T0>(T0 output, int defaultWidth, short key) where T0 : beeScripts.TIndicatorOutput
		{
			// Returns output.Width.
			return output.Width;
		}

		internal static brameDor.ScriptedIndicator GetScriptedIndicator<T0>(T0 form, short key1, char key2) where T0 : brameDor.FrmIndicatorParameters2
		{
			// The "as" cast yields null when IndicatorItem is not a ScriptedIndicator.
			return form.IndicatorItem as brameDor.ScriptedIndicator;
		}

		internal static bool WaitHandleSet<T0>(T0 waitHandle, short key1, short key2) where T0 : EventWaitHandle
		{
			// Returns the result of Set, which is true when the handle was signaled.
			return waitHandle.Set();
		}

		internal static DevComponents.Instrumentation.GaugePointerCollection GetGaugePointers<T0>(T0 scale, short key1, char key2) where T0 : DevComponents.Instrumentation.GaugeScale
		{
			// Returns the scale's pointer collection.
			return scale.Pointers;
		}
	}
}
