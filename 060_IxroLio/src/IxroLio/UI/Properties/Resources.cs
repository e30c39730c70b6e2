// Key type the string decoders are called with (frmBuySell; also named in the left-out App/OptionInfo/BrokerAccountsPanel.cs).
namespace IxroLio.UI.Properties
{
    internal partial class Resources
    {
    }
}
