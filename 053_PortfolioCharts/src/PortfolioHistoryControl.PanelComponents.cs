/*
 * Adds to the history control a default accent colour, two small generic helpers and a nested
 * holder class. Each helper reads one value from its first argument and ignores the other two
 * parameters. The holder only groups references to data, panels, tab items, a close button, a
 * layout panel and a selection handler; its empty constructor leaves them all null, so whatever
 * builds the view must assign them before use.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI;


namespace PortfolioCharts
{
    internal sealed partial class PortfolioHistoryControl : IxroLio.UI.AbstractPartControl
    {
        private System.Drawing.Color accentColor = System.Drawing.Color.Blue;

        /// <summary>
        /// Returns the stream's contents through MemoryStream.ToArray, which copies the whole
        /// buffer whatever Position is; neither int argument is read.
        /// </summary>
        internal static byte[] StreamToBytes<T0>(T0 stream, int unused1, int unused2) where T0 : MemoryStream
        {
            return stream.ToArray();
        }

        /// <summary>
        /// Reports the column's IsHFrozen flag; the short and int arguments play no part.
        /// </summary>
        internal static bool IsColumnFrozen<T0>(T0 column, short unused1, int unused2) where T0 : GridColumn
        {
            return column.IsHFrozen;
        }

        internal sealed class PortfolioPanelComponents
        {
            internal PortfolioData portfolioData;
            internal PortfolioLegColorsControl ordersPanel;
            internal PortfolioWorkspace chartPanel;
            internal PortfolioPanel3 ratesPanel;
            internal PortfolioSettingsControl2 ledgerPanel;
            internal ColorSettingsControl statsPanel;
            /// <summary>
            /// Kept as a plain delegate field rather than an event, so any code holding this object
            /// can replace or invoke it directly.
            /// </summary>
            internal EventHandler<EventArgs> selectionChanged;
            internal System.ComponentModel.IContainer components;
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal ButtonX closeButton;
            internal SuperTabControlPanel summaryPanel;
            internal SuperTabItem summaryTab;
            internal SuperTabControlPanel holdingsPanel;
            internal SuperTabItem holdingsTab;
            internal SuperTabControlPanel transactionsPanel;
            internal SuperTabControlPanel performancePanel;
            internal SuperTabItem performanceTab;
            internal SuperTabControlPanel allocationPanel;
            internal SuperTabItem allocationTab;
            internal SuperTabControlPanel notesPanel;
            internal SuperTabItem notesTab;

            internal PortfolioPanelComponents()
            {
            }
        }
    }
}
