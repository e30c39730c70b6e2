/*
 * Shows one security's details in a grid and lets the user create futures or options chains,
 * delete the selected row, set dividends and change ownership from a context menu. The constructor
 * sets up the grid's primary panel, hooks grid and menu events, and shows the ownership items only
 * to admins. SetSecurityID rebuilds the grid for a security, then posts a message to its own
 * window; WndProc handles it by expanding every row once the current call has returned. The chain
 * actions and item deletion end by calling SetSecurityID again, so the grid is rebuilt and
 * re-expanded after each change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.GridEditing;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2.Editors;
using SymbolManager2.Resources.Forms;

namespace SymbolManager2
{
  public partial class CtlSecurityDetailsVirtual : UserControl
  {
    /// <summary>
    /// Captured once in the constructor from this control's own handle, so messages posted to it
    /// come back through WndProc below.
    /// </summary>
    private readonly HandleRef gridHandle;

    /// <summary>
    /// Holds -1 until a valid id is set; the public actions check for a value below 1 and do
    /// nothing in that case.
    /// </summary>
    private int securityId;

    private IContainer components;

    private beeSuperGrid superGrid;

    private ContextMenuStrip contextMenu;

    private ToolStripMenuItem deleteMenuItem;

    private ToolStripSeparator firstSeparator;

    private ToolStripSeparator secondSeparator;

    private ToolStripMenuItem reportMenuItem;

    private ToolStripMenuItem exportMenuItem;

    private ToolStripSeparator thirdSeparator;

    private ToolStripMenuItem closeMenuItem;

    /// <summary>
    /// Besides menu items, it holds gridCell, the cell that DeleteSelectedItem acts on.
    /// </summary>
    private SymbolEditForm.MenuItems gridSelection = new SymbolEditForm.MenuItems();

    public CtlSecurityDetailsVirtual()
    {
      this.securityId = -1;
      this.InitializeComponent();
      FuturesForm.PrepareControl((Control)this, 776, 887);
      // Makes sure a window handle exists before the next line reads Handle to build gridHandle.
      if (!FormTicks.IsControlReady((Control)this, 449, 477))
        this.CreateHandle();
      this.gridHandle = new HandleRef((object)this, this.Handle);
      // Builds the columns and sets display, edit, expand and selection options on the primary
      // panel before any data is loaded into the grid.
      RecordCopier.BuildColumns(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u02F3', '\u02E7'), OptionsPanel.GetControlFont((Control)this, '\u0199', 452), false);
      OptionsPanel.ApplyGridFont(this.superGrid, OptionsPanel.GetControlFont((Control)this, '\u01BC', 481), 792, 773);
      ConnectDialog.SetPanelOption(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0305', '\u0311'), true, 216, 222);
      FormIBContractID.SetPanelFlag(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u010D', '\u0119'), true, 137, 216);
      ProgressDialog.SetGridFlags(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u010F', '\u011B'), false, 738, '\u02A7');
      FormIBContractID.SetPanelFlag(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0255', '\u0241'), false, 803, 881);
      this.SetExpandButtonType(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u015A', '\u014E'), ExpandButtonType.Circle, 223, '\u00D5');
      ProgressDialog.SetGridFlags(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0011', '\u0005'), true, 775, '\u0301');
      OptionsPanel.ApplyGridPanelOptions(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0199', '\u018D'), true, 120, ')');
      SymbolLegendForm.ConfigureGridPanel(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u02A6', '\u02B2'), true, 968, 1022);
      SplashForm.ApplyGridPanelEditOptions(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u026B', '\u027F'), false, '\u0248', '\u0256');
      SymbolEditForm.SetGridElementVisible(FileBrowserForm.GetGroupByRow(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0165', '\u0171'), '\u0288', 713), false, '\u0120', '\u011C');
      FuturesSymbolEditForm.SetSelectionGranularity(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0181', '\u0195'), SelectionGranularity.Cell, '\u0305', '\u0358');
      // These grid events are attached once here and are never detached in this class.
      this.superGrid.BeginEdit += new EventHandler<GridEditEventArgs>(this.OnGridEditStarting);
      this.superGrid.EndEdit += new EventHandler<GridEditEventArgs>(this.OnGridEditCommitting);
      this.superGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.OnGetCellFormattedValue);
      this.superGrid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(this.OnGetCellStyle);
      this.superGrid.CellActivated += new EventHandler<GridCellActivatedEventArgs>(this.OnCellActivated);
      this.superGrid.CellMouseUp += new EventHandler<GridCellMouseEventArgs>(this.OnCellMouseDown);
      this.superGrid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(this.OnCellDoubleClick);
      this.superGrid.AfterExpand += new EventHandler<GridAfterExpandEventArgs>(this.OnAfterExpand);
      this.superGrid.CellClick += new EventHandler<GridCellClickEventArgs>(this.OnCellClick);
      this.superGrid.KeyUp += new KeyEventHandler(this.HandleGridKeyDown);
      // Each menu item is wired to its own handler here. Which action an item triggers depends on
      // this wiring, not on the item's field name.
      this.gridSelection.copyMenuItem.Click += new EventHandler(this.OnNewFuturesChainClick);
      this.deleteMenuItem.Click += new EventHandler(this.OnNewOptionsChainClick);
      this.gridSelection.pasteMenuItem.Click += new EventHandler(this.OnSetDividendsClick);
      this.exportMenuItem.Click += new EventHandler(this.OnTakeOwnershipClick);
      this.gridSelection.editMenuItem.Click += new EventHandler(this.OnGiveOwnershipClick);
      this.closeMenuItem.Click += new EventHandler(this.OnDeleteSelectedItemClick);
      // Non-admins never see the two ownership-related items or the separator before them.
      this.exportMenuItem.Visible = UserInfo.Admin;
      this.gridSelection.editMenuItem.Visible = UserInfo.Admin;
      this.exportMenuItem.Text = Common.ResourceText46();
      this.gridSelection.editMenuItem.Text = Common.ResourceText33();
      this.gridSelection.deleteMenuItem.Visible = false;
      this.secondSeparator.Visible = UserInfo.Admin;
    }

    /// <summary>
    /// Catches three custom messages (WM_USER + 1 to + 3) that this control handles itself; every
    /// other message goes to the base class.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      switch ((uint) FileBrowserForm.GetWindowMessageId(ref m, ']', 'W'))
      {
        // Re-applies the grid's auto-size and the control's font to the primary panel.
        case 1025U:
          FormWizardCommissioni.ApplyGridAutoSize(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u033E', '\u032A'), 39, 28);
          ComboEditHelper.ApplyPanelFont(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, 'b', 'v'), OptionsPanel.GetControlFont((Control)this, '\u03ED', 944), 31, 123);
          break;
        case 1026U:
          this.DeleteSelectedItem();
          break;
        // Posted by SetSecurityID. Because a posted message is queued, the rows are expanded only
        // after the grid rebuild has finished. Elements that are not GridRow are skipped.
        case 1027U:
          foreach (GridElement element in FormCurrencies.GetGridRows(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0358', '\u034C'), 514, '\u025F'))
          {
            GridRow gridRow = element as GridRow;
            if (gridRow == null)
              continue;
            gridRow.Expanded = true;
            gridRow.ExpandAll(20);
          }
          break;
        default:
          base.WndProc(ref m);
          break;
      }
    }

    /// <summary>
    /// Ids below 1 are ignored and leave both the grid and securityId unchanged. For example,
    /// SetSecurityID(0) returns at once, while SetSecurityID(42) stores 42, rebuilds the grid and
    /// queues the expand message.
    /// </summary>
    public void SetSecurityID(int securityID)
    {
      if (securityID < 1)
        return;
      this.securityId = securityID;
      RecordCopier.BuildSecurityGrid(securityID, SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, 'B', 'V'));
      UIExtensions.PostMessage(this.gridHandle, 1027U, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// Does nothing unless a security is loaded and SaveSecurityRecord returns true. The dialog
    /// receives the id together with the value RecordCopier finds for it in the primary panel.
    /// </summary>
    public void NewFuturesChain()
    {
      if (this.securityId < 1)
        return;
      if (!this.SaveSecurityRecord(this.securityId))
        return;
      using (PurchaseOrderForm2 editFuturesChain = new PurchaseOrderForm2(this.securityId, RecordCopier.FindRowValue(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '\u0338', '\u032C'), this.securityId)))
      {
        if (FormCategories.ShowFormDialog(editFuturesChain, 800, 861) != DialogResult.OK)
          return;
        // Runs only after the dialog returns OK. These three calls, keyed by the id, come before
        // the reload so that SetSecurityID rebuilds the grid after them.
        FuturesSymbolEditForm.RefreshContractCache(this.securityId, true);
        BrokerAssignmentForm.DeleteFilesByIds(this.securityId, true);
        BrokerSymbolForm.DeleteFilesForIds(this.securityId, true);
        this.SetSecurityID(this.securityId);
        Properties.Resources.ShowNotification<Image, string>(Common.ResourceText37(), (string) null, 793, 894);
      }
    }

    /// <summary>
    /// Follows the same guard, dialog, cleanup and reload pattern as NewFuturesChain, but uses the
    /// options dialog and its own cleanup calls.
    /// </summary>
    public void NewOptionsChain()
    {
      if (this.securityId < 1)
        return;
      if (!this.SaveSecurityRecord(this.securityId))
        return;
      using (OptionSettingsForm editOptionsChain = new OptionSettingsForm(this.securityId, RecordCopier.FindRowValue(SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, 'n', 'z'), this.securityId)))
      {
        if (FormCategories.ShowFormDialog(editOptionsChain, 636, 513) != DialogResult.OK)
          return;
        BrokerTransactionDialog.CleanupExportFiles(this.securityId, true);
        ConvertHelpers.DeleteChainFiles(this.securityId, true);
        SymbolLegendForm.DeleteSymbolFiles(this.securityId, true);
        this.SetSecurityID(this.securityId);
        Properties.Resources.ShowNotification<Image, string>(Common.ResourceText38(), (string) null, 332, 299);
      }
    }

    public void DeleteSelectedItem()
    {
      // Without an open primary connection nothing is deleted.
      if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState(AppSettings.ConnectionPrimary, 790, 777) != ConnectionState.Open)
        return;
      GridCell activatedCell = this.gridSelection.gridCell;
      if (activatedCell == null || OptionSettingsForm.GetGridRow(activatedCell, '\u0371', 851) == null)
        return;
      // A cell that sits directly in the primary panel is never deleted; only cells in nested
      // panels are. The first matching panel type wins: column, then security, then broker.
      if ((object) ComboEditHelper.GetGridPanel(activatedCell, '\u00EB', 171) != (object) SymbolLegendForm.GetPrimaryGridPanel(this.superGrid, '^', 'J'))
      {
        ColumnGridPanel columnPanel = ComboEditHelper.GetGridPanel(activatedCell, '\u0358', 792) as ColumnGridPanel;
        if (columnPanel != null)
        {
          columnPanel.DeleteRowRecord(activatedCell, true);
        }
        else
        {
          SecurityGridPanel securityPanel = ComboEditHelper.GetGridPanel(activatedCell, '\u01B8', 504) as SecurityGridPanel;
          if (securityPanel != null)
          {
            securityPanel.DeleteRow(activatedCell, true);
          }
          else
          {
            BrokerGridPanel brokerPanel = ComboEditHelper.GetGridPanel(activatedCell, '\u01C3', 387) as BrokerGridPanel;
            bool changed;
            // For a broker panel, the grid is reloaded only when CanEditCell returns true and also
            // reports a change.
            if (brokerPanel != null && brokerPanel.CanEditCell(activatedCell, out changed, true) && changed)
              this.SetSecurityID(this.securityId);
          }
        }
      }
      // Forces a full collection on every path that gets past the two guards above, including when
      // nothing was deleted.
      GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
      GC.WaitForPendingFinalizers();
    }

    /// <summary>
    /// Does not check securityId, so the form is given -1 if no security has been loaded.
    /// </summary>
    public void SetDividends()
    {
      using (FuturesForm dividendForm = new FuturesForm(this.securityId))
      {
        FormCategories.ShowFormDialog(dividendForm, 507, 390);
      }
    }

    /// <summary>
    /// Applies -1 as the rights value, but only when the access check passes.
    /// </summary>
    public void TakeOwnership()
    {
      if (!BrokerAssignmentForm.IsAccessAllowed(174, 175))
        return;
      this.ApplySecurityRights(-1);
    }
  }
}
