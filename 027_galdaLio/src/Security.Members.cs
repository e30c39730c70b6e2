namespace galdaLio
{
    public partial class Security
    {
        // Whether the strategy analysis (StrategyContext.RefreshTimer GetSecurities) takes this security in; nothing clears it yet.
        public virtual bool WillBeUserAnalyzed { get; set; } = true;
        // Fields the Security pieces read and write and no piece declares (written from those callers).
        protected double foreignRiskFreeRate;
        private readonly galdaLio.Resources.SecurityTooltip.TooltipState tooltip = new galdaLio.Resources.SecurityTooltip.TooltipState();
    }
}
