using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;

namespace DataFeed
{
    // Field holders that the obfuscator moved into these classes; written from the members their users read and set.

    public partial class BookSettingsControl
    {
        internal struct TimestampHolder
        {
            public DateTime Timestamp;
        }
    }

    public partial class HistoryContextEvents
    {
        internal struct ElapsedState
        {
            public bool Ⴄ;
            public TimeSpan Ⴓ;
        }
    }

    public partial class ChartSourceAssetElement
    {
        internal struct ComponentHolder
        {
            public IContainer Components;
            public EventHandler ChangedHandler;
            public EventHandler ClosedHandler;
            public bool Initialized;
        }
    }

    public partial class OpenInterestExport
    {
        public partial class ChartDataItem
        {
            internal struct FormControls
            {
                public IContainer Components;
                public IDataFeed Feed;
                public beeTableLayoutPanel LayoutPanel;
                public ButtonX Button;
                public PanelEx Panel;
            }
        }
    }

    public partial class LoginControl
    {
        internal struct LoginViewControls
        {
            public beeSuperGrid OrdersGrid;
            public Panel ColorPanel;
            public ButtonX FilterButton;
            public ButtonX ActionButton;
            public PanelEx MainPanel;
            public ToolStripMenuItem EditOrderMenuItem;
            public ToolStripMenuItem OpenDomMenuItem;
            public ToolTip ToolTip;
            public ThreadSafeObject<string> StatusText;
            public List<SingleRealMarketOrder> Orders;
            public List<string> Symbols;
            public HandleRef Handle;
            public bool IsBusy;
            public bool IsLoaded;

            public beeSuperGrid Grid => OrdersGrid;
            public ToolTip Tooltip => ToolTip;
            public PanelEx ContentPanel => MainPanel;
        }
    }
}

namespace DataFeed
{
    public partial class CtlHistoryParameters
    {
        internal struct ChartRecord
        {
            public Guid Id;
            public bool IsActive;
            public string Label;
            public ChartSelection Selection;
            public ThreadSafeLong Counter;
        }
    }

    public partial class OpenInterestByExpiry
    {
        public partial class ChartDataItem
        {
            internal struct LayoutInfo
            {
                public string Title;
                public string Subtitle;
                public TimeSpan Duration;
                public int Position;
                public beeTableLayoutPanel LeftPanel;
                public beeTableLayoutPanel RightPanel;
            }
        }
    }

    /// <summary>
    /// Field holders and proxy wrappers its callers name here (written from their calls; the trailing
    /// char/int arguments are obfuscation and are ignored).
    /// </summary>
    internal static partial class SecurityTypeConverter
    {
        internal static int ComputeSignCode(double value, int key1, int key2) => Math.Sign(value);

        internal static DateTime OffsetDateTime(ref DateTime date, int days, int key1, int key2) => date.AddDays(days);

        internal static string GetBaseDirectory<T0>(T0 domain, char key1, char key2) where T0 : class => (domain as AppDomain).BaseDirectory;
    }
}

namespace App.Charting
{
    internal sealed partial class BarAggregation
    {
        internal enum LoadFlags
        {
            None,
            Refresh
        }
    }

    /// <summary>The buttons of an OrderButtonPanel.</summary>
    internal struct OrderControls
    {
        public IContainer Components;
        public PanelEx ButtonPanel;
        public ButtonX ApplyButton;
        public ButtonX CancelButton;
        public ButtonX CloseButton;
        public ButtonX HelpButton;
        public ButtonX OkButton;
    }

    /// <summary>Holds the controls of the combo order confirmation form (RealMarketOrderForm).</summary>
    internal static partial class AccountDetailsForm
    {
        internal struct OrderDialogControls
        {
            public DataFeed.ComboRealMarketOrder comboOrder;
            public ButtonX confirmButton;
            public PanelEx contentPanel;
            public Label firstLabel;
            public Label secondLabel;
            public Label thirdLabel;
            public DevComponents.DotNetBar.LabelX headerLabel;
            public DevComponents.DotNetBar.StyleManagerAmbient styleAmbient;
        }
    }
}
