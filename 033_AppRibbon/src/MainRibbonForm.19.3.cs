/*
 * Builds one ribbon tab at form start-up and registers it with the ribbon control.
 * InitializeRibbon7 creates the tab and its panel, then hands both to helpers that each add a bar
 * and return, through an out parameter, an object that the ToolbarItems fields keep.
 * AddRibbonPanel builds one such bar: a check button sits beside three labelled numeric inputs,
 * and the button's checked state drives those inputs through a relay object. The tab's panel must
 * exist before any helper runs, because each helper adds its bar to tab.Panel.Controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeRibbon7()
        {
            // The value read from AppDomain data is cast with "as", so a missing or non-string
            // entry gives null, and the later Path.Combine calls throw ArgumentNullException on a
            // null path.
            var basePath = AppDomain.CurrentDomain.GetData(RibbonWindow.ႰႷ(823, '̺')) as string;
            var tab = new RibbonTabItem();
            tab.Text = RibbonIcebergStrategyGridAnalysis.ႷႣႠ();
            tab.Style = eDotNetBarStyle.OfficeMobile2014;
            // The tab is stored in ToolbarItems.OptionsTab before it is filled, so the field
            // refers to the same tab that the ribbon shows.
            ToolbarItems.OptionsTab = tab;
            var panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            // The panel must be set here, before the helper calls below, because they add their
            // bars to tab.Panel.Controls, which would fail if Panel were null.
            tab.Panel = panel;
            BuildRibbonTab(this, tab, basePath, false, false, false);
            // Each out argument writes its new object straight into the ToolbarItems field. If
            // form or tab is null, AddRibbonPanel leaves that field null.
            AddRibbonPanel(this, tab, basePath, RibbonIcebergStrategyGridAnalysis.ႷႣႭ(), out ToolbarItems.PriceRange);
            BuildRibbonItems(this, tab, basePath, RibbonIcebergStrategyGridAnalysis.ႷႣႰ(), out ToolbarItems.DeltaRange);
            AddRibbonPanel(this, tab, basePath, RibbonIcebergStrategyGridAnalysis.ႷႣႨ(), out ToolbarItems.GammaRange);
            AddRibbonPanel(this, tab, basePath, RibbonIcebergStrategyGridAnalysis.ႷႭ(), out ToolbarItems.RiskFreeRateGroup);
            AddRibbonPanel(this, tab, basePath, RibbonIcebergStrategyGridAnalysis.ႰႣ(), out ToolbarItems.ForeignRiskFreeRateGroup);

            var bar = new RibbonBar();
            bar.Name = ResourceLookup.Ⴐ(3, typeof(ButtonGroupState2), 6, 1178898570);
            bar.Text = RibbonIcebergStrategyGridAnalysis.ႷႰ();
            bar.ItemSpacing = 4;
            var container = new ItemContainer();
            container.ItemSpacing = 4;
            var settingsButton = new ButtonItem();
            settingsButton.Text = RibbonIcebergStrategyGridAnalysis.ႷႰ();
            settingsButton.ImagePosition = eImagePosition.Top;
            container.SubItems.Add(settingsButton);
            bar.Items.Add(container);
            // Image.FromFile with true uses embedded colour management and throws
            // FileNotFoundException if the combined path does not exist.
            settingsButton.Image = Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u0018', 869900180, 4), PowerSavingsPanel.DecodeString(25442736, 3, 2, 7)), true);
            settingsButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('¸', 869900176, 0), frmMainImages.Ⴍ(7, 14, 323202541, 9)), true);
            settingsButton.Click += OpenSpreadSettings;
            tab.Panel.Controls.Add(bar);
            // The panel is added as a child control so it can be shown, and the tab is added as an
            // item so it appears in the ribbon.
            ribbonControl.ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.ribbonControl.Items.Add(tab);
        }

        /// <summary>
        /// On a null form or tab the method returns with enabler set to null and builds nothing.
        /// Otherwise form is only null-checked, and tab.Panel is assumed to be set already.
        /// </summary>
        private static void AddRibbonPanel(MainRibbonForm form, RibbonTabItem tab, string basePath, string title, out ControlEnabler enabler)
        {
            enabler = null;
            if (form == null || tab == null)
            {
                return;
            }

            enabler = new ControlEnabler();
            var bar = new RibbonBar();
            bar.Name = ResourceLookup.Ⴐ(11, typeof(ReportGroup), 7, 1178898571);
            bar.Text = title;
            bar.ItemSpacing = 4;

            var relay = new ButtonClickRelay();
            var mainContainer = new ItemContainer();
            mainContainer.ItemSpacing = 4;

            var enableButton = new ButtonItem();
            enableButton.Text = RibbonIcebergStrategyGridAnalysis.ႷႨ();
            enableButton.ImagePosition = eImagePosition.Top;
            // AutoCheckOnClick makes each click flip Checked, which raises the CheckedChanged
            // event wired below.
            enableButton.AutoCheckOnClick = true;
            enableButton.Checked = false;
            enabler.EnableButton = enableButton;

            var inputsContainer = new ItemContainer();
            inputsContainer.ItemSpacing = 4;
            // The vertical orientation stacks the three rows. Each row lays a label and its input
            // side by side, for 80 + 4 + 100 = 184 pixels of width.
            inputsContainer.LayoutOrientation = eOrientation.Vertical;

            enabler.EnableButton.Image = Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('\u009C', 869900184, 8), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965261, 2, '\u0016')), true);
            enabler.EnableButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmMain.Ⴍ('(', 869900180, 4), frmMainImages.Ⴍ(3, 2, 323202773, 5)), true);

            mainContainer.SubItems.Add(enabler.EnableButton);
            mainContainer.SubItems.Add(inputsContainer);
            bar.Items.Add(mainContainer);

            var firstRow = new ItemContainer();
            firstRow.ItemSpacing = 4;
            var secondRow = new ItemContainer();
            secondRow.ItemSpacing = 4;
            var thirdRow = new ItemContainer();
            thirdRow.ItemSpacing = 4;
            inputsContainer.SubItems.Add(firstRow);
            inputsContainer.SubItems.Add(secondRow);
            inputsContainer.SubItems.Add(thirdRow);

            enabler.FirstLabel = new LabelItem
            {
                Text = RibbonIcebergStrategyGridAnalysis.ႷႣႥ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            enabler.MaximumLabel = new LabelItem
            {
                Text = RibbonIcebergStrategyGridAnalysis.ႷႣႷ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };
            enabler.StepLabel = new LabelItem
            {
                Text = RibbonIcebergStrategyGridAnalysis.ႷႣႤ(),
                Width = 80,
                Height = 28,
                TextAlignment = StringAlignment.Far,
                TextLineAlignment = StringAlignment.Center
            };

            var firstItem = new ControlContainerItem();
            var secondItem = new ControlContainerItem();
            var thirdItem = new ControlContainerItem();
            enabler.FirstDoubleInput = new beeUI.beeDoubleInput
            {
                Width = 100,
                ValueChangedTrigger = eTriggerType.LostFocus
            };
            enabler.MaximumInput = new beeUI.beeDoubleInput
            {
                Width = 100,
                ValueChangedTrigger = eTriggerType.LostFocus
            };
            var stepInput = new beeUI.beeDoubleInput();
            stepInput.Width = 100;
            stepInput.ValueChangedTrigger = eTriggerType.LostFocus;
            // A MinValue of 0.0 keeps the step from going negative.
            stepInput.MinValue = 0.0;
            enabler.StepInput = stepInput;

            firstItem.Control = enabler.FirstDoubleInput;
            secondItem.Control = enabler.MaximumInput;
            thirdItem.Control = enabler.StepInput;
            firstRow.SubItems.Add(enabler.FirstLabel);
            firstRow.SubItems.Add(firstItem);
            secondRow.SubItems.Add(enabler.MaximumLabel);
            secondRow.SubItems.Add(secondItem);
            thirdRow.SubItems.Add(enabler.StepLabel);
            thirdRow.SubItems.Add(thirdItem);

            // Menu must be assigned first because the handler is reached through relay.Menu. The
            // subscription's delegate then keeps the local relay object alive as long as the
            // button holds it.
            relay.Menu = enabler;
            relay.Menu.EnableButton.CheckedChanged += relay.OnMenuItemClick;
            // This syncs the inputs to the button's starting state, which is unchecked, before the
            // user clicks it.
            relay.Menu.SetEnabledState(relay.Menu.EnableButton.Checked);

            tab.Panel.Controls.Add(bar);
        }
    }
}
