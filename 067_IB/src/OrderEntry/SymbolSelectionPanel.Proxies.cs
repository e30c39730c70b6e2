using System.Windows.Forms;
using DataFeed;

// Obfuscator proxies and decoder key types that the lookup panel (OrderEntry.SymbolSelectionPanel)
// calls, written from its calls; the trailing key arguments are ignored.

namespace OrderEntry
{
    partial class SymbolSelectionPanel
    {
        /// <summary>The detail fields are on only for the security types that have them.</summary>
        private static void ApplyControlState<T0>(T0 control, bool enabled, int key1, int key2) where T0 : Control => control.Enabled = enabled;

        /// <summary>The panel's second button tells the subscribers of its selection event (AddSelectionSubscriber).</summary>
        private void RaiseSelectionChanged(object sender, System.EventArgs e) => controls.ClickHandler?.Invoke(this, System.EventArgs.Empty);
    }

    // Key types of the string decoder (the lookup panel's InitializeComponent).
    partial class ExpirySelectionForm
    {
        internal sealed class DelegateCache { }
    }

    internal static class CellFormatter
    {
        internal sealed class CellFormatterItem { }
    }
}

namespace IB
{
    // Key types of the string decoder (the lookup panel's InitializeComponent).
    partial class IBDataFeed
    {
        internal sealed class TextKeySource { }
        internal sealed class TextKeyTable { }
        internal sealed class PriceIncrementHolder { }

        static partial class TicksCacheStorage
        {
            internal sealed class TickCacheEntry { }
        }
    }

    static partial class frmLoginNotice
    {
        /// <summary>A copied selection's name is cleared, so it follows the symbol given to it.</summary>
        internal static void SetSelectionText(SymbolSelection selection, string text) => selection.Name = text;
    }
}

namespace IB.Properties
{
    partial class Resources
    {
        internal static int GetSelectedIndex<T0>(T0 list, int key1, int key2) where T0 : ListControl => list.SelectedIndex;
    }
}

namespace IB.Resources
{
    static partial class frmCustomFilterExpiries
    {
        internal static SymbolSelection CloneSymbolSelection(SymbolSelection selection) => selection.CreateCopy();
    }

    // The lookup panel's validation texts are among the obfuscator's encrypted resources, which are not in the source.
    partial class ResourceBatch
    {
        internal static string ValidationTitle() => string.Empty;
        internal static string SymbolMissing() => string.Empty;
        internal static string MultiplierMissing() => string.Empty;
        internal static string ExchangeMissing() => string.Empty;
        internal static string CurrencyMissing() => string.Empty;
    }
}
