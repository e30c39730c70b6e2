namespace galdaLio
{
    public partial class Security
    {
        // Fields the Security pieces read and write and no piece declares (written from those callers).
        protected double foreignRiskFreeRate;
        private readonly galdaLio.Resources.SecurityTooltip.TooltipState tooltip = new galdaLio.Resources.SecurityTooltip.TooltipState();
    }
}
