/*
 * Builds a welcome dialog: a title label, a message label, a detail label and a close button sit
 * in a table layout panel inside one top-level panel, with text and layout read from the form's
 * resources in InitializeComponent. The constructor runs InitializeComponent first and then sets
 * the window icon only if a computed path names an existing file. The close button's Click handler
 * hands the form to WelcomePanel.CloseForm. The class also holds internal static helpers that
 * forward a single call to chart, strategy, editor or file APIs, three of which choose an action
 * by XORing two integers and subtracting an offset.
 */
namespace App.Ribbon
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;

    internal sealed class WelcomeForm : MetroForm
    {
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label titleLabel;
        private Label messageLabel;
        private Label detailLabel;
        /// <summary>
        /// Its Click event is wired to OnCloseClick inside InitializeComponent.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX closeButton;

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static WelcomeForm()
        {
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴍ();
        }

        public WelcomeForm()
        {
            // Must run first, because the icon assignment below needs the form's handle-backed
            // properties and the controls already built.
            InitializeComponent();
            // The result is cast to string below, so it must be a string or null; any other type
            // throws InvalidCastException.
            object iconPath = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(42, '\''), 495, 501), brameDor.Resources.Forms.frmMain.Ⴍ('\n', 869900177, 1), brameDor.Resources.Forms.frmMainImages.Ⴍ(3, 15, 323201179, 4), 799, '̀');
            // File.Exists returns false for null, empty or unreachable paths, so in those cases
            // the form keeps the icon set from resources.
            if (System.IO.File.Exists((string)iconPath))
            {
                this.Icon = new System.Drawing.Icon((string)iconPath);
            }
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            // The form passes itself, so the helper acts on this instance.
            WelcomePanel.CloseForm<Form>(this, 477, 474);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose call, not from the finalizer
            // path, and only when it was created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads property values from this form's resource file via ComponentResourceManager, sets
        /// detailLabel to span 3 table columns and adds mainPanel as the form's own child. It ends
        /// with ResumeLayout(false) on each container and one PerformLayout on the table, so the
        /// grid is arranged once, after all children are in place.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeForm));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.detailLabel = new System.Windows.Forms.Label();
            this.closeButton = new DevComponents.DotNetBar.ButtonX();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ<System.Windows.Forms.Control>(this.mainPanel, 38, 62);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ<System.Windows.Forms.Control>(this.layoutPanel, 633, 609);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴀ<System.Windows.Forms.Control>(this, '\u0383', 1018);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.mainPanel, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.ChainViewAction), 2043845899, 0), 'ϩ', 947);
            brameDor.Resources.Forms.Ribbon.RibbonBroker.Ⴈ<DevComponents.DotNetBar.PanelEx>(this.mainPanel, System.Drawing.Color.Empty, 70, 98);
            brameDor.DataManagerExt.Ⴄ<DevComponents.DotNetBar.PanelEx>(this.mainPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ɵ', 539);
            ResourceLookup.ႥႳ<System.Windows.Forms.Control>(this.mainPanel, 915, 954).Add(this.layoutPanel);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.Ⴍ<DevComponents.DotNetBar.PanelEx>(this.mainPanel, System.Drawing.Color.Empty, 869, 861);
            brameDor.Resources.Forms.Common.Ⴅ<System.Windows.Forms.Control, string>(this.mainPanel, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.ButtonClickRelay), 2043845897, 2), 141, 202);
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႤႤ<DevComponents.DotNetBar.ItemStyle>(SuperGridView.GetItemStyle<DevComponents.DotNetBar.PanelEx>(this.mainPanel, 522, 'Ƞ'), System.Drawing.StringAlignment.Center, 'Ȑ', 'ȅ');
            ScanStatusControl.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(brameDor.Resources.Forms.frmAbout.Ⴍ<DevComponents.DotNetBar.ItemStyle>(SuperGridView.GetItemStyle<DevComponents.DotNetBar.PanelEx>(this.mainPanel, 376, 'Œ'), 'Ǜ', 'Ƿ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 'ʈ', 701);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.Ⴐ<DevComponents.DotNetBar.ItemStyle>(SuperGridView.GetItemStyle<DevComponents.DotNetBar.PanelEx>(this.mainPanel, 953, 'Γ'), DevComponents.DotNetBar.eBorderType.SingleLine, 163, 159);
            ScanStatusControl.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(brameDor.Resources.Forms.frmAbout.Ⴍ<DevComponents.DotNetBar.ItemStyle>(SuperGridView.GetItemStyle<DevComponents.DotNetBar.PanelEx>(this.mainPanel, 446, 'Ɣ'), 'œ', 'ž'), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'Ͳ', 839);
            ScanStatusControl.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(brameDor.frmAbout.ႠႷ<DevComponents.DotNetBar.ItemStyle>(SuperGridView.GetItemStyle<DevComponents.DotNetBar.PanelEx>(this.mainPanel, 81, '{'), 517, 'ȥ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, '\u0080', 181);
            brameDor.Resources.Forms.Ribbon.RibbonChart_it.Ⴗ<DevComponents.DotNetBar.ItemStyle>(SuperGridView.GetItemStyle<DevComponents.DotNetBar.PanelEx>(this.mainPanel, 751, '˅'), 90, '\u0088', 'Û');
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.layoutPanel, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014560, null, 3, 15), 'Ǧ', 444);
            brameDor.frmConnectDataFeed.ႥႠ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, '\n', '%'), this.titleLabel, 0, 1, 609, 586);
            brameDor.frmConnectDataFeed.ႥႠ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, '̦', '̉'), this.messageLabel, 0, 2, 598, 637);
            brameDor.frmConnectDataFeed.ႥႠ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 'ɇ', 'ɨ'), this.detailLabel, 0, 3, 865, 842);
            brameDor.frmConnectDataFeed.ႥႠ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴄ<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 'Ƽ', 'Ɠ'), this.closeButton, 1, 4, 18, 57);
            brameDor.Resources.Forms.Common.Ⴅ<System.Windows.Forms.Control, string>(this.layoutPanel, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014566, null, 5, 8), 223, 152);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.titleLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(15, 6, 1871525316), 'Ů', 308);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.Ⴄ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, this.titleLabel, 3, 768, 823);
            brameDor.Resources.Forms.Common.Ⴅ<System.Windows.Forms.Control, string>(this.titleLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(18, 4, 1871525318), 88, 31);
            brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.messageLabel, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014574, null, 0, 14), 'Λ', 961);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.Ⴄ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, this.messageLabel, 3, 42, 29);
            this.messageLabel.Name = brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014572, null, 2, 4);
            resources.ApplyResources(this.detailLabel, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014591, null, 0, 8));
            this.layoutPanel.SetColumnSpan(this.detailLabel, 3);
            this.detailLabel.Name = brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014584, null, 7, 9);
            resources.ApplyResources(this.closeButton, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.OptionsItemsHolder), 2043845919, 6));
            this.closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.closeButton.Name = brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(SnapshotCache.ValueHolder), 2043845914, 3);
            this.closeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
            resources.ApplyResources(this, brameDor.Resources.Forms.frmMain.Ⴍ('\u001C', 869900081, 7));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(15, 1, 1871525225);
            this.mainPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Delegate.Combine returns the other delegate when one argument is null, and null when
        /// both are.
        /// </summary>
        internal static Delegate CombineDelegates<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : Delegate where T1 : Delegate
        {
            return Delegate.Combine(first, second);
        }

        internal static void SubscribeTwitterStatus<T0>(T0 handler, short key1, char key2) where T0 : Delegate
        {
            // The cast through object throws InvalidCastException unless handler is exactly
            // OnGetTwitterStatusDelegate. The event is static, so the handler's target stays
            // referenced until it is removed.
            beeChart.ctlChart2.OnGetTwitterStatus += (beeChart.ctlChart2.OnGetTwitterStatusDelegate)(object)handler;
        }

        internal static DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperTabControlBox
        {
            // Returns null when MenuBox is not a SuperTabMenuBox.
            return controlBox.MenuBox as DevComponents.DotNetBar.SuperTabMenuBox;
        }

        internal static void SetInputValue<T0>(T0 input, double value, short key1, short key2) where T0 : DevComponents.Editors.DoubleInput
        {
            input.Value = value;
        }

        internal static DateTime ConvertFromOADate(double value, int key1, short key2)
        {
            // The whole part counts days and the fraction is the time of day, so 1.5 is noon one
            // day after the base date. Out-of-range values throw ArgumentException.
            return DateTime.FromOADate(value);
        }

        internal static double GetMaxValue<T0>(T0 input, short key1, short key2) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.MaxValue;
        }

        internal static void SaveBytesToFile<T0>(T0 path, byte[] data, short key1, char key2) where T0 : class
        {
            // Creates the file or overwrites it whole. The path goes through object to string, so
            // a T0 that is not string throws InvalidCastException.
            System.IO.File.WriteAllBytes((string)(object)path, data);
        }

        internal static void InvokeStrategyCommand<T0>(T0 strategy, short key, int command) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
            // key is widened to int before the XOR. Example: key 5, command 31 gives 31 ^ 5 = 26,
            // minus 26 is 0, so ReloadChainIfEmpty runs. Results outside 0 to 9 do nothing.
            switch ((command ^ key) - 26)
            {
                case 0:
                    strategy.ReloadChainIfEmpty();
                    break;
                case 1:
                    strategy.ChainSuspend();
                    break;
                case 2:
                    strategy.StrategyAnalysis_SaveAsImage();
                    break;
                case 3:
                    strategy.ComparisonFinalizeSelectedPaperTrading();
                    break;
                case 4:
                    strategy.ComparisonFinalizeSelectedRealMarketCombo();
                    break;
                case 5:
                    strategy.BasketRealMarketCombo();
                    break;
                case 6:
                    strategy.AddBinaryOption();
                    break;
                case 7:
                    strategy.WorkflowDeleteObject();
                    break;
                case 8:
                    strategy.WorkflowMoveToBack();
                    break;
                case 9:
                    strategy.WhatIfClearSelected();
                    break;
            }
        }

        internal static void SetAutoExpand<T0>(T0 button, bool value, short key1, char key2) where T0 : DevComponents.DotNetBar.ButtonItem
        {
            button.AutoExpandOnClick = value;
        }

        internal static bool IsSuspended<T0>(T0 context, char key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.Suspended;
        }

        internal static bool RecalculatePair<T0>(T0 pair, int key1, short key2) where T0 : lorriTix.CointegrationPair
        {
            return pair.FullRecalc();
        }

        internal static Form GetParentForm(int key1, char key2)
        {
            // Returns null when the main form instance is not a Form.
            return (object)beeUI.Globals.MainFormInstance as Form;
        }

        internal static velroLio.TPOChartWorkspaceData LoadWorkspaceData<T0>(T0 chart, char key1, short key2) where T0 : velroLio.TPOChart
        {
            return chart.GetWorkspaceData();
        }

        internal static void SetControlLeft<T0>(T0 control, int left, short key1, short key2) where T0 : Control
        {
            control.Left = left;
        }

        internal static void SetQatOkButton<T0, T1>(T0 localization, T1 text, int key1, char key2) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class
        {
            localization.QatDialogOkButton = (string)(object)text;
        }

        internal static void InvokeChartRibbonCommand<T0>(T0 chart, int key, int command) where T0 : beeChart.ctlChart2
        {
            // Example: key 4, command 6 gives 4 ^ 6 = 2, minus 1 is 1, so RibbonDrawFibonacciArcs
            // runs. Results outside 0 to 5 do nothing.
            switch ((key ^ command) - 1)
            {
                case 0:
                    chart.RibbonDrawSpeedLines();
                    break;
                case 1:
                    chart.RibbonDrawFibonacciArcs();
                    break;
                case 2:
                    chart.RibbonDrawClearAll();
                    break;
                case 3:
                    chart.SelectAlert();
                    break;
                case 4:
                    chart.RibbonVZoomIn();
                    break;
                case 5:
                    chart.RibbonScrollLeft();
                    break;
            }
        }

        internal static void RunComparisonCommand<T0>(T0 comparison, int key, short command) where T0 : IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison
        {
            // Example: key 1, command 124 gives 125, minus 125 is 0, so LoadSymbolList runs; key 0
            // with command 126 saves instead. Any other result does nothing.
            switch ((key ^ command) - 125)
            {
                case 0:
                    comparison.LoadSymbolList();
                    break;
                case 1:
                    comparison.SaveSymbolList();
                    break;
            }
        }

        internal static void SaveChartImage<T0, T1>(T0 chart, T1 fileName, int key1, short key2) where T0 : velroLio.TPOChart where T1 : class
        {
            // fileName is cast to string, so a non-string T1 throws InvalidCastException.
            chart.SaveAsImage((string)(object)fileName);
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order these fields, so the struct must not be passed to
        /// native code or depend on field order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct WelcomeControls
        {
            internal IContainer components;
            internal DevComponents.DotNetBar.Controls.GroupPanel optionsPanel;
            internal Label optionsLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx symbolComboBox;
            internal DevComponents.DotNetBar.Controls.GroupPanel chartPanel;
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal Label noteLabel;
            internal Label valueLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX showGridCheck;
            internal DevComponents.DotNetBar.Controls.CheckBoxX showVolumeCheck;
            internal DevComponents.DotNetBar.Controls.GroupPanel settingsPanel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX enableAlertCheck;
            internal Label alertLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX autoScaleCheck;
            internal ToolTip toolTip;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx intervalComboBox;
            internal Label intervalLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX logScaleCheck;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx colorComboBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX legendCheck;
        }
    }
}
