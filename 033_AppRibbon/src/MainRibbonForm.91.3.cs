/*
 * Holds click handlers for ribbon items, kept in two nested classes whose public fields must be
 * set before any handler runs. ButtonGroupState2 gets a strategy through its control link's form
 * and picks an action from that strategy's view. It brackets the work with a call on its button
 * and a finally block that sets the button's Enabled back to true. In MenuClickHandlers, each
 * handler gets the current strategy from Owner and passes it to one action. Those handlers quietly
 * do nothing when Owner or the strategy is null.
 */
namespace App.Ribbon
{
    using System;
    using zalneBex;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        // Nested Types
        private sealed class ButtonGroupState2
        {
            // Fields
            public DevComponents.DotNetBar.ButtonItem ActionButton;
            /// <summary>
            /// Read without a null check, so it must be assigned; only its Form may be null.
            /// </summary>
            public MainRibbonForm.ControlLinkHolder ControlLink;

            // Methods
            internal void LoadStrategyView(object sender, EventArgs e)
            {
                // The finally block sets Enabled to true on every exit, including the early return
                // and any exception.
                brameDor.Resources.Forms.frmOldFileFormatNotification.SetItemEnabled<DevComponents.DotNetBar.BaseItem>(this.ActionButton, false, 151, 'ß');
                try
                {
                    // The ?. turns a missing form into null, which takes the same early return as
                    // a missing strategy.
                    IxroLio.Strategy.Controls.ctlStrategy strategy = this.ControlLink.Form?.GetStrategy();
                    if (strategy == null)
                    {
                        return;
                    }
                    // A Spread view runs an action. PortfolioView and every other view both call
                    // OpenForStrategy, each with its own numeric arguments.
                    IxroLio.Strategy.Controls.ctlStrategy.StrategyView view = brameDor.Resources.Forms.frmDataLogin.GetStrategyView(strategy, 684, '˛');
                    if (view == IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Spread)
                    {
                        ScanStatusControl.RunStrategyAction(strategy, '\u0008', 41);
                    }
                    else if (view == IxroLio.Strategy.Controls.ctlStrategy.StrategyView.PortfolioView)
                    {
                        brameDor.frmConnectDataFeed.OpenForStrategy(strategy, 139, 133);
                    }
                    else
                    {
                        brameDor.frmConnectDataFeed.OpenForStrategy(strategy, 420, 425);
                    }
                }
                catch (Exception exception)
                {
                    // The exception is logged and not rethrown, so it stops inside this event
                    // handler.
                    Logger.Iceberg.Error(exception);
                }
                finally
                {
                    this.ActionButton.Enabled = true;
                }
            }
        }

        private sealed class MenuClickHandlers
        {
            // Fields
            public MainRibbonForm Owner;

            // Methods
            internal void OnOpenStrategy(object sender, EventArgs e)
            {
                // The field is copied to a local, so the null check and the GetStrategy call use
                // the same reference.
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner.GetStrategy();
                if (strategy != null)
                {
                    CharResourceSource.OpenStrategy(strategy, 936, 897);
                }
            }

            internal void OnRunStrategy(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner.GetStrategy();
                if (strategy != null)
                {
                    SuperGridView.RunStrategyCommand(strategy, 'π', 969);
                }
            }

            internal void OnHedgingSettingsClick(object sender, EventArgs e)
            {
                MainRibbonForm owner = this.Owner;
                if (owner == null)
                {
                    return;
                }
                IxroLio.Strategy.Controls.ctlStrategy strategy = owner.GetStrategy();
                if (strategy != null)
                {
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ShowHedgingSettings(strategy, 678, 678);
                }
            }
        }
    }
}
