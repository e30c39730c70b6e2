/*
 * Builds one ribbon bar on the given tab: a large toggle button on the left, and on the right
 * three rows that each pair a label with an input (two date inputs and one numeric input). The new
 * controls are stored on an AnalysisPanel, which the caller receives through the out parameter. A
 * ChartBindingModel gets that panel as its host and listens to the button's CheckedChanged event.
 * The bar is added to the tab's panel only after all items and handlers are in place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private static void BuildRibbonPage(MainRibbonForm form, RibbonTabItem tab, string imageFolder, string title, out AnalysisPanel panel)
        {
            panel = null;
            // If either argument is null, the method returns with panel still null and builds
            // nothing, so callers must check the out value before using it.
            if (form == null || tab == null)
            {
                return;
            }

            panel = new AnalysisPanel();
            RibbonBar ribbonBar = new RibbonBar();
            ribbonBar.LicenseKey = RibbonNew.DecodeString(0, null, 0, 1391152089);
            ribbonBar.Text = title;
            ribbonBar.ItemSpacing = 4;

            ChartBindingModel bindingModel = new ChartBindingModel();
            ItemContainer buttonContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            ButtonItem selectionButton = new ButtonItem
            {
                Text = RibbonIcebergStrategyGridAnalysis.LookupTextThree(),
                ImagePosition = eImagePosition.Top
            };
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(selectionButton, true, 711, 'ʊ');
            RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(selectionButton, false, 608, 'Ȭ');
            panel.SelectionButton = selectionButton;

            // This vertical container sits beside the button and stacks the three rows below it
            // from top to bottom.
            ItemContainer rowsContainer = new ItemContainer
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical
            };

            // Both images are loaded from the same subfolder under imageFolder and differ only in
            // file name; the second one is shown while the pointer hovers over the button.
            selectionButton.Image = BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(imageFolder, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041423, 'E', typeof(ExpertDateRangeApplier), 7)), true, 'ϡ', 902);
            selectionButton.HoverImage = BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(imageFolder, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ctlWelcome.DecodeString(604962377, null, '¼', 8)), true, '$', 67);

            // The order of adding sets the layout: the button goes first, on the left, and the
            // stacked rows come after it, on the right.
            buttonContainer.SubItems.Add(selectionButton);
            buttonContainer.SubItems.Add(rowsContainer);
            ribbonBar.Items.Add(buttonContainer);

            ItemContainer firstRow = new ItemContainer
            {
                ItemSpacing = 4
            };
            ItemContainer secondRow = new ItemContainer
            {
                ItemSpacing = 4
            };
            ItemContainer thirdRow = new ItemContainer
            {
                ItemSpacing = 4
            };
            rowsContainer.SubItems.Add(firstRow);
            rowsContainer.SubItems.Add(secondRow);
            rowsContainer.SubItems.Add(thirdRow);

            // All three labels have a fixed width of 80 and are aligned to the far side, so their
            // text ends at the same point and the inputs in the three rows start in one column.
            LabelItem minimumLabel = new LabelItem
            {
                Text = RibbonIcebergStrategyGridAnalysis.LookupTextSeventeen(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            panel.MinimumLabel = minimumLabel;

            LabelItem maxLabel = new LabelItem
            {
                Text = RibbonIcebergStrategyGridAnalysis.LookupTextSixteen(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            panel.MaxLabel = maxLabel;

            LabelItem minLabel = new LabelItem
            {
                Text = RibbonIcebergStrategyGridAnalysis.LookupTextEighteen(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            panel.MinLabel = minLabel;

            ControlContainerItem firstInputItem = new ControlContainerItem();
            ControlContainerItem secondInputItem = new ControlContainerItem();
            ControlContainerItem thirdInputItem = new ControlContainerItem();

            DateTimeInput minimumDate = new DateTimeInput
            {
                Width = 100,
                Format = DevComponents.Editors.eDateTimePickerFormat.Short,
                CustomFormat = DataFeedGridForm.DecryptString(6, 470646733, 1, 'n')
            };
            ((VisualControlBase)minimumDate).InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            // The date inputs show a time selector in their drop-down as well as the calendar.
            minimumDate.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.TimeSelectorVisible;
            panel.MinimumDate = minimumDate;

            DateTimeInput endDateInput = new DateTimeInput
            {
                Width = 100,
                Format = DevComponents.Editors.eDateTimePickerFormat.Short,
                CustomFormat = DataFeedGridForm.DecryptString(7, 470646724, 8, '\u009D')
            };
            ((VisualControlBase)endDateInput).InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            endDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.TimeSelectorVisible;
            panel.EndDateInput = endDateInput;

            beeDoubleInput stepInput = new beeDoubleInput
            {
                Width = 100
            };
            ((NumericInputBase)stepInput).ValueChangedTrigger = eTriggerType.Immediate;
            ((DoubleInput)stepInput).MinValue = 0.0;
            // Automatic display formatting is turned off so that the DisplayFormat assigned on the
            // next line is not replaced.
            stepInput.AutoSetDisplayFormat = false;
            ((NumericInputBase)stepInput).DisplayFormat = SplashForm.DecodeString(13L, '\u0007', 6, 727892757);
            ((DoubleInput)stepInput).Increment = 1.0;
            panel.StepInput = stepInput;

            firstInputItem.Control = minimumDate;
            secondInputItem.Control = endDateInput;
            thirdInputItem.Control = stepInput;

            // Row pairing: the first row holds minimumLabel and minimumDate, the second holds
            // maxLabel and endDateInput, and the third holds minLabel and stepInput.
            firstRow.SubItems.Add(minimumLabel);
            firstRow.SubItems.Add(firstInputItem);
            secondRow.SubItems.Add(maxLabel);
            secondRow.SubItems.Add(secondInputItem);
            thirdRow.SubItems.Add(minLabel);
            thirdRow.SubItems.Add(thirdInputItem);

            // Host must be set first, because the next two lines reach the button through
            // bindingModel.Host. The event subscription is also the only thing that keeps
            // bindingModel referenced once this method returns.
            bindingModel.Host = panel;
            bindingModel.Host.SelectionButton.CheckedChanged += new EventHandler(bindingModel.OnSecondButtonClick);
            // The handler runs only when Checked changes, so the inputs' starting enabled state is
            // set here by hand. For example, a button that is already checked starts with the
            // inputs enabled.
            bindingModel.Host.SetInputsEnabled(bindingModel.Host.SelectionButton.Checked);

            tab.Panel.Controls.Add(ribbonBar);
        }
    }
}
