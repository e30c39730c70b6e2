/*
 * A settings panel for Monte Carlo analysis: a day count with an "all days" check box, a
 * standard-deviation value, and a second value whose row is hidden. The constructor seeds the
 * inputs from the stored defaults. SetPortfolioData loads a portfolio's values, and SaveSettings
 * writes them back to the portfolio and its strategies, and optionally to the defaults. Most child
 * controls and the edited portfolio live in the shared controlSet object rather than in fields of
 * this class.
 */
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class SimulationSettingsPanel : UserControl
	{
		private System.Windows.Forms.Label allDaysLabel;

		private System.Windows.Forms.Label stdDevsLabel;

		private CheckBoxX saveAsDefaultCheckBox;

		/// <summary>
		/// InitializeComponent fills this object's control members, so it must be created first.
		/// </summary>
		private TextDecoder.HedgeSettingsControls controlSet;

		public void SetPortfolioData(PortfolioData portfolio)
		{
			LoadPortfolioSettings(portfolio);
		}

		public SimulationSettingsPanel()
		{
			controlSet = new TextDecoder.HedgeSettingsControls();
			InitializeComponent();
			// The handler is attached only after InitializeComponent has created the check box.
			// Setting Checked to true then raises it, so the count input starts disabled.
			controlSet.EnabledCheckBox.CheckedChanged += EnabledCheckBox_CheckedChanged;
			controlSet.EnabledCheckBox.Checked = true;
			controlSet.CountInput.Value = 21;
			controlSet.ValueInput.Value = 2.0;
			controlSet.LimitInput.Value = 3.0;
			int days = beeSettings.Iceberg.Strategy.Montecarlo.Days;
			double stdDevs = beeSettings.Iceberg.Strategy.Montecarlo.StdDevs;
			double eTFStdDevs = beeSettings.Iceberg.Strategy.Montecarlo.ETFStdDevs;
			if (days > 0)
			{
				controlSet.CountInput.Value = days;
			}
			if (stdDevs > 0)
			{
				controlSet.ValueInput.Value = stdDevs;
			}
			if (eTFStdDevs > 0)
			{
				controlSet.LimitInput.Value = eTFStdDevs;
			}
			// A stored day count below 1 means "all days". For example, Days = 0 keeps the count
			// at 21 and checks the box, while Days = 30 shows 30 with the box unchecked.
			controlSet.EnabledCheckBox.Checked = days < 1;
			TableLayoutPanelCellPosition cellPosition = controlSet.TableLayout.GetCellPosition(controlSet.LimitInput);
			// The row is collapsed only when the input sits in a valid row, so RowStyles is never
			// indexed out of range.
			if (cellPosition.Row >= 0 && cellPosition.Row < controlSet.TableLayout.RowCount)
			{
				controlSet.LimitInput.Visible = false;
				controlSet.TableLayout.RowStyles[cellPosition.Row].Height = 0f;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (controlSet.Components != null)
				{
					controlSet.Components.Dispose();
					controlSet.Components = null;
				}
				controlSet.PortfolioData = null;
			}
			base.Dispose(disposing);
		}

		private void LoadPortfolioSettings(PortfolioData portfolio)
		{
			controlSet.PortfolioData = portfolio;
			// The reference is cleared before this return, so a later SaveSettings call does
			// nothing.
			if (portfolio == null)
			{
				return;
			}
			controlSet.EnabledCheckBox.Checked = StrategyGridForm.GetMontecarloDays(portfolio, 991, 923) < 1;
			// The count input is overwritten only for a positive stored count, so the "all days"
			// case keeps the current count.
			if (StrategyGridForm.GetMontecarloDays(portfolio, 123, 63) > 0)
			{
				controlSet.CountInput.Value = StrategyGridForm.GetMontecarloDays(portfolio, 113, 53);
			}
			controlSet.ValueInput.Value = portfolio.MontecarloAnalysisStdDevs;
			controlSet.LimitInput.Value = portfolio.MontecarloAnalysisETFStdDevs;
		}

		private void EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// A checked box disables the count input, because the count is ignored on save.
			controlSet.TitleLabel.Enabled = !controlSet.EnabledCheckBox.Checked;
			controlSet.CountInput.Enabled = !controlSet.EnabledCheckBox.Checked;
		}

		public void SaveSettings()
		{
			if (controlSet.PortfolioData == null)
			{
				return;
			}
			// A checked box is saved as -1, which reloads as checked because it is below 1.
			ctlGreeksHistogram.SetMontecarloDays(controlSet.PortfolioData, controlSet.EnabledCheckBox.Checked ? (-1) : controlSet.CountInput.Value, 'ƈ', 'Ƹ');
			controlSet.PortfolioData.MontecarloAnalysisStdDevs = controlSet.ValueInput.Value;
			controlSet.PortfolioData.MontecarloAnalysisETFStdDevs = controlSet.LimitInput.Value;
			if (controlSet.PortfolioData.Strategies != null)
			{
				foreach (KeyValuePair<string, StrategyContext> item in controlSet.PortfolioData.Strategies)
				{
					// Strategies that are null, excluded, or lack settings are skipped. Each
					// updated strategy is flagged Changed.
					if (item.Value == null || StrategyHelpers.IsExcluded(item.Value, '˒', 738))
					{
						continue;
					}
					if (item.Value.Settings == null)
					{
						continue;
					}
					HedgeSettingsForm.SetMontecarloDays(item.Value.Settings, controlSet.EnabledCheckBox.Checked ? (-1) : controlSet.CountInput.Value, 'Ƞ', 519);
					PortfolioGridControl.SetMonteCarloDeviations(item.Value.Settings, controlSet.ValueInput.Value, ';', 85);
					item.Value.Settings.MontecarloETFStandardDeviations = controlSet.LimitInput.Value;
					item.Value.Changed = true;
				}
			}
			// The stored defaults change only when the save-as-default box is checked.
			if (!saveAsDefaultCheckBox.Checked)
			{
				return;
			}
			beeSettings.Iceberg.Strategy.Montecarlo.Days = ((controlSet.EnabledCheckBox.Checked) ? (-1) : controlSet.CountInput.Value);
			beeSettings.Iceberg.Strategy.Montecarlo.StdDevs = controlSet.ValueInput.Value;
		}

		/// <summary>
		/// Creates the controls into controlSet and places labels in column 1 and inputs in column
		/// 2. It limits the count to at least 1 and both double inputs to 0.01 through 100. Layout
		/// is suspended until every input finishes EndInit.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SimulationSettingsPanel));
			controlSet.Panel = new PanelEx();
			controlSet.TableLayout = new beeTableLayoutPanel();
			allDaysLabel = new System.Windows.Forms.Label();
			controlSet.TitleLabel = new System.Windows.Forms.Label();
			stdDevsLabel = new System.Windows.Forms.Label();
			controlSet.EnabledCheckBox = new CheckBoxX();
			controlSet.CountInput = new IntegerInput();
			controlSet.ValueInput = new beeDoubleInput();
			saveAsDefaultCheckBox = new CheckBoxX();
			controlSet.UnitLabel = new System.Windows.Forms.Label();
			controlSet.LimitInput = new beeDoubleInput();
			controlSet.LimitLabel = new System.Windows.Forms.Label();
			controlSet.Panel.SuspendLayout();
			controlSet.TableLayout.SuspendLayout();
			((ISupportInitialize)controlSet.CountInput).BeginInit();
			((ISupportInitialize)controlSet.ValueInput).BeginInit();
			((ISupportInitialize)controlSet.LimitInput).BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(controlSet.Panel, TextDecoder.LookupString(1020529072, 9, 6));
			controlSet.Panel.CanvasColor = Color.Empty;
			controlSet.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			controlSet.Panel.Controls.Add(controlSet.TableLayout);
			controlSet.Panel.DisabledBackColor = Color.Empty;
			controlSet.Panel.Name = TextDecoder.LookupString(1020529078, 11, 0);
			controlSet.Panel.Style.Alignment = StringAlignment.Center;
			controlSet.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			controlSet.Panel.Style.Border = eBorderType.SingleLine;
			controlSet.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			controlSet.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			controlSet.Panel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(controlSet.TableLayout, frmHedgeSettings.DecodeString(8, 1271192718, null, typeof(CashFlowChartPart.PlotContext)));
			controlSet.TableLayout.BackColor = ColorSettingsControl.GetNamedColor(842, '͇');
			controlSet.TableLayout.Controls.Add(allDaysLabel, 1, 3);
			controlSet.TableLayout.Controls.Add(controlSet.TitleLabel, 1, 4);
			controlSet.TableLayout.Controls.Add(stdDevsLabel, 1, 5);
			controlSet.TableLayout.Controls.Add(controlSet.EnabledCheckBox, 2, 3);
			controlSet.TableLayout.Controls.Add(controlSet.CountInput, 2, 4);
			controlSet.TableLayout.Controls.Add(controlSet.ValueInput, 2, 5);
			controlSet.TableLayout.Controls.Add(saveAsDefaultCheckBox, 2, 7);
			controlSet.TableLayout.Controls.Add(controlSet.UnitLabel, 1, 6);
			controlSet.TableLayout.Controls.Add(controlSet.LimitInput, 2, 6);
			controlSet.TableLayout.Controls.Add(controlSet.LimitLabel, 1, 1);
			controlSet.TableLayout.Name = frmHedgeSettings.DecodeString(2, 1271192708, null, typeof(GridPartControl.AlertGridPanel.ItemHolderEight));
			componentResourceManager.ApplyResources(allDaysLabel, BloombergSecurityImporter.DecodeString('7', 790972638, null, 7));
			allDaysLabel.Name = BloombergSecurityImporter.DecodeString('\r', 790972638, null, 7);
			componentResourceManager.ApplyResources(controlSet.TitleLabel, ChartPartControl4.DecodeString(4, null, 1202621412, null));
			controlSet.TitleLabel.Name = ChartPartControl4.DecodeString(2, null, 1202621410, null);
			componentResourceManager.ApplyResources(stdDevsLabel, ChartPartControl3.DecodeString(2, typeof(ChartPartControl4), typeof(GridPartControl.BarSummary), 1105043683));
			stdDevsLabel.Name = ChartPartControl3.DecodeString(1, typeof(StrategyHelpers.KeyHolder), typeof(ItemPickerForm.IdentitySelector), 1105043680);
			componentResourceManager.ApplyResources(controlSet.EnabledCheckBox, ChartPartControl2.DecodeString(2, 1813050067, typeof(PortfolioColorSettingsControl), 4L));
			controlSet.EnabledCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			controlSet.EnabledCheckBox.Name = ChartPartControl2.DecodeString(2, 1813050067, typeof(SimulationAnalysisView.ChartSnapshot), 6L);
			controlSet.EnabledCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(controlSet.CountInput, ChartPartControl3.DecodeString(8, typeof(SimulationSettingsPanel), typeof(ctlExpositionByExpiryHistogram), 1105043693));
			controlSet.CountInput.AllowEmptyState = false;
			controlSet.CountInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529283, 7, 4);
			controlSet.CountInput.BackgroundStyle.CornerType = eCornerType.Square;
			controlSet.CountInput.ButtonCalculator.DisplayPosition = (int)componentResourceManager.GetObject(BloombergSecurityImporter.DecodeString('e', 790973911, null, 1));
			controlSet.CountInput.ButtonCalculator.Image = (Image)componentResourceManager.GetObject(frmHedgeSettings.DecodeString(7, 1271191885, null, typeof(PayoffSettingsPanel)));
			controlSet.CountInput.ButtonCalculator.Text = componentResourceManager.GetString(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854807398, 9L));
			controlSet.CountInput.ButtonCalculator.Tooltip = componentResourceManager.GetString(ChartPartControl2.DecodeString(4, 1813051054, typeof(PortfolioAnalysisView), 4L));
			controlSet.CountInput.ButtonClear.DisplayPosition = (int)componentResourceManager.GetObject(ChartPartControl4.DecodeString(1, null, 1202622181, null));
			controlSet.CountInput.ButtonClear.Image = (Image)componentResourceManager.GetObject(BloombergSecurityImporter.DecodeString('\u0092', 790973940, null, 5));
			controlSet.CountInput.ButtonClear.Text = componentResourceManager.GetString(frmHedgeSettings.DecodeString(5, 1271191720, null, typeof(CommitmentPieChartPart.FixedColor)));
			controlSet.CountInput.ButtonClear.Tooltip = componentResourceManager.GetString(ChartPartControl3.DecodeString(5, typeof(ChartPartControl.AmountCalculator), typeof(ChartElementHelper.DelegateCache), 1105045352));
			controlSet.CountInput.ButtonCustom.DisplayPosition = (int)componentResourceManager.GetObject(TextDecoder.LookupString(1020529805, 11, 0));
			controlSet.CountInput.ButtonCustom.Image = (Image)componentResourceManager.GetObject(ChartPartControl4.DecodeString(4, null, 1202621757, null));
			controlSet.CountInput.ButtonCustom.Text = componentResourceManager.GetString(BloombergSecurityImporter.DecodeString('7', 790973932, null, 7));
			controlSet.CountInput.ButtonCustom.Tooltip = componentResourceManager.GetString(ChartElementHelper.DecodeString(4, 0, typeof(OptionPanelState), 27349065));
			controlSet.CountInput.ButtonCustom2.DisplayPosition = (int)componentResourceManager.GetObject(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854807321, 12L));
			controlSet.CountInput.ButtonCustom2.Image = (Image)componentResourceManager.GetObject(TextDecoder.LookupString(1020529833, 8, 7));
			controlSet.CountInput.ButtonCustom2.Text = componentResourceManager.GetString(ChartPartControl4.DecodeString(7, null, 1202621729, null));
			controlSet.CountInput.ButtonCustom2.Tooltip = componentResourceManager.GetString(ctlGreeksHistogram.DecodeString(null, 1713408528, 6, 8));
			controlSet.CountInput.ButtonDropDown.DisplayPosition = (int)componentResourceManager.GetObject(frmHedgeSettings.DecodeString(3, 1271191694, null, typeof(SimulationChartPanel.ConstantFilter)));
			controlSet.CountInput.ButtonDropDown.Image = (Image)componentResourceManager.GetObject(IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854807356, 10L));
			controlSet.CountInput.ButtonDropDown.Text = componentResourceManager.GetString(TextDecoder.LookupString(1020529738, 13, 6));
			controlSet.CountInput.ButtonDropDown.Tooltip = componentResourceManager.GetString(ctlGreeksHistogram.DecodeText(8, 8, 456482107));
			controlSet.CountInput.ButtonFreeText.DisplayPosition = (int)componentResourceManager.GetObject(BloombergSecurityImporter.DecodeString('N', 790973828, null, 1));
			controlSet.CountInput.ButtonFreeText.Image = (Image)componentResourceManager.GetObject(frmHedgeSettings.DecodeString(7, 1271191609, null, typeof(IxroLio.Portfolio.Import.CsvImport.RowState)));
			controlSet.CountInput.ButtonFreeText.Shortcut = eShortcut.F2;
			controlSet.CountInput.ButtonFreeText.Text = componentResourceManager.GetString(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854807502, 14L));
			controlSet.CountInput.ButtonFreeText.Tooltip = componentResourceManager.GetString(ChartPartControl2.DecodeString(6, 1813051012, typeof(GridPartControl.BarSummary), 4L));
			controlSet.CountInput.MinValue = 1;
			controlSet.CountInput.Name = ChartPartControl3.DecodeString(5, typeof(PortfolioChartControl2.CutoffDateFilter), typeof(SecurityPricer.BarSeriesHolder), 1105043680);
			controlSet.CountInput.ShowUpDown = true;
			controlSet.CountInput.Value = 1;
			componentResourceManager.ApplyResources(controlSet.ValueInput, IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806221, 1L));
			controlSet.ValueInput.AllowEmptyState = false;
			controlSet.ValueInput.AutoSetDisplayFormat = true;
			controlSet.ValueInput.AutoSetIncrement = false;
			controlSet.ValueInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529282, 15, 5);
			controlSet.ValueInput.BackgroundStyle.CornerType = eCornerType.Square;
			controlSet.ValueInput.ButtonCalculator.DisplayPosition = (int)componentResourceManager.GetObject(BloombergSecurityImporter.DecodeString('\u0088', 790973765, null, 3));
			controlSet.ValueInput.ButtonCalculator.Image = (Image)componentResourceManager.GetObject(frmHedgeSettings.DecodeString(1, 1271191590, null, typeof(SeriesAccessor)));
			controlSet.ValueInput.ButtonCalculator.Text = componentResourceManager.GetString(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854807526, 10L));
			controlSet.ValueInput.ButtonCalculator.Tooltip = componentResourceManager.GetString(ChartPartControl2.DecodeString(3, 1813051110, typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings), 3L));
			controlSet.ValueInput.ButtonClear.DisplayPosition = (int)componentResourceManager.GetObject(ChartPartControl4.DecodeString(1, null, 1202621774, null));
			controlSet.ValueInput.ButtonClear.Image = (Image)componentResourceManager.GetObject(BloombergSecurityImporter.DecodeString('Ï', 790973792, null, 1));
			controlSet.ValueInput.ButtonClear.Text = componentResourceManager.GetString(frmHedgeSettings.DecodeString(0, 1271191562, null, typeof(ChartPartControl5)));
			controlSet.ValueInput.ButtonClear.Tooltip = componentResourceManager.GetString(ChartPartControl3.DecodeString(0, typeof(BloombergImportForm), typeof(ctlCashFlowByExpiryHistogram), 1105045316));
			controlSet.ValueInput.ButtonCustom.DisplayPosition = (int)componentResourceManager.GetObject(TextDecoder.LookupString(1020529771, 4, 4));
			controlSet.ValueInput.ButtonCustom.Image = (Image)componentResourceManager.GetObject(ChartPartControl4.DecodeString(4, null, 1202621867, null));
			controlSet.ValueInput.ButtonCustom.Text = componentResourceManager.GetString(BloombergSecurityImporter.DecodeString('Ó', 790973720, null, 3));
			controlSet.ValueInput.ButtonCustom.Tooltip = componentResourceManager.GetString(ChartElementHelper.DecodeString(6, 5, typeof(GridPartControl.AlertGridPanel.ItemHolderFifteen), 27349106));
			controlSet.ValueInput.ButtonCustom2.DisplayPosition = (int)componentResourceManager.GetObject(IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854807431, 7L));
			controlSet.ValueInput.ButtonCustom2.Image = (Image)componentResourceManager.GetObject(TextDecoder.LookupString(1020529664, 15, 8));
			controlSet.ValueInput.ButtonCustom2.Text = componentResourceManager.GetString(ChartPartControl4.DecodeString(5, null, 1202621831, null));
			controlSet.ValueInput.ButtonCustom2.Tooltip = componentResourceManager.GetString(ctlGreeksHistogram.DecodeString(null, 1713408563, 4, 0));
			controlSet.ValueInput.ButtonDropDown.DisplayPosition = (int)componentResourceManager.GetObject(frmHedgeSettings.DecodeString(0, 1271191658, null, typeof(PortfolioChartControl.DelegateCache)));
			controlSet.ValueInput.ButtonDropDown.Image = (Image)componentResourceManager.GetObject(IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854807462, 2L));
			controlSet.ValueInput.ButtonDropDown.Text = componentResourceManager.GetString(TextDecoder.LookupString(1020530128, 14, 5));
			controlSet.ValueInput.ButtonDropDown.Tooltip = componentResourceManager.GetString(ctlGreeksHistogram.DecodeText(16, 4, 456482217));
			controlSet.ValueInput.ButtonFreeText.DisplayPosition = (int)componentResourceManager.GetObject(BloombergSecurityImporter.DecodeString('o', 790973640, null, 8));
			controlSet.ValueInput.ButtonFreeText.Image = (Image)componentResourceManager.GetObject(frmHedgeSettings.DecodeString(8, 1271192469, null, typeof(GridPartControl.AlertGridPanel)));
			controlSet.ValueInput.ButtonFreeText.Shortcut = eShortcut.F2;
			controlSet.ValueInput.ButtonFreeText.Text = componentResourceManager.GetString(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854807055, 14L));
			controlSet.ValueInput.ButtonFreeText.Tooltip = componentResourceManager.GetString(ChartPartControl2.DecodeString(5, 1813050751, typeof(BloombergSecurityImporter.CurrencyMatchFilter), 8L));
			controlSet.ValueInput.DisplayFormat = frmHedgeSettings.DecodeString(5, 1271192855, null, typeof(IxroLio.Portfolio.Import.GallalorImport.ImportState));
			controlSet.ValueInput.Increment = 1.0;
			controlSet.ValueInput.MaxValue = 100.0;
			controlSet.ValueInput.MinValue = 0.01;
			controlSet.ValueInput.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806214, 12L);
			controlSet.ValueInput.ShowUpDown = true;
			controlSet.ValueInput.Value = 2.0;
			controlSet.ValueInput.ValueChangedTrigger = (eTriggerType)2;
			componentResourceManager.ApplyResources(saveAsDefaultCheckBox, ChartElementHelper.DecodeString(9, 1, typeof(GridPartControl.AlertGridPanel.ColumnId), 27350057));
			saveAsDefaultCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			saveAsDefaultCheckBox.Name = ChartElementHelper.DecodeString(12, 8, typeof(PortfolioTabsControl), 27350048);
			saveAsDefaultCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(controlSet.UnitLabel, frmHedgeSettings.DecodeString(5, 1271192810, null, typeof(IxroLio.Portfolio.Properties.Resources)));
			controlSet.UnitLabel.Name = frmHedgeSettings.DecodeString(4, 1271192811, null, typeof(ExposureSettingsView));
			componentResourceManager.ApplyResources(controlSet.LimitInput, BloombergSecurityImporter.DecodeString(')', 790972922, null, 5));
			controlSet.LimitInput.AllowEmptyState = false;
			controlSet.LimitInput.AutoSetDisplayFormat = true;
			controlSet.LimitInput.AutoSetIncrement = false;
			controlSet.LimitInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529295, 11, 8);
			controlSet.LimitInput.BackgroundStyle.CornerType = eCornerType.Square;
			controlSet.LimitInput.ButtonCalculator.DisplayPosition = (int)componentResourceManager.GetObject(ctlGreeksHistogram.DecodeString(null, 1713408316, 10, 3));
			controlSet.LimitInput.ButtonCalculator.Image = (Image)componentResourceManager.GetObject(ChartElementHelper.DecodeString(9, 8, typeof(SelectedMode), 27349352));
			controlSet.LimitInput.ButtonCalculator.Text = componentResourceManager.GetString(ChartPartControl3.DecodeString(8, typeof(CashFlowChartPart), typeof(GridPartControl.AlertGridPanel.ItemHolderThirteen), 1105044607));
			controlSet.LimitInput.ButtonCalculator.Tooltip = componentResourceManager.GetString(TextDecoder.LookupString(1020530017, 13, 8));
			controlSet.LimitInput.ButtonClear.DisplayPosition = (int)componentResourceManager.GetObject(ctlGreeksHistogram.DecodeText(23, 0, 456481990));
			controlSet.LimitInput.ButtonClear.Image = (Image)componentResourceManager.GetObject(ctlGreeksHistogram.DecodeString(null, 1713408336, 9, 5));
			controlSet.LimitInput.ButtonClear.Text = componentResourceManager.GetString(ChartElementHelper.DecodeString(5, 1, typeof(StrategyGridForm.SortKeyCache), 27352730));
			controlSet.LimitInput.ButtonClear.Tooltip = componentResourceManager.GetString(IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854807074, 1L));
			controlSet.LimitInput.ButtonCustom.DisplayPosition = (int)componentResourceManager.GetObject(ChartPartControl2.DecodeString(4, 1813050809, typeof(SimulationAnalysisView.CallbackCache), 1L));
			controlSet.LimitInput.ButtonCustom.Image = (Image)componentResourceManager.GetObject(ctlGreeksHistogram.DecodeText(7, 7, 456481949));
			controlSet.LimitInput.ButtonCustom.Text = componentResourceManager.GetString(ctlGreeksHistogram.DecodeString(null, 1713408325, 7, 7));
			controlSet.LimitInput.ButtonCustom.Tooltip = componentResourceManager.GetString(frmHedgeSettings.DecodeString(8, 1271192569, null, typeof(HistoryMeshDialog)));
			controlSet.LimitInput.ButtonCustom2.DisplayPosition = (int)componentResourceManager.GetObject(ChartPartControl3.DecodeString(3, typeof(ChartPartControl6), typeof(PortfolioView.SignMode), 1105044543));
			controlSet.LimitInput.ButtonCustom2.Image = (Image)componentResourceManager.GetObject(ChartPartControl2.DecodeString(3, 1813050780, typeof(CashFlowChartPart), 3L));
			controlSet.LimitInput.ButtonCustom2.Text = componentResourceManager.GetString(ctlGreeksHistogram.DecodeText(21, 1, 456481923));
			controlSet.LimitInput.ButtonCustom2.Tooltip = componentResourceManager.GetString(BloombergSecurityImporter.DecodeString('\0', 790973471, null, 5));
			controlSet.LimitInput.ButtonDropDown.DisplayPosition = (int)componentResourceManager.GetObject(ChartElementHelper.DecodeString(14, 8, typeof(ChartPartControl7), 27352761));
			controlSet.LimitInput.ButtonDropDown.Image = (Image)componentResourceManager.GetObject(ChartPartControl3.DecodeString(5, typeof(CommitmentPieChartPart.RefreshWorker), typeof(PortfolioChartControl.PriceOffsets), 1105044500));
			controlSet.LimitInput.ButtonDropDown.Text = componentResourceManager.GetString(ChartPartControl2.DecodeString(7, 1813050759, typeof(ctlViewHistoryMesh.StrategyFilters), 12L));
			controlSet.LimitInput.ButtonDropDown.Tooltip = componentResourceManager.GetString(ChartPartControl4.DecodeString(8, null, 1202621462, null));
			controlSet.LimitInput.ButtonFreeText.DisplayPosition = (int)componentResourceManager.GetObject(ctlGreeksHistogram.DecodeString(null, 1713408363, 2, 0));
			controlSet.LimitInput.ButtonFreeText.Image = (Image)componentResourceManager.GetObject(ChartElementHelper.DecodeString(2, 0, typeof(ctlViewHistoryMesh.MeshState), 27352789));
			controlSet.LimitInput.ButtonFreeText.Shortcut = eShortcut.F2;
			controlSet.LimitInput.ButtonFreeText.Text = componentResourceManager.GetString(ChartPartControl3.DecodeString(3, typeof(CashFlowChartPart.PlotContext), typeof(BloombergImportForm.DeserializerFactory), 1105044984));
			controlSet.LimitInput.ButtonFreeText.Tooltip = componentResourceManager.GetString(TextDecoder.LookupString(1020529928, 10, 7));
			controlSet.LimitInput.DisplayFormat = frmHedgeSettings.DecodeString(6, 1271192852, null, typeof(ChartPartControl.AmountCalculator));
			controlSet.LimitInput.Increment = 1.0;
			controlSet.LimitInput.MaxValue = 100.0;
			controlSet.LimitInput.MinValue = 0.01;
			controlSet.LimitInput.Name = BloombergSecurityImporter.DecodeString('q', 790972927, null, 0);
			controlSet.LimitInput.ShowUpDown = true;
			controlSet.LimitInput.Value = 3.0;
			controlSet.LimitInput.ValueChangedTrigger = (eTriggerType)2;
			componentResourceManager.ApplyResources(controlSet.LimitLabel, BloombergSecurityImporter.DecodeString('ð', 790972873, null, 1));
			controlSet.TableLayout.SetColumnSpan(controlSet.LimitLabel, 2);
			controlSet.LimitLabel.Name = BloombergSecurityImporter.DecodeString('Â', 790972875, null, 3);
			componentResourceManager.ApplyResources(this, ChartPartControl2.DecodeString(8, 1813049891, typeof(GreeksSettingsPanel), 6L));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(controlSet.Panel);
			Name = TextDecoder.LookupString(1020529959, 11, 4);
			controlSet.Panel.ResumeLayout(performLayout: false);
			controlSet.TableLayout.ResumeLayout(performLayout: false);
			controlSet.TableLayout.PerformLayout();
			((ISupportInitialize)controlSet.CountInput).EndInit();
			((ISupportInitialize)controlSet.ValueInput).EndInit();
			((ISupportInitialize)controlSet.LimitInput).EndInit();
			ResumeLayout(performLayout: false);
		}

		/// <summary>
		/// Plain fields: a portfolio, a component container, a label and four color picker buttons,
		/// with no behavior of its own.
		/// </summary>
		internal sealed class ControlHolder
		{
			internal PortfolioData Portfolio;

			internal IContainer Components;

			internal System.Windows.Forms.Label StatusLabel;

			internal ColorPickerButton ForegroundButton;

			internal ColorPickerButton BackgroundButton;

			internal ColorPickerButton BorderButton;

			internal ColorPickerButton AccentButton;

			internal ControlHolder()
			{
			}
		}
	}
}
