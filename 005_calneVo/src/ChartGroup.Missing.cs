namespace calneVo
{
    public partial class ChartGroup
    {
        // Read by 008's chart control (a group that links backtest charts); modelled on the other link flags, set by no dialog of this version.
        public bool Backtest { get; set; }
    }
}
