// Classes and nested types ctlStrategy and its pieces name and no file holds,
// written from their uses (the proxy holders' members come with the proxies; here only the holders and the state types).
// Also the fields of StrategyPanel.ImportContext and the load-from-portfolio dialog's list.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using Nevron.UI.WinForm.Controls;

namespace IxroLio.Strategy.Resources
{
    internal static partial class ctlStrategy
    {
        // ctlBasket's order-feed state (ctlBasket.cs creates it and fills the queue, feeds and open forms).
        internal sealed class FeedMonitorState
        {
            public bool IsRunning;
            public HashSet<FrmBaseDOM> OpenForms;
            public List<IDataFeed> Feeds;
            public ConcurrentQueue<Tuple<IDataFeed, RealMarketOrder>> QueuedOrders;
            public DevComponents.DotNetBar.SuperGrid.GridRow GridRow;
            // ctlBasket's constructor sets its text right after creating the state, so it exists from the start.
            public NCommand Command = new NCommand();
        }
    }

    internal static partial class ctlBasket
    {
        // frmFullAutoOrderNotification's parts: its components, icon, three labels and the hiding event's handlers.
        internal sealed class ControlGroup
        {
            public EventHandler<bool> ExpandedChanged;
            public IContainer Components;
            public PictureBox IconBox;
            public Label TitleLabel;
            public Label CaptionLabel;
            public Label ValueLabel;
        }
    }

    internal static partial class ctlStrategyLegs
    {
    }
}

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        // The basket grid's column ids (ctlBasket.cs tags its columns with them, the cell handlers switch on them); no file
        // declares the enum, its members are the ones the uses name, in the order of first use.
        internal enum ColumnId
        {
            TradeID,
            TradeDescription,
            Quantity,
            CompleteSymbol,
            LimitPrice,
            Price,
            AccountCode,
            Security,
            Color,
            UserPrice,
            MarkPrice,
            OrderStatus,
            PriceType,
            RequestPrice
        }
    }
}

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy
    {
        // The key type ctlStrategySettingsAdditionalPayoff's resource holder hands the string decoder; only its name is used.
        internal sealed class KeyToken { }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class FrmFutureOptionWarning
    {
    }
}

namespace IxroLio.Strategy.Forms.Basket
{
    // The load-from-portfolio dialog (StrategyPanel.ImportContext opens it with the positions and reads them back); its body is in no
    // file, so it holds only the list it is given.
    internal sealed partial class frmLoadFromPortfolio : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal List<IxroLio.Strategy.Classes.ImportPosition> positions;

        internal frmLoadFromPortfolio(List<IxroLio.Strategy.Classes.ImportPosition> positions)
        {
            this.positions = positions;
        }
    }
}

namespace IxroLio.Strategy.Controls.Equity
{
    internal static partial class ctlEquityChart
    {
    }
}

namespace DataFeed.IB.Interaction
{
    internal static class SharedWrapper
    {
        // ctlBasket.OrderPlacing marks a bought leg at the security's ask.
        internal static double GetAskPrice(Security security)
        {
            return security.Ask;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsForm
    {
        // What changed in the settings; ctlStrategy.FormHandlers tests the values 0 and 2, no use names a member.
        internal enum SettingsChangedArgs
        {
        }
    }

    // The proxy holder StrategyPartControl and BasketWarningForm call (its members are in no file).
    internal static partial class TradesPanel
    {
    }

    internal sealed partial class StrategyPanel
    {
        // The import's state, set by ImportPositions (StrategyPanel.PositionImport) and read by Import (StrategyPanel.ImportContext).
        internal sealed partial class ImportContext
        {
            internal Action<ImportStage> callback;
            internal StrategyPanel Owner;
            internal galdaLio.Underlyings.Underlying underlying;
            internal List<IxroLio.Strategy.Classes.ImportPosition> positions;
            internal bool hasPending;
        }
    }

    internal sealed partial class BasketWarningForm
    {
        // The choice of the form's combo (items 0, 1, 2); no use names a member.
        internal enum ChangeEventArgs
        {
        }
    }
}
