/*
 * Builds one ribbon tab on the main form, fills its panel with several ribbon bars, and registers
 * the tab with the ribbon control. The method creates the tab and a fill-docked panel. Between a
 * leading BuildRibbonBar call and trailing CreateRibbonBar and BuildRibbonBar calls, it adds five
 * bars of its own: an input bar, a mode bar, an analysis bar, a snapshots bar and, inside the
 * input bar, a portfolio button. Inputs, labels and buttons are stored on AlertsTab so other
 * members can reach them after this method returns, and their events are wired to form handlers
 * here. Button images are read from files under the application base directory. The tab and its
 * panel reach the ribbon control only in the final two statements, so an exception anywhere
 * earlier leaves the ribbon without this tab.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Dereferences ribbonControl.Ribbon and writes AlertsTab members without any checks, so
        /// both must be ready before the call. Every call creates a fresh tab with fresh controls
        /// and handler subscriptions and adds them again, so calling it twice yields a second tab
        /// rather than a refresh of the first.
        /// </summary>
        private void BuildRibbonLayout()
        {
            // The base directory is the root of every image path below, combined as directory,
            // folder segment, file name. It is also passed to each shared builder call.
            string text = AppDomain.CurrentDomain.BaseDirectory;
            DevComponents.DotNetBar.RibbonTabItem ribbonTabItem = new DevComponents.DotNetBar.RibbonTabItem();
            ribbonTabItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetTabText();
            ribbonTabItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Registered on AlertsTab before any bar exists, so the tab is reachable even though
            // its content is built afterwards.
            AlertsTab.MainTab = ribbonTabItem;
            DevComponents.DotNetBar.RibbonPanel ribbonPanel = new DevComponents.DotNetBar.RibbonPanel();
            ribbonPanel.Dock = DockStyle.Fill;
            // Every bar built here is added to this panel's Controls; the panel itself joins the
            // ribbon control only at the end.
            ribbonTabItem.Panel = ribbonPanel;

            // This call runs before any of this method's own bars are added to the panel, so
            // anything it places there comes first in the panel's Controls.
            BuildRibbonBar(this, ribbonTabItem, text, false, false, false);

            // Main input bar. Its Text is set empty so it shows no caption, unlike the mode,
            // analysis and snapshots bars, which get resource captions.
            DevComponents.DotNetBar.RibbonBar ribbonBar = new DevComponents.DotNetBar.RibbonBar();
            ribbonBar.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(17, 2, 182111300, null);
            ribbonBar.Text = string.Empty;
            ribbonBar.ItemSpacing = 4;
            ChartTimers.ApplyRibbonBarFlag<DevComponents.DotNetBar.RibbonBar>(ribbonBar, false, 'Χ', 911);

            // First column of the input bar: a vertical container stacking three rows (beginning,
            // end, limit). Each row starts as a label followed by a numeric input, and the end and
            // limit rows get an extra trailing label appended after their inputs.
            DevComponents.DotNetBar.ItemContainer itemContainer = new DevComponents.DotNetBar.ItemContainer();
            itemContainer.ItemSpacing = 4;
            itemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            ribbonBar.Items.Add(itemContainer);

            DevComponents.DotNetBar.ItemContainer beginningRow = new DevComponents.DotNetBar.ItemContainer();
            beginningRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer endRow = new DevComponents.DotNetBar.ItemContainer();
            endRow.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer limitRow = new DevComponents.DotNetBar.ItemContainer();
            limitRow.ItemSpacing = 4;
            itemContainer.SubItems.Add(beginningRow);
            itemContainer.SubItems.Add(endRow);
            itemContainer.SubItems.Add(limitRow);

            // All three row labels share a fixed width of 110, so the inputs that follow them
            // start at the same horizontal position and form a column.
            DevComponents.DotNetBar.LabelItem labelItem = new DevComponents.DotNetBar.LabelItem();
            labelItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetBeginningValueText();
            labelItem.Width = 110;
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem, 28, 665, 738);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem, StringAlignment.Far, 507, 'Ƕ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem, StringAlignment.Center, 184, '¶');

            DevComponents.DotNetBar.LabelItem labelItem3 = new DevComponents.DotNetBar.LabelItem();
            labelItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetEndValueText();
            labelItem3.Width = 110;
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem3, 28, 165, 222);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem3, StringAlignment.Far, 83, '^');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem3, StringAlignment.Center, 524, 'Ȃ');

            DevComponents.DotNetBar.LabelItem labelItem5 = new DevComponents.DotNetBar.LabelItem();
            labelItem5.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetLimitText();
            labelItem5.Width = 110;
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem5, 28, 151, 236);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem5, StringAlignment.Far, 535, 'Ț');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem5, StringAlignment.Center, 808, '̦');

            // Container items let the WinForms numeric inputs sit inside DotNetBar item rows; each
            // input is attached to its container only after it is fully configured.
            DevComponents.DotNetBar.ControlContainerItem controlContainerItem = new DevComponents.DotNetBar.ControlContainerItem();
            DevComponents.DotNetBar.ControlContainerItem controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            DevComponents.DotNetBar.ControlContainerItem controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();

            // The beginning value cannot go below 0, while the end and limit inputs below accept
            // down to -99.99 and step by 1. Width is set to 90 after the size call, so every input
            // in the column ends up 90 wide.
            beeUI.beeDoubleInput beeDoubleInput = new beeUI.beeDoubleInput();
            beeDoubleInput.MinValue = 0.0;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ApplyTriggerType<DevComponents.Editors.NumericInputBase>(beeDoubleInput, (DevComponents.Editors.eTriggerType)2, 'ǵ', 430);
            SoundSettingsControl.ApplyControlSize<Control>(beeDoubleInput, 28, 363, 353);
            beeDoubleInput.Width = 90;

            beeUI.beeDoubleInput beeDoubleInput2 = new beeUI.beeDoubleInput();
            // Lower bound of -99.99 lets this input hold negative values, unlike the beginning
            // input above.
            beeDoubleInput2.MinValue = -99.99;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ApplyTriggerType<DevComponents.Editors.NumericInputBase>(beeDoubleInput2, (DevComponents.Editors.eTriggerType)2, 'ʥ', 766);
            brameDor.frmConnectDataFeed.ApplyInputFlag<beeUI.beeDoubleInput>(beeDoubleInput2, false, 'Ͽ', 1005);
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.ApplyInputOption<beeUI.beeDoubleInput>(beeDoubleInput2, false, 909, 912);
            beeDoubleInput2.Increment = 1d;
            // The display format string is produced at runtime rather than written as a literal,
            // and the limit input below gets its own.
            beeDoubleInput2.DisplayFormat = brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(3, 1596269870, 10);
            SoundSettingsControl.ApplyControlSize<Control>(beeDoubleInput2, 28, 681, 675);
            beeDoubleInput2.Width = 90;

            beeUI.beeDoubleInput beeDoubleInput3 = new beeUI.beeDoubleInput();
            beeDoubleInput3.MinValue = -99.99;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ApplyTriggerType<DevComponents.Editors.NumericInputBase>(beeDoubleInput3, (DevComponents.Editors.eTriggerType)2, 'ɸ', 547);
            brameDor.frmConnectDataFeed.ApplyInputFlag<beeUI.beeDoubleInput>(beeDoubleInput3, false, 'Ϧ', 1012);
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.ApplyInputOption<beeUI.beeDoubleInput>(beeDoubleInput3, false, 850, 847);
            beeDoubleInput3.Increment = 1d;
            beeDoubleInput3.DisplayFormat = brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(8, 1596269861, 2);
            SoundSettingsControl.ApplyControlSize<Control>(beeDoubleInput3, 28, 736, 746);
            beeDoubleInput3.Width = 90;

            // Trailing labels for the end and limit rows. Unlike the row labels they get no fixed
            // width, so they size to their text.
            DevComponents.DotNetBar.LabelItem labelItem7 = new DevComponents.DotNetBar.LabelItem();
            labelItem7.Text = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(3, null, 826342736, 10L);
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem7, 28, 607, 548);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem7, StringAlignment.Near, 744, '˥');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem7, StringAlignment.Center, 749, 'ˣ');

            DevComponents.DotNetBar.LabelItem labelItem8 = new DevComponents.DotNetBar.LabelItem();
            labelItem8.Text = brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(5, null, 826342742, 8L);
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem8, 28, 920, 995);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem8, StringAlignment.Near, 88, 'U');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem8, StringAlignment.Center, 716, '˂');

            // The order of the SubItems.Add calls sets left-to-right order within each row: row
            // label, input, then trailing label for the end and limit rows.
            controlContainerItem.Control = beeDoubleInput;
            controlContainerItem2.Control = beeDoubleInput2;
            controlContainerItem3.Control = beeDoubleInput3;
            beginningRow.SubItems.Add(labelItem);
            beginningRow.SubItems.Add(controlContainerItem);
            endRow.SubItems.Add(labelItem3);
            endRow.SubItems.Add(controlContainerItem2);
            limitRow.SubItems.Add(labelItem5);
            limitRow.SubItems.Add(controlContainerItem3);
            endRow.SubItems.Add(labelItem7);
            limitRow.SubItems.Add(labelItem8);

            // Exposes the three inputs on AlertsTab so handlers elsewhere can read their values.
            AlertsTab.BeginningValueInput = beeDoubleInput;
            AlertsTab.EndValueInput = beeDoubleInput2;
            AlertsTab.LimitInput = beeDoubleInput3;
            // Each key press on an input first reaches StopRefreshTimer through KeyDown and then
            // StartRefreshTimer through KeyUp, so every keystroke ends with StartRefreshTimer
            // being called again.
            beeDoubleInput.KeyUp += StartRefreshTimer;
            beeDoubleInput2.KeyUp += StartRefreshTimer;
            beeDoubleInput3.KeyUp += StartRefreshTimer;
            beeDoubleInput.KeyDown += StopRefreshTimer;
            beeDoubleInput2.KeyDown += StopRefreshTimer;
            beeDoubleInput3.KeyDown += StopRefreshTimer;
            // The three inputs do not share a ValueChanged handler; each change goes to its own
            // refresh method, so editing one input runs only that input's handler.
            beeDoubleInput.ValueChanged += OnChartsRefresh;
            beeDoubleInput2.ValueChanged += OnBacktestRefresh;
            beeDoubleInput3.ValueChanged += OnOptionsRefresh;

            // dateHandler holds the analysis date input and a back reference to this form. Its
            // OnEnterKeyDown and OnDateClick methods are subscribed to the date input further
            // down.
            DateTimeKeyHandler dateHandler = new DateTimeKeyHandler();
            dateHandler.Owner = this;

            // Second column of the input bar, again three stacked rows. The first holds the range
            // caption and the days label, the second the date caption and date picker, and the
            // third a blank spacer label and three action buttons.
            DevComponents.DotNetBar.ItemContainer itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            itemContainer2.ItemSpacing = 4;
            itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            ribbonBar.Items.Add(itemContainer2);

            DevComponents.DotNetBar.ItemContainer obj = new DevComponents.DotNetBar.ItemContainer();
            obj.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer obj2 = new DevComponents.DotNetBar.ItemContainer();
            obj2.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer obj3 = new DevComponents.DotNetBar.ItemContainer();
            obj3.ItemSpacing = 4;
            itemContainer2.SubItems.Add(obj);
            itemContainer2.SubItems.Add(obj2);
            itemContainer2.SubItems.Add(obj3);

            DevComponents.DotNetBar.LabelItem labelItem9 = new DevComponents.DotNetBar.LabelItem();
            labelItem9.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetRangeCaption();
            // Caption labels in this column are 120 wide, a different column width from the 110
            // used for the row labels in the first column.
            labelItem9.Width = 120;
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem9, 28, 143, 244);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem9, StringAlignment.Far, 976, 'ϝ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem9, StringAlignment.Center, 274, 'Ĝ');

            DevComponents.DotNetBar.LabelItem labelItem11 = new DevComponents.DotNetBar.LabelItem();
            labelItem11.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetDateCaption();
            labelItem11.Width = 120;
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem11, 28, 721, 682);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem11, StringAlignment.Far, 421, 'ƨ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem11, StringAlignment.Center, 878, '͠');

            // Empty label of the same 120 width as the captions above it, so the three buttons in
            // the third row start where the days label and date picker start.
            DevComponents.DotNetBar.LabelItem labelItem13 = new DevComponents.DotNetBar.LabelItem();
            labelItem13.Text = string.Empty;
            labelItem13.Width = 120;
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem13, 28, 882, 777);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem13, StringAlignment.Far, 226, 'ï');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem13, StringAlignment.Center, 755, '˽');

            // Days label, exposed later as AlertsTab.DaysLabel. Its width of 150 matches the date
            // input's width, so the two line up in one column.
            DevComponents.DotNetBar.LabelItem labelItem15 = new DevComponents.DotNetBar.LabelItem();
            labelItem15.Text = ResourceLookup.DecodeString('Ý', 144712159, null, 6);
            labelItem15.Width = 150;
            brameDor.frmAccountsDetails.ApplyLabelSize<DevComponents.DotNetBar.LabelItem>(labelItem15, 28, 838, 829);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem15, StringAlignment.Center, 241, 'ü');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyLabelAlignment<DevComponents.DotNetBar.LabelItem>(labelItem15, StringAlignment.Center, 268, 'Ă');

            DevComponents.DotNetBar.ControlContainerItem controlContainerItem4 = new DevComponents.DotNetBar.ControlContainerItem();
            // Analysis date picker, 150 wide and styled by the style manager like the tab. It is
            // stored into dateHandler.DateInput and then always read back from there, so the
            // container, AlertsTab and the event subscriptions all refer to the same instance the
            // handler holds.
            DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            dateTimeInput.Width = 150;
            SoundSettingsControl.ApplyControlSize<Control>(dateTimeInput, 28, 500, 510);
            brameDor.Resources.UserControls.DataManager.ApplyDateFormat<DevComponents.Editors.DateTimeAdv.DateTimeInput>(dateTimeInput, (DevComponents.Editors.eDateTimePickerFormat)0, 249, 'Â');
            // The date format text comes from a runtime string rather than a literal.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ApplyDateFormatText<DevComponents.Editors.DateTimeAdv.DateTimeInput, string>(dateTimeInput, ResourceLookup.DecodeString('Ð', 144713685, null, 2), '½', 'Â');
            dateTimeInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dateHandler.DateInput = dateTimeInput;
            controlContainerItem4.Control = dateHandler.DateInput;

            // Update, refresh and what-if buttons, all created with the same Size(47, 24) argument
            // and placed together in the third row.
            DevComponents.DotNetBar.ButtonItem buttonItem = new DevComponents.DotNetBar.ButtonItem();
            buttonItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetUpdateText();
            brameDor.Resources.Forms.frmMainImages.ApplyButtonSize<DevComponents.DotNetBar.ButtonItem>(buttonItem, new Size(47, 24), 248, 230);
            DevComponents.DotNetBar.ButtonItem buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            buttonItem2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetRefreshText();
            brameDor.Resources.Forms.frmMainImages.ApplyButtonSize<DevComponents.DotNetBar.ButtonItem>(buttonItem2, new Size(47, 24), 965, 987);
            DevComponents.DotNetBar.ButtonItem buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            buttonItem3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetWhatIfText();
            brameDor.Resources.Forms.frmMainImages.ApplyButtonSize<DevComponents.DotNetBar.ButtonItem>(buttonItem3, new Size(47, 24), 958, 928);

            // Row contents: range caption then days label; date caption then date picker; spacer
            // then the three buttons in update, refresh, what-if order.
            obj.SubItems.Add(labelItem9);
            obj2.SubItems.Add(labelItem11);
            obj3.SubItems.Add(labelItem13);
            obj.SubItems.Add(labelItem15);
            obj2.SubItems.Add(controlContainerItem4);
            obj3.SubItems.Add(buttonItem);
            obj3.SubItems.Add(buttonItem2);
            obj3.SubItems.Add(buttonItem3);

            // The days label and date input are exposed on AlertsTab for use outside this method.
            AlertsTab.DaysLabel = labelItem15;
            AlertsTab.AnalysisDateInput = dateHandler.DateInput;
            // Unlike the numeric inputs, this control's KeyUp goes to dateHandler.OnEnterKeyDown
            // instead of StartRefreshTimer, while KeyDown still calls StopRefreshTimer. Through
            // this wiring alone, typing in the date field therefore never calls StartRefreshTimer.
            dateHandler.DateInput.KeyUp += dateHandler.OnEnterKeyDown;
            dateHandler.DateInput.KeyDown += StopRefreshTimer;
            // OnDateClick is subscribed through a generic helper taking the control and an
            // EventHandler, rather than through a direct += as for the other events.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.AttachControlHandler<Control, EventHandler>(dateHandler.DateInput, new EventHandler(dateHandler.OnDateClick), 523, 'ɖ');
            // Each of the three row buttons has its own click handler.
            buttonItem.Click += OnStrategyUpdate;
            buttonItem2.Click += OnStrategyRefresh;
            buttonItem3.Click += OnWhatIfUpdate;

            // A third item added straight to the input bar rather than inside either vertical
            // column, so the portfolio button stands beside the two stacked grids with its image
            // above the text.
            DevComponents.DotNetBar.ItemContainer obj4 = new DevComponents.DotNetBar.ItemContainer();
            obj4.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            buttonItem4.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetPortfolioText();
            buttonItem4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            obj4.SubItems.Add(buttonItem4);
            ribbonBar.Items.Add(obj4);
            // Image.FromFile throws if the file is missing or not a valid image, aborting the
            // build before the tab is registered. The true argument asks GDI+ to apply embedded
            // color management, and GDI+ keeps the file locked while the Image is alive.
            buttonItem4.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826341463, 6L), FeedConnection.DecodeString(307720043, null, 3)), true);
            buttonItem4.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 8L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(1, 1, 182110413, null)), true);
            buttonItem4.Click += OnPortfolioUpdate;
            // The input bar joins the panel only after all of its items, images and handlers are
            // in place.
            ribbonTabItem.Panel.Controls.Add(ribbonBar);

            // Mode bar with four top-image buttons in one container. Each button is stored on
            // AlertsTab and has its own click handler.
            DevComponents.DotNetBar.RibbonBar modeBar = new DevComponents.DotNetBar.RibbonBar();
            modeBar.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(28, 3, 182111301, null);
            modeBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetModeBarText();
            modeBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer modeContainer = new DevComponents.DotNetBar.ItemContainer();
            modeContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetLongModeText();
            ribbonImageButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton3 = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetResetText();
            ribbonImageButton3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton5 = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton5.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetNeutralModeText();
            ribbonImageButton5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton7 = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton7.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetCustomModeText();
            ribbonImageButton7.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            modeContainer.SubItems.Add(ribbonImageButton);
            modeContainer.SubItems.Add(ribbonImageButton3);
            modeContainer.SubItems.Add(ribbonImageButton5);
            modeContainer.SubItems.Add(ribbonImageButton7);
            modeBar.Items.Add(modeContainer);
            // The buttons are registered on AlertsTab before their images load, so a failed image
            // load below leaves AlertsTab holding buttons that were never added to the panel.
            AlertsTab.LongModeButton = ribbonImageButton;
            AlertsTab.ResetButton = ribbonImageButton3;
            AlertsTab.NeutralModeButton = ribbonImageButton5;
            AlertsTab.CustomModeButton = ribbonImageButton7;
            // Each button gets a normal and a hover image from separate files, both resolved
            // against the base directory.
            ribbonImageButton.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(1, null, 826341458, 11L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(21, 4, 182110705, null)), true);
            ribbonImageButton.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, null, 826341461, 2L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45598704, null, 8)), true);
            ribbonImageButton3.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, null, 826341460, 10L), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(0, 1596270123, 3)), true);
            ribbonImageButton3.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(1, null, 826341458, 12L), OrderConfirmationPanel.DecodeString(1955390354, 2, 6L, 13)), true);
            ribbonImageButton5.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(8, null, 826341467, 14L), FeedConnection.DecodeString(307718529, null, 4)), true);
            ribbonImageButton5.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(8, null, 826341467, 12L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(23, 4, 182110610, null)), true);
            ribbonImageButton7.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, null, 826341460, 15L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45598663, null, 1)), true);
            ribbonImageButton7.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 9L), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(5, 1596270131, 13)), true);
            // Each of the four mode buttons routes to a different click handler.
            ribbonImageButton.Click += OnSendToAnalyzerClick;
            ribbonImageButton3.Click += OnSendToAnalyzerSecondClick;
            ribbonImageButton5.Click += OnSendToAnalyzerThirdClick;
            ribbonImageButton7.Click += OnSendToAnalyzerFourthClick;
            // Bars are added to the panel in build order: the input bar, then this mode bar, then
            // the analysis and snapshots bars.
            ribbonTabItem.Panel.Controls.Add(modeBar);

            // Analysis bar with three top-image buttons. None of them is stored on AlertsTab, so
            // after this method they are reachable only through the bar and their click handlers.
            DevComponents.DotNetBar.RibbonBar obj7 = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(19, 3, 182111301, null),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetAnalysisBarText(),
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ItemContainer itemContainer12 = new DevComponents.DotNetBar.ItemContainer();
            itemContainer12.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton9 = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton9.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetVolatilityText();
            ribbonImageButton9.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton11 = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton11.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSkewText();
            ribbonImageButton11.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton13 = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton13.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetDefaultText();
            ribbonImageButton13.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            itemContainer12.SubItems.Add(ribbonImageButton9);
            itemContainer12.SubItems.Add(ribbonImageButton11);
            itemContainer12.SubItems.Add(ribbonImageButton13);
            obj7.Items.Add(itemContainer12);
            // The normal and hover images for these buttons load after the buttons are placed in
            // their container but before the bar joins the panel.
            ribbonImageButton9.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, null, 826341460, 10L), FeedConnection.DecodeString(307718814, null, 1)), true);
            ribbonImageButton9.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(8, null, 826341467, 5L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(19, 4, 182110882, null)), true);
            ribbonImageButton11.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826341463, 9L), ResourceLookup.DecodeString('\u0003', 144713040, null, 6)), true);
            ribbonImageButton11.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, null, 826341460, 2L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(6, 10, 2046529363, 2)), true);
            ribbonImageButton13.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(8, null, 826341467, 10L), OrderConfirmationPanel.DecodeString(1955390157, 5, 4L, 18)), true);
            ribbonImageButton13.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(4, null, 826341463, 1L), FeedConnection.DecodeString(307718305, null, 6)), true);
            // Each analysis button has its own handler.
            ribbonImageButton9.Click += OnVolatilityFinderSixthClick;
            ribbonImageButton11.Click += OnSkewActionThirdClick;
            ribbonImageButton13.Click += OnDefaultStrategyClick;
            ribbonTabItem.Panel.Controls.Add(obj7);

            // Snapshots bar holding a single button.
            DevComponents.DotNetBar.RibbonBar obj8 = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(23, 8, 182111310, null),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSnapshotsBarText(),
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ItemContainer itemContainer14 = new DevComponents.DotNetBar.ItemContainer();
            itemContainer14.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem ribbonImageButton15 = new DevComponents.DotNetBar.ButtonItem();
            ribbonImageButton15.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSnapshotsText();
            ribbonImageButton15.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            itemContainer14.SubItems.Add(ribbonImageButton15);
            obj8.Items.Add(itemContainer14);
            ribbonImageButton15.Image = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, null, 826341461, 9L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(11, 1, 182110808, null)), true);
            ribbonImageButton15.HoverImage = Image.FromFile(Path.Combine(text, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45598585, null, 5)), true);
            // The snapshots button opens through its own click handler.
            ribbonImageButton15.Click += OnShowWhatIfSnapshotsClick;
            ribbonTabItem.Panel.Controls.Add(obj8);

            // The shared builders run after this method's own bars are in the panel, so anything
            // they add comes after the snapshots bar in Controls.
            CreateRibbonBar(this, ribbonTabItem, text, true, true, null);
            // This overload fills AlertsTab.ActionButton through an out parameter and also returns
            // a second button through an out parameter.
            BuildRibbonBar(this, ribbonTabItem, text, false, false, true, out AlertsTab.ActionButton, false, out DevComponents.DotNetBar.ButtonItem tcharts);
            // ActionButton may come back null, so the crosshair handler is subscribed only when a
            // button was actually produced.
            if (AlertsTab.ActionButton != null)
            {
                AlertsTab.ActionButton.Click += ApplyCrosshairSetting;
            }

            // Adds the panel to the ribbon's controls before adding the tab to its items; up to
            // this point the tab and everything in it exist only in memory.
            ribbonControl.Ribbon.Controls.Add(ribbonTabItem.Panel);
            ribbonControl.Ribbon.Items.Add(ribbonTabItem);
        }
    }
}
