/*
 * Computes per-underlying totals for the chart export and hands them to the owning control.
 * Refresh walks the owner's strategies, ordered by the string from DescribeContext. It folds each
 * qualifying option's value products into ValueByKey and into ScoreByKey or TotalByKey, and
 * strategy-level amounts into CountByKey, all keyed by the underlying's symbol key. It then aligns
 * the keys of the four maps and sums each map into a State field. CompleteRefresh passes that
 * State to the owner and posts a window message, so Refresh has to finish filling State before
 * CompleteRefresh runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using beeUI;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using galdaLio.Options;
using galdaLio.Strategies;

namespace PortfolioCharts;

internal sealed partial class ChartExportControl : AbstractPartControl
{
	internal sealed partial class ComputeContext
	{
		/// <summary>
		/// Runs once, before the type is first used, so the resource resolver is attached before
		/// any Refresh call.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static ComputeContext()
		{
			ChartPartControl.AttachResourceResolver();
		}

		/// <summary>
		/// The maps are not cleared here, so each call adds onto whatever State already holds. Any
		/// exception zeroes the totals and empties the four maps.
		/// </summary>
		internal void Refresh()
		{
			try
			{
				// Options whose expiry falls before this date are skipped below.
				DateTime referenceDate = GallalorImport.GetToday('͋', 776);
				// The ordering delegate is created on first use and kept in a static field, so
				// later refreshes reuse it.
				IEnumerable<StrategyContext> strategies = Owner.portfolioData.Strategies.Values.OrderBy(DelegateCache.CachedDescribeContext ?? (DelegateCache.CachedDescribeContext = new Func<StrategyContext, string>(DelegateCache.Instance.DescribeContext)));
				foreach (StrategyContext context in strategies)
				{
					if (context == null)
					{
						continue;
					}
					if (PortfolioGridControl.IsSuspended<StrategyContext>(context, 'ƻ', 496))
					{
						continue;
					}
					if (context.Securities == null)
					{
						continue;
					}
					if (PortfolioChartControl2.HasDisabledStrategy<galdaLio.Portfolio.PortfolioData, StrategyContext>(Owner.portfolioData, context, 'ţ', 'ŵ'))
					{
						continue;
					}
					foreach (Security security in context.Securities)
					{
						// A fresh instance per security means each update callback below sees only
						// this security's Base and Offset.
						Accumulator accumulator = new Accumulator();
						Option option = security as Option;
						if (option == null)
						{
							continue;
						}
						if (ExecutionHelper.IsBefore(PortfolioColorPanel.GetExpiryDate<Security>(option, 1016, 902), referenceDate, ';', 34))
						{
							continue;
						}
						// An expiry equal to DateTime.MaxValue is also excluded.
						if (PortfolioGridControl.AreSameDate(PortfolioColorPanel.GetExpiryDate<Security>(option, 139, 245), DateTime.MaxValue, 483, 426))
						{
							continue;
						}
						// Only negative quantities pass; zero and positive quantities are skipped.
						if (StrategyHedgeForm.GetQuantity<Security>(option, 923, 986) >= 0.0)
						{
							continue;
						}
						// The underlying supplies the map key, so an option without one cannot be
						// recorded.
						if (PortfolioChartControl2.GetUnderlying<Option>(option, 591, 'ɧ') == null)
						{
							continue;
						}
						// The product of four factors; with factors 2, -3, 1.5 and 100, Base is
						// -900.
						accumulator.Base = ChartPartControl.GetSecurityValue<Security>(option, 923, 1019) * PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity<Security>(security, 980, 917), 837, '͊') * ChartPartControl.GetSecurityValue<Security>(security, 410, 507) * IxroLio.Portfolio.Resources.Import.GetMultiplier<Security>(security, 132, 177);
						// The first option on an underlying stores Base. Later ones go through
						// AddDelta, which adds their Base to the stored value, so Bases of -900
						// and -300 give -1200.
						State.ValueByKey.AddOrUpdate(CsvImport.GetSymbolKey<Security>(PortfolioChartControl2.GetUnderlying<Option>(option, 451, 'ǫ'), 829, 808), accumulator.Base, new Func<string, double, double>(accumulator.AddDelta));
						// Offset is assigned only after the ValueByKey update, and before the
						// callbacks below read it.
						accumulator.Offset = PortfolioSettingsControl3.GetOptionValue<Option>(option, 551, 623) * PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity<Security>(option, 660, 725), 984, 'ϗ') * ChartPartControl.GetSecurityValue<Security>(option, 947, 978) * IxroLio.Portfolio.Resources.Import.GetMultiplier<Security>(option, 785, 804);
						// Calls go to ScoreByKey and puts to TotalByKey. An option of neither type
						// adds only to ValueByKey.
						if (option is OptionCall)
						{
							State.ScoreByKey.AddOrUpdate(CsvImport.GetSymbolKey<Security>(PortfolioChartControl2.GetUnderlying<Option>(option, 75, 'c'), 1000, 1021), accumulator.Offset, new Func<string, double, double>(accumulator.ComputeSum));
						}
						if (option is OptionPut)
						{
							State.TotalByKey.AddOrUpdate(CsvImport.GetSymbolKey<Security>(PortfolioChartControl2.GetUnderlying<Option>(option, 137, '¡'), 657, 644), accumulator.Offset, new Func<string, double, double>(accumulator.AddOffset));
						}
					}
					// This check comes after the security loop, so option contributions are
					// already recorded even when the strategy has no underlying.
					if (AxisHelper.GetStrategyUnderlying<StrategyContext>(context, 697, 656) == null)
					{
						continue;
					}
					if (!ExecutionHelper.IsZero(AxisHelper.GetStrategyAmount<StrategyContext>(context, 'ā', 331), 30, 116))
					{
						Adder adder = new Adder();
						adder.Addend = PortfolioAnalysisControl2.ApplyRounding(AxisHelper.GetStrategyAmount<StrategyContext>(context, '̗', 861), 149, '\u009A');
						// Both the strategy amount and the label amount below feed CountByKey
						// under the same underlying key.
						State.CountByKey.AddOrUpdate(CsvImport.GetSymbolKey<Security>(AxisHelper.GetStrategyUnderlying<StrategyContext>(context, 222, 247), 675, 694), adder.Addend, new Func<string, double, double>(adder.Add2));
					}
					LabelEntry label = new LabelEntry();
					label.Amount = PortfolioAnalysisControl2.ApplyRounding(ChartPartControl.GetStrategyValue<StrategyContext>(context, 483, 432), 729, '˖');
					if (!ExecutionHelper.IsZero(label.Amount, 915, 1017))
					{
						State.CountByKey.AddOrUpdate(CsvImport.GetSymbolKey<Security>(AxisHelper.GetStrategyUnderlying<StrategyContext>(context, 436, 413), 245, 224), label.Amount, new Func<string, double, double>(label.AddAmount));
						// A key is recorded as seen only when the label amount is non-zero.
						State.SeenKeys.Add(CsvImport.GetSymbolKey<Security>(AxisHelper.GetStrategyUnderlying<StrategyContext>(context, 848, 889), 918, 899));
					}
				}
				// These four passes push every key of each map into the other three, adding 0.0
				// where a key is missing. Afterwards any key found in any map is present in all
				// four, and an existing entry is handled by the cached callback.
				foreach (KeyValuePair<string, double> entry in State.ValueByKey)
				{
					State.ScoreByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedLoadIntTable ?? (DelegateCache.CachedLoadIntTable = new Func<string, double, double>(DelegateCache.Instance.LoadIntTable)));
					State.TotalByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedAdjustCharTable ?? (DelegateCache.CachedAdjustCharTable = new Func<string, double, double>(DelegateCache.Instance.AdjustCharTable)));
					State.CountByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedPassThroughValue ?? (DelegateCache.CachedPassThroughValue = new Func<string, double, double>(DelegateCache.Instance.PassThroughValue)));
				}
				foreach (KeyValuePair<string, double> entry in State.ScoreByKey)
				{
					State.ValueByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedReturnUnchanged ?? (DelegateCache.CachedReturnUnchanged = new Func<string, double, double>(DelegateCache.Instance.ReturnUnchanged)));
					State.TotalByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedReadByteTable ?? (DelegateCache.CachedReadByteTable = new Func<string, double, double>(DelegateCache.Instance.ReadByteTable)));
					State.CountByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedReadCharTable ?? (DelegateCache.CachedReadCharTable = new Func<string, double, double>(DelegateCache.Instance.ReadCharTable)));
				}
				foreach (KeyValuePair<string, double> entry in State.TotalByKey)
				{
					State.ValueByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedAdjustByteTable ?? (DelegateCache.CachedAdjustByteTable = new Func<string, double, double>(DelegateCache.Instance.AdjustByteTable)));
					State.ScoreByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedReadByteTableAlt ?? (DelegateCache.CachedReadByteTableAlt = new Func<string, double, double>(DelegateCache.Instance.ReadByteTableAlt)));
					State.CountByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedReadCharTableAlt ?? (DelegateCache.CachedReadCharTableAlt = new Func<string, double, double>(DelegateCache.Instance.ReadCharTableAlt)));
				}
				foreach (KeyValuePair<string, double> entry in State.CountByKey)
				{
					State.ValueByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedReadCharTableThird ?? (DelegateCache.CachedReadCharTableThird = new Func<string, double, double>(DelegateCache.Instance.ReadCharTableThird)));
					State.ScoreByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedKeepValue ?? (DelegateCache.CachedKeepValue = new Func<string, double, double>(DelegateCache.Instance.KeepValue)));
					State.TotalByKey.AddOrUpdate(entry.Key, 0.0, DelegateCache.CachedForwardValue ?? (DelegateCache.CachedForwardValue = new Func<string, double, double>(DelegateCache.Instance.ForwardValue)));
				}
				// Each total is written only for a non-empty map, so an empty map leaves the
				// earlier State value untouched.
				if (State.ValueByKey.Count > 0)
				{
					State.LowBound = Enumerable.Sum(State.ValueByKey.Values);
				}
				if (State.ScoreByKey.Count > 0)
				{
					State.HighBound = Enumerable.Sum(State.ScoreByKey.Values);
				}
				if (State.TotalByKey.Count > 0)
				{
					State.Scale = Enumerable.Sum(State.TotalByKey.Values);
				}
				if (State.CountByKey.Count > 0)
				{
					State.Offset = Enumerable.Sum(State.CountByKey.Values);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				// SeenKeys is left as is; only the totals and the four maps are reset.
				State.LowBound = State.HighBound = State.Scale = State.Offset = 0.0;
				State.ValueByKey.Clear();
				State.ScoreByKey.Clear();
				State.TotalByKey.Clear();
				State.CountByKey.Clear();
			}
		}

		/// <summary>
		/// Returns without handing anything over when the owner reports ready. Otherwise it stores
		/// State as the pending request before posting, so the handler for the message finds it
		/// there.
		/// </summary>
		internal void CompleteRefresh(Task task)
		{
			if (BackgroundHelpers.IsReady<Control>(Owner, 'ʴ', 'ʋ'))
			{
				return;
			}
			Owner.pendingRequest.Set(State);
			// PostMessage only queues message 1025 on the owner's window, so the pending request
			// is handled later on that window's thread.
			UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
		}
	}
}
