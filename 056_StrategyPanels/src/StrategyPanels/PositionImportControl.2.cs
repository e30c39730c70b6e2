/*
 * Builds and tears down a panel that joins a strategy data view, charts, a properties panel, an
 * order basket and one of two option-chain controls. The constructor's flag chooses between a
 * simple chain and a full chain, and only the full chain gets the option-add, quantity and filter
 * callbacks wired to this control. Dispose detaches these handlers and releases each child once,
 * nulling its field so a repeated call skips it. The two redraw overrides share the same
 * early-exit checks and then visit the parts in a fixed order. The handler add and remove methods
 * update shared delegate fields with a lock-free retry loop, so callers on several threads can
 * subscribe without losing each other's entries.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using elbeRen;

namespace StrategyPanels
{
	internal sealed partial class PositionImportControl : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Adds e to the portfolio loader's delegate field without a lock. Each pass combines e
		/// with a snapshot of the field, and CompareExchange stores the result only if the field
		/// still holds that snapshot. If another thread changed it first, the returned value
		/// differs, becomes the new snapshot, and the loop tries again. If the field starts as
		/// null, Combine returns e alone.
		/// </summary>
		public void AddPortfolioHandler(EventHandler e)
		{
			EventHandler handler = this.portfolioLoader.Ⴐ;
			EventHandler value;
			for (;;)
			{
				EventHandler current = handler;
				value = (Delegate.Combine(current, e) as EventHandler);
				handler = Interlocked.CompareExchange<EventHandler>(ref this.portfolioLoader.Ⴐ, value, current);
				if (handler == current)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Same retry loop as AddPortfolioHandler, but on optionsEvaluatorFactory. The loop means
		/// two threads adding at once both end up in the invocation list.
		/// </summary>
		public void AddOptionsEvaluator(OptionCalc.OnCreateOptionsEvaluatorDelegate e)
		{
			OptionCalc.OnCreateOptionsEvaluatorDelegate evaluator = this.optionsEvaluatorFactory;
			OptionCalc.OnCreateOptionsEvaluatorDelegate value;
			for (;;)
			{
				OptionCalc.OnCreateOptionsEvaluatorDelegate current = evaluator;
				value = (Delegate.Combine(current, e) as OptionCalc.OnCreateOptionsEvaluatorDelegate);
				evaluator = Interlocked.CompareExchange<OptionCalc.OnCreateOptionsEvaluatorDelegate>(ref this.optionsEvaluatorFactory, value, current);
				if (evaluator == current)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Delegate.Remove takes out the last occurrence of e from the snapshot's invocation list.
		/// If e is not in the list, the list stays as it was. If e was the only entry, the field
		/// becomes null. The CompareExchange loop retries on a race, as in the add methods.
		/// </summary>
		public void RemoveOptionsEvaluator(OptionCalc.OnCreateOptionsEvaluatorDelegate e)
		{
			OptionCalc.OnCreateOptionsEvaluatorDelegate evaluator = this.optionsEvaluatorFactory;
			OptionCalc.OnCreateOptionsEvaluatorDelegate value;
			for (;;)
			{
				OptionCalc.OnCreateOptionsEvaluatorDelegate current = evaluator;
				value = (Delegate.Remove(current, e) as OptionCalc.OnCreateOptionsEvaluatorDelegate);
				evaluator = Interlocked.CompareExchange<OptionCalc.OnCreateOptionsEvaluatorDelegate>(ref this.optionsEvaluatorFactory, value, current);
				if (evaluator == current)
				{
					break;
				}
			}
		}

		/// <summary>
		/// e chooses the layout: true builds the simple chain, false builds the full chain with its
		/// callbacks. HeightRatio starts at 0.55 and can be replaced later in this constructor by a
		/// value read from a file. portfolioLoader is created before anything else because the
		/// simple-chain branch reads a member of it.
		/// </summary>
		public PositionImportControl(bool e = false)
		{
			this.portfolioLoader = new IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.PortfolioLoadState();
			this.HeightRatio = 0.55;
			this.InitializeComponent();
			// These four basket subscriptions are detached in Dispose before the basket is
			// disposed.
			this.BasketControl.OnVisibleRequired += this.ႤႳႣ;
			this.BasketControl.OnResizeRequired += this.ႤႳႤ;
			this.BasketControl.OnOrdersCompleted += this.ႤႳႨ;
			this.BasketControl.OnShowOrderManager += this.OnRedrawRequested;
			if (e)
			{
				// Each helper call here receives a control and a DockStyle. The new simple chain
				// is stored in SimpleChainControl and then added to RightPanel's child collection,
				// so ChainControl stays null in this mode.
				this.isLoaded = true;
				IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႳ<Control>(this.topPanel, DockStyle.Right, 602, 'Ȁ');
				IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႳ<Control>(this.portfolioLoader.Ⴗ, DockStyle.Right, 997, 'ο');
				IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႳ<Control>(this.leftPanel, DockStyle.Top, 429, 'Ƿ');
				IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႳ<Control>(this.bottomSplitter, DockStyle.Top, 293, 'ſ');
				IxroLio.Chain.Controls.CtlSimpleChain simpleChain = new IxroLio.Chain.Controls.CtlSimpleChain();
				IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႳ<Control>(simpleChain, DockStyle.Fill, 983, '\u038D');
				IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ႠႰ<Control>(simpleChain, 7, 605, 'Ț');
				this.SimpleChainControl = simpleChain;
				GetChildControls<Control>(this.RightPanel, 249, 'þ').Add(this.SimpleChainControl);
			}
			else
			{
				// The full chain is configured through a series of helper calls before it is wired
				// up. It gets this control's CreateOption and PlaceTrade methods as its add-option
				// and set-quantity callbacks.
				IxroLio.Chain.Controls.ctlChain chain = new IxroLio.Chain.Controls.ctlChain();
				IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႳ<Control>(chain, DockStyle.Fill, 315, 'š');
				IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ႠႰ<Control>(chain, 7, 202, '\u008D');
				this.ChainControl = chain;
				GetChildControls<Control>(this.RightPanel, 352, 'ŧ').Add(this.ChainControl);
				IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ႠႼ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, false, 487, 401);
				IxroLio.Strategy.Resources.ctlTrades_it.Ⴃ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, true, 'ő', 'ĵ');
				ActionDispatcher.ႰႰ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, true, 'Ά', 992);
				ActionDispatcher.ႰႠ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, default(IxroLio.Chain.Controls.ctlChain.ChainControlMode), 'ˤ', 739);
				LookupKeys.ႥႥ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, 4, 21, 'O');
				ActionDispatcher.ႰႨ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, 9, 458, 453);
				IxroLio.Strategy.Controls.Views.ctlPayoff.Ⴜ<DataFeed.OptionChainTradingClassExpirySelection, IxroLio.Chain.Controls.ctlChain>(this.ChainControl, null, 462, 392);
				IxroLio.Strategy.Controls.Views.ctlTrades.Ⴍ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, false, 731, 757);
				IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ႠႼ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, false, 471, 416);
				IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.ႣႳ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, IxroLio.Chain.Controls.ctlChain.ChainInitialLayout.PriceWithGreeks, 308, 'ķ');
				IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ႨႭ<IxroLio.Chain.Controls.ctlChain.OnAddOptionDelegate, IxroLio.Chain.Controls.ctlChain>(this.ChainControl, new IxroLio.Chain.Controls.ctlChain.OnAddOptionDelegate(this.CreateOption), 90, 96);
				IxroLio.Strategy.Classes.ImportPosition.ႨႭ<IxroLio.Chain.Controls.ctlChain, IxroLio.Chain.Controls.ctlChain.OnSetOptionQuantityDelegate>(this.ChainControl, new IxroLio.Chain.Controls.ctlChain.OnSetOptionQuantityDelegate(this.PlaceTrade), 52, 116);
				// These filter subscriptions and the OnAfterFullRedraw subscription are removed
				// one for one in Dispose.
				this.ChainControl.OnSetCustomExpiriesFilter += this.SetCustomExpiries;
				this.ChainControl.OnSetCustomStrikesFilter += this.SetCustomStrikes;
				this.ChainControl.OnSetNumExpiriesFilter += this.SetNumExpiries;
				this.ChainControl.OnSetNumStrikesFilter += this.SetNumStrikes;
				this.ChainControl.OnAfterFullRedraw += this.RaiseStateChanged;
				SecurityPickerForm.ႣႳ<EventHandler, IxroLio.Chain.Controls.ctlChain>(this.ChainControl, new EventHandler(this.OnDataChanged), 863, 837);
				IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.ႥႥ<EventHandler, IxroLio.Chain.Controls.ctlChain>(this.ChainControl, new EventHandler(this.OnSettingsChanged), 756, 'ʙ');
				SecurityPickerForm.ႣႳ<EventHandler, IxroLio.Chain.Controls.ctlChain>(this.ChainControl, new EventHandler(this.OnPortfolioChanged), 763, 736);
			}
			this.StrategyData.IsLegendVisible = true;
			// Dispose detaches OnAddFuture directly and passes the other four handlers, as new
			// delegates, to helper calls.
			this.StrategyData.OnSecurityEdited += this.HandleUnderlyingChanged;
			this.StrategyData.OnRequestOpenStrategySettings += this.OnSelectionChanged;
			this.StrategyData.OnCreateOptionsEvaluator += this.EvaluateOptions;
			this.StrategyData.OnOptionRecalculated += this.OnPortfolioRefreshed;
			this.StrategyData.OnAddFuture += this.ShowUnderlyingPicker;
			this.ChartsControl.PagerAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.ResetLayout();
			// The settings file sits in the user's Documents folder, under a name produced by
			// DecodeString.
			string text = Path.Combine(UserFolders.Documents, ContextHelpers.DecodeString(null, 0, 327068200));
			double num;
			// The file text has its newlines removed and is trimmed, then parsed with the
			// invariant culture, so the decimal separator is a dot. The value is used only if it
			// lies strictly between 0 and 1. For example, "0.7" sets HeightRatio to 0.7, while
			// "1", "0", text that does not parse, or a missing file all leave it at 0.55.
			if (File.Exists(text) && double.TryParse(File.ReadAllText(text).Replace(Environment.NewLine, string.Empty).Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out num) && num > 0.0 && num < 1.0)
			{
				this.HeightRatio = num;
			}
			this.m_autoSize = true;
		}

		/// <summary>
		/// Runs the managed teardown in Dispose(true).
		/// </summary>
		public void ReleaseResources()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// Each part is torn down only if its field is non-null and is set to null afterwards, so
		/// calling Dispose a second time skips the parts already released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the chain from RightPanel and then undoes the constructor's full-chain
				// wiring: the two callbacks, the five directly subscribed events and the three
				// EventHandler registrations. A final helper call then receives the chain.
				if (this.ChainControl != null)
				{
					GetChildControls<Control>(this.RightPanel, 641, 'ʆ').Remove(this.ChainControl);
					IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ႨႭ<IxroLio.Chain.Controls.ctlChain.OnAddOptionDelegate, IxroLio.Chain.Controls.ctlChain>(this.ChainControl, new IxroLio.Chain.Controls.ctlChain.OnAddOptionDelegate(this.CreateOption), 606, 613);
					ContextHelpers.ႰႤ<IxroLio.Chain.Controls.ctlChain, IxroLio.Chain.Controls.ctlChain.OnSetOptionQuantityDelegate>(this.ChainControl, new IxroLio.Chain.Controls.ctlChain.OnSetOptionQuantityDelegate(this.PlaceTrade), 435, 425);
					this.ChainControl.OnSetCustomExpiriesFilter -= this.SetCustomExpiries;
					this.ChainControl.OnSetCustomStrikesFilter -= this.SetCustomStrikes;
					this.ChainControl.OnSetNumExpiriesFilter -= this.SetNumExpiries;
					this.ChainControl.OnSetNumStrikesFilter -= this.SetNumStrikes;
					this.ChainControl.OnAfterFullRedraw -= this.RaiseStateChanged;
					SecurityPickerForm.ႣႭ<IxroLio.Chain.Controls.ctlChain, EventHandler>(this.ChainControl, new EventHandler(this.OnDataChanged), 1011, 'ό');
					IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.ႥႥ<EventHandler, IxroLio.Chain.Controls.ctlChain>(this.ChainControl, new EventHandler(this.OnSettingsChanged), 319, 'ő');
					IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.ႥႰ<IxroLio.Chain.Controls.ctlChain, EventHandler>(this.ChainControl, new EventHandler(this.OnPortfolioChanged), 922, 903);
					ChainLayoutHelper.ႣႨ<IxroLio.Chain.Controls.ctlChain>(this.ChainControl, 619, 625);
					this.ChainControl = null;
				}
				if (this.SimpleChainControl != null)
				{
					GetChildControls<Control>(this.RightPanel, 77, 'J').Remove(this.ChainControl);
					IxroLio.Strategy.Resources.ctlGeneral.ႤႥ<Component>(this.SimpleChainControl, 817, '\u0317');
					this.SimpleChainControl = null;
				}
				if (this.ChartsControl != null)
				{
					IxroLio.Strategy.Resources.ctlGeneral.ႤႥ<Component>(this.ChartsControl, 617, 'ɏ');
					this.ChartsControl = null;
				}
				if (this.PropertiesPanel != null)
				{
					IxroLio.Strategy.Resources.ctlGeneral.ႤႥ<Component>(this.PropertiesPanel, 444, 'ƚ');
					this.PropertiesPanel = null;
				}
				if (this.StrategyData != null)
				{
					// The StrategyData handlers are detached before the object itself is passed to
					// ctlGeneral.ႤႥ, so later events from it do not reach this control.
					StrategyLegDialog.ႥႼ<IxroLio.Strategy.UI.CtlStrategyDataCompound, EventHandler>(this.StrategyData, new EventHandler(this.HandleUnderlyingChanged), 267, 286);
					StrategyLegDialog.ႥႼ<IxroLio.Strategy.UI.CtlStrategyDataCompound, EventHandler>(this.StrategyData, new EventHandler(this.OnSelectionChanged), 515, 533);
					StrategyInputForm.RemoveOptionsEvaluator<OptionCalc.OnCreateOptionsEvaluatorDelegate, IxroLio.Strategy.UI.CtlStrategyDataCompound>(this.StrategyData, new OptionCalc.OnCreateOptionsEvaluatorDelegate(this.EvaluateOptions), 268, 265);
					IxroLio.Strategy.Properties.Resources.ႣႤ<EventHandler, IxroLio.Strategy.UI.CtlStrategyDataCompound>(this.StrategyData, new EventHandler(this.OnPortfolioRefreshed), 775, 878);
					this.StrategyData.OnAddFuture -= this.ShowUnderlyingPicker;
					IxroLio.Strategy.Resources.ctlGeneral.ႤႥ<Component>(this.StrategyData, 265, 'į');
					this.StrategyData = null;
				}
				if (this.BasketControl != null)
				{
					// Unsubscribes before disposing the basket, mirroring the constructor's four
					// subscriptions.
					this.BasketControl.OnVisibleRequired -= this.ႤႳႣ;
					this.BasketControl.OnResizeRequired -= this.ႤႳႤ;
					this.BasketControl.OnOrdersCompleted -= this.ႤႳႨ;
					this.BasketControl.OnShowOrderManager -= this.OnRedrawRequested;
					((Component)this.BasketControl).Dispose();
					this.BasketControl = null;
				}
				// components is the designer's container. It is disposed here and then nulled.
				if (this.components != null)
				{
					this.components.Dispose();
					this.components = null;
				}
				// StrategyControl is only cleared here, not disposed.
				this.StrategyControl = null;
			}
			// The base class runs last, even when disposing is false and the block above was
			// skipped.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Does nothing when either helper check on this control returns true or when there is no
		/// strategy. Otherwise it redraws the properties panel, the chain variants, the charts, the
		/// basket and finally the strategy data.
		/// </summary>
		protected override void INT_FullRedraw()
		{
			if (IxroLio.Strategy.Controls.Views.ctlPayoff.Ⴗ<Control>(this, 'ħ', 'ĥ') || IxroLio.Strategy.Controls.Views.ctlTrades.Ⴓ<Control>(this, 317, 309) || strategy == null)
			{
				return;
			}
			// Any exception is logged and not rethrown. A failure in one part ends this pass, and
			// the parts after it are not redrawn until the next call.
			try
			{
				IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.ႭႣ<IxroLio.UI.AbstractPartControl>(this.PropertiesPanel, 1022, 1007);
				IxroLio.Chain.Controls.ctlChain chain = this.ChainControl;
				if (chain != null)
				{
					PendingOrdersForm.RedrawPart<IxroLio.UI.AbstractPartControl>(chain, 754, 702);
				}
				IxroLio.Chain.Controls.CtlSimpleChain simpleChain = this.SimpleChainControl;
				if (simpleChain != null)
				{
					PendingOrdersForm.RedrawPart<IxroLio.UI.AbstractPartControl>(simpleChain, 13, 65);
				}
				IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.ႭႣ<IxroLio.UI.AbstractPartControl>(this.ChartsControl, 395, 410);
				this.BasketControl.FullRedraw();
				// AutoFinalize runs before the strategy data's own FullRedraw, so that redraw sees
				// the finalized state.
				this.StrategyData.AutoFinalize();
				((IxroLio.UI.AbstractPartControl)this.StrategyData).FullRedraw();
			}
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
			}
		}

		/// <summary>
		/// The lighter redraw path has the same guards as INT_FullRedraw but no try/catch, so
		/// exceptions reach the caller. Each part is read once into a local and skipped if null.
		/// This lets it run safely after Dispose has cleared some fields.
		/// </summary>
		protected override void INT_Redraw()
		{
			if (IxroLio.Strategy.Controls.Views.ctlPayoff.Ⴗ<Control>(this, ' ', '"') || IxroLio.Strategy.Controls.Views.ctlTrades.Ⴓ<Control>(this, 114, 122) || strategy == null)
			{
				return;
			}
			IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal propertiesPanel = this.PropertiesPanel;
			if (propertiesPanel != null)
			{
				PendingOrdersForm.RedrawPart<IxroLio.UI.AbstractPartControl>(propertiesPanel, 321, 269);
			}
			IxroLio.Chain.Controls.ctlChain chain = this.ChainControl;
			if (chain != null)
			{
				PendingOrdersForm.RedrawPart<IxroLio.UI.AbstractPartControl>(chain, 270, 322);
			}
			IxroLio.Chain.Controls.CtlSimpleChain simpleChain = this.SimpleChainControl;
			if (simpleChain != null)
			{
				PendingOrdersForm.RedrawPart<IxroLio.UI.AbstractPartControl>(simpleChain, 316, 368);
			}
			IxroLio.Payoff.Controls.ctlChartsCompound charts = this.ChartsControl;
			if (charts != null)
			{
				PendingOrdersForm.RedrawPart<IxroLio.UI.AbstractPartControl>(charts, 542, 594);
			}
			IxroLio.Strategy.Controls.Basket.ctlBasket basket = this.BasketControl;
			if (basket != null)
			{
				// The basket and strategy data use FastRedraw here, where INT_FullRedraw calls
				// FullRedraw.
				basket.FastRedraw();
			}
			((IxroLio.UI.AbstractPartControl)this.StrategyData)?.FastRedraw();
		}
	}
}
