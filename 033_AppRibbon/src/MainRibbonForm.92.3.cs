/*
 * Small holder classes nested in MainRibbonForm that carry state (the owner form, a ribbon button,
 * a strategy control, a search engine, dock ids) into event handlers and UI-thread callbacks. Each
 * static constructor makes the same call before its type is first used. The search handlers read
 * the event sender as a SearchEngine and stop if it is not one. If either of two checks on the
 * owner form is true, they hand the engine to a call and drop it; otherwise they BeginInvoke a
 * paired object on the owner's UI thread. That object finds a dock item by id, reports, and then
 * either disposes the engine or shows it in a new results-list dock tab.
 */
using System;
using System.Windows.Forms;
using miraFen;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.UI;
using StockChartDX;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Pairs a ribbon button with the owning form so a click handler can reach both.
		/// </summary>
		private sealed class ChartButtonHandler
		{
			static ChartButtonHandler()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			/// <summary>
			/// Makes three calls on the button, then continues only when the last one returns true;
			/// after that it focuses the active chart's StockChartX1 when both the chart and that
			/// control exist.
			/// </summary>
			internal void FocusChartControl(object p, EventArgs E)
			{
				// The result of one call on the button is negated and passed back in with the same
				// button.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴍ<DevComponents.DotNetBar.ButtonItem>(this.ChartButton, !brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴓ<DevComponents.DotNetBar.ButtonItem>(this.ChartButton, 418, 'Ǣ'), 'c', 105);
				brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႳႠ(brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴓ<DevComponents.DotNetBar.ButtonItem>(this.ChartButton, 283, 'ś'), 1022, 940);
				bool flag = !brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴓ<DevComponents.DotNetBar.ButtonItem>(this.ChartButton, 506, 'ƺ');
				if (flag)
				{
					return;
				}
				// A null result means no chart is active, so there is nothing to focus.
				ctlChart ctlChart = this.Owner.GetActiveChart();
				bool flag2 = ctlChart == null;
				if (flag2)
				{
					return;
				}
				StockChartControl stockChartX = ctlChart.StockChartX1;
				bool flag3 = stockChartX == null;
				if (!flag3)
				{
					((Control)stockChartX).Focus();
				}
			}

			/// <summary>
			/// Must be set before the handler is attached, since every call above reads it.
			/// </summary>
			public ButtonItem ChartButton;

			public MainRibbonForm Owner;
		}

		private sealed class StrategyOpenHandler
		{
			static StrategyOpenHandler()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			/// <summary>
			/// Passes the stored StrategyControl to the shared static handler alongside the event
			/// arguments.
			/// </summary>
			internal void OpenSearchTab(object p, EventArgs E)
			{
				MainRibbonForm.HandleSearchStarted(p, E, this.StrategyControl);
			}

			/// <summary>
			/// Starts from a base title, and when the check on a value read from the strategy
			/// control is false, formats the base title and that value through a cached format
			/// string before setting the item text.
			/// </summary>
			internal void RefreshSearchTitle(object p, EventArgs E)
			{
				string title = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႥႨ();
				bool flag = brameDor.Properties.Resources.Ⴀ<string>(brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<CtlMasterStrategy>(this.StrategyControl, 264, 'Ű'), 'Ȅ', 537);
				if (!flag)
				{
					title = string.Format(WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainRibbonForm.ButtonIconResources), 1626914205), title, brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<CtlMasterStrategy>(this.StrategyControl, 358, 'Ğ'));
				}
				this.Owner.ApplyItemText(this.StrategyControl, title);
			}

			public CtlMasterStrategy StrategyControl;

			public MainRibbonForm Owner;
		}

		/// <summary>
		/// Both title methods ignore their arguments and return Label, which lets either fill the
		/// Func&lt;SuspendedStrategyData, string, string&gt; formatter fields below.
		/// </summary>
		private sealed class ConeKey
		{
			static ConeKey()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			internal string GetTitle(SuspendedStrategyData p, string text)
			{
				return this.Label;
			}

			internal string GetTitleWithDelimiters(SuspendedStrategyData p, string text)
			{
				return this.Label;
			}

			public string Label;

			public Func<SuspendedStrategyData, string, string> TitleFormatter;

			public Func<SuspendedStrategyData, string, string> SubtitleFormatter;
		}

		/// <summary>
		/// Keeps sender and arguments so a parameterless callback can call DispatchSearchEvent
		/// later.
		/// </summary>
		private sealed class ArgsForwarder
		{
			static ArgsForwarder()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			internal void InvokeHandler()
			{
				MainRibbonForm.DispatchSearchEvent(this.Sender, this.Args);
			}

			public object Sender;

			public EventArgs Args;
		}

		/// <summary>
		/// Same as ArgsForwarder, but routes to HandleSearchStarted with a stored strategy control.
		/// </summary>
		private sealed class ChartUpdateContext
		{
			static ChartUpdateContext()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			internal void InvokeStrategyHandler()
			{
				MainRibbonForm.HandleSearchStarted(this.Sender, this.Args, this.StrategyControl);
			}

			public object Sender;

			public EventArgs Args;

			public CtlMasterStrategy StrategyControl;
		}

		private sealed class CalendarImageHolder
		{
			static CalendarImageHolder()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			internal void RunSearchEngine(object p, EventArgs E)
			{
				// The engine is stored on the callback object so it travels with the queued
				// UI-thread work.
				object obj = new MainRibbonForm.ResourceScopeA();
				((MainRibbonForm.ResourceScopeA)obj).Parent = this;
				((MainRibbonForm.ResourceScopeA)obj).Engine = (p as SearchEngine);
				// Using as means a sender that is not a SearchEngine yields null and the handler
				// does nothing.
				bool flag = ((MainRibbonForm.ResourceScopeA)obj).Engine == null;
				if (!flag)
				{
					brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴜ<SearchEngine>(((MainRibbonForm.ResourceScopeA)obj).Engine, 1013, 'ϱ');
					// When either owner check is true, the engine is handed off and cleared, and
					// no UI work is queued.
					bool flag2 = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(this.Owner, 'Ø', '¯') || brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(this.Owner, 822, '̍');
					if (flag2)
					{
						brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႨ<SearchEngine>(((MainRibbonForm.ResourceScopeA)obj).Engine, 369, 297);
						((MainRibbonForm.ResourceScopeA)obj).Engine = null;
						return;
					}
					((Control)this.Owner).BeginInvoke(new MethodInvoker(((MainRibbonForm.ResourceScopeA)obj).ShowSearchResult));
					bool flag4 = this.StrategyControl != null;
					if (flag4)
					{
						this.StrategyControl.ChainsUpdateCompleted();
					}
				}
			}

			public MainRibbonForm Owner;

			public Guid SearchId;

			/// <summary>
			/// May be null; only then is ChainsUpdateCompleted skipped.
			/// </summary>
			public CtlMasterStrategy StrategyControl;
		}

		private sealed class ResourceScopeA
		{
			static ResourceScopeA()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			/// <summary>
			/// Runs on the UI thread; finds the dock item by the parent's SearchId, reports through
			/// one of two calls chosen by a check on a value from the engine, and disposes the
			/// engine on both paths.
			/// </summary>
			internal void ShowSearchResult()
			{
				object obj = this.Parent.Owner.FindDockItemById(this.Parent.SearchId);
				// FindDockItemById may return something else; only a beeDockContainerItem is
				// passed on with the active tab index.
				bool flag = obj is beeDockContainerItem;
				if (flag)
				{
					brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ႭႣ<DevComponents.DotNetBar.DockContainerItem, DevComponents.DotNetBar.Bar>(this.Parent.Owner.ActiveGroupState.ActiveTabIndex, obj as beeDockContainerItem, 710, 723);
				}
				bool flag2 = brameDor.Properties.Resources.Ⴀ<String>(brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴜ<SearchEngine>(this.Engine, 651, 'ʏ'), 'Ŧ', 379);
				if (flag2)
				{
					beeUI.beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႤႠ(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႥႼ(), false, null);
				}
				else
				{
					brameDor.Resources.Forms.frmAbout.Ⴓ<String, String, IWin32Window>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႥႭ(), brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴜ<SearchEngine>(this.Engine, 220, 'Ø'), false, null, 'Ř', 319);
				}
				// This callback owns the engine from here; running it twice would reach Dispose
				// with a null Engine.
				this.Engine.Dispose();
				this.Engine = null;
			}

			public SearchEngine Engine;

			public MainRibbonForm.CalendarImageHolder Parent;
		}

		/// <summary>
		/// Same pattern as CalendarImageHolder, but queues ShowResultsList and carries a SessionId
		/// and search parameters for it.
		/// </summary>
		private sealed class ParametersContext
		{
			static ParametersContext()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			internal void ShowSearchPanel(object p, EventArgs E)
			{
				object obj = new MainRibbonForm.SearchResultsHandler();
				((MainRibbonForm.SearchResultsHandler)obj).Parent = this;
				((MainRibbonForm.SearchResultsHandler)obj).Engine = (p as SearchEngine);
				bool flag = ((MainRibbonForm.SearchResultsHandler)obj).Engine == null;
				if (!flag)
				{
					bool flag2 = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(this.Owner, '̮', '͙') || brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(this.Owner, 75, 'p');
					if (flag2)
					{
						brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႨ<SearchEngine>(((MainRibbonForm.SearchResultsHandler)obj).Engine, 407, 463);
						((MainRibbonForm.SearchResultsHandler)obj).Engine = null;
					}
					else
					{
						((Control)this.Owner).BeginInvoke(new MethodInvoker(((MainRibbonForm.SearchResultsHandler)obj).ShowResultsList));
					}
				}
			}

			public MainRibbonForm Owner;

			public Guid SessionId;

			public SearchParameters Parameters;
		}

		private sealed class SearchResultsHandler
		{
			static SearchResultsHandler()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			internal void ShowResultsList()
			{
				// The owner checks are repeated because this runs later on the UI thread, when
				// their results can differ from the queuing moment.
				bool flag = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(this.Parent.Owner, 'Ϛ', 'έ') || brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(this.Parent.Owner, 442, 'Ɓ');
				if (flag)
				{
					brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႨ<SearchEngine>(this.Engine, 723, 651);
					this.Engine = null;
					return;
				}
				object obj = this.Parent.Owner.FindDockItemById(this.Parent.SessionId);
				bool flag2 = obj is beeDockContainerItem;
				if (flag2)
				{
					brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ႭႣ<DevComponents.DotNetBar.DockContainerItem, DevComponents.DotNetBar.Bar>(this.Parent.Owner.ActiveGroupState.ActiveTabIndex, obj as beeDockContainerItem, 432, 421);
				}
				// When the check on the stored parameters is true, the engine is disposed and no
				// results list is shown.
				bool flag3 = brameDor.Resources.Forms.Ribbon.RibbonHelp.ႨႳ<SearchParameters>(this.Parent.Parameters, 217, 'Ü');
				if (flag3)
				{
					this.Engine.Dispose();
					this.Engine = null;
					return;
				}
				// On this path the engine is given to a new results list, docked to fill, and
				// opened as a document dock item under a fresh Guid, and it is not disposed here.
				CtlSearchResultsList control = new CtlSearchResultsList(this.Engine);
				brameDor.frmCalcoliRapidiCommissioni.Ⴗ<Control>(control, DockStyle.Fill, 'Ğ', 300);
				this.Parent.Owner.CreateDockItem(control, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႥႤ(), DockSide.Document, Guid.NewGuid());
			}

			public SearchEngine Engine;

			public MainRibbonForm.ParametersContext Parent;
		}

		/// <summary>
		/// Same pattern again, keyed by SessionId, with the final decision taken from a
		/// SearchMasterStrategy.
		/// </summary>
		private sealed class ImageHolderB
		{
			static ImageHolderB()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			internal void ShowMasterStrategy(object p, EventArgs E)
			{
				object obj = new MainRibbonForm.ImageLocator();
				((MainRibbonForm.ImageLocator)obj).Parent = this;
				((MainRibbonForm.ImageLocator)obj).Engine = (p as SearchEngine);
				bool flag = ((MainRibbonForm.ImageLocator)obj).Engine == null;
				if (!flag)
				{
					bool flag2 = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(this.Owner, 'Ͱ', '̇') || brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(this.Owner, 222, 'å');
					if (flag2)
					{
						brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႨ<SearchEngine>(((MainRibbonForm.ImageLocator)obj).Engine, 994, 954);
						((MainRibbonForm.ImageLocator)obj).Engine = null;
					}
					else
					{
						((Control)this.Owner).BeginInvoke(new MethodInvoker(((MainRibbonForm.ImageLocator)obj).UpdateSearchState));
					}
				}
			}

			public MainRibbonForm Owner;

			public Guid SessionId;

			public SearchMasterStrategy MasterStrategy;
		}

		private sealed class ImageLocator
		{
			static ImageLocator()
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴐ();
			}

			/// <summary>
			/// Differs from ShowResultsList in two ways: the found item goes to the call even when
			/// it is not a beeDockContainerItem, so the as cast then passes null; and the message
			/// is shown only when the engine check is false.
			/// </summary>
			internal void UpdateSearchState()
			{
				bool flag0 = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(this.Parent.Owner, 'Ƞ', 'ɗ') || brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(this.Parent.Owner, 639, 'Ʉ');
				if (flag0)
				{
					brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႨ<SearchEngine>(this.Engine, 538, 578);
					this.Engine = null;
					return;
				}
				object obj = this.Parent.Owner.FindDockItemById(this.Parent.SessionId);
				brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ႭႣ<DevComponents.DotNetBar.DockContainerItem, DevComponents.DotNetBar.Bar>(this.Parent.Owner.ActiveGroupState.ActiveTabIndex, obj as beeDockContainerItem, 266, 287);
				bool flag = brameDor.Properties.Resources.Ⴀ<String>(brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴜ<SearchEngine>(this.Engine, 6, '\u0002'), 'Û', 198);
				if (!flag)
				{
					brameDor.Resources.Forms.frmAbout.Ⴓ<String, String, IWin32Window>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႥႭ(), brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.Ⴜ<SearchEngine>(this.Engine, 599, 'ɓ'), false, null, 'ʳ', 724);
				}
				// A true result on the master strategy disposes the engine; otherwise the engine
				// moves into a new results-list tab.
				bool flag2 = brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႤႥ<SearchMasterStrategy>(this.Parent.MasterStrategy, 'Ƶ', 390);
				if (flag2)
				{
					this.Engine.Dispose();
					this.Engine = null;
				}
				else
				{
					CtlSearchResultsList control = new CtlSearchResultsList(this.Engine);
					// Dock is set directly here, where ShowResultsList uses a helper call with
					// DockStyle.Fill.
					control.Dock = System.Windows.Forms.DockStyle.Fill;
					this.Parent.Owner.CreateDockItem(control, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႥႤ(), DockSide.Document, Guid.NewGuid());
				}
			}

			public SearchEngine Engine;

			public MainRibbonForm.ImageHolderB Parent;
		}

		private sealed partial class ParameterApplier
		{
			/// <summary>
			/// Forwards the stored fields to Owner.StartSearch in a fixed order, so each must be
			/// filled before this is invoked.
			/// </summary>
			internal void ApplyParameters()
			{
				this.Owner.StartSearch(this.Payload, this.Engine, this.Symbols, this.Flag, this.Threshold, this.Title);
			}

			public MainRibbonForm Owner;

			public object Payload;

			public SearchStrategy Engine;

			public SymbolSelection Symbols;

			public bool Flag;

			/// <summary>
			/// Passed through unchanged as StartSearch's threshold argument.
			/// </summary>
			public double Threshold;

			public string Title;

			public Guid RequestId;

			public GlobalEvents.OnOpenStrategyDelegate OpenStrategyHandler;
		}
	}
}
