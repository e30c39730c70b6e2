// Classes the files of this part name and the tree does not hold, written from their callers: only
// the members that are called. The obfuscator's string and resource tables they read are not in
// the source, so their decoders return no text.
using System;

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        // The order window's controls (BrokerOrderForm's designer pieces create them).
        // TopLayout is the derivatives account combo, BottomLayout the tab control, ExpiryPicker its order tab (the names
        // its designer gives them; DerivateAccountCombo, TabHost/OrderTabs and SymbolsTab name nothing it creates).
        internal struct FeedResourceTable
        {
            internal DevComponents.DotNetBar.PanelEx StatusLabel;
            internal beeUI.beeTableLayoutPanel TitleLabel;
            internal System.Windows.Forms.Label CategoryItem;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx TopLayout;
            internal DevComponents.DotNetBar.SuperTabControl BottomLayout;
            internal DevComponents.DotNetBar.SuperTabItem ExpiryPicker;
            internal DevComponents.DotNetBar.PanelEx SearchBox;
            internal DataImport.OrderEntryPanel OrdersControl;
        }

        internal sealed class ResourceSettings
        {
        }
    }
}

namespace AccountsDetails
{
    internal sealed partial class SymbolSelectionControl
    {
        // The symbol details panel's controls (ComponentHelpers.cs creates them).
        internal sealed class ControlGroup
        {
            internal System.Windows.Forms.Label HeaderLabel;
            internal System.Windows.Forms.Label SymbolLabel;
            internal System.Windows.Forms.Label PriceLabel;
            internal System.Windows.Forms.Label TickLabel;
            internal System.Windows.Forms.Label LotLabel;
            internal System.Windows.Forms.Label CostLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX SymbolTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX NameTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX DescriptionTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX ExchangeTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX CurrencyTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX MultiplierTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX NotesTextBox;
        }
    }

    internal sealed partial class BalanceGridControl
    {
        // The progress window's state (ProgressForm.Designer.cs).
        internal sealed class FormState
        {
            internal bool IsClosed;
            internal int ProgressCount;
            internal System.ComponentModel.IContainer formComponents;
            internal beeUI.beeTableLayoutPanel TableLayoutPanel1;
        }
    }
}

namespace App.Selection
{
    internal sealed partial class ConverterHelper : System.Windows.Forms.UserControl
    {
    }

    internal sealed partial class DataReaderHelper : System.Windows.Forms.UserControl
    {
    }
}

namespace DataImport
{
    internal sealed partial class MarketOrderForm
    {
        internal sealed class ControlBag
        {
        }
    }

    internal sealed partial class SymbolDetailsPanel
    {
        internal sealed class FormControls
        {
        }
    }

    internal sealed partial class StrategyOrderEditor
    {
        internal sealed class Amount
        {
        }
    }
}

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class ControlHelper
    {
        internal sealed class ColumnState
        {
        }
    }
}
