/*
 * Lists key/value pairs in a read-only two-column grid and lets the user pick the FeedConnection
 * behind a row, or back out with Escape. LoadSettings fills the rows, keeping only keys that
 * PageCache.Find resolves. OnGridGetCellStyle styles the cells with fonts made in the constructor
 * and released in Dispose. A click calls OnDisconnected at once and then raises the selection
 * handlers. Enter raises them first, stores the connection in pendingConnection and passes
 * windowHandle and DisconnectMessage to a helper; WndProc answers that message by taking the
 * connection out and calling OnDisconnected.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
  internal sealed partial class SuperGridPanel : UserControl
  {
    /// <summary>
    /// Message number that WndProc handles itself and OnGridKeyUp passes with windowHandle; both
    /// places use this constant, so they must stay in step.
    /// </summary>
    private const uint DisconnectMessage = 1025;
    /// <summary>
    /// Font for Key column cells, built in the constructor from the control's font with
    /// FontStyle.Bold; Dispose releases it and sets it to null.
    /// </summary>
    private Font boldFont;
    /// <summary>
    /// Pairs this control with its native handle; it is captured once in the constructor, so the
    /// handle must exist by then.
    /// </summary>
    private readonly HandleRef windowHandle;
    /// <summary>
    /// Holds the connection that Enter chose, from OnGridKeyUp until WndProc takes it; null when
    /// nothing is waiting.
    /// </summary>
    private readonly ThreadSafeObject<FeedConnection> pendingConnection;
    /// <summary>
    /// Escape handler list; changed only through the compare-exchange loops below and copied to a
    /// local before it is invoked.
    /// </summary>
    private EventHandler cancelHandler;
    private brameDor.Resources.UserControls.ctlWelcome.PanelState state;

    /// <summary>
    /// Tag for the two columns that InitializeColumns creates; OnGridGetCellStyle reads it back to
    /// choose a font.
    /// </summary>
    private enum ColumnKind
    {
      Key,
      Value
    }

    /// <summary>
    /// Builds a new delegate from the current one and value, then publishes it only if state.Ⴓ
    /// still holds the delegate it started from; if another thread changed the field in between,
    /// the loop reads the newer value and tries again, so no concurrent change is lost.
    /// </summary>
    public void AddSelectionHandler(EventHandler value)
    {
      EventHandler current = this.state.Ⴓ;
      EventHandler previous;
      EventHandler combined;
      do
      {
        previous = current;
        combined = (EventHandler) brameDor.Resources.UserControls.ctlWelcome.Ⴄ<Delegate, Delegate>(previous, value, 943, 905);
        current = Interlocked.CompareExchange<EventHandler>(ref this.state.Ⴓ, combined, previous);
      }
      while ((object) current != (object) previous);
    }

    /// <summary>
    /// Same retry loop as AddSelectionHandler: a change goes in only when state.Ⴓ has not moved
    /// since it was read.
    /// </summary>
    public void RemoveSelectionHandler(EventHandler value)
    {
      EventHandler current = this.state.Ⴓ;
      EventHandler previous;
      EventHandler remaining;
      do
      {
        previous = current;
        remaining = (EventHandler) brameDor.MethodExtensions.Ⴄ<Delegate, Delegate>(previous, value, '͝', 851);
        current = Interlocked.CompareExchange<EventHandler>(ref this.state.Ⴓ, remaining, previous);
      }
      while ((object) current != (object) previous);
    }

    /// <summary>
    /// Lock-free update of cancelHandler: CompareExchange returns the value it found, and the loop
    /// repeats until that equals the value the new delegate was built from.
    /// </summary>
    public void AddCancelHandler(EventHandler value)
    {
      EventHandler current = this.cancelHandler;
      EventHandler previous;
      EventHandler combined;
      do
      {
        previous = current;
        combined = (EventHandler) brameDor.Resources.UserControls.ctlWelcome.Ⴄ<Delegate, Delegate>(previous, value, 210, 244);
        current = Interlocked.CompareExchange<EventHandler>(ref this.cancelHandler, combined, previous);
      }
      while ((object) current != (object) previous);
    }

    /// <summary>
    /// Mirror of AddCancelHandler that uses the same compare-exchange retry, so it is safe to run
    /// at the same time as adds.
    /// </summary>
    public void RemoveCancelHandler(EventHandler value)
    {
      EventHandler current = this.cancelHandler;
      EventHandler previous;
      EventHandler remaining;
      do
      {
        previous = current;
        remaining = (EventHandler) brameDor.MethodExtensions.Ⴄ<Delegate, Delegate>(previous, value, '\u0082', 140);
        current = Interlocked.CompareExchange<EventHandler>(ref this.cancelHandler, remaining, previous);
      }
      while ((object) current != (object) previous);
    }

    /// <summary>
    /// State and pendingConnection are created before InitializeComponent, which writes into state.
    /// The handle is created before windowHandle is captured. Columns are set up after both fonts
    /// exist, and the grid's event handlers are attached last, once the grid is fully configured.
    /// </summary>
    public SuperGridPanel()
    {
      this.state = new brameDor.Resources.UserControls.ctlWelcome.PanelState();
      this.pendingConnection = new ThreadSafeObject<FeedConnection>(null);
      this.InitializeComponent();
      brameDor.Resources.Forms.frmMainImages.Ⴐ<Control>(this, 'Ŏ', 'Ő');
      if (!brameDor.Resources.UserControls.DataManager.Ⴓ<Control>(this, 'ą', 'Ő'))
        this.CreateHandle();
      // The handle stored here is the target that OnGridKeyUp later hands to the helper along with
      // DisconnectMessage.
      this.windowHandle = new HandleRef(this, this.Handle);
      this.state.Ⴐ = Ⴈ<Thread>(brameDor.Resources.Forms.frmOldFileFormatNotification.Ⴐ(706, 'ʰ'), 191, 186);
      this.boldFont = new Font(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴐ<Control>(this, 'ϛ', 909), FontStyle.Bold);
      // Value column font: the same family as the control font, at a fixed 8.25 points in italic.
      this.state.Ⴀ = new Font(brameDor.Resources.Forms.FrmSettings.Ⴄ<FontFamily>(brameDor.Resources.Forms.Ribbon.RibbonChart_it.Ⴐ<Font>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴐ<Control>(this, '˂', 660), 245, 133), 148, 184), 8.25f, FontStyle.Italic);
      this.InitializeColumns();
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.Ⴄ<Font, SuperGridControl>(this.state.ph, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴐ<Control>(this, 'ŝ', 267), '6', 80);
      StringResources.SetRowHeadersVisible<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 515, 'ȫ'), false, 'm', 96);
      brameDor.Resources.UserControls.ctlWelcome.Ⴅ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 873, '́'), false, 256, 272);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴀ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 340, 'ż'), false, 10, '\u001F');
      WatchlistSettingsPanel.SetGridReadOnly<GridContainer>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 170, '\u0082'), true, 'ę', 'Ŝ');
      OrderConfirmationPanel.SetGridPanelFlags<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 367, 'Ň'), false, 481, 425);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 882, '͚').SelectionGranularity = SelectionGranularity.Row;
      this.state.ph.PrimaryGrid.GroupByRow.Visible = false;
      this.state.ph.PrimaryGrid.NoRowsText = OrderConfirmationPanel.DecodeString(1955391227, 7, 5L, 1);
      this.state.ph.PrimaryGrid.GridLines = GridLines.None;
      this.state.ph.AllowDrop = false;
      // Enter and Escape on key release, clicks and per-cell styling all go through the three
      // handlers below.
      this.state.ph.KeyUp += new KeyEventHandler(this.OnGridKeyUp);
      this.state.ph.CellClick += new EventHandler<GridCellClickEventArgs>(this.OnGridCellClick);
      this.state.ph.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(this.OnGridGetCellStyle);
    }

    /// <summary>
    /// Each font and state.Ⴈ is released only when it is not null, and the field is then set to
    /// null, so a repeated Dispose skips what is already gone.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.boldFont != null)
        {
          brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴗ<Font>(this.boldFont, '̑', '̶');
          this.boldFont = null;
        }
        if (this.state.Ⴀ != null)
        {
          brameDor.Resources.Forms.Ribbon.RibbonNewsReader.Ⴗ<Font>(this.state.Ⴀ, 'ɞ', 'ɹ');
          this.state.Ⴀ = null;
        }
        if (this.state.Ⴈ != null)
        {
          this.state.Ⴈ.Dispose();
          this.state.Ⴈ = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// When the value read from m equals DisconnectMessage, the message is consumed here and never
    /// reaches base.WndProc. Set(null) empties the pending slot, and only the connection it returns
    /// is told it was disconnected, so a message with nothing pending does nothing.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      if (brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴍ(ref m, 1006, 'ϲ') == DisconnectMessage)
      {
        FeedConnection connection = this.pendingConnection.Set(null);
        if (connection != null)
          connection.OnDisconnected();
      }
      else
        base.WndProc(ref m);
    }

    /// <summary>
    /// Both columns are left-aligned, auto-sized and read-only. Their columnID values are what
    /// OnGridGetCellStyle casts back to ColumnKind.
    /// </summary>
    private void InitializeColumns()
    {
      List<GenericColumnTag> list = new List<GenericColumnTag>();
      list.Add(new GenericColumnTag()
      {
        Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
        AutoSize = true,
        columnID = ColumnKind.Key,
        HeaderText = OrderConfirmationPanel.DecodeString(1955391206, 2, 15L, 30),
        ReadOnly = true
      });
      list.Add(new GenericColumnTag()
      {
        Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
        AutoSize = true,
        columnID = ColumnKind.Value,
        HeaderText = brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354105172),
        ReadOnly = true
      });
      GenericColumnTag.CreateColumns(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 18, ':'), list, this.Font);
    }

    /// <summary>
    /// A null dictionary leaves the grid untouched. Otherwise every existing row is cleared first,
    /// and rows are added in the dictionary's sorted key order.
    /// </summary>
    public void LoadSettings(SortedDictionary<string, string> settings)
    {
      if (settings == null)
        return;
      // Pairs with EndDataUpdate in the finally block, so the grid leaves update mode even if
      // building a row throws.
      ThemePickerControl.BeginGridDataUpdate<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 326, 'Ů'), '̌', 832);
      try
      {
        SoundSettingsControl.ႷႠ<GridContainer>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 798, '̶'), 41, 104).Clear();
        foreach (KeyValuePair<string, string> keyValuePair in settings)
        {
          // Keys with no matching connection are skipped, so the row count can be lower than
          // settings.Count.
          FeedConnection connection = PageCache.Find(keyValuePair.Key);
          if (connection == null)
            continue;
          GridRow gridRow = new GridRow(new object[2]
          {
            keyValuePair.Key,
            keyValuePair.Value
          });
          // Links the found connection to the row; the key and click handlers later read a
          // FeedConnection back from the row.
          brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴓ<GridElement, object>(gridRow, connection, '\u0383', 'ϖ');
          SoundSettingsControl.ႷႠ<GridContainer>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 358, 'Ŏ'), 191, 254).Add(gridRow);
        }
      }
      catch (Exception ex)
      {
        // An exception stops the loop, so only the rows added before it stay; it is logged, not
        // rethrown.
        Logger.Main.Error(ex);
      }
      finally
      {
        this.state.ph.PrimaryGrid.EndDataUpdate();
      }
    }

    /// <summary>
    /// Counts the rows that are in the primary grid now, after any keys LoadSettings dropped.
    /// </summary>
    public int GetRowCount()
    {
      return this.state.ph.PrimaryGrid.Rows.Count;
    }

    /// <summary>
    /// On Enter, only the first item that is a GridRow carrying a FeedConnection is acted on, and
    /// the method returns at once. If no row qualifies, control falls through to the Escape check,
    /// which fails for Enter.
    /// </summary>
    private void OnGridKeyUp(object sender, KeyEventArgs e)
    {
      if (e == null)
        return;
      if (brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴄ<KeyEventArgs>(e, 373, 'ĕ') == Keys.Enter)
      {
        foreach (object item in brameDor.Resources.Forms.Common.Ⴍ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 950, 'Ξ'), 273, 272))
        {
          GridRow row = item as GridRow;
          if (row == null)
            continue;
          FeedConnection connection = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ<GridElement>(row, 467, 419) as FeedConnection;
          if (connection == null)
            continue;
          brameDor.Resources.Forms.Common.Ⴀ<KeyEventArgs>(e, true, 'Ȅ', 529);
          // The handler is copied to a local, so a removal on another thread between the null
          // check and the call cannot cause a null invoke.
          EventHandler selectionHandler = this.state.Ⴓ;
          if (selectionHandler != null)
            ResourceLookup.ႷႰ<EventHandler, object, EventArgs>(selectionHandler, this, EventArgs.Empty, 514, 518);
          // The connection must be stored before the helper call, because WndProc reads it when
          // DisconnectMessage arrives.
          this.pendingConnection.Value = connection;
          brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴅ(this.windowHandle, DisconnectMessage, IntPtr.Zero, IntPtr.Zero, 202, '¬');
          return;
        }
      }
      // Escape marks the key as handled whether or not any cancel handler is attached.
      if (e.KeyCode != Keys.Escape)
        return;
      e.Handled = true;
      EventHandler handler = this.cancelHandler;
      if (handler == null)
        return;
      handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// A click stops at the first null among the event's cell, the element taken from it and that
    /// element's FeedConnection. Unlike Enter, it calls OnDisconnected directly, before the
    /// selection handlers run.
    /// </summary>
    private void OnGridCellClick(object sender, GridCellClickEventArgs e)
    {
      if (e == null)
        return;
      if (TextBuilder.ႠႰ<GridCellEventArgs>(e, 962, 'ϛ') == null)
        return;
      if (brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴓ<GridCell>(TextBuilder.ႠႰ<GridCellEventArgs>(e, 295, 'ľ'), 163, 199) == null)
        return;
      FeedConnection connection = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ<GridElement>(brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴓ<GridCell>(TextBuilder.ႠႰ<GridCellEventArgs>(e, 147, '\u008A'), 1003, 911), 188, 204) as FeedConnection;
      if (connection == null)
        return;
      connection.OnDisconnected();
      EventHandler handler = this.state.Ⴓ;
      if (handler == null)
        return;
      handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// Any null along the chain from cell to column tag leaves the style unchanged.
    /// </summary>
    private void OnGridGetCellStyle(object sender, GridGetCellStyleEventArgs e)
    {
      if (e == null)
        return;
      if (TextBuilder.ႠႰ<GridCellEventArgs>(e, 627, 'ɪ') == null)
        return;
      if (TextBuilder.ႠႠ<GridCell>(TextBuilder.ႠႰ<GridCellEventArgs>(e, 370, 'ū'), 'ȷ', 'ɿ') == null)
        return;
      if (brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴈ<GridGetCellStyleEventArgs>(e, 426, 428) == null)
        return;
      GenericColumnTag columnTag = brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ<GridElement>(TextBuilder.ႠႠ<GridCell>(TextBuilder.ႠႰ<GridCellEventArgs>(e, 901, 'Μ'), '̨', '͠'), 872, 792) as GenericColumnTag;
      if (columnTag == null)
        return;
      ColumnKind columnKind = (ColumnKind) columnTag.columnID;
      // Key cells get the bold font and Value cells the italic one; any other columnID keeps the
      // default font.
      switch (columnKind)
      {
        case ColumnKind.Key:
          e.Style.Font = this.boldFont;
          break;
        case ColumnKind.Value:
          e.Style.Font = this.state.Ⴀ;
          break;
      }
    }

    /// <summary>
    /// Builds a docked PanelEx that fills the control and holds the grid, also docked to fill. It
    /// sets the grid to read-only, single-select and no filtering, with 40-pixel row headers and a
    /// 40-pixel column header height. Both panel and grid are sized 710 by 359.
    /// </summary>
    private void InitializeComponent()
    {
      this.state.Ⴗ = new PanelEx();
      this.state.ph = new beeSuperGrid();
      brameDor.Resources.Forms.frmMainImages.Ⴐ<Control>(this.state.Ⴗ, 'Ȋ', 'ȕ');
      SoundSettingsControl.ႷႷ<Control>(this, 816, 'ͷ');
      SettingsPanel.ApplyCanvasColor<PanelEx>(this.state.Ⴗ, Color.Empty, 2, 60);
      brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴓ<PanelEx>(this.state.Ⴗ, eDotNetBarStyle.StyleManagerControlled, '\u0085', 236);
      brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<Control>(this.state.Ⴗ, 38, 53).Add(this.state.ph);
      ColorHelper.Ⴅ<PanelEx>(this.state.Ⴗ, Color.Empty, 347, 'ī');
      brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴍ<Control>(this.state.Ⴗ, DockStyle.Fill, 968, 1012);
      brameDor.Resources.Forms.frmUIPreview.ႭႠ<Control>(this.state.Ⴗ, new Point(0, 0), 'Ͼ', 920);
      PowerSavingsPanel.SetControlName<string, Control>(this.state.Ⴗ, brameDor.Resources.Forms.frmUIPreview.Ⴍ(2, null, 1354105176), 'Ð', 221);
      DashboardControl.ႨႷ<Control>(this.state.Ⴗ, new Size(710, 359), '͟', 845);
      brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴍ<ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ<PanelEx>(this.state.Ⴗ, 394, 401), StringAlignment.Center, 'ό', 'ώ');
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴄ<ColorEx>(brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴗ<ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ<PanelEx>(this.state.Ⴗ, 259, 280), 546, 560), eColorSchemePart.PanelBackground, 'ȵ', 514);
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴄ<ColorEx>(brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.Ⴃ<ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ<PanelEx>(this.state.Ⴗ, 992, 1019), 313, 'ŷ'), eColorSchemePart.PanelBackground2, 'Ο', 936);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴈ<ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ<PanelEx>(this.state.Ⴗ, 559, 564), eBorderType.SingleLine, 44, 37);
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴄ<ColorEx>(brameDor.Resources.Forms.Aphorisms.Ⴃ<ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ<PanelEx>(this.state.Ⴗ, 257, 282), 257, 285), eColorSchemePart.PanelBorder, 'ˤ', 723);
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴄ<ColorEx>(brameDor.Resources.Forms.frmMainImages.Ⴈ<ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ<PanelEx>(this.state.Ⴗ, 459, 464), 678, 715), eColorSchemePart.PanelText, 'ǝ', 490);
      OrderConfirmationPanel.SetItemStyleGradientAngle<ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ<PanelEx>(this.state.Ⴗ, 888, 867), 90, 805, 819);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႠ<Control>(this.state.Ⴗ, 0, 'ȯ', 552);
      brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴍ<Control>(this.state.ph, DockStyle.Fill, 265, 309);
      brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴐ<SuperGridControl>(this.state.ph, ExpandButtonType.None, '̊', 776);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.Ⴓ<ExpressionColors>(Program.GetFilterExpressionColors<SuperGridControl>(this.state.ph, 'H', 50), ResourceLookup.ႷႷ('Ɛ', 'ǧ'), 468, 449);
      SoundSettingsControl.ႷႥ<SuperGridControl, string>(this.state.ph, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(31, 2, 182111300, null), 12, 7);
      brameDor.Resources.Forms.frmUIPreview.ႭႠ<Control>(this.state.ph, new Point(0, 0), '\u0093', 245);
      PowerSavingsPanel.SetControlName<string, Control>(this.state.ph, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(4, 7, 182111334, null), 'ɧ', 618);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴀ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 324, 'Ŭ'), false, 949, 'Π');
      brameDor.Resources.UserControls.ctlWelcome.Ⴅ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 286, 'Ķ'), true, 655, 670);
      brameDor.Resources.UserControls.ctlWelcome.Ⴅ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 274, 'ĺ'), true, 189, 175);
      brameDor.Resources.Forms.Ribbon.RibbonNew.Ⴓ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 855, 'Ϳ'), ColumnAutoSizeMode.Fill, 783, 843);
      BinaryExtensions.SetRowHeight<GridColumnHeader>(StartupForm.GetColumnHeader<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 761, 'ˑ'), 127, 44), 40, 227, 135);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.Ⴀ<GridPanel>(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.Ⴄ<SuperGridControl>(this.state.ph, 876, '\u0344'), ExpandButtonType.Square, 'Ĝ', 334);
      this.state.ph.PrimaryGrid.FilterLevel = FilterLevel.None;
      this.state.ph.PrimaryGrid.GroupByRow.WatermarkText = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(30, 2, 182111343, null);
      this.state.ph.PrimaryGrid.MultiSelect = false;
      this.state.ph.PrimaryGrid.ReadOnly = true;
      this.state.ph.PrimaryGrid.RowHeaderIndexOffset = 1;
      this.state.ph.PrimaryGrid.RowHeaderWidth = 40;
      this.state.ph.PrimaryGrid.ShowCheckBox = false;
      this.state.ph.PrimaryGrid.ShowDropShadow = false;
      this.state.ph.PrimaryGrid.ShowRowGridIndex = true;
      this.state.ph.PrimaryGrid.ShowTreeButton = false;
      this.state.ph.Size = new Size(710, 359);
      this.state.ph.TabIndex = 0;
      this.state.ph.Text = brameDor.Resources.Forms.frmUIPreview.Ⴍ(7, null, 1354105153);
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.state.Ⴗ);
      this.DoubleBuffered = true;
      this.Font = new Font(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(30, 3, 182111269, null), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 13, 2046528039, 4);
      this.Size = new Size(710, 359);
      this.state.Ⴗ.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Calls ApplySettings on the given control.
    /// </summary>
    internal static void ApplySettings2<TControl>(TControl control, int check1, char check2) where TControl : miraFen.ctlStrategySettingsBrokerCosts
    {
      control.ApplySettings();
    }

    /// <summary>
    /// Assigns value directly to the input's Value property.
    /// </summary>
    internal static void SetDateValue<TInput>(TInput input, DateTime value, int check1, int check2) where TInput : DevComponents.Editors.DateTimeAdv.DateTimeInput
    {
      input.Value = value;
    }

    /// <summary>
    /// Stores value as the item's CommandParameter.
    /// </summary>
    internal static void SetCommandParameter<TValue, TItem>(TItem item, TValue value, char check1, int check2) where TItem : BaseItem
    {
      item.CommandParameter = value;
    }

    /// <summary>
    /// Returns the strategy control's ComparisonStrategyIndex.
    /// </summary>
    internal static int GetComparisonIndex<TStrategy>(TStrategy strategy, int check1, char check2) where TStrategy : IxroLio.Strategy.Controls.ctlStrategy
    {
      return strategy.ComparisonStrategyIndex;
    }

    /// <summary>
    /// Writes template to writer through beeChart.SerializationSupport.Write.
    /// </summary>
    internal static void WriteChartTemplate<TTemplate, TWriter>(TWriter writer, TTemplate template, int check1, short check2) where TTemplate : beeChart.ChartTemplate where TWriter : BinaryWriter
    {
      beeChart.SerializationSupport.Write(writer, template);
    }

    /// <summary>
    /// Returns the strategy's StrategyAnalysis_SimpleGrid_RowsInput.
    /// </summary>
    internal static galdaLio.OptionEvaluatorInput GetRowsInput<TStrategy>(TStrategy strategy, char check1, char check2) where TStrategy : IxroLio.Strategy.Controls.ctlStrategy
    {
      return strategy.StrategyAnalysis_SimpleGrid_RowsInput;
    }

    /// <summary>
    /// Sets StatusFilterRejected on the order manager.
    /// </summary>
    internal static void SetStatusFilterRejected<TManager>(TManager manager, bool value, int check1, int check2) where TManager : DataFeed.ctlBaseOrderManager
    {
      manager.StatusFilterRejected = value;
    }

    /// <summary>
    /// fileName is cast through object to string, so any non-null argument that is not a string
    /// throws InvalidCastException.
    /// </summary>
    internal static void SaveChartFile<TChart, TFileName>(TChart chart, TFileName fileName, int check1, char check2) where TChart : miraFen.ctlChart where TFileName : class
    {
      chart.SaveChart((string) (object) fileName);
    }

    /// <summary>
    /// Sets the combo item's ComboWidth.
    /// </summary>
    internal static void SetComboWidth<TItem>(TItem item, int width, int check1, int check2) where TItem : ComboBoxItem
    {
      item.ComboWidth = width;
    }

    /// <summary>
    /// Returns a new DateTime; value itself is not changed, even though it is passed by ref.
    /// </summary>
    internal static DateTime AddMinutesTo(ref DateTime value, double minutes, int check1, short check2)
    {
      return value.AddMinutes(minutes);
    }

    /// <summary>
    /// Subscribes handler to the manager's DockTabClosing event.
    /// </summary>
    internal static void AddDockTabClosing<TManager, THandler>(TManager manager, THandler handler, int check1, int check2) where TManager : DotNetBarManager where THandler : DockTabClosingEventHandler
    {
      manager.DockTabClosing += handler;
    }

    /// <summary>
    /// Sets template as the chart's AutoApplyTemplate.
    /// </summary>
    internal static void SetAutoApplyTemplate<TTemplate, TChart>(TChart chart, TTemplate template, short check1, int check2) where TTemplate : beeChart.ChartTemplate where TChart : beeChart.ctlChart2
    {
      chart.AutoApplyTemplate = template;
    }
  }
}
