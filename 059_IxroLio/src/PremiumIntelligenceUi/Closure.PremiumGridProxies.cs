// What the premium intelligence grid's pieces (PremiumIntelligenceGrid.cs, .GridEntries, .ColumnCategories, .SignalLoading, .VirtualRows, .SortState, .StrategySaving, .CellValues, .InitializeComponent, .MenuFilters, .Events, .ExportGridColumns) call
// and no file holds: proxy wrappers in the classes the calls name, each doing what its name and arguments say
// (the trailing char/int arguments are obfuscation), and the key types its string lookups take (typeof). The resource
// texts' table is not in the source, so they give no text.
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using System.Security;

namespace IxroLio.Tools
{
    public partial class SkewCalculator
    {
        // The grid's font message (1025): the panel's cells take the control's font.
        [SecuritySafeCritical]
        internal static void SetPanelFont<T0, T1>(T1 panel, T0 font, int key1, int key2) where T0 : class where T1 : GridPanel
        {
            panel.DefaultVisualStyles.CellStyles.Default.Font = font as Font;
        }

        internal sealed class PriceSelectors
        {
        }
    }

    public partial class TriggerLevelsCalculator
    {
        internal sealed class ExpiryDateFilter
        {
        }
    }
}

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence
    {
        internal static object FindGridColumn<T0, T1, T2>(T0 grid, T1 id, T2 panel, char key1, int key2) where T0 : beeSuperGrid where T2 : GridPanel
        {
            return grid.GetColumnByID(id, panel);
        }
    }
}

namespace DataFeed.Utilities
{
    // The settings file's check before it is read (PremiumIntelligenceGrid.SignalLoading): the file is there and opens for reading.
    internal static class OtherFunctions
    {
        internal static bool FileAvailableToRead(string fileName)
        {
            try
            {
                using (new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    return true;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class CtlPremiumIntelligence
    {
        internal static string LookupString002()
        {
            return string.Empty;
        }

        internal static string LookupString004()
        {
            return string.Empty;
        }

        internal static string LookupString005()
        {
            return string.Empty;
        }

        internal static string LookupString006()
        {
            return string.Empty;
        }

        internal static string LookupString007()
        {
            return string.Empty;
        }

        internal static string LookupString014()
        {
            return string.Empty;
        }

        internal static string LookupString015()
        {
            return string.Empty;
        }

        internal static string LookupString016()
        {
            return string.Empty;
        }

        internal static string LookupString017()
        {
            return string.Empty;
        }

        internal static string LookupString018()
        {
            return string.Empty;
        }

        internal static string LookupString019()
        {
            return string.Empty;
        }

        internal static string LookupString020()
        {
            return string.Empty;
        }

        internal static string LookupString021()
        {
            return string.Empty;
        }

        internal static string LookupString022()
        {
            return string.Empty;
        }

        internal static string LookupString026()
        {
            return string.Empty;
        }

        internal static string LookupString027()
        {
            return string.Empty;
        }

        internal static string LookupString028()
        {
            return string.Empty;
        }

        internal static string LookupString029()
        {
            return string.Empty;
        }

        internal static string LookupString030()
        {
            return string.Empty;
        }

        internal static string LookupString031()
        {
            return string.Empty;
        }

        internal static string LookupString032()
        {
            return string.Empty;
        }

        internal static string LookupString033()
        {
            return string.Empty;
        }

        internal static string LookupString035()
        {
            return string.Empty;
        }

        internal static string LookupString036()
        {
            return string.Empty;
        }

        internal static string LookupString037()
        {
            return string.Empty;
        }

        internal static string LookupString038()
        {
            return string.Empty;
        }

        internal static string LookupString039()
        {
            return string.Empty;
        }

        internal static string LookupString040()
        {
            return string.Empty;
        }

        internal static string LookupString041()
        {
            return string.Empty;
        }

        internal static string LookupString045()
        {
            return string.Empty;
        }

        internal static string LookupString046()
        {
            return string.Empty;
        }

        internal static string LookupString047()
        {
            return string.Empty;
        }

        internal static string LookupString049()
        {
            return string.Empty;
        }

        internal static string LookupString050()
        {
            return string.Empty;
        }

        internal static string LookupString051()
        {
            return string.Empty;
        }

        internal static string LookupString053()
        {
            return string.Empty;
        }

        internal static string LookupString055()
        {
            return string.Empty;
        }

        internal static string LookupString056()
        {
            return string.Empty;
        }

        internal static string LookupString057()
        {
            return string.Empty;
        }

        internal static string LookupString058()
        {
            return string.Empty;
        }

        internal static string LookupString059()
        {
            return string.Empty;
        }

        internal static string LookupString062()
        {
            return string.Empty;
        }

        internal static string LookupString065()
        {
            return string.Empty;
        }

        internal static string LookupString066()
        {
            return string.Empty;
        }

        internal static string LookupString067()
        {
            return string.Empty;
        }

        internal static string LookupString068()
        {
            return string.Empty;
        }

        internal static string LookupString069()
        {
            return string.Empty;
        }

        internal static string LookupString071()
        {
            return string.Empty;
        }

        internal static string LookupString072()
        {
            return string.Empty;
        }

        internal static string LookupString073()
        {
            return string.Empty;
        }
    }
}
