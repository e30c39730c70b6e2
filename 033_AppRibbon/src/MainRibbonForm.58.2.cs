/*
 * Exposes typed views of the form's ribbon control and keeps a per-form Guid. Each Get accessor
 * calls CreateRibbonControl anew and narrows the returned IBindableComponent with an as cast. A
 * caller therefore gets null whenever the control is not of the requested type and must check for
 * it. GetFormId and SetFormId read and write the same SessionId field.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
		internal MainRibbonForm.OptionsPanel2 OptionsPanel;
		private MainRibbonForm.SettingsPanel settingsPanel;
		internal MainRibbonForm.AlertNotifier Tabs;

		private static string DefaultTitle;

		internal MainRibbonForm.AccountTabSection WatchlistPanel;

		/// <summary>
		/// Here it is read by GetFormId and written by SetFormId, and each SetFormId call replaces
		/// the earlier value.
		/// </summary>
		private Guid SessionId;

		/// <summary>
		/// The as cast returns null instead of throwing when the control is of another type, and
		/// every accessor below follows the same pattern.
		/// </summary>
		internal beeChart.ctlChart2 GetChartControl()
		{
			return this.CreateRibbonControl() as beeChart.ctlChart2;
		}

		internal dalmeRel.ctlWatchlist GetWatchlistControl()
		{
			return this.CreateRibbonControl() as dalmeRel.ctlWatchlist;
		}

		internal DataFeed.ctlBaseOrderManager GetOrderManager()
		{
			return this.CreateRibbonControl() as DataFeed.ctlBaseOrderManager;
		}

		internal garraTra.ctlScanner GetScannerControl()
		{
			return this.CreateRibbonControl() as garraTra.ctlScanner;
		}

		internal velroLio.TPOChart GetTpoChart()
		{
			return this.CreateRibbonControl() as velroLio.TPOChart;
		}

		internal garraTra.NewsReader GetNewsReader()
		{
			return this.CreateRibbonControl() as garraTra.NewsReader;
		}

		internal lorriTix.ctlCointegrationResult GetCointegrationResult()
		{
			// The control is fetched once into a local so that the monitor check and the cast
			// below test the same instance.
			IBindableComponent control = this.CreateRibbonControl();
			// A monitor control returns null here explicitly, before the cast to the result type
			// is tried.
			if (control is lorriTix.ctlCointegrationMonitor)
			{
				return null;
			}

			return control as lorriTix.ctlCointegrationResult;
		}

		internal lorriTix.ctlCointegrationMonitor GetCointegrationMonitor()
		{
			return this.CreateRibbonControl() as lorriTix.ctlCointegrationMonitor;
		}

		internal lorriTix.ctlSpreadViewControl GetSpreadView()
		{
			return this.CreateRibbonControl() as lorriTix.ctlSpreadViewControl;
		}

		internal IxroLio.Portfolio.ctlIxroLioPortfolio GetPortfolioControl()
		{
			return this.CreateRibbonControl() as IxroLio.Portfolio.ctlIxroLioPortfolio;
		}

		internal IxroLio.Volatility.Controls.Charts.ctlImpliedCompare GetImpliedCompare()
		{
			return this.CreateRibbonControl() as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
		}

		internal IxroLio.Strategy.Controls.ctlStrategy GetStrategyControl()
		{
			return this.CreateRibbonControl() as IxroLio.Strategy.Controls.ctlStrategy;
		}

		internal IxroLio.Tools.ctlOptionEvaluator GetOptionEvaluator()
		{
			return this.CreateRibbonControl() as IxroLio.Tools.ctlOptionEvaluator;
		}

		internal IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList GetSimpleResultsList()
		{
			return this.CreateRibbonControl() as IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList;
		}

		internal IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison GetHistoricalImpliedComparison()
		{
			return this.CreateRibbonControl() as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
		}

		internal Guid GetFormId()
		{
			return this.SessionId;
		}

		/// <summary>
		/// Any Guid is accepted, and nothing here checks it against other forms' ids.
		/// </summary>
		internal void SetFormId(Guid p)
		{
			this.SessionId = p;
		}
	}
}
