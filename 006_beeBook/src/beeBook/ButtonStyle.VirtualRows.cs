/*
 * Gathers thin static forwarders and two field-only classes nested in ButtonStyle. Each generic
 * helper in ControlHelpers makes exactly one member access or call on its first argument and hands
 * back the result, and its generic constraint fixes which base type that argument must have.
 * Callers send grid styling, virtual-row lookup, market-depth reads, symbol lookups, combo-box
 * setup and stream reads through these helpers. ViewState, RibbonHost and MultiLegState have no
 * methods, so whoever fills their fields decides their lifetime and which thread touches them. The
 * helpers keep no state of their own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using calneVo;
using beeUI;

namespace beeBook
{
    #region Button Style
    public partial class ButtonStyle
    {
        internal sealed partial class ControlHelpers
        {
            /// <summary>
            /// Reads Offers straight from the depth item with no range or null check, so a null
            /// item fails at the property access instead of yielding zero.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static int GetOfferCount<T>(T item, int key1, int key2) where T : MarketDepthItem
            {
                return item.Offers;
            }

            /// <summary>
            /// Assigns only Color2 of the SuperGrid Background. Any other colour already set on
            /// that background is not touched by this helper.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static void SetBackgroundColor2<T>(T background, Color color, int key1, char key2) where T : DevComponents.DotNetBar.SuperGrid.Style.Background
            {
                background.Color2 = color;
            }

            /// <summary>
            /// Accepts any VisualStyle subtype through the constraint, so one helper serves every
            /// style object that exposes TextColor.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static void SetTextColor<T>(T style, Color color, char key1, char key2) where T : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
            {
                style.TextColor = color;
            }

            /// <summary>
            /// Returns the panel's VirtualRows collection. Pair it with GetRowAt, which indexes
            /// into the collection this returns.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static GridVirtualRows GetVirtualRows<T>(T panel, char key1, char key2) where T : GridPanel
            {
                return panel.VirtualRows;
            }

            /// <summary>
            /// The indexer result is cast explicitly to GridRow, so an element of another type
            /// throws InvalidCastException. The index is not checked here; the collection's indexer
            /// handles out-of-range values.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static GridRow GetRowAt<T>(T rows, int index, int key1, char key2) where T : GridVirtualRows
            {
                return (GridRow)rows[index];
            }

            /// <summary>
            /// Passes the selection to TimeAndSalesCollection.GetTimeAndSales and returns its
            /// result unchanged, including whatever it gives for an unknown symbol.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static TimeAndSales FindTimeAndSales<T>(T selection, char key1, int key2) where T : SymbolSelection
            {
                return TimeAndSalesCollection.GetTimeAndSales(selection);
            }

            /// <summary>
            /// Returns DataManager.GetPendingQty for the selection unchanged, as a double.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static double GetPendingQuantity<T>(T selection, short key1, int key2) where T : SymbolSelection
            {
                return DataManager.GetPendingQty(selection);
            }

            /// <summary>
            /// Forwards to TickCache.TryGetLast and returns the double as is. Nothing here checks
            /// for a missing last price, so callers must handle whatever value the cache reports in
            /// that case.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static double GetLastPrice2<T>(T selection, short key1, int key2) where T : SymbolSelection
            {
                return TickCache.TryGetLast(selection);
            }

            /// <summary>
            /// Windows Forms rejects a ComboBoxStyle outside the enum with
            /// InvalidEnumArgumentException, and that exception reaches the caller.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static void SetDropDownStyle<T>(T comboBox, ComboBoxStyle style, short key1, char key2) where T : ComboBox
            {
                comboBox.DropDownStyle = style;
            }

            /// <summary>
            /// GetExecutingAssembly is called inside this helper. The result is therefore the
            /// assembly that contains ControlHelpers, whichever assembly the caller comes from.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static global::System.Reflection.Assembly GetHostAssembly(char key1, char key2)
            {
                return global::System.Reflection.Assembly.GetExecutingAssembly();
            }

            /// <summary>
            /// Stream.Read may return fewer bytes than count and returns 0 at end of stream.
            /// Callers that need a full buffer must loop until they reach the total or get 0.
            /// </summary>
            [global::System.Security.SecuritySafeCritical]
            internal static int ReadChunk<T>(T stream, byte[] buffer, int offset, int count, short key1, char key2) where T : global::System.IO.Stream
            {
                return stream.Read(buffer, offset, count);
            }

            /// <summary>
            /// Holds a single RibbonControl reference for code that needs to pass the ribbon around
            /// as one object.
            /// </summary>
            internal sealed class RibbonHost
            {
                internal DevComponents.DotNetBar.RibbonControl Ribbon;
            }

            /// <summary>
            /// Bundles counters, sample values, timing data, thread-safe wrappers and the controls
            /// of one view. Every field starts at its default (null, 0, false, DateTime.MinValue)
            /// until something assigns it.
            /// </summary>
            internal sealed class ViewState
            {
                internal int PointCount;
                internal int Index;
                internal bool IsLoaded;
                internal double LastValue;
                internal object Source;
                internal List<double> Samples;
                internal DateTime LastUpdate;
                internal double MaxValue;
                internal Color LineColor;
                /// <summary>
                /// System.Threading.Timer runs its callback on a thread-pool thread. Code in that
                /// callback must marshal to the UI thread before touching the labels, panels or
                /// grid held here.
                /// </summary>
                internal System.Threading.Timer RefreshTimer;
                internal IChartSource ChartSource;
                internal bool IsRunning;
                internal List<IChartSource> ChartSources;
                internal ThreadSafeDouble SafeProgress;
                internal ThreadSafeBool SafeCancel;
                internal EventHandler<EventArgs> ProgressHandler;
                internal EventHandler<EventArgs> CompletedHandler;
                internal beeTableLayoutPanel MainLayout;
                internal Nevron.UI.WinForm.Controls.NProgressBar ProgressBar;
                internal Label ProgressLabel;
                internal Label TitleLabel;
                internal Label DetailLabel;
                internal ContextMenuStrip OptionsMenu;
                internal ToolStripMenuItem ShowItem;
                internal ToolStripMenuItem HideItem;
                internal ToolStripMenuItem ResetItem;
                internal ToolStripMenuItem SaveItem;
                internal ToolStripMenuItem LoadItem;
                internal beeTableLayoutPanel ContentLayout;
                internal Label FooterLabel;
                internal PanelEx HeaderPanel;
                internal PanelEx FooterPanel;
                internal SuperTabControl Tabs;
                internal SuperTabControlPanel TabPanel;
                internal Panel LeftPanel;
                internal ButtonX OkButton;
                internal Panel RightPanel;
                internal Panel CenterPanel;
                internal Panel ToolbarPanel;
                internal Label HintLabel;
                internal Label CaptionLabel;
                internal Label SummaryLabel;
                internal beeUI.beeSuperGrid DataGrid;
                internal DevComponents.DotNetBar.SuperGrid.GridColumn SymbolColumn;
                internal DevComponents.DotNetBar.SuperGrid.GridColumn BidColumn;
                internal DevComponents.DotNetBar.SuperGrid.GridColumn AskColumn;
                internal DevComponents.DotNetBar.SuperGrid.GridColumn VolumeColumn;
                internal ButtonX AddButton;
                internal ButtonX RemoveButton;
                internal ButtonX ClearButton;
                internal DevComponents.DotNetBar.SuperGrid.GridColumn StatusColumn;
                internal DevComponents.DotNetBar.SuperGrid.GridColumn NoteColumn;
                internal DevComponents.DotNetBar.SuperGrid.GridColumn TotalColumn;
                internal ButtonX CancelButton;
            }
        }

        /// <summary>
        /// Holds the state for one multi-leg symbol display: the symbol itself, thread-safe holders
        /// for the symbol, position, flag and totals, and the controls that show them. All fields
        /// stay at their defaults until filled.
        /// </summary>
        internal sealed class MultiLegState
        {
            internal MultiLegSymbol Symbol;
            /// <summary>
            /// Symbol and SafeSymbol are separate fields, so assigning one does not update the
            /// other. Code that changes the symbol must keep the two consistent itself.
            /// </summary>
            internal ThreadSafeObject<MultiLegSymbol> SafeSymbol;
            internal ThreadSafeObject<OpenPosition> SafePosition;
            internal ThreadSafeBool SafeFlag;
            internal ThreadSafeDouble SafeTotal;
            internal ThreadSafeDouble SafeAverage;
            internal Color HighlightColor;
            internal ButtonStyle Style;
            internal string Caption;
            internal bool IsActive;
            internal ProfitLossPrice ProfitLoss;
            internal object Tag;
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label StatusLabel;
            internal Panel TopPanel;
            internal Panel MiddlePanel;
            internal Panel BottomPanel;
            internal Panel SidePanel;
            internal beeUI.beeSuperGrid Grid;
            internal ButtonX CloseButton;
            internal Label NoteLabel;
            internal ButtonX ActionButton;
            internal beeTableLayoutPanel ButtonLayout;
            internal Label HeaderLabel;
            internal Label FooterLabel;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn PriceColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn QuantityColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn TimeColumn;
            internal ContextMenuStrip ContextMenu;
            internal ToolStripMenuItem CopyItem;
            internal ToolStripMenuItem PasteItem;
            internal ToolStripMenuItem DeleteItem;
            internal ToolStripMenuItem EditItem;
            internal ToolStripMenuItem RefreshItem;
            internal ToolStripMenuItem ExportItem;
            internal ContextMenuStrip GridContextMenu;
            internal Panel ResizePanel;
            internal Label InfoLabel;
            internal Panel SpacerPanel;
        }
    }
    #endregion
}
