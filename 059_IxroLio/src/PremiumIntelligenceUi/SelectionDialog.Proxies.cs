using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

// What the symbol selection dialog (SelectionDialog.cs) names and no file holds: the holder of its three controls, the
// name wrapper that makes its list keys, the text of its all-symbols entry and a type its string lookups take as a key.
namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class PIEntry
    {
        // The dialog's controls, as its InitializeComponent creates and lays them out.
        internal sealed class ControlGroup
        {
            internal ComboBoxEx ComboBox;
            internal ButtonX PrimaryButton;
            internal ButtonX SecondaryButton;
        }
    }

    public partial class PremiumIntelligenceData
    {
        // Gives the display name of a saved file (the dialog's list keys, the panel's title); how it is encoded is not
        // pinned by its callers, so the name is handed back as it is.
        internal static string EncodeName(string name, char key1 = '\0', char key2 = '\0')
        {
            return name;
        }
    }

    public partial class CtlPremiumIntelligence
    {
        // A type the dialog's string lookups take as a key (typeof); no file declares it.
        internal sealed class ChainLookupState
        {
        }
    }
}

namespace IxroLio.Tools.Resources
{
    // The premium intelligence panel's resource texts: their table is not in the source, so they give no text.
    internal sealed partial class CtlPremiumIntelligence
    {
        internal static string LookupString044()
        {
            return string.Empty;
        }
    }
}
