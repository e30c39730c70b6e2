using DataFeed;

// Nested types the IB pieces name that are not in the source: the designer field holders of two
// controls (written from the fields their controls set and read) and empty types the string
// decoders take as keys.
namespace IB
{
    internal partial class ctlBookSettings
    {
        /// <summary>The fields of the IB market order panel (MarketOrderForm).</summary>
        internal sealed class BookSettingsControl
        {
            internal System.ComponentModel.IContainer components;
            internal IBDataFeed DataFeed;
            internal SymbolSelection BSymbol;
            internal SymbolSelection ParentInvestor;
            internal Side Order;
            internal beeUI.beeTableLayoutPanel TableOrder;
            internal DevComponents.DotNetBar.ButtonX LinkButton;
            internal DevComponents.DotNetBar.ButtonX OrderButton;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
            internal DevComponents.Editors.IntegerInput NPQuantity;
            internal DevComponents.DotNetBar.PanelEx BSymbols;
        }
    }

    public partial class IBDataFeed
    {
        internal sealed class bj { }
    }
}

namespace OrderEntry
{
    internal static partial class ProgressForm
    {
        /// <summary>The fields of the IB account details view (AccountDetailsView).</summary>
        internal sealed class PanelHolder
        {
            internal IB.IBDataFeed Feed;
            internal DevComponents.DotNetBar.PanelEx Panel;
        }

        internal sealed class ProgressUpdateState { }
    }

    internal static partial class ContractCache
    {
        internal sealed class SymbolMapper { }
        internal sealed class ExpiryResolver { }
    }

    internal sealed partial class RequestDispatcher
    {
        internal sealed class CountState { }
    }

    internal sealed partial class NoticeForm
    {
        internal sealed class StaticGuard { }
    }

    internal static partial class GenericHelpers
    {
        internal sealed class StringSource { }
    }
}
