/*
 * Nested types for the commission grid panel. CommissionColumn names every grid column, and
 * GenericColumnTag.columnID is cast to it when cells are formatted, edited and saved.
 * DialogControls and ItemRecord are plain field holders.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Forms
{
    internal sealed partial class CommissionGridPanel
    {
        internal enum CommissionColumn
        {
            Market,
            Amount,
            Minimum,
            Mode,
            Method,
            Currency,
            Category,
            Broker,
            /// <summary>
            /// The last five members are hidden, read-only id columns that the edit and save
            /// handlers look up by name through grid.GetCell.
            /// </summary>
            MarketId,
            CurrencyId,
            CategoryId,
            BrokerId,
            OwnerId
        }

        internal sealed class DialogControls
        {
            internal int Index;

            internal PanelEx ContentPanel;

            internal beeTableLayoutPanel LayoutTable;

            internal System.Windows.Forms.Label TitleLabel;

            internal TextBoxX ValueTextBox;

            internal ButtonX ActionButton;
        }

        internal sealed class ItemRecord
        {
            internal int Id;

            internal int Order;

            internal string Title;

            internal int Code;
        }
    }
}
