// The grid's instance constructor, in no file (CtlPremiumIntelligence.InitializeComponent creates the grid): what its pieces need (designer .InitializeComponent, handle and timer .StrategySaving/.MenuFilters post by, virtual rows .VirtualRows, columns .GridEntries, the handlers Dispose removes).
using System.Runtime.InteropServices;
using System.Threading;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid
    {
        public PremiumIntelligenceGrid()
        {
            InitializeComponent();
            if (!IsHandleCreated) CreateHandle();
            calculatorState.handleReference = new HandleRef(this, Handle);
            calculatorState.refreshTimer = new System.Threading.Timer(StopTimerAndNotify, null, Timeout.Infinite, Timeout.Infinite);
            superGrid.PrimaryGrid.VirtualMode = true;
            superGrid.SortChanged += HandleGridRefresh;
            superGrid.RowDoubleClick += OnRowDoubleClick;
            superGrid.RefreshFilter += HandleRefreshFilter;
            superGrid.LoadVirtualRow += HandleVirtualRow;
            superGrid.GetCellStyle += OnGetCellStyle;
            superGrid.GetCellFormattedValue += FormatGridCell;
            superGrid.Scroll += OnGridScroll;
            superGrid.FilterBeginEdit += HandleFilterBeginEdit;
            superGrid.CellMouseUp += GridCellMouseDown;
            calculatorState.SecondMenuItem.Click += RefreshSelectedEntry;
            BuildColumns();
        }
    }
}
