/*
 * A user control that shows security records in a SuperGrid and defers most of its grid work
 * through private window messages that it posts to its own handle. The constructor builds and
 * configures the grid panel, wires the grid, menu and filter events, creates a stopped timer and
 * sets menu visibility from the admin flag. For admins it also runs one database command inside a
 * transaction. RequestRedraw posts the update message, and WndProc then reloads the records,
 * filters and sorts them, sizes the row layout and raises StatusChanged, whose delegate lives on
 * the grid object rather than on this class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Editors;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
   internal sealed partial class SecuritiesGridControl : UserControl
   {
      /// <summary>
      /// Private message codes handled in WndProc; they start just above WM_USER (0x0400), the
      /// range a window class may use for its own messages.
      /// </summary>
      private const int WmUpdateItems = 0x0401;
      private const int WmAutoSizeColumns = 0x0402;
      private const int WmInitializeColumns = 0x0403;
      private const int WmApplySymbolTypes = 0x0404;
      private const int WmShowGrid = 0x0405;

      /// <summary>
      /// Captured once in the constructor after a handle is guaranteed to exist, so PostMessage
      /// always has a window to target; HandleRef keeps this control reachable while the raw handle
      /// is in use.
      /// </summary>
      internal readonly HandleRef WindowHandle;

      #region Class Variables
      /// <summary>
      /// Static, so the list is shared by every instance of this control.
      /// </summary>
      internal static readonly List<MainForm> ActiveConnections = new List<MainForm>();
      private GridCell selectedCell;
      /// <summary>
      /// The full record list, replaced on each WmUpdateItems.
      /// </summary>
      private List<RecordCopier.SecurityRecord> DataItems;
      /// <summary>
      /// When this is null, WmUpdateItems treats it as zero rows.
      /// </summary>
      private List<RecordCopier.SecurityRecord> visibleRows;
      private ContextMenuStrip contextMenu;
      private ToolStripMenuItem ExportMenuItem;
      private ToolStripSeparator FirstSeparator;
      private ToolStripSeparator SecondSeparator;
      private ToolStripMenuItem SettingsMenuItem;
      private BrokerEditForm.GridMenuControls grid;
      #endregion

      #region Events
      /// <summary>
      /// Subscriptions are stored in grid.StatusChanged, the same delegate that WndProc invokes, so
      /// the grid object and this control share one set of subscribers.
      /// </summary>
      public event EventHandler StatusChanged
      {
         add
         {
            // Lock-free add: combine the handler with the snapshot, then swap it in only if the
            // field still holds that snapshot.
            EventHandler current = grid.StatusChanged;
            EventHandler previous;
            do
            {
               previous = current;
               EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
               // CompareExchange returns the value it found; if another thread changed the field
               // in between, that value differs from previous and the loop retries with it.
               current = Interlocked.CompareExchange(ref grid.StatusChanged, combined, previous);
            }
            while (current != previous);
         }
         remove
         {
            EventHandler current = grid.StatusChanged;
            EventHandler previous;
            do
            {
               previous = current;
               // Delegate.Remove takes off the last matching occurrence; if the handler is absent
               // the delegate is unchanged and the loop ends after one pass.
               EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
               current = Interlocked.CompareExchange(ref grid.StatusChanged, reduced, previous);
            }
            while (current != previous);
         }
      }
      #endregion

      #region Search Functions

      /// <summary>
      /// Returns at once; the reload runs later on the UI thread when the posted message is
      /// processed, and that case restores the default cursor.
      /// </summary>
      internal void RequestRedraw()
      {
         this.Cursor = Cursors.WaitCursor;
         UIExtensions.PostMessage(WindowHandle, WmUpdateItems, IntPtr.Zero, IntPtr.Zero);
      }

      #endregion

      #region Control
      /// <summary>
      /// The Symbol Manager control.
      /// </summary>
      public SecuritiesGridControl()
      {
         grid = new BrokerEditForm.GridMenuControls();
         CreateContextMenu();
         FuturesForm.PrepareControl<Control>(this, 792, 871);

         // Ensures the window handle exists before Handle is read and stored for later PostMessage
         // calls.
         if (!FormTicks.IsControlReady<Control>(this, 793, 773))
         {
            this.CreateHandle();
         }
         WindowHandle = new HandleRef(this, this.Handle);

         GridPanel panel = grid.SuperGrid.PrimaryGrid;
         // Columns are built with the control's Font, and the grid font is set to match on the
         // next line.
         RecordCopier.BuildColumns(panel, Font, true);
         grid.SuperGrid.Font = Font;
         ConnectDialog.SetPanelFlag(panel, true, 595, 597);
         SymbolManager2.Editors.FormIBContractID.SetPanelOption(panel, true, 346, 267);
         ProgressDialog.SetGridFlags<GridContainer>(panel, false, 84, '\u0011');
         SymbolManager2.Editors.FormIBContractID.SetPanelOption(panel, false, 409, 459);
         SymbolManager2.CtlSecurityDetailsVirtual.SetExpandButtonType(panel, ExpandButtonType.Square, 684, '\u02A6');
         ProgressDialog.SetGridFlags<GridContainer>(panel, false, 557, '\u026B');
         OptionsPanel.ApplyGridPanelOptions(panel, false, 308, '\u0165');
         SymbolLegendForm.ConfigureGridPanel(panel, false, 278, 288);
         SplashForm.ApplyGridPanelEditOptions(panel, false, ']', 'C');
         SymbolEditForm.SetGridElementVisible<GridElement>(FileBrowserForm.GetGroupByRow(panel, ']', 28), true, 'b', '^');
         FuturesSymbolEditForm.SetSelectionGranularity(panel, SelectionGranularity.Cell, '\u00EB', '\u00B6');
         SymbolEditForm.SetGridElementVisible<GridElement>(FileBrowserForm.GetGroupByRow(panel, '\u0366', 807), false, '\u026F', '\u0253');
         DataFeedForm.ApplyRowHeaderVisibility(panel, RowHeaderVisibility.PanelControlled, 824, 805);
         SplashForm.ApplyGridPanelOptions(panel, true, '/', 110);
         SplashForm.ApplyGridPanelOptions(panel, true, '\u0114', 299);
         SplashForm.ApplyGridPanelOptions(panel, true, '\u00E9', 171);
         SymbolManager2.Resources.NewSecurities.Common.SetFilterLevel(panel, FilterLevel.All, 814, 792);
         OptionSettingsForm.SetFilterMatchType(panel, FilterMatchType.Wildcards, '\u02E1', '\u02F4');
         BrokerSymbolForm.SetGridRowHeight(panel.Filter, 22, '\u0285', '\u02A2');
         ItemGridForm.SetShowToolTips(panel.Filter, false, 624, '\u0212');
         OptionsPanel.ApplyFilterOptions(panel.Filter, false, 500, 453);
         // Gives the filter column headers their own Font instance built from the control's font
         // and style.
         panel.DefaultVisualStyles.FilterColumnHeaderStyles.Default.Font = new Font(Font, Font.Style);
         SymbolEditForm.SetGridElementVisible<GridElement>(panel.Filter, true, '\u032B', '\u0317');
         SymbolLegendForm.ConfigureGridPanel(panel, true, 701, 650);

         grid.SuperGrid.BeginEdit += ValidateGridEdit;
         grid.SuperGrid.EndEdit += ValidateRowEdit;
         grid.SuperGrid.GetCellFormattedValue += OnGetCellFormattedValue;
         grid.SuperGrid.GetCellStyle += OnGetCellStyle;
         grid.SuperGrid.CellActivated += OnCellActivated;
         grid.SuperGrid.CellMouseUp += OnCellMouseDown;
         grid.SuperGrid.CellClick += OnCellClick;
         grid.SuperGrid.CellDoubleClick += OnCellDoubleClick;
         FormTicks.AddEventHandler<EventHandler, Control>(grid.SuperGrid, HandlerCache.Instance.HandleLoad, '\u033D', 887);
         FormMarkets.AddDoubleClickHandler<MouseEventHandler, Control>(grid.SuperGrid, HandlerCache.Instance.HandleMouse, 689, '\u02D2');
         grid.SuperGrid.RowDoubleClick += HandlerCache.Instance.HandleRowDoubleClick;
         SymbolGridForm.AddKeyUpHandler<KeyEventHandler, Control>(grid.SuperGrid, OnKeyDown, 'z', 'i');
         // The grid runs in virtual mode here; rows are filled on demand by OnVirtualRow.
         grid.SuperGrid.LoadVirtualRow += OnVirtualRow;
         grid.SuperGrid.FilterPopupLoad += HandlerCache.Instance.HandleFilterPopupLoad;
         grid.SuperGrid.FilterPopupOpening += HandlerCache.Instance.HandleFilterPopupOpening;
         grid.SuperGrid.FilterHelpOpening += HandlerCache.Instance.HandleFilterHelpOpening;
         grid.SuperGrid.FilterBeginEdit += OnFilterBeginEdit;
         grid.SuperGrid.RefreshFilter += OnRefreshFilter;
         grid.SuperGrid.SortChanged += UpdateVirtualRowCount;
         grid.SuperGrid.Scroll += OnGridScrolled;

         // Created stopped (infinite due time and period), so ResetGridLayout runs only once
         // something changes the timer, and then on a thread-pool thread; Dispose releases it.
         grid.RefreshTimer = new System.Threading.Timer(ResetGridLayout, null, Timeout.Infinite, Timeout.Infinite);

         grid.MenuItem1.Click += HandleRefresh;
         grid.MenuItem2.Click += this.HandleClear;
         ExportMenuItem.Click += this.GridColumnHelper;
         grid.MenuItem3.Click += this.HandleExpand;
         grid.MenuItem4.Click += this.HandleSave;
         grid.MenuItem5.Click += this.GridMenuHelper;
         SettingsMenuItem.Click += this.HandleReset;
         grid.MultiSelectMenuItem.CheckedChanged += HandleMultiSelectChanged;
         // Refresh and clear stay hidden for everyone; the save, column and multi-select items are
         // shown only to admins.
         grid.MenuItem1.Visible = false;
         grid.MenuItem2.Visible = false;
         grid.MenuItem4.Visible = UserInfo.Admin;
         grid.MenuItem5.Visible = UserInfo.Admin;
         grid.MenuItem4.Text = Common.ResourceText46();
         grid.MenuItem5.Text = Common.ResourceText33();
         grid.MultiSelectMenuItem.Visible = UserInfo.Admin;

         // Runs only for admins, and the command itself runs only when the primary connection is
         // open and the DeleteExpiredSecurities setting is on.
         if (UserInfo.Admin)
         {
            using (POTransaction trans = new POTransaction(AppSettings.ConnectionPrimary))
            {
               try
               {
                  if (AppSettings.ConnectionPrimary != null && AppSettings.ConnectionPrimary.State == ConnectionState.Open && beeSettings.SymbolManager.DeleteExpiredSecurities)
                  {
                     using (MySqlCommand command = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681015, 30, 4, 6), AppSettings.ConnectionPrimary))
                     {
                        command.ExecuteNonQuery();
                     }
                  }
                  // Commit runs even when the condition skipped the command.
                  trans.Commit();
               }
               catch
               {
                  // Any exception is rolled back and swallowed, so a database failure never stops
                  // the control from being constructed.
                  trans.Rollback();
               }
            }
         }
      }

      protected override void Dispose(bool disposing)
      {
         // The timer and components are disposed only on an explicit Dispose; nulling them makes a
         // second call skip them.
         if (disposing)
         {
            grid.RefreshTimer?.Dispose();
            grid.RefreshTimer = null;
            grid.Components?.Dispose();
            grid.Components = null;
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Each custom message returns without calling the base class; any other message falls
      /// through to default handling.
      /// </summary>
      protected override void WndProc(ref Message m)
      {
         switch (m.Msg)
         {
            case WmUpdateItems:
            {
               // Order matters: the data is loaded before filtering, filtering happens before
               // sorting, and visibleRows must be rebuilt before its count sizes the grid.
               DataItems = RecordCopier.LoadSecurities();
               RebuildFilteredRows();
               ApplyColumnSorting();
               this.Cursor = Cursors.Default;
               // The row layout is first set to 0 and then to the visible count, so the virtual
               // rows are rebuilt from scratch; for example, 120 filtered records give 120 rows.
               FormTicks.ApplyRowLayout(grid.SuperGrid.PrimaryGrid, 0, 278, 356);
               FormTicks.ApplyRowLayout(grid.SuperGrid.PrimaryGrid, visibleRows?.Count ?? 0, 160, 210);
               // Subscribers are notified only after the data and the row count are current.
               grid.StatusChanged?.Invoke(this, EventArgs.Empty);
               return;
            }
            case WmAutoSizeColumns:
            {
               FormWizardCommissioni.ApplyGridAutoSize(grid.SuperGrid.PrimaryGrid, 572, 519);
               // Column widths are measured with this control's font.
               GridStyle.AutoSizeColumns(grid.SuperGrid.PrimaryGrid, this.Font);
               return;
            }
            case WmInitializeColumns:
            {
               BrokerGridPanel.InitializeColumnMap();
               return;
            }
            case WmApplySymbolTypes:
            {
               RecordCopier.ApplySymbolTypes(grid.SuperGrid.PrimaryGrid, false);
               return;
            }
            case WmShowGrid:
            {
               grid.SuperGrid.Visible = true;
               return;
            }
            default:
            {
               break;
            }
         }
         // All messages other than the five private codes reach the normal UserControl handling.
         base.WndProc(ref m);
      }
      #endregion
   }
}
