/*
 * Holds one pair of chart feed subscribers as a tradable pair, exposing its settings, display
 * colours and the order quantities and amounts for the next real-market order. Most settings are
 * not kept in their own fields but in the PairState column-state object, so several properties
 * read and write its members. Last prices come from each subscriber's bar series and weights from
 * the last values of the Johansen results; the quantity properties combine both. The first
 * constructor derives PairState.RowIndex from the first subscriber's periodicity. The second
 * constructor copies another pair and recalculates only when that pair has no results.
 */
using App.Charting;
using calneVo;
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;

namespace lorriTix
{
	public partial class CointegrationPair : IDisposable
	{
		/// <summary>
		/// Each constructed pair is entered here with a count of 0; AddOrUpdate resets an existing
		/// entry to 0 rather than adding a second one.
		/// </summary>
		private static readonly ConcurrentDictionary<CointegrationPair, int> InstanceCounts = new ConcurrentDictionary<CointegrationPair, int>();

		private static readonly System.Threading.Timer RefreshTimer;

		private static readonly Dictionary<TGridColumns, string> ColumnFormats = new Dictionary<TGridColumns, string>();

		/// <summary>
		/// Set to the current time only by the first constructor, and only when both selections are
		/// present.
		/// </summary>
		internal readonly ThreadSafeObject<DateTime> LastUpdate = new ThreadSafeObject<DateTime>(DateTime.MinValue);

		internal ChartFeedSubscriber AssetA;

		internal ChartFeedSubscriber Actions;

		public frmSpreadGridView GridView;

		public Dictionary<long, Tuple<int, double>> invalidSerie0Data = new Dictionary<long, Tuple<int, double>>();

		public Dictionary<long, Tuple<int, double>> invalidSerie1Data = new Dictionary<long, Tuple<int, double>>();

		public bool IsFromWatchlist;

		private bool isStaticValue;

		private Dictionary<TGridColumns, object> ColumnValues = new Dictionary<TGridColumns, object>();

		private int activeCount;

		private bool RecalcToggle;

		public CointegrationParams parameters = new CointegrationParams();

		public ctlCointegrationResult Parent;

		public JohansenCointegrationResults Results;

		public SpreadViewTemplate template = new SpreadViewTemplate();

		public bool updated;

		private bool historicalLastBarsWarning;

		/// <summary>
		/// Default threshold that the copy constructor carries over to the new pair.
		/// </summary>
		private double minCointegrationValue = 0.5;

		/// <summary>
		/// Backing store for ScorePeriods, starting at 400.
		/// </summary>
		private int PendingCount = 400;

		/// <summary>
		/// Backing store for Serie0Ratio despite its name, starting at 1.0 like the Serie1 ratio.
		/// </summary>
		private double lastSpread = 1.0;

		private double serie1RatioValue = 1.0;

		private Dictionary<TGridColumns, Color> foregroundColors = new Dictionary<TGridColumns, Color>();

		private Dictionary<TGridColumns, Color> selectedBackgroundColors = new Dictionary<TGridColumns, Color>();

		private Dictionary<TGridColumns, Color> selectedForegroundColors = new Dictionary<TGridColumns, Color>();

		private OnGetCalculationTypeDelegate.OnValueChanged getCalculationTypeHandler;

		private OnRedrawDelegate redrawHandler;

		private OnRealMarketUpdatedDelegate realMarketUpdatedHandler;

		/// <summary>
		/// ColumnIndex 250 is the starting StatisticalPeriods value. RowIndex 15000 never survives
		/// construction, because both constructors overwrite it.
		/// </summary>
		private SpreadSettingsForm.ColumnState PairState = new SpreadSettingsForm.ColumnState
		{
			ColumnTitles = new Dictionary<TGridColumns, string>(),
			RowIndex = 15000,
			ColumnIndex = 250,
			ColumnColors = new Dictionary<TGridColumns, Color>()
		};

		/// <summary>
		/// Reads and writes take a lock on the instance, so code locking on the same pair waits for
		/// them.
		/// </summary>
		public bool IsStatic
		{
			get
			{
				lock (this)
				{
					return isStaticValue;
				}
			}
			set
			{
				lock (this)
				{
					isStaticValue = value;
				}
			}
		}

		public string PairID => GetSymbolKey();

		public bool HistoricalLastBarsWarning
		{
			get
			{
				return historicalLastBarsWarning;
			}
			private set
			{
				historicalLastBarsWarning = value;
			}
		}

		public double MinCointegrationValue
		{
			get
			{
				return minCointegrationValue;
			}
			set
			{
				minCointegrationValue = value;
			}
		}

		/// <summary>
		/// Stored in PairState.ColumnIndex rather than in a field of its own.
		/// </summary>
		public int StatisticalPeriods
		{
			get
			{
				return PairState.ColumnIndex;
			}
			set
			{
				PairState.ColumnIndex = value;
			}
		}

		public int ScorePeriods
		{
			get
			{
				return PendingCount;
			}
			set
			{
				PendingCount = value;
			}
		}

		public double Serie0Ratio
		{
			get
			{
				return lastSpread;
			}
			private set
			{
				lastSpread = value;
			}
		}

		public double Serie1Ratio
		{
			get
			{
				return serie1RatioValue;
			}
			private set
			{
				serie1RatioValue = value;
			}
		}

		/// <summary>
		/// Returns the live PairState dictionary, so callers that edit it change the pair's colours
		/// directly.
		/// </summary>
		public Dictionary<TGridColumns, Color> BackgroundColor
		{
			get
			{
				return PairState.ColumnColors;
			}
			private set
			{
				PairState.ColumnColors = value;
			}
		}

		public Dictionary<TGridColumns, Color> ForegroundColor
		{
			get
			{
				return foregroundColors;
			}
			private set
			{
				foregroundColors = value;
			}
		}

		public Dictionary<TGridColumns, Color> SelectedBackgroundColor
		{
			get
			{
				return selectedBackgroundColors;
			}
			private set
			{
				selectedBackgroundColors = value;
			}
		}

		public Dictionary<TGridColumns, Color> SelectedForegroundColor
		{
			get
			{
				return selectedForegroundColors;
			}
			private set
			{
				selectedForegroundColors = value;
			}
		}

		/// <summary>
		/// Kept in PairState.Actions; stays null unless both subscribers and their selections were
		/// present when the pair was built.
		/// </summary>
		public AssetsActionsClass AssetsActions
		{
			get
			{
				return PairState.Actions;
			}
			private set
			{
				PairState.Actions = value;
			}
		}

		/// <summary>
		/// Returns 0.0 when the subscriber or its bar series is missing, and that makes the
		/// quantity price check below see only asset B's part.
		/// </summary>
		public double AssetALastPrice
		{
			get
			{
				if (AssetA != null && AssetA.barSeries != null)
				{
					return frmManualPair.ComputeLastPriceValue<BarSerieInterface>(AssetA.barSeries, 713, 660);
				}
				return 0.0;
			}
		}

		public double AssetBLastPrice
		{
			get
			{
				if (Actions != null && Actions.barSeries != null)
				{
					return frmManualPair.ComputeLastPriceValue<BarSerieInterface>(Actions.barSeries, 122, 39);
				}
				return 0.0;
			}
		}

		/// <summary>
		/// Falls back to 1.0 both when there are no results and, through LastValueOrDefault, when
		/// weight0 gives no last value.
		/// </summary>
		public double AssetAWeight
		{
			get
			{
				if (Results != null)
				{
					return Cointegration.AngleMath.LastValueOrDefault(Results.weight0, 1.0);
				}
				return 1.0;
			}
		}

		public double AssetBWeight
		{
			get
			{
				if (Results != null)
				{
					return Cointegration.AngleMath.LastValueOrDefault(Results.weight1, 1.0);
				}
				return 1.0;
			}
		}

		/// <summary>
		/// Reads report false when there is no actions data, and writes are then dropped without
		/// error.
		/// </summary>
		public bool RealMarketEnabled
		{
			get
			{
				if (AssetsActions != null && AssetsActions.Data != null)
				{
					return AssetsActions.Data.RealMarketEnabled;
				}
				return false;
			}
			set
			{
				if (AssetsActions != null && AssetsActions.Data != null)
				{
					AssetsActions.Data.RealMarketEnabled = value;
				}
			}
		}

		/// <summary>
		/// Like RealMarketEnabled, reads give 0.0 and writes are dropped while there is no actions
		/// data.
		/// </summary>
		public double RealMarketTotalAmountNextOrder
		{
			get
			{
				if (AssetsActions != null && AssetsActions.Data != null)
				{
					return AssetsActions.Data.RealMarketTotalAmount;
				}
				return 0.0;
			}
			set
			{
				if (AssetsActions != null && AssetsActions.Data != null)
				{
					AssetsActions.Data.RealMarketTotalAmount = value;
				}
			}
		}

		/// <summary>
		/// Splits the total amount across a weighted basket of both assets and takes asset A's
		/// share, giving 0 when there are no actions or the basket value fails IsPriceValid.
		/// </summary>
		public int RealMarketAssetAQtyNextOrder
		{
			get
			{
				if (AssetsActions == null)
				{
					return 0;
				}
				// Basket value, for example 50 × 1 + 25 × 2 = 100.
				double num = AssetALastPrice * AssetAWeight + AssetBLastPrice * AssetBWeight;
				if (SpreadUtilities.IsPriceValid(num, 85, 'H'))
				{
					// With a total of 10000 and the numbers above, this gives 10000 / 100 × 1 =
					// 100 before smoothing. The int cast then truncates the smoothed value toward
					// zero.
					return (int)ctlSpreadViewTechnical_it.ComputeSmoothedValue(RealMarketTotalAmountNextOrder / num * AssetAWeight, 'ϛ', 'Ϻ');
				}
				return 0;
			}
		}

		/// <summary>
		/// Same split as asset A, but scaled by asset B's weight. With the example above, 10000 /
		/// 100 × 2 = 200 before smoothing.
		/// </summary>
		public int RealMarketAssetBQtyNextOrder
		{
			get
			{
				if (AssetsActions == null)
				{
					return 0;
				}
				double assetBLastPrice = AssetBLastPrice;
				double assetALastPrice = AssetALastPrice;
				double assetAWeight = AssetAWeight;
				double num = assetBLastPrice * AssetBWeight;
				double num2 = assetALastPrice * assetAWeight + num;
				if (SpreadUtilities.IsPriceValid(num2, 12, '\u0011'))
				{
					return (int)ctlSpreadViewTechnical_it.ComputeSmoothedValue(RealMarketTotalAmountNextOrder / num2 * AssetBWeight, '˂', 'ˣ');
				}
				return 0;
			}
		}

		/// <summary>
		/// A quantity of 0 from a failed price check makes this amount 0 as well.
		/// </summary>
		public double RealMarketAssetAAmountNextOrder => AssetALastPrice * RealMarketAssetAQtyNextOrder;

		public double RealMarketAssetBAmountNextOrder
		{
			get
			{
				double assetBLastPrice = AssetBLastPrice;
				int realMarketAssetBQtyNextOrder = RealMarketAssetBQtyNextOrder;
				return assetBLastPrice * realMarketAssetBQtyNextOrder;
			}
		}

		/// <summary>
		/// Uses first as asset A and second as asset B, and logs then swallows any exception, so a
		/// failure can leave the pair only partly set up.
		/// </summary>
		internal CointegrationPair(ChartFeedSubscriber first, ChartFeedSubscriber second, ctlCointegrationResult parent)
		{
			try
			{
				Parent = parent;
				AssetA = first;
				Actions = second;
				if (first != null && second != null && first.selection != null && second.selection != null)
				{
					// The notification handler is attached only when the actions object is created
					// here.
					AssetsActions = new AssetsActionsClass(this);
					if (AssetsActions != null)
					{
						AssetsActions.OnNotify += BuildNotification;
					}
				}
				Results = null;
				activeCount = 0;
				// Baseline RowIndex, kept for periodicities and hourly intervals that the switch
				// below does not match.
				PairState.RowIndex = 30000;
				if (first == null || first.selection == null || second == null || second.selection == null)
				{
					// Returning here skips the RowIndex switch, the LastUpdate stamp and
					// registration in InstanceCounts.
					return;
				}
				ChartSelection selection = first.selection;
				switch (selection.Periodicity)
				{
				case Periodicity.Minutely:
					// Minutely intervals 15 and 30 share 180000, and any interval not listed gets
					// 60000.
					switch (first.selection.Interval)
					{
					case 1:
						PairState.RowIndex = 30000;
						break;
					case 5:
						PairState.RowIndex = 60000;
						break;
					case 10:
						PairState.RowIndex = 120000;
						break;
					case 15:
						PairState.RowIndex = 180000;
						break;
					case 30:
						PairState.RowIndex = 180000;
						break;
					default:
						PairState.RowIndex = 60000;
						break;
					}
					break;
				case Periodicity.Hourly:
					// Hourly intervals other than 1, 2 and 4 have no default and keep 30000.
					switch (first.selection.Interval)
					{
					case 1:
						PairState.RowIndex = 300000;
						break;
					case 2:
						PairState.RowIndex = 600000;
						break;
					case 4:
						PairState.RowIndex = 900000;
						break;
					}
					break;
				case Periodicity.FifteenMinutes:
					PairState.RowIndex = 900000;
					break;
				case Periodicity.FourHours:
					PairState.RowIndex = 14400000;
					break;
				case Periodicity.Daily:
					PairState.RowIndex = 86400000;
					break;
				}
				LastUpdate.Value = TALNOTIXResult.GetCurrentTime(244, 176);
				frmOverspreadNotification val = null;
				PairState.Notification = val;
				// Registers the pair only after all the setup above has succeeded.
				InstanceCounts.AddOrUpdate(this, 0, (CointegrationPair p, int _) => 0);
			}
			catch (Exception ex)
			{
				Exception value = ex;
				Logger.Overspread.Error(value);
			}
		}

		/// <summary>
		/// Builds a pair from rhs that shares rhs's subscribers. A non-null owner replaces rhs's
		/// parent. Exceptions are logged and swallowed, as in the first constructor.
		/// </summary>
		public CointegrationPair(CointegrationPair rhs, ctlCointegrationResult owner)
		{
			try
			{
				if (owner != null)
				{
					Parent = owner;
				}
				else
				{
					Parent = rhs.Parent;
				}
				AssetA = rhs.AssetA;
				Actions = rhs.Actions;
				if (AssetA != null && Actions != null && AssetA.selection != null && Actions.selection != null)
				{
					AssetsActions = new AssetsActionsClass(this);
					if (AssetsActions != null)
					{
						if (rhs.AssetsActions != null)
						{
							// The settings are loaded from rhs's Data before the notification
							// handler is attached.
							AssetsActions.CopyFrom(rhs.AssetsActions.Data);
						}
						AssetsActions.OnNotify += BuildNotification;
					}
				}
				Results = null;
				activeCount = 0;
				// Takes rhs's RowIndex as it stands instead of deriving it from the periodicity
				// again.
				PairState.RowIndex = rhs.PairState.RowIndex;
				LastUpdate = rhs.LastUpdate;
				frmOverspreadNotification val = null;
				PairState.Notification = val;
				InstanceCounts.AddOrUpdate(this, 0, (CointegrationPair p, int _) => 0);
				MinCointegrationValue = rhs.MinCointegrationValue;
				StatisticalPeriods = rhs.StatisticalPeriods;
				ScorePeriods = rhs.ScorePeriods;
				// New dictionaries are built from rhs's entries, so adding or removing keys on
				// either pair does not affect the other.
				PairState.ColumnTitles = new Dictionary<TGridColumns, string>(rhs.PairState.ColumnTitles);
				BackgroundColor = new Dictionary<TGridColumns, Color>(rhs.BackgroundColor);
				ForegroundColor = new Dictionary<TGridColumns, Color>(rhs.ForegroundColor);
				SelectedBackgroundColor = new Dictionary<TGridColumns, Color>(rhs.SelectedBackgroundColor);
				SelectedForegroundColor = new Dictionary<TGridColumns, Color>(rhs.SelectedForegroundColor);
				invalidSerie0Data = new Dictionary<long, Tuple<int, double>>(rhs.invalidSerie0Data);
				invalidSerie1Data = new Dictionary<long, Tuple<int, double>>(rhs.invalidSerie1Data);
				template = new SpreadViewTemplate(rhs.template);
				parameters = new CointegrationParams(rhs.parameters);
				// Results from rhs are reused when present. Otherwise FullRecalc runs after the
				// parameters, template and settings above are in place.
				if (rhs.Results != null)
				{
					Results = rhs.Results;
				}
				else
				{
					FullRecalc();
				}
			}
			catch (Exception ex)
			{
				Exception value = ex;
				Logger.Overspread.Error(value);
			}
		}
	}
}
