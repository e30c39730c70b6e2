// From its callers: the price filters tab of the strategy settings dialog (frmStrategySettings and
// its other version StrategySettingsForm create it, set Strategy and call ApplySettings on OK), which no file holds.
// It edits a copy of the strategy's PriceFilters and writes the copy back on ApplySettings, so Cancel changes nothing.
using System.ComponentModel;
using System.Windows.Forms;
using galdaLio.Strategies;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class ctlStrategySettingsPriceFilters : UserControl
    {
        private StrategyContext strategy;
        private PriceFilters edited;
        private readonly PropertyGrid grid;

        public ctlStrategySettingsPriceFilters()
        {
            grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
            Controls.Add(grid);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Strategy
        {
            get { return strategy; }
            set
            {
                strategy = value;
                edited = strategy?.Settings?.Filters == null ? null : new PriceFilters(strategy.Settings.Filters);
                grid.SelectedObject = edited;
            }
        }

        public void ApplySettings()
        {
            PriceFilters target = strategy?.Settings?.Filters;
            if (target == null || edited == null)
                return;
            target.TickTimeout = edited.TickTimeout;
            target.MaxOptionBidAskSpreadPercent = edited.MaxOptionBidAskSpreadPercent;
            target.VerifyZeroTick = edited.VerifyZeroTick;
            target.VerifyTickTimeout = edited.VerifyTickTimeout;
            target.VerifyOptionLastPrice = edited.VerifyOptionLastPrice;
            target.VerifyUnderlyingBidAsk = edited.VerifyUnderlyingBidAsk;
            target.VerifyTimeSession = edited.VerifyTimeSession;
            target.VerifyOptionBidAskSpread = edited.VerifyOptionBidAskSpread;
            target.VerifyBidAskPricesMustBeDifferent = edited.VerifyBidAskPricesMustBeDifferent;
            target.VerifyOptionsBidAskDistanceInTicks = edited.VerifyOptionsBidAskDistanceInTicks;
            target.MaxOptionsBidAskDistanceInTicks = edited.MaxOptionsBidAskDistanceInTicks;
        }
    }
}
