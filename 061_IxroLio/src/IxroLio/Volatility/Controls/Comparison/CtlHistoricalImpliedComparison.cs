/*
 * A Windows Forms user control that keeps part of its state in a shared view object instead of its
 * own fields. The selected index and row count live in that object's Margin and Spacing fields and
 * are accessed with volatile reads and writes. The IgnoreMarketSessions flag maps onto its IsDirty
 * field. The title comes from the snapshot cache's file path. One event keeps its subscribers in a
 * private delegate, while the other passes them on to the view's SymbolChanged event.
 */
using elbeRen;
using beeTheoreticals;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using Montecarlo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        private System.Threading.Timer refreshTimer;
        private Color primaryColor;
        private Color secondaryColor;
        private int lastSelectedIndex;
        private VolatilityCharts.SnapshotCache dataSource;
        private System.Threading.Timer pollTimer;
        private EventHandler<SymbolSelection> openChartHandler;
        private IContainer components;
        private beeSuperGrid superGrid;
        private ExpandableSplitter splitter;
        private ToolTip toolTip;
        private System.Windows.Forms.Timer uiTimer;
        private beeTableLayoutPanel layoutPanel;
        private Panel chartHost;
        private PanelEx leftPanel;
        private PanelEx headerPanel;
        private PanelEx bottomPanel;
        private beeTableLayoutPanel layoutPanel2;
        private Label statusLabel;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem contextMenuItem;
        private ToolStripSeparator menuSeparator;
        private CtlSkewnessSimplifiedView.ViewState view;

        /// <summary>
        /// Volatile.Read and Volatile.Write make each access visible across threads without a lock,
        /// but a read followed by a write is not atomic as a pair.
        /// </summary>
        private int GetSelectedIndex()
        {
            return Volatile.Read(ref view.Margin);
        }

        private void SetSelectedIndex(int value)
        {
            Volatile.Write(ref view.Margin, value);
        }

        private int GetRowCount()
        {
            return Volatile.Read(ref view.Spacing);
        }

        private void SetRowCount(int value)
        {
            Volatile.Write(ref view.Spacing, value);
        }

        public string Title
        {
            get
            {
                // With no cache or a blank path, a fixed localized title is used. Otherwise the
                // file name without folder or extension, such as Snapshot for data/Snapshot.csv,
                // is formatted into the second resource string.
                if (string.IsNullOrWhiteSpace(dataSource?.FilePath))
                    return IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LocalizedText02();

                return string.Format(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LocalizedText03(), Path.GetFileNameWithoutExtension(dataSource?.FilePath));
            }
        }

        public bool IgnoreMarketSessions { get => view.IsDirty; set => view.IsDirty = value; }

        public event EventHandler<SymbolSelection> OnOpenChart
        {
            add { openChartHandler += value; }
            remove { openChartHandler -= value; }
        }

        /// <summary>
        /// Handlers are attached to the view's event rather than stored here, so they run whenever
        /// the view raises SymbolChanged.
        /// </summary>
        public event EventHandler<SymbolSelection> OnCreateStrategy
        {
            add { view.SymbolChanged += value; }
            remove { view.SymbolChanged -= value; }
        }

    }
}
