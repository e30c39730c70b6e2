// The proxy members its position import (PositionImportControl.4)
// calls and no file holds, each as the twin StrategyPanel.PositionImport does at the same step: the account of broker parameters
// (GetAccountString there; the plain twin StrategyPartControl.ImportPositions reads Account), the underlying's data feed
// (FrmFutureOptionWarning.GetDataFeed), a symbol's feed (frmPendingOrdersWarning.FindDataFeed), and the log arguments:
// the symbol's Identifier and Name and the invariant culture of the quantities (ctlStrategy.GetCultureFromKey; the
// file's own last log line passes CultureInfo.InvariantCulture there). For StrategyPartControl.ImportPositions: its
// empty-import dialog, as StrategyPanel.PositionImport's ShowTaskForm at the same step. The progress form of the three imports is
// beeUI's frmProgress, as StrategyPanel.PositionImport's proxy names say (create, notify setup, show, stay on top). For
// StrategyPanel.PositionImport: the account read and written back as the plain twin does. The trailing keys are obfuscation.
using System.Globalization;
using DataFeed;
using galdaLio.Underlyings;

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static string GetPortfolio(BrokerOrderParameters parameters)
        {
            return parameters.Account;
        }
    }

    internal sealed partial class frmPendingOrdersWarning
    {
        internal static CultureInfo GetNumberFormat()
        {
            return CultureInfo.InvariantCulture;
        }
    }
}

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        internal static IDataFeed ctlGetPortfolio(Underlying underlying)
        {
            return underlying.DataFeed;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlTrades
    {
        internal static IDataFeed GetDataFeed(SymbolSelection symbol)
        {
            return AvailableDataFeeds.GetBySymbolSelection(symbol);
        }
    }

    internal sealed partial class ctlGeneral
    {
        internal static string GetSymbolSelectionName(SymbolSelection symbol)
        {
            return symbol.Name;
        }
    }
}

namespace IxroLio.Strategy.Properties
{
    internal partial class Resources
    {
        internal static System.Windows.Forms.Form ShowModalDialog(string title, string message, bool modal, System.Windows.Forms.IWin32Window owner)
        {
            return beeUI.beeDialogs.ShowTaskWarning(title, message, modal, owner);
        }
    }
}

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static string ParseSymbolSelectionBundleName(SymbolSelection symbol)
        {
            return symbol.Identifier;
        }
    }
}

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlTrades
    {
        internal static beeUI.frmProgress ShowProgress(string title, bool cancellable, System.Action onCancelled)
        {
            return beeUI.frmProgress.CreateProgress(title, cancellable, onCancelled);
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategy
    {
        internal static void SetProgressMaximum(beeUI.frmProgress progress, int total)
        {
            progress.NotifySetup(total);
        }
    }

    internal static partial class ctlStrategyLegs
    {
        internal static void SetProgressStayOnTop(beeUI.frmProgress progress, int key1, int key2)
        {
            progress.SetStayOnTop();
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static beeUI.frmProgress CreateProgressForm<T0, T1>(T1 title, bool cancellable, T0 onCancelled, int key1, char key2) where T0 : class where T1 : class
        {
            return beeUI.frmProgress.CreateProgress(title as string, cancellable, onCancelled as System.Action);
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2
    {
        internal static void NotifyProgressSetup(beeUI.frmProgress progress, int total, int key1, int key2)
        {
            progress.NotifySetup(total);
        }
    }

    internal sealed partial class ExposureGridControl
    {
        internal static void ShowProgress(beeUI.frmProgress progress, int key1, int key2)
        {
            progress.Show();
        }
    }

    internal sealed partial class PriceFilterDialog
    {
        internal static void SetAccountString<T0, T1>(T1 parameters, T0 account, char key1, int key2) where T0 : class where T1 : BrokerOrderParameters
        {
            parameters.Account = account as string;
        }
    }
}

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static string GetAccountString<T0>(T0 parameters, int key1, int key2) where T0 : BrokerOrderParameters
        {
            return parameters.Account;
        }
    }
}
