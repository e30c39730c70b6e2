/*
 * Imports open positions into a strategy that has no underlyings yet, and also refreshes the
 * strategy view and saves, loads, stores or resets its layout. ImportOpenPositions runs a series
 * of guard checks and reports each early exit through the caller's callback as an ImportAction
 * value. When every check passes, it starts an asynchronous open-positions request whose
 * completion goes to the DispatchContext's RunOrReport. RefreshStrategyView hands work to
 * ReloadChain when called off the GUI thread. The layout methods build or apply a StrategyLayout
 * and show an error dialog when saving or loading fails.
 */
using System;
using System.Windows.Forms;

using zalneBex;
using galdaLio;
using elbeRen;
using DataFeed;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Chain.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.UI;
using IxroLio.Strategy.Resources.Controls;


namespace StrategyPanels { 
internal sealed partial class PositionImportControl : AbstractPartControl {

    /// <summary>
    /// onCompleted may be null, and every exit path checks it before calling it. On the success
    /// path this method never calls onCompleted itself; the context holding it is passed to the
    /// asynchronous request instead.
    /// </summary>
    public void ImportOpenPositions(bool isActive, Action<ImportAction> onCompleted) {
      // The context carries the owner, the active flag, the callback, the instrument and the
      // request id past the point where this method returns.
      var context = new DispatchContext() { Owner = this, IsActive = isActive };
      context.OnCompleted = onCompleted;

      try {
        if (StrategyData == null) {
          if (context.OnCompleted != null)
            context.OnCompleted(ImportAction.Failed);
          return;
        }

        if (strategy == null) {
          if (context.OnCompleted != null)
            context.OnCompleted(ImportAction.Failed);
          return;
        }

        // Instrument must be assigned here, because the checks that follow read it.
        context.Instrument = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.ႷႠ<CtlStrategyDataCompound>(StrategyData, 855, 788);

        if (strategy.Underlyings == null) {
          if (context.OnCompleted != null)
            context.OnCompleted(ImportAction.NoUnderlyings);
          return;
        }

        // Any existing underlying blocks the import, since Count >= 1 covers every non-empty list.
        // The dialog is shown before StrategyNotEmpty is reported.
        if (strategy.Underlyings.Count >= 1) {
          SecurityPickerForm.ShowTaskDialog<string, string, System.Windows.Forms.IWin32Window>(
              IxroLio.Strategy.Resources.ctlGeneral.ႣႤႤ(),
              IxroLio.Strategy.Resources.ctlGeneral.ႼႼ(), false, null, 'ǘ', 423);

          if (context.OnCompleted != null)
            context.OnCompleted(ImportAction.StrategyNotEmpty);
          return;
        }

        // A null result for the instrument shows a dialog and then reports UnderlyingMissing.
        if (ChainLayoutHelper.ႣႳ<galdaLio.Underlyings.Underlying>(context.Instrument, 'Ǳ', 441) == null) {
          SecurityPickerForm.ShowTaskDialog<string, string, System.Windows.Forms.IWin32Window>(
              IxroLio.Strategy.Resources.ctlGeneral.ႼႣ(),
              IxroLio.Strategy.Resources.ctlGeneral.ႼႤ(),
              false, null, 'ɚ', 549);

          if (context.OnCompleted != null)
            context.OnCompleted(ImportAction.UnderlyingMissing);
          return;
        }

        // The object returned here later serves GetAllOpenPositionsAsync. A null result reports
        // Failed without any dialog, unlike the two checks above.
        var dataFeed = IxroLio.Strategy.Controls.Basket.ctlBasket.ႭႳ<galdaLio.Security>(context.Instrument, 'ɮ', 536);

        if (dataFeed == null) {
          if (context.OnCompleted != null)
            context.OnCompleted(ImportAction.Failed);
          return;
        }

        // A false result from the check on the instrument's symbol shows a message and then
        // reports SymbolNotSupported.
        if (!ActionDispatcher.ႰႭ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(StrategyLegDialog.GetSecuritySymbol<galdaLio.Security>(context.Instrument, 371, 314), null, '˛', 657)) {
          IxroLio.Strategy.Forms.Strategy.frmEnterWhatIfVolatilityMessage.ႳႷ<string, string, System.Windows.Forms.IWin32Window>(IxroLio.Strategy.Resources.ctlGeneral.ႨႼ(), IxroLio.Strategy.Resources.ctlGeneral.ႨႰ(), true, null, 437, 483);
          if (context.OnCompleted != null)
            context.OnCompleted(ImportAction.SymbolNotSupported);
          return;
        }

        IxroLio.Strategy.Controls.Views.ctlTrades.Ⴜ<string, zalneBex.Logger, object>(ContextHelpers.ႤႥ(818, 851), PendingOrdersForm.DecodeString(611513092, 8, 5L, 2), IxroLio.Strategy.Classes.ImportPosition.ႨႰ<DataFeed.SymbolSelection>(StrategyLegDialog.GetSecuritySymbol<galdaLio.Security>(context.Instrument, 919, 990), 510, 395), 280, 383);

        // Lets pending window messages be processed before the request is started.
        Application.DoEvents();

        // RequestId is cleared first and then replaced by the value that GetAllOpenPositionsAsync
        // returns, so a completion arriving before that assignment would see Guid.Empty.
        context.RequestId = Guid.Empty;
        DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate completed = new DataFeed.OnGetAllOpenPositionsAsyncCompletedDelegate(context.RunOrReport);
        context.RequestId = dataFeed.GetAllOpenPositionsAsync(completed);

      } catch(System.Exception e) {
        // Any exception raised by the steps above is logged, its message is shown in an error
        // dialog, and Failed is reported.
        Logger.Iceberg.Error(e);
        beeUI.beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlGeneral.ႷႭ(), e.Message, true);
        if (context.OnCompleted != null)
          context.OnCompleted(ImportAction.Failed);
        return;
      }
    }


    /// <summary>
    /// The two helper checks can end the refresh early, and the thread check then runs before any
    /// strategy state is read.
    /// </summary>
    protected void RefreshStrategyView() {
      if (!IxroLio.Strategy.Controls.Views.ctlPayoff.Ⴗ<System.Windows.Forms.Control>(this, 'G', 'E'))
        return;

      if (IxroLio.Strategy.Controls.Views.ctlTrades.Ⴓ<System.Windows.Forms.Control>(this, 219, 211))
        return;

      // When the current thread differs from m_guiThreadID, ReloadChain is handed to a helper
      // together with this control. The method then returns without doing the refresh itself.
      if (m_guiThreadID != ContextAccessors.Ⴜ<System.Threading.Thread>(PendingOrdersForm.GetCurrentThread(711, 660), '\u0089', 242)) {
        IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ႤႣ<System.Windows.Forms.Control, System.Delegate>(this, new System.Windows.Forms.MethodInvoker(ReloadChain), 'ȥ', 581);
        return;
      }

      if (StrategyData == null)
        return;

      if (strategy == null)
        return;

      // The first expiry is selected only when the list is non-empty and ChainControl exists.
      if (strategy.Expiries != null && strategy.Expiries.Count > 0) {
        if (ChainControl != null)
          ChainControl.SelectedExpiry = strategy.Expiries[0];
      }

      // After the underlying is set, the payoff zoom and pan are reset and the trades are redrawn.
      var underlying = StrategyData.GetSelectedUnderlying();
      SetUnderlying(underlying);

      ChartsControl.ResetPayoffZoomPan();

      StrategyData.FullRedrawTradesOnly();
    }

    protected void OnAdditionalPayoffClick(object sender, EventArgs e) {
      if (strategy == null)
        return;

      IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.ႤႠ<galdaLio.Strategies.StrategyContext>(strategy, 494, 418);
    }

    protected void OnViewChanged(object sender, EventArgs e) {

    }

    /// <summary>
    /// The data step is skipped when StrategyData is null, but the basket redraw still runs on its
    /// own null check.
    /// </summary>
    public void RedrawAll() {
      var data = StrategyData;

      if (data != null)
        IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.Ⴜ<CtlStrategyDataCompound>(data, 641, 647);

      var basket = BasketControl;

      if (basket == null)
        return;

      basket.FullRedraw();
    }

    protected void OnRedrawRequested(object sender, EventArgs e) {
      RedrawAll();
    }

    /// <summary>
    /// A true result from the check on the chosen file name ends the method silently. The error
    /// dialog appears both when BuildLayout returns null and when the save helper returns false,
    /// because saved stays false in both cases.
    /// </summary>
    public void SaveLayout() {
      object fileName;

      fileName = IxroLio.Strategy.Controls.Basket.ctlBasket.ႭႼ<string, string, string>(IxroLio.Strategy.Properties.Resources.DecodeString(7, 2042501948, 2), IxroLio.UI.Global.layoutFolder, ContextHelpers.DecodeString(null, 1, 327068461), 379, 333);
      if (IxroLio.Strategy.Resources.ctlStrategy.Ⴗ<string>(fileName as string, 434, 434))
        return;

      var layout = BuildLayout();
      bool saved = false;
      if (layout != null)
        saved = IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning_it.Ⴗ<galdaLio.Misc.StrategyLayout, string>(layout, fileName as string, 534, 'Ȫ');

      if (!saved)
        beeUI.beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlGeneral.ႷႭ(), IxroLio.Strategy.Resources.ctlGeneral.ႷႣ(), true);
    }

    /// <summary>
    /// error is filled through ref by the load helper. A non-null layout is applied immediately;
    /// otherwise an error message naming the file is shown.
    /// </summary>
    public void LoadLayout() {
      object fileName;
      string message;

      fileName = IxroLio.Strategy.Controls.Basket.ctlBasket.ႭႼ<string, string, string>(IxroLio.Strategy.Properties.Resources.DecodeString(0, 2042501947, 14), IxroLio.UI.Global.layoutFolder, ContextHelpers.DecodeString(null, 1, 327068461), 276, 291);
      if (IxroLio.Strategy.Resources.ctlStrategy.Ⴗ<string>(fileName as string, 207, 207))
        return;

      System.Exception error = null;
      var layout = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ႤႳ<string>(fileName as string, true, ref error, 171, 234);
      if (layout != null) {
        ApplyLayout(layout);
        return;
      }

      message = IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.ႭႳ<string, object>(IxroLio.Strategy.Resources.ctlGeneral.ႷႤ(), fileName as string, 481, 'ƛ');

      // Text derived from the exception is appended after a separator only when the loader
      // reported one.
      if (error != null)
        message = message + IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff_it.DecodeString(927611694, 2, '!') + IxroLio.Strategy.Controls.Equity.ctlEquityChart.ႤႰ<System.Exception>(error, -1, 482, 'ǒ');

      beeUI.beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlGeneral.ႷႭ(), message, true);
    }

    /// <summary>
    /// Does nothing when BuildLayout returns null.
    /// </summary>
    public void StoreLayout() {
      var layout = BuildLayout();

      if (layout == null)
        return;

      IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႭ<galdaLio.Misc.StrategyLayout>(layout, 73, 90);
    }

    public void ResetLayout() {
      // Applies a fresh layout built from the constructor arguments (true, false) instead of one
      // read from a file.
      var layout = new galdaLio.Misc.StrategyLayout(true, false);

      if (layout == null)
        return;
      ApplyLayout(layout);
    }
}
}
