/*
 * Implements a chart source driven by a MultipleAssetsChartSelection and exposes tick arithmetic,
 * stream start and stop, cloning and equality to the charting layer. The constructor applies the
 * selection through the Selection setter, prepares a five-row market depth filled with empty
 * values, and starts a timer that calls RebuildBars every 350 ms. Dispose stops the streams, halts
 * and releases that timer, and drops the shared order and bar state. Every tick helper derives its
 * step from GetMinTick, which delegates to CalculateAmount, and returns the input price when
 * anything throws. Equality is decided by serializing both sources with WriteState and comparing
 * the bytes.
 */
namespace DataFeed.ChartSources;

using System;
using System.Runtime.InteropServices;
using System.Linq;
using System.Collections.Concurrent;
using System.Threading;
using System.IO;
using zalneBex;
using beeSettings;
using calneVo;
using DataFeed.Properties;
using App.Charting;

public partial class CompositeAsset : IChartSource
{
    #region Static members
    private static readonly PeriodicityPair DefaultPeriodicity = Periodicity.Minutely.CreatePeriodicityPair();
    /// <summary>
    /// Shared by all instances: each constructor increments it and each Dispose with disposing set
    /// decrements it, so it tracks instances not yet disposed.
    /// </summary>
    private static readonly ThreadSafeLong SequenceCounter = new ThreadSafeLong(0);
    #endregion

    #region Private members
    /// <summary>
    /// A new Guid is generated for each instance, so a clone or a comparison copy never shares the
    /// ID returned by GetID.
    /// </summary>
    private Guid AssetId = Guid.NewGuid();
    private bool isActive = true;
    private MultipleAssetsChartSelection selection = null;
    /// <summary>
    /// Keyed by single-asset source; emptied through ClearAssetCounts during Dispose.
    /// </summary>
    private readonly ConcurrentDictionary<SingleAssetChartSource, int> assetCounts = 
        new ConcurrentDictionary<SingleAssetChartSource, int>();
    private readonly ThreadSafeBool isBusy = new ThreadSafeBool(false);
    private string name = null;
    private readonly ThreadSafeObject<BarSerie> barSeries = new ThreadSafeObject<BarSerie>(null);
    private MarketDepth marketDepth = null;
    private readonly ThreadSafeBool depthAvailable = new ThreadSafeBool(false);
    private readonly ChartTrailingStop trailingStop = new ChartTrailingStop();
    /// <summary>
    /// Timestamp starts at DateTime.MaxValue, and each flag and the pending-order map are created
    /// here so they exist before any order logic runs.
    /// </summary>
    private ChartOrderParameters.MarketOrderState orderParameters = new ChartOrderParameters.MarketOrderState
    {
        Timestamp = DateTime.MaxValue,
        IsRunning = new ThreadSafeBool(false),
        IsCancelled = new ThreadSafeBool(false),
        PendingOrders = new ConcurrentDictionary<ComboRealMarketOrder, int>(),
        IsDisposed = new ThreadSafeBool(false)
    };
    #endregion // Private members

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    } // End of Name

    // Selection of chart asset 
    public MultipleAssetsChartSelection Selection
    {
        get { return this.selection; }
        // Assigning goes through ApplySelection rather than storing the field directly, so the
        // constructor and outside callers take the same path.
        set { this.ApplySelection(value); }
    } // End of Selection

    public CompositeAsset(MultipleAssetsChartSelection selection) : base()
    {
        OrderLegCounts = new ConcurrentDictionary<ComboRealMarketOrder, int>();
        SequenceCounter.Increment();
        Name = string.Empty;
        // Set after Name, so ApplySelection runs with Name already empty rather than null.
        Selection = selection;
        marketDepth = new MarketDepth()
        {
            NumRows = 5,
            SymbolSelection = null
        };
        marketDepth.FillWithEmptyValues(marketDepth.NumRows);
        // The first callback fires 350 ms after construction and then repeats every 350 ms until
        // Dispose stops it.
        RefreshTimer = new Timer(this.RebuildBars,
            null, 350, 350);
    }

#region IDisposable
    protected override void Dispose(Boolean disposing)
    {
        // When disposedValue is already set, cleanup is skipped and only the base Dispose runs.
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // Streams are stopped before the counts and shared objects are cleared, so no
                // stream works against state that has already been released.
                this.Stop();
                this.ClearAssetCounts();
                orderParameters.IsCancelled.Set(false);
                    if (RefreshTimer != null)
                    {
                        // Stopping the timer before Dispose keeps further RebuildBars callbacks
                        // from being queued while it is torn down.
                        RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        RefreshTimer.Dispose();
                        RefreshTimer = null;
                    }
                    barSeries.Value = null;
                marketDepth = null;
                orderParameters.PendingOrders = null;
                OrderLegCounts = null;
                SequenceCounter.Decrement();
            }
        }
        base.Dispose(disposing);
    }
#endregion

#region ICloneable
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability",
                                                     "CA2000:DisposeObjectsBeforeLosingScope")]
    public override Object Clone()
    {
        try
        {
            Object clone;
            
            // The clone keeps isActive but gets a fresh Guid and an empty Name from the
            // constructor; a non-null selection is copied through the MultipleAssetsChartSelection
            // copy constructor.
            if (selection == null)
            {
                clone = new CompositeAsset(null)
                {
                    isActive = isActive,
                };
            }
            else
            {
                var selectionClone = new MultipleAssetsChartSelection(selection);
                
                clone = new CompositeAsset(selectionClone)
                {
                    isActive = isActive,
                };
            }
            return clone;
        }
        catch (Exception e)
        {
            Logger.Main.Error(e);
            // Callers receive null instead of an exception when construction fails.
            return null;
        }
    } // End of Clone.
#endregion // ICloneable

    public override Guid GetID()
    {
        return AssetId;
    } // End of GetID.

    public override double GetMultiplier()
    {
        return 1.0;
    } // End of GetMultiplier.

    public override int GetDecimalDigits()
    {
        try
        {
            // Example: a min tick of 0.01 gives Log10 = -2, abs 2, ceiling 2 digits; 0.25 gives
            // -0.602, abs 0.602, ceiling 1. A min tick of zero gives an infinite logarithm, and
            // NaN gives NaN; Convert.ToInt32 throws on both, so the catch returns 3.
            return Convert.ToInt32(Math.Ceiling(Math.Abs(Math.Log10(GetMinTick()))));
        }
        catch (Exception e)
        {
            Logger.Main.Error(e);
            return 3;
        }
    } // End of GetDecimalDigits

    public override double GetMinTick(double price = double.NaN)
    {
        return CalculateAmount(price);
    } // End of GetMinTick

    public override double RoundTick(double price)
    {
        double minTick, ret;

        try
        {
            minTick = GetMinTick(price);
            // When Calc.Eq treats the tick as zero, there is no grid to round to and the price is
            // returned unchanged.
            if (Calc.Eq(minTick, 0.00))
                ret = price;
            else
                ret = Calc.RoundToUnit(price, minTick);
        }
        catch (Exception e)
        {
            Logger.Main.Error(e);
            ret = price;
        }
        return ret;
    } // End of RoundTick

    public override double GetNextTick(double price)
    {
        double minTick, d;
        double ret = default(double);

        try
        {
            minTick = GetMinTick(price);
            // One tick is added and the sum is snapped back onto the tick grid by RoundTick, so
            // the result is the next grid price above the input.
            d = price + minTick - double.Epsilon;
            ret = RoundTick(d);
        }
        catch (Exception e)
        {
            Logger.Main.Error(e);
            ret = price;
        }
        return ret;
    }

    public override double GetPrevTick(double price)
    {
        double minTick, d;
        double ret=default(double);

        try
        {
            minTick = GetMinTick(price);
            // double.Epsilon is added to compensate rounding - 
            // in another way the value may become rounded to the upper tick while it should
            // be rounded to the lower one.
            d = price - minTick + double.Epsilon;
            ret = RoundTick(d);
        }
        catch (Exception e)
        {
            Logger.Main.Error(e);
            ret = price;
        }
        return ret;
    }

    public override bool IsValidPrice(Double? price)
    {
        if (!price.HasValue)
            return false;
        // Null, NaN and both infinities are rejected; any finite value, including zero and
        // negative numbers, counts as valid.
        if (double.IsNaN(price.Value))
            return false;
        return !double.IsInfinity(price.Value);
    } // End of IsValidPrice.

    public override bool Start()
    {
        return this.StartStreams();
    }

    public override bool Stop()
    {
        return this.StopStreams();
    }

    public override bool IsEqual(IChartSource rhs, bool symbolsOnly=false)
    {
        try
        {
            {
                // Only another CompositeAsset can be equal; two sources with null selections are
                // equal, and a source with only one null selection is not.
                if (!(rhs is CompositeAsset casset))
                    return false;
                if (casset.Selection == null && this.Selection != null)
                    return false;
                if (casset.Selection != null && this.Selection == null)
                    return false;
                if (casset.Selection == null && this.Selection == null)
                    return true;

                // Create clone
                using var clone = new CompositeAsset(casset.Selection);
                {
                    // With symbolsOnly, price type, timeframe, name and bar count are taken from
                    // this source, so the byte comparison below differs only on the remaining
                    // state, such as the symbols.
                    if (symbolsOnly)
                    {
                        clone.Selection.PriceType = this.Selection.PriceType;
                        clone.Selection.Timeframe = new PeriodicityPair(
                            this.Selection.Timeframe.Periodicity,
                            this.Selection.Timeframe.Interval);
                        clone.Selection.Name = this.Selection.Name;
                        clone.Selection.BarsCount = this.Selection.BarsCount;
                    }
                }

                // Check via stream comparison
                {
                    using var stream1 = new MemoryStream();
                    using var writer1 = new BinaryWriter(stream1);
                    this.WriteState(writer1);
                    using var stream2 = new MemoryStream();
                    using var writer2 = new BinaryWriter(stream2);
                    clone.WriteState(writer2);

                    // A length mismatch settles the result before any bytes are compared;
                    // otherwise the loop returns false at the first differing byte.
                    if (stream1.Length != stream2.Length)
                        return false;
                    var arr1 = stream1.ToArray();
                    var arr2 = stream2.ToArray();
                    if (arr1 == null)
                        return false;
                    if (arr2 == null)
                        return false;
                    if (arr1.Length != arr2.Length)
                        return false;
                    for (int i = 0; i < arr1.Length; i++)
                    {
                        if (arr1[i] != arr2[i])
                            return false;
                    }
                }
                return true;
            }
        }
        catch (Exception e)
        {
            zalneBex.Logger.Main.Error(e);
            return false;
        }
    } // End of IsEqual
} // End of CompositeAsset
