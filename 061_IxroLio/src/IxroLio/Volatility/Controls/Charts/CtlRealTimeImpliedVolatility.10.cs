namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility : IxroLio.UI.AbstractPartControl
    {

    }
}
