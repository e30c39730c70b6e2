/*
 * Handles row-level work on the option chain grid: redrawing the chain once the strategy's
 * underlying is ready, collapsing expiry rows, and marking one leg of a row. Each row's tag is
 * expected to hold a pair of options; the first is shown through the MyCall and CALL_COLOR columns
 * and the second through MyPut and PUT_COLOR. ProcessRowByCell and DispatchRow test whether that
 * leg's security is connected and pick one of two handlers. Each handler queues the option, bumps
 * this control's count in instanceIds, highlights the row and writes a text and a colour into the
 * leg's cells.
 */
#pragma warning disable IDE0060, IDE1006

namespace IxroLio.Chain.Controls
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Threading;
  using System.Windows.Forms;
  using galdaLio;
  using galdaLio.Options;
  using galdaLio.Strategies;
  using galdaLio.Underlyings;
  using beeUI;
  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.SuperGrid;
  using DevComponents.DotNetBar.SuperGrid.Primitives;
  using DevComponents.DotNetBar.SuperGrid.Style;
  using IxroLio.Chain.Forms;
  using IxroLio.UI;
  using OptionChainGrid;

  using GridRow = DevComponents.DotNetBar.SuperGrid.GridRow;

  public partial class ctlChain : AbstractPartControl
  {
    public void RedrawChainGridAfterDownloadComplete()
    {
      Security security;
      // Returns when there is no strategy, its underlying lookup yields null, or the downloading
      // flag read for that underlying is set; the underlying is looked up twice, once for the null
      // test and once for the flag.
      if (strategy == null || IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 787, '\u0369') == null || IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadDownloadingFlag<Underlying>(IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 346, 'Ġ'), 553, 522))
      {
        return;
      }
      // MainUnderlying must be an Underlying, since it is cast directly, and the chain passed on
      // is that underlying's own OptionsChain.
      security = strategy.MainUnderlying;
      SetChainData((Underlying) security, ((Underlying) security).OptionsChain, true);
    }

    public void CollapseAllExpiries()
    {
      object current;
      // If either active-state check returns true, the grid is left as it is.
      if (CtlSimpleChain.IsControlActive<Control>(this, 329, 341) || CtlSimpleChain.IsControlActive<Control>(this, 554, 560))
      {
        return;
      }
      // Off the thread recorded in m_guiThreadID the grid is not touched; message 1031 is sent to
      // this control's window handle and the method returns, so rows are only changed on that
      // thread.
      if (IxroLio.Chain.Resources.ctlWhatIfPlanner.GetManagedThreadId<Thread>(IxroLio.Chain.Resources.Images.GetCurrentThread('Ŵ', 283), 437, 436) != m_guiThreadID)
      {
        frmQuickComparison.SendWindowMessage(HWND, 1031u, IntPtr.Zero, IntPtr.Zero, 847, '\u0342');
        return;
      }
      // Non-row elements are skipped and each GridRow is collapsed one by one before the grid-wide
      // CollapseAll(20) call.
      using (IEnumerator<GridElement> enumerator = ((CustomCollection<GridElement>) ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 484, 422), 'Φ', 909)).GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          current = enumerator.Current;
          if (!(current is GridRow))
          {
            continue;
          }
          ((GridRow) current).Expanded = false;
        }
      }
      superGrid.PrimaryGrid.CollapseAll(20);
    }

    private void ShowMissingUnderlyingPrice(object c, EventArgs e)
    {
      // Both event arguments are ignored; only this control and true are passed on.
      IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.SetAutoSizeRequired<AbstractPartControl>(this, true, 119, 84);
    }

    /// <summary>
    /// Handles the first option of the row when ProcessRowByCell finds its security not connected;
    /// unlike ProcessPutRow it does nothing until the planner is loaded.
    /// </summary>
    private void ProcessLeftRow(GridRow c)
    {
      if (!planner.IsLoaded || c == null)
      {
        return;
      }
      // Any tag that is not a Tuple<Option, Option>, or a pair whose first option is null, makes
      // the method return without changes.
      Tuple<Option, Option> options = WhatIfPlannerForm.GetTag<GridElement>(c, 398, 'Ǡ') as Tuple<Option, Option>;
      if (options?.Item1 == null)
      {
        return;
      }
      if (!FrmExtendedChain.IsSecurityConnected<Security>(options.Item1, 730, 708))
      {
        planner.OptionQueue.Enqueue(options.Item1);
      }
      // The first call for this control stores 1; later calls pass the current count to the
      // delegate, which is built once and cached in a static DelegateCache field.
      instanceIds.AddOrUpdate(this, 1, DelegateCache.IncrementExpiryCount ?? (DelegateCache.IncrementExpiryCount = new Func<ctlChain, int, int>(DelegateCache.Instance.IncrementFilterCount)));
      // Across the four handlers the first flag is true only for unconnected legs, the second only
      // for first-option handlers and the third only for second-option handlers.
      SetRowHighlight(c, true, true, false);
      // Either cell may be missing for this row, in which case only the one found is written; here
      // the colour set is Lime.
      GridCell gridCell = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, c, ChainColumns.MyCall, 'Ψ', 993) as GridCell;
      if (gridCell != null)
      {
        CtlSimpleChain.SetCellValue<object, GridCell>(gridCell, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286709, null, 2), 638, 550);
      }
      gridCell = superGrid.GetCell(c, ChainColumns.CALL_COLOR) as GridCell;
      if (gridCell != null)
      {
        gridCell.Value = Color.Lime;
      }
    }

    /// <summary>
    /// Handles the first option when its security is connected; it skips the planner check, stops
    /// unless IsOptionHidden returns true, queues into this control's optionQueue rather than the
    /// planner's, and colours CALL_COLOR red.
    /// </summary>
    private void ProcessPutRow(GridRow c)
    {
      if (c == null)
      {
        return;
      }
      Tuple<Option, Option> options = WhatIfPlannerForm.GetTag<GridElement>(c, 889, '\u0317') as Tuple<Option, Option>;
      if (options?.Item1 == null)
      {
        return;
      }
      if (!IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.IsOptionHidden<Option>(options.Item1, 404, 398))
      {
        return;
      }
      // When reached through ProcessRowByCell this test has already passed, so the option is
      // always queued on that path.
      if (FrmExtendedChain.IsSecurityConnected<Security>(options.Item1, 652, 658))
      {
        optionQueue.Enqueue(options.Item1);
      }
      instanceIds.AddOrUpdate(this, 1, DelegateCache.IncrementStrikeOffset ?? (DelegateCache.IncrementStrikeOffset = new Func<ctlChain, int, int>(DelegateCache.Instance.IncrementStrikeCount)));
      SetRowHighlight(c, false, true, false);
      GridCell obj = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, c, ChainColumns.MyCall, '͵', 828) as GridCell;
      if (obj != null)
      {
        CtlSimpleChain.SetCellValue<object, GridCell>(obj, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176592, 2), 288, 376);
      }
      obj = superGrid.GetCell(c, ChainColumns.CALL_COLOR) as GridCell;
      if (obj != null)
      {
        obj.Value = Color.Red;
      }
    }

    /// <summary>
    /// Mirrors ProcessLeftRow for the second option of the pair, writing to MyPut and colouring
    /// PUT_COLOR lime.
    /// </summary>
    private void ProcessUnderlyingRow(GridRow c)
    {
      if (!planner.IsLoaded || c == null)
      {
        return;
      }
      Tuple<Option, Option> options = WhatIfPlannerForm.GetTag<GridElement>(c, 561, 'ɟ') as Tuple<Option, Option>;
      if (options?.Item2 == null)
      {
        return;
      }
      if (!FrmExtendedChain.IsSecurityConnected<Security>(options.Item2, 572, 546))
      {
        planner.OptionQueue.Enqueue(options.Item2);
      }
      instanceIds.AddOrUpdate(this, 1, DelegateCache.IncrementRowIndex ?? (DelegateCache.IncrementRowIndex = new Func<ctlChain, int, int>(DelegateCache.Instance.IncrementRowCount)));
      SetRowHighlight(c, true, false, true);
      GridCell obj = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, c, ChainColumns.MyPut, 'ϥ', 940) as GridCell;
      if (obj != null)
      {
        CtlSimpleChain.SetCellValue<object, GridCell>(obj, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286704, null, 7), 587, 531);
      }
      obj = superGrid.GetCell(c, ChainColumns.PUT_COLOR) as GridCell;
      if (obj != null)
      {
        obj.Value = Color.Lime;
      }
    }

    /// <summary>
    /// Mirrors ProcessPutRow for the second option, writing to MyPut and colouring PUT_COLOR red.
    /// </summary>
    private void ProcessStrikeRow(GridRow c)
    {
      if (c == null)
      {
        return;
      }
      Tuple<Option, Option> options = WhatIfPlannerForm.GetTag<GridElement>(c, 216, '¶') as Tuple<Option, Option>;
      if (options?.Item2 == null)
      {
        return;
      }
      if (!IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.IsOptionHidden<Option>(options.Item2, 997, 1023))
      {
        return;
      }
      if (FrmExtendedChain.IsSecurityConnected<Security>(options.Item2, 462, 464))
      {
        optionQueue.Enqueue(options.Item2);
      }
      instanceIds.AddOrUpdate(this, 1, DelegateCache.IncrementGroupIndex ?? (DelegateCache.IncrementGroupIndex = new Func<ctlChain, int, int>(DelegateCache.Instance.ScaleAndIncrement)));
      SetRowHighlight(c, false, false, true);
      GridCell obj = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, c, ChainColumns.MyPut, 'Ĭ', 357) as GridCell;
      if (obj != null)
      {
        CtlSimpleChain.SetCellValue<object, GridCell>(obj, IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176598, 4), 127, 39);
      }
      obj = superGrid.GetCell(c, ChainColumns.PUT_COLOR) as GridCell;
      if (obj != null)
      {
        obj.Value = Color.Red;
      }
    }

    /// <summary>
    /// Routes by the first option's connection state, connected to ProcessPutRow and otherwise to
    /// ProcessLeftRow; each handler reads the tag again itself.
    /// </summary>
    private void ProcessRowByCell(GridRow c)
    {
      if (c == null)
      {
        return;
      }
      Tuple<Option, Option> options = WhatIfPlannerForm.GetTag<GridElement>(c, 590, 'Ƞ') as Tuple<Option, Option>;
      if (options?.Item1 == null)
      {
        return;
      }
      if (FrmExtendedChain.IsSecurityConnected<Security>(options.Item1, 190, 160))
      {
        ProcessPutRow(c);
        return;
      }
      ProcessLeftRow(c);
    }

    /// <summary>
    /// Routes by the second option's connection state, connected to ProcessStrikeRow and otherwise
    /// to ProcessUnderlyingRow; a row without that option is ignored.
    /// </summary>
    private void DispatchRow(GridRow c)
    {
      if (c == null)
      {
        return;
      }
      Tuple<Option, Option> options = WhatIfPlannerForm.GetTag<GridElement>(c, 238, '\u0080') as Tuple<Option, Option>;
      if (options?.Item2 == null)
      {
        return;
      }
      if (FrmExtendedChain.IsSecurityConnected<Security>(options.Item2, 924, 898))
      {
        ProcessStrikeRow(c);
        return;
      }
      ProcessUnderlyingRow(c);
    }
  }
}
