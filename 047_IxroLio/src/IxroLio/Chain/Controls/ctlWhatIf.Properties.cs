/*
 * Keeps the what-if inputs (underlying price, percent price change, analysis date and volatility
 * change) on the shared comparison settings. The getters read those settings directly, and the
 * setters go through the Set* and Apply* methods. The constructor creates the settings, wires the
 * leg and chain events and sets the starting analysis date. DetachChain opens one separate chain
 * window, set up from the embedded chain and the current strategy, and it moves the call onto the
 * GUI thread when needed. CalculateFuture replaces a future's quotes with a theoretical price for
 * the analysis date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Collections.Concurrent;

using calneVo;

using beeUI;

using zalneBex;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Options;

using elbeRen;

using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Payoff.Controls;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;

using galdaLio.Underlyings;


namespace IxroLio.Chain.Controls
{
	/// <summary>
	/// WhatIf analysis
	/// </summary>
	public partial class ctlWhatIf : ctlComparison
	{
		/// <summary>
		/// Puts one theoretical price into Last, Bid and Ask, so the future shows no spread. A null
		/// future, an expired future or one without an underlying keeps its current quotes.
		/// </summary>
		protected virtual void CalculateFuture(UnderlyingFuture fut)
		{
			PushDebug();
			try
			{
				if (fut != null && !fut.IsExpired && fut.Underlying != null)
				{
					// The underlying's Last price is passed through GetNetPrice for the span from
					// the analysis date to expiry. The result is used below as both the first and
					// the last argument of the theoretical calculation.
					double underlying_price = fut.Underlying.GetNetPrice(AnalysisDate, fut.ExpiryDate, fut.Underlying.Last);

					double theo_price = fut.CalculateTheoreticalFuture(underlying_price, fut.ExpiryDate, AnalysisDate, fut.FutureConstant, fut.MinTick, underlying_price);

					fut.Last = theo_price;
					fut.Bid = theo_price;
					fut.Ask = theo_price;
				}
			}
			finally
			{
				PopDebug();
			}
		}

		/// <summary>
		/// Left empty, so clicking this menu item does nothing in the what-if control.
		/// </summary>
		protected override void MnuMoveToRealizedEquity_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns null once the control is disposing or disposed. Otherwise it returns the single
		/// detached window, creating it on the first call.
		/// </summary>
		public override FrmExtendedChain DetachChain()
		{
			PushDebug();
			try
			{
				if (IsDisposed || Disposing)
					return null;

				// Off the GUI thread, the call re-enters itself through the synchronous Invoke and
				// hands back that call's result.
				if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
				{
					ctlWhatIf inst = this;
					FrmExtendedChain ext = null;
					this.Invoke((MethodInvoker)delegate { ext = inst.DetachChain(); });
					return ext;
				}



				// Only one detached window exists at a time. A later call just brings the existing
				// window to the front and focuses it.
				if (m_detachedChain == null)
				{
					m_detachedChain = new FrmExtendedChain();
					m_detachedChain.FormClosed += new FormClosedEventHandler(OnDetachedChainFormClosed);
					m_detachedChain.chain.OnAddOption += new ctlChain.OnAddOptionDelegate(Chain_OnAddOption);
					m_detachedChain.chain.OnSetOptionQuantity += new ctlChain.OnSetOptionQuantityDelegate(Chain_OnSetOptionQuantity);
					m_detachedChain.chain.OnLegColorChanged += new ctlChain.OnLegColorChangedDelegate(Chain_OnLegColorChanged);
					m_detachedChain.chain.OnFinalizeRealMarketRequest += new EventHandler(Chain_OnFinalizeRealMarketRequest);
					m_detachedChain.chain.OnEditOptionVolatilityAdjustment += new ctlChain.OnEditOptionVolatilityAdjustmentDelegate(ApplyWhatIfToStrategies);
					m_detachedChain.chain.OnAfterFullRedraw += new EventHandler<bool>(RefreshWhatIfStrategies);

					m_detachedChain.chain.ControlMode = ctlChain.ChainControlMode.WhatIf;
					m_detachedChain.chain.WhatIf = true;

					m_detachedChain.chain.BookAvailable = false;

					m_detachedChain.chain.CanHaveRealTime = false;
					m_detachedChain.chain.CanEdit = true;

					// Copies the expiry count, strike range, selected expiry and custom filters,
					// so the detached window opens on the same view as the embedded chain.
					m_detachedChain.chain.NumExpiries = chain.NumExpiries;
					m_detachedChain.chain.NumStrikesFromATM = chain.NumStrikesFromATM;
					m_detachedChain.chain.SelectedExpiry = chain.SelectedExpiry;
					m_detachedChain.chain.SetCustomFilterExpiries(chain.GetCustomFilterExpiries());
					m_detachedChain.chain.SetCustomFilterStrikes(chain.GetCustomFilterStrikes());

					m_detachedChain.chain.DefaultLayout = ctlChain.ChainInitialLayout.EXTENDED_WHATIF;

					m_detachedChain.chain.LegendVisible = false;

					// The what-if price, volatility change and analysis date are copied only when
					// settings exist.
					if (comparisonState.Settings != null)
					{
						m_detachedChain.chain.WhatIfUnderlyingPrice = comparisonState.Settings.UnderlyingPrice;
						m_detachedChain.chain.WhatIfVolatilityChange = comparisonState.Settings.VolatilityChange;
						m_detachedChain.chain.WhatIfAnalysisDate = AnalysisDate;
					}

					var context = CurrentWorkingStrategy;
					if (context != null)
					{
						m_detachedChain.chain.Strategy = context;
						m_detachedChain.chain.CanEdit = true;

						// Chain data is loaded only when the main underlying is an Underlying that
						// has an options chain.
						if (context.MainUnderlying is Underlying underlying_ctx && underlying_ctx.OptionsChain != null)
							m_detachedChain.chain.SetChainData(underlying_ctx, underlying_ctx.OptionsChain, false);

						m_detachedChain.chain.StrikeColors = CurrentStrategyColors;
					}


					m_detachedChain.Show();

					//необходимо выполнить после показа окна
					DelayedActions.AddAction(500, InitDetachedChain);

					// Subscribers are told about the detach only when a new window is created, not
					// when an existing one is brought forward.
					FireOnChainDetach(m_detachedChain);
				}
				else
				{
					m_detachedChain.BringToFront();
					m_detachedChain.Focus();
				}

				return m_detachedChain;
			}
			finally
			{
				PopDebug();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double UnderlyingPrice
		{
			get { return comparisonState.Settings.UnderlyingPrice; }
			set
			{
				SetUnderlyingPrice(value, false);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double UnderlyingPriceChange
		{
			get
			{
				double underlying_changeprice;

				// Gives the percent change from the initial price. For example, initial 50 and
				// current 55 give 55*100/50-100 = 10. A NaN or non-positive price gives 0 without
				// touching PriceChange.
				if (double.IsNaN(comparisonState.Settings.InitialPrice) || double.IsNaN(comparisonState.Settings.UnderlyingPrice))
					return 0D;

				if (comparisonState.Settings.InitialPrice < double.Epsilon || comparisonState.Settings.UnderlyingPrice < double.Epsilon)
					return 0D;

				underlying_changeprice = comparisonState.Settings.UnderlyingPrice * 100 / comparisonState.Settings.InitialPrice - 100;

				// Reading the property also stores the computed change in the settings.
				comparisonState.Settings.PriceChange = underlying_changeprice;

				return underlying_changeprice;
			}
			set
			{
				PushDebug();
				try
				{
					if (comparisonState.Settings == null)
						return;

					// Without an initial price there is no base to scale from, so the assignment
					// is ignored. A NaN or infinite value is ignored too.
					if (double.IsNaN(comparisonState.Settings.InitialPrice))
						return;

					if (double.IsNaN(value) || double.IsInfinity(value))
						return;

					// A change of near zero restores the initial price exactly. Any other value
					// scales it, so -20 with an initial price of 50 gives (−20+100)*50/100 = 40.
					// Both paths set the price through the UnderlyingPrice setter.
					if (Math.Abs(value) < double.Epsilon)
					{
						comparisonState.Settings.PriceChange = 0;
						UnderlyingPrice = comparisonState.Settings.InitialPrice;
					}
					else
					{
						comparisonState.Settings.PriceChange = value;
						UnderlyingPrice = (value + 100) * comparisonState.Settings.InitialPrice / 100;
					}
				}
				finally
				{
					PopDebug();
				}

			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override DateTime AnalysisDate
		{
			get
			{
				return comparisonState.Settings.AnalysisDate;
			}
			set
			{
				SetAnalysisDate(value, false);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double VolatilityChange
		{
			get
			{
				return comparisonState.Settings.VolatilityChange;
			}
			set
			{
				SetVolatilityChange(value, false);
			}
		}

		public ctlWhatIf()
		{
			// The comparison state and its settings are created here, ahead of the setup below
			// that reads them, including the SetAnalysisDate call.
			comparisonState = new ctlQuickComparison.ComparisonState();
			pendingTrades = new ConcurrentQueue<Tuple<Security, galdaLio.Trades.Trade>>();

			comparisonState.Settings = new WhatIfSettings();
			comparisonState.IsEnabled = true;
			comparisonState.IsVisible = true;
			isDirty = true;

			ConfigureStrategyGrid();

			grdStrategies.Font = new Font(Font, FontStyle.Regular);

			grdStrategies.PrimaryGrid.DefaultRowHeight = 80;

			grdStrategies.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;

			legs.IsLegendVisible = true;

			legs.AutoSize = false;

			// Edits, enable/disable toggles and quantity changes on the legs each go to a separate
			// handler.
			legs.OnSecurityEdited += new EventHandler(OnWorkingStrategyChanged);
			legs.OnSecurityEnabledDisabled += new EventHandler<Security>(OnSecuritySelected);
			legs.OnSecurityQuantityChanged += new EventHandler<Security>(OnSecurityUpdated);

			chain.LegendVisible = false;

			chain.WhatIf = true;

			chain.CanHaveRealTime = false;
			// The same two chain events are wired again on each detached window, so both chains
			// apply and refresh what-if results the same way.
			chain.OnEditOptionVolatilityAdjustment += new ctlChain.OnEditOptionVolatilityAdjustmentDelegate(ApplyWhatIfToStrategies);
			chain.OnAfterFullRedraw += new EventHandler<bool>(RefreshWhatIfStrategies);
			chain.DefaultLayout = ctlChain.ChainInitialLayout.EXTENDED_WHATIF;

			payoff.RequestAnnotationText(PayoffLabels.What_if, Localization.NAME);

			// The starting analysis date is today at the current hour and minute, with seconds
			// dropped, so 14:37:52 becomes 14:37:00.
			DateTime analysis_start_date = DateTime.Now;
			DateTime analysis_date = analysis_start_date.Date;

			analysis_date = analysis_date.AddHours(analysis_start_date.Hour);
			analysis_date = analysis_date.AddMinutes(analysis_start_date.Minute);

			SetAnalysisDate(analysis_date, false);
			cxtMenuStrategiesGrid.Items.Add(menuItemStrategy);
			menuItemStrategy.CheckOnClick = true;
			// The menu check starts from NeedsPayoffRedraw and then follows user clicks through
			// OnViewModeMenuClicked.
			menuItemStrategy.Checked = NeedsPayoffRedraw;
			menuItemStrategy.CheckedChanged += new EventHandler(OnViewModeMenuClicked);
			cxtMenuStrategiesGrid.Opening += new System.ComponentModel.CancelEventHandler(OnMenuOpening);
			// Infinite due time and period create the timer stopped. It fires only after it is
			// rescheduled elsewhere.
			refreshTimer = new System.Threading.Timer(new TimerCallback(OnTimerWorkingStrategyAddTrade), null, Timeout.Infinite, Timeout.Infinite);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WhatIfSettings CurrentSettings
		{
			get { return comparisonState.Settings; }
			// Assigning settings goes through ApplySettings rather than replacing
			// comparisonState.Settings directly.
			set { ApplySettings(value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get { return base.Strategy; }
			// Reads come from the base class, but assignments go through SetStrategy.
			set { SetStrategy(value); }
		}
	}
}
