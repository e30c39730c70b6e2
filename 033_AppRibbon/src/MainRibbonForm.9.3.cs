/*
 * Builds one ribbon tab at run time and installs it in RibbonHost.RibbonControl2. The tab's panel
 * holds three bars: an options bar with a drop-down menu of three commands, an analysis bar, and a
 * views bar of four image buttons. The analysis bar has two selection combos plus labelled numeric
 * and date inputs arranged in vertical columns. Every input, and the container item wrapping it,
 * is stored on this.ActionButton. ActionButton's Owner and OptionsTab are set before anything
 * else, and its UpdateFirstPanels and UpdateSecondPanels run only after every reference has been
 * assigned.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;

#nullable disable
namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Creates every item afresh on each call, so a second call would add a second tab with its own
    /// controls and event subscriptions. Images are read from disk as the bars are built. A missing
    /// file therefore stops the method partway, after some bars are already on the panel but before
    /// the tab reaches the ribbon.
    /// </summary>
    private void BuildRibbon17()
    {
      // All image paths below are combined with this directory, so they resolve next to the
      // application rather than against the current working directory.
      string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
      // Owner is assigned first, so ActionButton already has its form when the later properties
      // are set on it.
      this.ActionButton.Owner = this;

      // StyleManagerControlled makes the tab follow the global DotNetBar style manager instead of
      // a fixed style of its own.
      RibbonTabItem tabItem = new RibbonTabItem()
      {
        Text = RibbonIcebergPortfolio.GetTabCaption(),
        Style = eDotNetBarStyle.StyleManagerControlled
      };
      // The tab is registered on ActionButton before any of its content exists; the panel and bars
      // are attached to this same object below.
      this.ActionButton.OptionsTab = tabItem;
      // Dock Fill makes the panel take the whole area under the tab header. The options, analysis
      // and views bars are added to its Controls in that order.
      RibbonPanel ribbonPanel = new RibbonPanel()
      {
        Dock = DockStyle.Fill
      };
      tabItem.Panel = ribbonPanel;

      // Menu bar
      RibbonBar optionsBar = new RibbonBar()
      {
        LicenseKey = ResourceLookup.GetLicenseKey(7, typeof (MainRibbonForm.AccountsGroup), 0, 1178898572),
        Text = RibbonIcebergPortfolio.GetOptionsCaption(),
        ItemSpacing = 4
      };
      // The container wraps the single menu button so it takes part in the bar's item layout with
      // 4-pixel spacing.
      ItemContainer menuContainer = new ItemContainer()
      {
        ItemSpacing = 4
      };
      // AutoExpandOnClick makes a click open the three sub-items as a drop-down. No Click handler
      // is attached to this button itself, so it serves only as the host of the menu.
      ButtonItem menuButton = new ButtonItem()
      {
        Text = RibbonIcebergPortfolio.GetOptionsCaption(),
        ImagePosition = eImagePosition.Top,
        AutoExpandOnClick = true
      };
      ButtonItem reloadButton = new ButtonItem()
      {
        Text = RibbonIcebergPortfolio.GetReloadCaption()
      };
      ButtonItem welcomeButton = new ButtonItem()
      {
        Text = RibbonIcebergPortfolio.GetWelcomeCaption()
      };
      ButtonItem summaryButton = new ButtonItem()
      {
        Text = RibbonIcebergPortfolio.GetSummaryCaption()
      };
      // Each sub-item forwards its click to a handler on this form; the three are then added in
      // the order reload, welcome, summary.
      reloadButton.Click += new EventHandler(this.OnReloadClick);
      welcomeButton.Click += new EventHandler(this.OnHelpWelcomeClick);
      summaryButton.Click += new EventHandler(this.OnPortfolioSummaryClick);
      menuButton.SubItems.Add((BaseItem) reloadButton);
      menuButton.SubItems.Add((BaseItem) welcomeButton);
      menuButton.SubItems.Add((BaseItem) summaryButton);
      menuContainer.SubItems.Add((BaseItem) menuButton);
      optionsBar.Items.Add((BaseItem) menuContainer);
      // Path.Combine joins the base directory, a folder name and a file name, both names coming
      // from DecodeString calls. Image.FromFile throws FileNotFoundException if the file is
      // absent, and passing true requests embedded colour management. The hover image on the next
      // line comes from a separate file.
      menuButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('D', 869900180, 4), frmMainImages.DecodeString(4, 13, 323202557, 6)), true);
      menuButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('%', 869900177, 1), RibbonWindow.DecodeString(typeof (MainRibbonForm.ButtonGroupHolder), 2043846381, 1)), true);
      tabItem.Panel.Controls.Add((Control) optionsBar);

      // Analysis bar
      RibbonBar analysisBar = new RibbonBar()
      {
        LicenseKey = ResourceLookup.GetLicenseKey(8, typeof (MainRibbonForm.ActionButtons), 2, 1178898574),
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetAnalysisCaption(),
        ItemSpacing = 4
      };
      ItemContainer analysisContainer = new ItemContainer()
      {
        ItemSpacing = 4
      };
      // The handler object holds both combos and their change methods. The form keeps no field for
      // it, but the SelectedIndexChanged subscriptions below hold references to it, so it stays
      // alive as long as the combos do.
      MainRibbonForm.ComboSelectionHandler comboHandler = new MainRibbonForm.ComboSelectionHandler();
      comboHandler.OwnerForm = this;

      // Vertical orientation stacks three rows: the first combo row, the second combo row and an
      // empty spacer row. Each row is horizontal, with the label first and the combo second.
      ItemContainer comboColumn = new ItemContainer()
      {
        ItemSpacing = 4,
        LayoutOrientation = eOrientation.Vertical
      };
      ItemContainer firstComboRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      ItemContainer secondComboRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      ItemContainer spacerRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      // Labels are 80 wide and 28 high, right-aligned (Far) and vertically centred, so their text
      // ends flush against the input to their right. The other 80-wide labels in this method use
      // the same settings.
      LabelItem firstComboLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetFirstComboCaption(),
        Width = 80,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      LabelItem secondComboLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetSecondComboCaption(),
        Width = 80,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      // DropDownList allows only listed entries, so once SelectedIndex is set it always points at
      // one of the four items added below. ComboWidth and DropDownWidth are both 150, so the open
      // list is as wide as the box.
      comboHandler.PeriodItem = new ComboBoxItem()
      {
        ComboWidth = 150,
        DropDownWidth = 150,
        DropDownStyle = ComboBoxStyle.DropDownList
      };
      comboHandler.TypeItem = new ComboBoxItem()
      {
        ComboWidth = 150,
        DropDownWidth = 150,
        DropDownStyle = ComboBoxStyle.DropDownList
      };
      firstComboRow.SubItems.Add((BaseItem) firstComboLabel);
      secondComboRow.SubItems.Add((BaseItem) secondComboLabel);
      firstComboRow.SubItems.Add((BaseItem) comboHandler.PeriodItem);
      secondComboRow.SubItems.Add((BaseItem) comboHandler.TypeItem);
      comboColumn.SubItems.Add((BaseItem) firstComboRow);
      comboColumn.SubItems.Add((BaseItem) secondComboRow);
      comboColumn.SubItems.Add((BaseItem) spacerRow);
      analysisContainer.SubItems.Add((BaseItem) comboColumn);
      // ActionButton receives the same ComboBoxItem instances the handler holds, so both see one
      // shared selection.
      this.ActionButton.FirstCombo = comboHandler.PeriodItem;
      this.ActionButton.SecondCombo = comboHandler.TypeItem;

      // Both combos were just created, so these Clear calls change nothing here; afterwards each
      // list holds exactly the four entries added below.
      comboHandler.PeriodItem.Items.Clear();
      comboHandler.TypeItem.Items.Clear();
      // Entry captions come from DecodeString calls. The third entry of each list uses identical
      // arguments (265561614, null, 7), so both combos show the same caption at index 2.
      comboHandler.PeriodItem.Items.Add((object) frmOptimizeParameter.DecodeString(265560642, null, 0));
      comboHandler.PeriodItem.Items.Add((object) RibbonIcebergStrategyHedgingCharts.DecodeString(28, 8, 1871524087));
      comboHandler.PeriodItem.Items.Add((object) frmOptimizeParameter.DecodeString(265561614, null, 7));
      comboHandler.PeriodItem.Items.Add((object) RibbonIcebergStrategyHedgingCharts.DecodeString(3, 8, 1871524039));
      // The period combo starts on its second entry (index 1) and the type combo on its first.
      // Both selections are made before the handlers are attached, so neither initial selection
      // raises OnComboChanged or OnComboRefresh.
      comboHandler.PeriodItem.SelectedIndex = 1;
      comboHandler.TypeItem.Items.Add((object) frmOptimizeParameter.DecodeString(265560640, null, 2));
      comboHandler.TypeItem.Items.Add((object) RibbonIcebergStrategyHedgingCharts.DecodeString(3, 4, 1871524091));
      comboHandler.TypeItem.Items.Add((object) frmOptimizeParameter.DecodeString(265561614, null, 7));
      comboHandler.TypeItem.Items.Add((object) RibbonIcebergStrategyHedgingCharts.DecodeString(27, 4, 1871524043));
      comboHandler.TypeItem.SelectedIndex = 0;
      // The two combos route to different methods: a period change calls OnComboChanged and a type
      // change calls OnComboRefresh.
      comboHandler.PeriodItem.SelectedIndexChanged += new EventHandler(comboHandler.OnComboChanged);
      comboHandler.TypeItem.SelectedIndexChanged += new EventHandler(comboHandler.OnComboRefresh);

      // Start and limit inputs
      ItemContainer startColumn = new ItemContainer()
      {
        ItemSpacing = 4,
        LayoutOrientation = eOrientation.Vertical
      };
      // Each of the two rows in this column holds, in order, a label, a numeric input and a hidden
      // date picker.
      ItemContainer startRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      ItemContainer limitRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      LabelItem startLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetRangeStartCaption(),
        Width = 80,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      LabelItem limitLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetRangeStartCaption(),
        Width = 80,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      ControlContainerItem startInputItem = new ControlContainerItem();
      ControlContainerItem limitInputItem = new ControlContainerItem();
      // Both date wrappers start hidden, so at first each row shows only the label and the numeric
      // input.
      ControlContainerItem startDateItem = new ControlContainerItem()
      {
        Visible = false
      };
      ControlContainerItem limitDateItem = new ControlContainerItem()
      {
        Visible = false
      };
      beeDoubleInput startInput = new beeDoubleInput()
      {
        Width = 120
      };
      // OnLostFocus makes the value-changed notification fire when the input loses focus rather
      // than on each keystroke. All six numeric inputs built in this method use this trigger.
      startInput.ValueChangedTrigger = eTriggerType.OnLostFocus;
      beeDoubleInput limitInput = new beeDoubleInput()
      {
        Width = 120
      };
      limitInput.ValueChangedTrigger = eTriggerType.OnLostFocus;
      DateTimeInput startDate = new DateTimeInput()
      {
        Width = 120
      };
      // A custom format is applied, with its pattern taken from DecodeFormat. All four date inputs
      // call DecodeFormat with the same arguments, so they share one display format.
      startDate.Format = eDateTimePickerFormat.Custom;
      startDate.CustomFormat = frmMainImages.DecodeFormat(6, 1137877990, null);
      startDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
      // DateSelector shows only the calendar part of the picker, with no time selector.
      startDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
      DateTimeInput limitDate = new DateTimeInput()
      {
        Width = 120
      };
      limitDate.Format = eDateTimePickerFormat.Custom;
      limitDate.CustomFormat = frmMainImages.DecodeFormat(6, 1137877990, null);
      limitDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
      limitDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
      // ControlContainerItem hosts an ordinary WinForms control inside the ribbon's item layout;
      // an item whose Control is never set has nothing to show.
      startInputItem.Control = (Control) startInput;
      limitInputItem.Control = (Control) limitInput;
      startDateItem.Control = (Control) startDate;
      limitDateItem.Control = (Control) limitDate;
      startRow.SubItems.Add((BaseItem) startLabel);
      limitRow.SubItems.Add((BaseItem) limitLabel);
      startRow.SubItems.Add((BaseItem) startInputItem);
      limitRow.SubItems.Add((BaseItem) limitInputItem);
      startRow.SubItems.Add((BaseItem) startDateItem);
      limitRow.SubItems.Add((BaseItem) limitDateItem);
      startColumn.SubItems.Add((BaseItem) startRow);
      startColumn.SubItems.Add((BaseItem) limitRow);
      analysisContainer.SubItems.Add((BaseItem) startColumn);
      // ActionButton receives both the inner controls and their wrapper items. The property names
      // do not follow row order: the start wrapper goes to FirstActionItem and the limit wrapper
      // to PanelCItem. Use these assignments, not the names, to map each property to its row.
      this.ActionButton.StartInput = startInput;
      this.ActionButton.LimitInput = limitInput;
      this.ActionButton.FirstDateInput = startDate;
      this.ActionButton.MinDateInput = limitDate;
      this.ActionButton.FirstActionItem = startInputItem;
      this.ActionButton.PanelCItem = limitInputItem;
      this.ActionButton.FifthActionItem = startDateItem;
      this.ActionButton.PanelGItem = limitDateItem;
      // Both numeric inputs start at 0.0.
      startInput.Value = 0.0;
      limitInput.Value = 0.0;
      // The start date comes from GetDefaultDate, and the limit date copies it, so both begin on
      // the same value.
      startDate.Value = RibbonIcebergVolatilityFinder.GetDefaultDate(852, '\u033A');
      limitDate.Value = startDate.Value;

      // End and maximum inputs
      ItemContainer endColumn = new ItemContainer()
      {
        ItemSpacing = 4,
        LayoutOrientation = eOrientation.Vertical
      };
      // Built the same way as the start column: each row holds a label, a 120-wide numeric input
      // and a hidden date picker.
      ItemContainer endRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      ItemContainer maximumRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      LabelItem endLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetRangeEndCaption(),
        Width = 80,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      LabelItem maximumLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetRangeEndCaption(),
        Width = 80,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      ControlContainerItem endInputItem = new ControlContainerItem();
      ControlContainerItem maximumInputItem = new ControlContainerItem();
      ControlContainerItem endDateItem = new ControlContainerItem()
      {
        Visible = false
      };
      ControlContainerItem maximumDateItem = new ControlContainerItem()
      {
        Visible = false
      };
      beeDoubleInput endInput = new beeDoubleInput()
      {
        Width = 120
      };
      endInput.ValueChangedTrigger = eTriggerType.OnLostFocus;
      beeDoubleInput maximumInput = new beeDoubleInput()
      {
        Width = 120
      };
      maximumInput.ValueChangedTrigger = eTriggerType.OnLostFocus;
      DateTimeInput endDate = new DateTimeInput()
      {
        Width = 120
      };
      endDate.Format = eDateTimePickerFormat.Custom;
      endDate.CustomFormat = frmMainImages.DecodeFormat(6, 1137877990, null);
      endDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
      endDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
      DateTimeInput maximumDate = new DateTimeInput()
      {
        Width = 120
      };
      maximumDate.Format = eDateTimePickerFormat.Custom;
      maximumDate.CustomFormat = frmMainImages.DecodeFormat(6, 1137877990, null);
      maximumDate.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
      maximumDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.DateSelector;
      endInputItem.Control = (Control) endInput;
      maximumInputItem.Control = (Control) maximumInput;
      endDateItem.Control = (Control) endDate;
      maximumDateItem.Control = (Control) maximumDate;
      endRow.SubItems.Add((BaseItem) endLabel);
      maximumRow.SubItems.Add((BaseItem) maximumLabel);
      endRow.SubItems.Add((BaseItem) endInputItem);
      maximumRow.SubItems.Add((BaseItem) maximumInputItem);
      endRow.SubItems.Add((BaseItem) endDateItem);
      maximumRow.SubItems.Add((BaseItem) maximumDateItem);
      endColumn.SubItems.Add((BaseItem) endRow);
      endColumn.SubItems.Add((BaseItem) maximumRow);
      analysisContainer.SubItems.Add((BaseItem) endColumn);
      // As in the start column, the names do not follow row order. endInputItem goes to PanelBItem
      // and maximumInputItem to FourthActionItem, while their date wrappers go to PanelFItem and
      // EighthActionItem.
      this.ActionButton.EndInput = endInput;
      this.ActionButton.MaximumInput = maximumInput;
      this.ActionButton.ThirdDateInput = endDate;
      this.ActionButton.FourthDateInput = maximumDate;
      this.ActionButton.PanelBItem = endInputItem;
      this.ActionButton.FourthActionItem = maximumInputItem;
      this.ActionButton.PanelFItem = endDateItem;
      this.ActionButton.EighthActionItem = maximumDateItem;
      endInput.Value = 0.0;
      maximumInput.Value = 0.0;
      // The end date defaults to the current local time plus 14 days, time of day included. For
      // example, 09:00 on day 1 gives 09:00 on day 15. The maximum date copies this value.
      endDate.Value = DateTime.Now.AddDays(14.0);
      maximumDate.Value = endDate.Value;

      // Result and step inputs
      ItemContainer stepColumn = new ItemContainer()
      {
        ItemSpacing = 4,
        LayoutOrientation = eOrientation.Vertical
      };
      // This third column has no date pickers: just two rows with 60-wide labels and 80-wide
      // numeric inputs, narrower than the columns before it.
      ItemContainer resultRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      ItemContainer stepRow = new ItemContainer()
      {
        ItemSpacing = 4
      };
      LabelItem resultLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetStepCaption(),
        Width = 60,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      LabelItem stepLabel = new LabelItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetStepCaption(),
        Width = 60,
        Height = 28,
        TextAlignment = StringAlignment.Far,
        TextLineAlignment = StringAlignment.Center
      };
      ControlContainerItem resultInputItem = new ControlContainerItem();
      ControlContainerItem stepInputItem = new ControlContainerItem();
      beeDoubleInput resultInput = new beeDoubleInput()
      {
        Width = 80
      };
      resultInput.ValueChangedTrigger = eTriggerType.OnLostFocus;
      beeDoubleInput stepInput = new beeDoubleInput()
      {
        Width = 80
      };
      stepInput.ValueChangedTrigger = eTriggerType.OnLostFocus;
      resultInputItem.Control = (Control) resultInput;
      stepInputItem.Control = (Control) stepInput;
      resultRow.SubItems.Add((BaseItem) resultLabel);
      stepRow.SubItems.Add((BaseItem) stepLabel);
      resultRow.SubItems.Add((BaseItem) resultInputItem);
      stepRow.SubItems.Add((BaseItem) stepInputItem);
      stepColumn.SubItems.Add((BaseItem) resultRow);
      stepColumn.SubItems.Add((BaseItem) stepRow);
      analysisContainer.SubItems.Add((BaseItem) stepColumn);
      // Only the two inputs are stored on ActionButton; their wrapper items are not passed to it.
      this.ActionButton.ResultInput = resultInput;
      this.ActionButton.StepInput = stepInput;
      // Both values start at 0.0, like every other numeric input in this method.
      resultInput.Value = 0.0;
      stepInput.Value = 0.0;
      // The analysis container now holds the combo column and three input columns, in that order.
      // It joins the bar only after all four columns are filled.
      analysisBar.Items.Add((BaseItem) analysisContainer);
      tabItem.Panel.Controls.Add((Control) analysisBar);

      // Views bar
      RibbonBar viewsBar = new RibbonBar()
      {
        LicenseKey = ResourceLookup.GetLicenseKey(2, typeof (MainRibbonForm.DataManagerRef), 0, 1178898572),
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetDetailCaption(),
        ItemSpacing = 4
      };
      // The views bar gets two containers, each holding two image buttons: setup and detail here,
      // grid setup and timeline below.
      ItemContainer detailContainer = new ItemContainer()
      {
        ItemSpacing = 4
      };
      ButtonItem setupButton = new ButtonItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetSetupCaption(),
        ImagePosition = eImagePosition.Top,
        AutoExpandOnClick = true
      };
      ButtonItem detailButton = new ButtonItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetDetailCaption(),
        ImagePosition = eImagePosition.Top
      };
      detailContainer.SubItems.Add((BaseItem) setupButton);
      detailContainer.SubItems.Add((BaseItem) detailButton);
      viewsBar.Items.Add((BaseItem) detailContainer);
      // Four image loads follow the same pattern as the menu button: base directory, then a folder
      // and a file name from DecodeString calls. If any one file is missing, the method throws
      // here and the tab is never added to the ribbon.
      setupButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('Y', 869900182, 6), frmOptimizeParameter.DecodeString(265560593, null, 3)), true);
      setupButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('\u0085', 869900183, 7), frmMain.DecodeString('\u0018', 869898898, 7)), true);
      detailButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('\u00D8', 869900178, 2), PowerSavingsPanel.DecodeString(25442743, 5, 3, 0)), true);
      detailButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('\u00C7', 869900184, 8), frmMainImages.DecodeString(0, 8, 323202538, 9)), true);
      // Detail and setup clicks go to form handlers.
      detailButton.Click += new EventHandler(this.OnPortfolioDetailClick);
      setupButton.Click += new EventHandler(this.OnAnalysisSetupClick);

      ItemContainer timelineContainer = new ItemContainer()
      {
        ItemSpacing = 4
      };
      ButtonItem timelineButton = new ButtonItem()
      {
        Text = RibbonIcebergStrategySimpleGridAnalysis.GetTimelineCaption(),
        ImagePosition = eImagePosition.Top
      };
      ButtonItem gridSetupButton = new ButtonItem()
      {
        Text = RibbonIcebergStrategy3DAnalysis.GetGridSetupCaption(),
        ImagePosition = eImagePosition.Top
      };
      // gridSetupButton is added before timelineButton, so it comes first within its container.
      timelineContainer.SubItems.Add((BaseItem) gridSetupButton);
      timelineContainer.SubItems.Add((BaseItem) timelineButton);
      viewsBar.Items.Add((BaseItem) timelineContainer);
      timelineButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('\u00A4', 869900178, 2), RibbonWindow.DecodeString(typeof (MainRibbonForm.ButtonIconAnchor), 2043844880, 8)), true);
      timelineButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('\u00EB', 869900182, 6), RibbonIcebergStrategyVolatilitySmile.DecodeString(493964997, 8, '\u00B2')), true);
      gridSetupButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('\u00AE', 869900182, 6), RibbonWindow.DecodeString(typeof (MainRibbonForm.HoverIconAnchor), 2043846240, 1)), true);
      gridSetupButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmMain.DecodeString('m', 869900179, 3), RibbonIcebergStrategyVolatilitySmile.DecodeString(493964806, 0, '`')), true);
      // The timeline and grid-setup clicks go to separate handlers on this form.
      timelineButton.Click += new EventHandler(this.OnPortfolioTimelineClick);
      gridSetupButton.Click += new EventHandler(this.OnPortfolioGridSetupClick);
      tabItem.Panel.Controls.Add((Control) viewsBar);

      // These calls come last, after every ActionButton property in this method has been assigned.
      // Earlier in the method, those properties would not yet hold the controls created here.
      this.ActionButton.UpdateFirstPanels();
      this.ActionButton.UpdateSecondPanels();
      // The panel has to be added to the ribbon control's Controls before its bars can be
      // displayed. The tab item added next supplies the header and is linked to that panel through
      // tabItem.Panel.
      RibbonHost.RibbonControl2.Controls.Add((Control) tabItem.Panel);
      RibbonHost.RibbonControl2.Items.Add((BaseItem) tabItem);
    }
  }
}
