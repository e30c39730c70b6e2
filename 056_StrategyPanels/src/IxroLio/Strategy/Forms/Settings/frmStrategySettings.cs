/*
 * A modal settings dialog for one strategy context that picks a currency panel or an options panel
 * for the options tab, gives the same context to every other settings panel, and themes the tab
 * strip. OK validates the general and basket panels first, hides the form, tells each panel to
 * save, raises OnSubmit and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel
 * and saves nothing. A timer keeps refreshing the summary and display panels while the dialog is
 * open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using galdaLio.Strategies;
using StrategyPanels;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class frmStrategySettings : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Created only when the main underlying's symbol is a simple currency exchange, otherwise
        /// it stays null; okButton_Click and Dispose test for null to decide whether to apply or
        /// dispose it.
        /// </summary>
        private ctlStrategySettingsCurrencySimple currencySettings;

        /// <summary>
        /// Raised only after every panel has saved, before DialogResult is set; a failed validation
        /// or Cancel never raises it.
        /// </summary>
        public event EventHandler<EventArgs> OnSubmit;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nulling each panel after disposal makes a repeated Dispose call skip it instead
                // of disposing it twice.
                if (null != optionsSettings)
                {
                    optionsTabPanel.Controls.Remove(optionsSettings);
                    optionsSettings.Dispose();
                    optionsSettings = null;
                }
                if (null != currencySettings)
                {
                    optionsTabPanel.Controls.Remove(currencySettings);
                    currencySettings.Dispose();
                    currencySettings = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        public frmStrategySettings(StrategyContext strategy)
        {
            InitializeComponent();

            // The icon file is optional; if it is missing, the form keeps the icon set by
            // InitializeComponent.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Strategy.ico");

            if (File.Exists(iconPath))
            {
                this.Icon = new System.Drawing.Icon(iconPath);
            }

            var isSimpleExchange = false;
            // A null strategy, underlying or symbol anywhere in the chain leaves isSimpleExchange
            // false, so the options panel is used.
            if (null != strategy && null != strategy.MainUnderlying && null != strategy.MainUnderlying.Symbol)
            {
                isSimpleExchange = strategy.MainUnderlying.Symbol.IsSimpleCurrencyExchange;
            }

            // The constructor assigns only one of currencySettings and optionsSettings and adds it
            // to optionsTabPanel.
            if (isSimpleExchange)
            {
                #region currency
                this.currencySettings = new ctlStrategySettingsCurrencySimple();
                currencySettings.Dock = DockStyle.Fill;
                currencySettings.Strategy = strategy;
                optionsTabPanel.Controls.Add(currencySettings);
                #endregion
            }
            else
            {
                #region options
                StrategySettingsControl ctlSSOptions = new StrategySettingsControl();
                ctlSSOptions.Dock = DockStyle.Fill;
                ctlSSOptions.Context = strategy;
                optionsSettings = ctlSSOptions;
                optionsTabPanel.Controls.Add(optionsSettings);
                #endregion
            }

            #region shared
            this.generalSettings.Context2 = strategy;
            this.summarySettings.Strategy = strategy;
            this.displaySettings.Strategy = strategy;

            this.basketSettings.Context = strategy;
            advancedSettings.Context = strategy;
            exposureSettings.Context = strategy;
            priceFilters.Strategy = strategy;
            #endregion

            // Without the currency permission the exposure tab is hidden, and okButton_Click
            // checks the same permission before saving exposure.
            exposureTab.Visible = (UserInfo.HasPermission(UserPermissions.AccessToCurrency));

            #region tab strip global settings
            tabControl.TabStripColor.Background.Colors = new Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // The control box image contrasts with the canvas: a luminance of 200 gives black, and
            // 127 or less gives white.
            tabControl.TabStripColor.ControlBoxDefault.Image = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
            tabControl.SelectedTabIndex = 0;
            #endregion
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // General is checked before basket, and the first failure selects its tab and returns
            // before anything is saved; only a basket failure also shows a task form.
            if (!generalSettings.ValidateInputs())
            {
                tabControl.SelectedTab = generalTab;
                return;
            }

            if (!basketSettings.ValidateInputs())
            {
                tabControl.SelectedTab = basketTab;
                global::IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(
                    global::IxroLio.Strategy.Resources.Forms.frmStrategySettings.LocalizedText16,
                    global::IxroLio.Strategy.Resources.Forms.frmStrategySettings.LocalizedText15,
                    false,
                    null,
                    843,
                    '\u032D');
                return;
            }

            // The form is hidden before the save calls, so the user does not see it while the
            // panels write their settings.
            this.Hide();

            this.generalSettings.SaveSettings();
            this.summarySettings.UpdateMarginPercent();
            this.displaySettings.SaveToContext();
            this.basketSettings.ApplyChanges();
            advancedSettings.SaveSettings();
            if (UserInfo.HasPermission(UserPermissions.AccessToCurrency))
            {
                exposureSettings.SaveExposure();
            }
            priceFilters.ApplySettings();

            // These null checks apply whichever of the two panels the constructor created.
            if (optionsSettings != null)
            {
                optionsSettings.InitializeBindings();
            }
            if (currencySettings != null)
            {
                currencySettings.ApplySettings();
            }
            if (OnSubmit != null)
            {
                OnSubmit(this, EventArgs.Empty);
            }

            // Set after OnSubmit, so handlers run while the dialog result is still unset.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // Disabling the timer while it works stops ticks from overlapping, and the finally
            // block turns it back on even if an update throws.
            refreshTimer.Enabled = false;
            try
            {
                summarySettings.UpdatePriceChange();
                displaySettings.UpdateFormattedText();
            }
            finally
            {
                refreshTimer.Enabled = true;
            }
        }
    }
}
