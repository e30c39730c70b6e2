using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private const string DotNetBarLicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";

		private void BuildRibbon18()
		{
			string basePath = AppDomain.CurrentDomain.GetData("") as string;

			RibbonTabItem analysisTab = new RibbonTabItem();
			analysisTab.Text = "";
			analysisTab.Style = eDotNetBarStyle.OfficeMobile2014;

			gridPanel.Owner = this;
			gridPanel.AnalysisTab = analysisTab;
			RibbonPanel tabPanel = new RibbonPanel();
			tabPanel.Dock = DockStyle.Fill;
			analysisTab.Panel = tabPanel;

			// Action bar
			RibbonBar actionBar = new RibbonBar();
			actionBar.LicenseKey = DotNetBarLicenseKey;
			actionBar.Text = "";
			actionBar.ItemSpacing = 4;

			ItemContainer actionContainer = new ItemContainer();
			actionContainer.ItemSpacing = 4;
			ButtonItem actionButton = new ButtonItem();
			actionButton.Text = "";
			actionButton.ImagePosition = eImagePosition.Top;
			actionButton.AutoExpandOnClick = true;

			ButtonItem runNowButton = new ButtonItem();
			runNowButton.Text = "";
			ButtonItem watchlistButton = new ButtonItem();
			watchlistButton.Text = "";
			ButtonItem forwardButton = new ButtonItem();
			forwardButton.Text = "";

			runNowButton.Click += new EventHandler(OnRunAnalysisNow);
			watchlistButton.Click += new EventHandler(OnWatchlistAndWelcome);
			forwardButton.Click += new EventHandler(OnForwardNineteen);

			actionButton.SubItems.Add(runNowButton);
			actionButton.SubItems.Add(watchlistButton);
			actionButton.SubItems.Add(forwardButton);
			actionContainer.SubItems.Add(actionButton);
			actionBar.Items.Add(actionContainer);

			actionButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			actionButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);

			analysisTab.Panel.Controls.Add(actionBar);

			// Settings bar
			RibbonBar settingsBar = new RibbonBar();
			settingsBar.LicenseKey = DotNetBarLicenseKey;
			settingsBar.Text = "";
			settingsBar.ItemSpacing = 4;

			ItemContainer settingsContainer = new ItemContainer();
			settingsContainer.ItemSpacing = 4;
			AsyncMenuHandler menuHandler = new AsyncMenuHandler();
			menuHandler.Owner = this;

			ItemContainer comboColumn = new ItemContainer();
			comboColumn.ItemSpacing = 4;
			comboColumn.LayoutOrientation = eOrientation.Vertical;

			ItemContainer expiryRow = new ItemContainer();
			expiryRow.ItemSpacing = 4;
			ItemContainer chartTypeRow = new ItemContainer();
			chartTypeRow.ItemSpacing = 4;
			ItemContainer measureRow = new ItemContainer();
			measureRow.ItemSpacing = 4;

			LabelItem expiryLabel = CreateRowLabel("");
			LabelItem chartTypeLabel = CreateRowLabel("");
			LabelItem measureLabel = CreateRowLabel("");

			ComboBoxItem expiryCombo = new ComboBoxItem();
			expiryCombo.ComboWidth = 150;
			expiryCombo.DropDownWidth = 150;
			expiryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			menuHandler.FirstItem = expiryCombo;

			ComboBoxItem chartTypeCombo = new ComboBoxItem();
			chartTypeCombo.ComboWidth = 150;
			chartTypeCombo.DropDownWidth = 150;
			chartTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			menuHandler.SecondItem = chartTypeCombo;

			ComboBoxItem measureCombo = new ComboBoxItem();
			measureCombo.ComboWidth = 150;
			measureCombo.DropDownWidth = 150;
			measureCombo.DropDownStyle = ComboBoxStyle.DropDownList;

			expiryRow.SubItems.Add(expiryLabel);
			chartTypeRow.SubItems.Add(chartTypeLabel);
			measureRow.SubItems.Add(measureLabel);
			expiryRow.SubItems.Add(menuHandler.FirstItem);
			chartTypeRow.SubItems.Add(menuHandler.SecondItem);
			measureRow.SubItems.Add(measureCombo);
			comboColumn.SubItems.Add(expiryRow);
			comboColumn.SubItems.Add(chartTypeRow);
			comboColumn.SubItems.Add(measureRow);
			settingsContainer.SubItems.Add(comboColumn);

			gridPanel.ExpiryCombo = menuHandler.FirstItem;
			gridPanel.ChartTypeCombo = menuHandler.SecondItem;
			gridPanel.OutputMeasureCombo = measureCombo;

			menuHandler.FirstItem.Items.Clear();
			menuHandler.SecondItem.Items.Clear();
			measureCombo.Items.Clear();

			menuHandler.FirstItem.Items.Add("");
			menuHandler.FirstItem.Items.Add("");
			menuHandler.FirstItem.Items.Add("");
			menuHandler.FirstItem.Items.Add("");
			menuHandler.FirstItem.SelectedIndex = 0;

			menuHandler.SecondItem.Items.Add("");
			menuHandler.SecondItem.Items.Add("");
			menuHandler.SecondItem.Items.Add("");
			menuHandler.SecondItem.Items.Add("");
			menuHandler.SecondItem.SelectedIndex = 2;

			var measureTypes = Enum.GetValues(typeof(AnalysisMeasureType))
				.Cast<AnalysisMeasureType>()
				.OrderBy(ClickHandlers.Instance.NormalizeMeasureType);
			foreach (AnalysisMeasureType measureType in measureTypes)
			{
				measureCombo.Items.Add(new DevComponents.Editors.ComboItem { Text = measureType.ToString(), Value = (int)measureType });
			}
			measureCombo.SelectedIndex = 4;

			menuHandler.FirstItem.SelectedIndexChanged += new EventHandler(menuHandler.DispatchAboutUpdate);
			menuHandler.SecondItem.SelectedIndexChanged += new EventHandler(menuHandler.InvokeAboutUpdate);

			// Lower range and start dates
			ItemContainer rangeColumn = new ItemContainer();
			rangeColumn.ItemSpacing = 4;
			rangeColumn.LayoutOrientation = eOrientation.Vertical;

			ItemContainer lowerRow = new ItemContainer();
			lowerRow.ItemSpacing = 4;
			ItemContainer minimumRow = new ItemContainer();
			minimumRow.ItemSpacing = 4;

			LabelItem lowerLabel = CreateRowLabel("");
			LabelItem minimumLabel = CreateRowLabel("");

			ControlContainerItem lowerHost = new ControlContainerItem();
			ControlContainerItem minimumHost = new ControlContainerItem();
			ControlContainerItem startDateHost = new ControlContainerItem();
			startDateHost.Visible = false;
			ControlContainerItem endDateHost = new ControlContainerItem();
			endDateHost.Visible = false;

			beeDoubleInput lowerBoundInput = CreateDoubleInput();
			beeDoubleInput minimumInput = CreateDoubleInput();
			DateTimeInput startDateInput = CreateDateInput("");
			DateTimeInput endDateInput = CreateDateInput("");

			lowerHost.Control = lowerBoundInput;
			minimumHost.Control = minimumInput;
			startDateHost.Control = startDateInput;
			endDateHost.Control = endDateInput;

			lowerRow.SubItems.Add(lowerLabel);
			minimumRow.SubItems.Add(minimumLabel);
			lowerRow.SubItems.Add(lowerHost);
			minimumRow.SubItems.Add(minimumHost);
			lowerRow.SubItems.Add(startDateHost);
			minimumRow.SubItems.Add(endDateHost);
			rangeColumn.SubItems.Add(lowerRow);
			rangeColumn.SubItems.Add(minimumRow);
			settingsContainer.SubItems.Add(rangeColumn);

			gridPanel.LowerBoundInput = lowerBoundInput;
			gridPanel.MinimumInput = minimumInput;
			gridPanel.StartDateInput = startDateInput;
			gridPanel.EndDateInput = endDateInput;
			gridPanel.FirstDatePanel = lowerHost;
			gridPanel.FirstStrikePanel = minimumHost;
			gridPanel.FirstVolumePanel = startDateHost;
			gridPanel.FirstFilterPanel = endDateHost;

			lowerBoundInput.Value = 0d;
			minimumInput.Value = 0d;

			// Upper range and expiry dates
			ItemContainer secondRangeColumn = new ItemContainer();
			secondRangeColumn.ItemSpacing = 4;
			secondRangeColumn.LayoutOrientation = eOrientation.Vertical;

			ItemContainer endRow = new ItemContainer();
			endRow.ItemSpacing = 4;
			ItemContainer maximumRow = new ItemContainer();
			maximumRow.ItemSpacing = 4;

			LabelItem endLabel = CreateRowLabel("");
			LabelItem maximumLabel = CreateRowLabel("");

			ControlContainerItem endHost = new ControlContainerItem();
			ControlContainerItem maximumHost = new ControlContainerItem();
			ControlContainerItem expiryDateHost = new ControlContainerItem();
			expiryDateHost.Visible = false;
			ControlContainerItem maximumDateHost = new ControlContainerItem();
			maximumDateHost.Visible = false;

			beeDoubleInput endInput = CreateDoubleInput();
			beeDoubleInput maximumInput = CreateDoubleInput();
			DateTimeInput expiryDateInput = CreateDateInput("");
			DateTimeInput maximumDateInput = CreateDateInput("");

			endHost.Control = endInput;
			maximumHost.Control = maximumInput;
			expiryDateHost.Control = expiryDateInput;
			maximumDateHost.Control = maximumDateInput;

			endRow.SubItems.Add(endLabel);
			maximumRow.SubItems.Add(maximumLabel);
			endRow.SubItems.Add(endHost);
			maximumRow.SubItems.Add(maximumHost);
			endRow.SubItems.Add(expiryDateHost);
			maximumRow.SubItems.Add(maximumDateHost);
			secondRangeColumn.SubItems.Add(endRow);
			secondRangeColumn.SubItems.Add(maximumRow);
			settingsContainer.SubItems.Add(secondRangeColumn);

			gridPanel.EndInput = endInput;
			gridPanel.MaximumInput = maximumInput;
			gridPanel.ExpiryDateInput = expiryDateInput;
			gridPanel.MaximumDateInput = maximumDateInput;
			gridPanel.ExpiryHost = endHost;
			gridPanel.DateHost = maximumHost;
			gridPanel.SecondVolumePanel = expiryDateHost;
			gridPanel.ButtonHost = maximumDateHost;

			endInput.Value = 0d;
			maximumInput.Value = 0d;
			settingsBar.Items.Add(settingsContainer);

			// Portfolio buttons
			ItemContainer portfolioContainer = new ItemContainer() { ItemSpacing = 4 };
			ButtonItem forwardTwentyButton = new ButtonItem();
			forwardTwentyButton.Text = "";
			forwardTwentyButton.ImagePosition = eImagePosition.Top;
			ButtonItem optimizerButton = new ButtonItem();
			optimizerButton.Text = "";
			optimizerButton.ImagePosition = eImagePosition.Top;
			portfolioContainer.SubItems.Add(forwardTwentyButton);
			portfolioContainer.SubItems.Add(optimizerButton);
			settingsBar.Items.Add(portfolioContainer);

			forwardTwentyButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			forwardTwentyButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);
			optimizerButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			optimizerButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);

			forwardTwentyButton.Click += new EventHandler(OnForwardTwenty);
			optimizerButton.Click += new EventHandler(PopulateOptimizerComboBoxes);

			analysisTab.Panel.Controls.Add(settingsBar);

			// Tools bar
			RibbonBar toolsBar = new RibbonBar() { LicenseKey = DotNetBarLicenseKey, Text = "", ItemSpacing = 4 };

			NewsMenuGroup toolsMenu = new NewsMenuGroup();
			toolsMenu.Owner = this;
			ItemContainer toolsContainer = new ItemContainer() { ItemSpacing = 4 };

			ButtonItem rotateButton = new ButtonItem();
			rotateButton.Text = "";
			rotateButton.ImagePosition = eImagePosition.Top;
			toolsMenu.RotateButton = rotateButton;

			ButtonItem zoomButton = new ButtonItem();
			zoomButton.Text = "";
			zoomButton.ImagePosition = eImagePosition.Top;
			toolsMenu.ZoomButton = zoomButton;

			ButtonItem panButton = new ButtonItem();
			panButton.Text = "";
			panButton.ImagePosition = eImagePosition.Top;
			toolsMenu.PanButton = panButton;

			toolsMenu.RotateButton.Click += new EventHandler(toolsMenu.OnRotateToolClicked);
			toolsMenu.ZoomButton.Click += new EventHandler(toolsMenu.OnZoomToolClicked);
			toolsMenu.PanButton.Click += new EventHandler(toolsMenu.OnPanToolClicked);

			toolsContainer.SubItems.Add(toolsMenu.RotateButton);
			toolsContainer.SubItems.Add(toolsMenu.ZoomButton);
			toolsContainer.SubItems.Add(toolsMenu.PanButton);
			toolsBar.Items.Add(toolsContainer);

			toolsMenu.RotateButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			toolsMenu.RotateButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);
			toolsMenu.ZoomButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			toolsMenu.ZoomButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);
			toolsMenu.PanButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			toolsMenu.PanButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);

			gridPanel.FirstModeButton = toolsMenu.RotateButton;
			gridPanel.CancelButton = toolsMenu.ZoomButton;
			gridPanel.ApplyButton = toolsMenu.PanButton;

			// Comparison buttons
			ItemContainer comparisonContainer = new ItemContainer() { ItemSpacing = 4 };

			ButtonItem comparisonButton = new ButtonItem();
			comparisonButton.Text = "";
			comparisonButton.ImagePosition = eImagePosition.Top;
			ButtonItem fastComparisonButton = new ButtonItem();
			fastComparisonButton.Text = "";
			fastComparisonButton.ImagePosition = eImagePosition.Top;
			ButtonItem imageStyleButton = new ButtonItem();
			imageStyleButton.Text = "";
			imageStyleButton.ImagePosition = eImagePosition.Top;

			comparisonContainer.SubItems.Add(comparisonButton);
			comparisonContainer.SubItems.Add(fastComparisonButton);
			comparisonContainer.SubItems.Add(imageStyleButton);
			toolsBar.Items.Add(comparisonContainer);

			comparisonButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			comparisonButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);
			fastComparisonButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			fastComparisonButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);
			imageStyleButton.Image = Image.FromFile(Path.Combine(basePath, "", ""), true);
			imageStyleButton.HoverImage = Image.FromFile(Path.Combine(basePath, "", ""), true);

			comparisonButton.Click += new EventHandler(RunPortfolioComparison);
			fastComparisonButton.Click += new EventHandler(RunPortfolioComparisonFast);
			imageStyleButton.Click += new EventHandler(ApplyPortfolioImageStyle);

			analysisTab.Panel.Controls.Add(toolsBar);

			gridPanel.ApplyExpiryLayout();
			gridPanel.ApplyStrikeLayout();
			ribbonControl.Controls.Add(analysisTab.Panel);
			ribbonControl.Items.Add(analysisTab);
		}

		private static LabelItem CreateRowLabel(string text)
		{
			LabelItem label = new LabelItem();
			label.Text = text;
			label.Width = 80;
			label.Height = 28;
			label.TextAlignment = StringAlignment.Far;
			label.TextLineAlignment = StringAlignment.Center;
			return label;
		}

		private static beeDoubleInput CreateDoubleInput()
		{
			beeDoubleInput input = new beeDoubleInput();
			input.Width = 120;
			input.TriggerType = eTriggerType.OnLostFocus;
			return input;
		}

		private static DateTimeInput CreateDateInput(string customFormat)
		{
			DateTimeInput input = new DateTimeInput();
			input.Width = 120;
			input.Format = eDateTimePickerFormat.Custom;
			input.CustomFormat = customFormat;
			input.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			input.TimeSelectorVisibility = eDateTimeSelectorVisibility.Visible;
			return input;
		}
	}
}
