using System;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace StrategyPanels
{
    // The proxy holder StrategyPartControl and BasketWarningForm call (ctlStrategy.Holders.cs); no file holds it.
    internal static partial class TradesPanel
    {
        // StrategyPartControl's layout parts and event slots (its designer creates the panels and splitters, its resize
        // logic reads them, its events are kept in the handler fields); no file declares it, its fields are the ones
        // those uses name, typed as the designer creates them (CenterPanel and TopSplitter as their twins).
        [StructLayout(LayoutKind.Auto)]
        internal struct SplitterLayout
        {
            internal bool IsCollapsed;
            internal PanelEx TopPanel;
            internal PanelEx CenterPanel;
            internal PanelEx ChartsPanel;
            internal PanelEx BottomPanel;
            internal ExpandableSplitter TopSplitter;
            internal ExpandableSplitter ChartsSplitter;
            internal ExpandableSplitter BottomSplitter;
            internal EventHandler ExpandHandler;
            internal EventHandler CollapseHandler;
            internal EventHandler ResizeHandler;
            internal EventHandler DockHandler;
            internal EventHandler LayoutHandler;
        }
    }
}
