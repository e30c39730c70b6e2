using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // What PortfolioGridControl2's pieces read and no file holds (its designer is in no file): the highlight
    // colours its static constructor sets, the portfolio, the controls its menu and grid handlers use, a debug log, the
    // double-click setting, the selected strategy rows, the pair filters and the alert grid's column ids.
    internal sealed partial class PortfolioGridControl2
    {
        internal enum MenuState { Open, SaveAs }

        private static Color HighlightColor, HighlightColor2;

        private galdaLio.Portfolio.PortfolioData portfolioData;
        private beeUI.beeSuperGrid strategyGrid;
        private JsonRestSerializer.ChartViewControls exportState = new JsonRestSerializer.ChartViewControls();
        private ColumnCacheEntry selectionState;
        private AlertGridPanel activePanel;
        private ColorDialog colorDialog;
        private ContextMenuStrip contextMenu;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem filterMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem colorMenuItem;

        public MenuState DoubleClickSetting { get; set; }

        // ColumnCacheEntry's debug log of a layout file it could not read.
        private static void ex2sLog(Exception ex)
        {
            zalneBex.Logger.Iceberg.Error(ex);
        }

        private object GetSelectedRows()
        {
            List<SuspendedStrategyPair> pairs = new List<SuspendedStrategyPair>();
            foreach (GridElement element in strategyGrid.PrimaryGrid.GetSelectedRows())
            {
                SuspendedStrategyPair pair = (element as GridRow)?.Tag as SuspendedStrategyPair;
                if (pair != null) pairs.Add(pair);
            }
            return pairs;
        }

        // The strategy menu's filters: a pair with its strategy (export, copy, image) and one with its suspended data (colour).
        internal sealed partial class Selectors
        {
            internal static readonly Selectors Instance = new Selectors();
            internal readonly Func<SuspendedStrategyPair, bool> HasPrimaryValue = pair => pair.GetContext() != null;
            internal readonly Func<SuspendedStrategyPair, bool> HasSecondaryValue = pair => pair.GetSuspendedData() != null;
        }

        internal sealed partial class AlertGridPanel
        {
            internal enum ColumnId { FIRSTOPERAND, OPERATOR, SECONDOPERAND, TEXT, REPEAT, ACTIVE }
        }
    }
}
