/*
 * A settings panel that shows a description label and a check box, loads the box from
 * beeSettings.brameDor.Misc.DisablePowerSavings when built, and writes it back when SaveSettings
 * is called. A CheckedChanging handler may show a task dialog the first time the box is being
 * checked, and cancels the change unless the dialog returns 100. The static generic helpers below
 * each read or set one property, or make one call, on their first argument; their key and seed
 * parameters are not read.
 */
namespace App.Ribbon
{
    using System.Windows.Forms;

    using System.Runtime.Versioning;
    using System.Runtime;
    using System.Security;

    using beeUI;

    sealed partial class PowerSavingsPanel : UserControl
    {
        Label descriptionLabel;

        brameDor.Resources.UserControls.Sidebar.frmStrategySettings.SidebarControls panelControls = new brameDor.Resources.UserControls.Sidebar.frmStrategySettings.SidebarControls();

        public PowerSavingsPanel()
        {
            InitializeComponent();

            // The handler is attached only after this initial state is applied, so loading the
            // saved value never reaches OnCheckedChanging or its dialog.
            brameDor.MainWindowWorkspace.SetCheckedState(panelControls.CheckBox, beeSettings.brameDor.Misc.DisablePowerSavings, 852, 840);
            panelControls.CheckBox.CheckedChanging += OnCheckedChanging;
        }
        void OnCheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            // Only a change toward checked is handled; unchecking always goes through.
            if (brameDor.Resources.Forms.Aphorisms.GetCheckState(e.NewChecked, 914, 921) == CheckState.Checked)
            {
                if (!panelControls.IsChecked)
                {
                    // The flag is set before the dialog runs, so the dialog appears at most once
                    // per panel instance, even if that first attempt is cancelled; later checks
                    // pass without it.
                    panelControls.IsChecked = true;
                    // Any dialog result other than 100 cancels the change and leaves the box
                    // unchecked.
                    if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(brameDor.Resources.Forms.FrmSettings.GetStringResource24(), brameDor.Resources.Forms.FrmSettings.GetStringResource22(), new string[]{ brameDor.Resources.Forms.FrmSettings.GetStringResource25(), brameDor.Resources.Forms.FrmSettings.GetStringResource23() }, null, brameDor.frmCalcoliRapidi.ႣႰ(0, 1569610253, 9), brameDor.frmCalcoliRapidi.ႣႰ(2, 1569610255, 12), false, brameDor.frmCalcoliRapidi.ႣႰ(0, 1569610253, 13), 457, 484) != 100)
                        e.Cancel = true;
                }
            }
        }
        public void SaveSettings()
        {
            // The check box state is stored before any side effect, so the setting is saved even
            // if the call below throws.
            beeSettings.brameDor.Misc.DisablePowerSavings = MainForm2.IsCheckBoxChecked(panelControls.CheckBox, 'ɷ', 'Ȗ');

            // The box is read a second time here; when it is checked, MainForm.KeepSystemAwake is
            // called right away.
            if (MainForm2.IsCheckBoxChecked(panelControls.CheckBox, 'ƥ', 'Ǆ')) MainForm.KeepSystemAwake();
        }
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only when it exists; the
            // base class disposes the rest.
            if (disposing && panelControls.Components != null) panelControls.Components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the layout panel, label and check box, applies resources and names to each, adds
        /// the label and the box to the layout panel, and then adds that panel to this control.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSavingsPanel));
            panelControls.LayoutPanel = new beeTableLayoutPanel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            panelControls.CheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX() as DevComponents.DotNetBar.Controls.CheckBoxX;
            brameDor.frmAbout.PrepareControl(panelControls.LayoutPanel, 309, 271);
            brameDor.MainWindowWorkspace.HideControl(this, 621, 'ȫ');
            OrderConfirmationControl.ApplyLocalizedResource(resources, panelControls.LayoutPanel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961343, null, 'z', 5), 712, 741);
            BinaryStreamExtensions.AddToTableLayout(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls(panelControls.LayoutPanel, 'Ī', 296), descriptionLabel, 0, 1, 597, 546);
            BinaryStreamExtensions.AddToTableLayout(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls(panelControls.LayoutPanel, 'Ę', 282), panelControls.CheckBox, 1, 1, 135, 240);
            TradingSettingsPanel.SetControlName(panelControls.LayoutPanel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961339, null, '\u0002', 1), 88, '<');
            OrderConfirmationControl.ApplyLocalizedResource(resources, descriptionLabel, DataFeedGridForm.DecryptString(21, 470646550, 3, '\u008C'), 615, 586);
            TradingSettingsPanel.SetControlName(descriptionLabel, DataFeedGridForm.DecryptString(15, 470646549, 0, '\u009A'), 532, 'ɰ');
            OrderConfirmationControl.ApplyLocalizedResource(resources, panelControls.CheckBox, ThemeSelectorControl.ResolveText('ô', 19, 387665517, 7), 421, 392);
            brameDor.MainWindowWorkspace.SetCornerType(brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.GetBackgroundStyle(panelControls.CheckBox, 'Ĭ', 'Ū'), DevComponents.DotNetBar.eCornerType.Square, '8', 112);
            TradingSettingsPanel.SetControlName(panelControls.CheckBox, ThemeSelectorControl.ResolveText('x', 20, 387665517, 7), 801, 'ͅ');
            brameDor.Resources.Forms.Ribbon.RibbonApps.SetItemStyle(panelControls.CheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 57, 14);
            resources.ApplyResources(this, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013185, 0, null));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(panelControls.LayoutPanel);
            this.DoubleBuffered = true;
            this.Name = SplashForm.DecodeString(10L, '¶', 6, 727892912);
            panelControls.LayoutPanel.ResumeLayout(false);
            panelControls.LayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        [System.Security.SecuritySafeCritical]
        static PowerSavingsPanel()
        {
            // A static constructor runs once, before the first instance is created, so this call
            // is made before any InitializeComponent loads resources.
            brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
        }
        /// <summary>
        /// Its LayoutPanel field is a bool, so this type cannot stand in for the SidebarControls
        /// instance held in panelControls.
        /// </summary>
        internal sealed class PanelControls
        {
            internal bool LayoutPanel;
            internal bool IsChecked;
            internal System.ComponentModel.IContainer components;
            internal beeTableLayoutPanel HostPanel;
            internal beeTableLayoutPanel FooterPanel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX PowerSavingsCheckBox;
        }
        [System.Security.SecuritySafeCritical]
        static internal void BeginGridUpdate<T0>(T0 panel, short key, int seed) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.BeginDataUpdate();
        }
        [System.Security.SecuritySafeCritical]
        static internal void SetBorderBottom<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType borderType, short key, int seed) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderBottom = borderType;
        }
        [System.Security.SecuritySafeCritical]
        static internal string GetChartTitle<T0>(T0 chart, int key, short seed) where T0 : beeChart.ctlChart2
        {
            return (string)(object)chart.Title;
        }
        [System.Security.SecuritySafeCritical]
        static internal void SetWatermarkText<T0, T1>(T0 textBox, T1 text, int key, char seed) where T0 : DevComponents.DotNetBar.Controls.TextBoxX where T1 : class
        {
            // The double cast throws InvalidCastException when text is a non-null object that is
            // not a string; null passes through as a null watermark.
            textBox.WatermarkText = (string)(object)text;
        }
        [System.Security.SecuritySafeCritical]
        static internal object GetControlTag<T0>(T0 control, int key, short seed) where T0 : System.Windows.Forms.Control
        {
            return control.Tag;
        }
        [System.Security.SecuritySafeCritical]
        static internal double GetDoubleValue<T0>(T0 input, int key, char seed) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.Value;
        }
        [System.Security.SecuritySafeCritical]
        static internal void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity, int key, int seed) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.SelectionGranularity = granularity;
        }
        [System.Security.SecuritySafeCritical]
        static internal bool AreSameItem<T0, T1>(T0 first, T1 second, int key, char seed) where T0 : DataFeed.ConnectedItemInfo where T1 : DataFeed.ConnectedItemInfo
        {
            return first == second;
        }
        [System.Security.SecuritySafeCritical]
        static internal void SetEnabledState<T0>(T0 item, bool enabled, char key, short seed) where T0 : System.Windows.Forms.ToolStripItem
        {
            item.Enabled = enabled;
        }
        [System.Security.SecuritySafeCritical]
        static internal System.Globalization.CultureInfo GetCultureInfo(short key, char seed)
        {
            // Always returns the invariant culture, whatever arguments are passed.
            return System.Globalization.CultureInfo.InvariantCulture;
        }
        [System.Security.SecuritySafeCritical]
        static internal void SetTextColor<T0>(T0 style, System.Drawing.Color color, short key, short seed) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.TextColor = color;
        }
        [System.Security.SecuritySafeCritical]
        static internal System.Windows.Forms.FormWindowState GetWindowState<T0>(T0 form, char key, short seed) where T0 : DevComponents.DotNetBar.RibbonForm
        {
            return form.WindowState;
        }
        [System.Security.SecuritySafeCritical]
        static internal void CloseStrategyWindows<T0>(T0 strategy, int key, char seed) where T0 : galdaLio.Strategies.StrategyContext
        {
            // Calls CloseByStrategy on two form types in turn, so an exception from the first call
            // stops the second.
            beeTheoreticalsUI.Forms.frmVolatilitySurface.CloseByStrategy(strategy);
            IxroLio.Chain.Forms.frmWhatIfPlanner.CloseByStrategy(strategy);
        }
        [System.Security.SecuritySafeCritical]
        static internal void SetQatText<T0, T1>(T0 localization, T1 text, int key, int seed) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class
        {
            localization.QatPlaceBelowRibbonText = (string)(object)text;
        }
    }
}
