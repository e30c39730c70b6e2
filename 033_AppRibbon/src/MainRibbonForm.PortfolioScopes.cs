/*
 * Nested helper classes of the main ribbon form hold captured state for loading portfolios,
 * showing portfolio panels, saving, chart focus, strategy captions and search callbacks.
 * LoadPortfolios walks the file list and tries one reader, then a raw byte load. It passes each
 * PortfolioData it obtains to OnPortfolioLoaded and refreshes open strategies once at the end.
 * PortfolioPanelScope builds a portfolio control, wires its open events to handlers cached on a
 * LoadFilesScope and docks it. Search callbacks check the owner form first, then either pass the
 * engine on at once or queue follow-up work on the UI thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using miraFen;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using StockChartDX;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	private sealed partial class LoadFilesScope
	{
		/// <summary>
		/// Files are handled one at a time and missing files are skipped. An exception outside the
		/// inner reader's try, such as from LoadFromFile, stops the remaining files and is logged.
		/// AfterLoad runs in every case.
		/// </summary>
		internal void LoadPortfolios()
		{
			Common.ႰႳ<Action>(BeforeLoad, 190, 168);
			try
			{
				foreach (string file in Files)
				{
					// Typed as object and reset for each file, so the results of both readers can
					// be tested with the same "is PortfolioData" check.
					object portfolio = null;
					if (!RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(file, 889, 827))
					{
						continue;
					}
					// Read before parsing because only the fallback stream loader takes it, as the
					// last-write time of the portfolio.
					DateTime lastWriteTime = frmOldFileFormatNotification.GetFileLastWriteTime<string>(file, 138, '\u00AD');
					try
					{
						portfolio = RibbonTPOImages.ReadPortfolioData<string>(file, 821, '\u0345');
					}
					catch
					{
						// Any failure of the first reader is swallowed and treated like a null
						// result, so the byte-based fallback still gets a chance.
						portfolio = null;
					}
					// Fallback path: log the file, load its raw bytes and parse them. A null byte
					// list leaves portfolio null, and the file is skipped without further notice.
					if (portfolio == null)
					{
						Aphorisms.LogDebug<Logger, string, object>(frmOldFileFormatNotification.GetLogger(15, '\u0001'), frmUIPreview.DecodeString(30, 15, 8, 1081817368), file, '\u03F6', 1010);
						List<byte> list = LoadSave.LoadFromFile<List<byte>>(file);
						if (list != null)
						{
							portfolio = PortfolioData.LoadFromStream(list, true, lastWriteTime);
						}
					}
					// A first-reader result that is not a PortfolioData is dropped here without
					// logging.
					if (portfolio is PortfolioData)
					{
						OnPortfolioLoaded((PortfolioData)portfolio);
					}
				}
				// Runs once after the loop and only when no exception escaped it.
				MainRibbonForm.RefreshOpenStrategies();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				AfterLoad();
			}
		}
	}

	/// <summary>
	/// Portfolio and Scope must be set before ShowPortfolioPanel. Scope.Owner is the form that
	/// receives the docked panel.
	/// </summary>
	private sealed class PortfolioPanelScope
	{
		public PortfolioData Portfolio;

		public LoadFilesScope Scope;

		internal void ShowPortfolioPanel()
		{
			ctlIxroLioPortfolio portfolioControl = new ctlIxroLioPortfolio(Portfolio);
			ThemeSelectorControl.SetDock<Control>(portfolioControl, DockStyle.Fill, 48, 'K');
			ctlSidebarExpert.ႭႭ<ctlIxroLioPortfolio, EventHandler>(portfolioControl, new EventHandler(MainRibbonForm.RefreshActivePortfolio), '\u037D', 799);
			// The handlers are created once and cached on Scope, so every panel shown through the
			// same scope subscribes the same delegate instances.
			EventHandler<string> fileHandler = Scope.SymbolHandler;
			if (fileHandler == null)
			{
				fileHandler = new EventHandler<string>(Scope.OnSymbolSelected);
				Scope.SymbolHandler = fileHandler;
			}
			portfolioControl.OnOpenPortfolioFile += fileHandler;
			EventHandler<PortfolioData> portfolioHandler = Scope.PortfolioHandler;
			if (portfolioHandler == null)
			{
				portfolioHandler = new EventHandler<PortfolioData>(Scope.OnPortfolioSelected);
				Scope.PortfolioHandler = portfolioHandler;
			}
			portfolioControl.OnOpenPortfolioObject += portfolioHandler;
			// An empty control title is replaced by a fallback title.
			string title = RibbonIcebergPortfolio.ႥႤ<ctlIxroLioPortfolio>(portfolioControl, 505, 437);
			if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(title, 1014, 949))
			{
				title = RibbonIcebergPortfolio.ႭႳႳ();
			}
			// Portfolio.ID identifies the dock container; a null Portfolio would already have
			// failed when the control was built.
			Scope.Owner.CreateDockContainer(portfolioControl, title, PanelKind.Portfolio, Portfolio.ID);
			// Invalidate followed by Update forces an immediate repaint instead of waiting for the
			// message loop.
			Scope.Owner.Invalidate();
			Scope.Owner.Update();
		}
	}

	private sealed class LoadPortfolioScope
	{
		public MainRibbonForm Owner;

		public PortfolioData Portfolio;

		internal void SavePortfolio()
		{
			Owner.AddPortfolioPanel(Portfolio);
		}

		internal void OnFileOpened(object sender, string file)
		{
			// Wraps the single file in a one-element array so it goes through the same batch
			// loading path as several files.
			Owner.LoadPortfolioFiles(new string[1] { file });
		}

		internal void OnPortfolioOpened(object sender, PortfolioData portfolioData)
		{
			Owner.AddPortfolioPanel(portfolioData);
		}
	}

	private sealed class ComparisonRunner
	{
		public ctlIxroLioPortfolio Control;

		public string FileName;

		public bool IsNew;

		public ProgressDialog Guard;

		/// <summary>
		/// A save failure is logged, not rethrown, and Guard is processed in the finally block
		/// whether or not the save succeeded.
		/// </summary>
		internal void RunComparison()
		{
			try
			{
				RibbonIcebergStrategyComparison.SavePortfolioToFile<ctlIxroLioPortfolio, string>(Control, FileName, IsNew, 871, 803);
			}
			catch (Exception ex)
			{
				ChartSizeHelper.Ⴓ<Logger, Exception>(chartBacktest.GetLogger(886, 826), ex, 887, 826);
			}
			finally
			{
				ProgressDialog.ProcessItems(Guard);
			}
		}
	}

	internal sealed class ChartFocusHandler
	{
		public ButtonItem Button;

		public MainRibbonForm Owner;

		internal void OnButtonClick(object sender, EventArgs e)
		{
			// Flips the button's checked state, then reads it back, so the crosshair and focus
			// follow the new state.
			RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(Button, !IcebergStrategyPanel.IsButtonChecked<ButtonItem>(Button, 195, 254), 839, '\u030B');
			brameDor.frmConnectDataFeed.SetCrosshair(IcebergStrategyPanel.IsButtonChecked<ButtonItem>(Button, 938, 919), 131, 235);
			if (IcebergStrategyPanel.IsButtonChecked<ButtonItem>(Button, 285, 288))
			{
				ctlChart chart = Owner.GetActiveChart();
				// Focus is given only when an active chart exists and it exposes a StockChartX1
				// control.
				StockChartControl val = ((chart != null) ? chart.StockChartX1 : null);
				if (val != null)
				{
					val.Focus();
				}
			}
		}
	}

	internal sealed class DockPage
	{
		public string Name;

		public Func<SuspendedStrategyData, string, string> NameSelector;

		public Func<SuspendedStrategyData, string, string> FallbackSelector;

		/// <summary>
		/// Both methods ignore their arguments and return Name, so either can be used as a
		/// Func&lt;SuspendedStrategyData, string, string&gt; that yields a fixed value.
		/// </summary>
		internal string ResolveName(SuspendedStrategyData data, string symbol)
		{
			return Name;
		}

		internal string ReturnName(SuspendedStrategyData data, string symbol)
		{
			return Name;
		}
	}

	private sealed class StrategyRow
	{
		public string Value;

		public Func<SuspendedStrategyData, string, string> ValueSelector;

		public Func<SuspendedStrategyData, string, string> ValueFallback;

		/// <summary>
		/// As in DockPage, both methods return the stored Value regardless of the arguments.
		/// </summary>
		internal string ReturnValue(SuspendedStrategyData data, string symbol)
		{
			return Value;
		}

		internal string ReturnValueAndUpdate(SuspendedStrategyData data, string symbol)
		{
			return Value;
		}
	}

	internal sealed class StrategyTextResolver
	{
		public string Text;

		public Func<SuspendedStrategyData, string, string> TextSelector;

		public Func<SuspendedStrategyData, string, string> TextFallback;

		/// <summary>
		/// Both methods return the stored Text regardless of the arguments.
		/// </summary>
		internal string ReturnTextAndUpdate(SuspendedStrategyData data, string symbol)
		{
			return Text;
		}

		internal string ReturnText(SuspendedStrategyData data, string symbol)
		{
			return Text;
		}
	}

	internal sealed class MasterStrategyState
	{
		public CtlMasterStrategy Strategy;

		public MainRibbonForm Owner;

		internal void OnStrategyEvent(object sender, EventArgs e)
		{
			MainRibbonForm.RequestSearch(sender, e, Strategy);
		}

		internal void OnStrategyFormatted(object sender, EventArgs e)
		{
			// The tooltip text is the default. When the strategy has a non-empty title, the text
			// and that title are merged by a format string, and the result becomes the item text.
			string text = RibbonIcebergStrategyFinder.GetTooltipText();
			if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(RibbonTPOImages.GetControlTitle<CtlMasterStrategy>(Strategy, 695, 724), 938, 1001))
			{
				text = string.Format(RibbonOverSpreadWatchlist.DecodeString(96012384, 1, null), text, RibbonTPOImages.GetControlTitle<CtlMasterStrategy>(Strategy, 640, 739));
			}
			Owner.SetItemText(Strategy, text);
		}
	}

	private sealed class SenderArgsForwarder
	{
		public object Sender;

		public EventArgs Args;

		/// <summary>
		/// Stores a sender and event args so they can be replayed through a parameterless delegate.
		/// </summary>
		internal void Forward()
		{
			MainRibbonForm.ForwardToUiThread(Sender, Args);
		}
	}

	private sealed class SearchStartState
	{
		public object Sender;

		public EventArgs Args;

		public CtlMasterStrategy Strategy;

		internal void ForwardWithStrategy()
		{
			MainRibbonForm.RequestSearch(Sender, Args, Strategy);
		}
	}

	internal sealed class MontecarloState
	{
		public MainRibbonForm Owner;

		public Guid Id;

		public CtlMasterStrategy Strategy;

		/// <summary>
		/// Senders that are not a SearchEngine are ignored. If either check on Owner is true, the
		/// engine is handed on and the host drops its reference. Otherwise DisposeEngine is queued
		/// on the UI thread.
		/// </summary>
		internal void HandleSearchEvent(object sender, EventArgs e)
		{
			SearchEngineHost host = new SearchEngineHost();
			host.Context = this;
			host.Engine = sender as SearchEngine;
			if (host.Engine == null)
			{
				return;
			}
			RibbonPremiumIntelligence.GetSearchErrorMessage<SearchEngine>(host.Engine, 810, '\u033C');
			if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(Owner, '\u01A0', 393) || TradingSettingsPanel.IsControlReady<Control>(Owner, 557, 567))
			{
				ComponentHelpers.ႨႰ<SearchEngine>(host.Engine, 298, 361);
				host.Engine = null;
				return;
			}
			Owner.BeginInvoke(new MethodInvoker(host.DisposeEngine));
			// This runs right after BeginInvoke returns, so the strategy is notified before the
			// queued DisposeEngine callback has run.
			if (Strategy != null)
			{
				Strategy.ChainsUpdateCompleted();
			}
		}
	}

	internal sealed class SearchEngineHost
	{
		public SearchEngine Engine;

		public MontecarloState Context;

		/// <summary>
		/// The dock tab found by Context.Id is closed if it still exists. An empty error message
		/// brings up the completion message, and a non-empty one is shown in a task dialog. The
		/// engine is then disposed and cleared, so this must run only once per host.
		/// </summary>
		internal void DisposeEngine()
		{
			beeDockContainerItem dockItem = Context.Owner.FindDockContainerByGuid(Context.Id);
			if (dockItem != null)
			{
				RibbonIcebergOptionsEvaluator2D.CloseBarDockTab<Bar, DockContainerItem>(Context.Owner.ribbonBar, dockItem, 613, 597);
			}
			if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(RibbonPremiumIntelligence.GetSearchErrorMessage<SearchEngine>(Engine, 584, '\u025E'), 382, 317))
			{
				beeDialogs.ShowTaskMessage(RibbonIcebergStrategyFinder.GetCaptionText(), RibbonIcebergStrategyFinder.GetMessageText(), false, null);
			}
			else
			{
				RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(RibbonIcebergStrategyFinder.GetFooterText(), RibbonPremiumIntelligence.GetSearchErrorMessage<SearchEngine>(Engine, 75, ']'), false, null, '\u009B', '\u00B3');
			}
			Engine.Dispose();
			Engine = null;
		}
	}

	private sealed class ParameterSearchState
	{
		public MainRibbonForm Owner;

		public Guid Id;

		public SearchParameters Parameters;

		/// <summary>
		/// Same sender filter and owner checks as MontecarloState, but result loading is queued on
		/// the UI thread and no strategy is notified.
		/// </summary>
		internal void OnSearchRequested(object sender, EventArgs e)
		{
			SearchEngineState state = new SearchEngineState();
			state.Context = this;
			state.Engine = sender as SearchEngine;
			if (state.Engine == null)
			{
				return;
			}
			if (global::App.Ribbon.SettingsPanel.IsControlLive<Control>(Owner, '\u008A', 163) || TradingSettingsPanel.IsControlReady<Control>(Owner, 540, 518))
			{
				ComponentHelpers.ႨႰ<SearchEngine>(state.Engine, 0, 67);
				state.Engine = null;
				return;
			}
			Owner.BeginInvoke(new MethodInvoker(state.LoadResults));
		}
	}

	private sealed partial class SearchEngineState
	{
		public SearchEngine Engine;

		public ParameterSearchState Context;
	}
}
