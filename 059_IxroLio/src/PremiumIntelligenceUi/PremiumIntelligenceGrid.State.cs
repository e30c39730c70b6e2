// The premium intelligence grid's fields, in no file (no piece declares them; its designer .InitializeComponent and the pieces set
// and read them). Written typed by their use: the controls the designer .InitializeComponent creates, the holder calculatorState the
// designer and the pieces reach through, the entry lists, the filters its owner CtlPremiumIntelligence sets, the
// column tables its static constructor fills.
using calneVo;
using galdaLio.Options;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid
    {
        internal sealed class GridState
        {
            public IContainer Components;
            public ToolStripMenuItem FirstMenuItem;
            public ToolStripSeparator MenuSeparator;
            public ToolStripMenuItem SecondMenuItem;
            public ToolStripMenuItem ThirdMenuItem;
            public HandleRef handleReference;
            public System.Threading.Timer refreshTimer;
            public PIEntry piEntry;
            public EventHandler<string> textChanged;
            public EventHandler<AddOptionToStrategyEventArgs> optionAddedHandler;
        }

        private readonly GridState calculatorState = new GridState();
        private PanelEx HostPanel;
        private beeUI.beeSuperGrid superGrid;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem contextMenuItem;

        private readonly List<PIEntry> entries = new List<PIEntry>();
        private List<PIEntry> filteredEntries = new List<PIEntry>();
        private GridRow selectedRow;
        private readonly ConcurrentDictionary<string, HashSet<string>> SymbolGroups = new ConcurrentDictionary<string, HashSet<string>>();
        private Color longColor;
        private Color HighlightColor;

        internal OptionSeries? SelectedOptionSeries;
        internal OptionMoneyness? SelectedMoneyness;
        internal PremiumIntelligenceSignal? PremiumSignal;
        internal CtlPremiumIntelligence PremiumIntelligenceView;
        internal string LSPISettingsFile;

        private static readonly PropertyCategory<ColumnId> RootCategory;
        private static readonly PropertyCategory<ColumnId> ColumnCategories;
        private static readonly Dictionary<ColumnId, string> ColumnHeaders;
        private static readonly Dictionary<ColumnId, string> ColumnTitles;
        private static readonly Dictionary<ColumnId, string> ColumnTooltips;
        private static readonly List<ColumnId> VisibleColumns;
        private static readonly ColumnId[] DefaultSelection;
        private static readonly ColumnId[] GroupOneColumns;
        private static readonly ColumnId[] GroupTwoColumns;
        private static readonly ColumnId[] GroupThreeColumns;

        internal void AddSignalHandler(EventHandler<string> handler)
        {
            calculatorState.textChanged += handler;
        }

        internal void AddOptionToStrategyHandler(EventHandler<AddOptionToStrategyEventArgs> handler)
        {
            calculatorState.optionAddedHandler += handler;
        }
    }
}
