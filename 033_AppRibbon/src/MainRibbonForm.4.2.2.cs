/*
 * ChartSeriesFive keeps the order tab's ribbon controls and copies filter and display state from a
 * ctlBaseOrderManager into them through ApplyOrderState. A null manager or any null control field
 * is skipped.
 */
#nullable disable
namespace App.Ribbon {
    using brameDor.Resources.Forms.Ribbon;
    using DataFeed;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed class ChartSeriesFive
        {
            public RibbonTabItem OrderTab;

            /// <summary>
            /// OrderTab, ApproveButton and RejectButton are not changed by ApplyOrderState.
            /// </summary>
            public ButtonItem ApproveButton;

            public ButtonItem RejectButton;

            public ButtonItem ShowOrdersButton;

            public ButtonItem CancelButton;

            public ButtonItem FilterButton;

            public ButtonItem StatusButton;

            public ButtonItem RejectedFilterItem;

            public ButtonItem LegendButton;

            /// <summary>
            /// ShowOrdersButton, CancelButton and FilterButton get flags computed from p by static
            /// helpers, while StatusButton, RejectedFilterItem and LegendButton have Checked
            /// assigned directly; each control is set independently of the others.
            /// </summary>
            public void ApplyOrderState(ctlBaseOrderManager p)
            {
                if (p != null)
                {
                    if (this.ShowOrdersButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.ShowOrdersButton, IcebergSettingsPanel.IsWaitingFilterEnabled<ctlBaseOrderManager>(p, 121, 70), 541, 625);
                    if (this.CancelButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.CancelButton, IcebergSettingsPanel.IsStatusFilterActive<ctlBaseOrderManager>(p, 305, 278), 30, 114);
                    if (this.FilterButton != null)
                        RibbonOrderManager.Ⴜ<ButtonItem>(this.FilterButton, RibbonNewsReader.Ⴜ<ctlBaseOrderManager>(p, 'Ĩ', 327), 797, 881);
                    if (this.StatusButton != null)
                        this.StatusButton.Checked = OrderConfirmationOptions.CanActOnSelectedOrders<ctlBaseOrderManager>(p, 'Ƽ', 'ƣ');
                    // RejectedFilterItem and LegendButton read p's properties directly, so they
                    // match p's values at the time of the call.
                    if (this.RejectedFilterItem != null)
                        this.RejectedFilterItem.Checked = p.StatusFilterRejected;
                    if (this.LegendButton != null)
                        this.LegendButton.Checked = p.LegendVisible;
                }
            }

            static ChartSeriesFive()
            {
                RibbonIcebergVolatilityFinder_it.Ⴍ();
            }
        }
    }
}
