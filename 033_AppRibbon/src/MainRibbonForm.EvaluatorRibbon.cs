/*
 * Builds one ribbon tab and fills its panel with three ribbon bars. The parameters bar holds combo
 * boxes, number inputs, date inputs and two refresh buttons. The range bar holds step and range
 * inputs and an analysis button. The view bar holds rotate, zoom and pan buttons plus three tool
 * buttons. Almost every control built here is also stored on AccountPage, so code outside this
 * method reaches the controls through that object rather than through these locals. The tab and
 * its panel are handed to ribbonControl only at the very end, after every bar is complete.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using brameDor;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates the tab, its bars and all their items in one pass, with nothing cached. Calling
        /// it a second time would add another tab with fresh controls and replace every reference
        /// that AccountPage holds.
        /// </summary>
        private void BuildRibbon5()
        {
            // Every button image below is loaded from a path under this directory. Image.FromFile
            // throws when a file is absent, so one missing image stops the build before the tab
            // reaches ribbonControl.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            AccountPage.Owner = this;

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = RibbonIcebergStrategy3DAnalysis.EvaluatorTabText();
            tab.Style = (eDotNetBarStyle)9;
            // The tab is registered on AccountPage here, before any bar exists. Its panel and
            // contents are attached afterwards.
            AccountPage.EvaluatorTab = tab;

            // The docked panel becomes the tab's content. Each bar built below is added to
            // tab.Panel.Controls, so the bars share this one surface.
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            tab.Panel = panel;

            // This helper receives the tab and base path. It is called before the parameters bar
            // is built, so anything it adds to tab.Panel comes before the three bars created
            // below.
            CreateRibbonBar(this, tab, basePath, false, false, false);

            // Parameters bar
            RibbonBar parametersBar = new RibbonBar();
            parametersBar.LicenseKey = RibbonWatchlist.DecodeString(1162288600, 8, null);
            parametersBar.Text = RibbonIcebergStrategy3DAnalysis.ParametersBarText();
            // ItemSpacing of 4 is used on every bar and container in this method, so the spacing
            // between items is uniform across the tab.
            parametersBar.ItemSpacing = 4;

            ItemContainer parametersContainer = new ItemContainer();
            parametersContainer.ItemSpacing = 4;

            // The context carries the form and the first two combo boxes. ApplyStrategyAsync and
            // ApplyStrategySync are attached to those combos further down, so they act on the
            // combos through this object.
            MainFormContext context = new MainFormContext();
            context.owner = this;

            // A vertical container stacks three horizontal rows. Each row is a fixed-width label
            // followed by a combo, so the three combos line up in one column.
            ItemContainer comboRows = new ItemContainer();
            comboRows.ItemSpacing = 4;
            comboRows.LayoutOrientation = eOrientation.Vertical;

            ItemContainer firstRow = new ItemContainer();
            firstRow.ItemSpacing = 4;
            ItemContainer secondRow = new ItemContainer();
            secondRow.ItemSpacing = 4;
            ItemContainer measureRow = new ItemContainer();
            measureRow.ItemSpacing = 4;

            // All three labels use width 80, which keeps the combos that follow them starting at
            // the same horizontal offset.
            LabelItem firstLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.FirstParameterLabelText(), 80);
            LabelItem secondLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.SecondParameterLabelText(), 80);
            LabelItem measureLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.MeasureLabelText(), 80);

            // The first two combos are stored on the context. The measure combo stays a local here
            // and is reachable elsewhere only as AccountPage.ModeCombo.
            context.firstCombo = CreateCombo();
            context.secondCombo = CreateCombo();
            ComboBoxItem measureCombo = CreateCombo();

            firstRow.SubItems.Add(firstLabel);
            secondRow.SubItems.Add(secondLabel);
            measureRow.SubItems.Add(measureLabel);
            firstRow.SubItems.Add(context.firstCombo);
            secondRow.SubItems.Add(context.secondCombo);
            measureRow.SubItems.Add(measureCombo);
            comboRows.SubItems.Add(firstRow);
            comboRows.SubItems.Add(secondRow);
            comboRows.SubItems.Add(measureRow);
            parametersContainer.SubItems.Add(comboRows);

            // These registrations let other code read the current selections without going through
            // the context object.
            AccountPage.ParameterCombo = context.firstCombo;
            AccountPage.SecondParameterCombo = context.secondCombo;
            AccountPage.ModeCombo = measureCombo;

            context.firstCombo.Items.Clear();
            context.secondCombo.Items.Clear();
            measureCombo.Items.Clear();

            // Each of the first two combos gets four entries.
            context.firstCombo.Items.Add(CtlSettingsSpeech.DecodeString(775825521, 6L, 7));
            context.firstCombo.Items.Add(RibbonChart.DecodeString(7, 2076730815, null));
            context.firstCombo.Items.Add(RibbonIcebergStrategyVolatilityCone.DecodeString(2, 655006649, null, null));
            context.firstCombo.Items.Add(RibbonChart.DecodeString(2, 2076730794, null));
            // Both initial selections are set before the change handlers are attached. These
            // assignments therefore do not run ApplyStrategyAsync or ApplyStrategySync.
            context.firstCombo.SelectedIndex = 0;

            context.secondCombo.Items.Add(CtlSettingsSpeech.DecodeString(775825524, 13L, 2));
            context.secondCombo.Items.Add(RibbonChart.DecodeString(8, 2076730800, null));
            context.secondCombo.Items.Add(RibbonIcebergStrategyVolatilityCone.DecodeString(6, 655006653, null, null));
            context.secondCombo.Items.Add(RibbonChart.DecodeString(4, 2076730796, null));
            // Index 1 starts the second combo on a different position from the first combo, which
            // starts at 0.
            context.secondCombo.SelectedIndex = 1;

            // Every AnalysisMeasureType value is added in ascending numeric order, each paired
            // with its display text and its int value. For an enum whose values are 0, 1 and 2,
            // the combo indexes 0, 1 and 2 map to those same values.
            foreach (AnalysisMeasureType measure in Enum.GetValues(typeof(AnalysisMeasureType)).Cast<AnalysisMeasureType>().OrderBy(item => item))
            {
                RibbonIcebergVolatilityFinder_it.AddComboItem(measureCombo, RibbonIcebergStrategyVolatilityRealTimeImplied.GetMeasureTypeText(measure), (int)measure);
            }

            // Given that ordering, index 1 selects the second-smallest measure value, so the enum
            // needs at least two members.
            measureCombo.SelectedIndex = 1;
            // The first combo triggers the async strategy handler and the second combo triggers
            // the sync one. Both fire only on changes made after this point.
            context.firstCombo.SelectedIndexChanged += new EventHandler(context.ApplyStrategyAsync);
            context.secondCombo.SelectedIndexChanged += new EventHandler(context.ApplyStrategySync);

            // Value inputs
            ItemContainer valueRows = new ItemContainer();
            valueRows.ItemSpacing = 4;
            valueRows.LayoutOrientation = eOrientation.Vertical;

            ItemContainer startRow = new ItemContainer();
            startRow.ItemSpacing = 4;
            ItemContainer valueRow = new ItemContainer();
            valueRow.ItemSpacing = 4;

            LabelItem startLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.ValueLabelText(), 80);
            // Both rows use the same label text.
            LabelItem valueLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.ValueLabelText(), 80);

            // The pairing goes by position. parameterPanel wraps startInput, minimumPanel wraps
            // valueInput, datePanel wraps lowerDateInput and secondaryPanelSeven wraps
            // upperDateInput.
            ControlContainerItem parameterPanel = new ControlContainerItem();
            ControlContainerItem minimumPanel = new ControlContainerItem();
            ControlContainerItem datePanel = new ControlContainerItem();
            datePanel.Visible = false;
            ControlContainerItem secondaryPanelSeven = new ControlContainerItem();
            secondaryPanelSeven.Visible = false;

            beeDoubleInput startInput = CreateDoubleInput();
            beeDoubleInput valueInput = CreateDoubleInput();

            // Each date input gets its display pattern through CreateDateInput's custom format.
            DateTimeInput lowerDateInput = CreateDateInput(RibbonIcebergStrategyWhatIf.DecodeString(6, 11L, 1538807701, 7));
            DateTimeInput upperDateInput = CreateDateInput(RibbonIcebergStrategyWhatIf.DecodeString(7, 7L, 1538807700, 30));

            parameterPanel.Control = startInput;
            minimumPanel.Control = valueInput;
            datePanel.Control = lowerDateInput;
            secondaryPanelSeven.Control = upperDateInput;

            startRow.SubItems.Add(startLabel);
            valueRow.SubItems.Add(valueLabel);
            startRow.SubItems.Add(parameterPanel);
            valueRow.SubItems.Add(minimumPanel);
            startRow.SubItems.Add(datePanel);
            valueRow.SubItems.Add(secondaryPanelSeven);
            valueRows.SubItems.Add(startRow);
            valueRows.SubItems.Add(valueRow);
            parametersContainer.SubItems.Add(valueRows);

            // Both the inputs and their wrapping panels are stored, so other code can read the
            // values and change panel visibility independently.
            AccountPage.SecondaryStartInput = startInput;
            AccountPage.SecondaryValueInput = valueInput;
            AccountPage.SecondaryLowerDateInput = lowerDateInput;
            AccountPage.SecondaryUpperDateInput = upperDateInput;
            AccountPage.ParameterPanel = parameterPanel;
            AccountPage.MinimumPanel = minimumPanel;
            AccountPage.DatePanel = datePanel;
            AccountPage.SecondaryPanelSeven = secondaryPanelSeven;

            // Both numbers start at zero once the controls are registered.
            startInput.Value = 0d;
            valueInput.Value = 0d;

            // Maximum / minimum inputs
            ItemContainer limitRows = new ItemContainer();
            limitRows.ItemSpacing = 4;
            limitRows.LayoutOrientation = eOrientation.Vertical;

            ItemContainer maximumRow = new ItemContainer();
            maximumRow.ItemSpacing = 4;
            ItemContainer minimumRow = new ItemContainer();
            minimumRow.ItemSpacing = 4;

            LabelItem maximumLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.LimitLabelText(), 80);
            LabelItem minimumLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.LimitLabelText(), 80);

            // Again the pairing goes by position. secondaryPanelTwo wraps maximumInput,
            // maximumPanel wraps minimumInput, expiryPanel wraps startDateInput and endDatePanel
            // wraps endDateInput.
            ControlContainerItem secondaryPanelTwo = new ControlContainerItem();
            ControlContainerItem maximumPanel = new ControlContainerItem();
            ControlContainerItem expiryPanel = new ControlContainerItem();
            expiryPanel.Visible = false;
            ControlContainerItem endDatePanel = new ControlContainerItem();
            endDatePanel.Visible = false;

            beeDoubleInput maximumInput = CreateDoubleInput();
            beeDoubleInput minimumInput = CreateDoubleInput();

            DateTimeInput startDateInput = CreateDateInput(RibbonIcebergStrategyWhatIf.DecodeString(1, 4L, 1538807698, 28));
            DateTimeInput endDateInput = CreateDateInput(RibbonIcebergStrategyWhatIf.DecodeString(2, 13L, 1538807697, 19));

            secondaryPanelTwo.Control = maximumInput;
            maximumPanel.Control = minimumInput;
            expiryPanel.Control = startDateInput;
            endDatePanel.Control = endDateInput;

            maximumRow.SubItems.Add(maximumLabel);
            minimumRow.SubItems.Add(minimumLabel);
            maximumRow.SubItems.Add(secondaryPanelTwo);
            minimumRow.SubItems.Add(maximumPanel);
            maximumRow.SubItems.Add(expiryPanel);
            minimumRow.SubItems.Add(endDatePanel);
            limitRows.SubItems.Add(maximumRow);
            limitRows.SubItems.Add(minimumRow);
            parametersContainer.SubItems.Add(limitRows);

            // These are registered the same way as the value column, with inputs and panels kept
            // separately.
            AccountPage.SecondaryMaximumInput = maximumInput;
            AccountPage.SecondaryMinimumInput = minimumInput;
            AccountPage.SecondaryStartDateInput = startDateInput;
            AccountPage.SecondaryEndDateInput = endDateInput;
            AccountPage.SecondaryPanelTwo = secondaryPanelTwo;
            AccountPage.MaximumPanel = maximumPanel;
            AccountPage.ExpiryPanel = expiryPanel;
            AccountPage.EndDatePanel = endDatePanel;

            maximumInput.Value = 0d;
            minimumInput.Value = 0d;

            // The parameters bar receives one container whose three groups (combos, values,
            // limits) appear left to right in the order they were added.
            parametersBar.Items.Add(parametersContainer);

            // Refresh buttons
            ItemContainer refreshContainer = new ItemContainer();
            refreshContainer.ItemSpacing = 4;

            ButtonItem refreshStrategyButton = new ButtonItem();
            refreshStrategyButton.Text = RibbonIcebergStrategy3DAnalysis.RefreshStrategyText();
            refreshStrategyButton.ImagePosition = eImagePosition.Top;

            ButtonItem refreshOptimizerButton = new ButtonItem();
            refreshOptimizerButton.Text = RibbonIcebergStrategy3DAnalysis.RefreshOptimizerText();
            refreshOptimizerButton.ImagePosition = eImagePosition.Top;

            refreshContainer.SubItems.Add(refreshStrategyButton);
            refreshContainer.SubItems.Add(refreshOptimizerButton);
            parametersBar.Items.Add(refreshContainer);

            // Each image path joins the base directory, a folder string and a file name.
            // Image.FromFile keeps its file open for as long as the image exists.
            refreshStrategyButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartPanel4), 1626914463), FrmNotifyFeatureTriggerLevels.DecodeString(7, null, 352863471, null)), true);
            refreshStrategyButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(frmAccountsDetails), 1626914459), RibbonChartImages.DecodeString(0, ')', 306866668)), true);
            refreshOptimizerButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ChartPanel4), 1626914456), RibbonOpen.DecodeString(5, 1269779989, null)), true);
            refreshOptimizerButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ComboBoxHandlers), 1626914460), SoundSettingsPanel.DecodeString(5, 683075494, 2L, '\u0081')), true);

            // Both handlers are instance methods of this form, so the refresh buttons act on the
            // form directly rather than through a context object.
            refreshStrategyButton.Click += new EventHandler(RefreshStrategyPanel);
            refreshOptimizerButton.Click += new EventHandler(RefreshOptimizerPanel);

            // The parameters bar goes onto the panel first, followed by the range bar and then the
            // view bar.
            tab.Panel.Controls.Add(parametersBar);

            // Range bar
            RibbonBar rangeBar = new RibbonBar();
            rangeBar.LicenseKey = RibbonWatchlist.DecodeString(1162288598, 6, null);
            rangeBar.Text = RibbonIcebergStrategy3DAnalysis.RangeBarText();
            rangeBar.ItemSpacing = 4;

            ItemContainer rangeContainer = new ItemContainer();
            rangeContainer.ItemSpacing = 4;
            ItemContainer rangeRows = new ItemContainer();
            rangeRows.ItemSpacing = 4;
            rangeRows.LayoutOrientation = eOrientation.Vertical;

            ItemContainer stepRow = new ItemContainer();
            stepRow.ItemSpacing = 4;
            ItemContainer rangeRow = new ItemContainer();
            rangeRow.ItemSpacing = 4;

            // These labels reuse the first and second parameter texts at width 120 rather than 80.
            // They are stored as AccountPage.FirstLabel and SecondLabel, so other code can change
            // their text.
            LabelItem stepLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.FirstParameterLabelText(), 120);
            LabelItem rangeLabel = CreateLabel(RibbonIcebergStrategy3DAnalysis.SecondParameterLabelText(), 120);

            ControlContainerItem modePanel = new ControlContainerItem();
            ControlContainerItem secondaryPanelTen = new ControlContainerItem();
            ControlContainerItem chartPanelItem = new ControlContainerItem();
            chartPanelItem.Visible = false;
            ControlContainerItem reportPanel = new ControlContainerItem();
            reportPanel.Visible = false;

            beeDoubleInput stepInput = CreateDoubleInput();
            beeDoubleInput rangeInput = CreateDoubleInput();

            // Unlike the four date inputs above, this one and the next are not allowed to be empty
            // and start at today's date at midnight local time.
            DateTimeInput expiryDateInput = CreateDateInput(RibbonIcebergStrategyWhatIf.DecodeString(4, 6L, 1538807703, 17));
            expiryDateInput.AllowEmptyState = false;
            expiryDateInput.Value = DateTime.Now.Date;

            DateTimeInput maximumDateInput = CreateDateInput(RibbonIcebergStrategyWhatIf.DecodeString(4, 15L, 1538807703, 13));
            maximumDateInput.AllowEmptyState = false;
            maximumDateInput.Value = DateTime.Now.Date;

            // modePanel wraps stepInput, secondaryPanelTen wraps rangeInput, chartPanelItem wraps
            // expiryDateInput and reportPanel wraps maximumDateInput.
            modePanel.Control = stepInput;
            secondaryPanelTen.Control = rangeInput;
            chartPanelItem.Control = expiryDateInput;
            reportPanel.Control = maximumDateInput;

            stepRow.SubItems.Add(stepLabel);
            rangeRow.SubItems.Add(rangeLabel);
            stepRow.SubItems.Add(modePanel);
            rangeRow.SubItems.Add(secondaryPanelTen);
            stepRow.SubItems.Add(chartPanelItem);
            rangeRow.SubItems.Add(reportPanel);
            rangeRows.SubItems.Add(stepRow);
            rangeRows.SubItems.Add(rangeRow);
            rangeContainer.SubItems.Add(rangeRows);

            // All four inputs, both labels and all four panels are registered so the range column
            // can be read and switched from AccountPage.
            AccountPage.SecondaryStepInput = stepInput;
            AccountPage.SecondaryRangeInput = rangeInput;
            AccountPage.ExpiryDateInput = expiryDateInput;
            AccountPage.SecondaryMaximumDateInput = maximumDateInput;
            AccountPage.FirstLabel = stepLabel;
            AccountPage.SecondLabel = rangeLabel;
            AccountPage.ModePanel = modePanel;
            AccountPage.SecondaryPanelTen = secondaryPanelTen;
            AccountPage.ChartPanel = chartPanelItem;
            AccountPage.ReportPanel = reportPanel;

            rangeBar.Items.Add(rangeContainer);

            // ImageMenuState holds the analysis button and a reference to this form. Its
            // OnAnalysisClick handler reaches both through that object.
            ImageMenuState imageMenu = new ImageMenuState();
            imageMenu.Context = this;
            ItemContainer analysisContainer = new ItemContainer();
            analysisContainer.ItemSpacing = 4;

            ButtonItem analysisButton = new ButtonItem();
            analysisButton.Text = RibbonIcebergStrategy3DAnalysis.AnalysisButtonText();
            analysisButton.ImagePosition = eImagePosition.Top;
            imageMenu.AnalysisButton = analysisButton;

            analysisContainer.SubItems.Add(imageMenu.AnalysisButton);
            rangeBar.Items.Add(analysisContainer);

            imageMenu.AnalysisButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(RibbonImageKeys), 1626914459), WatchlistSettingsPanel.GetCachedString(8, null, typeof(SpeechImageGroupF), 1626913482)), true);
            imageMenu.AnalysisButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(0, null, typeof(ComparisonTabState), 1626914457), RibbonChartImages.DecodeString(5, 'Q', 306866562)), true);

            // The analysis button is also exposed as AccountPage.FirstActionButton. The same click
            // goes to the ImageMenuState handler whichever reference is used.
            AccountPage.FirstActionButton = imageMenu.AnalysisButton;
            imageMenu.AnalysisButton.Click += new EventHandler(imageMenu.OnAnalysisClick);

            tab.Panel.Controls.Add(rangeBar);

            // View bar
            RibbonBar viewBar = new RibbonBar();
            viewBar.LicenseKey = RibbonWatchlist.DecodeString(1162288594, 2, null);
            viewBar.Text = RibbonIcebergStrategy3DAnalysis.ViewBarText();
            viewBar.ItemSpacing = 4;

            // ExportMenuState owns the rotate, zoom and pan buttons and their click handlers, so
            // all three clicks are handled by that one object with this form as its context.
            ExportMenuState exportMenu = new ExportMenuState();
            exportMenu.Context = this;
            ItemContainer viewContainer = new ItemContainer();
            viewContainer.ItemSpacing = 4;

            ButtonItem rotateButton = new ButtonItem();
            rotateButton.Text = RibbonIcebergStrategy3DAnalysis.RotateText();
            rotateButton.ImagePosition = eImagePosition.Top;
            exportMenu.RotateButton = rotateButton;

            ButtonItem zoomButton = new ButtonItem();
            zoomButton.Text = RibbonIcebergStrategy3DAnalysis.ZoomText();
            zoomButton.ImagePosition = eImagePosition.Top;
            exportMenu.ZoomButton = zoomButton;

            ButtonItem panButton = new ButtonItem();
            panButton.Text = RibbonIcebergStrategy3DAnalysis.PanText();
            panButton.ImagePosition = eImagePosition.Top;
            exportMenu.PanButton = panButton;

            exportMenu.RotateButton.Click += new EventHandler(exportMenu.OnRotateClick);
            exportMenu.ZoomButton.Click += new EventHandler(exportMenu.OnZoomClick);
            exportMenu.PanButton.Click += new EventHandler(exportMenu.OnPanClick);

            viewContainer.SubItems.Add(exportMenu.RotateButton);
            viewContainer.SubItems.Add(exportMenu.ZoomButton);
            viewContainer.SubItems.Add(exportMenu.PanButton);
            viewBar.Items.Add(viewContainer);

            exportMenu.RotateButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(ApplicationMenuBar), 1626914459), RibbonChartImages.DecodeString(2, 'Á', 306866588)), true);
            exportMenu.RotateButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartDialogState), 1626914463), RibbonWatchlist.DecodeString(1162287382, 8, null)), true);
            exportMenu.ZoomButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(RibbonFile), 1626914459), SoundSettingsPanel.DecodeString(7, 683075397, 9L, 'e')), true);
            exportMenu.ZoomButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(DockItemState), 1626914456), CtlSettingsSpeech.DecodeString(775825511, 3L, 6)), true);
            exportMenu.PanButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(ChartBinding), 1626914459), FrmNotifyFeatureTriggerLevels.DecodeString(3, null, 352863472, null)), true);
            exportMenu.PanButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(NewsMenuGroup), 1626914462), RibbonIcebergStrategyWhatIf.DecodeString(6, 4L, 1538806637, 20)), true);

            // AccountPage numbers these buttons second to fourth, after the analysis button
            // registered as first.
            AccountPage.SecondActionButton = exportMenu.RotateButton;
            AccountPage.ThirdActionButton = exportMenu.ZoomButton;
            AccountPage.FourthActionButton = exportMenu.PanButton;

            // The tool buttons, unlike the view buttons, are not registered on AccountPage.
            ItemContainer toolsContainer = new ItemContainer();
            toolsContainer.ItemSpacing = 4;

            ButtonItem orderManagerButton = new ButtonItem();
            orderManagerButton.Text = RibbonIcebergStrategy3DAnalysis.OrderManagerText();
            orderManagerButton.ImagePosition = eImagePosition.Top;

            ButtonItem strategyToolsButton = new ButtonItem();
            strategyToolsButton.Text = RibbonIcebergStrategy3DAnalysis.StrategyToolsText();
            strategyToolsButton.ImagePosition = eImagePosition.Top;

            ButtonItem volatilityFinderButton = new ButtonItem();
            volatilityFinderButton.Text = RibbonIcebergStrategy3DAnalysis.VolatilityFinderText();
            volatilityFinderButton.ImagePosition = eImagePosition.Top;

            // Display order follows the order of adding, so volatility finder appears between
            // order manager and strategy tools even though it was created last.
            toolsContainer.SubItems.Add(orderManagerButton);
            toolsContainer.SubItems.Add(volatilityFinderButton);
            toolsContainer.SubItems.Add(strategyToolsButton);
            viewBar.Items.Add(toolsContainer);

            orderManagerButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(FrmNotifyFeatureTriggerLevels), 1626914459), RibbonIcebergStrategyVolatilityCone.DecodeString(7, 655007490, null, null)), true);
            orderManagerButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(FrmSettings), 1626914459), CtlSettingsSpeech.DecodeString(775825494, 15L, 0)), true);
            strategyToolsButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(RibbonIcebergStrategyComparison), 1626914460), SoundSettingsPanel.DecodeString(2, 683075542, 4L, 'W')), true);
            strategyToolsButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(MicroChartHandlers), 1626914458), RibbonChart.DecodeString(7, 2076729857, null)), true);
            volatilityFinderButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(ComboBoxHandlers), 1626914459), RibbonOpen.DecodeString(1, 1269780196, null)), true);
            volatilityFinderButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(frmUIPreview.PreviewItem), 1626914463), SoundSettingsPanel.DecodeString(3, 683073592, 0L, '\u0017')), true);

            // All three tool handlers are methods of this form.
            orderManagerButton.Click += new EventHandler(ShowOrderManager);
            strategyToolsButton.Click += new EventHandler(ShowStrategyTools);
            volatilityFinderButton.Click += new EventHandler(RunVolatilityFinder);

            tab.Panel.Controls.Add(viewBar);

            // Both calls come only after every panel and input above has been stored on
            // AccountPage.
            AccountPage.ShowParameterPanels();
            AccountPage.ShowValuePanels();

            // The panel and the tab item are added separately: the panel goes into the ribbon's
            // control collection, and the tab goes into its item list.
            ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.Items.Add(tab);
        }

        /// <summary>
        /// Produces a label with the caller's width and a fixed height of 28. Text is aligned to
        /// the far edge and centred vertically, so labels sit flush against the control to their
        /// right.
        /// </summary>
        private static LabelItem CreateLabel(string text, int width)
        {
            LabelItem label = new LabelItem();
            label.Text = text;
            label.Width = width;
            label.Height = 28;
            label.TextAlignment = StringAlignment.Far;
            label.TextLineAlignment = StringAlignment.Center;
            return label;
        }

        /// <summary>
        /// Produces a 150-wide combo whose drop-down is also 150 wide. DropDownList allows only the
        /// listed items, with no typed text.
        /// </summary>
        private static ComboBoxItem CreateCombo()
        {
            ComboBoxItem combo = new ComboBoxItem();
            combo.ComboWidth = 150;
            combo.DropDownWidth = 150;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            return combo;
        }

        /// <summary>
        /// Produces a number input 120 wide, matching the width of the date inputs, so that a
        /// number panel and the hidden date panel beside it take the same space.
        /// </summary>
        private static beeDoubleInput CreateDoubleInput()
        {
            beeDoubleInput input = new beeDoubleInput();
            input.Width = 120;
            input.ValueChangedTrigger = (eTriggerType)2;
            return input;
        }

        /// <summary>
        /// Produces a date input 120 wide. It displays values using the supplied custom format
        /// string, with right-aligned text.
        /// </summary>
        private static DateTimeInput CreateDateInput(string customFormat)
        {
            DateTimeInput input = new DateTimeInput();
            input.Width = 120;
            input.Format = eDateTimePickerFormat.Custom;
            input.CustomFormat = customFormat;
            input.InputHorizontalAlignment = eHorizontalAlignment.Right;
            input.DateTimeSelectorVisibility = (eDateTimeSelectorVisibility)1;
            return input;
        }
    }
}
