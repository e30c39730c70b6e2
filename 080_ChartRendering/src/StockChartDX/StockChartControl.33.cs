namespace StockChartDX
{
    using unvell.D2DLib.WinForm;

    public partial class StockChartControl : D2DControl
    {
    }
}
