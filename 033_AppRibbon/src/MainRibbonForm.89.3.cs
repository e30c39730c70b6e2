/*
 * Holds small helper objects nested in the ribbon form, each carrying what one event handler or
 * deferred call needs: the owning form, a dock item Id, a strategy or search parameters.
 * Search-engine callbacks get the engine as the sender and check the owner's state. They then
 * either release the engine at once or queue a second object onto the UI thread with BeginInvoke.
 * That queued object closes the sidebar dock item found by Id, reports errors, and then disposes
 * the engine or hands it to a new results list. Other helpers toggle the chart button, build a
 * strategy caption or pass stored arguments on to form methods.
 */
using System;
using System.Windows.Forms;
using miraFen;
using galdaLio;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using StockChartDX;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	private sealed partial class NameSelectorContext
	{
		/// <summary>
		/// Both methods ignore their arguments and return the stored Key, so either can serve as a
		/// delegate that yields a fixed string.
		/// </summary>
		internal string Select(SuspendedStrategyData data, string name)
		{
			return Key;
		}

		internal string Current(SuspendedStrategyData data, string name)
		{
			return Key;
		}
	}

	/// <summary>
	/// Like the name selector, both methods return the stored Value and do not use the data or name
	/// passed in.
	/// </summary>
	private sealed class ImageFormatter
	{
		public string Value;

		public Func<SuspendedStrategyData, string, string> Transform;

		public Func<SuspendedStrategyData, string, string> Fallback;

		internal string ReadImage(SuspendedStrategyData data, string name)
		{
			return Value;
		}

		internal string Format(SuspendedStrategyData data, string name)
		{
			return Value;
		}
	}

	private sealed class ChartOpener
	{
		public ButtonItem Button;

		public MainRibbonForm Owner;

		/// <summary>
		/// Flips the button's checked state, passes the new state on, and only when the button ends
		/// up checked moves focus to the active chart's stock chart control.
		/// </summary>
		internal void OnButtonClick(object sender, EventArgs e)
		{
			RibbonOrderManager.SetChecked<ButtonItem>(Button, !MethodExtensions.IsChecked<ButtonItem>(Button, 403, 'ǡ'), 161, 205);
			frmConnectDataFeed.ApplyToggleState(MethodExtensions.IsChecked<ButtonItem>(Button, 368, 'Ă'), 674, 757);
			if (!MethodExtensions.IsChecked<ButtonItem>(Button, 118, '\u0004'))
			{
				return;
			}
			// Either there being no active chart or the chart having no StockChartX1 control ends
			// the handler without error.
			ctlChart chart = Owner.GetActiveChart();
			if (chart == null)
			{
				return;
			}
			StockChartControl stockChartControl = chart.StockChartX1;
			if (stockChartControl != null)
			{
				stockChartControl.Focus();
			}
		}
	}

	private sealed class MasterStrategyOpener
	{
		public CtlMasterStrategy Strategy;

		public MainRibbonForm Owner;

		internal void OnOpenClick(object sender, EventArgs e)
		{
			MainRibbonForm.HandleStrategyUpdate(sender, e, Strategy);
		}

		/// <summary>
		/// Starts from the master strategy caption. When the strategy's text is not empty, it
		/// combines the caption and that text through a format string, so the item shows both.
		/// </summary>
		internal void OpenStrategy(object sender, EventArgs e)
		{
			string text = RibbonIcebergStrategyFinder.MasterStrategyCaption();
			if (!RibbonIcebergStrategyPlanning.IsNullOrEmpty<string>(GlobalWorkspace.GetText<CtlMasterStrategy>(Strategy, 'Ư', 'Ƹ'), 'ɿ', 'ȩ'))
			{
				text = string.Format(frmMain.GetString('0', 869898814, 8), text, GlobalWorkspace.GetText<CtlMasterStrategy>(Strategy, '˓', '˄'));
			}
			Owner.SetItemTextOnUi(Strategy, text);
		}
	}

	/// <summary>
	/// Stores a sender and args so a parameterless Forward call can replay them later, as a
	/// MethodInvoker needs.
	/// </summary>
	private sealed class EventForwarder
	{
		public object Sender;

		public EventArgs Args;

		internal void Forward()
		{
			MainRibbonForm.RefreshOnUiThread(Sender, Args);
		}
	}

	/// <summary>
	/// Same replay as EventForwarder, but it also carries the strategy that HandleStrategyUpdate
	/// needs.
	/// </summary>
	private sealed class MasterEventForwarder
	{
		public object Sender;

		public EventArgs Args;

		public CtlMasterStrategy Strategy;

		internal void Forward()
		{
			MainRibbonForm.HandleStrategyUpdate(Sender, Args, Strategy);
		}
	}

	private sealed class ConnectionLostHandler
	{
		public MainRibbonForm Owner;

		public Guid Id;

		public CtlMasterStrategy Strategy;

		/// <summary>
		/// Runs when a search engine reports a lost connection. Senders that are not a SearchEngine
		/// are ignored.
		/// </summary>
		internal void OnConnectionLost(object sender, EventArgs e)
		{
			PanelKey panel = new PanelKey();
			panel.Parent = this;
			panel.Engine = sender as SearchEngine;
			if (panel.Engine == null)
			{
				return;
			}
			RibbonNew.GetErrorMessage<SearchEngine>(panel.Engine, 860, 826);
			// If either state check on the owner is true, the engine is released here and nothing
			// is queued onto the UI thread.
			if (StreamExtensions.ReadControlFlags<Control>(Owner, 'ώ', 'Ϡ') || RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(Owner, 778, 883))
			{
				ctlWelcome.ReleaseEngine<SearchEngine>(panel.Engine, 752, 'ʐ');
				panel.Engine = null;
				return;
			}
			// BeginInvoke returns at once, so ChainsUpdateCompleted below can run before
			// CloseEngine has run on the UI thread.
			Owner.BeginInvoke(new MethodInvoker(panel.CloseEngine));
			if (Strategy != null)
			{
				Strategy.ChainsUpdateCompleted();
			}
		}
	}

	/// <summary>
	/// Bridges the connection-lost handler to the UI thread: it keeps the engine together with its
	/// parent, which supplies the owner and the dock item Id.
	/// </summary>
	private sealed class PanelKey
	{
		public SearchEngine Engine;

		public ConnectionLostHandler Parent;

		internal void CloseEngine()
		{
			// The dock item is closed only when the lookup by Id returns a beeDockContainerItem,
			// so a missing or other item is skipped.
			DockContainerItem dockItem = Parent.Owner.FindDockItemById(Parent.Id);
			if (dockItem is beeDockContainerItem)
			{
				ctlSidebarExpert.CloseDockItem<Bar, DockContainerItem>(Parent.Owner.statusBar, dockItem as beeDockContainerItem, 738, 'ʪ');
			}
			// An empty error message gets the generic connection-lost message. Otherwise the
			// engine's own error text is shown in the error form.
			if (RibbonIcebergStrategyPlanning.IsNullOrEmpty<string>(RibbonNew.GetErrorMessage<SearchEngine>(Engine, 300, 330), '\u0011', 'G'))
			{
				beeDialogs.ShowTaskMessage(RibbonIcebergStrategyFinder.ConnectionLostText(), RibbonIcebergStrategyFinder.ConnectionLostCaption(), false, null);
			}
			else
			{
				ThemeSettingsControl.ShowErrorForm<IWin32Window, string, string>(RibbonIcebergStrategyFinder.ErrorCaption(), RibbonNew.GetErrorMessage<SearchEngine>(Engine, 706, 676), false, null, 181, 193);
			}
			// The engine is disposed and cleared in both branches, so this object holds no engine
			// once it returns.
			Engine.Dispose();
			Engine = null;
		}
	}

	private sealed class ButtonIconAnchor
	{
		public MainRibbonForm Owner;

		public Guid Id;

		public SearchParameters Parameters;

		/// <summary>
		/// Runs when an engine is passed in as the sender. It does the same owner checks as the
		/// connection-lost handler, then queues ShowResults onto the UI thread.
		/// </summary>
		internal void OnEngineAttached(object sender, EventArgs e)
		{
			ButtonImageKeys results = new ButtonImageKeys();
			results.Parent = this;
			results.Engine = sender as SearchEngine;
			if (results.Engine == null)
			{
				return;
			}
			if (StreamExtensions.ReadControlFlags<Control>(Owner, '̫', '̅') || RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(Owner, 976, 937))
			{
				ctlWelcome.ReleaseEngine<SearchEngine>(results.Engine, 850, '̲');
				results.Engine = null;
				return;
			}
			Owner.BeginInvoke(new MethodInvoker(results.ShowResults));
		}
	}

	private sealed class ButtonImageKeys
	{
		public SearchEngine Engine;

		public ButtonIconAnchor Parent;

		internal void ShowResults()
		{
			// The owner checks run again here because the form may have changed state between
			// BeginInvoke and this call.
			if (StreamExtensions.ReadControlFlags<Control>(Parent.Owner, '̽', '̓') || RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(Parent.Owner, 293, 348))
			{
				ctlWelcome.ReleaseEngine<SearchEngine>(Engine, 855, '̷');
				Engine = null;
				return;
			}
			DockContainerItem dockItem = Parent.Owner.FindDockItemById(Parent.Id);
			if (dockItem as beeDockContainerItem != null)
			{
				ctlSidebarExpert.CloseDockItem<Bar, DockContainerItem>(Parent.Owner.statusBar, dockItem as beeDockContainerItem, 155, 'Ó');
			}
			// A background search only closes the dock item and disposes the engine. No results
			// list is created.
			if (MainWindowWorkspace.IsBackgroundSearch<SearchParameters>(Parent.Parameters, 865, 776))
			{
				Engine.Dispose();
				Engine = null;
				return;
			}
			// The results list takes over the engine, so it is not disposed on this path.
			CtlSearchResultsList resultsList = new CtlSearchResultsList(Engine);
			RibbonIcebergStrategyComparison.SetDock<Control>(resultsList, DockStyle.Fill, 'q', 43);
			// Each results container gets a new Guid instead of reusing Parent.Id, so every search
			// opens its own container.
			Parent.Owner.CreateDockContainer(resultsList, RibbonIcebergStrategyFinder.SearchResultsCaption(), ChartDisplayMode.SearchResults, Guid.NewGuid());
		}
	}

	private sealed class SettingsKey
	{
		public MainRibbonForm Owner;

		public Guid Id;

		public SearchMasterStrategy Strategy;

		/// <summary>
		/// Same pattern as OnEngineAttached, but for a master-strategy search whose results are
		/// shown by StrategyResultsOpener.
		/// </summary>
		internal void OnEngineStarted(object sender, EventArgs e)
		{
			StrategyResultsOpener opener = new StrategyResultsOpener();
			opener.Parent = this;
			opener.Engine = sender as SearchEngine;
			if (opener.Engine == null)
			{
				return;
			}
			if (StreamExtensions.ReadControlFlags<Control>(Owner, 'Ή', 'Χ') || RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(Owner, 92, 37))
			{
				ctlWelcome.ReleaseEngine<SearchEngine>(opener.Engine, 15, 'o');
				opener.Engine = null;
				return;
			}
			Owner.BeginInvoke(new MethodInvoker(opener.ShowMasterResults));
		}
	}

	private sealed class StrategyResultsOpener
	{
		public SearchEngine Engine;

		public SettingsKey Parent;

		internal void ShowMasterResults()
		{
			if (StreamExtensions.ReadControlFlags<Control>(Parent.Owner, 'Ȑ', 'Ⱦ') || RibbonIcebergStrategyVolatilityCone.IsControlDisposed<Control>(Parent.Owner, 260, 381))
			{
				ctlWelcome.ReleaseEngine<SearchEngine>(Engine, 544, 'ɀ');
				Engine = null;
				return;
			}
			DockContainerItem dockItem = Parent.Owner.FindDockItemById(Parent.Id);
			ctlSidebarExpert.CloseDockItem<Bar, DockContainerItem>(Parent.Owner.statusBar, dockItem as beeDockContainerItem, 117, '=');
			// An error is shown but the method does not return here. The engine is still disposed
			// or listed below.
			if (!RibbonIcebergStrategyPlanning.IsNullOrEmpty<string>(RibbonNew.GetErrorMessage<SearchEngine>(Engine, 99, 5), 'D', '\u0012'))
			{
				ThemeSettingsControl.ShowErrorForm<IWin32Window, string, string>(RibbonIcebergStrategyFinder.ErrorCaption(), RibbonNew.GetErrorMessage<SearchEngine>(Engine, 894, 792), false, null, 598, 546);
			}
			// The background check here uses the master strategy, not search parameters as in
			// ButtonImageKeys.
			if (RibbonHelp.IsBackgroundSearch<SearchMasterStrategy>(Parent.Strategy, 9, 30))
			{
				Engine.Dispose();
				Engine = null;
				return;
			}
			CtlSearchResultsList resultsList = new CtlSearchResultsList(Engine)
			{
				Dock = DockStyle.Fill
			};
			Parent.Owner.CreateDockContainer(resultsList, RibbonIcebergStrategyFinder.SearchResultsCaption(), ChartDisplayMode.SearchResults, Guid.NewGuid());
		}
	}

	private sealed partial class SearchEventHandler
	{
		public MainRibbonForm Owner;

		public object Sender;

		public SearchStrategy Strategy;

		public SymbolSelection Selection;

		public bool Flag;

		public double Amount;

		public string Name;

		public Guid Id;

		public IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate Callback;

		/// <summary>
		/// Passes the stored sender, strategy, selection, flag, amount and name to
		/// RunStrategyBacktest unchanged.
		/// </summary>
		internal void Run()
		{
			Owner.RunStrategyBacktest(Sender, Strategy, Selection, Flag, Amount, Name);
		}
	}
}
