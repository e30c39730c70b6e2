/*
 * Each lookup asks ResolveActiveControl for the current control and narrows it with an as-cast to
 * one panel type, so a caller gets that panel or null when something else, or nothing, is active.
 * Nothing is cached: every call resolves again, so results reflect whichever control is active at
 * call time. The settings-key pair reads and writes the settings panel's ItemId.
 */
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm
	{
		/// <summary>
		/// Watchlist
		/// </summary>
		internal dalmeRel.ctlWatchlist GetWatchlist()
		{
			// Returns null when no control is active or the active one is not a watchlist; callers
			// must null-check rather than expect an exception.
			return ResolveActiveControl() as dalmeRel.ctlWatchlist;
		}

		/// <summary>
		/// OrderManager
		/// </summary>
		internal DataFeed.ctlBaseOrderManager GetOrderManager()
		{
			return ResolveActiveControl() as DataFeed.ctlBaseOrderManager;
		}

		/// <summary>
		/// Scanner
		/// </summary>
		internal garraTra.ctlScanner GetScanner()
		{
			return ResolveActiveControl() as garraTra.ctlScanner;
		}

		/// <summary>
		/// TPO
		/// </summary>
		internal velroLio.TPOChart GetTpoChart()
		{
			return ResolveActiveControl() as velroLio.TPOChart;
		}

		/// <summary>
		/// NewsReader
		/// </summary>
		internal garraTra.NewsReader GetNewsReader()
		{
			return ResolveActiveControl() as garraTra.NewsReader;
		}

		/// <summary>
		/// CointegrationResult
		/// </summary>
		internal lorriTix.ctlCointegrationResult GetCointegrationResult()
		{
			// Held as IDisposable so the monitor test below can run before any narrowing cast.
			IDisposable ctl = ResolveActiveControl();
			// A monitor is rejected first, so this lookup never returns a ctlCointegrationMonitor
			// whatever its relation to ctlCointegrationResult; GetCointegrationMonitor is the
			// lookup for that case.
			if (ctl is lorriTix.ctlCointegrationMonitor)
				return null;
			else return (Control)ctl as lorriTix.ctlCointegrationResult;
		}

		/// <summary>
		/// CointegrationMonitor
		/// </summary>
		internal lorriTix.ctlCointegrationMonitor GetCointegrationMonitor()
		{
			return ResolveActiveControl() as lorriTix.ctlCointegrationMonitor;
		}

		/// <summary>
		/// CointegrationSpread
		/// </summary>
		internal lorriTix.ctlSpreadViewControl GetSpreadView()
		{
			return ResolveActiveControl() as lorriTix.ctlSpreadViewControl;
		}

		/// <summary>
		/// Portfolio
		/// </summary>
		internal IxroLio.Portfolio.ctlIxroLioPortfolio GetPortfolio()
		{
			return ResolveActiveControl() as IxroLio.Portfolio.ctlIxroLioPortfolio;
		}

		/// <summary>
		/// ImpliedCompare
		/// </summary>
		internal IxroLio.Volatility.Controls.Charts.ctlImpliedCompare GetImpliedCompare()
		{
			return ResolveActiveControl() as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
		}

		/// <summary>
		/// StrategyEditor
		/// </summary>
		internal IxroLio.Strategy.Controls.ctlStrategy GetStrategy()
		{
			// Like the others, a wrong active type gives null, not InvalidCastException.
			return ResolveActiveControl() as IxroLio.Strategy.Controls.ctlStrategy;
		}

		/// <summary>
		/// OptionEvaluator.
		/// </summary>
		internal IxroLio.Tools.ctlOptionEvaluator GetOptionEvaluator()
		{
			return ResolveActiveControl() as IxroLio.Tools.ctlOptionEvaluator;
		}

		/// <summary>
		/// SimpleResultsList
		/// </summary>
		internal IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList GetSimpleResults()
		{
			return ResolveActiveControl() as IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList;
		}

		/// <summary>
		/// ParkinsonImpliedCompare
		/// </summary>
		internal IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison GetHistoricalImpliedComparison()
		{
			return ResolveActiveControl() as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
		}

		/// <summary>
		/// PremiumIntelligence
		/// </summary>
		internal IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence GetPremiumIntelligence()
		{
			return ResolveActiveControl() as IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence;
		}

		#region Property (Get/Set)
		/// <summary>
		/// Reads the key live from settingsPanel, so it follows any later SetSettingsKey call.
		/// </summary>
		internal Guid GetSettingsKey()
		{
			return settingsPanel.ItemId;
		}
		internal void SetSettingsKey(Guid p)
		{
			Guid skin = p;
			// Guid is a value type, so the panel keeps its own copy; changing p afterwards cannot
			// alter ItemId.
			settingsPanel.ItemId = skin;
		}
		#endregion
	}
}
