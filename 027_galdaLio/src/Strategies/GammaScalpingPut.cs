/*
 * Drives a gamma-scalping hedge for a put option through a ladder of falling price levels. The
 * public constructor places the levels below the lower of strike and last price, with a spacing
 * taken from the option's gamma, historical volatility and days to expiry. TryCheckTrade then
 * tracks the index of the last level crossed in levelState.Count, where -1 means none, and
 * suggests hedge trades when the price falls through the next level or climbs back above the
 * previous one. RecalculateLevels rescales the ladder in place. WriteState and Load carry this
 * state through a length-prefixed binary block and must read and write fields in the same order.
 */
namespace galdaLio.Strategies
{
  using System;
  using System.Globalization;
  using System.IO;
  using System.Text;

  using calneVo;

  using galdaLio.Options;
  using galdaLio.Options.FX;
  using galdaLio.Portfolio;
  using galdaLio.Trades;
  using galdaLio.Underlyings;

  using DataFeed;

  using Loader;


  // -----------------------------------------------------------------
  public partial class GammaScalpingPut : GammaScalpingSeries
  {
    /// <summary>
    /// Load rejects any record whose first integer differs from this value.
    /// </summary>
    private const    int          ProtocolMarker          = 323012214;
    /// <summary>
    /// Load reads the trailing previous-distance field only when the stored version is above 1.
    /// </summary>
    private const    int          ProtocolVersion         = 2;
    /// <summary>
    /// Scales volatility times days to expiry into the expected price move used to size the ladder.
    /// </summary>
    private const    double       InverseSqrtTradingDays  = 0.06299407883487121;

    /// <summary>
    /// Price minus the next level, so it is positive while the price is still above that level; it
    /// stays NaN until a check has run.
    /// </summary>
    private          double       distanceToNextLevel;
    /// <summary>
    /// Count holds the index of the last level crossed, with -1 meaning no level has been crossed
    /// yet; Amount receives the option delta on every check that gets that far.
    /// </summary>
    private          PricingCache.Snapshot
                                  levelState = new PricingCache.Snapshot();

    // ---------------------------------------------------------------
    public override double DistanceToNextLevel
    {
      get
      {
        return distanceToNextLevel;
      }
    }
    // ---------------------------------------------------------------
    public override double DistanceFromPrevLevel
    {
      get
      {
        return zeroPoint;
      }
    }
    // ---------------------------------------------------------------
    public override int LastLevelCrossed
    {
      get
      {
        // Turns the zero-based index into a one-based count: -1 becomes 0 and index 0 becomes 1.
        return levelState.Count + 1;
      }
    }

    // ---------------------------------------------------------------
    private static string FormatPrice(double value, string format)
    {
      // Invariant culture keeps the decimal separator independent of the machine's locale in log
      // text.
      return value.ToString(format, CultureInfo.InvariantCulture);
    }

    // ---------------------------------------------------------------
    internal override bool TryCheckTrade(Underlying underlying, double price, double reference
      , ref bool force)
    {
      // The strategy name is used only for log messages, so a generated or built-in name is
      // acceptable when none is set.
      string        name      = underlying?.Strategy?.Name;
      if (string.IsNullOrEmpty(name))
        name                  = underlying?.Strategy?.GetSuggestedName();
      if (string.IsNullOrEmpty(name))
        name                  = OptionBAWCall.DecodeString(9, 5, 1462270776);

      if (Levels == null || Levels.Length < 1 || Option == null)
      {
        RaiseLogMessage(string.Format(UnderlyingForward.DecodeString(1195225501, 3, 0L), name));
        return false;
      }
      if (underlying == null)
        return false;
      if (double.IsInfinity(price) || double.IsNaN(price))
      {
        RaiseLogMessage(string.Format(
          PortfolioViewHistoryDataSettings.DecodeString(356348338, 31, 4, null), name));
        return false;
      }
      double        delta     = Option.Delta;
      if (Math.Abs(delta) < double.Epsilon)
      {
        RaiseLogMessage(string.Format(
          PortfolioViewHistoryDataSettings.DecodeString(356348403, 0, 7, null), name));
        return false;
      }
      levelState.Amount       = delta;
      if (Math.Sign(Option.Quantity) == 0)
      {
        RaiseLogMessage(string.Format(
          PortfolioViewHistoryDataSettings.DecodeString(356348217, 28, 0, null), name));
        return false;
      }

      // Computed once up front because the falling and rising branches and the forced rebalance
      // all start from the same quantity.
      double        quantity  = ComputeHedgeQuantity(underlying, price, reference);
      bool          forced    = force;
      // The caller's flag is cleared here, so a forced request is spent by this call whether or
      // not a trade follows.
      force                   = false;

      // no level crossed yet: wait for the first one
      if (levelState.Count < 0)
      {
        // For example, with Levels[0] = 95 and a price of 94, Count becomes 0 and a hedge is
        // suggested at index 0; at a price of 96 the distance is 1 and the call ends with no
        // trade.
        distanceToNextLevel   = price - Levels[0];
        zeroPoint             = double.NaN;
        if (price < Levels[0])
        {
          levelState.Count    = 0;
          RaiseLogMessage(string.Format(
            FXOptionDoubleTouchWindow.ResolveString(0, 2, 827616260)
          , name, underlying.Name
          , FormatPrice(Levels[0], WarrantPut.DecodeString(7, 35495827, null))
          , FormatPrice(price, WarrantPut.DecodeString(5, 35495825, null))));
          return TrySuggestTrade(EvaluationMode.Hedge, underlying, quantity, 0, Levels[0]
            , Levels.Length);
        }
      }
      if (levelState.Count < 0)
        return false;

      // For example, with Count = 2 the neighbours are indices 1 and 3; with Count = 0 the
      // previous level falls back to ZeroLevel, the strike.
      int           previousIndex = levelState.Count - 1;
      int           nextIndex     = levelState.Count + 1;
      double        previousLevel = previousIndex < 0
                                      ? ZeroLevel
                                      : Levels.Length > previousIndex
                                        ? Levels[previousIndex]
                                        : double.NegativeInfinity;
      // Past the last level, negative infinity means the price can never be below it, so no
      // further downward crossing is reported.
      double        nextLevel     = Levels.Length > nextIndex
                                      ? Levels[nextIndex]
                                      : double.NegativeInfinity;
      // True when stepping back would leave the ladder, which normally happens only from index 0.
      bool          backToZero    = Math.Abs(previousLevel - ZeroLevel) < double.Epsilon;
      bool          belowLast     = price < Levels[Levels.Length - 1];

      zeroPoint               = previousLevel - price;
      distanceToNextLevel     = price - nextLevel;

      // price moved back above the previous level
      if (price > previousLevel)
      {
        // From index 0 this sets Count back to -1, and the next check waits again for a fall below
        // the first level.
        levelState.Count      = previousIndex;
        if (backToZero)
        {
          RaiseLogMessage(string.Format(
            UnderlyingForward.DecodeString(1195225566, 8, 5L)
          , name, underlying.Name
          , FormatPrice(previousLevel, WarrantPut.DecodeString(1, 35495829, null))
          , FormatPrice(price, WarrantPut.DecodeString(4, 35495824, null))));
          // The reset suggests no quantity and index -1 at the strike.
          return TrySuggestTrade(EvaluationMode.Reset, underlying, 0d, -1, ZeroLevel
            , Levels.Length);
        }
        return TrySuggestTrade(EvaluationMode.Hedge, underlying, quantity, previousIndex, previousLevel
          , Levels.Length);
      }

      // price crossed the next level downwards
      if (price < nextLevel)
      {
        RaiseLogMessage(string.Format(
          FXOptionDoubleTouchWindow.ResolveString(1, 14, 827616384)
        , (nextIndex + 1).ToString(), name, underlying.Name
        , FormatPrice(nextLevel, WarrantPut.DecodeString(2, 35495830, null))
        , FormatPrice(price, WarrantPut.DecodeString(0, 35495828, null))));
        // The log shows nextIndex + 1 so that levels appear one-based.
        levelState.Count      = nextIndex;
        // On a downward crossing the suggested size is never smaller in magnitude than the
        // position already held.
        if (Math.Abs(quantity) < Math.Abs(underlying.Quantity))
          quantity            = underlying.Quantity;
        return TrySuggestTrade(EvaluationMode.Hedge, underlying, quantity, nextIndex, nextLevel
          , Levels.Length);
      }

      // below the last level only a forced check rebalances the position
      if (!belowLast || !forced)
        return false;
      bool          result    = false;
      // Skips the trade when the target already equals the held quantity; the current price stands
      // in as the level.
      if (Math.Abs(quantity - underlying.Quantity) > double.Epsilon)
        result                = TrySuggestTrade(EvaluationMode.Hedge, underlying, quantity
                                  , nextIndex, price, Levels.Length - 1);
      return result;
    }

    // ---------------------------------------------------------------
    internal override void RecalculateLevels(double price, double reference)
    {
      if (Levels == null || Levels.Length < 1)
        return;
      if (Option == null)
        return;

      string        name      = Option.Strategy?.Name;
      if (string.IsNullOrEmpty(name))
        name                  = Option.Strategy?.GetSuggestedName();
      if (string.IsNullOrEmpty(name))
        name                  = OptionBAWCall.DecodeString(8, 2, 1462270783);
      if (double.IsNaN(price) || double.IsNaN(reference))
        return;

      // The factor is (39 + price / reference) / 40: with price equal to reference it is 1, and a
      // ratio of 1.4 gives 1.01.
      double        factor    = (39d + price / reference) * 0.025;
      StringBuilder dbgLevels = new StringBuilder();
      dbgLevels.AppendFormat(
        FXOptionDoubleTouchWindow.ResolveString(8, 14, 827613960)
      , FormatPrice(price, FXOptionFendetixBlackScholesPut.DecodeLookupString(
          5, typeof(FXOptionDoubleTouch), 1921023583))
      , FormatPrice(reference, FXOptionFendetixBlackScholesPut.DecodeLookupString(
          6, typeof(GammaScalpingPut), 1921023580))
      , name).AppendLine();
      for (int i = 0; i < Levels.Length; ++i)
      {
        // Levels are overwritten in place, so each call compounds on the previous rescaling.
        double      adjusted  = Levels[i] * factor;
        dbgLevels.AppendFormat(
          WarrantPut.DecodeString(2, 35494639, null)
        , i.ToString()
        , FormatPrice(Levels[i], galdaLio.Resources.Strategy.DecodeLookupString(
            8, typeof(UnderlyingStock), 1625828749))
        , FormatPrice(adjusted, galdaLio.Resources.Strategy.DecodeLookupString(
            7, typeof(Trade.Properties), 1625828738))).AppendLine();
        Levels[i]             = adjusted;
      }
      // One log entry lists every level before and after scaling.
      RaiseLogMessage(dbgLevels.ToString());
    }

    // ---------------------------------------------------------------
    private GammaScalpingPut()
    {
      // Count -1 marks no level crossed yet; Load relies on this default before overwriting it
      // from the stored record.
      levelState.Count        = -1;
      distanceToNextLevel     = double.NaN;
      zeroPoint               = double.NaN;
      Series                  = OptionSeries.PUT;
    }

    // ---------------------------------------------------------------
    public GammaScalpingPut(Option opt, double last, double histVol, int numLevels
      , GammaScalpingLevelsMultiplier multiplier, double prevFinalPrice)
      : this()
    {
      // The multiplier is stored even when the option or level count is unusable and the
      // constructor returns early.
      levelsMultiplier        = multiplier;
      if (opt == null || numLevels < 1)
        return;

      // A zero or non-finite multiplier would break the division below, so it falls back to 1.
      double        positionMultiplier = opt.PositionMultiplier;
      if (   double.IsInfinity(positionMultiplier)
          || double.IsNaN(positionMultiplier)
          || Math.Abs(positionMultiplier) < double.Epsilon)
        positionMultiplier    = 1d;

      Option                  = opt;
      DaysToExpiry            = opt.GetExpiryDays(DateTime.Now);
      GammaPercent            = Math.Abs(opt.GammaPercent / positionMultiplier);
      // Example: GammaPercent 0.5, histVol 20 and 10 days give 0.5 × 20 × 0.063 × 10 ≈ 6.3, so
      // with last = 100 the lowest price is 93.7.
      double        expectedMove = GammaPercent * histVol * InverseSqrtTradingDays * DaysToExpiry;
      // A known previous final price takes the place of the estimate.
      double        lowestPrice  = double.IsNaN(prevFinalPrice)
                                     ? last * (100d - expectedMove) * 0.01
                                     : prevFinalPrice;
      WriteVolatility(lowestPrice);
      // Continuing the example with 4 levels: (100 − 93.7) / 5 × 2 ≈ 2.52, before the multiplier
      // is applied.
      double        interval  = (last - lowestPrice) / (numLevels + 1) * 2d;
      interval               *= ParseLevelsMultiplier(multiplier);
      LevelsInterval          = interval;

      // With strike 105 and last 100, the ladder starts from 100 and holds about 97.48, 94.96,
      // 92.44 and 89.92.
      double        level     = Math.Min(opt.Strike, last);
      ZeroLevel               = opt.Strike;
      level                  -= interval;
      Levels                  = new double[numLevels];
      for (int i = 0; i < numLevels; i++)
      {
        Levels[i]             = level;
        level                -= interval;
      }

      // The symbol's own order-amount rule is preferred; otherwise the amount is quantity times
      // average load price times multiplier, and realized profit is then added.
      double        amount    = opt.Symbol != null
                                  ? opt.Symbol.GetOrderAmount(opt.Quantity, opt.AverageLoadPrice)
                                  : opt.Quantity * opt.AverageLoadPrice * opt.Multiplier;
      amount                 += opt.Realized;
      InitialAmount           = amount;
    }

    // ---------------------------------------------------------------
    // serialized format
    // marker {int}, version {int}, Series {int}, DaysToExpiry {double}, GammaPercent {double},
    //    LevelsInterval {double}, ZeroLevel {double}, InitialAmount {double}, OptionID {GUID},
    //    LevelsNumber {int}, LevelsValues {double []}, Level crossed {int},
    //    previous distance {double}
    // ---------------------------------------------------------------
    internal void WriteState(BinaryWriter save)
    {
      if (save == null)
        return;
      // The record is assembled in memory first so that LoadSave can write its length ahead of it.
      using (MemoryStream          _ms = new MemoryStream())
        using (BinaryWriter          _s = new BinaryWriter(_ms))
        {
          _s.Write(ProtocolMarker);
          _s.Write(ProtocolVersion);
          _s.Write((int) Series);
          _s.Write(DaysToExpiry);
          _s.Write(GammaPercent);
          _s.Write(LevelsInterval);
          _s.Write(ZeroLevel);
          _s.Write(InitialAmount);
          _s.Write(Option?.ID.ToByteArray() ?? new byte[16]);

          // With no levels, only a zero count is written and Load leaves Levels unassigned.
          int        levelsNumber = Levels?.Length ?? 0;
          _s.Write(levelsNumber);
          for (int _i = 0; _i < levelsNumber; _i++)
            _s.Write(Levels != null ? Levels[_i] : double.NaN);

          _s.Write(levelState.Count);
          // Written last so that Load can read it only for version 2 records.
          _s.Write(ReadPrevDistance());

          // put number of bytes of the block, allowing fast forward
          LoadSave.Write(save, _ms);
        }
    }
    // ---------------------------------------------------------------
    internal static GammaScalpingPut Load(BinaryReader load,
      StrategyContext ctxt)
    {
      if (load == null)
        return null;
      using (MemoryStream rawrow = new MemoryStream())
      {
        // Reads one length-prefixed block, so a rejected record does not leave the outer reader
        // part-way through it.
        LoadSave.Read(load, rawrow);
        // Rewinds to the start, since filling the stream leaves its position at the end.
        rawrow.Seek(0, SeekOrigin.Begin);

        // read serialized record and fill strategy parameters and data
        using (BinaryReader s = new BinaryReader(rawrow))
        {
          if (s.ReadInt32() != ProtocolMarker)
            return null;
          int               version     = s.ReadInt32();
          // Object initializers run in written order, which matches the field order in WriteState;
          // the private constructor runs first and sets Count to -1.
          GammaScalpingPut  rollStradle = new GammaScalpingPut
                                          {
                                            Series    = (OptionSeries) s.ReadInt32()
                                          , DaysToExpiry
                                                      = s.ReadDouble()
                                          , GammaPercent
                                                      = s.ReadDouble()
                                          , LevelsInterval
                                                      = s.ReadDouble()
                                          , ZeroLevel = s.ReadDouble()
                                          , InitialAmount
                                                      = s.ReadDouble()
                                          };
          Guid              optId       = new Guid(s.ReadBytes(16));
          if (optId != Guid.Empty)
            rollStradle.Option          = ctxt.FindSecurity(optId) as Option;

          int               levelsNumber = s.ReadInt32();
          if (levelsNumber > 0)
          {
            rollStradle.Levels          = new double[levelsNumber];
            for (int _i = 0; _i < levelsNumber; _i++)
              rollStradle.Levels[_i]    = s.ReadDouble();
          }
          // Restores the crossing index, including -1 when no level had been crossed.
          rollStradle.levelState.Count  = s.ReadInt32();
          // Version 1 records end after the crossing index.
          if (version > 1)
            rollStradle.WritePrevDistance(s.ReadDouble());

          return rollStradle;
        }
      }
    }
  }
}
