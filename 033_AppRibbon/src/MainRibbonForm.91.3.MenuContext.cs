namespace App.Ribbon
{
    using System;
    using zalneBex;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// These handlers act on the strategy that is current when the click happens, and a missing
        /// owner, strategy or context ends the handler without a message.
        /// </summary>
        private sealed class MenuContext
        {
            // Fields
            public MainRibbonForm Owner;

            // Methods
            internal void LoadPayoffTemplate(object sender, EventArgs e)
            {
                IxroLio.Strategy.Controls.ctlStrategy strategy = this.Owner?.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                // The context is fetched once here and again below, and both null checks must pass
                // before a dialog is shown.
                if (WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 612, 521) == null)
                {
                    return;
                }
                if (SuperGridView.GetPayoffTemplate<galdaLio.Strategies.StrategyContext>(WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 600, 565), 466, 395) == null)
                {
                    return;
                }
                string fileName = WatchlistSettingsPanel.ShowOpenDialog<string, string, string>(
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.GetResourceString<object, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963733, 1, 'Æ'), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText45(), '´', 187),
                    IxroLio.UI.Global.templateFolder,
                    brameDor.Resources.UserControls.ctlWelcome.GetText(844014585, null, 2, 5),
                    889,
                    'ͫ');
                // A cancelled dialog yields an empty name, and then nothing is loaded.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmpty<string>(fileName, 'Ʈ', 'Ǹ'))
                {
                    return;
                }
                Exception error = null;
                // The binary format is tried first, and the error it reports is not inspected; any
                // result that is not a template triggers the fallback.
                object template = galdaLio.Strategies.PayoffChartTemplate.LoadFromFileBinary(fileName, true, out error);
                if (!(template is galdaLio.Strategies.PayoffChartTemplate))
                {
                    // The fallback reader handles files the binary loader could not read, and if
                    // neither produces a template the current template stays unchanged.
                    template = calneVo.LoadSave.LoadFromFile<galdaLio.Strategies.PayoffChartTemplate>(fileName);
                    if (!(template is galdaLio.Strategies.PayoffChartTemplate))
                    {
                        return;
                    }
                }
                // The loaded values are copied into the existing template object instead of
                // replacing it, so other holders of that object see the change, and the chart is
                // only refreshed after the copy.
                strategy.Strategy.PayoffTemplate.CopyFrom(template as galdaLio.Strategies.PayoffChartTemplate);
                strategy.ApplyPayoffTemplate();
            }

            internal void SavePayoffTemplate(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner?.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 94, 51) == null)
                {
                    return;
                }
                if (SuperGridView.GetPayoffTemplate<galdaLio.Strategies.StrategyContext>(WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 994, 911), 738, 699) == null)
                {
                    return;
                }
                string fileName = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ShowSaveDialog<string, string, string>(
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.GetResourceString<object, string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963729, 5, '\u009C'), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ResourceText45(), 'Ƙ', 407),
                    IxroLio.UI.Global.templateFolder,
                    brameDor.Resources.UserControls.ctlWelcome.GetText(844014584, null, 3, 6),
                    35,
                    97);
                // An empty or null name means the dialog was cancelled, so nothing is written.
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                // Templates are always saved in binary form, which is the first format the load
                // handler tries.
                strategy.Strategy.PayoffTemplate.SaveToFileBinary(fileName);
            }

            internal void OnResetStrategy(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner.GetStrategy();
                if (strategy != null)
                {
                    IcebergSettingsPanel.RunStrategyAction(strategy, 625, 'Ț');
                }
            }

            internal void OnStrategyActionTwo(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner.GetStrategy();
                if (strategy != null)
                {
                    ScanStatusControl.RunStrategyAction(strategy, '\u0006', 36);
                }
            }

            internal void OnStrategyActionThree(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner.GetStrategy();
                if (strategy != null)
                {
                    ScanStatusControl.RunStrategyAction(strategy, '\u0002', 33);
                }
            }
        }

        private sealed class CrosshairToggleHandler3
        {
            // Fields
            public DevComponents.DotNetBar.ButtonItem CrosshairItem;
            public MainRibbonForm.MenuContext PayoffHandlers;

            // Methods
            internal void OnCrosshairChanged(object sender, EventArgs e)
            {
                // The owner is reached through the shared payoff handler object, so this handler
                // needs that object set; a null owner only ends the handler.
                MainRibbonForm owner = this.PayoffHandlers.Owner;
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner?.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                if (WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, 143, 226) == null)
                {
                    return;
                }
                // The button's checked state is flipped by hand first, and the strategy then
                // copies the result, which keeps the chart and the button in step.
                brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.CrosshairItem, !brameDor.MethodExtensions.IsChecked<DevComponents.DotNetBar.ButtonItem>(this.CrosshairItem, 417, 'Ǔ'), 133, 233);
                strategy.HasCrosshair = this.CrosshairItem.Checked;
            }
        }
    }
}
