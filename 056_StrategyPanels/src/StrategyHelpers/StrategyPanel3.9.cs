/*
 * Nested helpers of StrategyPanel3: a handler that passes chart refreshes on to its host, a
 * context that carries the settings for one position import and runs it on a given data feed, and
 * a holder for a price chart and its header panel. The import context's fields must all be set
 * before ExecuteLoad is called.
 */
using zalneBex;
using galdaLio;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources.Forms;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms.DataVisualization.Charting;

namespace StrategyHelpers
{
	internal sealed partial class StrategyPanel3 : IxroLio.UI.AbstractPartControl
	{
		private sealed partial class ChartRefreshHandler
		{
			internal void RefreshChart()
			{
				this.Host.RefreshCharts();
			}
		}

		internal sealed class AsyncLoadContext
		{
			public AsyncLoadContext()
			{
			}

			internal void ExecuteLoad(DataFeed.IDataFeed e, Guid m, ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition> x)
			{
				// When this check on the passed Guid and RequestId returns true, the load stops
				// before any import starts.
				if (frmEnterWhatIfVolatilityMessage.Ⴜ(m, this.RequestId, 670, 667))
				{
					return;
				}
				try
				{
					this.Owner.ImportPositions(this.ForceReload, e, this.Security, x, this.OnCompleted);
				}
				catch (Exception ex)
				{
					// An exception from the import is logged and shown as a task error. Completion
					// is then reported as ImportOutcome.Failed, unless OnCompleted is null.
					FrmAccountMismatch.ႭႣ<Logger, Exception>(FrmAccountMismatch.ႭႤ('N', 50), ex, '\a', 2);
					beeDialogs.ShowTaskError(IxroLio.Strategy.Resources.ctlGeneral.ႷႥ(), global::StrategyHelpers.StrategyControl.GetExceptionMessage<Exception>(ex, 'Ƃ', 468), true, null);
					Action<ImportOutcome> action = this.OnCompleted;
					if (action != null)
					{
						action(ImportOutcome.Failed);
					}
				}
			}

			public StrategyPanel3 Owner;

			public bool ForceReload;

			public Action<ImportOutcome> OnCompleted;

			public Guid RequestId;

			public Underlying Security;
		}

		internal sealed class ChartLayout
		{
			internal ChartLayout()
			{
			}

			internal Chart PriceChart;

			internal PanelEx HeaderPanel;
		}
	}
}
