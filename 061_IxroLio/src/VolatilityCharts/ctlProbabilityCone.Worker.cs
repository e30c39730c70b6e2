/*
 * Rebuilds the strategy behind the implied volatility smile chart and pushes computed skew data
 * into the chart's series. LoadOptionChains resets the data-ready event and disposes any earlier
 * strategy. It then builds a new strategy from a byte copy of the filter context and fills each
 * underlying with the option chain entries nearest its net price for the selected trading class
 * and expiry, before asking the owner to compute the smile. UpdateChartFormat signals the event,
 * formats the price marker and requests a full redraw. ApplyContext.UpdateSeries copies the call
 * and put data into the first four chart series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.UI;
using Security = galdaLio.Security;
using Underlying = galdaLio.Underlyings.Underlying;

namespace VolatilityCharts;

internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
{
	private sealed partial class FilterContext
	{
		internal void LoadOptionChains()
		{
			try
			{
				// Without a data-ready event the whole load is skipped, so the old strategy is
				// neither disposed nor replaced.
				if (Owner.viewState.DataReadyEvent == null)
				{
					return;
				}
				// The event is reset first so that anything waiting on it blocks until
				// UpdateChartFormat signals it again.
				ImpliedVolatilityChart.ResetHandle<EventWaitHandle>(Owner.viewState.DataReadyEvent, 'E', '\t');
				// The old strategy's settings are passed to SetWhatIf before the strategy is
				// stopped and disposed. Clearing the field means a later early return leaves
				// Strategy null rather than pointing at a disposed object.
				if (Owner.viewState.Strategy != null)
				{
					if (ColorPickerForm.GetStrategySettings<StrategyContext>(Owner.viewState.Strategy, 3, '%') != null)
					{
						IxroLio.Volatility.Resources.ctlImpliedRealTime.SetWhatIf<galdaLio.Strategies.StrategySettings>(ColorPickerForm.GetStrategySettings<StrategyContext>(Owner.viewState.Strategy, 563, '\u0215'), true, 345, 329);
					}
					IxroLio.Volatility.Controls.ctlVolatility.StopAndDisposeStrategy<StrategyContext>(Owner.viewState.Strategy, '\u0280', '\u02ED');
					Owner.viewState.Strategy = null;
				}
				// If the context, its main underlying or that underlying's option chain is
				// missing, only a redraw is requested and no strategy is built.
				if (Context == null
					|| IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(Context, 844, 836) == null
					|| GetOptionsChain<Underlying>(IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(Context, 15, 7), '\u014E', 355) == null)
				{
					ImpliedVolatilityChart.ApplyRedrawFlag<AbstractPartControl>(Owner, true, '\u0308', 840);
					return;
				}
				// The chart gets its own strategy object, loaded from the serialized bytes of the
				// filter context instead of the context itself.
				var data = Context.SaveToStream(false);
				// Any result other than a non-empty List<byte> ends with a redraw request.
				if (!(data is List<byte> bytes) || bytes.Count < 1)
				{
					ImpliedVolatilityChart.ApplyRedrawFlag<AbstractPartControl>(Owner, true, '\u03B5', 1013);
					return;
				}
				Owner.viewState.Strategy = StrategyContext.LoadFromStream(bytes);
				if (Owner.viewState.Strategy == null)
				{
					ImpliedVolatilityChart.ApplyRedrawFlag<AbstractPartControl>(Owner, true, '\u0350', 784);
					return;
				}
				IxroLio.Volatility.Controls.ctlVolatility.StopAndDisposeStrategy<StrategyContext>(Owner.viewState.Strategy, '\u0181', '\u01EF');
				// The expiry selection is required here because both the net price and
				// MatchesExpiry read it.
				if (Owner.viewState.Strategy.Underlyings != null
					&& Context.Underlyings != null
					&& Owner.viewState.ExpirySelection != null)
				{
					// Null or disposed underlyings are skipped, and so are those whose symbol
					// compares equal to null.
					foreach (Underlying underlying in Owner.viewState.Strategy.Underlyings)
					{
						if (underlying == null)
						{
							continue;
						}
						if (IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.IsSecurityDisposed<Security>(underlying, 352, 350))
						{
							continue;
						}
						if (IxroLio.Volatility.Forms.FrmTriggerLevels.AreSymbolsEqual<SymbolSelection, SymbolSelection>(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetSecuritySymbol<Security>(underlying, 54, 5), null, 349, '\u012B'))
						{
							continue;
						}
						// After the feed starts, the underlying with the same symbol identifier is
						// looked up in Context, and its data is copied in when it is found.
						IxroLio.Volatility.Resources.ctlImpliedRealTime.StartRealTimeFeed<Security>(underlying, false, 995, 923);
						Security source = IxroLio.Volatility.Forms.FrmTriggerLevels.FindUnderlyingByName<string, StrategyContext>(Context, SerializationExtensions.GetSymbolIdentifier<SymbolSelection>(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetSecuritySymbol<Security>(underlying, 418, 401), 974, 982), 380, '\u012C');
						if (source != null)
						{
							IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.CopyUnderlyingData<Underlying, Underlying>(underlying, source as Underlying, true, true, 724, 677);
						}
						if (GetOptionsChain<Underlying>(underlying, '\u0278', 597) == null)
						{
							continue;
						}
						List<OptionChainElement> elements = GetOptionsChain<Underlying>(underlying, '\u03B2', 927).GetElementsAsList();
						StrikeOffsetHelper offsetHelper = new StrikeOffsetHelper();
						// The net price is taken at the strategy's analysis date for the selected
						// trading class and expiry. It becomes the centre from which strike
						// distances are measured.
						offsetHelper.StrikeOffset = underlying.GetNetPrice(
							IxroLio.Volatility.Resources.CtlSkewness.GetAnalysisDate<StrategyContext>(Owner.viewState.Strategy, 916, '\u03D7'),
							IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(Owner.viewState.ExpirySelection, 941, 1023),
							IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry<OptionChainTradingClassExpirySelection>(Owner.viewState.ExpirySelection, 170, 247),
							IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetLastPrice<Security>(underlying, 208, '\u009E'));
						// The expiry filter delegate is created on first use and cached in
						// ExpiryFilter, so later underlyings and later loads reuse it.
						Func<OptionChainElement, bool> filter = ExpiryFilter ?? (ExpiryFilter = MatchesExpiry);
						// Entries are ranked by GetStrikeDistance and the nearest StrikeCount*2+4
						// are kept, so a StrikeCount of 5 keeps 14. Those are then re-sorted by
						// the StrikeSelector key, so they are added in that order.
						List<OptionChainElement> nearest = elements
							.Where(filter)
							.OrderBy<OptionChainElement, double>(offsetHelper.GetStrikeDistance)
							.Take(Owner.StrikeCount * 2 + 4)
							.OrderBy(SeriesHandlers.StrikeSelector ?? (SeriesHandlers.StrikeSelector = SeriesHandlers.Instance.GetStrike))
							.ToList();
						foreach (OptionChainElement element in nearest)
						{
							Owner.viewState.Strategy.AddOption(underlying, element, false, false);
						}
					}
				}
				// This runs even when the guard above skipped every underlying, so the smile is
				// computed on whatever the strategy holds.
				Owner.ComputeVolatilitySmile();
			}
			catch (Exception exception)
			{
				// Exceptions are logged and swallowed, so the strategy can be left partly filled
				// and the data-ready event stays reset.
				Logger.Iceberg.Error(exception);
			}
		}

		/// <summary>
		/// The trading class must compare equal before the exact expiry check. ExpirySelection is
		/// assumed non-null, which LoadOptionChains checks before it uses this filter.
		/// </summary>
		internal bool MatchesExpiry(OptionChainElement element)
		{
			if (!CompareStringValues<string, string>(SnapshotCache.GetTradingClass<OptionChainElement>(element, '\u02D2', '\u0288'), IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass<OptionChainTradingClassExpirySelection>(Owner.viewState.ExpirySelection, 244, 166), 404, '\u01D0'))
			{
				return false;
			}
			return element.Expiry == Owner.viewState.ExpirySelection.Expiry;
		}

		/// <summary>
		/// This reads Owner.strategy rather than viewState.Strategy for the main underlying.
		/// Signalling the event first releases any waiters even when the marker cannot be
		/// formatted.
		/// </summary>
		internal void UpdateChartFormat(Task task)
		{
			if (Owner.viewState.DataReadyEvent != null)
			{
				UiPropertyHelpers.SignalEvent<EventWaitHandle>(Owner.viewState.DataReadyEvent, 793, 782);
			}
			if (Owner.strategy != null
				&& IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(Owner.strategy, 842, 834) != null
				&& Owner.viewState.PriceMarker != null)
			{
				beeUI.HorizontalValueMarker marker = Owner.viewState.PriceMarker;
				int decimals = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.GetPriceDecimals<Security>(IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(Owner.strategy, 6, 14), '\u00EC', 233);
				// The format is a looked-up prefix followed by the decimal count, so 2 decimals
				// appends "2".
				marker.Format = StringTable.LookupString(2L, 3, 1668619211, null) + decimals.ToString();
			}
			Owner.SetActive(true);
			Owner.FullRedrawRequired = true;
		}
	}

	/// <summary>
	/// Holds the centre price so that GetStrikeDistance can be passed directly as the OrderBy key
	/// selector.
	/// </summary>
	internal sealed class StrikeOffsetHelper
	{
		public double StrikeOffset;

		internal double GetStrikeDistance(OptionChainElement element)
		{
			return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(element.Strike - StrikeOffset, '\u03AC', 926);
		}
	}

	/// <summary>
	/// Like the other holder classes below, it keeps one reference value, and each method passes
	/// the input minus that value through ComputeAdjustedValue.
	/// </summary>
	internal sealed class DistanceCalculator
	{
		public double Reference;

		internal double ComputeDeviation(double value)
		{
			return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - Reference, '\u00AC', 158);
		}

		internal double ComputeOffset(double value)
		{
			return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - Reference, '\u00F4', 198);
		}
	}

	internal sealed class LevelDistanceCalculator
	{
		public double Level;

		internal double GetLevelDistance(double value)
		{
			return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - Level, '\u0101', 307);
		}
	}

	internal sealed class OffsetTransform
	{
		public double Offset;

		/// <summary>
		/// Transform is not read by ApplyOffset.
		/// </summary>
		public Func<double, double> Transform;

		internal double ApplyOffset(double value)
		{
			return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - Offset, '\0', 50);
		}
	}

	/// <summary>
	/// Pairs one set of skew data with the chart that displays it.
	/// </summary>
	private sealed class ApplyContext
	{
		public IxroLio.Volatility.Classes.TStrikeSkewChartData SkewData;

		public ImpliedVolatilityChart2 Owner;

		internal void UpdateSeries()
		{
			if (SkewData == null)
			{
				return;
			}
			// The series are taken by position: 0 is call real-time, 1 is put real-time, 2 is call
			// and 3 is put. A chart with fewer than four series throws at these indexers.
			Series callRealtimeSeries = SerializationExtensions.GetSeriesCollection<Chart>(Owner.chart, 301, 357)[0];
			Series putRealtimeSeries = SerializationExtensions.GetSeriesCollection<Chart>(Owner.chart, 629, 573)[1];
			Series callSeries = SerializationExtensions.GetSeriesCollection<Chart>(Owner.chart, 250, 178)[2];
			Series putSeries = SerializationExtensions.GetSeriesCollection<Chart>(Owner.chart, 702, 758)[3];
			if (callSeries == null || putSeries == null || callRealtimeSeries == null || putRealtimeSeries == null)
			{
				return;
			}
			Action<Series, SortedDictionary<double, double>> fillSeries = SeriesHandlers.PointFiller ?? (SeriesHandlers.PointFiller = SeriesHandlers.Instance.FillSeries);
			// The mark is stored unconditionally. The legend, spot label and status text are
			// changed only when the date is not DateTime.MinValue and the skewness is not NaN.
			Owner.viewState.MaxValue = SkewData.MarkedSkewness;
			Owner.viewState.ExpiryDate = SkewData.MarkDateTime;
			if (AreDatesDifferent(Owner.viewState.ExpiryDate, DateTime.MinValue, 224, 229)
				&& !IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(Owner.viewState.MaxValue, 92, '\b'))
			{
				IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetDataPointLegendText<DataPointCustomProperties, string>(callSeries, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604672754), 919, 994);
				IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.SetDataPointLegendText<DataPointCustomProperties, string>(putSeries, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762095, 1, 5), 374, 259);
				IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, Control>(Owner.viewState.SpotLabel, Owner.viewState.MaxValue.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762110, 2, 10), SnapshotCache.GetCulture('\u0283', 659)), 1001, 964);
				// Only a strictly positive skewness gets upColor, so 0.0 is shown in downColor.
				IxroLio.Volatility.Properties.Resources.SetControlForeColor<Control>(Owner.viewState.SpotLabel, Owner.viewState.MaxValue > 0d ? Owner.upColor : Owner.downColor, 963, 964);
				Owner.statusLabel.Text = Owner.viewState.ExpiryDate.ToString(IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684263582, typeof(IxroLio.Volatility.Controls.Charts.IVCompareData)));
			}
			// All four series are refilled whether or not the labels above were updated.
			fillSeries(callSeries, SkewData.CallData);
			fillSeries(putSeries, SkewData.PutData);
			fillSeries(callRealtimeSeries, SkewData.CallRealtimeData);
			fillSeries(putRealtimeSeries, SkewData.PutRealtimeData);
		}
	}
}
