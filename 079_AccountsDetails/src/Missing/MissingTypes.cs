// Classes the files of this part name and the tree does not hold, written from their callers: only
// the members that are called. The obfuscator's string and resource tables they read are not in
// the source, so their decoders return no text.
using System;

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        internal sealed class FeedResourceTable
        {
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
        internal sealed class ControlGroup
        {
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
