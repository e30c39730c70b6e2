/*
 * A modal dialog that shows four tabs of strategy and chart settings and returns the user's
 * choices through read-only properties. The constructor first builds the layout in
 * InitializeComponent. It then creates the chart settings, font, value and optimizer panels from
 * its arguments and stores them in the shared ControlHolder. Last, it removes the tabs whose
 * inputs were not supplied. When OK is pressed, OnOkClick asks each panel that is still shown to
 * commit its input and then sets DialogResult.OK, so the properties hold the final choices only
 * after an OK close.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Charting
{
    internal sealed partial class StrategySettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private beeUI.beeTableLayoutPanel layoutPanel;
        private SuperTabItem generalTabItem;
        private SuperTabControlPanel stopLossTabPanel;
        private SuperTabItem stopLossTabItem;
        private SuperTabControlPanel valueTabPanel;
        private SuperTabItem fontTabItem;
        private PanelEx backgroundPanel;
        /// <summary>
        /// Holds the panels, buttons and tab control that the constructor, InitializeComponent,
        /// OnOkClick and Dispose all use; it must exist before InitializeComponent runs, because
        /// that method assigns into it.
        /// </summary>
        private ColorSettingsPanel.ControlHolder controls;

        #region *** Public members ***

        // Returns the selected color
        public Color HeaderColor
        {
            get
            {
                // Falls back to Transparent when no chart settings panel is attached.
                if (controls.ByteTables == null)
                    return Color.Transparent;

                return controls.ByteTables.SelectedColor;
            }
        }

        // Returns the selected index
        public int ItemCount
        {
            get
            {
                if (controls.ByteTables == null)
                    return 0;
                return controls.ByteTables.SelectedIndex;
            }
        }

        // Returns the entered value
        public int ColumnCount
        {
            get
            {
                // The fallback here is 1, not 0 as in ItemCount.
                if (controls.ByteTables == null)
                    return 1;
                return controls.ByteTables.InputValue;
            }
        }

        // Returns the selected font
        public Font SelectedFont
        {
            get
            {
                if (controls.fontSelector == null)
                    return Font;
                return controls.fontSelector.SelectedFont;
            }
        }

        // Returns whether the option is checked
        public bool IsEnabled
        {
            get
            {
                if (controls.ByteTables == null)
                    return false;
                return controls.ByteTables.IsChecked;
            }
        }

        // Returns the user selection
        public double Value
        {
            get
            {
                if (controls.Buffers == null)
                    return 0;
                return controls.Buffers.CurrentValue;
            }
        }

        // Returns the user selection
        public List<double> Values
        {
            get
            {
                // Without the optimizer panel, callers get an empty list rather than null.
                if (controls.Settings == null)
                    return new List<double>();
                return controls.Settings.SettingValues;
            }
        }

        #endregion

        /// <summary>
        /// The same arguments are passed to all three settings panels. f also seeds the font
        /// selector, cs decides whether the value tab stays, and sltp must have exactly five
        /// entries for the stop-loss tab to stay.
        /// </summary>
        public StrategySettingsForm(Color c, int lw, int ts, bool showfoOptWithLotSizeCondition, Font f = null,
            double? cs = null, bool useStopLossAndTakeProfit = false, List<double> sltp = null,
            bool showOptimizeDisplayTargetParamMode = false, bool showRestricitonAndWeightForOptimization = false)
        {
            // This must come before InitializeComponent, which stores the buttons, tab panels and
            // tab control in this holder.
            controls = new ColorSettingsPanel.ControlHolder();
            InitializeComponent();
            // The icon path is resolved against the application's base directory. It is loaded
            // only if the file exists; otherwise the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                NumberHelper.GetString('Q', 2, typeof(SettingsForm.DelegateCache), 1390857192),
                beeChart.ctlStrategySettingsBrokerCosts.GetString(14, 376258882, 6, 'à'));

            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            ChartSettingsPanel chartSettingsPanel = new ChartSettingsPanel(c, lw, ts, showfoOptWithLotSizeCondition, f, cs,
              useStopLossAndTakeProfit, sltp, showOptimizeDisplayTargetParamMode, showRestricitonAndWeightForOptimization);
            chartSettingsPanel.Dock = DockStyle.Fill;
            controls.ByteTables = chartSettingsPanel;

            beeUI.ctlFontSelection fontSelection = new beeUI.ctlFontSelection(f);
            fontSelection.Dock = DockStyle.Fill;
            controls.fontSelector = fontSelection;

            SelectChartControl selectChartControl = new SelectChartControl(c, lw, ts, showfoOptWithLotSizeCondition, f, cs,
                useStopLossAndTakeProfit, sltp, showOptimizeDisplayTargetParamMode, showRestricitonAndWeightForOptimization);
            selectChartControl.Dock = DockStyle.Fill;
            controls.Buffers = selectChartControl;

            OptimizerSettingsPanel optimizerPanel = new OptimizerSettingsPanel(c, lw, ts, showfoOptWithLotSizeCondition, f, cs,
                useStopLossAndTakeProfit, sltp, showOptimizeDisplayTargetParamMode, showRestricitonAndWeightForOptimization);
            optimizerPanel.Dock = DockStyle.Fill;
            controls.Settings = optimizerPanel;

            // Each panel goes into the tab panel attached to its tab: chart settings into the
            // general tab, the font selector into the font tab, the value control into the tab
            // held in controls.tabItem, and the optimizer panel into the stop-loss tab.
            controls.tabPanel.Controls.Add(controls.ByteTables);
            controls.secondTabPanel.Controls.Add(controls.fontSelector);
            valueTabPanel.Controls.Add(controls.Buffers);
            stopLossTabPanel.Controls.Add(controls.Settings);

            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            controls.tabControl.TabStripColor.Background.Colors = new Color[] { metroParameters.CanvasColor };
            // Picks a contrasting control-box color from the canvas luminance; for example, a
            // luminance of 200 gives black and 100 gives white.
            controls.tabControl.TabStripColor.ControlBoxDefault.Image =
                calneVo.Extensions.Luminance(metroParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            // SelectedFont falls back to the form's Font, so in practice this mostly hinges on the
            // flag.
            if (!showfoOptWithLotSizeCondition || SelectedFont == null)
            {
                controls.tabControl.Tabs.Remove(fontTabItem);
            }

            if (!cs.HasValue)
            {
                controls.tabControl.Tabs.Remove(controls.tabItem);
            }

            // For example, an sltp list with four values removes the tab even when
            // useStopLossAndTakeProfit is true.
            if (!useStopLossAndTakeProfit || sltp == null || sltp.Count != 5)
            {
                controls.tabControl.Tabs.Remove(stopLossTabItem);
            }

            // Selects the first tab left after the removals.
            controls.tabControl.SelectedTabIndex = 0;
        }

        /// <summary>
        /// The chart settings panel always commits. The value and optimizer panels commit only
        /// while their tabs are still present, which mirrors the tab removals in the constructor.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            controls.ByteTables.LoadSettings();

            if (controls.tabControl.Tabs.Contains(controls.tabItem))
            {
                controls.Buffers.RefreshValue();
            }

            if (controls.tabControl.Tabs.Contains(stopLossTabItem))
            {
                controls.Settings.CollectValues();
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disposes the holder's container only on an explicit dispose, and before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && controls.container != null)
            {
                controls.container.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the two buttons, the table layout and the tab control with its four tab and
        /// panel pairs. Text and layout come from the form's resources. Layout is suspended at the
        /// start and resumed once at the end. Cancel becomes the form's CancelButton, and OK is
        /// wired to OnOkClick.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategySettingsForm));
            controls.OkButton = new ButtonX();
            controls.CancelButton = new ButtonX();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            controls.tabControl = new SuperTabControl();
            controls.tabPanel = new SuperTabControlPanel();
            generalTabItem = new SuperTabItem();
            stopLossTabPanel = new SuperTabControlPanel();
            stopLossTabItem = new SuperTabItem();
            valueTabPanel = new SuperTabControlPanel();
            controls.tabItem = new SuperTabItem();
            controls.secondTabPanel = new SuperTabControlPanel();
            fontTabItem = new SuperTabItem();
            backgroundPanel = new PanelEx();
            layoutPanel.SuspendLayout();
            ((ISupportInitialize)controls.tabControl).BeginInit();
            controls.tabControl.SuspendLayout();
            backgroundPanel.SuspendLayout();
            SuspendLayout();

            // OK button
            controls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(controls.OkButton, KeyResolver.GetString('\u0015', 2032217602, 6));
            controls.OkButton.Name = KeyResolver.GetString('\u0094', 2032217600, 4);
            controls.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.OkButton.Click += new EventHandler(OnOkClick);

            // Cancel button
            controls.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            controls.CancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(controls.CancelButton, beeChart.ctlStrategySettingsBrokerCosts.GetString(11, 376258823, 3, 'ù'));
            controls.CancelButton.Name = beeChart.ctlStrategySettingsBrokerCosts.GetString(7, 376258818, 6, '×');
            controls.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;

            // Layout panel
            layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(layoutPanel, ParameterInputDialog.ResolveText(1857343699, typeof(SettingsForm.ResourceHolder), 0));
            layoutPanel.Controls.Add(controls.tabControl, 0, 0);
            layoutPanel.Controls.Add(controls.CancelButton, 3, 2);
            layoutPanel.Controls.Add(controls.OkButton, 1, 2);
            layoutPanel.Name = ParameterInputDialog.ResolveText(1857343697, typeof(TabbedBookView), 2);

            // Tab control
            controls.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            layoutPanel.SetColumnSpan(controls.tabControl, 5);
            controls.tabControl.ControlBox.CloseBox.Name = NumberHelper.GetString('Û', 3, typeof(AlertSidebar.Sentinel), 1390856833);
            controls.tabControl.ControlBox.MenuBox.Name = NumberHelper.GetString('\u009A', 1, typeof(beeChart.ctlChart2.ToolState), 1390856835);
            controls.tabControl.ControlBox.Name = NumberHelper.GetString('Ò', 7, typeof(beeChart.Resources.chartSignal), 1390856837);
            controls.tabControl.ControlBox.SubItems.AddRange(new BaseItem[]
            {
                controls.tabControl.ControlBox.MenuBox,
                controls.tabControl.ControlBox.CloseBox
            });
            controls.tabControl.Controls.Add(controls.tabPanel);
            controls.tabControl.Controls.Add(stopLossTabPanel);
            controls.tabControl.Controls.Add(valueTabPanel);
            controls.tabControl.Controls.Add(controls.secondTabPanel);
            resources.ApplyResources(controls.tabControl, ParameterInputDialog.ResolveText(1857343719, typeof(NumberHelper.ScriptKey), 1));
            controls.tabControl.Name = ParameterInputDialog.ResolveText(1857343713, typeof(beeChart.Resources.frmSelectChartGroup), 7);
            controls.tabControl.ReorderTabsEnabled = true;
            controls.tabControl.SelectedTabIndex = 0;
            controls.tabControl.TabLayoutType = eSuperTabLayoutType.MultiLine;
            controls.tabControl.Tabs.AddRange(new BaseItem[] { generalTabItem, fontTabItem, controls.tabItem, stopLossTabItem });
            controls.tabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;

            // General tab
            resources.ApplyResources(controls.tabPanel, beeChart.ctlStrategySettingsBrokerCosts.GetString(11, 376258816, 0, 'b'));
            controls.tabPanel.Name = beeChart.ctlStrategySettingsBrokerCosts.GetString(9, 376258822, 6, '3');
            controls.tabPanel.TabItem = generalTabItem;
            generalTabItem.AttachedControl = controls.tabPanel;
            generalTabItem.GlobalItem = false;
            generalTabItem.Name = beeChart.ctlStrategySettingsBrokerCosts.GetString(8, 376258575, 2, '\u009E');
            generalTabItem.PredefinedColor = (eTabItemColor)16;
            resources.ApplyResources(generalTabItem, ParameterInputDialog.ResolveText(1857343568, typeof(beeChart.frmSelectChartGroup), 4));

            // Stop loss / take profit tab
            resources.ApplyResources(stopLossTabPanel, ParameterEditForm.DecodeString(2, 1473979956, null));
            stopLossTabPanel.Name = ParameterEditForm.DecodeString(1, 1473979959, null);
            stopLossTabPanel.TabItem = stopLossTabItem;
            stopLossTabItem.AttachedControl = stopLossTabPanel;
            stopLossTabItem.GlobalItem = false;
            stopLossTabItem.Name = beeChart.ctlStrategySettingsBrokerCosts.GetString(12, 376258577, 6, 'ç');
            stopLossTabItem.PredefinedColor = (eTabItemColor)19;
            resources.ApplyResources(stopLossTabItem, ColorSettingsPanel.ResolveString(null, typeof(SettingsForm.DelegateCache), 1102898407, 5));

            // Value tab
            resources.ApplyResources(valueTabPanel, KeyResolver.GetString('>', 2032217915, 0));
            valueTabPanel.Name = KeyResolver.GetString('Ö', 2032217916, 7);
            valueTabPanel.TabItem = controls.tabItem;
            controls.tabItem.AttachedControl = valueTabPanel;
            controls.tabItem.GlobalItem = false;
            controls.tabItem.Name = LogHelper.GetString(376840113, 'e', 4);
            controls.tabItem.PredefinedColor = (eTabItemColor)18;
            resources.ApplyResources(controls.tabItem, KeyResolver.GetString('\u001B', 2032217836, 4));

            // Font tab
            resources.ApplyResources(controls.secondTabPanel, KeyResolver.GetString('\u0013', 2032217842, 7));
            controls.secondTabPanel.Name = KeyResolver.GetString('N', 2032217853, 8);
            controls.secondTabPanel.TabItem = fontTabItem;
            fontTabItem.AttachedControl = controls.secondTabPanel;
            fontTabItem.GlobalItem = false;
            fontTabItem.Name = ColorSettingsPanel.ResolveString(null, typeof(beeChart.ctlChart2.DrawingState), 1102898511, 2);
            fontTabItem.PredefinedColor = (eTabItemColor)17;
            resources.ApplyResources(fontTabItem, ParameterEditForm.DecodeString(5, 1473980006, null));

            // Background panel
            backgroundPanel.CanvasColor = SystemColors.Control;
            backgroundPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            backgroundPanel.Controls.Add(layoutPanel);
            backgroundPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(backgroundPanel, beeChart.ctlStrategySettingsBrokerCosts.GetString(14, 376259034, 7, '\u0013'));
            backgroundPanel.Name = beeChart.ctlStrategySettingsBrokerCosts.GetString(2, 376259037, 0, '{');
            backgroundPanel.Style.Alignment = StringAlignment.Center;
            backgroundPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            backgroundPanel.Style.Border = eBorderType.SingleLine;
            backgroundPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            backgroundPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            backgroundPanel.Style.GradientAngle = 90;

            // Form
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = controls.CancelButton;
            resources.ApplyResources(this, ParameterInputDialog.ResolveText(1857343623, typeof(ChartTheme), 6));
            Controls.Add(backgroundPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ParameterEditForm.DecodeString(8, 1473980171, null);
            layoutPanel.ResumeLayout(false);
            ((ISupportInitialize)controls.tabControl).EndInit();
            controls.tabControl.ResumeLayout(false);
            backgroundPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Groups references to labels, buttons, check boxes, a picture box and a footer panel; it
        /// has only an empty constructor and no behavior of its own.
        /// </summary>
        internal sealed class ViewControls
        {
            internal calneVo.ChartGroup chartGroup;
            internal IContainer components;
            internal beeUI.beeTableLayoutPanel tableLayout;
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label valueLabel;
            internal System.Windows.Forms.Label captionLabel;
            internal ButtonX okButton;
            internal ButtonX cancelButton;
            internal PictureBox logoPicture;
            internal PanelEx footerPanel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX showGridCheck;
            internal DevComponents.DotNetBar.Controls.CheckBoxX showFooterCheck;

            internal ViewControls()
            {
            }
        }

        /// <summary>
        /// Returns the chart's RecordCount; key1 and key2 are never read.
        /// </summary>
        internal static int ReadRecordCount<T0>(T0 chart, int key1 = 0, char key2 = '\0') where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.RecordCount;
        }
    }
}
